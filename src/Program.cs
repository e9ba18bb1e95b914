using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace licm
{
    /// <summary>
    /// The start. Mono has no WPF, so there the main form runs alone with a zero parent handle;
    /// elsewhere the WPF start window opens first and its Continue button opens the main form.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                Application.EnableVisualStyles();
                Application.Run(new frmMain(IntPtr.Zero));
            }
            else
            {
                RunStartWindow();
            }
        }

        /// <summary>
        /// Kept apart so that Mono never compiles a method that names WPF types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RunStartWindow()
        {
            new App().Run(new Window1());
        }
    }
}
