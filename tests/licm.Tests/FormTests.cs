/*
 * Drives the program's WinForms windows and user controls in-process by acting as the user from a
 * WinForms timer that fires while a modal loop or dialog is running. Results are checked in the
 * test database and in the global report state. Private fields, handlers and methods are reached
 * by reflection through Field, Click and Call. AsUser is the shared driver: it records each
 * message box's text and hands each newly opened window to a callback, so a test scripts a dialog
 * by reacting to windows as they appear. Tests that save contacts call TestDB.Create first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalvenix;
using Xunit;

namespace licm.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Reads a non-public instance field declared on the object's runtime type. If the name is
        /// not found there, GetField gives null and GetValue throws. A field of the wrong type
        /// makes the cast throw.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs a non-public event handler synchronously on the calling thread, with a null sender
        /// and EventArgs.Empty, as a button click would.
        /// </summary>
        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Passing null as the argument array matches only a method with no parameters; any other
        /// signature makes Invoke throw.
        /// </summary>
        static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
        }

        /// <summary>
        /// Saves one contact through the program's own clsLIConnection. Id is derived from the key,
        /// so key "3" is stored with Id "code3". Email defaults to empty, which lets tests create
        /// contacts that have no address.
        /// </summary>
        static void SaveContact(string key, string first, string last, string country, string email = "")
        {
            clsLIConnection c = new clsLIConnection();
            c.Key = key; c.Id = "code" + key; c.PrivateName = first; c.FamilyName = last; c.Country = country; c.Email = email;
            // Fails the test at once if AddToDB reports failure, so no window is built on rows
            // that were never saved.
            Assert.True(c.AddToDB());
        }

        /// <summary>
        /// Runs the step with a timer that answers as the user would: it presses OK in each message
        /// box and hands every other window that opens to other. Returns the messages shown.
        /// </summary>
        internal static List<string> AsUser(Action step, Action<Form> other)
        {
            List<string> shown = new List<string>();
            // Snapshot of the forms already open, so the host form and earlier windows never reach
            // other; only windows opened during step do.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on the UI thread through the message loop. It therefore
            // fires only while step is pumping messages, for example inside ShowDialog or a
            // message box, and a window can wait up to one 200 ms interval before it is answered.
            Timer user = new Timer { Interval = 200 };
            user.Tick += delegate
            {
                // The open-form list is copied because answering or closing a form during the loop
                // changes Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Message boxes are recognised by the runtime type name and read through a
                    // private text field, which ties this check to the Windows Forms
                    // implementation the tests run on.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        shown.Add(Field<string>(f, "msgbox_text"));
                        // Setting DialogResult ends the box's modal loop, so the MessageBox.Show
                        // call inside step returns OK.
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (other != null && f.Visible && !before.Contains(f))
                    {
                        // other is called on every tick while a new window stays visible. A
                        // callback that must act only once has to keep its own state, as the step
                        // counter in the filter test does.
                        other(f);
                    }
                }
            };
            user.Start();
            // Stop runs in finally so that a throwing step leaves no timer ticking into the next
            // test.
            try { step(); }
            finally { user.Stop(); }
            return shown;
        }

        [Fact]
        public void FilterSelectionBecomesTheViewSQL()
        {
            TestDB.Create();
            // Three contacts, two of them in one country. Of those two, only one has an "o" in its
            // name, and that is the single row expected after the first filter.
            SaveContact("1", "Eli", "Katz", "Israel");
            SaveContact("2", "Dora", "Mor", "Israel");
            SaveContact("3", "Bob", "Smith", "United Kingdom");

            Form host = new Form();
            ucViewSelectConnections view = new ucViewSelectConnections();
            host.Controls.Add(view);
            host.Show();
            // Find searches nested controls because the grid sits inside the user control.
            DataGridView grid = (DataGridView)view.Controls.Find("dataGridView1", true)[0];
            Assert.Equal(3, grid.RowCount);

            // The user picks Israel and a name containing "o", looks at the SQL and accepts it.
            string shownSelection = null;
            // A timer of its own rather than AsUser, because this step must react to two kinds of
            // window and read the SQL window's text.
            Timer user = new Timer { Interval = 200 };
            user.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Reads the selection text shown in the SQL window, then accepts it with OK.
                    if (f is frmShowSQLForm)
                    {
                        shownSelection = f.Controls["txtSelection"].Text;
                        ((frmShowSQLForm)f).OK_PB.PerformClick();
                    }
                    else if (f is frmDataFilterForm && f.Visible && f.Controls["Country_Lst"] != null && shownSelection == null)
                    {
                        // The shownSelection check stops the filter form from being driven again
                        // once the SQL window has been read.
                        ListBox countries = (ListBox)f.Controls["Country_Lst"];
                        countries.SetSelected(countries.Items.IndexOf("Israel"), true);
                        f.Controls["Name_Txt"].Text = "o";
                        // Posted, so that this tick returns before the SQL window's own loop starts.
                        Button showSQL = ((frmDataFilterForm)f).SHowSQL_PB;
                        f.BeginInvoke((MethodInvoker)delegate { showSQL.PerformClick(); });
                    }
                }
            };
            user.Start();
            // The timer runs for the whole Locate call, which covers the filter dialog and the SQL
            // window it opens.
            view.Locate();
            user.Stop();

            // The country condition is closed with its own bracket, and the name becomes a LIKE
            // with wildcards on both sides, so "o" is turned into '%o%'.
            Assert.Contains("Country = 'Israel')", shownSelection);
            Assert.Contains("(Name LIKE '%o%')", clsGlobals.CurrReportSQL);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal("Dora Mor", grid.Rows[0].Cells["Name"].Value);

            // Filtering again by a name with "m" keeps the earlier conditions: Bob Smith stays out.
            AsUser(view.Locate, f =>
            {
                // Only the name changes here. Execute applies the filter directly, without the SQL
                // window.
                f.Controls["Name_Txt"].Text = "m";
                ((frmDataFilterForm)f).Execute_PB.PerformClick();
            });
            // The same row remains because its name also contains "m".
            Assert.Equal(1, grid.RowCount);
            Assert.Equal("Dora Mor", grid.Rows[0].Cells["Name"].Value);
            host.Close();
        }

        [Fact]
        public void FilterRefusesAWordForANumberAndTakesAToDateAlone()
        {
            TestDB.Create();
            // These globals are what the filter form reads its fields from. Setting them here
            // gives it three fields and no combo or list selections.
            clsGlobals.CurrReportSQL = "SELECT Name, NumOfContacts, NewSince FROM Contacts";
            clsGlobals.CurrSelectionFields = "Name, NumOfContacts, NewSince,";
            clsGlobals.CurrSelectionCombos = "";
            clsGlobals.CurrSelectionLists = "";

            // The user types a word for a number and presses OK, then corrects it, checks only the
            // To date of NewSince and presses OK again.
            frmDataFilterForm filter = new frmDataFilterForm();
            // Progress across ticks: 0 before the window is seen, 1 while the first OK is posted,
            // 2 once that click has returned after its error box, and 3 after the corrected OK.
            int step = 0;
            List<string> shown = AsUser(() => filter.ShowDialog(), f =>
            {
                if (step == 0)
                {
                    step = 1;
                    f.Controls["NumOfContacts_Txt"].Text = "many";
                    // The click is posted so that its validation message box runs outside this
                    // tick. step becomes 2 only after the click returns, so the correction is
                    // never typed while the box is open.
                    f.BeginInvoke((MethodInvoker)delegate { filter.Execute_PB.PerformClick(); step = 2; });
                }
                else if (step == 2)
                {
                    step = 3;
                    f.Controls["NumOfContacts_Txt"].Text = "5";
                    DateTimePicker to = (DateTimePicker)f.Controls["NewSince_Dt1"];
                    to.Value = new DateTime(2099, 1, 31);
                    to.Checked = true;
                    // Not posted: with valid input no message box follows, as the single recorded
                    // message confirms.
                    filter.Execute_PB.PerformClick();
                }
            });
            // Exactly one message: the word was refused once, and the corrected input raised
            // nothing.
            Assert.Equal(new[] { "Please enter a valid Numeric value for: NumOfContacts" }, shown);
            Assert.Equal(3, step);
            // Only the checked To picker adds a condition, a >= comparison through DateValue.
            // Conditions are joined with AND inside one bracketed WHERE.
            Assert.EndsWith("WHERE ( (NumOfContacts = 5) AND (NewSince >= DateValue('2099-01-31')) )", clsGlobals.CurrReportSQL);
        }

        [Fact]
        public void EmailToTheViewGoesOnceToEachAddressAndSubContactsShowInTheMenu()
        {
            TestDB.Create();
            // Two contacts share one address and a third has none. The mailing must collapse the
            // duplicate and report the missing address.
            SaveContact("1", "Bob", "Smith", "Israel", "bob@beta.test");
            SaveContact("2", "Bob", "Smith", "Israel", "bob@beta.test");
            SaveContact("3", "Eli", "Katz", "Israel");
            // One sub-contact under key 1 and none under key 3, for the menu check at the end.
            clsSubConnection sub = new clsSubConnection();
            sub.KeyConnection = "1"; sub.Id = "code9"; sub.KeySubConnection = "9"; sub.NameSubConnection = "Dan Hod";
            Assert.True(sub.AddSubConnection2DB());
            // Not logged in and no SMTP server: the shortcut menu has none of its message items.
            clsLIToken.accessToken = null;
            Properties.Settings.Default.SMTPServer = "";

            Form host = new Form();
            ucViewSelectConnections view = new ucViewSelectConnections();
            host.Controls.Add(view);
            host.Show();
            Dictionary<string, string> ids = null;
            List<string> shown = AsUser(() => view.OpenSendAMessageByEmail(null, EventArgs.Empty), f =>
            {
                if (f is frmSendMessage)
                {
                    // _ids is read before Close; it holds the recipients keyed by e-mail address.
                    ids = Field<Dictionary<string, string>>(f, "_ids");
                    f.Close();
                }
            });
            // Keyed by address, the two contacts with the same e-mail become a single entry.
            Assert.Equal(new[] { "bob@beta.test" }, ids.Keys);
            Assert.Contains("There were: 1 contacts with no Email. They will not get the message. Press OK to continue.", shown);

            // The last context-menu item is the sub-contacts entry. buildPopUp is run for a chosen
            // row by setting the private selectedKey.
            MenuItem subContacts = Field<ContextMenu>(view, "contextMenu1").MenuItems.Cast<MenuItem>().Last();
            view.GetType().GetField("selectedKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, "1");
            Call(view, "buildPopUp");
            Assert.Equal("Show Sub Contacts", subContacts.Text);
            // Enabled for key 1, which has a sub-contact; disabled below for key 3, which has
            // none.
            Assert.True(subContacts.Enabled);
            view.GetType().GetField("selectedKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, "3");
            Call(view, "buildPopUp");
            Assert.False(subContacts.Enabled);
            host.Close();
        }

        [Fact]
        public void EmailSettingsKeepThePasswordEncryptedAndTestTheServer()
        {
            Form host = new Form();
            ucEmailSettings settings = new ucEmailSettings();
            host.Controls.Add(settings);
            host.Show();
            // No user id is set for this server.
            settings.txtSMTPServer.Text = "127.0.0.1";
            settings.txtUserID.Text = "";
            settings.txtPassword.Text = "smtp-secret";
            settings.txtFromEmail.Text = "noa@licm.test";
            Assert.True(settings.txtPassword.UseSystemPasswordChar);
            // Save ends with a confirmation box, so it runs through AsUser. The null callback
            // means no other window is expected.
            Assert.Equal(new[] { "Email Settings saved." }, AsUser(() => Click(settings, "pbSave_Click"), null));
            // The stored setting differs from the typed text, yet UnprotectPassword restores it,
            // so only the protected form is kept in settings.
            Assert.NotEqual("smtp-secret", Properties.Settings.Default.SMTPPassword);
            Assert.Equal("smtp-secret", clsUtils.UnprotectPassword(Properties.Settings.Default.SMTPPassword));

            // Each test press shows exactly one message; Single fails on none or on more than one.
            Assert.StartsWith("SMTP was sucessfuly tested", AsUser(() => settings.pbTestSMTP.PerformClick(), null).Single());
            settings.txtFromEmail.Text = "not an address";
            // An unusable From address makes the test report failure through a message rather than
            // throw.
            Assert.StartsWith("SMTP test faile", AsUser(() => settings.pbTestSMTP.PerformClick(), null).Single());
            // The cursor is back to the default after the failed test.
            Assert.Equal(Cursors.Default, settings.Cursor);
            host.Close();
        }

        [Fact]
        public void MessageTemplatesAreSavedReplacedAndRemoved()
        {
            TestDB.Create();
            // The second argument selects the message kind: 2 for this form and 1 for the LinkedIn
            // form below.
            frmSendMessage form = new frmSendMessage(new Dictionary<string, string>(), 2);
            form.Show();
            ComboBox subject = Field<ComboBox>(form, "pdSubject");
            RichTextBox body = Field<RichTextBox>(form, "txtBody");

            subject.Text = "Welcome";
            body.Text = "  First text  ";
            // Saving twice under one subject replaces the template. The second save also turns on
            // HTML.
            Click(form, "pbSave_Click");
            body.Text = "Second text";
            Field<CheckBox>(form, "ckIsHTML").Checked = true;
            Click(form, "pbSave_Click");
            DataTable rows = TestDB.Query("SELECT Title, Subject, Content, IsHTML FROM EmailsFormats");
            // A single row: title and subject both come from the subject box, while content and
            // the HTML flag come from the second save.
            Assert.Equal(new object[] { "Welcome", "Welcome", "Second text", true }, ((DataRow)Assert.Single(rows.Rows)).ItemArray);
            // The saved subject joins the open form's subject drop-down.
            Assert.Contains("Welcome", subject.Items.Cast<object>());

            // LinkedIn messages cannot carry HTML, so that form does not offer the template.
            frmSendMessage liForm = new frmSendMessage(new Dictionary<string, string>(), 1);
            liForm.Show();
            Assert.DoesNotContain("Welcome", Field<ComboBox>(liForm, "pdSubject").Items.Cast<object>());
            liForm.Close();

            subject.Text = "Welcome";
            // Remove deletes the template named in the subject box and clears the body.
            Click(form, "pbRemove_Click");
            Assert.Empty(TestDB.Query("SELECT * FROM EmailsFormats").Rows);
            Assert.Equal("", body.Text);
            form.Close();
        }
    }
}
