/*
 * Edits and tests the SMTP settings stored in Settings.Default. On load the fields are filled from
 * the saved values, and the stored password goes through clsUtils.UnprotectPassword. Save checks
 * the required fields and writes the values back, with the password protected by
 * clsUtils.ProtectPassword. The test button sends one message from and to the reply address
 * through the server that was typed in. It uses the values on screen, so a setup can be tried
 * before it is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using licm.Properties;

namespace licm
{
    public class ucEmailSettings : UserControl
    {
        private IContainer components = null;
        internal GroupBox GroupBox2;
        internal Button pbTestSMTP;
        internal Label Label6;
        internal TextBox txtFromEmail;
        internal Label Label5;
        internal Label Label4;
        internal TextBox txtPassword;
        internal TextBox txtUserID;
        internal Label Label3;
        internal TextBox txtSMTPServer;
        private Button pbSave;

        public ucEmailSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the control's Load event. The UnprotectPassword call reverses the
        /// ProtectPassword call made in pbSave_Click.
        /// </summary>
        private void EmailSettings_Load(object sender, EventArgs e)
        {
            this.txtFromEmail.Text = Settings.Default.SMTPReplyEmail;
            this.txtPassword.Text = clsUtils.UnprotectPassword(Settings.Default.SMTPPassword);
            this.txtSMTPServer.Text = Settings.Default.SMTPServer;
            this.txtUserID.Text = Settings.Default.SMTPUserId;
        }

        /// <summary>
        /// Only the server and from address are required. User ID and password may be empty. Values
        /// are trimmed before they are saved, and the password is saved encrypted.
        /// </summary>
        private void pbSave_Click(object sender, EventArgs e)
        {
            if (this.txtSMTPServer.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a valid SMTP Server address.");
            }
            else if (this.txtFromEmail.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a valid  From Email Address.");
            }
            else
            {
                Settings.Default.SMTPReplyEmail = this.txtFromEmail.Text.Trim();
                Settings.Default.SMTPPassword = clsUtils.ProtectPassword(this.txtPassword.Text.Trim());
                Settings.Default.SMTPServer = this.txtSMTPServer.Text.Trim();
                Settings.Default.SMTPUserId = this.txtUserID.Text.Trim();
                Settings.Default.Save();
                MessageBox.Show("Email Settings saved.");
            }
        }

        /// <summary>
        /// These checks test the raw text without trimming, and they check the reply address before
        /// the server.
        /// </summary>
        private void pbTestSMTP_Click(object sender, EventArgs e)
        {
            if (this.txtFromEmail.Text.Length == 0)
            {
                MessageBox.Show("Please enter a valid  From Email Address.");
            }
            else if (this.txtSMTPServer.Text.Length == 0)
            {
                MessageBox.Show("Please enter a valid SMTP Server address.");
            }
            else
            {
                SmtpClient smtpServer = new SmtpClient();
                MailMessage msg = new MailMessage();
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The reply address is both sender and recipient. MailAddress throws on text
                    // that is not an address, and the catch below reports that like a failed send.
                    MailAddress eTo = new MailAddress(this.txtFromEmail.Text);
                    msg.To.Add(eTo);
                    msg.From = new MailAddress(this.txtFromEmail.Text);
                    msg.Subject = "LICM smtp test";
                    msg.Body = "Hi. SMTP text complete";
                    // The port is fixed at 25 whatever server is entered. Credentials are always
                    // attached, even when the user ID is empty.
                    smtpServer.Port = 25;
                    smtpServer.Host = this.txtSMTPServer.Text;
                    smtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtpServer.Credentials = new System.Net.NetworkCredential(this.txtUserID.Text, this.txtPassword.Text);
                    // As in sending, a user and password go only over an encrypted (STARTTLS) connection.
                    smtpServer.EnableSsl = this.txtUserID.Text.Length > 0;
                    smtpServer.Send(msg);
                    // The cursor is reset in each branch, before the message is shown.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("SMTP was sucessfuly tested. The Email was sent to: " + this.txtFromEmail.Text);
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("SMTP test faile. Reason: " + ex.Message);
                    // Returning here still runs the finally block, so the message and client are
                    // disposed whether the send succeeds or fails.
                    return;
                }
                finally
                {
                    msg.Dispose();
                    smtpServer.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the container only when called through Dispose(). The child controls are
        /// disposed by the base Control class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the SMTP group box with four text fields and two buttons, and wires the Click and
        /// Load handlers. The password box masks input with the system password character. The
        /// control's Name is set to "EmailSettings", not the class name.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox2 = new GroupBox();
            this.pbTestSMTP = new Button();
            this.Label6 = new Label();
            this.txtFromEmail = new TextBox();
            this.Label5 = new Label();
            this.Label4 = new Label();
            this.txtPassword = new TextBox();
            this.txtUserID = new TextBox();
            this.Label3 = new Label();
            this.txtSMTPServer = new TextBox();
            this.pbSave = new Button();
            this.GroupBox2.SuspendLayout();
            base.SuspendLayout();
            this.GroupBox2.Controls.Add(this.pbSave);
            this.GroupBox2.Controls.Add(this.pbTestSMTP);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.txtFromEmail);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.Label4);
            this.GroupBox2.Controls.Add(this.txtPassword);
            this.GroupBox2.Controls.Add(this.txtUserID);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.txtSMTPServer);
            this.GroupBox2.Location = new Point(16, 13);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new Size(390, 245);
            this.GroupBox2.TabIndex = 4;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "SMTP";
            this.pbTestSMTP.Location = new Point(128, 197);
            this.pbTestSMTP.Name = "pbTestSMTP";
            this.pbTestSMTP.Size = new Size(126, 23);
            this.pbTestSMTP.TabIndex = 12;
            this.pbTestSMTP.Text = "Test SMTP Settings";
            this.pbTestSMTP.UseVisualStyleBackColor = true;
            this.pbTestSMTP.Click += new EventHandler(this.pbTestSMTP_Click);
            this.Label6.AutoSize = true;
            this.Label6.Location = new Point(14, 121);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(108, 13);
            this.Label6.TabIndex = 11;
            this.Label6.Text = "Your Email for replies:";
            this.txtFromEmail.Location = new Point(128, 118);
            this.txtFromEmail.Name = "txtFromEmail";
            this.txtFromEmail.Size = new Size(235, 20);
            this.txtFromEmail.TabIndex = 10;
            this.Label5.AutoSize = true;
            this.Label5.Location = new Point(14, 87);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(53, 13);
            this.Label5.TabIndex = 7;
            this.Label5.Text = "Password";
            this.Label4.AutoSize = true;
            this.Label4.Location = new Point(14, 58);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(43, 13);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "User ID";
            this.txtPassword.Location = new Point(128, 84);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(235, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtUserID.Location = new Point(128, 55);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new Size(235, 20);
            this.txtUserID.TabIndex = 4;
            this.Label3.AutoSize = true;
            this.Label3.Location = new Point(14, 29);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(71, 13);
            this.Label3.TabIndex = 3;
            this.Label3.Text = "SMTP Server";
            this.txtSMTPServer.Location = new Point(128, 26);
            this.txtSMTPServer.Name = "txtSMTPServer";
            this.txtSMTPServer.Size = new Size(235, 20);
            this.txtSMTPServer.TabIndex = 2;
            this.pbSave.Location = new Point(17, 196);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new Size(75, 23);
            this.pbSave.TabIndex = 13;
            this.pbSave.Text = "Save";
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.Click += new EventHandler(this.pbSave_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.GroupBox2);
            base.Name = "EmailSettings";
            base.Size = new Size(436, 291);
            base.Load += new EventHandler(this.EmailSettings_Load);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
