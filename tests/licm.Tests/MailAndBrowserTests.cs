/*
 * Sends e-mail through clsAPIUtils to a local SMTP server that writes each message to a log. Opens
 * a URL through clsUtils.StartURL with a browser program placed first on PATH, which logs what it
 * was given. Both effects arrive asynchronously, so the tests poll the log files. A fresh GUID in
 * each subject or URL keeps entries from earlier runs from matching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace licm.Tests
{
    /// <summary>
    /// E-mail goes to the local mail server (stubs/smtp.sh) that prints each message to
    /// stubs/smtp.log; the browser is the stand-in stubs/bin/IExplore.exe.
    /// </summary>
    public class MailAndBrowserTests
    {
        /// <summary>
        /// Polls up to 50 times at 100 ms, about five seconds, splitting the log on the END MESSAGE
        /// marker and keeping the parts that contain text. It returns as soon as count parts match,
        /// and on timeout returns an empty array, which the callers' length checks then report.
        /// </summary>
        static string[] WaitForLog(string file, string text, int count)
        {
            for (int i = 0; i < 50; i++)
            {
                string[] found = File.Exists(file) ? Regex.Split(File.ReadAllText(file), "END MESSAGE").Where(m => m.Contains(text)).ToArray() : new string[0];
                if (found.Length >= count)
                    return found;
                Thread.Sleep(100);
            }
            return new string[0];
        }

        [Fact]
        public void EmailsGoInBatchesOrPersonalized()
        {
            // Mail settings are global, so each test sets the ones it depends on; an empty user id
            // sends without signing in.
            Properties.Settings.Default.SMTPServer = "127.0.0.1";
            Properties.Settings.Default.SMTPReplyEmail = "noa@licm.test";
            Properties.Settings.Default.SMTPUserId = "";
            Dictionary<string, string> ids = new Dictionary<string, string> {
                { "ann@acme.test", "Ann Cohen" }, { "bob@beta.test", "Bob Smith" }, { "carla@gamma.test", "Carla Diaz" } };
            string log = Path.Combine(LinkedInStandIn.Stubs, "smtp.log");

            string subject = "Batch " + Guid.NewGuid();
            // Mode 1 with a batch of 2 puts the three addresses into two messages: two recipients,
            // then one.
            Assert.True(new clsAPIUtils().SendEmails(ids, false, subject, "News", 1, 2, "Dear xxxxx", false));
            string[] sent = WaitForLog(log, subject, 2);
            Assert.Equal(2, sent.Length);
            Assert.Contains("To: ann@acme.test, bob@beta.test", sent[0]);
            Assert.Contains("To: carla@gamma.test", sent[1]);

            subject = "Personal " + Guid.NewGuid();
            // Mode 2 sends one message per address, with the first name in the greeting and a
            // sent-by line added.
            Assert.True(new clsAPIUtils().SendEmails(ids, false, subject, "News", 2, 0, "Dear xxxxx", false));
            sent = WaitForLog(log, subject, 3);
            Assert.Equal(3, sent.Length);
            Assert.Contains("Dear  Bob,", sent[1]);
            Assert.Contains("(*) sent by my LICM", sent[1]);
        }

        [Fact]
        public void AnInvalidAddressStopsTheSending()
        {
            Properties.Settings.Default.SMTPServer = "127.0.0.1";
            Properties.Settings.Default.SMTPReplyEmail = "noa@licm.test";
            clsAPIUtils api = new clsAPIUtils();
            // An address that cannot be parsed fails the call with an error message instead of
            // throwing.
            Assert.False(api.SendEmails(new Dictionary<string, string> { { "not an address", "Nobody" } }, false, "S", "B", 1, 0, "Dear xxxxx", false));
            Assert.NotEmpty(api.ErrorMsg);

            // With a user and password the mail goes only over an encrypted connection, which the
            // local server does not offer, so nothing is sent in clear.
            Properties.Settings.Default.SMTPUserId = "noa";
            Properties.Settings.Default.SMTPPassword = clsUtils.ProtectPassword("smtp-secret");
            string subject = "Secret " + Guid.NewGuid();
            try
            {
                // The unique subject lets the log check below prove that nothing from this call
                // reached the server.
                Assert.False(api.SendEmails(new Dictionary<string, string> { { "ann@acme.test", "Ann Cohen" } }, false, subject, "B", 1, 0, "Dear xxxxx", false));
            }
            finally
            {
                // Cleared in finally because the other mail tests send without signing in.
                Properties.Settings.Default.SMTPUserId = "";
            }
            Assert.DoesNotContain(subject, File.ReadAllText(Path.Combine(LinkedInStandIn.Stubs, "smtp.log")));
        }

        [Fact]
        public void StartURLOpensTheAddressInTheBrowser()
        {
            // Prepending the browser directory makes the process started for the URL resolve to
            // that program; the separator is the Unix one.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(LinkedInStandIn.Stubs, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            string url = "http://www.linkedin.com/profile/view?id=" + Guid.NewGuid().ToString("N");
            // An empty return means StartURL reported no error.
            Assert.Equal("", clsUtils.StartURL(url));
            string log = Path.Combine(LinkedInStandIn.Stubs, "browser.log");
            // The browser runs as its own process, so its log is polled for up to about five
            // seconds.
            for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains(url)); i++)
                Thread.Sleep(100);
            Assert.Contains(url, File.ReadAllText(log));
        }
    }
}
