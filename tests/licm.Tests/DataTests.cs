/*
 * xUnit tests of the data paths: matching e-mails from the CSV import, Save2DB inserts, updates
 * and deletes, loading contacts without an e-mail and updating one, the de-duplication of sub
 * connections, and the DB file check. Each test starts with TestDB.Create() and works through
 * static state, namely clsGlobals.liConnections and Properties.Settings. xUnit runs the tests of
 * one class one after another, which keeps that shared state from clashing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace licm.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Id is "code" plus the key, with Level 1 and a fixed NewSince; the Save2DB test reads
        /// back LinkedInCode "code2" and that date.
        /// </summary>
        static clsLIConnection Connection(string key, string first, string last, string company, string email)
        {
            clsLIConnection c = new clsLIConnection();
            c.Key = key; c.Id = "code" + key; c.Level = 1;
            c.PrivateName = first; c.FamilyName = last; c.Company = company; c.Email = email;
            c.NewSince = new DateTime(2026, 3, 5);
            return c;
        }

        static string CsvLine(string first, string last, string email, string company)
        {
            // Builds 33 quoted fields, all empty except first name at 1, last name at 3, e-mail at
            // 5 and company at 29. Field 31 holds a comma inside quotes, so an importer that split
            // on commas alone would shift the columns.
            string[] vals = new string[33];
            for (int i = 0; i < vals.Length; i++) vals[i] = "";
            vals[1] = first; vals[3] = last; vals[5] = email; vals[29] = company; vals[31] = "Role, with comma";
            return "\"" + string.Join("\",\"", vals) + "\"";
        }

        [Fact]
        public void CsvImportMatchesEmailsByNameThenCompany()
        {
            TestDB.Create();
            // Three cases follow. Ann matches by name. Bob has two rows with his name, and the
            // Beta row must win because its company matches his. Carl has no row at all.
            clsGlobals.liConnections = new List<clsLIConnection> {
                Connection("1", "Ann", "O'Neil", "Acme", ""),
                Connection("2", "Bob", "Smith", "Beta", ""),
                Connection("3", "Carl", "Nobody", "", "") };
            string csv = Path.GetTempFileName();
            // The header and the "too,short" line must both be dropped, because the test expects
            // the 4 data lines to leave 3 rows in csvTable.
            File.WriteAllLines(csv, new[] { "header",
                CsvLine("Ann", "O'Neil", "ann@acme.test", "Acme"),
                CsvLine("Bob", "Smith", "bob@other.test", "Other"),
                CsvLine("Bob", "Smith", "bob@beta.test", "Beta"),
                "too,short" });

            ListBox progress = new ListBox();
            clsAPIUtils api = new clsAPIUtils();
            Assert.True(api.dlLIConImpFirstStep2Exec(progress, csv, new ProgressBar(), new ProgressBar()));

            Assert.Equal("ann@acme.test", clsGlobals.liConnections[0].Email);
            Assert.Equal("bob@beta.test", clsGlobals.liConnections[1].Email);
            Assert.Equal("", clsGlobals.liConnections[2].Email);
            Assert.True(clsGlobals.csvTableSet);
            Assert.Equal(3, clsGlobals.csvTable.Rows.Count);
            // Carl is the one connection left without an e-mail.
            Assert.Contains("There were: 1 unidentified Emails.", progress.Items.Cast<object>().Select(o => o.ToString()));
        }

        [Fact]
        public void CsvImportWithoutConnectionsFails()
        {
            // This test sets no connections, so it needs clsGlobals.liConnections to be empty at
            // this point.
            TestDB.Create();
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, new[] { "header", CsvLine("Ann", "Lee", "ann@lee.test", "Acme") });
            clsAPIUtils api = new clsAPIUtils();
            Assert.False(api.dlLIConImpFirstStep2Exec(new ListBox(), csv, new ProgressBar(), new ProgressBar()));
            Assert.Contains("No connections where imported", api.ErrorMsg);
        }

        [Fact]
        public void Save2DBInsertsUpdatesAndDeletesFirst()
        {
            TestDB.Create();
            clsDATAUtils data = new clsDATAUtils();
            clsGlobals.liConnections = new List<clsLIConnection> { Connection("1", "Ann", "O'Neil", "Acme", "ann@acme.test"), Connection("2", "Bob", "Smith", "Beta", "") };
            // The first save inserts both contacts, and Name is stored as first and last name
            // joined by a space.
            Assert.True(data.Save2DB(false, new ProgressBar(), new ListBox()));
            DataTable rows = TestDB.Query("SELECT * FROM Contacts ORDER BY LinkedInID");
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("Ann O'Neil", rows.Rows[0]["Name"]);
            Assert.Equal("code2", rows.Rows[1]["LinkedInCode"]);
            Assert.Equal(new DateTime(2026, 3, 5), rows.Rows[0]["NewSince"]);

            clsGlobals.liConnections[0].Company = "Acme Two";
            // Saving the same keys again updates them in place, so the count stays at 2.
            Assert.True(data.Save2DB(false, new ProgressBar(), new ListBox()));
            rows = TestDB.Query("SELECT * FROM Contacts ORDER BY LinkedInID");
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("Acme Two", rows.Rows[0]["Company"]);

            clsGlobals.liConnections = new List<clsLIConnection> { Connection("3", "Carl", "Lee", "", "") };
            // With true, the stored contacts are deleted first, so only Carl's row is left.
            Assert.True(data.Save2DB(true, new ProgressBar(), new ListBox()));
            rows = TestDB.Query("SELECT LinkedInID FROM Contacts");
            Assert.Single(rows.Rows);
            Assert.Equal("3", rows.Rows[0][0]);

            // A contact without a last name, whose long company is cut right after a quote.
            string company = new string('a', 148) + "'s Co";
            // The company is 148 + 5 = 153 characters, and the stored value is its first 149: the
            // 148 a's plus the apostrophe. A null last name gives "Dan " with a trailing space.
            clsGlobals.liConnections = new List<clsLIConnection> { Connection("4", "Dan", null, company, "") };
            Assert.True(data.Save2DB(false, new ProgressBar(), new ListBox()));
            rows = TestDB.Query("SELECT Name, Company FROM Contacts WHERE LinkedInID = '4'");
            Assert.Equal(new object[] { "Dan ", company.Substring(0, 149) }, rows.Rows[0].ItemArray);
        }

        [Fact]
        public void LoadsContactsWithoutEmailAndUpdatesAnEmail()
        {
            TestDB.Create();
            clsGlobals.liConnections = new List<clsLIConnection> { Connection("1", "Ann", "Lee", "Acme", "ann@acme.test"), Connection("2", "Bob", "Smith", "Beta", "") };
            Assert.True(new clsDATAUtils().Save2DB(false, new ProgressBar(), new ListBox()));

            clsDATAUtils data = new clsDATAUtils();
            Assert.True(data.LoadConnectionsWithNoEmails(), data.ErrorMsg);
            // The loaded list replaces the one saved above and holds only Bob. PrivateName carries
            // the whole stored Name, not just the first name.
            clsLIConnection bob = Assert.Single(clsGlobals.liConnections);
            Assert.Equal("2", bob.Key);
            Assert.Equal("Bob Smith", bob.PrivateName);
            Assert.Equal(1, bob.Level);

            Assert.True(bob.UpdateStringField("Email", "bob@beta.test"));
            Assert.Equal("bob@beta.test", TestDB.Query("SELECT Email FROM Contacts WHERE LinkedInID = '2'").Rows[0][0]);
            // Once Bob has an e-mail, no contact lacks one, so the reload leaves an empty list.
            Assert.True(data.LoadConnectionsWithNoEmails());
            Assert.Empty(clsGlobals.liConnections);
        }

        [Fact]
        public void SubConnectionIsSavedOncePerPair()
        {
            TestDB.Create();
            clsSubConnection sub = new clsSubConnection();
            sub.KeyConnection = "1"; sub.Id = "code9"; sub.KeySubConnection = "9"; sub.NameSubConnection = "Dan O'Hara";
            // The second call still returns true but adds no row, because one KeyConnection and
            // KeySubConnection pair is stored only once.
            Assert.True(sub.AddSubConnection2DB());
            Assert.True(sub.AddSubConnection2DB());
            DataTable rows = TestDB.Query("SELECT * FROM SubContacts");
            Assert.Single(rows.Rows);
            Assert.Equal("Dan O'Hara", rows.Rows[0]["Name"]);
        }

        [Fact]
        public void TestDBAcceptsTheDBAndRefusesOtherFiles()
        {
            TestDB.Create();
            clsDATAUtils data = new clsDATAUtils();
            Assert.True(data.TestDB());

            string notADB = Path.GetTempFileName();
            // A file of plain text must be refused with an error message, not accepted as a
            // database.
            File.WriteAllText(notADB, "this is not a database, just some text to fill the header page of a file");
            Properties.Settings.Default.DBLocation = notADB;
            Assert.False(data.TestDB());
            Assert.NotEmpty(data.ErrorMsg);

            // A missing path must be refused without the file being created, as FailIfMissing in
            // the connection string ensures.
            Properties.Settings.Default.DBLocation = notADB + ".missing";
            Assert.False(data.TestDB());
            Assert.False(File.Exists(notADB + ".missing"));
        }
    }
}
