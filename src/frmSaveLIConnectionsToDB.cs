/*
 * Writes the connections held in clsGlobals.liConnections into an Access .mdb file the user picks.
 * The click handler checks that the file exists, stores its path in settings and asks the user to
 * confirm a backup. It then optionally deletes the existing LinkedIn contacts and calls AddToDB on
 * each connection while advancing the progress bar. The Load handler fills the path box from the
 * stored setting, so the last used file is offered again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using licm;
using System.IO;

namespace licm
{
    public partial class frmSaveLIConnectionsToDB : Form
    {
        /// <summary>
        /// Copied from the check box on each save; its initial true matches the box's designer
        /// default.
        /// </summary>
        private bool bDelete = true;

        public frmSaveLIConnectionsToDB()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
            "In Save LI Connections to DB", "LISaveCon2DB"));
        }

        private void pbLICMDBLocation_Click(object sender, EventArgs e)
        {
            txtLICMDBLocation.Text = "";
            openFileDialog1.Filter = "*.mdb|*.mdb";
            openFileDialog1.ShowDialog();
            // FileName starts as the designer value "openFileDialog1", so cancelling before any
            // pick leaves the box cleared; after an earlier pick, a cancel keeps that earlier file
            // name.
            if (openFileDialog1.FileName.Contains("openFileDialog1") == false)
            {
                txtLICMDBLocation.Text = openFileDialog1.FileName;
            }
        }

        private void pbLIConnectionsSaveToFile_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtLICMDBLocation.Text) == false)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
               "Invalid LICM DB Location", "LISaveCon2DB"));
                MessageBox.Show("Invalid LICM DB Location.");
                return;
            }

            // The path is stored before the confirmation prompt, so even an aborted save is
            // remembered for the next Load.
            Properties.Settings.Default.DBLocation = txtLICMDBLocation.Text;
            Properties.Settings.Default.Save();

            if (MessageBox.Show("Notice - MAkE SURE you have backed up (copied) the LICM.Mdb file, before you save. Do you wish to continue ?", "Save Notice", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                   "The Save was aborted", "LISaveCon2DB"));
                MessageBox.Show("The Save was aborted.");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            clsSQL objSQL = new clsSQL();
            string endMsg = "";
            string strSQL = "DELETE FROM Contacts WHERE Forum = 'LinkedIn';";

            bDelete = chkDeleteBeforeAdding.Checked;

            // A failed delete aborts before any connection is added, so new rows never land on top
            // of old ones the user asked to replace.
            if (bDelete)
            {
                if (objSQL.ExecuteSQL(strSQL, txtLICMDBLocation.Text) == true)
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                        "Old Contacts deleted", "LISaveCon2DB"));
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                        "Could not delete Old Contacts. Aborting: " + objSQL.ErrorMsg, "LISaveCon2DB"));
                    MessageBox.Show("Could not delete Old Contacts. Aborting: " + objSQL.ErrorMsg);
                    return;
                }
            }

            progressBar1.Minimum = 0;
            // Value runs from 0 to Count - 1, one step per connection.
            progressBar1.Maximum = clsGlobals.liConnections.Count;

            for (int i = 0; i < clsGlobals.liConnections.Count; i++)
            {
                progressBar1.Value = i;
                clsGlobals.liConnections[i].AddToDB();
            }

            Cursor.Current = Cursors.Default;
            if (endMsg.Length == 0)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Database successfuly updated", "LISaveCon2DB"));
                MessageBox.Show("Database successfuly updated.");
            }
            else
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                   "There was at least one error saving the data", "LISaveCon2DB"));
                MessageBox.Show("There was at least one error saving the data. Check the log.");
            }
            this.Close();
            base.Dispose();
        }

        private void frmSaveLIConnectionsToDB_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.DBLocation.Length > 0)
            {
                txtLICMDBLocation.Text = Properties.Settings.Default.DBLocation;
            }
        }
    }
}
