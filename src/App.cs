/*
 * Declares the application class over the WPF Application base, adding no members.
 */
using System.Windows;

namespace licm
{
    public class App : System.Windows.Application
    {
    }
}
