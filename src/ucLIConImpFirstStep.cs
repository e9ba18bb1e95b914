/*
 * Runs a three-stage import of connections. First it fetches them in batches through an API
 * helper, then it can match them against an exported CSV file, and last it writes them to an MDB
 * database. The public exec method first checks the batch size, loop count, start offset, CSV path
 * and DB path, runs a DB test and asks for confirmation where data could be lost. It stops at the
 * first check that fails. A failed fetch ends the run, while failed CSV matching or a failed save
 * is only logged in the progress list. Paths picked with the browse buttons are written to
 * application settings and restored on load.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// ucLIConImpFirstStep - imports the LI connections, matches them with the exported CSV file and saves them to the DB
    /// </summary>
    public partial class ucLIConImpFirstStep : UserControl
    {
        /// <summary>
        /// Kept as a field so the browse handler and the exec method can both run its DB test; the
        /// save stage uses its own new instance.
        /// </summary>
        private clsDATAUtils myDATAUtils = new clsDATAUtils();
        /// <summary>
        /// Batch size and loop count, overwritten from the text boxes each time exec runs.
        /// </summary>
        private int intRange = 20;
        private int maxLoops = 4;

        public ucLIConImpFirstStep()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In LI Connections Import Step 1", "Step 1"));
        }

        /// <summary>
        /// Every check returns early with a message box, before anything is fetched. With the
        /// designer defaults, batch 100, loops 30 and start 0 are passed unchanged to the fetch.
        /// </summary>
        public void dlLIConImpFirstStep1Exec()
        {
            if (!clsUtils.IsNumeric(txtBatchSize.Text.Trim()))
            {
                MessageBox.Show("Invalid batch size. Please enter a valid number.");
                return;
            }
            intRange = Convert.ToInt32(txtBatchSize.Text);
            // Accepted batch sizes run from 1 to 5000 inclusive.
            if (intRange <= 0 || intRange > 5000)
            {
                MessageBox.Show("Invalid batch size. Please enter a valid number: >0 , < 5000");
                return;
            }

            if (!clsUtils.IsNumeric(txtLoops.Text.Trim()))
            {
                MessageBox.Show("Invalid Loops number. Please enter a valid number.");
                return;
            }
            maxLoops = Convert.ToInt32(txtLoops.Text);
            // The loop count must be at least 1; there is no upper bound.
            if (maxLoops <= 0)
            {
                MessageBox.Show("Invalid Loops number. Please enter a valid number: > 0");
                return;
            }

            if (!clsUtils.IsNumeric(txtStartFrom.Text.Trim()))
            {
                MessageBox.Show("Invalid Start From number. Please enter a valid number.");
                return;
            }
            int startFrom = Convert.ToInt32(txtStartFrom.Text);
            // Zero is allowed; only negative offsets are rejected.
            if (startFrom < 0)
            {
                MessageBox.Show("Invalid Start From number. Please enter a valid number: >= 0");
                return;
            }

            // An empty CSV path is allowed, but a non-empty one must name an existing file.
            if (txtCSVLocation.Text.Length > 0 && !File.Exists(txtCSVLocation.Text))
            {
                MessageBox.Show("CSV Location is invalid. Please select or enter a valid location or no location at all.");
                return;
            }
            // With no CSV path, OK continues without the matching stage and Cancel stops the run.
            if (txtCSVLocation.Text.Length == 0)
            {
                if (MessageBox.Show("CSV Location is not provided. It is advised that you first Export your contacts to a CSV file using the LinkedIn Contacts Export option, enter/selectd the CSV file location and then run the LICM Import. To STOP Import and enter the CSV location press CANCEL", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (txtLICMDBLocation.Text.Length == 0)
            {
                MessageBox.Show("Please provide a valid DB file.");
                return;
            }
            // Empty paths were rejected above, so here the DB file only has to exist.
            if (txtLICMDBLocation.Text.Length > 0 && !File.Exists(txtLICMDBLocation.Text))
            {
                MessageBox.Show("DB Location is invalid.");
                return;
            }
            if (!myDATAUtils.TestDB())
            {
                MessageBox.Show("Selected DB failed the DB test. Reason: " + myDATAUtils.ErrorMsg + ". Please check that you have the authority to save to the MDB and/or that the file is not damaged.");
                return;
            }

            // Clearing existing records needs an explicit OK; Cancel stops the whole run.
            if (chkDeleteBeforeAdding.Checked)
            {
                if (MessageBox.Show("Notice - you selected to DELETE all Contacts records from your DB prior to Saving the import. Did you make a backup? Press OK to continue.", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            clsAPIUtils apiUtils = new clsAPIUtils();
            lstProgress.Items.Clear();

            Cursor.Current = Cursors.WaitCursor;
            // The fetch writes its progress into lstProgress and pbarImpAPI. A false result ends
            // the run and reports the helper's ErrorMsg.
            if (apiUtils.GetConnections("", startFrom, intRange, maxLoops, chkImportNew.Checked, dtAddedAfter.Value, lstProgress, "Step 1", pbarImpAPI))
            {
                // The fetched list goes into clsGlobals; it is not passed as an argument to the
                // later stages.
                clsGlobals.liConnections = apiUtils.ConnectionsList;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Had a problem importing the LI Connections. Stopping now. Reason: " + apiUtils.ErrorMsg);
                return;
            }
            // DoEvents lets pending UI messages, such as list and progress bar repaints, be
            // handled between the long stages.
            Application.DoEvents();

            // The file is checked again here; an empty or missing CSV path skips matching and goes
            // straight to saving.
            if (txtCSVLocation.Text.Length == 0 || !File.Exists(txtCSVLocation.Text))
            {
                lstProgress.Items.Insert(0, "CSV File loction is empty or invalid. Continue to save 2 DB.");
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // Matching runs on the same apiUtils instance that did the fetch. A failure is
                // logged, and saving still goes ahead.
                if (apiUtils.dlLIConImpFirstStep2Exec(lstProgress, txtCSVLocation.Text, pbarImpCSV, pbarMatchCSV))
                {
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    lstProgress.Items.Insert(0, "Had a problem matching Emails. Reason: " + apiUtils.ErrorMsg);
                    lstProgress.Items.Insert(0, "Continue to save 2 DB.");
                }
            }
            Application.DoEvents();

            // Messages are inserted at index 0, so the newest line appears at the top of the list.
            lstProgress.Items.Insert(0, "About to start saving connections to db.");
            clsDATAUtils dataUtils = new clsDATAUtils();
            Cursor.Current = Cursors.WaitCursor;
            // The save follows the delete checkbox confirmed earlier. A failure is logged, and the
            // closing message box appears either way.
            if (dataUtils.Save2DB(chkDeleteBeforeAdding.Checked, pbarSave2DB, lstProgress))
            {
                Cursor.Current = Cursors.Default;
            }
            else
            {
                Cursor.Current = Cursors.Default;
                lstProgress.Items.Insert(0, "Had a problem saving 2 DB. Reason: " + dataUtils.ErrorMsg);
            }

            MessageBox.Show("Import Process finished. Check the log.");
        }

        private void ucLIConImpFirstStep_Load(object sender, EventArgs e)
        {
            // Saved paths are restored only when non-empty; otherwise the boxes keep their
            // designer values.
            if (Properties.Settings.Default.CSVFileLocation.Length > 0)
            {
                txtCSVLocation.Text = Properties.Settings.Default.CSVFileLocation;
            }
            if (Properties.Settings.Default.DBLocation.Length > 0)
            {
                txtLICMDBLocation.Text = Properties.Settings.Default.DBLocation;
            }
        }

        private void chkImportNew_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker is enabled only while the new-connections filter is checked.
            dtAddedAfter.Enabled = chkImportNew.Checked;
        }

        private void pbCSVLocationFind_Click(object sender, EventArgs e)
        {
            // Clearing FileName first means a cancelled dialog leaves it empty, so the length test
            // below skips storing anything.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "*.csv|*.csv";
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileName.Length > 0)
            {
                txtCSVLocation.Text = openFileDialog1.FileName;
                Properties.Settings.Default.CSVFileLocation = txtCSVLocation.Text;
                Properties.Settings.Default.Save();
            }
        }

        private void pbLICMDBLocation_Click(object sender, EventArgs e)
        {
            // The box is cleared before the dialog opens, so cancelling leaves it empty even
            // though the stored setting keeps its old value.
            txtLICMDBLocation.Text = "";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "*.mdb|*.mdb";
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileName.Length > 0)
            {
                txtLICMDBLocation.Text = openFileDialog1.FileName;
                Properties.Settings.Default.DBLocation = txtLICMDBLocation.Text;
                // The path is stored before the test runs, so it stays saved even if the test
                // fails.
                Properties.Settings.Default.Save();
                if (myDATAUtils.TestDB())
                {
                    MessageBox.Show("Selected DB was tested successfuly and saved.");
                    return;
                }
                MessageBox.Show("Selected DB was saved - BUT it failed the DB test. Reason: " + myDATAUtils.ErrorMsg + ". Please check that you have the authority to save to the MDB and/or that the file is not damaged or YOU MAY HAVE A PROBLEM importing and saving");
            }
        }
    }
}
