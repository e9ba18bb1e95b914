/*
 * Checks the program's LinkedIn client against a local API server that the class fixture starts
 * once for every test here and points the LIAPIServer setting at. Its sample network and mailbox
 * file are where the asserted keys, names and sent messages come from. Most tests first sign in
 * with LinkedInStandIn.Login, which saves the Id and protected password and runs the program's
 * login, leaving the token in clsLIToken's static state for later calls. Tests then call
 * clsAPIUtils methods and read its lists and ErrorMsg, or drive windows with FormTests.AsUser or a
 * timer of their own when a modal window blocks the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace licm.Tests
{
    public class LinkedInTests : IClassFixture<LinkedInStandIn>
    {
        /// <summary>
        /// xunit builds the fixture once for the class and passes it to every test instance; it is
        /// used here to read the mailbox.
        /// </summary>
        private readonly LinkedInStandIn _linkedIn;

        public LinkedInTests(LinkedInStandIn linkedIn)
        {
            _linkedIn = linkedIn;
        }

        [Fact]
        public void LoginWithTheRightPasswordGreetsTheMember()
        {
            // The member saves the Id and Password in the Login window, which keeps the password
            // out of sight and out of the settings file.
            frmLogin login = new frmLogin();
            login.Show();
            TextBox password = (TextBox)login.Controls["txtLinkedInPassword"];
            login.Controls["txtLinkedInId"].Text = "noa@licm.test";
            password.Text = "licm-pass";
            Assert.True(password.UseSystemPasswordChar);
            // Save goes through AsUser so that any message box it shows is answered.
            FormTests.AsUser(() => ((Button)login.Controls["pbSave"]).PerformClick(), null);
            Assert.DoesNotContain("licm-pass", Properties.Settings.Default.LIPassword);

            clsAPIUtils api = new clsAPIUtils();
            // A fresh clsAPIUtils signs in from the saved settings alone.
            Assert.True(api.LoginToLinkedIn());
            Assert.Null(api.ErrorMsg);
            Assert.Equal("Noa", api.MyFirstName);
            Assert.False(string.IsNullOrEmpty(clsLIToken.accessToken));

            // An access-token exchange that LinkedIn refuses fails instead of keeping the request token.
            OAuthLinkedIn oauth = clsLIToken.oauth;
            Assert.NotNull(oauth.getRequestToken());
            Assert.NotNull(oauth.authorizeToken());
            oauth.Verifier = "00000";
            Assert.Contains("401", Assert.ThrowsAny<Exception>(() => oauth.getAccessToken()).Message);
        }

        [Fact]
        public void ImportNodeLogsInFirstAndShowsOneView()
        {
            TestDB.Create();
            // Login stores a token, and clearing it means only the tree node's own sign-in can set
            // it again.
            LinkedInStandIn.Login("licm-pass");
            clsLIToken.accessToken = null;
            frmMain main = new frmMain(IntPtr.Zero);
            main.Show();
            TreeView tree = (TreeView)main.Controls.Find("AppTree", true)[0];
            // Setting SelectedNode runs the tree's selection handler synchronously, and that
            // handler signs in and loads the import view.
            tree.SelectedNode = tree.Nodes.Find("LIConStep1", true)[0];
            Assert.False(string.IsNullOrEmpty(clsLIToken.accessToken));
            // Single checks that the right panel holds exactly one view.
            Assert.IsType<ucLIConImpFirstStep>(Assert.Single(((SplitContainer)main.Controls.Find("splitContainer1", true)[0]).Panel2.Controls));
            main.Close();
        }

        [Fact]
        public void LoginWithAWrongPasswordShowsTheRefusalAndFails()
        {
            // The authorization window stays open on a refusal until the user closes it.
            string shown = "";
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only a window whose first control reports the refusal is closed, so earlier
                    // pages of the authorization window are left alone.
                    if (f is AuthorizeWindow && f.Controls[0].Text.Contains("refused"))
                    {
                        shown = f.Controls[0].Text;
                        f.Close();
                    }
                }
            };
            closer.Start();
            // The sign-in runs on this thread, and the timer ticks while the authorization
            // window's loop pumps messages.
            clsAPIUtils api = LinkedInStandIn.Login("wrong");
            closer.Stop();

            Assert.Contains("Wrong e-mail or password", shown);
            // Once that window has been closed, the login ends with this error rather than with
            // the server's refusal text.
            Assert.Equal("The request token and verifier were not set", api.ErrorMsg);
        }

        [Fact]
        public void ConnectionsAreImportedInBatchesUpToTheLoopCount()
        {
            LinkedInStandIn.Login("licm-pass");
            clsAPIUtils api = new clsAPIUtils();
            // With a batch of 2 and a loop count of 5, up to 10 connections could be read. Six
            // come back, so the import stops when the network has no more. ErrorMsg is the failure
            // text if the call fails.
            Assert.True(api.GetConnections("", 0, 2, 5, false, DateTime.Today, new ListBox(), "Step 1", new ProgressBar()), api.ErrorMsg);
            Assert.Equal(6, api.ConnectionsList.Count);
            clsLIConnection ann = api.ConnectionsList.Single(c => c.Key == "1002");
            Assert.Equal("Ab3Cd4", ann.Id);
            Assert.Equal("Cohen", ann.FamilyName);
            Assert.Equal("USA", ann.Country);
            Assert.Equal("New York City", ann.City);
            Assert.Equal("Acme", ann.Company);
            Assert.Equal("CTO", ann.Roll);
            Assert.Equal("+1 917 555 0102", ann.PhoneCellular);
            Assert.Equal("ann.cohen", ann.IMSkype);
            Assert.Equal("1980", ann.DateOfBirth_Year);
            // Without the new-only flag a connection gets this default NewSince rather than the
            // import date.
            Assert.Equal(new DateTime(1900, 1, 1), ann.NewSince);

            api = new clsAPIUtils();
            // Two loops of two stop at four connections, in server order from the first.
            Assert.True(api.GetConnections("", 0, 2, 2, false, DateTime.Today, new ListBox(), "Step 1", new ProgressBar()));
            Assert.Equal(new[] { "1002", "1003", "1004", "1005" }, api.ConnectionsList.Select(c => c.Key));
        }

        [Fact]
        public void OnlyNewConnectionsAreImportedSinceTheDate()
        {
            LinkedInStandIn.Login("licm-pass");
            clsAPIUtils api = new clsAPIUtils();
            DateTime since = new DateTime(2026, 11, 1);
            // With the new-only flag, only connections newer than the date come back, each stamped
            // with that date as NewSince.
            Assert.True(api.GetConnections("", 0, 10, 3, true, since, new ListBox(), "Step 1", new ProgressBar()));
            Assert.Equal(new[] { "1006", "1007" }, api.ConnectionsList.Select(c => c.Key));
            Assert.All(api.ConnectionsList, c => Assert.Equal(since, c.NewSince));

            api = new clsAPIUtils();
            // A date later than every connection yields none, which counts as a failure with the
            // step-1 message.
            Assert.False(api.GetConnections("", 0, 10, 3, true, new DateTime(2030, 1, 1), new ListBox(), "Step 1", new ProgressBar()));
            Assert.Equal("Finished step 1. No connections found.", api.ErrorMsg);
        }

        [Fact]
        public void NetworkUpdatesGoToContactsAndSubContacts()
        {
            LinkedInStandIn.Login("licm-pass");
            TestDB.Create();
            TextBox progress = new TextBox();
            // Updates are written straight to the database, and the TextBox collects the progress
            // log.
            Assert.True(new clsAPIUtils().GetConnectionsUpdates(0, 500, new DateTime(2026, 11, 13), progress, "frmLIUpdatesTimer"));

            DataTable contacts = TestDB.Query("SELECT LinkedInID, LinkedInCode, ContactLevel, Name, City, Company, NumOfSharedContacts FROM Contacts ORDER BY LinkedInID");
            Assert.Equal(2, contacts.Rows.Count);
            Assert.Equal(new object[] { "1009", "Hi7Jk8", (short)2, "Hila Mor", "Jerusalem", "Theta", 1 }, contacts.Rows[0].ItemArray);
            // In SubContacts, LinkedInID is the contact the relation hangs from, while
            // LinkedInCode, SubLinkedInID and Name describe the related person, as both rows show.
            DataTable subs = TestDB.Query("SELECT LinkedInID, LinkedInCode, SubLinkedInID, Name FROM SubContacts ORDER BY LinkedInID");
            Assert.Equal(new object[] { "1003", "Ij9Kl0", "1010", "Ian Roth" }, subs.Rows[0].ItemArray);
            Assert.Equal(new object[] { "1004", "Hi7Jk8", "1009", "Hila Mor" }, subs.Rows[1].ItemArray);
            Assert.Contains("Added new sub relation", progress.Text);

            // The timer window pulls the same way, and its timer ends with the window.
            frmLIUpdatesTimer timerForm = new frmLIUpdatesTimer();
            timerForm.Show();
            ((Button)timerForm.Controls["pbLIUpdatesImport"]).PerformClick();
            // Import starts the private timer. Reading it by reflection shows that Close stops it.
            Timer timer = (Timer)typeof(frmLIUpdatesTimer).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timerForm);
            Assert.True(timer.Enabled);
            timerForm.Close();
            Assert.False(timer.Enabled);

            // A pull with the API out of reach is a failure.
            object server = Properties.Settings.Default["LIAPIServer"];
            Properties.Settings.Default["LIAPIServer"] = "http://127.0.0.1:9";
            try
            {
                Assert.False(new clsAPIUtils().GetConnectionsUpdates(0, 500, new DateTime(2026, 11, 13), progress, "frmLIUpdatesTimer"));
            }
            finally
            {
                // Restores the fixture's address, which every other test in this class relies on.
                Properties.Settings.Default["LIAPIServer"] = server;
            }
        }

        [Fact]
        public void SharedRelationsListTheCommonConnections()
        {
            LinkedInStandIn.Login("licm-pass");
            clsAPIUtils api = new clsAPIUtils();
            // Asks for the relations shared between the signed-in member and the given member
            // code; both the total and the list come from the reply.
            Assert.True(api.SharedRelationToViewer("Ab3Cd4", "Shared"));
            Assert.Equal(2, api.SharedRelationsTotal);
            Assert.Equal(new[] { "Bob Smith", "Carla Diaz" }, api.RelationsList.Select(r => r.PrivateName + " " + r.FamilyName));
        }

        [Fact]
        public void LinkedInMessagesGoInBatchesOrPersonalizedAndUnknownRecipientsFail()
        {
            LinkedInStandIn.Login("licm-pass");
            Dictionary<string, string> ids = new Dictionary<string, string> {
                { "Ab3Cd4", "Ann Cohen" }, { "Bc5De6", "Bob Smith" }, { "Cd7Ef8", "Carla Diaz" } };
            // The mailbox gains one line per sent message and is shared by all tests, so only
            // lines after this count are checked.
            int before = _linkedIn.MailboxLines().Length;
            clsAPIUtils api = new clsAPIUtils();
            // Mode 1 with a batch of 2 sends the three recipients as two messages, two and then
            // one, in dictionary order.
            Assert.True(api.SendLIMessages(ids, false, "Hello", "News", 1, 2, "Dear xxxxx"));
            string[] sent = _linkedIn.MailboxLines().Skip(before).ToArray();
            Assert.Equal(2, sent.Length);
            Assert.Contains("\"to\": [\"Ab3Cd4\", \"Bc5De6\"]", sent[0]);
            Assert.Contains("\"to\": [\"Cd7Ef8\"]", sent[1]);

            before += sent.Length;
            // Mode 2 sends one message per recipient. The greeting replaces xxxxx with the first
            // name, which leaves two spaces after "Dear".
            Assert.True(api.SendLIMessages(ids, true, "Hello", "News", 2, 0, "Dear xxxxx"));
            sent = _linkedIn.MailboxLines().Skip(before).ToArray();
            Assert.Equal(3, sent.Length);
            Assert.Contains("\"to\": [\"Qx7Lm2\", \"Bc5De6\"]", sent[1]);
            Assert.Contains("Dear  Bob,", sent[1]);

            before += sent.Length;
            // An unknown member code gets a 404 from the server, the call fails, and the mailbox
            // gains no line.
            Assert.False(api.SendLIMessages(new Dictionary<string, string> { { "Zz9Zz9", "Nobody" } }, false, "Hello", "News", 1, 0, "Dear xxxxx"));
            Assert.Contains("404", api.ErrorMsg);
            Assert.Equal(before, _linkedIn.MailboxLines().Length);
        }
    }
}
