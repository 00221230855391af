using System;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
    static class Program
    {
        /// <summary>
        /// Registers the Outlook add-in of the installed Outlook version; with the single argument "-u" it
        /// unregisters it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ConfiguringOutlookForm configuringOutlookForm = new ConfiguringOutlookForm();
            if (args.Length == 1 && args[0] == "-u")
                configuringOutlookForm.IsUninstall = true;

            Application.Run(configuringOutlookForm);
        }
    }
}
