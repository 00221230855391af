/*
 * Runs an add-in registration or unregistration for the installed Outlook as soon as the dialog is
 * shown, then closes itself. The Shown handler opens a log file, detects the Outlook version from
 * the registry, and hands the program's startup folder to the matching configurator, whose
 * progress events are rescaled onto this form's bar. The caller must set IsUninstall before
 * showing the form, since the handler reads it to choose between UnregisterAddin and
 * RegisterAddin. All work runs on the UI thread, and any failure is logged and shown in a warning
 * box rather than rethrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SOLLAVEX.CRM;
using Microsoft.Win32;

namespace SOLLAVEX.CRM
{
    public partial class ConfiguringOutlookForm : Form
    {
        /// <summary>
        /// Empty until initializeLog succeeds; log treats an empty path as logging off, so a failed
        /// log setup silently drops every later entry.
        /// </summary>
        private string logFilePath = string.Empty;
        /// <summary>
        /// False by default, so the form registers unless IsUninstall is set to true before Shown
        /// fires.
        /// </summary>
        private bool isUninstall;

        public ConfiguringOutlookForm()
        {
            InitializeComponent();
        }

        #region form events

        private void ConfiguringOutlookForm_Shown(object sender, EventArgs e)
        {
            // The outer finally closes the form whether configuration succeeds, fails with a shown
            // warning, or throws from the warning itself.
            try
            {
                try
                {
                    initializeLog();

                    notifyProgress(0, "Detecting Outlook version installed...");

                    string installationPath = getInstallationPath();
                    OutlookVersions outlookVersion = getOutlookVersion();

                    // Only the three detected versions configure anything; None just reports 100%
                    // and the form then closes.
                    switch (outlookVersion)
                    {
                        case OutlookVersions.Outlook2003:
                        case OutlookVersions.Outlook2007:
                            notifyProgress(10, "Outlook " + (outlookVersion == OutlookVersions.Outlook2003 ? "2003" : "2007") + " detected, configuring add-in.");

                            configureOutlook2003_2007(installationPath);

                            notifyProgress(100, "Ready.");

                            break;
                        case OutlookVersions.Outlook2010:
                            notifyProgress(10, "Outlook 2010 detected, configuring add-in.");

                            configureOutlook2010(installationPath);

                            notifyProgress(100, "Ready.");
                            
                            break;
                        case OutlookVersions.None:
                            notifyProgress(100, "Outlook could not be detected, no add-in being configured.");

                            break;
                    }
                }
                catch (Exception exc)
                {
                    // Produces, for example, "Error registering the Outlook add-in." followed by a
                    // blank line and the chained exception messages; the verb follows isUninstall.
                    string errorDescription = "Error " + (isUninstall ? "unregistering" : "registering") + " the Outlook add-in.\n\n" + getErrorDescription(exc);

                    log(errorDescription);

                    MessageBox.Show(errorDescription, "BRIVOLIA Outlook Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Closing here ends the wizard on every path, so the caller gets no result value,
                // only the closed form.
                Close();
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Write-only switch; it must be assigned before the form is shown because the Shown
        /// handler and both configure methods read the field.
        /// </summary>
        public bool IsUninstall
        {
            set { isUninstall = value; }
        }

        #endregion

        #region logging

        private void initializeLog()
        {
            try
            {
                // The log goes in a fixed subfolder of the current user's roaming application data
                // folder; CreateDirectory also creates any missing parent folders.
                string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIAMyPhone Client Addin\\Logs");

                // make sure log folder exists
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                logFilePath = Path.Combine(logFolder, "tordaDor.log");
            }
            catch (Exception exc)
            {
                // Not fatal: logFilePath stays empty and every later log call is skipped for the
                // rest of the run.
                MessageBox.Show("Error initializing log folder, the Wizard will continue without logs.\n\n" + getErrorDescription(exc), "BRIVOLIA Outlook Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void log(string text)
        {
            // Write errors are swallowed so logging can never abort a configuration step.
            try
            {
                if (!string.IsNullOrEmpty(logFilePath))
                {
                    // Each entry is one line prefixed by the local time in the current culture's
                    // format; AppendAllText creates the file on first use.
                    File.AppendAllText(logFilePath, DateTime.Now.ToString() + " - " + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recurses through the InnerException chain, so an outer "A" wrapping "B" wrapping "C"
        /// yields "A --&gt; B --&gt; C".
        /// </summary>
        private string getErrorDescription(Exception exc)
        {
            string description = exc.Message;

            if (exc.InnerException != null)
            {
                description += " --> " + getErrorDescription(exc.InnerException);
            }

            return description;
        }

        #endregion
        
        #region progress

        private void notifyProgress(int percentage, string message)
        {
            // Value throws ArgumentOutOfRangeException outside Minimum..Maximum, which the
            // designer leaves at the default 0..100, so callers must stay in that range.
            configurationProgressBar.Value = percentage;
            lblProgressDetail.Text = message;
            // The work runs on the UI thread inside Shown, so DoEvents is what lets the bar and
            // label repaint between steps.
            Application.DoEvents();
            log("Progress: " + message);
        }

        private void outlookConfigurator_OnNotifyProgress(int percentage, string message)
        {
            // Maps a configurator's 0..100 onto 10..100, keeping the first tenth for detection: 0
            // gives 10, 50 gives 55, 55 gives 59 because integer division drops the .5 of 49.5,
            // and 100 gives 100.
            notifyProgress(10 + (90 * percentage) / 100, message);
        }

        #endregion

        #region configuration

        private string getInstallationPath()
        {
            // Add-in folders are resolved relative to the directory of the running executable.
            return Application.StartupPath;
        }

        private OutlookVersions getOutlookVersion()
        {
            // First choice: the default value of HKCR\Outlook.Application\CurVer names the
            // registered Outlook ProgID version.
            using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer", RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (rk != null)
                {
                    string applicationCurVer = rk.GetValue("").ToString();
                
                    // Any other CurVer value falls through to the install-root checks below
                    // instead of returning None.
                    switch (applicationCurVer)
                    {
                        case "Outlook.Application.14":
                            return OutlookVersions.Outlook2010;
            
                        case "Outlook.Application.12":
                            return OutlookVersions.Outlook2007;
            
                        case "Outlook.Application.11":
                            return OutlookVersions.Outlook2003;
                    }
                }
            }

            // if above method fails, try a more explicit approach
            // look for Outlook 2010
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\14.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree))
            {
                // A Path value under an Office version's Common\InstallRoot counts as that Outlook
                // version; checks go newest to oldest, so with several installed the newest listed
                // one wins.
                if (rk != null && rk.GetValue("Path") != null)
                {
                    return OutlookVersions.Outlook2010;
                }
            }

            // look for Outlook 2007
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\12.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (rk != null && rk.GetValue("Path") != null)
                {
                    return OutlookVersions.Outlook2007;
                }
            }

            // look for Outlook 2003
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\11.0\\Common\\InstallRoot", RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (rk != null && rk.GetValue("Path") != null)
                {
                    return OutlookVersions.Outlook2003;
                }
            }
            
            // Reached only when neither CurVer nor any of the three InstallRoot keys matched.
            return OutlookVersions.None;
        }

        private void configureOutlook2003_2007(string installationPath)
        {
            Outlook2003_2007Configurator outlook2003_2007Configurator;

            // The 2003/2007 add-in files are expected in a fixed subfolder of the startup path,
            // which the configurator writes into its manifest registry values.
            outlook2003_2007Configurator = new Outlook2003_2007Configurator(Path.Combine(installationPath, "BRIVOLIA Outlook Addin"));

            // Subscribing before Register or Unregister routes every configurator step through the
            // 10..100 rescaling.
            outlook2003_2007Configurator.OnNotifyProgress += new Outlook2003_2007Configurator.NotifyProgressHandler(outlookConfigurator_OnNotifyProgress);

            if (isUninstall)
            {
                outlook2003_2007Configurator.UnregisterAddin();
            }
            else
            {
                outlook2003_2007Configurator.RegisterAddin();
            }
        }

        private void configureOutlook2010(string installationPath)
        {
            Outlook2010Configurator outlook2010Configurator;

            // The 2010 add-in uses its own subfolder, holding the .vsto manifest that the
            // configurator points Outlook at.
            outlook2010Configurator = new Outlook2010Configurator(Path.Combine(installationPath, "BRIVOLIA Outlook 2010 Addin"));

            outlook2010Configurator.OnNotifyProgress += new Outlook2010Configurator.NotifyProgressHandler(outlookConfigurator_OnNotifyProgress);

            if (isUninstall)
            {
                outlook2010Configurator.UnregisterAddin();
            }
            else
            {
                outlook2010Configurator.RegisterAddin();
            }
        }

        #endregion
    }
}
