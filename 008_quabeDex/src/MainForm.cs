/*
 * Checks the machine for traces of an earlier install of the product and shows the results. Seven
 * probe methods each read the registry, the file system or the service list and return true when a
 * trace is found. ScanButton_Click calls them in a fixed order and sets each row's label colour,
 * icon and FAQ link from the result. It then reads the error icons' visibility to choose the
 * summary message, so the icons are the only state the steps share. Most probes count an exception
 * as a found trace; the shortcut and service probes count it as not found.
 */
namespace _quabeDex
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using Microsoft.Win32;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs every probe and updates its row in the group box; only after all seven have run
        /// does the summary below them use the rows' error icons. A true result means "found": the
        /// label turns red and the error icon and FAQ link appear. A false result means "clear":
        /// the label turns black and the good icon appears. The error image is placed at the same
        /// point as the good image, so the visible one acts as the row's status mark.
        /// </summary>
        private void ScanButton_Click(object sender, EventArgs e)
        {
            // Any exception thrown while updating the form is swallowed. Rows set before the
            // exception keep their state, and the summary message is not updated.
            try
            {
                // Checked first because the product's own install check is the first row of the
                // group box.
                if (this.ProductInstall() == true)
                {
                    this.InstallCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.InstallCheckLabel.Visible = true;
                    this.InstallErrImage.Visible = true;
                    this.InstallFaq.Visible = true;
                }
                else
                {
                    this.InstallCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.InstallCheckLabel.Visible = true;
                    this.InstallGoodImage.Visible = true;
                    this.InstallErrImage.Visible = false;
                    this.InstallFaq.Visible = false;
                }

                if (this.RegistryKey() == true)
                {
                    this.RegistryCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.RegistryCheckLabel.Visible = true;
                    this.RegistryErrImage.Visible = true;
                    this.RegistryFaq.Visible = true;
                }
                else
                {
                    this.RegistryCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.RegistryCheckLabel.Visible = true;
                    this.RegistryGoodImage.Visible = true;
                    this.RegistryErrImage.Visible = false;
                    this.RegistryFaq.Visible = false;
                }

                if (this.ProgramFolder() == true)
                {
                    this.MainFolderCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.MainFolderCheckLabel.Visible = true;
                    this.FolderErrImage.Visible = true;
                    this.FolderFAQ.Visible = true;
                }
                else
                {
                    this.MainFolderCheckLabel.Visible = true;
                    this.MainFolderCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.FolderGoodImage.Visible = true;
                    this.FolderErrImage.Visible = false;
                    this.FolderFAQ.Visible = false;
                }
                if (this.CurrentServices() == true)
                {
                    this.ServiceCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.ServiceCheckLabel.Visible = true;
                    this.ServiceErrImage.Visible = true;
                    this.ServiceFAQ.Visible = true;
                }
                else
                {
                    this.ServiceCheckLabel.Visible = true;
                    this.ServiceCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.ServiceGoodImage.Visible = true;
                    this.ServiceErrImage.Visible = false;
                    this.ServiceFAQ.Visible = false;
                }

                if (this.AssemblyFiles() == true)
                {
                    this.AssemblyCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.AssemblyCheckLabel.Visible = true;
                    this.AssemblyErrorImage.Visible = true;
                    this.AssemblyFaq.Visible = true;
                }
                else
                {
                    this.AssemblyCheckLabel.Visible = true;
                    this.AssemblyCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.AssemblyGoodImage.Visible = true;
                    this.AssemblyErrorImage.Visible = false;
                    this.AssemblyFaq.Visible = false;
                }
                if (this.AppDataFolder() == true)
                {
                    this.DataCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.DataCheckLabel.Visible = true;
                    this.AppDataErrorImage.Visible = true;
                    this.AppDataFaq.Visible = true;
                }
                else
                {
                    this.DataCheckLabel.Visible = true;
                    this.DataCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.AppDataGoodImage.Visible = true;
                    this.AppDataErrorImage.Visible = false;
                    this.AppDataFaq.Visible = false;
                }

                if (this.ShortcutFolder() == true)
                {
                    this.ShortcutCheckLabel.ForeColor = System.Drawing.Color.Red;
                    this.ShortcutCheckLabel.Visible = true;
                    this.ShortcutErrorImage.Visible = true;
                    this.ShortcustFaq.Visible = true;
                }
                else
                {
                    this.ShortcutCheckLabel.Visible = true;
                    this.ShortcutCheckLabel.ForeColor = System.Drawing.Color.Black;
                    this.ShortcutGoodImage.Visible = true;
                    this.ShortcutErrorImage.Visible = false;
                    this.ShortcustFaq.Visible = false;
                }
                // The summary depends on the error icons' Visible flags, not on stored probe
                // results, so it has to come after every probe block. If any single row is
                // flagged, the message asks for removal; only when all seven are clear does it say
                // installation can go ahead.
                if (this.InstallErrImage.Visible == true || this.RegistryErrImage.Visible == true
                    || this.FolderErrImage.Visible == true || this.ServiceErrImage.Visible == true 
                    || this.AssemblyErrorImage.Visible == true || this.AppDataErrorImage.Visible == true
                    || this.ShortcutErrorImage.Visible == true)
                {
                    this.InstallMessageLabel.Visible = true;
                    this.InstallMessageLabel.Text = "Please remove the highlighted item before installing BRIVOLIA Phone System";
                }
                else
                {
                    this.InstallMessageLabel.Visible = true;
                    this.InstallMessageLabel.Text = "You can install BRIVOLIA Phone System on this computer.";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true when the product's PhoneSystem key exists under HKLM; the presence of
        /// SOFTWARE\Wow6432Node decides which view is searched.
        /// </summary>
        private bool RegistryKey()
        { 
            try
            {
                // Wow6432Node exists only on 64-bit Windows, so a non-null key here selects the
                // redirected 32-bit view path, and the plain SOFTWARE path is used otherwise.
                RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node");
                if (k != null)
                {
                    // SOFTWARE\Wow6432Node\BRIVOLIA\PhoneSystem
                    RegistryKey WoWkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVOLIA\PhoneSystem");
                    if (WoWkey != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }                   
                }

                else
                {
                    // SOFTWARE\BRIVOLIA\PhoneSystem
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");
                    if (key != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception)
            {
                // A registry access error, such as a denied read, is reported as a found key, so
                // the user is told to check the machine rather than getting a clean result.
                return true;
            }
        }

        /// <summary>
        /// Returns true when the product folder exists directly under the Program Files directory,
        /// whether or not it has any content.
        /// </summary>
        private bool ProgramFolder()
        { 
            try
            {
                // The value is read from the environment, so a 32-bit process on 64-bit Windows
                // sees the x86 Program Files folder. If the variable is missing, the concatenation
                // yields a rooted path on the current drive instead of throwing.
                string programdir = System.Environment.GetEnvironmentVariable("programfiles");
                string appDataPath1 = programdir + @"\BRIVOLIA PhoneSystem";
                if (Directory.Exists(appDataPath1))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // A file-system error counts as a found folder.
                return true;
            }
        }
        /// <summary>
        /// Returns true when a product folder exists in the all-users application data directory,
        /// which is typically C:\ProgramData on current Windows.
        /// </summary>
        private bool AppDataFolder()
        {
            try
            {
                // Path.Combine inserts the separator itself, unlike the string concatenation used
                // for the Program Files checks.
                string commonAppDataPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA");

                if (Directory.Exists(commonAppDataPath))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // As with the other folder probes, an exception is treated as a trace found.
                return true;
            }
        }
        /// <summary>
        /// Returns true when the product's folder exists in the all-users Start Menu\Programs
        /// directory built from ALLUSERSPROFILE.
        /// </summary>
        private bool ShortcutFolder()
        {
            try
            {
                // If ALLUSERSPROFILE is unset, this is null and Path.Combine throws
                // ArgumentNullException, which lands in the catch below.
                string programFolder = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
                // With ALLUSERSPROFILE set to C:\ProgramData, this gives C:\ProgramData\Start
                // Menu\Programs\BRIVOLIA Phone System.
                string ShortCutDir = Path.Combine(Path.Combine(Path.Combine(programFolder, "Start Menu"), "Programs"), "BRIVOLIA Phone System");
                if (Directory.Exists(ShortCutDir))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {

                // Unlike the registry and folder probes, a failure here reports "not found", so
                // this row shows as clear.
                return false;
            }
        }
        /// <summary>
        /// Returns true only when the named Windows service exists and is either Running or
        /// Stopped.
        /// </summary>
        private bool CurrentServices()
        {
            try
            {
                string ServiceName = "BRIVOLIA PhoneSystem";
                // Constructing the controller does not look up the service; reading Status does.
                // For a service that does not exist, that read throws InvalidOperationException,
                // which the catch turns into false.
                ServiceController Service = new ServiceController(ServiceName);
                // Transitional states such as StartPending, StopPending or Paused fall through to
                // false, so a service caught mid-transition is reported as absent.
                if (Service.Status == ServiceControllerStatus.Running || Service.Status == ServiceControllerStatus.Stopped)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Missing service or access failure both count as not found.
                return false;
            }
        }
        /// <summary>
        /// Returns true when a fixed assembly folder exists in the Windows GAC directory. GAC_64 is
        /// checked on 64-bit systems and GAC_32 otherwise, using the same Wow6432Node test as
        /// RegistryKey.
        /// </summary>
        private bool AssemblyFiles()
        {
            try
            {
                RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node");
                if (k != null)
                {
                    // windir normally gives C:\Windows, which makes the path
                    // C:\Windows\assembly\GAC_64\ followed by the folder name.
                    string windowsFolder = System.Environment.GetEnvironmentVariable("windir");

                    string compatFolder = windowsFolder + @"\assembly\GAC_64\3cxpscomcpp2";
                    if (Directory.Exists(compatFolder))
                    {
                        return true;
                    }
                    return false;
                }

                else
                {
                    string windowsFolder = System.Environment.GetEnvironmentVariable("windir");

                    string compatFolder = windowsFolder + @"\assembly\GAC_32\3cxpscomcpp2";
                    if (Directory.Exists(compatFolder))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure is reported as found.
                return true;
            }
        }
        /// <summary>
        /// Returns true only when both the product folder under Program Files and its Bin subfolder
        /// exist. A folder without Bin passes this check, but it is still flagged by ProgramFolder.
        /// </summary>
        private bool ProductInstall()
        {
            try
            {
                string programdir = System.Environment.GetEnvironmentVariable("programfiles");
                string appDataPath1 = programdir + @"\BRIVOLIA PhoneSystem";
                // The Bin test is nested so that a missing parent folder returns false without a
                // second lookup.
                if (Directory.Exists(appDataPath1))
                {
                    appDataPath1 = programdir + @"\BRIVOLIA PhoneSystem\Bin";
                    if (Directory.Exists(appDataPath1))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception)
            {
                // A file-system error counts as an existing installation.
                return true;
            }
        }

        
        /// <summary>
        /// Ends the message loop and closes the application, not just this form; any exception from
        /// the call is ignored.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each FAQ link handler opens the same support page through the shell's default handler.
        /// An exception, for example when no handler is registered, is swallowed, so the click does
        /// nothing visible.
        /// </summary>
        private void InstallFaq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same target page as InstallFaq_LinkClicked.
        /// </summary>
        private void RegistryFaq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same target page as the other FAQ handlers.
        /// </summary>
        private void FolderFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same target page as the other FAQ handlers.
        /// </summary>
        private void ServiceFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same target page as the other FAQ handlers.
        /// </summary>
        private void AssemblyFaq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same target page as the other FAQ handlers.
        /// </summary>
        private void AppDataFaq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Wired in the designer to the link named ShortcustFaq; it opens the same page as the
        /// other handlers.
        /// </summary>
        private void ShortcustFaq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.brivolia.example/support/installation-checker.html");
            }
            catch (Exception)
            {
            }
        }

       
    }
}
