/*
 * Keeps the Outlook folder that receives the LinkedIn network-updates feed in the
 * OutlookFolderPath setting and imports that folder's items through clsOutlookLateBind, which
 * writes its progress into txtProgress. The setting is the shared state: the text box is filled
 * from it on load and again after the folder dialog closes.
 */
using System;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// ucLIRSSFeedURL - the Outlook folder that receives the LinkedIn network updates feed, and the
    /// import of its "is now connected to" items into the sub connections
    /// </summary>
    public partial class ucLIRSSFeedURL : UserControl
    {
        public ucLIRSSFeedURL()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In LI RSS Network Updates feed", "LIRSSFeedURL"));
        }

        private void ucLIRSSFeedURL_Load(object sender, EventArgs e)
        {
            txtOutlookFolderPath.Text = Properties.Settings.Default.OutlookFolderPath;
        }

        private void pbFindFolderPath_Click(object sender, EventArgs e)
        {
            frmOutlookFoldersPath frmFolders = new frmOutlookFoldersPath();
            frmFolders.ShowDialog();
            // Any path typed here but not yet saved is replaced by the stored setting once the
            // dialog closes.
            txtOutlookFolderPath.Text = Properties.Settings.Default.OutlookFolderPath;
        }

        private void pbImportFeed_Click(object sender, EventArgs e)
        {
            if (txtOutlookFolderPath.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter or find the Outlook folder path of the LinkedIn RSS feed.");
                return;
            }
            // The trimmed path is saved before the import runs, so it persists even when the
            // import fails.
            Properties.Settings.Default.OutlookFolderPath = txtOutlookFolderPath.Text.Trim();
            Properties.Settings.Default.Save();

            clsOutlookLateBind outlook = new clsOutlookLateBind();
            Cursor.Current = Cursors.WaitCursor;
            outlook.GetFolderItems(Properties.Settings.Default.OutlookFolderPath, txtProgress);
            Cursor.Current = Cursors.Default;
            // Failure is recognised only through a non-empty ErrorMsg.
            if (outlook.ErrorMsg.Length > 0)
            {
                MessageBox.Show("Could not import the feed. Reason: " + outlook.ErrorMsg);
            }
        }
    }
}
