/*
 * Starts the Windows Forms message loop with one CommanderUpdater window; the application ends
 * when that window closes.
 */
using System;
using System.Windows.Forms;

namespace Commander_Updater
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CommanderUpdater());
        }
    }
}
