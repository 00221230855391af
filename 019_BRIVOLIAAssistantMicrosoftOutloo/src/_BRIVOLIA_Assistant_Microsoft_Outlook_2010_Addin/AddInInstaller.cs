/*
 * Registers the Outlook 2010 add-in for the current user when installed and removes that
 * registration on rollback or uninstall. The installer framework calls Install, Rollback and
 * Uninstall, and each runs the base step first. Install passes a folder under the user's roaming
 * application data to createRegistryEntries. The other two call removeRegistryEntries. Both
 * helpers walk Software\Microsoft\Office\Outlook\Addins under HKEY_CURRENT_USER one key at a time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration.Install;
using System.Collections;
using Microsoft.Win32;
using System.IO;

namespace _BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil or a setup custom action find
    /// and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class AddInInstaller : Installer
    {
        private IContainer components;

        public AddInInstaller()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // The Manifest value below is built from this folder, so the .vsto file is expected to
            // be there.
            string targetDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"BRIVOLIA Assistant Microsoft Outlook 2010 Addin");
            createRegistryEntries(targetDir);
        }
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            removeRegistryEntries();
        }
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            removeRegistryEntries();
        }

        private void createRegistryEntries(string targetDir)
        {
            try
            {
                // CreateSubKey opens each key if it exists and creates it otherwise. Any failure
                // is rethrown as an InstallException, which fails the install.
                RegistryKey softwareKey = Registry.CurrentUser.CreateSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree);
                RegistryKey microsoftKey = softwareKey.CreateSubKey("Microsoft");
                RegistryKey officeKey = microsoftKey.CreateSubKey("Office");
                RegistryKey outlookKey = officeKey.CreateSubKey("Outlook");
                RegistryKey addInsKey = outlookKey.CreateSubKey("Addins");
                RegistryKey addInKey = addInsKey.CreateSubKey("BRIVOLIA Assistant Microsoft Outlook 2010 Addin");
                addInKey.SetValue("Description", "Allows looking for contact information in Contact folders, and launch calls to contacts using BRIVOLIA with a simple click", RegistryValueKind.String);
                addInKey.SetValue("FriendlyName", "BRIVOLIA Assistant Microsoft Outlook 2010 Addin", RegistryValueKind.String);
                // A LoadBehavior of 3 makes Office load the add-in at startup.
                addInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                // The "|vstolocal" suffix makes the VSTO runtime load the assemblies from the
                // manifest's folder instead of the ClickOnce cache.
                addInKey.SetValue("Manifest", Path.Combine(targetDir, @"BRIVOLIA Assistant Microsoft Outlook 2010 Addin.vsto") + @"|vstolocal", RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                throw new InstallException(String.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "ApplicationInstaller.Error.WritingRegistryValues"), ex.Message));
            }
        }
        private void removeRegistryEntries()
        {
            try
            {
                // Missing parent keys are created here rather than causing a failure. Any error,
                // including an add-in key that does not exist, only shows a message box and does
                // not stop the rollback or uninstall.
                RegistryKey softwareKey = Registry.CurrentUser.CreateSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree);
                RegistryKey microsoftKey = softwareKey.CreateSubKey("Microsoft");
                RegistryKey officeKey = microsoftKey.CreateSubKey("Office");
                RegistryKey outlookKey = officeKey.CreateSubKey("Outlook");
                RegistryKey addInsKey = outlookKey.CreateSubKey("Addins");
                addInsKey.DeleteSubKeyTree(@"BRIVOLIA Assistant Microsoft Outlook 2010 Addin");
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Cannot remove registry entries for Outlook 2010 add-in:\n\n{0}", ex.Message), "BRIVOLIA Assistant CRM Integration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
