using System;
using System.Windows.Forms;

namespace MailMigrationWizard
{
    static class Program
    {
        /// <summary>
        /// No licence module ships with the program, so it always starts as the demo version.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm("DEMO", "100"));
        }
    }
}
