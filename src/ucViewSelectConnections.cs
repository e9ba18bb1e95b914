/*
 * Lets the user browse LinkedIn contacts from an Access (.mdb) file in a grid and act on them
 * through a right-click menu. Load builds the menu, works out the database path and then calls
 * ResetSelection to fill the grid; Locate later reloads it from the SQL in
 * clsGlobals.CurrReportSQL. A right-click saves the clicked row's id, code and name in fields,
 * which the menu handlers then read. The two send handlers collect recipients from the selected
 * rows, or from every row when nothing is selected, and pass them to frmSendMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using licm;
using LICMBase.Data;
using jalvenix;

namespace licm
{
    public partial class ucViewSelectConnections : UserControl
    {
        /// <summary>
        /// Items are added once in Load, in a fixed order; buildPopUp depends on Show Sub Contacts
        /// being the last one.
        /// </summary>
        ContextMenu contextMenu1 = new ContextMenu();
        /// <summary>
        /// Set by dataGridView1_MouseUp from the right-clicked row. They stay empty until the first
        /// right-click, so OpenLIProfile and ShowSharedRelations do nothing before then.
        /// </summary>
        String selectedKey = "";
        String selectedCode = "";
        String selectedName = "";
        private int selectedRowIndex;
        /// <summary>
        /// Shared by Locate and ResetSelection for loading the grid; buildPopUp makes its own
        /// instance.
        /// </summary>
        clsSQL localSQL = new clsSQL();
        /// <summary>
        /// Stays empty if Load returns early because no database file was chosen.
        /// </summary>
        string dbLocation = "";



        public ucViewSelectConnections()
        {
            InitializeComponent();
            // Adds an entry to the global log each time the control is created.
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "In View & Select Connections", "VS Connections"));
        }

        private void ucViewSelectConnections_Load(object sender, EventArgs e)
        {
            // Build the shortcut menu.
            contextMenu1.MenuItems.Add("Open contact LinkedIn profile page", new EventHandler(OpenLIProfile));
            // Shows the LinkedIn messaging item only when a LinkedIn access token is present.
            if (!string.IsNullOrEmpty(clsLIToken.accessToken))
            {
                contextMenu1.MenuItems.Add("Send a Message to selected contact by LI messaging", new EventHandler(OpenSendLIMessage));
            }
            // Shows the email item only when an SMTP server is configured.
            if (licm.Properties.Settings.Default.SMTPServer.Length > 0)
            {
                contextMenu1.MenuItems.Add("Send a Message to selected contact by Email", new EventHandler(OpenSendAMessageByEmail));
            }
            contextMenu1.MenuItems.Add("Show Shared Relations", new EventHandler(ShowSharedRelations));
            // The last item. buildPopUp enables it for a contact that has sub contacts.
            contextMenu1.MenuItems.Add("Show Sub Contacts", new EventHandler(ShowSubContacts));
            if (licm.Properties.Settings.Default.DBLocation.Length > 0)
            {
                dbLocation = licm.Properties.Settings.Default.DBLocation;
            }
            else
            {
                // No saved path, so the user is asked to pick the database file; the choice is
                // saved to settings.
                openFileDialog1.Title = "Please select the LICM DB";
                openFileDialog1.Filter = "*.mdb|*.mdb";
                openFileDialog1.ShowDialog();
                // The designer sets FileName to "openFileDialog1", so if that text is still there
                // the dialog was cancelled. In that case the method returns before the connection
                // string is set and before ResetSelection, which leaves the grid empty.
                if (!openFileDialog1.FileName.Contains("openFileDialog1"))
                {
                    dbLocation = openFileDialog1.FileName;
                    licm.Properties.Settings.Default.DBLocation = dbLocation;
                    licm.Properties.Settings.Default.Save();
                }
                else
                {
                    return;
                }
            }
            // Reads from settings rather than dbLocation; both branches above leave the two
            // holding the same path.
            clsGlobals.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + licm.Properties.Settings.Default.DBLocation;
            ResetSelection();
        }

        //*********************************Refresh the View **************************************************************
        private void refreshView()
        {
            // RowCount works here because AllowUserToAddRows is false, so there is no blank
            // new-row line to count. Refresh repaints both boxes at once.
            txtTotalInView.Text = (dataGridView1.RowCount).ToString();
            txtTotalInView.Refresh();
            txtSelected.Text = dataGridView1.SelectedRows.Count.ToString();
            txtSelected.Refresh();
        }

        //******************** Send personal Email message from this screen. ******
        public void OpenSendAMessageByEmail(Object sender, EventArgs e)
        {
            // Recipients are the selected rows; with nothing selected, every row in the grid is
            // used after the user confirms.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                //There is a selction get the connections
                if (MessageBox.Show("You are about to send an Email message to: " + dataGridView1.SelectedRows.Count + " connections. Press OK to continue or Cancell", "",
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("You are about to send an Email message to all your connections: " + dataGridView1.RowCount + " connections. Press OK to continue or Cancell", "",
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }


            // Keyed by email address. noEmailCounter counts rows with an empty Email cell, which
            // get skipped.
            Dictionary<string, string> ConnectionsToProcess = new Dictionary<string, string>();
            int noEmailCounter = 0;
            //Fill the dicitonary with all the connection (the key is the Email, the value is the display name)

            if (dataGridView1.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.SelectedRows.Count; i++)
                {
                    if (dataGridView1.SelectedRows[i].Cells["Email"].Value.ToString().Length > 0)
                    {
                        String eMail = dataGridView1.SelectedRows[i].Cells["Email"].Value.ToString();
                        String displayName = dataGridView1.SelectedRows[i].Cells["Name"].Value.ToString();
                        // Rows that share an email address get one message.
                        ConnectionsToProcess[eMail] = displayName;
                    }
                    else
                    {
                        noEmailCounter++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (dataGridView1.Rows[i].Cells["Email"].Value.ToString().Length > 0)
                    {
                        String eMail = dataGridView1.Rows[i].Cells["Email"].Value.ToString();
                        String displayName = dataGridView1.Rows[i].Cells["Name"].Value.ToString();
                        ConnectionsToProcess[eMail] = displayName;
                    }
                    else
                    {
                        noEmailCounter++;
                    }
                }
            }
            // If no row has an email, the method stops. If only some are missing, the user is told
            // how many and can still cancel.
            if (noEmailCounter > 0) //some or all of the connections cannot get message because they have no email
            {
                if (ConnectionsToProcess.Count == 0)
                {
                    MessageBox.Show("There were no contacts with Emails in your selection. Please check and make another selection.");
                    return;
                }
                if (MessageBox.Show("There were: " + noEmailCounter + " contacts with no Email. They will not get the message. Press OK to continue.", "",
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Shown modally. The second argument is 2 here and 1 in OpenSendLIMessage.
            frmSendMessage frmCM = new frmSendMessage(ConnectionsToProcess, 2);
            frmCM.ShowDialog();
        }

        //******************** Send personal LinkedIn message from this screen. ******
        public void OpenSendLIMessage(Object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                //There is a selction get the connections
                if (MessageBox.Show("You are about to send a message to: " + dataGridView1.SelectedRows.Count + " connections. Press OK to continue or Cancell", "",
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("You are about to send a message to all your connections: " + dataGridView1.RowCount + " connections. Press OK to continue or Cancell", "",
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }


            // Keyed by LinkedInCode. Rows with a null or empty code are skipped without being
            // counted. Dictionary.Add throws if two rows in the loop share a code.
            Dictionary<string, string> ConnectionsToProcess = new Dictionary<string, string>();
            //Fill the dicitonary with all the connection (the key is the userID (LinkedInCode), the value is the display name)

            if (dataGridView1.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.SelectedRows.Count; i++)
                {
                    if (dataGridView1.SelectedRows[i].Cells["LinkedInCode"].Value != null && dataGridView1.SelectedRows[i].Cells["LinkedInCode"].Value.ToString().Length > 0)
                    {
                        String userID = dataGridView1.SelectedRows[i].Cells["LinkedInCode"].Value.ToString();
                        String displayName = dataGridView1.SelectedRows[i].Cells["Name"].Value.ToString();
                        ConnectionsToProcess.Add(userID, displayName);
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (dataGridView1.Rows[i].Cells["LinkedInCode"].Value != null && dataGridView1.Rows[i].Cells["LinkedInCode"].Value.ToString().Length > 0)
                    {
                        String userID = dataGridView1.Rows[i].Cells["LinkedInCode"].Value.ToString();
                        String displayName = dataGridView1.Rows[i].Cells["Name"].Value.ToString();
                        ConnectionsToProcess.Add(userID, displayName);
                    }
                }
            }

            frmSendMessage frmCM = new frmSendMessage(ConnectionsToProcess, 1);
            frmCM.ShowDialog();
        }

        //******************** Open LI profile gives a specific select
        private void OpenLIProfile(Object sender, EventArgs e)
        {
            // selectedKey holds the LinkedInId of the last right-clicked row and is added to the
            // profile URL.
            if (selectedKey.Length > 0)
            {
                String URLLink = "http://www.linkedin.com/profile/view?id=" + selectedKey;
                clsUtils.StartURL(URLLink);
            }
        }

        private void ShowSharedRelations(Object sender, EventArgs e)
        {
            // Opens a modal dialog for the last right-clicked contact, using its LinkedInCode and
            // name.
            if (selectedCode.Length > 0)
            {
                frmSharedContacts sConts = new frmSharedContacts(selectedCode, selectedName);
                sConts.ShowDialog();
            }
        }

        private void ShowSubContacts(Object sender, EventArgs e)
        {
            MessageBox.Show("Not available yet");
        }

        //*************** Handle mouse up for contect menu ******************
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            /* Context menu for selected row*/
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives RowIndex -1 when the click is on a header or on empty space below
                // the rows, so no menu is shown there.
                DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
                selectedRowIndex = hit.RowIndex;
                if (selectedRowIndex < 0)
                {
                    return;
                }
                selectedKey = dataGridView1.Rows[selectedRowIndex].Cells["LinkedInId"].Value.ToString();
                selectedCode = dataGridView1.Rows[selectedRowIndex].Cells["LinkedInCode"].Value.ToString();
                // These reads run before the menu is built, so buildPopUp and the menu handlers
                // see the clicked row's values.
                selectedName = dataGridView1.Rows[selectedRowIndex].Cells["Name"].Value.ToString(); //May be used to display dialog
                // select the row that the user has right clicked on
                dataGridView1.ClearSelection();
                // Only the clicked row stays selected, so the counts and the send handlers treat
                // the selection as that one contact.
                dataGridView1.Rows[selectedRowIndex].Selected = true;
                // Runs before Show, so the Sub Contacts item is enabled or disabled for this row
                // before the menu appears.
                buildPopUp();
                contextMenu1.Show(dataGridView1, new Point(e.X, e.Y));
                refreshView();
            }
        }
        /// <summary>
        /// Counts SubContacts rows for the right-clicked LinkedInID and enables the last menu item,
        /// Show Sub Contacts, only when the count is positive.
        /// </summary>
        private void buildPopUp()
        {
            MenuItem subContactsItem = contextMenu1.MenuItems[contextMenu1.MenuItems.Count - 1];
            // Disabled first, so the item stays off unless a positive count is found below.
            subContactsItem.Enabled = false;
            //we need to check if number is greater than 0 for sub contacts
            string Query = @"SELECT SubContacts.Forum, SubContacts.LinkedInID, Sum(1) AS SubConnections " +
                    " FROM SubContacts GROUP BY SubContacts.Forum, SubContacts.LinkedInID HAVING (((SubContacts.LinkedInID)='" + selectedKey.Replace("'", "''") + "'));";
            clsSQL AccessSQL = new clsSQL();
            // Uses the database path from settings rather than the dbLocation field.
            DataTable dt = AccessSQL.GetTableAsDS(Query, "SubContacts", licm.Properties.Settings.Default.DBLocation).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Column 2 is SubConnections. Only the first row, meaning one forum's group, is
                // checked; a count such as 3 enables the item, while 0 or a non-numeric value
                // leaves it disabled.
                string valueResult = dt.Rows[0].ItemArray[2].ToString();
                if (clsUtils.IsNumeric(valueResult))
                {
                    int count = Convert.ToInt32(valueResult);
                    if (count > 0)
                    {
                        subContactsItem.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Left empty: the counts are refreshed from the Click and MouseUp handlers instead.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
        }

        //************************** Generate Report with Filter Form ***********
        public void Locate()
        {
            // Modal filter dialog; the globals set below describe the table and fields it works
            // on.
            frmDataFilterForm f = new frmDataFilterForm();

            clsGlobals.CurrSelectionTable = "Contacts";
            clsGlobals.CurrSelectionFields = @"Forum, Name, Email, Country, Area, City, Role, Company, Industry, MemberOfGroups, ";
            clsGlobals.CurrSelectionCombos = @"Forum, Company,";
            clsGlobals.CurrSelectionLists = @"Country, Area, Role, Industry,";

            f.ShowDialog();

            clsGlobals.CurrSelectionTable = "Contacts";
            // Reloads the grid from whatever SQL is in clsGlobals.CurrReportSQL once the dialog
            // closes. If the dialog leaves it unchanged, this is the column list set by
            // ResetSelection.
            dataGridView1.DataSource = localSQL.GetTableAsDS(clsGlobals.CurrReportSQL, "Connections", dbLocation).Tables[0];
            dataGridView1.Refresh();
            refreshView();
        }

        //Reset selection
        public void ResetSelection()
        {
            // Stores a named column list for later Locate calls, while the grid itself loads every
            // column of Contacts.
            clsGlobals.CurrReportSQL = @"Select Forum, LinkedInID , Name , Email ,Country ,Area ,City , Currently , Role, Company ,Industry , NumOfContacts, Comment, MemberOfGroups, Grade, PhoneWork, PhoneHome, PhoneMobile, Skype, Address, Webpage, BirthdayYear, BirthdayMonth, LinkedInCode From Contacts";
            clsGlobals.CurrSelectionTable = "Contacts";
            dataGridView1.DataSource = localSQL.GetTableAsDS("SELECT * FROM Contacts", "Connections", dbLocation).Tables[0];
            dataGridView1.Refresh();
            refreshView();
        }

        private void dataGridView1_Click(object sender, EventArgs e)
        {
            // Updates the counts after a left click changes the selection.
            refreshView();
        }
    }
}
