/*
 * Entry point that enables visual styles and runs MainForm on a single-threaded apartment thread,
 * as Windows Forms needs, until the form closes.
 */
using ClearKeys.Libraries;
using System;
using System.Security.Principal;
using System.Windows.Forms;

namespace ClearKeys
{
    internal static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
