/*
 * A dialog that writes the in-memory log clsGlobals.liLog to a text file, one line per entry with
 * its date and message. The path is filled from the LogFileLocation setting on load and saved back
 * to that setting when the user saves. After saving, the form closes whether or not the write
 * succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace licm
{
    public partial class frmExportLog : Form
    {
        public frmExportLog()
        {
            InitializeComponent();
        }

        private void pbLogTxtLocation_Click(object sender, EventArgs e)
        {
            txtLogTxtLocation.Text = "";
            openFileDialog1.Filter = "*.txt|*.txt";
            openFileDialog1.ShowDialog();
            // A cancelled dialog keeps its designer default FileName, so a name containing that
            // default is treated as no choice.
            if (!openFileDialog1.FileName.Contains("openFileDialog1"))
            {
                txtLogTxtLocation.Text = openFileDialog1.FileName;
            }

        }

        private void writeToFile(string fileLoc)
        {
            try
            {
                // StreamWriter overwrites any existing file at that path. A failure is shown in a
                // message box rather than thrown.
                using (System.IO.TextWriter twLog = new System.IO.StreamWriter(fileLoc))
                {
                    for (int i = 0; i < clsGlobals.liLog.Count; i++)
                    {
                        twLog.WriteLine(clsGlobals.liLog[i].LogDate + " " + clsGlobals.liLog[i].Message);
                    }

                    twLog.Close();
                }
                MessageBox.Show("Successfuly save Log to: " + fileLoc);
            }
            catch (Exception esave)
            {
                MessageBox.Show("Could not write to: " + fileLoc + " Reason: " + esave.Message);
            }
        }

        private void pbSaveToTxtFile_Click(object sender, EventArgs e)
        {
            writeToFile(txtLogTxtLocation.Text);
            Properties.Settings.Default.LogFileLocation = txtLogTxtLocation.Text;
            Properties.Settings.Default.Save();
            Close();
            base.Dispose();
        }

        private void frmExportLog_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.LogFileLocation.Length > 0)
            {
                txtLogTxtLocation.Text = Properties.Settings.Default.LogFileLocation;
            }

        }
    }
}
