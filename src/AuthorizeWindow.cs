using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// OAuth step two: signs in on the authorization page with the saved LinkedIn Id and Password
    /// for the request token, and keeps the token and verifier that the page hands to CALLBACK.
    /// A refused sign-in is shown here, and the window stays open with an empty Verifier.
    /// </summary>
    public class AuthorizeWindow : Form
    {
        private OAuthLinkedIn _oauth;
        private string _token;
        private string _verifier = "";
        private Label lblStatus;

        public AuthorizeWindow(OAuthLinkedIn oauth)
        {
            InitializeComponent();
            _oauth = oauth;
            _token = oauth.Token;
        }

        public string Token { get { return _token; } }
        public string Verifier { get { return _verifier; } }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(12);
            this.lblStatus.TabIndex = 0;
            // 
            // AuthorizeWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 120);
            this.Controls.Add(this.lblStatus);
            this.Name = "AuthorizeWindow";
            this.Text = "LinkedIn Authorization";
            this.Shown += new System.EventHandler(this.AuthorizeWindow_Shown);
            this.ResumeLayout(false);
        }

        private void AuthorizeWindow_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = "Signing in to LinkedIn as " + Properties.Settings.Default.LIUserId + " ...";
            lblStatus.Refresh();

            string postData = "oauth_token=" + _oauth.UrlEncode(_token) +
                "&session_key=" + _oauth.UrlEncode(Properties.Settings.Default.LIUserId) +
                "&session_password=" + _oauth.UrlEncode(clsUtils.UnprotectPassword(Properties.Settings.Default.LIPassword));
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(OAuthLinkedIn.AUTHORIZE);
                webRequest.Method = "POST";
                webRequest.AllowAutoRedirect = false;
                webRequest.UserAgent = OAuthLinkedIn.USER_AGENT;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(postData);
                webRequest.ContentLength = data.Length;
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    string location = response.Headers["Location"] ?? "";
                    if (location.StartsWith(OAuthLinkedIn.CALLBACK) && location.IndexOf('?') > 0)
                    {
                        NameValueCollection qscoll = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?') + 1));
                        _token = qscoll[oAuthBase.OAuthTokenKey];
                        _verifier = qscoll["oauth_verifier"] ?? "";
                        this.Close();
                        return;
                    }
                    lblStatus.Text = "LinkedIn did not authorize the request.";
                }
            }
            catch (WebException ex)
            {
                string reason = ex.Message;
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        reason = reader.ReadToEnd();
                    }
                }
                lblStatus.Text = "LinkedIn refused the sign-in: " + reason;
            }
        }
    }
}
