/*
 * Builds an advanced-settings page for the phone system, filling its controls from the
 * configuration root, one tenant's conference extensions and two INI files. The constructor lays
 * out the controls, fills the country list from an embedded XML resource and places a blacklist
 * form in its own tab. OnLoad then reads each setting into its control and often stores the source
 * Parameter in that control's Tag, which gives later code the object that backs each field. In the
 * free version, several groups are disabled rather than hidden. Apply and OK both call
 * SaveSettings, and OK or Cancel leave the page through GoHome.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Reflection;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;

using WebGuiInterface.Base_Controls;
using WebGuiInterface.System_Prompts;
using WebGuiInterface.user_controls;

namespace WebGuiInterface
{
    public partial class AdvancedOptions : BaseControl
    {
        /// <summary>
        /// Position of the tenant in root.GetTenants(). OnLoad reads it without a range check, so a
        /// bad index throws inside its try block and ends as an error message box.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// Tenant field. OnLoad works with a local of the same name and does not assign this field.
        /// </summary>
        private SOLLAVEX.Configuration.Tenant _saveTenant;
        /// <summary>
        /// Stored country-name parameter, kept from OnLoad for later use. It is null when the
        /// configuration has no such parameter, and the country match in OnLoad treats that case
        /// separately.
        /// </summary>
        private SOLLAVEX.Configuration.Parameter _countryName;
        /// <summary>
        /// Bit flags packed into the CDREnable parameter value, one per call-recording check box. A
        /// value of 5 has bits 0x01 and 0x04 set, so OnLoad ticks the single and socket boxes and
        /// clears the others.
        /// </summary>
        private byte _CDRSingle = 0x01;
        private byte _CDRPerCall = 0x02;
        private byte _CDRSok = 0x04;
        private byte _CDRPassive = 0x08;
        private byte _CDRPlugin = 0x10;

        /// <summary>
        /// Accepts any run of asterisks and digits in any order, such as "*12", "**5*3" or "0", and
        /// also the empty string. A letter, space or hash makes the match fail.
        /// </summary>
        private Regex dialCodesRegex = new Regex(@"^((\**)([0-9]*))*$");

        /// <summary>
        /// Snapshot of the grid rows taken at the end of OnLoad. It includes only rows whose first
        /// cell has a value, so a blank trailing row is left out.
        /// </summary>
        private List<System.Windows.Forms.DataGridViewRow> _parametersRowsList;
        private BlacklistIPForm _blackList;
        private MusicOnHoldList _chooseFileDlg;
        private RecordPromptDlg _recordPrompt;
        private SelectRecordExt _playMediaPrompt;
        /// <summary>
        /// Designer X position of the music-on-hold info icon, captured in the constructor. OnLoad
        /// may later move that icon into the delete button's slot.
        /// </summary>
        private int _iButtonX;

        /// <summary>
        /// Designer-created controls follow. OnLoad puts a Parameter object into the Tag of many of
        /// them, and a raw loaded value into the Tag of a few.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage2;
        private TabPage tabPage5;
        private GroupBox exchangeGroupBox;
        private CheckBox useExchangeCheckBox;
        private Label label1;
        private Label exchangePortLabel;
        private TextBox exchangePortTextBox;
        private TextBox exchageHostTextBox;
        private Label exchangeHostLabel;
        private Label label4;
        private GroupBox dialCodesGroupBox;
        private TextBox paggingTextBox;
        private Label setExtAvailLabel;
        private Label billCodeLabel;
        private TextBox billCodeTextBox;
        private TextBox setExtAvailTextBox;
        private Label paggingLabel;
        private Label setExtAwayLabel;
        private TextBox setExtAwayTextBox;
        private Label logOutExtLabel;
        private Label logInQueueLabel;
        private TextBox logInQueueTextBox;
        private TextBox pickUpCallTextBox;
        private Label pickupCallLabel;
        private Label conToVoiceMLabel;
        private TextBox conToVoiceMTextBox;
        private TextBox unparckTextBox;
        private Label unparckLabel;
        private Label parkCallLabel;
        private TextBox parkCallTextBox;
        private Label label13;
        private GroupBox groupBox3;
        private Label areaCodeLabel;
        private ComboBox countryComboBox;
        private TextBox areaCodeTextBox;
        private Label label8;
        private TextBox addPrefixTextBox;
        private Label label9;
        private Label addPrefixLabel;
        private Label label26;
        private CheckBox sameCountryCheckBox;
        private Label label38;
        private CheckBox sameAreaCodeCheckBox;
        private GroupBox groupBox6;
        private CheckBox allowCallsCheckBox;
        private TextBox sipDomainTextBox;
        private Label sipDomainLabel;
        private Label label11;
        private Label label12;
        private GroupBox groupBox7;
        private RadioButton verboseLogRadioButton;
        private RadioButton mediumLogRadioButton;
        private RadioButton lowLogRadioButton;
        private Label label14;
        private GroupBox conferenceGroupBox;
        private TextBox simConfAllowTextBox;
        private Label simConfAllowLabel;
        private Label confExtLabel;
        private TextBox confExtTextBox;
        private Label label18;
        private Button applyButon;
        private Button cancelButton;
        private Button okButton;
        private Label label35;
        private PictureBox pictureBox3;
        private PictureBox CountryCodeIButton;
        private PictureBox RemoveIButton;
        private PictureBox AreaCodeIButton;
        private PictureBox RemoveAreaIButton;
        private PictureBox AddPrefixIButton;
        private PictureBox AllowCallsIButton;
        private PictureBox LocalSIPIButton;
        private PictureBox LogLowIButton;
        private PictureBox LogMedIButton;
        private PictureBox LogVerbIButton;
        private PictureBox ExSIPIButton;
        private PictureBox ExHostnameIButton;
        private PictureBox ExVoiceMailIButton;
        private PictureBox ConfExtensionIButton;
        private PictureBox ConfAllowedIButton;
        private Panel buttonsPanel;
        private ToolTip toolTip1;
        private PictureBox pictureBox11;
        private PictureBox pictureBox10;
        private PictureBox pictureBox9;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        private PictureBox pictureBox6;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private TabPage tabPage6;
        private GroupBox groupBox5;
        private PictureBox InterfaceIButton;
        private Label label37;
        private ComboBox interfaceComboBox;
        private TextBox certificateTextBox;
        private Label keyLabel;
        private Label certLabel;
        private TextBox keyTextBox;
        private Button delCertButton;
        private Button saveCertButton;
        private Label label6;
        private Label natPrefixLabel;
        private TextBox natPrefixTextBox;
        private PictureBox pictureBox13;
        private TextBox intPrefixTextBox;
        private Label intPrefixLabel;
        private PictureBox pictureBox12;
        private TextBox logOutExtTextBox;
        private TabPage tabPage7;
        private DataGridView prmDataGridView;
        private DataGridViewTextBoxColumn prmName;
        private DataGridViewTextBoxColumn prmDesc;
        private DataGridViewTextBoxColumn prmValue;
        private DataGridViewTextBoxColumn object_4698f746_9c8a_497c_a973_0a3453d7033e;
        private Label label15;
        private TabPage tabPage8;
        private GroupBox callDataRecordingGroupBox;
        private PictureBox pictureBox17;
        private PictureBox pictureBox19;
        private Label label33;
        private CheckBox cdrSingleCheckBox;
        private Label label36;
        private CheckBox cdrPerCallCheckBox;
        private CheckBox cdrSocketCheckBox;
        private Label label25;
        private PictureBox pictureBox14;
        private Label label17;
        private TextBox callHistIntTextBox;
        private Label callHistIntLabel;
        private PictureBox pictureBox15;
        private LinkLabel exchangeServerLinkLabel;
        private LinkLabel sipDnsLinkLabel;
        private TextBox filterTextBox;
        private Label filterLabel;
        private Button searchButton;
        private Panel panel2;
        private Label pinLabel;
        private TextBox pinTextBox;
        private PictureBox PinIButton;
        private Button showPassButton;
        private TextBox outOfficeCodeTextBox;
        private Label outOfficeCodeLabel;
        private PictureBox OutOfficeIButton;
        private CheckBox pinCheckBox;
        private Panel pinPanel;
        private Label pinConferenceLabel;
        private PictureBox enablePinIButton;
        private PictureBox cdrpluginIButton;
        private Label cdrPluginLabel;
        private CheckBox cdrPluginCheckBox;
        private PictureBox cdrpassiveIButton;
        private Label cdrPassiveLabel;
        private CheckBox cdrPasiveCheckBox;
        private TabPage antihackingTabPage;
        private Label hlpLabel;
        private TextBox failAuthTextBox;
        private TextBox securityAmberTextBox;
        private TextBox securityGreenTextBox;
        private TextBox blackListTextBox;
        private GroupBox failAuthGroupBox;
        private GroupBox blackLstGroupBox;
        private Label valBlkLabel;
        private Label valAuthLabel;
        private GroupBox greenGroupBox;
        private Label valGreenLabel;
        private GroupBox amberGroupBox;
        private Label valAmberLabel;
        private GroupBox redGroupBox;
        private Label valredLabel;
        private TextBox securityRedTextBox;
        private Label redHlpLabel;
        private Label label10;
        private Label label27;
        private Label label28;
        private Label label29;
        private PictureBox keepBackupIButton;
        private CheckBox keepBackupCheckBox;
        private TabPage blackListTabPage;
        private Label profileStatusLabel;
        private TextBox profileStatusTextBox;
        private PictureBox profStatusIButton;
        private GroupBox chalengeReqGroupBox;
        private Label chalengeHlpLabel;
        private Label chalengeTxtLabel;
        private TextBox chalengeReqFailTextBox;
        private Panel promptPanel;
        private PictureBox recordButton;
        private PictureBox playButton;
        private TextBox musicOnHoldTextBox;
        private PictureBox musicOnHoldIButton;
        private Button browseButton;
        private Label musicOnHoldLabel;
        private PictureBox deleteMohButton;


        /// <summary>
        /// tabIndx is optional, and only its first element is used, as the tab to open on. With no
        /// extra arguments, the tab control keeps its designer selection.
        /// </summary>
        public AdvancedOptions(int tenantIndex, params int[] tabIndx)
        {
            InitializeComponent();
            _iButtonX = musicOnHoldIButton.Location.X;
            _tenantIndex = tenantIndex;
            
            if(tabIndx.Length > 0)
                tabControl.SelectedIndex = tabIndx[0];

            // Index 0 is a placeholder whose value is the empty string. It stays selected when no
            // stored country code matches a real entry.
            countryComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("adv.adv.gr1.selectcountry"), string.Empty));
            countryComboBox.SelectedIndex = 0;
            XmlDocument applActionXMLdoc = new XmlDocument();
            // The country list comes from an XML resource embedded in this assembly under the
            // given manifest name. Renaming or moving that resource breaks construction of the
            // page.
            applActionXMLdoc.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("WebGuiInterface.Utilities.CountryCodes.xml"));
            XmlNodeList actions = applActionXMLdoc.DocumentElement.SelectNodes("Country");
            // Only Country nodes that have at least one attribute are added. The display text is
            // the node's inner text and the value is its first attribute, whatever that attribute
            // is named.
            foreach (XmlNode pNode in actions)
            {
                if (pNode.Attributes != null && pNode.Attributes.Count > 0)
                    countryComboBox.Items.Add(new GenericComboItem(pNode.InnerText, pNode.Attributes[0].Value));
            }

            // The blacklist editor is a separate control, filled to the size of its tab page and
            // not loaded by this class.
            _blackList = new BlacklistIPForm();
            _blackList.Dock = DockStyle.Fill;
            blackListTabPage.Controls.Add(_blackList);
            // The page's Tag holds the tooltip component.
            this.Tag = toolTip1;
            // The value column takes up the remaining grid width, so long parameter values get the
            // most room.
            prmValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Each link label gets a client-side "open" action whose argument is a translated
            // string, so the target can differ by language.
            exchangeServerLinkLabel.RegisterClientAction("open", new[] { Language.GetTranslation("exchange_srv") });
            sipDnsLinkLabel.RegisterClientAction("open", new[] { Language.GetTranslation("direct_sip") });

            try
            {
                // Free-version restriction: the dial-code, Exchange and conference groups are
                // disabled up front, but their values are still loaded below.
                if (Utilities.IsFreeVersion)
                {
                    Utilities.DisableControls(dialCodesGroupBox.Controls, true);
                    Utilities.DisableControls(exchangeGroupBox.Controls, true);
                    Utilities.DisableControls(conferenceGroupBox.Controls, true);
                }
                SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
                // An index outside the tenant array throws here, which skips every later load step
                // and jumps to the catch block.
                SOLLAVEX.Configuration.Tenant saveTenant = root.GetTenants()[_tenantIndex];

               
                #region Dial codes
                // Each dial-code box is paired with its parameter definition and read from the
                // same root. The order of these calls has no effect on the result.
                CheckAndLoadParam(parkCallTextBox, ParameterDefinitions.DialCodePark, root);
                CheckAndLoadParam(unparckTextBox, ParameterDefinitions.DialCodeUnpark, root);
                CheckAndLoadParam(pickUpCallTextBox, ParameterDefinitions.DialCodePickup, root);
                CheckAndLoadParam(profileStatusTextBox, ParameterDefinitions.DialCodeProfileStatus, root);
                CheckAndLoadParam(conToVoiceMTextBox, ParameterDefinitions.DialCodeVMail, root);
                CheckAndLoadParam(setExtAvailTextBox, ParameterDefinitions.DialCodeSetAvailable, root);
                CheckAndLoadParam(setExtAwayTextBox, ParameterDefinitions.DialCodeSetAway, root);
                CheckAndLoadParam(logInQueueTextBox, ParameterDefinitions.DialCodeLoggedInQueue, root);
                CheckAndLoadParam(logOutExtTextBox, ParameterDefinitions.DialCodeLoggedOutQueue, root);
                CheckAndLoadParam(paggingTextBox, ParameterDefinitions.DialCodeIntercom, root);
                CheckAndLoadParam(billCodeTextBox, ParameterDefinitions.DialCodeBillingCode, root);
                CheckAndLoadParam(outOfficeCodeTextBox, ParameterDefinitions.DialCodeOutOffice, root);
                #endregion

                #region Out routing rules
                // The country code and the country name are read separately. A code alone may
                // match several list entries, and the stored name picks between them.
                SOLLAVEX.Configuration.Parameter param = root.GetParameterByName(ParameterDefinitions.CountryIndex.Name);
                _countryName = root.GetParameterByName(ParameterDefinitions.CountryNameIndex.Name);
                if (param != null)
                {
                    countryComboBox.Tag = param;
                    foreach (GenericComboItem item in countryComboBox.Items)
                    {
                        // Without a name parameter, the first item whose value equals the stored
                        // code wins. With one, both the code and the item's trimmed display text
                        // must match. For example, stored code "1" with name "Canada" skips every
                        // other entry that also carries code "1".
                        if ((_countryName == null && item.value.ToString().Equals(param.Value))||
                            (item.value.ToString().Equals(param.Value) && _countryName != null && _countryName.Value.Equals(item.ToString().Trim())))
                        {
                            countryComboBox.SelectedItem = item;
                            break;
                        }
                    }
                }
                param = root.GetParameterByName(ParameterDefinitions.RemoveCountryCode.Name);
                if (param != null)
                {
                    // Any value other than "0" counts as enabled, so "1", "2" and an empty string
                    // all tick the box.
                    sameCountryCheckBox.Checked = !param.Value.Equals("0");
                    sameCountryCheckBox.Tag = param;
                }
                CheckAndLoadParam(areaCodeTextBox, ParameterDefinitions.AreaCode, root);
                param = root.GetParameterByName(ParameterDefinitions.RemoveAreaCode.Name);
                if (param != null)
                {
                    sameAreaCodeCheckBox.Checked = !param.Value.Equals("0");
                    sameAreaCodeCheckBox.Tag = param;
                }
                CheckAndLoadParam(addPrefixTextBox, ParameterDefinitions.Prefix, root); 
                #endregion

                param = root.GetParameterByName(ParameterDefinitions.AllowExtSip.Name);
                if (param != null)
                {
                    allowCallsCheckBox.Checked = !param.Value.Equals("0");
                    allowCallsCheckBox.Tag = param;
                }
                CheckAndLoadParam(sipDomainTextBox, ParameterDefinitions.SipDomain, root);
                CheckAndLoadParam(intPrefixTextBox, ParameterDefinitions.IntPrefix, root);
                CheckAndLoadParam(natPrefixTextBox, ParameterDefinitions.NatPrefix, root);

                param = root.GetParameterByName(ParameterDefinitions.MseUseIvr.Name);
                if (param != null)
                {
                    useExchangeCheckBox.Checked = !param.Value.Equals("0");
                    useExchangeCheckBox.Tag = param;
                }
                // The Exchange address is stored as one host:port string. For "srv:8080", the host
                // box gets "srv" and the port box gets "8080". With no colon, only the host is
                // filled, and with extra colons only the first two pieces are shown. The parameter
                // goes into the host box's Tag even when the value is empty.
                param = root.GetParameterByName(ParameterDefinitions.MseAddress.Name);
                if (param != null)
                {
                    if (param.Value != string.Empty)
                    {
                        string[] temp = param.Value.Split(':');
                        exchageHostTextBox.Text = temp[0];
                        if (temp.Length > 1)
                            exchangePortTextBox.Text = temp[1];
                    }
                    exchageHostTextBox.Tag = param;
                }

                #region Conference

                param = root.GetParameterByName(ParameterDefinitions.EnableConferencePin.Name);
                if(param != null)
                {
                    // Unlike the other check boxes, this one is ticked only by exactly "1", so "2"
                    // or an empty value leaves the PIN disabled.
                    pinCheckBox.Checked = param.Value.Equals("1");
                    pinCheckBox.Tag = param;
                }
                CheckAndLoadParam(pinTextBox, ParameterDefinitions.ConferenceExtPin, root);
                
                // The simultaneous-conference count is derived from the tenant's conference place
                // extensions minus one: four extensions show 3. Both boxes stay at their designer
                // text when GetGatewayConference returns null.
                SOLLAVEX.Configuration.ConferencePlaceExtension[] confExts = saveTenant.GetConferencePlaceExtensions();
                SOLLAVEX.Configuration.ConferencePlaceExtension iGateConf =  GetGatewayConference(confExts);
                if (iGateConf != null)
                {
                    confExtTextBox.Text = iGateConf.Number;
                    simConfAllowTextBox.Text = (confExts.Length - 1).ToString();
                }
                CheckAndLoadParam(musicOnHoldTextBox, ParameterDefinitions.MusicOnHoldConference, root);
                // The stored value may be a full path. Only its file name is shown, so
                // "C:\moh\hold.wav" appears as "hold.wav".
                if (musicOnHoldTextBox.Text != string.Empty)
                    musicOnHoldTextBox.Text = Path.GetFileName(musicOnHoldTextBox.Text);
                // With no music file, the delete button is hidden and the info icon slides left
                // into its place. _iButtonX still holds the icon's original X for later use.
                if (musicOnHoldTextBox.Text == string.Empty)
                {
                    deleteMohButton.Visible = false;
                    musicOnHoldIButton.Location = new System.Drawing.Point(deleteMohButton.Location.X, musicOnHoldIButton.Location.Y);
                }
                else
                    deleteMohButton.Visible = true;
                // Calls the PIN check box's click handler once with null sender and event
                // arguments, so that handler must not depend on either.
                pinCheckBox_Click(null, null);
                #endregion

                #region interface
                // The interface list comes from the local IP addresses, and Utilities.SelectDefIp
                // chooses the initial selection.
                interfaceComboBox.Items.AddRange(Utilities.LocalIps);
                Utilities.SelectDefIp(interfaceComboBox);
                #endregion

                #region Attack
                CheckAndLoadParam(failAuthTextBox, ParameterDefinitions.HackFailedAuth, root);
                CheckAndLoadParam(blackListTextBox, ParameterDefinitions.HackBlackList, root);
                CheckAndLoadParam(securityGreenTextBox, ParameterDefinitions.HackSecurityTime, root);
                CheckAndLoadParam(securityAmberTextBox, ParameterDefinitions.HackSecurityRetry, root);
                CheckAndLoadParam(securityRedTextBox, ParameterDefinitions.HackSecurityBarrier, root);
                CheckAndLoadParam(chalengeReqFailTextBox, ParameterDefinitions.HackChallengeRequest, root);
                #endregion
                #region Logging

                // The logging level lives in an INI file under the application path, not in the
                // configuration root. A missing key yields the empty string.
                string iniFilePath = Path.Combine(Utilities.AppPath, Utilities.LogIni);
                string loggingLevel = IniFiles.GetPrivateProfileSectString("General", ParameterDefinitions.LoggingLevel.Name, iniFilePath, string.Empty);
                // The raw level string is kept in the verbose button's Tag, empty if it was not
                // found. The levels map as "1" to low, "2" to medium and "3" to verbose. Any other
                // value leaves the radio buttons as the designer set them.
                verboseLogRadioButton.Tag = loggingLevel;
                if(loggingLevel != string.Empty)
                {
                    switch (loggingLevel)
                    {
                        case "1":
                            lowLogRadioButton.Checked = true;
                            break;
                        case "2":
                            mediumLogRadioButton.Checked = true;
                            break;
                        case "3":
                            verboseLogRadioButton.Checked = true;
                            break;
                    }
                }

                // KeepBackup is read from the assistant's INI file in the Bin folder. Only "0" and
                // "1" change the box; anything else keeps its designer state.
                string assistIni = Path.Combine(Utilities.AppPath, "Bin\\brivolia.assistant.config.ini");
                string keepBackup = IniFiles.GetPrivateProfileSectString("Debug", "KeepBackup", assistIni, string.Empty);
                if (keepBackup != string.Empty)
                {
                    switch (keepBackup)
                    {
                        case "0":
                            keepBackupCheckBox.Checked = false;
                            break;
                        case "1":
                            keepBackupCheckBox.Checked = true;
                            break;
                    }
                }
                // The box's loaded state is kept as a bool in its Tag, so it can be compared with
                // the current state.
                keepBackupCheckBox.Tag = keepBackupCheckBox.Checked;
                #endregion

                // Every root parameter except DIALCODE_PWD gets a grid row showing name,
                // description and value. Each row's Tag holds its Parameter.
                SOLLAVEX.Configuration.Parameter[] parameters = root.GetParameters();
                foreach (SOLLAVEX.Configuration.Parameter parameter in parameters)
                {
                    if (parameter.Name.Equals("DIALCODE_PWD")) continue;
                    int row = prmDataGridView.Rows.Add(parameter.Name, parameter.Description, parameter.Value);
                    prmDataGridView.Rows[row].Tag = parameter;
                }
                // The grid's Tag starts as an empty list of parameters each time the page loads.
                prmDataGridView.Tag = new List<SOLLAVEX.Configuration.Parameter>();

                if (Utilities.IsFreeVersion)
                {
                    Utilities.DisableControls(callDataRecordingGroupBox.Controls, true);
                }
                else
                {
                    #region Call Recording
                    param = root.GetParameterByName(ParameterDefinitions.CDREnable.Name);
                    if (param != null)
                    {
                        // StringToInt turns the stored CDR value into a number, and the cast to
                        // byte keeps only its low eight bits, so 257 acts as 1. Each box is then
                        // set by testing its own flag against that byte.
                        byte callMode = (byte)Utilities.StringToInt(param.Value);
                        cdrSingleCheckBox.Checked = ((_CDRSingle & callMode) == _CDRSingle);
                        cdrPerCallCheckBox.Checked = ((_CDRPerCall & callMode) == _CDRPerCall);
                        cdrSocketCheckBox.Checked = ((_CDRSok & callMode) == _CDRSok);
                        cdrPasiveCheckBox.Checked = ((_CDRPassive & callMode) == _CDRPassive);
                        cdrPluginCheckBox.Checked = ((_CDRPlugin & callMode) == _CDRPlugin);
                        // Only the single-recording box holds the CDR parameter in its Tag, even
                        // though all five boxes come from the same value.
                        cdrSingleCheckBox.Tag = param;
                    }
                    CheckAndLoadParam(callHistIntTextBox, ParameterDefinitions.CallHistInt, root);
                    #endregion
                }

                // Rows are collected after all rows are added and before the Sorted handler is
                // attached. The handler is attached only when the whole load succeeds, because any
                // earlier exception skips it.
                _parametersRowsList = new List<System.Windows.Forms.DataGridViewRow>();
                foreach (DataGridViewRow row in prmDataGridView.Rows)
                {
                    if (row.Cells.Count == 0 || row.Cells[0].Value == null) continue;
                    _parametersRowsList.Add(row);
                }
                prmDataGridView.Sorted += prmDataGridView_Sorted;
            }
            catch (Exception ex)
            {
                // Any failure during loading is reported in one translated dialog that includes
                // the page type and the exception message. Controls loaded before the failure keep
                // their values.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The base OnLoad runs whether or not loading succeeded.
            base.OnLoad(e);
        }

        private void applyButon_Click(object sender, EventArgs e)
        {
            // Saves with argument true and stays on the page. The result of SaveSettings is not
            // checked here.
            SaveSettings(true);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so edits made on the page are dropped.
            GoHome();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Saves with argument false and leaves the page only when SaveSettings reports
            // success. On failure, the user stays on the page with the edits intact.
            if (SaveSettings(false))
                GoHome();
        }
    }
}
