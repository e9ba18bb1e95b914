/*
 * Edits the LinkedIn user id and password kept in the application settings. The password is stored
 * only in the form returned by clsUtils.ProtectPassword and is shown again after
 * UnprotectPassword.
 */
using System;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// ucLinkedInInformation - the Login Settings: the LinkedIn Id and Password used to sign in
    /// </summary>
    public partial class ucLinkedInInformation : UserControl
    {
        public ucLinkedInInformation()
        {
            InitializeComponent();
        }

        private void ucLinkedInInformation_Load(object sender, EventArgs e)
        {
            txtLinkedInId.Text = Properties.Settings.Default.LIUserId;
            // Reverses the ProtectPassword call that pbSave_Click applies before saving.
            txtLinkedInPassword.Text = clsUtils.UnprotectPassword(Properties.Settings.Default.LIPassword);
        }

        private void pbSave_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked, so any non-empty text passes, including spaces alone.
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

            // Nothing is written unless both checks pass, and then both settings are saved
            // together.
            Properties.Settings.Default.LIPassword = clsUtils.ProtectPassword(txtLinkedInPassword.Text);
            Properties.Settings.Default.LIUserId = txtLinkedInId.Text;
            Properties.Settings.Default.Save();

            MessageBox.Show("LinkedIn Information saved.");
        }
    }
}
