/*
 * Stateless static helpers: string cleanup and extraction routines that mostly return an empty
 * string rather than null, a plain HTTP fetch and a browser launch that report failures as empty
 * or message text, and DPAPI wrappers that protect passwords for the current Windows user. No
 * method keeps state between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace licm
{
    static public class clsUtils
    {
        /// <summary>
        /// Strips the first bracketed part for each bracket kind, cuts at the first colon, keeps
        /// text only up to the first space after an '@', then turns separators into spaces and
        /// removes '!' and '.'. For "Ann (Sales) Lee", i is 4, so Substring(0, 4) keeps "Ann " and
        /// the result is "AnnLee".
        /// </summary>
        static public string ClearName(string nm)
        {
            int i, j;
            string p1 = "([{";
            string p2 = ")]}";
            for (int k = 0; k < p1.Length; k++)
            {
                string c1 = p1.Substring(k, 1);
                string c2 = p2.Substring(k, 1);
                i = nm.IndexOf(c1);
                if (i >= 0)
                {
                    j = nm.IndexOf(c2, i);
                    if (j > i)
                    {
                        // When the bracket is the first character, i is 0 and nothing before it is
                        // kept. An opening mark with no matching closer after it leaves the text
                        // unchanged.
                        nm = (i > 0 ? nm.Substring(0, i).Trim() : "") + nm.Substring(j + 1).Trim();
                    }
                }
            }

            i = nm.IndexOf(":");
            if (i > 0)
            {
                nm = nm.Substring(0, i).Trim();
            }

            i = nm.IndexOf("@");
            if (i > 0)
            {
                j = nm.IndexOf(" ", i);
                if (j > 0)
                {
                    nm = nm.Substring(0, j);
                }
            }

            nm = nm.Replace("/", " ");
            nm = nm.Replace("-", " ");
            nm = nm.Replace("_", " ");
            nm = nm.Replace("@", " ");
            nm = nm.Replace("!", "");
            nm = nm.Replace(".", "");

            return nm.Trim();
        }

        /// <summary>
        /// True only for a non-empty string made entirely of the digits 0-9. Signs, decimal points
        /// and spaces make it false, and null is treated as empty.
        /// </summary>
        static public bool IsNumeric(string strTextEntry)
        {
            strTextEntry = strTextEntry ?? "";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[^0-9]");
            return (false == r.IsMatch(strTextEntry) && "" != strTextEntry);
        }

        /// <summary>
        /// Returns the trimmed text between the first strST and the next strEND after it. A start
        /// marker at position 0 gives "" because iStart must be above 0. For
        /// "x&lt;b&gt;hi&lt;/b&gt;" with "&lt;b&gt;" and "&lt;/b&gt;", iStart is 1 and iEnd is 6,
        /// so the result is "hi".
        /// </summary>
        static public string ParseWord(string strLine, string strST, string strEND)
        {
            strLine = strLine ?? "";
            if (strLine.Length > 0)
            {
                int iStart = strLine.IndexOf(strST);
                if (iStart > 0)
                {
                    int iEnd = strLine.IndexOf(strEND, iStart + strST.Length);
                    if ((iStart > 0) && (iEnd > iStart))
                    {
                        return strLine.Substring(iStart + strST.Length, iEnd - iStart - strST.Length).Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Starts the browser executable named here with the URL as its argument. Returns an empty
        /// string on success, or the exception message if the process cannot start.
        /// </summary>
        public static string StartURL(string strURL)
        {
            try
            {
                Process.Start(new ProcessStartInfo("IExplore.exe") { WindowStyle = ProcessWindowStyle.Normal, Arguments = strURL });
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Fetches a URL with a 15-second timeout and keep-alive off. It returns the body, or an
        /// empty string on any request or read failure, but a malformed url throws from the Uri
        /// constructor before the try.
        /// </summary>
        static public string GetURL(string url)
        {
            string result = "";
            HttpWebResponse hResp = null;

            System.Uri uri = new System.Uri(url);
            if(uri==null)
            {
                return "";
            }
            try
            {
                HttpWebRequest hReq = (HttpWebRequest)HttpWebRequest.Create(uri);

                hReq.UserAgent = ".NET Sample";
                hReq.KeepAlive = false;
                hReq.Timeout = 15000;


                hResp = (HttpWebResponse)hReq.GetResponse();

                if (hReq.HaveResponse && hResp != null)
                {
                    StreamReader stReader = new StreamReader(hResp.GetResponseStream());
                    StringBuilder sBuilder = new StringBuilder(stReader.ReadToEnd());
                    result = sBuilder.ToString();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (hResp != null)
                {
                    hResp.Close();
                }
            }

            return result;
        }
        /// <summary>
        /// Encrypts a password for the user settings file with the current Windows user's key
        /// (DPAPI). An empty password stays empty, so a missing password is still seen as missing.
        /// </summary>
        static public string ProtectPassword(string password)
        {
            if (password.Length == 0)
                return "";
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Decrypts a password saved by ProtectPassword. A value this user cannot decrypt, such as
        /// one saved in clear text before passwords were encrypted, reads as empty and has to be
        /// entered again.
        /// </summary>
        static public string UnprotectPassword(string stored)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return "";
            }
        }

        static public string Null2EmpryString(string str)
        {
            if (str == null)
                return "";
            return str;
        }

        static public string Null2Zero(string num)
        {
            if (num == null)
                return "0";
            return num;
        }

        /// <summary>
        /// Truncates str to iSize characters. str must not be null, and iSize must not be negative
        /// when str is longer.
        /// </summary>
        static public string Cut2Size(string str, int iSize)
        {
            if (str.Length <= iSize)
                return str;
            return str.Substring(0, iSize);
        }

        /// <summary>
        /// Returns the num-th field (counting from 1) split by sep, trimmed when a separator
        /// follows it; with fewer fields, the last one is returned. It moves one character past
        /// each separator, so sep is expected to be one character. For "a,b,c", "," and 2, strWork
        /// becomes "b,c" and the cut at index 1 gives "b".
        /// </summary>
        static public string GetWordNo(string str, string sep, int num)
        {
            if (str.Length == 0)
                return "";
            int i = str.IndexOf(sep);
            int iNum = 1;
            string strWork = str;
            while ((i >= 0) && (iNum < num))
            {
                strWork = strWork.Substring(i + 1);
                i = strWork.IndexOf(sep);
                iNum++;
            }
            i = strWork.IndexOf(sep);
            if (i > 0)
            {
                strWork = strWork.Substring(0, i).Trim();
            }

            return strWork;

        }

        public static string Null2String(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return "";
            }
            return str;


        }
        /// <summary>
        /// Maps null and DBNull to an empty string. Any other value must already be a string, since
        /// the cast throws for other types such as numbers.
        /// </summary>
        public static string ONull2String(Object str)
        {
            if ((str == null) || (str == DBNull.Value))
            {
                return "";
            }

            return (string)str;
        }

        public static string getContactName(string contactName)
        {
            string cName = contactName;

            // Commas become spaces and a space is appended so IndexOf always finds one. For
            // "Smith, John", the first word "Smith" is taken.
            cName = cName.Replace(",", " ");
            cName = cName + " ";

            string badChars = "ABCDEFGHIJKLMNOPQRSTUVX";

            int ind = cName.IndexOf(" ");
            cName = (cName.Substring(0, ind)).Trim();

            if (cName.Length > 0 && badChars.IndexOf(cName.Substring(0, 1).ToUpper()) == 0)
            {
                return contactName;
            }
            return cName;
        }
    }
}
