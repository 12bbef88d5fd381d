/*
 * Starts the Windows Forms application with visual styles and runs frmMain as the main window
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace Cobasb101Stub
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
