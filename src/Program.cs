/*
 * Entry point: runs the main window on an STA thread until it closes.
 */
namespace Mokrea
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}
