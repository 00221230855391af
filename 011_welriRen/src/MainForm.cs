/*
 * Runs a setup wizard whose steps are page controls shown one at a time inside GBox, each paired
 * with a label in the left-hand menu. The constructor builds the pages: the full set for a fresh
 * install or, when Program.PreviousVersion is set, only the pages for values LoadOldSettings could
 * not recover. CreateAllPages or CreateUpgradePages then fixes their order in TabLabelPairs.
 * MoveNext and BackButton_Click shift CurrentTabIndex through that array, and in restore mode
 * (Program.WizardNewConfig false) they jump over whole groups of pages. The public properties hand
 * the collected values on, falling back to the earlier install's values or to defaults when a page
 * was not built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ICSharpCode.SharpZipLib.Zip;

namespace _welriRen
{
    /// <summary>
    /// Wizard window. TabLabelPairs is filled only from the constructor, so the set of steps stays
    /// fixed while the form is open.
    /// </summary>
    public class MainForm : BaseForm
    {

        #region private Variables
        /// <summary>
        /// Steps in display order, indexed by CurrentTabIndex. Every WizardControl in it must be
        /// non-null, because AddTabControls and navigation dereference each entry.
        /// </summary>
        TabLabelPair[] TabLabelPairs;
        /// <summary>
        /// Index of the visible step. It starts at 0, the language page, and stays between 0 and
        /// TabLabelPairs.Length - 1.
        /// </summary>
        int CurrentTabIndex;
        /// <summary>
        /// The page fields below stay null when the chosen mode does not need them, and the
        /// properties further down check for null before reading a page.
        /// </summary>
        LanguageControl LanguagePage;
        ConfigurationOptions configOptionsPage;
        ExtensionDigitsControl ExtensionDigitsPage;
        SipDomainControl SipDomainPage;
        NetworkSettingsLocalIP NetLocalIP;
        NetworkSettingsPubIP NetPublicIP;
        MailServerControl MailServerPage;
        AdminCredentialsControl AdminCredentialsPage;
        ExtensionsControl ExtensionsPage;
        OperatorExtensionControl OperatorExtensionPage;
        VoipGatewayControl VoipGatewayPage;
        VoipGatewaySettingsControl VoipGatewaySettingsPage;
        VoipGateWaySettings2Control VoipGatewaySettings2Page;
        VoipGateWaySettingsRuleControl VoipGateWaySettingsRuleControlPage;
        CreateDatabaseControl CreateDatabasePage;
        RegistrationControl RegistrationPage;
        CongratulationsControl CongratulationsPage;
        /// <summary>
        /// Address picked on the local IP page through the LocalIP setter. It is null until set and
        /// is only read back while NetLocalIP exists.
        /// </summary>
        string _localIP = null;
        /// <summary>
        /// Public address stored through PublicIp; a null value reads back as an empty string.
        /// </summary>
        string _pubIP = null;

        /// <summary>
        /// Extension length from the earlier install, filled by LoadOldSettings. A value of 0 means
        /// it is unknown, which is what makes the constructor add the extension digits page.
        /// </summary>
        int PreviousExtensionDigits = 0;

        /// <summary>
        /// Set just before each deliberate Application.Exit so that MainForm_FormClosing does not
        /// ask the exit question a second time.
        /// </summary>
        bool _formClosed = false;
        #endregion

        #region Reading Sections

        /// <summary>
        /// ANSI Win32 profile API entry points. GetSectionNamesListA fills the buffer with section
        /// names separated by single null bytes.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetSectionNamesListA(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetKeyValueA(string strSection, string strKeyName, string strNull, System.Text.StringBuilder RetVal, int nSize, string strFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WriteValueA(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Returns the section names of an INI file as strings. Example: a buffer holding
        /// "General\0ConfService\0\0" followed by zero padding yields ["General", "ConfService"].
        /// </summary>
        public ArrayList GetSectionsList(string FileName)
        {
            ArrayList myList = new ArrayList();
            // buffer must be big enough for each section list
            byte[] buffer = new byte[1024];
            GetSectionNamesListA(buffer, buffer.Length, FileName);

            // Encoding.Default decodes the bytes written by the ANSI (A) entry point.
            string enumString = System.Text.Encoding.Default.GetString(buffer);

            string[] subKeys;

            subKeys = enumString.Split(new char[] { '\0' });

            foreach (string sub in subKeys)
            {
                // The zero padding after the last name and the terminating double null split into
                // empty strings, which are dropped here.
                if (sub != String.Empty)
                {
                    myList.Add(sub);
                }
            }
            return myList;
        }

        public string GetKeyValue(string Section, string KeyName, string FileName)
        {
            // kernel32's profile functions are missing on Mono: the managed reader does the same.
            return IniFile.GetKeyValue(Section, KeyName, FileName);
        }

        /// <summary>
        /// Writes through the same managed IniFile helper that GetKeyValue reads with, not through
        /// the imported WriteValueA.
        /// </summary>
        public void WriteValue(string Section, string KeyName, string KeyValue, string FileName)
        {
            IniFile.WriteValue(Section, KeyName, KeyValue, FileName);
        }

        /// <summary>
        /// Parses trimmed text as an int and returns int.MinValue as a failure marker instead of
        /// throwing. A null argument also ends in the marker, because Trim runs inside the try.
        /// Example: " 5480 " gives 5480, and "abc" gives int.MinValue.
        /// </summary>
        public static int StringToInt(string str)
        {
            int i = int.MinValue;

            try
            {
                i = int.Parse(str.Trim());
            }
            catch (Exception)
            {
            }

            return i;
        }

        #endregion

        #region Upgrade Settings
        /// <summary>
        /// Values recovered from an earlier install. LoadOldSettings fills the admin credentials,
        /// SIP domain, operator, extension list and extension digits, and the properties below fall
        /// back to these when the matching page was not built.
        /// </summary>
        string PreviousSipDomain = string.Empty;
        string PreviousAdminUsername = string.Empty;
        string PreviousAdminPassword = string.Empty;
        string PreviousOperator = string.Empty;
        string PreviousVoiceMail = string.Empty;
        string PreviousVoIPProviderName = string.Empty;
        string PreviousVoIPHostname = string.Empty;
        string PreviousVoIPPortNumber = string.Empty;
        string PreviousVoIPOutboundHostname = string.Empty;
        string PreviousVoIPOunboundPortNumber = string.Empty;
        string PreviousExternalNumber = string.Empty;
        string PreviousAuthID = string.Empty;
        string PreviousAuthPassword = string.Empty;
        string PreviousMaxSimCalls = string.Empty;
        string PreviousRuleName = string.Empty;
        string PreviousCallsToNumber = string.Empty;
        string PreviousCallsFrom = string.Empty;
        string PreviousCallsNumberLength = string.Empty;

        /// <summary>
        /// Starts as an empty list but is replaced by whatever LoadOldSettings returns, so the code
        /// that reads it still checks for null.
        /// </summary>
        List<Extension> PreviousExtensions = new List<Extension>();

        #endregion
        /// <summary>
        /// InitializeComponent must run first: every page is created with GBox as its parent, and
        /// the page list builders hide and measure the menu labels.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            string appPath;
            // The AppPath value from the registry key returned by Utility locates the install
            // folder, and the INI file is read from its Bin subfolder.
            Microsoft.Win32.RegistryKey phoneSystemKey = Utility.CreatePhoneSystemRegKey();
            appPath = (string)phoneSystemKey.GetValue("AppPath");

            string phoneIni = System.IO.Path.Combine(System.IO.Path.Combine(appPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
            string ConfPort = GetKeyValue("ConfService", "ConfPort", phoneIni);
            // An empty value leaves the configuration server port unchanged. Otherwise StringToInt
            // converts it, giving int.MinValue for non-numeric text.
            if (ConfPort != string.Empty)
            {
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = StringToInt(ConfPort);
            }

            LanguagePage = new LanguageControl(GBox, this);

            // The local IP page is built only when there is more than one address to choose from.
            // With a single address, LocalIP falls back to that address directly.
            string[] ips = Utility.LocalIps;

            // With no earlier version, every page is built for a full configuration.
            if (Program.PreviousVersion == null)
            {
                ExtensionDigitsPage = new ExtensionDigitsControl(GBox, this);
                configOptionsPage = new ConfigurationOptions(GBox, this);

                if (ips.Length > 1)
                {
                    NetLocalIP = new NetworkSettingsLocalIP(GBox, this);
                }

                MailServerPage = new MailServerControl(GBox, this);
                AdminCredentialsPage = new AdminCredentialsControl(GBox, this);
                ExtensionsPage = new ExtensionsControl(GBox, this);
                OperatorExtensionPage = new OperatorExtensionControl(GBox, this);
                VoipGatewayPage = new VoipGatewayControl(GBox, this);
                VoipGatewaySettingsPage = new VoipGatewaySettingsControl(GBox, this);
                VoipGatewaySettings2Page = new VoipGateWaySettings2Control(GBox, this);
                VoipGateWaySettingsRuleControlPage = new VoipGateWaySettingsRuleControl(GBox, this);
            }
            else
            {

                // LoadOldSettings must run before the checks below, because they all read the
                // Previous fields it fills.
                LoadOldSettings();
                // The extension digits page is built only when the earlier install gave no digit
                // count.
                if (PreviousExtensionDigits == 0)
                {
                    ExtensionDigitsPage = new ExtensionDigitsControl(GBox, this);
                }

                if (ips.Length > 1)
                {
                    NetLocalIP = new NetworkSettingsLocalIP(GBox, this);
                }

                // A missing user name or password brings back the admin credentials page.
                // CreateUpgradePages uses the same condition to list it.
                if (string.IsNullOrEmpty(PreviousAdminUsername) || string.IsNullOrEmpty(PreviousAdminPassword))
                {
                    AdminCredentialsPage = new AdminCredentialsControl(GBox, this);
                }

                // The extensions page needs both no previous operator and no previous extensions,
                // while the operator page below needs only the first.
                if (PreviousOperator == null)
                {
                    if (PreviousExtensions == null || PreviousExtensions.Count == 0)
                    {
                        ExtensionsPage = new ExtensionsControl(GBox, this);
                    }
                }

                if (PreviousOperator == null)
                {
                    OperatorExtensionPage = new OperatorExtensionControl(GBox, this);
                }

                // These four VoIP pages are built in upgrade mode as well. The VoIP properties
                // therefore read from page instances even though CreateUpgradePages does not list
                // them as steps.
                VoipGatewayPage = new VoipGatewayControl(GBox, this);
                VoipGatewaySettingsPage = new VoipGatewaySettingsControl(GBox, this);
                VoipGatewaySettings2Page = new VoipGateWaySettings2Control(GBox, this);
                VoipGateWaySettingsRuleControlPage = new VoipGateWaySettingsRuleControl(GBox, this);
            }
            // Pages shared by both modes; they are always created and always listed as steps.
            NetPublicIP = new NetworkSettingsPubIP(GBox, this);
            CreateDatabasePage = new CreateDatabaseControl(GBox, this);
            RegistrationPage = new RegistrationControl(GBox, this);
            CongratulationsPage = new CongratulationsControl(GBox, this);

            if (Program.PreviousVersion == null)
            {
                CreateAllPages();
            }
            else
            {
                CreateUpgradePages();
            }

            // Pages are added to GBox only after TabLabelPairs is filled, because AddTabControls
            // walks that array.
            AddTabControls();
        }

        /// <summary>
        /// Builds the full step order for a fresh install. When an optional page was not built, its
        /// label is hidden and genFlowPanel is shortened by that label's height so the menu closes
        /// the gap. Example: with one local address and no SIP domain page, the height goes from
        /// 104 to 104 - 13 - 13 = 78 pixels.
        /// </summary>
        void CreateAllPages()
        {
            List<TabLabelPair> lst = new List<TabLabelPair>();
            lst.Add(new TabLabelPair(LanguagePage, LanguageLabel));

            // Starting height; each hidden label subtracts its own height from it.
            int height = genFlowPanel.Height;
            if (NetLocalIP != null)
            {
                lst.Add(new TabLabelPair(NetLocalIP, localIpLabel));
            }
            else
            {
                localIpLabel.Hide();
                height -= localIpLabel.Height;
            }

            lst.Add(new TabLabelPair(NetPublicIP, publicIpLabel));
            // Configuration options and extension digits are always created in fresh-install mode,
            // so they are listed unconditionally.
            lst.AddRange(new TabLabelPair[] {  
                                        new TabLabelPair(configOptionsPage, ConfigurationLabel),
                                        new TabLabelPair(ExtensionDigitsPage, ExtensionDigitLabel)});


            if (SipDomainPage != null)
            {
                lst.Add(new TabLabelPair(SipDomainPage, sipDomainLabel));
            }
            else
            {
                sipDomainLabel.Hide();
                height -= sipDomainLabel.Height;
            }

            // The panel is resized only when at least one label was hidden.
            if (height != genFlowPanel.Height)
            {
                genFlowPanel.Size = new Size(genFlowPanel.Width, height);
            }

            // The four VoIP pages share VoipGatewayLabel, so that label stays highlighted while
            // the user walks through them.
            lst.AddRange(new TabLabelPair[]{ 
                                        new TabLabelPair(MailServerPage, MailServerLabel),
                                        new TabLabelPair(AdminCredentialsPage, AdminCredentialsLabel),
                                        new TabLabelPair(ExtensionsPage, ExtensionLabel),
                                        new TabLabelPair(OperatorExtensionPage, OperatorLabel),
                                        new TabLabelPair(VoipGatewayPage, VoipGatewayLabel),
                                        new TabLabelPair(VoipGatewaySettingsPage, VoipGatewayLabel),
                                        new TabLabelPair(VoipGatewaySettings2Page, VoipGatewayLabel),
                                        new TabLabelPair(VoipGateWaySettingsRuleControlPage, VoipGatewayLabel),
                                        new TabLabelPair(CreateDatabasePage, SaveConfigLabel),
                                        new TabLabelPair(RegistrationPage, ActivationLabel),
                                        new TabLabelPair(CongratulationsPage, FinishLabel)});
            TabLabelPairs = lst.ToArray();
        }

        /// <summary>
        /// Builds the step order for an upgrade: language, the network pages, pages only for values
        /// LoadOldSettings could not recover, then the three closing pages. Each condition must
        /// match the constructor's condition for creating that page, because listing a page that
        /// stayed null would fail in AddTabControls.
        /// </summary>
        void CreateUpgradePages()
        {

            List<TabLabelPair> lst = new List<TabLabelPair>();
            lst.Add(new TabLabelPair(LanguagePage, LanguageLabel));

            int height = genFlowPanel.Height;
            if (NetLocalIP != null)
            {
                lst.Add(new TabLabelPair(NetLocalIP, localIpLabel));
            }
            else
            {
                localIpLabel.Hide();
                height -= localIpLabel.Height;
            }
            lst.Add(new TabLabelPair(NetPublicIP, publicIpLabel));

            if (PreviousExtensionDigits == 0)
            {
                lst.Add(new TabLabelPair(ExtensionDigitsPage, ExtensionDigitLabel));
            }

            // The SIP domain step needs an empty previous domain and a built page. In every other
            // case its label is hidden and the panel shrinks.
            if (string.IsNullOrEmpty(PreviousSipDomain) && SipDomainPage != null)
            {
                lst.Add(new TabLabelPair(SipDomainPage, sipDomainLabel));
            }
            else
            {
                sipDomainLabel.Hide();
                height -= sipDomainLabel.Height;
            }

            if (string.IsNullOrEmpty(PreviousAdminUsername) || string.IsNullOrEmpty(PreviousAdminPassword))
            {
                lst.Add(new TabLabelPair(AdminCredentialsPage, AdminCredentialsLabel));
            }

            // Same pair of checks as in the constructor: the extensions step appears only with no
            // previous operator and no previous extensions.
            if (PreviousOperator == null)
            {
                if (PreviousExtensions == null || PreviousExtensions.Count == 0)
                {
                    lst.Add(new TabLabelPair(ExtensionsPage, ExtensionLabel));
                }
            }

            if (PreviousOperator == null)
            {
                lst.Add(new TabLabelPair(OperatorExtensionPage, OperatorLabel));
            }

            // Create database, registration and finish close both step lists, so the last step is
            // always the finish page.
            lst.Add(new TabLabelPair(CreateDatabasePage, SaveConfigLabel));
            lst.Add(new TabLabelPair(RegistrationPage, ActivationLabel));
            lst.Add(new TabLabelPair(CongratulationsPage, FinishLabel));

            TabLabelPairs = lst.ToArray();

            if (height != genFlowPanel.Height)
            {
                genFlowPanel.Size = new Size(genFlowPanel.Width, height);
            }
        }

        /// <summary>
        /// Reads what an earlier install left behind. The database user and password come from
        /// Data\Http\functions\Data.ini, the SIP domain from the phone system INI in Bin, and the
        /// extension list, digit count and operator from DBCreator.
        /// </summary>
        void LoadOldSettings()
        {
            string iniPath = Program.GetInstallationPath();
            iniPath = System.IO.Path.Combine(iniPath, "Data");
            iniPath = System.IO.Path.Combine(iniPath, "Http");
            iniPath = System.IO.Path.Combine(iniPath, "functions");
            iniPath = System.IO.Path.Combine(iniPath, "Data.ini");

            PreviousAdminUsername = IniFile.GetKeyValue("General", "db_user", iniPath);
            PreviousAdminPassword = IniFile.GetKeyValue("General", "db_password", iniPath);

            iniPath = Program.GetInstallationPath();
            iniPath = System.IO.Path.Combine(iniPath, "Bin");
            iniPath = System.IO.Path.Combine(iniPath, "BRIVOLIAPhoneSystem.ini");

            PreviousSipDomain = IniFile.GetKeyValue("General", "sipDomain", iniPath);

            // The digit count and operator arrive as out parameters alongside the returned
            // extension list. A null PreviousOperator is what the constructor and
            // CreateUpgradePages treat as having no operator.
            PreviousExtensions = DBCreator.LoadPreviousExtensions(out PreviousExtensionDigits, out PreviousOperator);

        }

        /// <summary>
        /// Every page is added to GBox hidden. MainForm_Load then shows only the first one, and
        /// navigation toggles Visible after that.
        /// </summary>
        void AddTabControls()
        {
            foreach (TabLabelPair v in TabLabelPairs)
            {
                v.WizardControl.Visible = false;
                this.GBox.Controls.Add(v.WizardControl);
            }
        }

        /// <summary>
        /// Shows the first step with Back off, since there is nothing before it. Finish stays off
        /// until SetFinishedButtonState runs on the last step.
        /// </summary>
        void MainForm_Load(object sender, EventArgs e)
        {
            this.UpdateStrings();
            this.TabLabelPairs[0].WizardControl.Visible = true;
            this.BackButton.Enabled = false;

            this.FinishButton.Enabled = false;
        }

        /// <summary>
        /// The Next button always validates the page and runs its finalize step.
        /// </summary>
        void NextButton_Click(object sender, EventArgs e)
        {
            this.MoveNext(true);
        }

        public void MoveNext(bool validate)
        {
            this.MoveNext(validate, true);
        }

        /// <summary>
        /// Advances one step, or jumps ahead in restore mode. The validate flag runs the page's own
        /// check and the finalize flag runs its FinalizeNext; if either returns false, the user
        /// stays on the current page. After the move, reaching the last index switches the buttons
        /// to the finished state. This check also runs when the call starts on the last step.
        /// </summary>
        public void MoveNext(bool validate, bool finalize)
        {
            if (this.CurrentTabIndex < (this.TabLabelPairs.Length - 1))
            {
                // Validation comes before FinalizeNext, so a page is finalized only once its input
                // has passed its checks.
                WizardControl ctrl = this.TabLabelPairs[CurrentTabIndex].WizardControl;
                //validate the current wizard control
                if (validate && !ctrl.ValidatePage())
                {
                    return;
                }

                if (finalize && !ctrl.FinalizeNext())
                {
                    return;
                }

                // Kept because CurrentTabIndex may move several steps, and the page being left
                // must still be hidden and its label grayed.
                int oldIndex = CurrentTabIndex;

                //
                // Confirm that backup + restore option has been chosen
                // 
                if (!Program.WizardNewConfig && ctrl is ConfigurationOptions && (bool)AsyncOp(null, NeedsCred, LangDict.GetTranslation("msg.backup"), false))
                {
                    // In restore mode, when the user leaves the configuration options page and
                    // NeedsCred reports that the backup lacks credentials, the wizard jumps to the
                    // admin credentials page. If that page is not in the list, GetIndexFromType
                    // returns the next index.
                    CurrentTabIndex = GetIndexFromType(AdminCredentialsPage, CurrentTabIndex);
                }
                else
                {
                    //
                    // Here check the page we are leaving and if it's the ConfigurationOptionspage or the Admincredentials page
                    // and in restore mode then we have to skip the machine name / ip address validation 
                    // as well as some other fields such as the db etc
                    // 


                    if (!Program.WizardNewConfig)
                    {
                        // Otherwise, in restore mode, leaving configuration options or admin
                        // credentials skips every page in between and lands on create database.
                        if (ctrl is ConfigurationOptions || ctrl is AdminCredentialsControl)
                        {
                            CurrentTabIndex = GetIndexFromType(CreateDatabasePage, CurrentTabIndex);
                        }
                        else
                        {
                            this.CurrentTabIndex++;
                        }
                    }
                    else
                    {
                        this.CurrentTabIndex++;
                    }
                }
                // After any forward move there is a step behind, so Back is turned on.
                this.BackButton.Enabled = true;
                this.TabLabelPairs[oldIndex].WizardControl.Visible = false;
                // The old label is grayed before the new one is colored. When both steps share a
                // label, as the VoIP pages do, it therefore ends up highlighted.
                this.TabLabelPairs[oldIndex].Label.ForeColor = Color.Gray;
                this.TabLabelPairs[CurrentTabIndex].WizardControl.Visible = true;
                this.TabLabelPairs[CurrentTabIndex].WizardControl.SetFocus();
                this.TabLabelPairs[CurrentTabIndex].Label.ForeColor = Color.DarkBlue;
            }

            if (this.CurrentTabIndex >= (this.TabLabelPairs.Length - 1))
            {
                this.SetFinishedButtonState();
            }
        }

        /// <summary>
        /// Finds the first step whose page has the same runtime type as obj, comparing types rather
        /// than instances; obj must not be null. When no step matches, it returns currentTabIndex +
        /// 1. Example: with steps Language, PublicIP, ConfigurationOptions, ExtensionDigits,
        /// MailServer, AdminCredentials, passing AdminCredentialsPage returns 5.
        /// </summary>
        private int GetIndexFromType(object obj, int currentTabIndex)
        {
            for (int i = 0; i < TabLabelPairs.Length; i++)
            {
                if (TabLabelPairs[i].WizardControl.GetType() == obj.GetType())
                {
                    return i;
                }
            }

            return currentTabIndex + 1;
        }

        /// <summary>
        /// Decides whether the restore file needs admin credentials to be entered. It unpacks the
        /// first top-level XML entry of the zip at Program.restoreFilePath into the temp folder and
        /// looks for a parameter named WEBSERVERUSER: if found it returns false, if absent true.
        /// Any failure also returns true, so the user is asked for credentials. The return type is
        /// object because MoveNext passes it to AsyncOp and casts the result to bool.
        /// </summary>
        object NeedsCred()
        {
            try
            {
                ZipInputStream s = new ZipInputStream(File.OpenRead(Program.restoreFilePath));
                ZipEntry theEntry;
                string tmpDir = string.Empty;

                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Only top-level entries are considered, since names with a slash or backslash
                    // lie in subfolders. The inner test needs ".xml" after the first character:
                    // "settings.xml" gives index 8 and is taken.
                    if (!theEntry.Name.Contains(@"\") && !theEntry.Name.Contains("/"))
                        if (theEntry.Name.IndexOf(".xml") > 0)
                        {
                            Random ran = new Random();
                            // A random number is prefixed to the entry name, as in
                            // 123456settings.xml, to make a clash with an existing temp file
                            // unlikely.
                            tmpDir = Path.Combine(Path.GetTempPath(), ran.Next().ToString() + theEntry.Name);
                            // GetNextEntry has positioned the stream on this entry, so WriteFile
                            // copies only its bytes, and the loop stops at the first match.
                            WriteFile(ref s, tmpDir);
                            break;
                        }
                }

                // The zip is closed before the XML is loaded. When no entry matched, tmpDir is
                // still empty, Load throws, and the catch turns that into true.
                s.Close();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(tmpDir);
                // An absolute path from the root element PhoneSystem, so names elsewhere in the
                // document are not examined.
                XmlNodeList xnl = xmlDoc.SelectNodes("PhoneSystem/Parameters/Parameter/Name");

                foreach (XmlNode xn in xnl)
                {
                    if (xn.InnerText.Equals("WEBSERVERUSER"))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Extracts the same XML entry as NeedsCred and reads the text of the first element named
        /// version, in any letter case, returning its leading digit as a UInt16. It returns 0 when
        /// nothing is found or anything fails. Example: "10.5.2" becomes "1052", and 1052 / 10^3 =
        /// 1.052, which truncates to 1.
        /// </summary>
        object BackupVersion()
        {
            try
            {
                ZipInputStream s = new ZipInputStream(File.OpenRead(Program.restoreFilePath));
                ZipEntry theEntry;
                string tmpDir = string.Empty;

                while ((theEntry = s.GetNextEntry()) != null)
                {
                    if (!theEntry.Name.Contains(@"\") && !theEntry.Name.Contains("/"))
                        if (theEntry.Name.IndexOf(".xml") > 0)
                        {
                            Random ran = new Random();
                            tmpDir = Path.Combine(Path.GetTempPath(), ran.Next().ToString() + theEntry.Name);
                            WriteFile(ref s, tmpDir);
                            break;
                        }
                }

                s.Close();

                // Read as a forward-only stream, so the method can return as soon as it reaches
                // the version text.
                XmlTextReader reader = new XmlTextReader(File.OpenRead(tmpDir));
                reader.XmlResolver = null;
                while (reader.Read())
                {

                    if (reader.NodeType.Equals(XmlNodeType.Element))
                    {

                        if (reader.Name.ToLower().Equals("version"))
                        {
                            // Moves to the element's content; only a text node directly inside the
                            // element is used.
                            reader.Read();

                            if (reader.NodeType.Equals(XmlNodeType.Text))
                            {
                                string num = reader.Value[0] + reader.Value[2].ToString() + reader.Value[4].ToString();

                                // Removing the dots turns the dotted version into one run of
                                // digits.
                                num = reader.Value.Replace(".", string.Empty);
                                long Version;

                                // A long holds at most 19 digits, so longer runs are cut to their
                                // first 18 before parsing. A failed parse leaves Version at 0.
                                if (num.Length > 18)
                                    long.TryParse(num.Substring(0, 18), out Version);
                                else
                                    long.TryParse(num, out Version);

                                try
                                {
                                    // Dividing by 10 raised to one less than the digit count
                                    // leaves the leading digit plus a fraction, and the cast drops
                                    // the fraction. A value of 0 gives 0 / 10^0 = 0.
                                    return ((UInt16)(Version / Math.Pow(10, Version.ToString().Length - 1)));
                                }
                                catch
                                {
                                    // If the cast throws, the first character of the number's text
                                    // is parsed on its own instead.
                                    try
                                    {
                                        if (Version.ToString().Length > 0)
                                        {
                                            return UInt16.Parse(Version.ToString()[0].ToString());
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Copies the rest of the stream's current entry to filePath in 2048-byte chunks until Read
        /// returns 0. File.Create replaces any file already at that path, and the caller must have
        /// positioned s with GetNextEntry.
        /// </summary>
        void WriteFile(ref ZipInputStream s, string filePath)
        {
            try
            {
                FileStream sr = File.Create(filePath);

                int size = 2048; byte[] data = new byte[2048];
                while (true)
                {

                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                        sr.Write(data, 0, size);
                    else
                        break;
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On the last step only Finish is enabled, and it takes the focus.
        /// </summary>
        void SetFinishedButtonState()
        {
            this.NextButton.Enabled = false;
            this.FinishButton.Enabled = true;
            this.BackButton.Enabled = false;
            this.FinishButton.Focus();
        }

        /// <summary>
        /// Moves one step back, hiding the current page and graying its label before the previous
        /// step is shown. In restore mode, leaving admin credentials returns to configuration
        /// options, reversing the jump MoveNext made from there.
        /// </summary>
        void BackButton_Click(object sender, EventArgs e)
        {
            if (this.CurrentTabIndex > 0)
            {
                TabLabelPairs[CurrentTabIndex].WizardControl.Visible = false;
                TabLabelPairs[CurrentTabIndex].Label.ForeColor = Color.Gray;
                WizardControl ctrl = this.TabLabelPairs[CurrentTabIndex].WizardControl;

                if (!Program.WizardNewConfig && ctrl is AdminCredentialsControl)
                {
                    CurrentTabIndex = GetIndexFromType(configOptionsPage, CurrentTabIndex);
                }
                else
                {
                    this.CurrentTabIndex--;
                }

                TabLabelPairs[CurrentTabIndex].WizardControl.Visible = true;
                TabLabelPairs[CurrentTabIndex].Label.ForeColor = Color.DarkBlue;
                TabLabelPairs[CurrentTabIndex].WizardControl.SetFocus();
                this.NextButton.Enabled = true;
            }
            // On the first step there is nothing further back, so Back is turned off.
            if (this.CurrentTabIndex <= 0)
            {
                this.BackButton.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the management web page on localhost, whose port and path come from
        /// GlobalFcts.GetWebPath, and a getting-started page in the iexplore browser, then exits.
        /// _formClosed is set before each Application.Exit so that MainForm_FormClosing lets the
        /// window close without the exit question. If either process fails to start, the wizard
        /// still exits.
        /// </summary>
        void FinishButton_Click(object sender, EventArgs e)
        {
           // The AppStarting cursor shows while the browser windows are launched.
           this.Cursor = Cursors.AppStarting;
            try
            {

                Process.Start(String.Format("http://localhost:{0}", GenericUtilsNet.GlobalFcts.GetWebPath("management")));

                Process.Start("iexplore", "http://www.pbx-vendor.example/phone-system/getting-started.html");
            }
            catch
            {
                this._formClosed = true;
                Application.Exit();
            }
            try
            {
                this._formClosed = true;
                Application.Exit();
            }
            catch { }
            this._formClosed = true;

            Application.Exit();
        }

        /// <summary>
        /// Called with false, it turns off both Next and Back. Called with true, it restores what
        /// the current position allows: Next unless on the last step, and Back unless on the first
        /// step or on the registration or create database pages. Finish is not touched.
        /// </summary>
        public void EnableNextBack(bool enabled)
        {
            if (enabled == false)
            {
                this.NextButton.Enabled = enabled;
                this.BackButton.Enabled = enabled;
            }
            else
            {
                this.NextButton.Enabled = CurrentTabIndex < TabLabelPairs.Length - 1;
                this.BackButton.Enabled = CurrentTabIndex > 0
                    && !(TabLabelPairs[CurrentTabIndex].WizardControl is RegistrationControl)
                    && !(TabLabelPairs[CurrentTabIndex].WizardControl is CreateDatabaseControl);
            }
        }

        /// <summary>
        /// Uses the page value first, then the earlier install's count when known, else 3. Example:
        /// an upgrade that recovered 4 has no digits page and returns 4.
        /// </summary>
        public int ExtensionDigits
        {
            get
            {
                if (ExtensionDigitsPage != null)
                {
                    return ExtensionDigitsPage.ExtensionDigits;
                }

                if (PreviousExtensionDigits > 0)
                {
                    return PreviousExtensionDigits;
                }

                return 3;
            }
        }

        /// <summary>
        /// For a new configuration it returns the page's list, else the previous list, else an
        /// empty list. In restore mode it returns PreviousExtensions as stored, without
        /// substituting an empty list for null.
        /// </summary>
        public List<Extension> Extensions
        {
            get
            {
                if (Program.WizardNewConfig)
                {
                    if (ExtensionsPage != null)
                    {
                        return ExtensionsPage.Extensions;
                    }

                    if (PreviousExtensions != null)
                    {
                        return PreviousExtensions;
                    }

                    return new List<Extension>();
                }

                return PreviousExtensions;
            }
        }

        /// <summary>
        /// LanguagePage is created in both modes, so this getter never meets a null page.
        /// </summary>
        public string LanguageCode
        {
            get { return LanguagePage.LanguageCode; }
        }

        /// <summary>
        /// The chosen address is used only while a local IP page exists and has set one. Otherwise
        /// it returns the first address from Utility.LocalIps, or an empty string when there are
        /// none.
        /// </summary>
        public string LocalIP
        {
            get
            {
                if (this.NetLocalIP != null && _localIP != null)
                {
                    return _localIP;
                }


                string[] localIps = Utility.LocalIps;
                if (localIps.Length > 0)
                    return localIps[0];

                return string.Empty;
            }
            set
            {
                this._localIP = value;
            }
        }

        public string PublicIp
        {
            get
            {
                if(_pubIP == null)
                {
                    return String.Empty;
                }

                return _pubIP;
            }
            set
            {
                this._pubIP = value;
            }
        }
        /// <summary>
        /// Returns the local address, so the SIP domain server follows whatever LocalIP resolves
        /// to.
        /// </summary>
        public string SipDomainServer
        {
            get
            {

                return this.LocalIP;

            }
        }
        /// <summary>
        /// Mail settings come only from the page. In upgrade mode the page is not built, and these
        /// properties return empty values.
        /// </summary>
        public string SmtpServer
        {
            get
            {
                if (this.MailServerPage != null)
                {
                    return this.MailServerPage.SmtpServer;
                }

                return string.Empty;
            }
        }

        internal string SmtpPort
        {
            get
            {
                if (this.MailServerPage != null)
                {
                    return this.MailServerPage.SmtpPort;
                }

                // 25 is the standard SMTP port, used when there is no mail server page.
                return "25";
            }
        }

        public string EmailAddress
        {
            get
            {
                if (this.MailServerPage != null)
                {
                    return this.MailServerPage.EmailAddress;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the page value first, otherwise the previous user name when both previous
        /// credentials are non-null, else an empty string. AdminPassword follows the same order.
        /// </summary>
        public string AdminUsername
        {
            get
            {
                if (this.AdminCredentialsPage != null)
                {
                    return this.AdminCredentialsPage.Username;
                }

                if (PreviousAdminUsername != null && PreviousAdminPassword != null)
                {
                    return PreviousAdminUsername;
                }

                return string.Empty;
            }
        }

        public string AdminPassword
        {
            get
            {
                if (this.AdminCredentialsPage != null)
                {
                    return this.AdminCredentialsPage.Password;
                }

                if (PreviousAdminUsername != null && PreviousAdminPassword != null)
                {
                    return PreviousAdminPassword;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the page value, else the earlier install's operator, else an empty string.
        /// </summary>
        public string OperatorExtension
        {
            get
            {
                if (this.OperatorExtensionPage != null)
                {
                    return this.OperatorExtensionPage.Extension;
                }

                if (PreviousOperator != null)
                {
                    return PreviousOperator;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Voice mail comes from the operator page when it exists. PreviousVoiceMail starts as an
        /// empty string and is returned when the page is absent.
        /// </summary>
        public string VoiceMailExtension
        {
            get
            {
                if (this.OperatorExtensionPage != null)
                {
                    return this.OperatorExtensionPage.VoiceMail;
                }

                if (PreviousVoiceMail != null)
                {
                    return PreviousVoiceMail;
                }

                return string.Empty;
            }
        }

        #region VoIP Settings

        // VoIP Information

        public string VoIPProviderName
        {
            // Each VoIP property reads its own page getter and returns an empty string when that
            // page is absent.
            get
            {
                if (this.VoipGatewayPage != null)
                {
                    return this.VoipGatewayPage.GetVoIPProviderName;
                }

                if (PreviousVoIPProviderName != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPHostname
        {
            get
            {
                if (this.VoipGatewaySettingsPage != null)
                {
                    return this.VoipGatewaySettingsPage.GetVoIPHostname;
                }

                if (PreviousVoIPHostname != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }


        public string VoIPPortNumber
        {
            get
            {
                if (this.VoipGatewaySettingsPage != null)
                {
                    return this.VoipGatewaySettingsPage.GetVoIPPortNumber;
                }

                if (PreviousVoIPPortNumber != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPOutboundIP
        {
            get
            {
                if (this.VoipGatewaySettingsPage != null)
                {
                    return this.VoipGatewaySettingsPage.GetVoIPOutboundIP;
                }

                if (PreviousVoIPOutboundHostname != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPOutboundPort
        {
            get
            {
                if (this.VoipGatewaySettingsPage != null)
                {
                    return this.VoipGatewaySettingsPage.GetVoIPOutboundPort;
                }

                if (PreviousVoIPOunboundPortNumber != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPExternalNumber
        {
            get
            {
                if (this.VoipGatewaySettings2Page != null)
                {
                    return this.VoipGatewaySettings2Page.GetVoIPExternalNumber;
                }

                if (PreviousExternalNumber != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPAutID
        {
            get
            {
                if (this.VoipGatewaySettings2Page != null)
                {
                    return this.VoipGatewaySettings2Page.GetVoIPAuthID;
                }

                if (PreviousAuthID != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPAuthPassword
        {
            get
            {
                if (this.VoipGatewaySettings2Page != null)
                {
                    return this.VoipGatewaySettings2Page.GetVoIPAuthPassword;
                }

                if (PreviousAuthPassword != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPMaxSimCalls
        {
            get
            {
                if (this.VoipGatewaySettings2Page != null)
                {
                    return this.VoipGatewaySettings2Page.GetVoIPMaxSimCalls;
                }

                if (PreviousMaxSimCalls != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPRuleName
        {
            get
            {
                if (this.VoipGateWaySettingsRuleControlPage != null)
                {
                    return this.VoipGateWaySettingsRuleControlPage.GetVoIPRuleName;
                }

                if (PreviousRuleName != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPRulePrefix
        {
            get
            {
                if (this.VoipGateWaySettingsRuleControlPage != null)
                {
                    return this.VoipGateWaySettingsRuleControlPage.GetRulePrefix;
                }

                if (PreviousCallsToNumber != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPCallExtensions
        {
            get
            {
                if (this.VoipGateWaySettingsRuleControlPage != null)
                {
                    return this.VoipGateWaySettingsRuleControlPage.GetCallsExtensions;
                }

                if (PreviousCallsFrom != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public string VoIPCallLength
        {
            get
            {
                if (this.VoipGateWaySettingsRuleControlPage != null)
                {
                    return this.VoipGateWaySettingsRuleControlPage.GetCallLength;
                }

                if (PreviousCallsNumberLength != null)
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Forwards to the extensions page, which must exist. In an upgrade that recovered an
        /// operator or extensions, that page is not built.
        /// </summary>
        public void ClearExtensions()
        {
            ExtensionsPage.ClearExtensions();
        }

        /// <summary>
        /// Passing true enables all three buttons, and false disables them.
        /// </summary>
        void DisableControls(bool status)
        {
            BackButton.Enabled = status;
            NextButton.Enabled = status;
            FinishButton.Enabled = status;
        }

        /// <summary>
        /// Unless a deliberate exit set _formClosed, closing asks the user first, with No as the
        /// default button. Yes logs, sets the flag and calls Application.Exit, which closes the
        /// form again without a second question; No cancels the close.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (!_formClosed)
            {
                DialogResult result = MessageBox.Show(LangDict.GetTranslation("msg.exit"), Program.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result.Equals(DialogResult.Yes))
                {
                    Utility.Log("User Stopped welriRen.");
                    this._formClosed = true;
                    Application.Exit();
                }
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Asks the same question for the Cancel button; answering No leaves the wizard as it is.
        /// </summary>
        void ApplicationExit()
        {

            DialogResult result = MessageBox.Show(LangDict.GetTranslation("msg.exit"), Program.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result.Equals(DialogResult.Yes))
            {
                this._formClosed = true;
                Application.Exit();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            ApplicationExit();
        }


        /// <summary>
        /// Disposes the designer container, which owns the two tooltips.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel ButtomPanel;
        private System.Windows.Forms.Button HelpBtn;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Button FinishButton;
        private System.Windows.Forms.Panel MenuPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolInfo;
        private System.Windows.Forms.ToolTip toolTip1;

        //New Controls
        private System.Windows.Forms.GroupBox GBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label SettingsLabel;
        /// <summary>
        /// Holds the general settings labels. Its Height is what the page list builders shrink when
        /// a label is hidden.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel genFlowPanel;
        private System.Windows.Forms.Label LanguageLabel;
        private System.Windows.Forms.Label ConfigurationLabel;
        private System.Windows.Forms.Label ExtensionDigitLabel;
        private System.Windows.Forms.Label sipDomainLabel;
        private System.Windows.Forms.Label MailServerLabel;
        private System.Windows.Forms.Label AdminCredentialsLabel;
        private System.Windows.Forms.Label PhoneSettingsLabel;
        private System.Windows.Forms.FlowLayoutPanel phoneFlowPanel;
        private System.Windows.Forms.Label ExtensionLabel;
        private System.Windows.Forms.Label OperatorLabel;
        private System.Windows.Forms.Label VoipGatewayLabel;
        private System.Windows.Forms.Label FinalizeLabel;
        private System.Windows.Forms.FlowLayoutPanel finalizeFlowPanel;
        private System.Windows.Forms.Label SaveConfigLabel;
        private System.Windows.Forms.Label ActivationLabel;
        private System.Windows.Forms.Label FinishLabel;

        private System.Windows.Forms.Label localIpLabel;
        private System.Windows.Forms.Label publicIpLabel;

        /// <summary>
        /// Builds the designer layout. Eight 13-pixel labels stack in genFlowPanel, giving its
        /// 104-pixel height. GBox is the area every wizard page is added to, and NextButton is the
        /// form's AcceptButton, so pressing Enter triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ButtomPanel = new System.Windows.Forms.Panel();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.FinishButton = new System.Windows.Forms.Button();
            this.MenuPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.SettingsLabel = new System.Windows.Forms.Label();
            this.genFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.LanguageLabel = new System.Windows.Forms.Label();
            this.localIpLabel = new System.Windows.Forms.Label();
            this.publicIpLabel = new System.Windows.Forms.Label();
            this.ConfigurationLabel = new System.Windows.Forms.Label();
            this.ExtensionDigitLabel = new System.Windows.Forms.Label();
            this.sipDomainLabel = new System.Windows.Forms.Label();
            this.MailServerLabel = new System.Windows.Forms.Label();
            this.AdminCredentialsLabel = new System.Windows.Forms.Label();
            this.PhoneSettingsLabel = new System.Windows.Forms.Label();
            this.phoneFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ExtensionLabel = new System.Windows.Forms.Label();
            this.OperatorLabel = new System.Windows.Forms.Label();
            this.VoipGatewayLabel = new System.Windows.Forms.Label();
            this.FinalizeLabel = new System.Windows.Forms.Label();
            this.finalizeFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SaveConfigLabel = new System.Windows.Forms.Label();
            this.ActivationLabel = new System.Windows.Forms.Label();
            this.FinishLabel = new System.Windows.Forms.Label();
            this.toolInfo = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GBox = new System.Windows.Forms.GroupBox();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ButtomPanel.SuspendLayout();
            this.MenuPanel.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.genFlowPanel.SuspendLayout();
            this.phoneFlowPanel.SuspendLayout();
            this.finalizeFlowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.pictureBox1);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(634, 64);
            this.TopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(632, 62);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Click here to visit BRIVOLIA Web Site.");
            // 
            // ButtomPanel
            // 
            this.ButtomPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ButtomPanel.Controls.Add(this.HelpBtn);
            this.ButtomPanel.Controls.Add(this.BackButton);
            this.ButtomPanel.Controls.Add(this.NextButton);
            this.ButtomPanel.Controls.Add(this.FinishButton);
            this.ButtomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtomPanel.Location = new System.Drawing.Point(0, 438);
            this.ButtomPanel.Name = "ButtomPanel";
            this.ButtomPanel.Size = new System.Drawing.Size(634, 42);
            this.ButtomPanel.TabIndex = 1;
            // 
            // HelpBtn
            // 
            this.HelpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.HelpBtn.Enabled = false;
            this.HelpBtn.Location = new System.Drawing.Point(12, 9);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(69, 23);
            this.HelpBtn.TabIndex = 0;
            this.HelpBtn.Tag = "helpbtn";
            this.HelpBtn.Text = "&Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Visible = false;
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(408, 9);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(69, 23);
            this.BackButton.TabIndex = 0;
            this.BackButton.Tag = "backbtn";
            this.BackButton.Text = "< &Back";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NextButton.Location = new System.Drawing.Point(483, 9);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(69, 23);
            this.NextButton.TabIndex = 0;
            this.NextButton.Tag = "nextbtn";
            this.NextButton.Text = "&Next >";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // FinishButton
            // 
            this.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FinishButton.Location = new System.Drawing.Point(558, 9);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(69, 23);
            this.FinishButton.TabIndex = 0;
            this.FinishButton.Tag = "finishbtn";
            this.FinishButton.Text = "&Finish";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // MenuPanel
            // 
            this.MenuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.MenuPanel.Controls.Add(this.flowLayoutPanel5);
            this.MenuPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.MenuPanel.Location = new System.Drawing.Point(0, 64);
            this.MenuPanel.Name = "MenuPanel";
            this.MenuPanel.Size = new System.Drawing.Size(201, 374);
            this.MenuPanel.TabIndex = 1;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel5.Controls.Add(this.SettingsLabel);
            this.flowLayoutPanel5.Controls.Add(this.genFlowPanel);
            this.flowLayoutPanel5.Controls.Add(this.PhoneSettingsLabel);
            this.flowLayoutPanel5.Controls.Add(this.phoneFlowPanel);
            this.flowLayoutPanel5.Controls.Add(this.FinalizeLabel);
            this.flowLayoutPanel5.Controls.Add(this.finalizeFlowPanel);
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 18);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(195, 362);
            this.flowLayoutPanel5.TabIndex = 4;
            // 
            // SettingsLabel
            // 
            this.SettingsLabel.AutoSize = true;
            this.SettingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettingsLabel.Location = new System.Drawing.Point(3, 0);
            this.SettingsLabel.Name = "SettingsLabel";
            this.SettingsLabel.Size = new System.Drawing.Size(101, 13);
            this.SettingsLabel.TabIndex = 16;
            this.SettingsLabel.Tag = "label.generalsettings";
            this.SettingsLabel.Text = "General Settings";
            // 
            // genFlowPanel
            // 
            this.genFlowPanel.AutoSize = true;
            this.genFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.genFlowPanel.Controls.Add(this.LanguageLabel);
            this.genFlowPanel.Controls.Add(this.localIpLabel);
            this.genFlowPanel.Controls.Add(this.publicIpLabel);
            this.genFlowPanel.Controls.Add(this.ConfigurationLabel);
            this.genFlowPanel.Controls.Add(this.ExtensionDigitLabel);
            this.genFlowPanel.Controls.Add(this.sipDomainLabel);
            this.genFlowPanel.Controls.Add(this.MailServerLabel);
            this.genFlowPanel.Controls.Add(this.AdminCredentialsLabel);
            this.genFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.genFlowPanel.Location = new System.Drawing.Point(15, 19);
            this.genFlowPanel.Margin = new System.Windows.Forms.Padding(15, 6, 3, 3);
            this.genFlowPanel.Name = "genFlowPanel";
            this.genFlowPanel.Size = new System.Drawing.Size(121, 104);
            this.genFlowPanel.TabIndex = 0;
            // 
            // LanguageLabel
            // 
            this.LanguageLabel.AutoSize = true;
            this.LanguageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LanguageLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.LanguageLabel.Location = new System.Drawing.Point(3, 0);
            this.LanguageLabel.Name = "LanguageLabel";
            this.LanguageLabel.Size = new System.Drawing.Size(63, 13);
            this.LanguageLabel.TabIndex = 17;
            this.LanguageLabel.Tag = "label.language";
            this.LanguageLabel.Text = "Language";
            // 
            // localIpLabel
            // 
            this.localIpLabel.AutoSize = true;
            this.localIpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.localIpLabel.ForeColor = System.Drawing.Color.Gray;
            this.localIpLabel.Location = new System.Drawing.Point(3, 13);
            this.localIpLabel.Name = "localIpLabel";
            this.localIpLabel.Size = new System.Drawing.Size(54, 13);
            this.localIpLabel.TabIndex = 20;
            this.localIpLabel.Tag = "label.localip";
            this.localIpLabel.Text = "Local IP";
            // 
            // publicIpLabel
            // 
            this.publicIpLabel.AutoSize = true;
            this.publicIpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.publicIpLabel.ForeColor = System.Drawing.Color.Gray;
            this.publicIpLabel.Location = new System.Drawing.Point(3, 26);
            this.publicIpLabel.Name = "publicIpLabel";
            this.publicIpLabel.Size = new System.Drawing.Size(58, 13);
            this.publicIpLabel.TabIndex = 21;
            this.publicIpLabel.Tag = "label.publicip";
            this.publicIpLabel.Text = "Public IP";
            // 
            // ConfigurationLabel
            // 
            this.ConfigurationLabel.AutoSize = true;
            this.ConfigurationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfigurationLabel.ForeColor = System.Drawing.Color.Gray;
            this.ConfigurationLabel.Location = new System.Drawing.Point(3, 39);
            this.ConfigurationLabel.Name = "ConfigurationLabel";
            this.ConfigurationLabel.Size = new System.Drawing.Size(53, 13);
            this.ConfigurationLabel.TabIndex = 30;
            this.ConfigurationLabel.Tag = "label.ConfigurationLabel";
            this.ConfigurationLabel.Text = "Settings";
            // 
            // ExtensionDigitLabel
            // 
            this.ExtensionDigitLabel.AutoSize = true;
            this.ExtensionDigitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExtensionDigitLabel.ForeColor = System.Drawing.Color.Gray;
            this.ExtensionDigitLabel.Location = new System.Drawing.Point(3, 52);
            this.ExtensionDigitLabel.Name = "ExtensionDigitLabel";
            this.ExtensionDigitLabel.Size = new System.Drawing.Size(98, 13);
            this.ExtensionDigitLabel.TabIndex = 18;
            this.ExtensionDigitLabel.Tag = "label.extensiondigits";
            this.ExtensionDigitLabel.Text = "Extension Digits";
            // 
            // sipDomainLabel
            // 
            this.sipDomainLabel.AutoSize = true;
            this.sipDomainLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sipDomainLabel.ForeColor = System.Drawing.Color.Gray;
            this.sipDomainLabel.Location = new System.Drawing.Point(3, 65);
            this.sipDomainLabel.Name = "sipDomainLabel";
            this.sipDomainLabel.Size = new System.Drawing.Size(73, 13);
            this.sipDomainLabel.TabIndex = 19;
            this.sipDomainLabel.Tag = "label.sipdomain";
            this.sipDomainLabel.Text = "SIP Domain";
            // 
            // MailServerLabel
            // 
            this.MailServerLabel.AutoSize = true;
            this.MailServerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MailServerLabel.ForeColor = System.Drawing.Color.Gray;
            this.MailServerLabel.Location = new System.Drawing.Point(3, 78);
            this.MailServerLabel.Name = "MailServerLabel";
            this.MailServerLabel.Size = new System.Drawing.Size(71, 13);
            this.MailServerLabel.TabIndex = 20;
            this.MailServerLabel.Tag = "label.mailserver";
            this.MailServerLabel.Text = "Mail Server";
            // 
            // AdminCredentialsLabel
            // 
            this.AdminCredentialsLabel.AutoSize = true;
            this.AdminCredentialsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AdminCredentialsLabel.ForeColor = System.Drawing.Color.Gray;
            this.AdminCredentialsLabel.Location = new System.Drawing.Point(3, 91);
            this.AdminCredentialsLabel.Name = "AdminCredentialsLabel";
            this.AdminCredentialsLabel.Size = new System.Drawing.Size(115, 13);
            this.AdminCredentialsLabel.TabIndex = 21;
            this.AdminCredentialsLabel.Tag = "label.adminlogin";
            this.AdminCredentialsLabel.Text = "Administrator Login";
            // 
            // PhoneSettingsLabel
            // 
            this.PhoneSettingsLabel.AutoSize = true;
            this.PhoneSettingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PhoneSettingsLabel.Location = new System.Drawing.Point(3, 126);
            this.PhoneSettingsLabel.Name = "PhoneSettingsLabel";
            this.PhoneSettingsLabel.Size = new System.Drawing.Size(93, 13);
            this.PhoneSettingsLabel.TabIndex = 22;
            this.PhoneSettingsLabel.Tag = "label.phonesettings";
            this.PhoneSettingsLabel.Text = "Phone Settings";
            // 
            // phoneFlowPanel
            // 
            this.phoneFlowPanel.AutoSize = true;
            this.phoneFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.phoneFlowPanel.Controls.Add(this.ExtensionLabel);
            this.phoneFlowPanel.Controls.Add(this.OperatorLabel);
            this.phoneFlowPanel.Controls.Add(this.VoipGatewayLabel);
            this.phoneFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.phoneFlowPanel.Location = new System.Drawing.Point(15, 145);
            this.phoneFlowPanel.Margin = new System.Windows.Forms.Padding(15, 6, 3, 3);
            this.phoneFlowPanel.Name = "phoneFlowPanel";
            this.phoneFlowPanel.Size = new System.Drawing.Size(127, 39);
            this.phoneFlowPanel.TabIndex = 2;
            // 
            // ExtensionLabel
            // 
            this.ExtensionLabel.AutoSize = true;
            this.ExtensionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExtensionLabel.ForeColor = System.Drawing.Color.Gray;
            this.ExtensionLabel.Location = new System.Drawing.Point(3, 0);
            this.ExtensionLabel.Name = "ExtensionLabel";
            this.ExtensionLabel.Size = new System.Drawing.Size(68, 13);
            this.ExtensionLabel.TabIndex = 23;
            this.ExtensionLabel.Tag = "label.extensions";
            this.ExtensionLabel.Text = "Extensions";
            // 
            // OperatorLabel
            // 
            this.OperatorLabel.AutoSize = true;
            this.OperatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OperatorLabel.ForeColor = System.Drawing.Color.Gray;
            this.OperatorLabel.Location = new System.Drawing.Point(3, 13);
            this.OperatorLabel.Name = "OperatorLabel";
            this.OperatorLabel.Size = new System.Drawing.Size(121, 13);
            this.OperatorLabel.TabIndex = 24;
            this.OperatorLabel.Tag = "label.operatorextensions";
            this.OperatorLabel.Text = "Operator Extensions";
            // 
            // VoipGatewayLabel
            // 
            this.VoipGatewayLabel.AutoSize = true;
            this.VoipGatewayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoipGatewayLabel.ForeColor = System.Drawing.Color.Gray;
            this.VoipGatewayLabel.Location = new System.Drawing.Point(3, 26);
            this.VoipGatewayLabel.Name = "VoipGatewayLabel";
            this.VoipGatewayLabel.Size = new System.Drawing.Size(87, 13);
            this.VoipGatewayLabel.TabIndex = 25;
            this.VoipGatewayLabel.Tag = "label.voipgateway";
            this.VoipGatewayLabel.Text = "VoIP Gateway";
            // 
            // FinalizeLabel
            // 
            this.FinalizeLabel.AutoSize = true;
            this.FinalizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FinalizeLabel.Location = new System.Drawing.Point(3, 187);
            this.FinalizeLabel.Name = "FinalizeLabel";
            this.FinalizeLabel.Size = new System.Drawing.Size(50, 13);
            this.FinalizeLabel.TabIndex = 26;
            this.FinalizeLabel.Tag = "label.finalize";
            this.FinalizeLabel.Text = "Finalize";
            // 
            // finalizeFlowPanel
            // 
            this.finalizeFlowPanel.AutoSize = true;
            this.finalizeFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.finalizeFlowPanel.Controls.Add(this.SaveConfigLabel);
            this.finalizeFlowPanel.Controls.Add(this.ActivationLabel);
            this.finalizeFlowPanel.Controls.Add(this.FinishLabel);
            this.finalizeFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.finalizeFlowPanel.Location = new System.Drawing.Point(15, 206);
            this.finalizeFlowPanel.Margin = new System.Windows.Forms.Padding(15, 6, 3, 3);
            this.finalizeFlowPanel.Name = "finalizeFlowPanel";
            this.finalizeFlowPanel.Size = new System.Drawing.Size(121, 39);
            this.finalizeFlowPanel.TabIndex = 3;
            // 
            // SaveConfigLabel
            // 
            this.SaveConfigLabel.AutoSize = true;
            this.SaveConfigLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveConfigLabel.ForeColor = System.Drawing.Color.Gray;
            this.SaveConfigLabel.Location = new System.Drawing.Point(3, 0);
            this.SaveConfigLabel.Name = "SaveConfigLabel";
            this.SaveConfigLabel.Size = new System.Drawing.Size(115, 13);
            this.SaveConfigLabel.TabIndex = 27;
            this.SaveConfigLabel.Tag = "label.saveconfiguration";
            this.SaveConfigLabel.Text = "Save Configuration";
            // 
            // ActivationLabel
            // 
            this.ActivationLabel.AutoSize = true;
            this.ActivationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivationLabel.ForeColor = System.Drawing.Color.Gray;
            this.ActivationLabel.Location = new System.Drawing.Point(3, 13);
            this.ActivationLabel.Name = "ActivationLabel";
            this.ActivationLabel.Size = new System.Drawing.Size(75, 13);
            this.ActivationLabel.TabIndex = 28;
            this.ActivationLabel.Tag = "label.registration";
            this.ActivationLabel.Text = "Registration";
            // 
            // FinishLabel
            // 
            this.FinishLabel.AutoSize = true;
            this.FinishLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FinishLabel.ForeColor = System.Drawing.Color.Gray;
            this.FinishLabel.Location = new System.Drawing.Point(3, 26);
            this.FinishLabel.Name = "FinishLabel";
            this.FinishLabel.Size = new System.Drawing.Size(50, 13);
            this.FinishLabel.TabIndex = 29;
            this.FinishLabel.Tag = "label.finalize";
            this.FinishLabel.Text = "Finalize";
            // 
            // toolInfo
            // 
            this.toolInfo.ForeColor = System.Drawing.Color.Blue;
            this.toolInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolInfo.ToolTipTitle = "BRIVOLIA User Settings Wizard";
            // 
            // GBox
            // 
            this.GBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GBox.Location = new System.Drawing.Point(204, 69);
            this.GBox.Name = "GBox";
            this.GBox.Size = new System.Drawing.Size(424, 362);
            this.GBox.TabIndex = 2;
            this.GBox.TabStop = false;
            // 
            // MainForm
            // 
            this.AcceptButton = this.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(634, 480);
            this.Controls.Add(this.GBox);
            this.Controls.Add(this.MenuPanel);
            this.Controls.Add(this.ButtomPanel);
            this.Controls.Add(this.TopPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to BRIVOLIA User Settings Wizard";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ButtomPanel.ResumeLayout(false);
            this.MenuPanel.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.genFlowPanel.ResumeLayout(false);
            this.genFlowPanel.PerformLayout();
            this.phoneFlowPanel.ResumeLayout(false);
            this.phoneFlowPanel.PerformLayout();
            this.finalizeFlowPanel.ResumeLayout(false);
            this.finalizeFlowPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
