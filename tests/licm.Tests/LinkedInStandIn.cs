using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace licm.Tests
{
    /// <summary>
    /// Runs the LinkedIn API stand-in (stubs/linkedin) with its sample network on a free port and
    /// points the program's LIAPIServer setting at it.
    /// </summary>
    public sealed class LinkedInStandIn : IDisposable
    {
        public static readonly string Stubs = FindStubs();
        public readonly string Mailbox = Path.GetTempFileName();
        private readonly Process _server;

        public LinkedInStandIn()
        {
            ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3",
                "server.py --port 0 --data network.json --mailbox " + Mailbox);
            start.WorkingDirectory = Path.Combine(Stubs, "linkedin");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            _server = Process.Start(start);
            _server.BeginErrorReadLine();
            Properties.Settings.Default["LIAPIServer"] = _server.StandardOutput.ReadLine();
        }

        static string FindStubs()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs");
        }

        /// <summary>
        /// Signs in as the program does from its Login menu, with the saved Id and Password.
        /// </summary>
        public static clsAPIUtils Login(string password)
        {
            Properties.Settings.Default.LIUserId = "noa@licm.test";
            Properties.Settings.Default.LIPassword = clsUtils.ProtectPassword(password);
            clsAPIUtils api = new clsAPIUtils();
            api.LoginToLinkedIn();
            return api;
        }

        public string[] MailboxLines()
        {
            return File.ReadAllLines(Mailbox);
        }

        public void Dispose()
        {
            _server.Kill();
        }
    }
}
