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
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        static void SaveContact(string key, string first, string last, string country)
        {
            clsLIConnection c = new clsLIConnection();
            c.Key = key; c.Id = "code" + key; c.PrivateName = first; c.FamilyName = last; c.Country = country;
            Assert.True(c.AddToDB());
        }

        [Fact]
        public void FilterSelectionBecomesTheViewSQL()
        {
            TestDB.Create();
            SaveContact("1", "Eli", "Katz", "Israel");
            SaveContact("2", "Dora", "Mor", "Israel");
            SaveContact("3", "Bob", "Smith", "United Kingdom");

            Form host = new Form();
            ucViewSelectConnections view = new ucViewSelectConnections();
            host.Controls.Add(view);
            host.Show();
            DataGridView grid = (DataGridView)view.Controls.Find("dataGridView1", true)[0];
            Assert.Equal(3, grid.RowCount);

            // The user picks Israel and a name containing "o", looks at the SQL and accepts it.
            string shownSelection = null;
            Timer user = new Timer { Interval = 200 };
            user.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmShowSQLForm)
                    {
                        shownSelection = f.Controls["txtSelection"].Text;
                        ((frmShowSQLForm)f).OK_PB.PerformClick();
                    }
                    else if (f is frmDataFilterForm && f.Visible && f.Controls["Country_Lst"] != null && shownSelection == null)
                    {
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
            view.Locate();
            user.Stop();

            Assert.Contains("Country = 'Israel')", shownSelection);
            Assert.Contains("(Name LIKE '%o%')", clsGlobals.CurrReportSQL);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal("Dora Mor", grid.Rows[0].Cells["Name"].Value);
            host.Close();
        }

        [Fact]
        public void MessageTemplatesAreSavedReplacedAndRemoved()
        {
            TestDB.Create();
            frmSendMessage form = new frmSendMessage(new Dictionary<string, string>(), 2);
            form.Show();
            ComboBox subject = Field<ComboBox>(form, "pdSubject");
            RichTextBox body = Field<RichTextBox>(form, "txtBody");

            subject.Text = "Welcome";
            body.Text = "  First text  ";
            Click(form, "pbSave_Click");
            body.Text = "Second text";
            Field<CheckBox>(form, "ckIsHTML").Checked = true;
            Click(form, "pbSave_Click");
            DataTable rows = TestDB.Query("SELECT Title, Subject, Content, IsHTML FROM EmailsFormats");
            Assert.Equal(new object[] { "Welcome", "Welcome", "Second text", true }, ((DataRow)Assert.Single(rows.Rows)).ItemArray);
            Assert.Contains("Welcome", subject.Items.Cast<object>());

            // LinkedIn messages cannot carry HTML, so that form does not offer the template.
            frmSendMessage liForm = new frmSendMessage(new Dictionary<string, string>(), 1);
            liForm.Show();
            Assert.DoesNotContain("Welcome", Field<ComboBox>(liForm, "pdSubject").Items.Cast<object>());
            liForm.Close();

            subject.Text = "Welcome";
            Click(form, "pbRemove_Click");
            Assert.Empty(TestDB.Query("SELECT * FROM EmailsFormats").Rows);
            Assert.Equal("", body.Text);
            form.Close();
        }
    }
}
