/*
 * Starts the Windows Forms message loop on the main form.
 */
using System;
using System.Windows.Forms;

namespace AllInOneEmail
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}
