/*
 * Shows the SubContacts table of the Access database in a grid. A right-click menu opens the
 * LinkedIn profile page of either the first-level or the second-level contact in the clicked row.
 * On load, the database path is taken from the settings, or chosen with a file dialog and saved. A
 * right-click stores the row's keys in fields, and the menu handlers read them afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using licm;
namespace licm
{
    public partial class ucSubConnectionsView : UserControl
    {
        /// <summary>
        /// Its two items are added in ucSubConnectionsView_Load, and it is shown from
        /// dataGridView1_MouseUp at the click point.
        /// </summary>
        ContextMenu contextMenu1 = new ContextMenu();
        private int selectedRowIndex;
        /// <summary>
        /// Set by dataGridView1_MouseUp from the clicked row and read by the menu handlers. These
        /// fields keep the values of the last right-clicked row until the next right-click.
        /// </summary>
        private string selectedKey = "";
        private string selectedSubKey = "";
        private string selectedCode = "";
        private string selectedName = "";

        public ucSubConnectionsView()
        {
            InitializeComponent();
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In View & Select SubConnections", "VS SubConnections"));
        }

        private void ucSubConnectionsView_Load(object sender, EventArgs e)
        {
            contextMenu1.MenuItems.Add("Open 1st Level contact LinkedIn profile page", new System.EventHandler(OpenLIProfile));
            contextMenu1.MenuItems.Add("Open 2nd Level contact LinkedIn profile page", new System.EventHandler(OpenSubLIProfile));
            clsSQL sqlLib = new clsSQL();
            string dblocation = "";
            if (Properties.Settings.Default.DBLocation.Length > 0)
            {
                dblocation = Properties.Settings.Default.DBLocation;
            }
            else
            {
                openFileDialog1.Title = "Please select the LICM DB";
                openFileDialog1.Filter = "*.mdb|*.mdb";
                openFileDialog1.ShowDialog();
                // The designer sets FileName to "openFileDialog1", so a cancelled dialog leaves
                // that name in place. The method then returns with an empty grid and saves no
                // path.
                if (openFileDialog1.FileName.Contains("openFileDialog1"))
                    return;
                dblocation = openFileDialog1.FileName;
                Properties.Settings.Default.DBLocation = dblocation;
                Properties.Settings.Default.Save();
            }
            // The grid's columns come from this table. dataGridView1_MouseUp reads cells named
            // LinkedInId, SubLinkedInId, LinkedInCode and Name, so SubContacts must have those
            // columns.
            DataSet ds = sqlLib.GetTableAsDS("SELECT * FROM SubContacts", "Connections", dblocation);
            dataGridView1.DataSource = ds.Tables[0];
            dataGridView1.Refresh();

        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
                selectedRowIndex = hit.RowIndex;
                // HitTest gives -1 for the header or empty space, and the new-row placeholder
                // holds no data, so neither one opens the menu.
                if (selectedRowIndex < 0 || dataGridView1.Rows[selectedRowIndex].IsNewRow)
                    return;
                // A DBNull cell converts to an empty string, which then becomes an empty id in the
                // profile address.
                selectedKey = dataGridView1.Rows[selectedRowIndex].Cells["LinkedInId"].Value.ToString();
                selectedSubKey = dataGridView1.Rows[selectedRowIndex].Cells["SubLinkedInId"].Value.ToString();
                selectedCode = dataGridView1.Rows[selectedRowIndex].Cells["LinkedInCode"].Value.ToString();
                selectedName = dataGridView1.Rows[selectedRowIndex].Cells["Name"].Value.ToString();
                dataGridView1.ClearSelection();
                dataGridView1.Rows[selectedRowIndex].Selected = true;
                contextMenu1.Show(dataGridView1, new System.Drawing.Point(e.X, e.Y));
            }
        }


        private void OpenLIProfile(object sender, EventArgs e)
        {
            // Appends the key saved at the last right-click to the profile view address.
            // OpenSubLIProfile does the same with the second-level key.
            string url = "http://www.linkedin.com/profile/view?id=" + selectedKey;
            clsUtils.StartURL(url);
        }
        private void OpenSubLIProfile(object sender, EventArgs e)
        {
            string url = "http://www.linkedin.com/profile/view?id=" + selectedSubKey;
            clsUtils.StartURL(url);
        }
    }//class
}//namespace
