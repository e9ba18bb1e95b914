/*
 * Signs and sends OAuth 1.0 requests to an API server whose base address comes from settings, and
 * runs the three-step token exchange. getRequestToken stores a request token and secret,
 * authorizeToken shows AuthorizeWindow to get the verifier, and getAccessToken trades both for an
 * access token. Token, TokenSecret and Verifier are the shared state: authorizeToken and
 * getAccessToken throw when an earlier step has not filled them, and oAuthWebRequest and
 * APIWebRequest sign each call with whatever they hold at that moment. Failures while reading a
 * response come back from WebRequest and APIWebRequest as returned error text, not as exceptions.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;
using System.Web;

namespace licm
{
    public class OAuthLinkedIn : oAuthBase
    {
        /// <summary>
        /// The consumer pair goes into every signature and into the Authorization header, so set it
        /// through ConsumerKey and ConsumerSecret before the first request.
        /// </summary>
        private string _consumerKey = "YOUR_CONSUMER_KEY";
        private string _consumerSecret = "YOUR_CONSUMER_SECRET";
        /// <summary>
        /// Token and TokenSecret hold the request pair after getRequestToken and the access pair
        /// after getAccessToken. An empty Token means there is no token yet, and authorizeToken and
        /// getAccessToken reject that.
        /// </summary>
        private string _token = "";
        private string _tokenSecret = "";

        public string ConsumerKey { get { return _consumerKey; } set { _consumerKey = value; } }
        public string ConsumerSecret { get { return _consumerSecret; } set { _consumerSecret = value; } }
        public string Token { get { return _token; } set { _token = value; } }
        public string TokenSecret { get { return _tokenSecret; } set { _tokenSecret = value; } }

        public enum Method { GET, POST, PUT, DELETE };
        /// <summary>
        /// Sent as the User-Agent header by WebRequest only; APIWebRequest does not set one.
        /// </summary>
        public const string USER_AGENT = "YourAgent";

        // The API addresses are built from the LIAPIServer setting each time they are used.
        public static string REQUEST_TOKEN { get { return Properties.Settings.Default.LIAPIServer + "/uas/oauth/requestToken?scope=r_basicprofile w_messages r_network r_contactinfo"; } }
        public static string AUTHORIZE { get { return Properties.Settings.Default.LIAPIServer + "/uas/oauth/authorize"; } }
        public static string ACCESS_TOKEN { get { return Properties.Settings.Default.LIAPIServer + "/uas/oauth/accessToken"; } }

        public static string MESSAGING { get { return Properties.Settings.Default.LIAPIServer + "/v1/people/~/mailbox"; } }

        /// <summary>
        /// Passed into the signature only for the request-token call, which oAuthWebRequest detects
        /// by checking the URL against REQUEST_TOKEN.
        /// </summary>
        public const string CALLBACK = "liconnect://success";



        /// <summary>
        /// Step one. Posts to REQUEST_TOKEN with no body. When the form-encoded reply holds a
        /// token, it stores the token and secret and returns the token itself. An empty reply, or
        /// one without a token such as the error text WebRequest returns, gives null and leaves
        /// Token unchanged.
        /// </summary>
        public string getRequestToken()
        {
            string requestTokenUrl = null;
            string result = this.oAuthWebRequest(Method.POST, REQUEST_TOKEN, String.Empty);
            if (result.Length > 0)
            {
                //Store the token
                NameValueCollection qscoll = HttpUtility.ParseQueryString(result);
                if (qscoll[OAuthTokenKey] != null)
                {
                    this.Token = qscoll[OAuthTokenKey];
                    this.TokenSecret = qscoll[OAuthTokenSecretKey];
                    requestTokenUrl = this.Token;
                }
            }

            return requestTokenUrl;
        }

        /// <summary>
        /// Step two; needs the request token from getRequestToken. Shows AuthorizeWindow modally,
        /// then copies its Token and Verifier back over the stored values. Returns the token only
        /// when a verifier came back; otherwise it returns null.
        /// </summary>
        public string authorizeToken()
        {

            if (String.IsNullOrEmpty(this.Token))
            {
                throw new Exception("The request token is not set");
            }

            AuthorizeWindow window = new AuthorizeWindow(this);
            window.ShowDialog();

            Token = window.Token;
            Verifier = window.Verifier;

            if (!String.IsNullOrEmpty(Verifier))
                return Token;

            return null;
        }

        /// <summary>
        /// Step three. Needs both the authorized request token and the verifier, since the exchange
        /// is signed with them; a reply without a token, such as an error, throws. The reply's
        /// token and secret replace the request pair one at a time, so a reply missing the secret
        /// keeps the old one.
        /// </summary>
        public string getAccessToken()
        {
            if (String.IsNullOrEmpty(this.Token) || String.IsNullOrEmpty(this.Verifier))
            {
                throw new Exception("The request token and verifier were not set");
            }

            string result = this.oAuthWebRequest(Method.POST, ACCESS_TOKEN, String.Empty);
            // A failed exchange comes back as the error text, without a token.
            if (HttpUtility.ParseQueryString(result)[OAuthTokenKey] == null)
            {
                throw new Exception("The access token was not received. " + result);
            }
            if (result.Length > 0)
            {
                //Store the token
                NameValueCollection qscoll = HttpUtility.ParseQueryString(result);
                if (qscoll[OAuthTokenKey] != null)
                {
                    this.Token = qscoll[OAuthTokenKey];
                }
                if (qscoll[OAuthTokenSecretKey] != null)
                {
                    this.TokenSecret = qscoll[OAuthTokenSecretKey];
                }
            }

            // Token now holds the access token, which APIWebRequest uses to sign later calls.
            return this.Token;
        }

        /// <summary>
        /// Builds the authorize page address for the current request token, so it is only
        /// meaningful after getRequestToken; the token is appended without further encoding.
        /// </summary>
        public string AuthorizationLink
        {
            get { return AUTHORIZE + "?oauth_token=" + Token; }
        }

        /// <summary>
        /// Signs a request with the stored credentials and sends it through WebRequest. For POST,
        /// any postData is first folded into the URL so the signature covers it; after signing, the
        /// signed parameter string becomes the body instead of the query. For example, posting
        /// "a=1" to REQUEST_TOKEN, which already has "?scope=...", gives
        /// ".../requestToken?scope=...&amp;a=1" before signing.
        /// </summary>
        public string oAuthWebRequest(Method method, string url, string postData)
        {
            string outUrl = "";
            string querystring = "";
            string ret = "";

            //Prepare for posting
            if (method == Method.POST)
            {
                if (postData.Length > 0)
                {
                    //Decode the parameters and re-encode using the oAuth UrlEncode method.
                    NameValueCollection qscoll = HttpUtility.ParseQueryString(postData);
                    // ParseQueryString has decoded each value once; it is re-encoded with the OAuth
                    // encoder, because the signature base string requires that encoding rather
                    // than the one HttpUtility produces.
                    postData = "";
                    foreach (string key in qscoll.AllKeys)
                    {
                        if (postData.Length > 0)
                        {
                            postData += "&";
                        }
                        qscoll[key] = this.UrlEncode(qscoll[key]);
                        postData += key + "=" + qscoll[key];

                    }
                    if (url.IndexOf("?") > 0)
                    {
                        url += "&";
                    }
                    else
                    {
                        url += "?";
                    }
                    url += postData;


                }
            }

            Uri uri = new Uri(url);

            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            //Generate Signature
            string callback = "";
            // Contains still matches after postData was appended, because REQUEST_TOKEN remains
            // the start of the url.
            if (url.Contains(REQUEST_TOKEN))
            {
                callback = CALLBACK;
            }
            string sig = GenerateSignature(uri,
                    this.ConsumerKey,
                    this.ConsumerSecret,
                    this.Token,
                    this.TokenSecret,
                    method.ToString(),
                    timeStamp,
                    nonce,
                    callback,
                    out outUrl,
                out querystring);
            // The signature is URL-encoded so that any reserved characters in it survive inside
            // the parameter string.
            querystring += "&oauth_signature=" + HttpUtility.UrlEncode(sig);


            //Convert the querystring to postData
            if (method == Method.POST)
            {
                // For POST the whole signed parameter string travels in the form body, so
                // querystring is emptied and no '?' is added to outUrl.
                postData = querystring;
                querystring = "";
            }

            if (querystring.Length > 0)
            {
                outUrl += "?";
            }

            if ((method == Method.POST) || (method == Method.GET))
            {
                //Start the request
                ret = WebRequest(method, outUrl + querystring, postData);
            }

            return ret;
        }

        /// <summary>
        /// Calls the API once an access token is in place. The request goes to the given url
        /// unchanged, and the OAuth values travel in an Authorization header rather than in the
        /// query or body; the signature covers the same url and method, with no callback. A null
        /// postData sends no body, while any other value, even an empty one, is written as UTF-8
        /// with its length.
        /// </summary>
        public string APIWebRequest(string method, string url, string postData)
        {

            Uri uri = new Uri(url);

            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();
            //Generate Signature
            string outUrl;
            string querystring;

            string sig = GenerateSignature(uri,
                    this.ConsumerKey,
                    this.ConsumerSecret,
                    this.Token,
                    this.TokenSecret,
                    method,
                    timeStamp,
                    nonce,
                    null,
                    out outUrl,
                out querystring);

            #region web request
            HttpWebRequest webRequest = null;
            webRequest = System.Net.WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = method;
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            webRequest.AllowWriteStreamBuffering = true;
            webRequest.PreAuthenticate = true;
            // Turning off Expect: 100-continue makes the body go out with the headers, without
            // first waiting for an interim server reply.
            webRequest.ServicePoint.Expect100Continue = false;
            // This setting applies to the whole process, so every connection opened afterwards
            // anywhere in the application is limited to these TLS versions.
            ServicePointManager.SecurityProtocol= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

                       // The timestamp and nonce are the ones signed above. Sending different
                       // values here would make the server's recomputed signature differ from the
                       // one sent.
                       webRequest.Headers.Add("Authorization", "OAuth realm=\"http://api.linkedin.com/\"" + ",oauth_consumer_key=\"" + ConsumerKey + "\"" + ",oauth_token=\"" + Token + // token
                                       "\",oauth_signature_method=\"" + "HMAC-SHA1" +
                                       "\",oauth_signature=\"" + HttpUtility.UrlEncode(sig) +
                                       "\",oauth_timestamp=\"" + timeStamp +
                                       "\",oauth_nonce=\"" + nonce +
                                       "\",oauth_verifier=\"" + Verifier + // verifier
                                       "\"" + ", oauth_version=\"1.0\"");
            //writes POST data
            if (postData != null)
            {

                var data = Encoding.UTF8.GetBytes(postData);
                webRequest.ContentLength = data.Length;
                var webRequestStream = webRequest.GetRequestStream();
                webRequestStream.Write(data, 0, data.Length);
                webRequestStream.Close();

            }
            #endregion


            string ret = "";
            // Response failures come back as text starting with a fixed message, so callers can
            // only detect errors by inspecting the returned string.
            try
            {
                ret = this.WebResponseGet(webRequest);


            }
            catch (Exception ex)
            {
                ret = "Had an error performing the action. Check the action content. Reson: " + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Sends a prepared request with a 20-second timeout and returns the body as text. POST
        /// data goes out as a form-urlencoded body written before the response is read. Response
        /// errors become the same fixed-prefix message as in APIWebRequest, but a failure while
        /// opening the request stream still throws.
        /// </summary>
        public string WebRequest(Method method, string url, string postData)
        {
            HttpWebRequest webRequest = null;
            StreamWriter requestWriter = null;

            string ret = "";
            webRequest = System.Net.WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = method.ToString();
            webRequest.ServicePoint.Expect100Continue = false;
            webRequest.UserAgent = USER_AGENT;
            webRequest.Timeout = 20000;

            if (method == Method.POST)
            {

                webRequest.ContentType = "application/x-www-form-urlencoded";
                //POST the data.
                requestWriter = new StreamWriter(webRequest.GetRequestStream());
                try
                {
                    requestWriter.Write(postData);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Closing the writer also closes the request stream, which has to happen
                    // before GetResponse sends the request.
                    requestWriter.Close();
                    requestWriter = null;
                }
            }
            try
            {
                ret = WebResponseGet(webRequest);
            }
            catch (Exception ex)
            {
                ret = "Had an error performing the action. Check the action content. Reson: "+ex.Message;
            }

            webRequest = null;
            return ret;

        }

        /// <summary>
        /// Reads the whole response body as one string. On failure it closes any error response and
        /// rethrows, so the caller decides how to report the error.
        /// </summary>
        public string WebResponseGet(HttpWebRequest webRequest)
        {
            StreamReader responseReader = null;
            string responseData = "";
            try
            {
                responseReader = new StreamReader(webRequest.GetResponse().GetResponseStream());
                responseData = responseReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // An HTTP error carries its own response, which is closed here.
                WebException webEx = ex as WebException;
                if (webEx != null && webEx.Response != null)
                {
                    webEx.Response.Close();
                }
                throw ex;
            }
            finally
            {
                // Closing the reader also closes the response stream.
                if (responseReader != null)
                {
                    responseReader.Close();
                }
                responseReader = null;
            }
            return responseData;

        }

    }
}
