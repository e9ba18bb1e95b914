using System;
using System.Windows.Forms;
using licm;

namespace jalvenix
{
	/// <summary>
	/// Shows the filter's readable selection and its SQL. OK keeps the edited SQL and tells the
	/// filter form to close; Cancel changes nothing.
	/// </summary>
	public partial class frmShowSQLForm : System.Windows.Forms.Form
	{
		public frmShowSQLForm()
		{
			InitializeComponent();
		}

		private void frmShowSQLForm_Load(object sender, EventArgs e)
		{
			txtSelection.Text = clsGlobals.CurrReportFomatedSelection;
			txtSQL.Text = clsGlobals.CurrReportSQL;
		}

		private void OK_PB_Click(object sender, EventArgs e)
		{
			clsGlobals.CurrReportSQL = txtSQL.Text;
			clsGlobals.CurrFilterClose = true;
			Close();
		}

		private void Cancel_PB_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
