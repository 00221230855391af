/*
 * Shows a small progress dialog that, once displayed, registers or unregisters an Outlook add-in
 * and then closes itself. The Shown handler sets up a log file under the user's application data
 * folder and reads the install folder from the registry. It then detects the Outlook version and
 * hands the matching add-in subfolder to a version-specific configurator. Progress from each
 * configurator is forwarded through outlookConfigurator_OnNotifyProgress into the bar, the detail
 * label and the log. Errors are logged and shown in a warning box, and the form closes in every
 * case.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace SOLLAVEX.CRM
{
    public partial class ConfiguringCRMForm : Form
    {
        //-----------------------------------------------------------------------------------------------------
        private string logFilePath = string.Empty;

        /// <summary>
        /// This property can only be set, not read. Set it before the form is shown, because the
        /// Shown handler reads isUninstall to choose between UnregisterAddin and RegisterAddin.
        /// </summary>
        public bool IsUninstall { set { isUninstall = value; } }
        private bool isUninstall = false;
        public ConfiguringCRMForm()
        {
            InitializeComponent();
        }
        //---------------------------------------------------------------------------
        private void initializeLog()
        {
            // If building or creating the folder fails, logFilePath stays empty, so log() silently
            // writes nothing for the rest of the run. The user is warned, but configuration still
            // goes ahead.
            try
            {
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string logPath = Path.Combine(appDataPath, "BRIVOLIA Assistant CRM Integration\\Logs");
                if (!Directory.Exists(logPath))
                    Directory.CreateDirectory(logPath);
                logFilePath = Path.Combine(logPath, "aldeVia.log");
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error initializing log folder, the Wizard will continue without logs.\n\n" + getErrorDescription(exc), "BRIVOLIA CRM Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //---------------------------------------------------------------------------
        private void log(string text)
        {
            try
            {
                // An empty path means logging is off, either because initializeLog failed or
                // because it has not run yet.
                if (!string.IsNullOrEmpty(logFilePath))
                {
                    // Each entry is appended on its own line with a local timestamp, so a log file
                    // keeps growing across runs.
                    File.AppendAllText(logFilePath, DateTime.Now.ToString() + " - " + text + Environment.NewLine);
                }
            }
            catch (Exception) { }   // just ignore errors in the log
        }
        //---------------------------------------------------------------------------
        private string getErrorDescription(Exception exc)
        {
            string description = exc.Message;
            // This recurses through the whole inner-exception chain, so outer A wrapping B
            // wrapping C gives "A --> B --> C".
            if (exc.InnerException != null)
                description += " --> " + getErrorDescription(exc.InnerException);
            return description;
        }
        //---------------------------------------------------------------------------
        private void notifyProgress(int percentage, string message)
        {
            // ProgressBar.Value must stay within Minimum..Maximum, which default to 0..100. A
            // value outside that range throws ArgumentOutOfRangeException.
            configurationProgressBar.Value = percentage;
            lblProgressDetail.Text = message;
            // Configuration runs on the UI thread inside the Shown handler. DoEvents lets the bar
            // and label repaint between steps.
            Application.DoEvents();
            log("Progress: " + message);
        }
        //---------------------------------------------------------------------------
        void outlookConfigurator_OnNotifyProgress(int percentage, string message)
        {
            // Maps the configurator's 0–100 onto the remaining 10–100 of the bar. For example, 50
            // gives 10 + 4500/100 = 55, and 100 gives 100. Integer division truncates, so 1 gives
            // 10 + 90/100 = 10.
            notifyProgress(10 + (90 * percentage) / 100, message);   // 10% were already done by this process
        }
        //---------------------------------------------------------------------------
        private string getCRMPath()
        {
            // Returns an empty string when the key is absent. If the key exists but has no string
            // value named CRM, the `as` cast yields null.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\BRIVOLIA\\BRIVOLIA Assistant", RegistryKeyPermissionCheck.ReadSubTree);

            if (key != null)
                return key.GetValue("CRM") as string;
            return string.Empty;
        }
        //---------------------------------------------------------------------------
        private OutlookVersions getOutlookVersion()
        {
            // First, get version associated with CLSID
            RegistryKey key = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer", RegistryKeyPermissionCheck.ReadSubTree);
            if (key != null)
            {
                // The default value of CurVer holds a version-suffixed ProgID. Any suffix not
                // listed below falls through to the install-root checks.
                string version = key.GetValue("").ToString();
                switch (version)
                {
                    case "Outlook.Application.14": return OutlookVersions.Outlook2010;
                    case "Outlook.Application.12": return OutlookVersions.Outlook2007;
                    case "Outlook.Application.11": return OutlookVersions.Outlook2003;
                }
            }
            // if that didn't give us the answer, try checking for Paths, it might not be registered for all users
            RegistryKey key2010 = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\14.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree);

            // Versions are tried newest first, so a machine with several Office install roots is
            // reported as the newest one that has a Path value.
            if (key2010 != null && key2010.GetValue("Path") != null)
                return OutlookVersions.Outlook2010;

            RegistryKey key2007 = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\12.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree);

            if (key2007 != null && key2007.GetValue("Path") != null)
                return OutlookVersions.Outlook2007;

            RegistryKey key2003 = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\11.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree);

            if (key2003 != null && key2003.GetValue("Path") != null)
                return OutlookVersions.Outlook2003;

            return OutlookVersions.None;
        }
        //---------------------------------------------------------------------------
        private void configureOutlook2003_2007(string crmPath)
        {
            Outlook2003_2007Configurator configurator = new Outlook2003_2007Configurator(Path.Combine(crmPath, "BRIVOLIA Assistant Microsoft Outlook Addin"));
            configurator.OnNotifyProgress += new Outlook2003_2007Configurator.NotifyProgressHandler(outlookConfigurator_OnNotifyProgress);
            // One configurator object handles both directions, and the mode flag alone decides
            // which call runs.
            if (isUninstall)
                configurator.UnregisterAddin();
            else
                configurator.RegisterAddin();
        }
        //---------------------------------------------------------------------------
        private void configureOutlook2010(string crmPath)
        {
            Outlook2010Configurator configurator = new Outlook2010Configurator(Path.Combine(crmPath, "BRIVOLIA Assistant Microsoft Outlook 2010 Addin"));
            configurator.OnNotifyProgress += new Outlook2010Configurator.NotifyProgressHandler(outlookConfigurator_OnNotifyProgress);
            if (isUninstall)
                configurator.UnregisterAddin();
            else
                configurator.RegisterAddin();
        }
        //---------------------------------------------------------------------------
        private void ConfiguringCRMForm_Shown(object sender, EventArgs e)
        {
            try
            {
                string crmPath;
                OutlookVersions outlookVersion;

                // Detection and configuration errors are caught here so they can be reported. The
                // outer finally still closes the form afterwards.
                try
                {
                    initializeLog();
                    notifyProgress(0, "Detecting Outlook version installed...");
                    crmPath = getCRMPath();
                    outlookVersion = getOutlookVersion();
                    switch (outlookVersion)
                    {
                        case OutlookVersions.Outlook2003:
                        case OutlookVersions.Outlook2007:
                            // Reaching 10% marks detection as done. The configurator's own
                            // progress then fills the remaining 90% through
                            // outlookConfigurator_OnNotifyProgress.
                            notifyProgress(10, "Outlook " + (outlookVersion == OutlookVersions.Outlook2003 ? "2003" : "2007") + " detected, configuring add-in.");
                            configureOutlook2003_2007(crmPath);
                            notifyProgress(100, "Ready.");
                            break;
                        case OutlookVersions.Outlook2010:
                            notifyProgress(10, "Outlook 2010 detected, configuring add-in.");
                            configureOutlook2010(crmPath);
                            notifyProgress(100, "Ready.");
                            break;
                        case OutlookVersions.None:
                            // No configurator runs, so the bar jumps straight from 0 to 100 and no
                            // error is raised.
                            notifyProgress(100, "Outlook could not be detected, no add-in being configured.");
                            break;
                    }
                }
                catch (Exception exc)
                {
                    // The wording follows the mode, so an uninstall failure reads "unregistering".
                    string exceptionMsg = "Error " + (isUninstall ? "unregistering" : "registering") + " the Outlook add-in.\n\n" + getErrorDescription(exc);
                    log(exceptionMsg);
                    MessageBox.Show(exceptionMsg, "BRIVOLIA CRM Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Close runs after success, after a reported error, and when no Outlook was found,
                // so the dialog never waits for the user.
                Close();
            }
        }
    }
}
