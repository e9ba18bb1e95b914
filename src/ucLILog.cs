/*
 * A user control that shows clsGlobals.liLog in a grid, with date, message and source columns
 * added in code when it loads. The columns bind by DataPropertyName to the log items' LogDate,
 * Message and Source properties, so those property names must stay in step with the log item
 * class.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace licm
{
    public partial class ucLILog : UserControl
    {
        public ucLILog()
        {
            InitializeComponent();
        }

        private void ucLILog_Load(object sender, EventArgs e)
        {

            DataGridViewTextBoxColumn dgtbLogDate = new DataGridViewTextBoxColumn();
            dgtbLogDate.DataPropertyName = "LogDate";
            dgtbLogDate.HeaderText = "Date";

            DataGridViewTextBoxColumn dgtbMessage = new DataGridViewTextBoxColumn();
            dgtbMessage.DataPropertyName = "Message";
            dgtbMessage.HeaderText = "Message";
            dgtbMessage.Width = 300;

            DataGridViewTextBoxColumn dgtbSource = new DataGridViewTextBoxColumn();
            dgtbSource.DataPropertyName = "Source";
            dgtbSource.HeaderText = "Source";

            dataGridView1.Columns.Add(dgtbLogDate);
            dataGridView1.Columns.Add(dgtbMessage);
            dataGridView1.Columns.Add(dgtbSource);

            dataGridView1.DataSource = clsGlobals.liLog;
            dataGridView1.Refresh();


        }

    }
}
