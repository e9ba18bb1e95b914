/*
 * Third step of the LinkedIn connection import. It shows the shared clsGlobals.liConnections list
 * in a grid, and loads from the DB the contacts lacking an e-mail when nothing was imported
 * earlier. It lets the user load the CSV export and, on a double-click, pick an e-mail through
 * frmLIConEmailAlternatives, then writes each connection's Email back with UpdateStringField.
 * State passes through clsGlobals: the connection list, csvTable with its csvTableSet flag, and
 * SelectedCSVEmail as the hand-off from the dialog. A CSV must be loaded, here or by an earlier
 * step that sets csvTableSet, before a double-click can assign anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// ucLIConImpThirdStep - shows the imported connections with their e-mails, lets the user match
    /// the missing ones by hand from the LinkedIn CSV export and saves the e-mails to the DB
    /// </summary>
    public partial class ucLIConImpThirdStep : UserControl
    {
        public ucLIConImpThirdStep()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In LI Connections Manually Match Emails", "Step 3"));
        }

        /// <summary>
        /// Without imported connections, the stored contacts that lack an e-mail are loaded.
        /// </summary>
        private void ucLIConImpThirdStep_Load(object sender, EventArgs e)
        {
            // A list left by the earlier import steps is kept as is; only an empty list is
            // replaced by the stored contacts whose Email is empty.
            if (clsGlobals.liConnections.Count == 0)
            {
                clsDATAUtils dataUtils = new clsDATAUtils();
                if (!dataUtils.LoadConnectionsWithNoEmails())
                {
                    MessageBox.Show("Could not load the contacts with no Email. Reason: " + dataUtils.ErrorMsg);
                }
            }
            // Runs even when loading failed, so the grid then shows whatever the list holds.
            dlLIConImpThirdStepShowAll();
        }

        public void dlLIConImpThirdStepShowAll()
        {
            // A fresh copy is bound on each call, but it holds the same connection objects, so
            // e-mails set on them show in either view.
            dataGridView1.DataSource = new List<clsLIConnection>(clsGlobals.liConnections);
            refreshView();
        }

        public void dlLIConImpThirdStepShowMissingEmails()
        {
            // Every Email must be non-null here, because an empty string is what marks a missing
            // e-mail.
            dataGridView1.DataSource = clsGlobals.liConnections.FindAll(c => c.Email.Length == 0);
            refreshView();
        }

        private void refreshView()
        {
            dataGridView1.Refresh();
            // The first count covers the rows in the current view and the second always covers the
            // whole list. For example, in the missing-only view with 3 rows, picking one e-mail
            // leaves the 3 rows in place, since nothing is rebound, but reads "2 without Email".
            txtProgress.Text = dataGridView1.RowCount + " connections in view. " +
                clsGlobals.liConnections.FindAll(c => c.Email.Length == 0).Count + " without Email.";
        }

        /// <summary>
        /// Loads the LinkedIn CSV export, whose e-mails are then offered on a double-click.
        /// </summary>
        public void MergeCSV()
        {
            openFileDialog1.FileName = Properties.Settings.Default.CSVFileLocation;
            openFileDialog1.Filter = "*.csv|*.csv";
            // A cancelled dialog or an empty name leaves the CSV state untouched.
            if (openFileDialog1.ShowDialog() != DialogResult.OK || openFileDialog1.FileName.Length == 0)
            {
                return;
            }
            clsAPIUtils apiUtils = new clsAPIUtils();
            // On success the import fills clsGlobals.csvTable. The flag set below is what the
            // double-click handler checks.
            if (apiUtils.LIConntactsCSVImport(openFileDialog1.FileName))
            {
                clsGlobals.csvTableSet = true;
                txtProgress.Text = clsGlobals.csvTable.Rows.Count + " CSV rows loaded. Double click a connection to pick its Email.";
            }
            else
            {
                MessageBox.Show("Could not load the CSV file. Reason: " + apiUtils.ErrorMsg);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives row index -1.
            if (e.RowIndex < 0)
                return;
            if (!clsGlobals.csvTableSet)
            {
                MessageBox.Show("Please use Merge CSV first to load the LinkedIn CSV export.");
                return;
            }
            // This cast holds in both views, because each binds a list of clsLIConnection.
            clsLIConnection liConnection = (clsLIConnection)dataGridView1.Rows[e.RowIndex].DataBoundItem;
            // Cleared first, so a dialog closed without a choice leaves the connection's e-mail as
            // it was.
            clsGlobals.SelectedCSVEmail = "";
            frmLIConEmailAlternatives frmAlternatives = new frmLIConEmailAlternatives(liConnection.PrivateName, liConnection.FamilyName);
            frmAlternatives.ShowDialog();
            if (clsGlobals.SelectedCSVEmail.Length > 0)
            {
                // The change stays in memory until UpdateEmailsToDB writes it.
                liConnection.Email = clsGlobals.SelectedCSVEmail;
                refreshView();
            }
        }

        /// <summary>
        /// Writes every connection's e-mail to its stored contact.
        /// </summary>
        public void UpdateEmailsToDB()
        {
            int saved = 0;
            int failed = 0;
            Cursor.Current = Cursors.WaitCursor;
            // Every connection is written, including ones that are unchanged or still empty. A
            // single failure does not stop the loop; it is only counted.
            foreach (clsLIConnection liConnection in clsGlobals.liConnections)
            {
                if (liConnection.UpdateStringField("Email", liConnection.Email))
                    saved++;
                else
                    failed++;
            }
            Cursor.Current = Cursors.Default;
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Emails saved: " + saved + ". Failed: " + failed, "Step 3"));
            MessageBox.Show("Emails saved: " + saved + ". Failed: " + failed + (failed > 0 ? ". Check the Log." : "."));
        }
    }
}
