/*
 * Takes a LinkedIn email and password and refuses to save until both are non-empty. It then stores
 * the id, and the password as returned by clsUtils.ProtectPassword, in user settings and closes.
 */
using System;
using System.Windows.Forms;

namespace licm
{
    public partial class frmLogin : Form
    {
        public frmLogin()
        {
            InitializeComponent();
        }

        private void pbSave_Click(object sender, EventArgs e)
        {
            if (txtLinkedInId.Text.Length < 1)
            {
                MessageBox.Show("Please enter a valid LinkedIn Email Id");
                return;
            }

            if (txtLinkedInPassword.Text.Length < 1)
            {
                MessageBox.Show("Please enter a valid LinkedIn Password");
                return;
            }

            // Save persists both values so later runs can read them.
            Properties.Settings.Default.LIPassword = clsUtils.ProtectPassword(txtLinkedInPassword.Text);
            Properties.Settings.Default.LIUserId = txtLinkedInId.Text;
            Properties.Settings.Default.Save();

            MessageBox.Show("Information was saved. To change the Login details use the Login Settings option.");
            this.Close();
        }
    }
}
