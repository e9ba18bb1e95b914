/*
 * Lets the user walk down the Outlook folder tree one level per double-click, then stores the
 * chosen path in the application settings. On load, Outlook is started by late binding through its
 * COM ProgID. The MAPI namespace becomes the starting folder, and the names of its subfolders are
 * listed. Each double-click makes the picked folder current, appends its name to the path box and
 * fetches that folder's subfolders. When a folder has no subfolders, its path is written to
 * settings and the form closes. The two fields carry the current level between the load handler
 * and the double-click handler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// frmOutlookFoldersPath -Form used to drill down and select the correct Outlook Contacts folder
    /// </summary>
    public partial class frmOutlookFoldersPath : Form
    {
        /// <summary>
        /// Folder objects for the current level, in the same order as the list box rows, so a row
        /// index selects its folder.
        /// </summary>
        List<object> subFolders;
        /// <summary>
        /// The folder currently drilled into; it starts as the MAPI namespace.
        /// </summary>
        object topFolder;
        /// <summary>
        ///  frmOutlookFoldersPath - main constructor
        /// </summary>
        public frmOutlookFoldersPath()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In Build Outlook path. ", "frmOutlookFoldersPath"));
        }

        private void frmOutlookFoldersPath_Load(object sender, EventArgs e)
        {
            Type type = null;
            object objOutlook = null;
            try
            {
                type = Type.GetTypeFromProgID("Outlook.Application");
                objOutlook = Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Could not connect to Outlook. Reason: " + ex.Message  , "clsOutlookLateBinding"  ));
                // If the connection fails, the list stays empty, so a later double-click sees
                // index -1 and does nothing.
                return;
            }

            topFolder = objOutlook.GetType().InvokeMember("GetNamespace", BindingFlags.GetProperty, null, objOutlook, new object[] { "MAPI" });

            clsOutlookLateBind myApp = new clsOutlookLateBind();
            subFolders = myApp.GetSubFoldersList(topFolder);

            lstFolderNames.Items.Clear();
            foreach (object objOutlookFolder in subFolders)
            {
                string strFolderName = objOutlookFolder.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, objOutlookFolder, null).ToString();
                lstFolderNames.Items.Add(strFolderName);
            }
        }

        private void lstFolderNames_DoubleClick(object sender, EventArgs e)
        {
            int indx = lstFolderNames.SelectedIndex;
            if (indx < 0)
                return;
            topFolder = subFolders[indx];
            // The path grows one name per level, with a slash added only when subfolders exist.
            // Example: picking Mailbox, then Contacts with no subfolders, leaves Mailbox/Contacts.
            txtFoderPath.Text = txtFoderPath.Text + lstFolderNames.SelectedItem.ToString();
            txtFoderPath.Refresh();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Drilling on: " + txtFoderPath.Text, "clsOutlookLateBinding"));

            clsOutlookLateBind myApp = new clsOutlookLateBind();
            subFolders = myApp.GetSubFoldersList(topFolder);

            if (subFolders.Count > 0)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "There are: " + subFolders.Count + " Sub Folders", "clsOutlookLateBinding"));
                txtFoderPath.Text = txtFoderPath.Text + "/";
                txtFoderPath.Refresh();
                lstFolderNames.Items.Clear();
                foreach (object objOutlookFolder in subFolders)
                {
                    string strFolderName = objOutlookFolder.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, objOutlookFolder, null).ToString();
                    lstFolderNames.Items.Add(strFolderName);
                }
            }
            else
            {
                // A folder without subfolders ends the walk, and its path becomes the stored
                // setting.
                Properties.Settings.Default.OutlookFolderPath = txtFoderPath.Text;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Path selected: " + txtFoderPath.Text, "clsOutlookLateBinding"));
                this.Close();
            }
        }
    }
}
