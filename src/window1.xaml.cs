/*
 * A WPF start window: the continue button hides it and opens the WinForms main form, passing the
 * window's native handle. Clicking image2 opens a payment web page in the browser, and hovering
 * over it switches the WinForms cursor to a hand and back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using licm.Properties;
using licm;

namespace licm
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void pbContinue_Click(object sender, RoutedEventArgs e)
        {

            // The handle is read before Hide. Hiding, not closing, keeps the window and its handle
            // alive while frmMain uses it.
            IntPtr ptr = new WindowInteropHelper(this).Handle;
            this.Hide();
            frmMain newMainForm = new frmMain(ptr);
            newMainForm.Show();
        }

        private void image2_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            clsUtils.StartURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_HOSTED_BUTTON_ID");
        }

        private void image2_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
        }

        private void image2_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }
}
