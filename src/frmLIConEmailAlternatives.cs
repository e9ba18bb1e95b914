/*
 * Lets the user pick an email for a member by searching the shared clsGlobals.csvTable by first
 * name, last name, or both. The constructor keeps the names, Load shows them in the read-only and
 * editable boxes, the search button fills the grid, and double-clicking a row writes its email to
 * clsGlobals.SelectedCSVEmail and closes the form. Exiting without a double-click leaves that
 * global untouched by this form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LICMBase.Data;
using System.Data;

namespace licm
{
    public partial class frmLIConEmailAlternatives : Form
    {
        /// <summary>
        /// Read only in the Load handler, so edits to the search boxes never change these.
        /// </summary>
        private string _firstname, _lastname;

        public frmLIConEmailAlternatives(string firstName, string lastName)
        {
            InitializeComponent();

            _firstname = firstName;
            _lastname = lastName;
        }

      
      
        /// <summary>
        /// General stuffs on page load
        /// </summary>
        private void frmLIConEmailAlternatives_Load(object sender, EventArgs e)
        {
            txtAPIFirstName.Text = _firstname;
            txtAPILastName.Text = _lastname;

            txtCSVFirstName.Text = _firstname;
            txtCSVLastName.Text = _lastname;
        }

        /// <summary>
        /// Close the Window
        /// </summary>
        private void tsExit_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Each click builds a new table, builds a Select filter from the ticked boxes and copies
        /// the matching rows by column position. Positions 0 to 4 of the CSV table become
        /// FirstName, LastName, Email, Company and Roll.
        /// </summary>
        private void tsSearchForAlternatives_Click(object sender, EventArgs e)
        {
           DataTable tempcsvListTable = new DataTable("CSVConnections");

            DataColumn cfield = new DataColumn("FirstName", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);

            cfield = new DataColumn("LastName", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);

            cfield = new DataColumn("Email", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);

            cfield = new DataColumn("Company", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);

            cfield = new DataColumn("Roll", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);

            cfield = new DataColumn("Key", System.Type.GetType("System.String"));
            tempcsvListTable.Columns.Add(cfield);
            

            DataRow[] resultsCSV;
            DataRow rowadd = null;

            string tempSQL = "";

            // In a Select filter, * is the wildcard and a doubled single quote escapes one quote.
            // So O'Neil becomes FirstName LIKE '*O''Neil*', which matches any value containing
            // that text.
            if (ckCheckFirstName.Checked == true && ckCheckLastName.Checked == false)
            {
                tempSQL = " FirstName LIKE '*" + txtCSVFirstName.Text.Trim().Replace("'", "''") + "*'";
            }

            if (ckCheckFirstName.Checked == false && ckCheckLastName.Checked == true)
            {
                tempSQL = " LastName LIKE '*" + txtCSVLastName.Text.Trim().Replace("'", "''") + "*'";
            }

            // If neither box is ticked, tempSQL stays empty, and Select with an empty filter
            // returns every CSV row.
            if (ckCheckFirstName.Checked == true && ckCheckLastName.Checked == true)
            {
                tempSQL = " LastName LIKE '*" + txtCSVLastName.Text.Trim().Replace("'", "''") + "*' AND " +
                   " FirstName LIKE '*" + txtCSVFirstName.Text.Trim().Replace("'", "''") + "*'";
            }

            resultsCSV = clsGlobals.csvTable.Select(tempSQL);
            for (int i = 0; i < resultsCSV.Length; i++)
            {
                rowadd = tempcsvListTable.NewRow();

                rowadd["FirstName"] = resultsCSV[i].ItemArray[0].ToString();
                rowadd["LastName"] = resultsCSV[i].ItemArray[1].ToString();
                rowadd["Email"] = resultsCSV[i].ItemArray[2].ToString();
                rowadd["Company"] = resultsCSV[i].ItemArray[3].ToString();
                rowadd["Roll"] = resultsCSV[i].ItemArray[4].ToString();

                tempcsvListTable.Rows.Add(rowadd);
            }

            // Rebinding the grid replaces earlier results, sorted by first name and then last
            // name.
            DataView tempViewTableCSV = new DataView(tempcsvListTable);
            tempViewTableCSV.Sort = "FirstName , LastName";

            dataGridView1.DataSource = tempViewTableCSV;

            dataGridView1.Refresh();
        }

        /// <summary>
        /// Row index -1 is the header row, so header clicks and rows with no Email value are
        /// ignored.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dataGridView1.Rows[e.RowIndex].Cells["Email"].Value == null)
                return;

            string selectedEmail = dataGridView1.Rows[e.RowIndex].Cells["Email"].Value.ToString();

            clsGlobals.SelectedCSVEmail = selectedEmail;

            this.Close();
        }
    }
}
