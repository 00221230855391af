/*
 * Starts the configuration window, setting it to uninstall mode when launched with -u.
 */
using System;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ConfiguringCRMForm mainForm = new ConfiguringCRMForm();

            // Only a single argument equal to -u, ignoring case, sets IsUninstall. No arguments,
            // other text or extra arguments leave it unset.
            if (args.Length == 1 && args[0].Equals(@"-u", StringComparison.CurrentCultureIgnoreCase))
            {
                mainForm.IsUninstall = true;
            }

            Application.Run(mainForm);
        }
    }
}
