using System;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// frmSharedContacts - the connections that a contact shares with the member
    /// </summary>
    public partial class frmSharedContacts : Form
    {
        private string _code, _name;

        public frmSharedContacts(string code, string name)
        {
            InitializeComponent();
            _code = code;
            _name = name;
        }

        private void frmSharedContacts_Load(object sender, EventArgs e)
        {
            clsAPIUtils apiUtils = new clsAPIUtils();
            Cursor.Current = Cursors.WaitCursor;
            apiUtils.SharedRelationToViewer(_code, "Shared Contacts");
            Cursor.Current = Cursors.Default;
            lblTotal.Text = "Shared connections with " + _name + ": " + apiUtils.SharedRelationsTotal;
            dataGridView1.DataSource = apiUtils.RelationsList;
        }
    }
}
