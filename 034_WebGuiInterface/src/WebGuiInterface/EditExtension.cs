/*
 * Builds and drives a Gizmox WebGUI editor for one or several phone-system extensions of a tenant.
 * The constructor fills the fixed combo lists and calls LoadExt. LoadExt creates a new extension
 * when none was passed, copies extension fields and DN properties into the controls, and hosts
 * child editors for forwarding or exception rules, office hours and provisioning. OK and Apply
 * call SaveSettings, which validates, copies control values back into every extension in _extArr,
 * collects provisioning results and hands them to AsyncSaving through AsyncOp. AsyncSaving saves
 * each extension, writes phone-system properties and provisioning files, and can send the phone a
 * notify through a PBX connection. With more than one extension, number, names and credentials are
 * disabled and only shared settings are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using PBXAPI = SOLLAVEX.PBXAPI;
using Templates = SOLLAVEX.Configuration.Templates;
using Utilities = WebGuiInterface.Utilities;
using System.Diagnostics;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.user_controls;
using GenericUtilsNet;

namespace WebGuiInterface
{
    /// <summary>
    /// Editor control. _extArr[0] is the source for every single-extension field and is the object
    /// compared in RefreshUserControl.
    /// </summary>
    public class EditExtension : BaseControl
    {
        private static Color GroupLbColor = Color.FromArgb(0, 70, 213);
        /// <summary>
        /// Key that GetParameter looks for in DeviceInfo.Parameters to get the SIP contact value
        /// sent with each notify command.
        /// </summary>
        private static string stContact = "contact";
        /// <summary>
        /// Extensions under edit. More than one entry switches the form into multi-edit mode.
        /// LoadExt replaces a null array, an empty array or one whose first entry is null with a
        /// single newly created extension.
        /// </summary>
        private Extension[] _extArr;
        /// <summary>
        /// Index into PhoneSystem.Root.GetTenants() that picks the tenant. It is also passed to
        /// ProvisionExtensions and to ExtensionsView when the form is left.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// True while the edited extension is new and unsaved. LoadExt sets it; OK and Apply clear
        /// it after a successful save. It controls the defaults, the result page, phonebook
        /// regeneration and the welcome mail.
        /// </summary>
        private bool _createExtension;
        /// <summary>
        /// Office-hours editor, created in the constructor before LoadExt docks and fills it.
        /// During saving it also validates, saves custom hours and updates profiles.
        /// </summary>
        private ExtCustomHours _hoursUserCtrl;
        /// <summary>
        /// Forwarding-rules editor, created only for a new extension or a single one; it stays null
        /// in multi-edit.
        /// </summary>
        private AdvancedFwRules _advFwRules;
        /// <summary>
        /// Exception-rules editor, created only in multi-edit; it stays null otherwise.
        /// </summary>
        private ExceptionRules _excRules;
        /// <summary>
        /// Provisioning editor built by LoadExt. SetMacAddress writes into it, so SetMacAddress
        /// needs LoadExt to have completed.
        /// </summary>
        private ProvisionExtensions _provisionExt;
        /// <summary>
        /// Device details from SetMacAddress. When set and a single extension is edited,
        /// AsyncSaving sends the phone a notify, and this field is cleared after a successful send.
        /// </summary>
        private DeviceInfo _devInfo;

        /// <summary>
        /// Container that owns the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.TabControl tabControl1;
        private Gizmox.WebGUI.Forms.TabPage tabPage1;
        private Gizmox.WebGUI.Forms.TabPage tabPage2;
        private Gizmox.WebGUI.Forms.GroupBox userInfGroupBox;
        private Gizmox.WebGUI.Forms.Label fNameLabel;
        private Gizmox.WebGUI.Forms.TextBox firstNameTextBox;
        private Gizmox.WebGUI.Forms.TextBox dnTextBox;
        private Gizmox.WebGUI.Forms.Label extNoLabel;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.GroupBox authGroupBox;
        private Gizmox.WebGUI.Forms.Label authIDLabel;
        private Gizmox.WebGUI.Forms.TextBox authIDTextBox;
        private Gizmox.WebGUI.Forms.TextBox authPasswordTextBox;
        private Gizmox.WebGUI.Forms.Label authPassLabel;
        private Gizmox.WebGUI.Forms.Label label8;
        private Gizmox.WebGUI.Forms.Label lNameLabel;
        private Gizmox.WebGUI.Forms.TextBox lastNameTextBox;
        private Gizmox.WebGUI.Forms.TextBox emailTextBox;
        private Gizmox.WebGUI.Forms.Label emailaddLabel;
        private Gizmox.WebGUI.Forms.GroupBox groupBox3;
        private Gizmox.WebGUI.Forms.Label label11;
        private Gizmox.WebGUI.Forms.ComboBox emOptComboBox;
        private Gizmox.WebGUI.Forms.Label emOptLabel;
        private Gizmox.WebGUI.Forms.Label pinNumberLabel;
        private Gizmox.WebGUI.Forms.ComboBox dTimeComboBox;
        private Gizmox.WebGUI.Forms.Label dTimeLabel;
        private Gizmox.WebGUI.Forms.Label plyCallerIdLabel;
        private Gizmox.WebGUI.Forms.CheckBox callerIDCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox vmailEncheckBox;
        private Gizmox.WebGUI.Forms.Label label12;
        private Gizmox.WebGUI.Forms.TabPage tabPage3;
        private Gizmox.WebGUI.Forms.GroupBox groupBox7;
        private Gizmox.WebGUI.Forms.CheckBox inviteCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox pbxCheckBox;
        private Gizmox.WebGUI.Forms.Label label25;
        private Gizmox.WebGUI.Forms.Label label27;
        private Gizmox.WebGUI.Forms.Label label28;
        private Gizmox.WebGUI.Forms.Label label29;
        private Gizmox.WebGUI.Forms.CheckBox headerCheckBox;
        private Gizmox.WebGUI.Forms.TextBox callerIDTextBox;
        private Gizmox.WebGUI.Forms.Label callerIDLabel;
        private Gizmox.WebGUI.Forms.Label questatLabel;
        private Gizmox.WebGUI.Forms.ComboBox queuesStatComboBox;
        private Gizmox.WebGUI.Forms.Label sipIDLabel;
        private Gizmox.WebGUI.Forms.TextBox sipTextBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.TextBox pinNoTextBox;
        private Gizmox.WebGUI.Forms.TabPage provisionTabPage;
        private Gizmox.WebGUI.Forms.GroupBox groupBox5;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.CheckBox disExtCallsCheckBox;
        private Gizmox.WebGUI.Forms.Label label2;
        private Gizmox.WebGUI.Forms.Label label4;
        private Gizmox.WebGUI.Forms.CheckBox recordCallsCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox disableExtCheckBox;
        private Gizmox.WebGUI.Forms.Label label5;
        private Gizmox.WebGUI.Forms.PictureBox ExttensionNumberIButton;
        private Gizmox.WebGUI.Forms.PictureBox FirstNameIButton;
        private Gizmox.WebGUI.Forms.PictureBox LastNameIButton;
        private Gizmox.WebGUI.Forms.PictureBox EmailAddressIButton;
        private Gizmox.WebGUI.Forms.PictureBox IdIButton;
        private Gizmox.WebGUI.Forms.PictureBox PasswordIButton;
        private Gizmox.WebGUI.Forms.PictureBox EmailIButton;
        private Gizmox.WebGUI.Forms.PictureBox PinNumberIButton;
        private Gizmox.WebGUI.Forms.PictureBox VoiceDateIButton;
        private Gizmox.WebGUI.Forms.PictureBox VoiceMailIButton;
        private Gizmox.WebGUI.Forms.PictureBox CallerIDIButton;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.Label label50;
        private Gizmox.WebGUI.Forms.PictureBox QueueIButton;
        private Gizmox.WebGUI.Forms.PictureBox OutboardIButton;
        private Gizmox.WebGUI.Forms.PictureBox SIPIDIButton;
        private Gizmox.WebGUI.Forms.PictureBox PBXAudioIButton;
        private Gizmox.WebGUI.Forms.PictureBox SupportReIButton;
        private Gizmox.WebGUI.Forms.Panel supReplacePanel;
        private Gizmox.WebGUI.Forms.Panel panel3;
        private Gizmox.WebGUI.Forms.Panel recCallsPanel;
        private Gizmox.WebGUI.Forms.Panel disExtCallsPanel;
        private Gizmox.WebGUI.Forms.Panel supReplPanel;
        private Gizmox.WebGUI.Forms.Panel disExtPanel;
        private Gizmox.WebGUI.Forms.PictureBox DisableExtensionIButton;
        private Gizmox.WebGUI.Forms.PictureBox RecordCallsIButton;
        private Gizmox.WebGUI.Forms.PictureBox DisableCallsIButton;
        private Gizmox.WebGUI.Forms.PictureBox SupportHeaderIButton;
        private Gizmox.WebGUI.Forms.GroupBox extOptGroupBox;
        private Gizmox.WebGUI.Forms.Label turnOffMyPhLabel;
        private Gizmox.WebGUI.Forms.PictureBox TurnOffMyPhoneButton;
        private Gizmox.WebGUI.Forms.CheckBox trnOffMyPhCheckBox;
        private Gizmox.WebGUI.Forms.Panel panel4;
        private Gizmox.WebGUI.Forms.PictureBox switchOnSRTPIButton;
        private Gizmox.WebGUI.Forms.Label switchSRTPLabel;
        private Gizmox.WebGUI.Forms.CheckBox switchSRTPCheckBox;
        private Gizmox.WebGUI.Forms.Button showPassButton;
        private Gizmox.WebGUI.Forms.Button showPinButton;
        private Gizmox.WebGUI.Forms.TabPage extExceptionTabPage;
        private Gizmox.WebGUI.Forms.Label mobileNoLabel;
        private Gizmox.WebGUI.Forms.TextBox mobileNoTextBox;
        private Gizmox.WebGUI.Forms.PictureBox mobileNoIButton;
        private Gizmox.WebGUI.Forms.Panel hideExtPanel;
        private Gizmox.WebGUI.Forms.PictureBox hideExtInCaIButton;
        private Gizmox.WebGUI.Forms.Label hideExtInCALabel;
        private Gizmox.WebGUI.Forms.CheckBox hideExtInCACheckBox;
        private Gizmox.WebGUI.Forms.Label profileHlpLabel;
        private Gizmox.WebGUI.Forms.ComboBox profilesComboBox;
        private Gizmox.WebGUI.Forms.PictureBox profileIButton;
        private Gizmox.WebGUI.Forms.TabPage officeHoursTabPage;
        private Gizmox.WebGUI.Forms.Panel panel6;
        private Gizmox.WebGUI.Forms.Panel callScreeningPanel;
        private Gizmox.WebGUI.Forms.PictureBox callscreeningIButton;
        private Gizmox.WebGUI.Forms.Label callScreeningLabel;
        private Gizmox.WebGUI.Forms.CheckBox callScreeningCheckBox;
        private Gizmox.WebGUI.Forms.Panel blockUnregExtPanel;
        private Gizmox.WebGUI.Forms.PictureBox blockextIButton;
        private Gizmox.WebGUI.Forms.Label blockUnregExtLabel;
        private Gizmox.WebGUI.Forms.CheckBox blockUnregExtCheckBox;
        private Gizmox.WebGUI.Forms.Panel blockTunnelPanel;
        private Gizmox.WebGUI.Forms.PictureBox blockTunnelIButton;
        private Gizmox.WebGUI.Forms.Label blockTunnelLabel;
        private Gizmox.WebGUI.Forms.CheckBox blockTunnelCheckBox;
        private Gizmox.WebGUI.Forms.Panel hideExtDetailsTabPanel;
        private Gizmox.WebGUI.Forms.PictureBox extTabHideIButton;
        private Gizmox.WebGUI.Forms.Label hideExtDetailsTabLabel;
        private Gizmox.WebGUI.Forms.CheckBox hideExtDetailsTabCheckBox;
        private Gizmox.WebGUI.Forms.Panel hideFwrTabPanel;
        private Gizmox.WebGUI.Forms.PictureBox fwrTabHideIButton;
        private Gizmox.WebGUI.Forms.Label hideFwrTabLabel;
        private Gizmox.WebGUI.Forms.CheckBox hideFwrdRuleTabCheckBox;
        private Gizmox.WebGUI.Forms.Panel voiceMailPinAuthPanel;
        private Gizmox.WebGUI.Forms.PictureBox pinauthIButton;
        private Gizmox.WebGUI.Forms.Label voiceMailPinAuthLabel;
        private Gizmox.WebGUI.Forms.CheckBox voiceMailPinAuthCheckBox;
        private Gizmox.WebGUI.Forms.Panel hideCallerIDPanel;
        private Gizmox.WebGUI.Forms.PictureBox hideCallerIDIButton;
        private Gizmox.WebGUI.Forms.Label hideCalllerIDLabel;
        private Gizmox.WebGUI.Forms.CheckBox hideCallerIDCheckBox;

        /// <summary>
        /// Signature used with Invoke so AsyncSaving can run NeedsProvisioning on the control's
        /// thread.
        /// </summary>
        private delegate bool CheckProvDlg();
        /// <summary>
        /// Signature used with Invoke so AsyncSaving can read the profile combo's selected index on
        /// the control's thread.
        /// </summary>
        private delegate int SelectedIndexDlg();

        /// <summary>
        /// Creates the editor for a tenant and zero or more extensions. Passing none, or a first
        /// entry that is null, makes LoadExt create a new extension. Any exception during setup is
        /// reported in a message box instead of being thrown, so the control still gets
        /// constructed.
        /// </summary>
        public EditExtension(int tenantIndex, params Extension[] extArr)
        {
            InitializeComponent();

            // The control's Tag holds the tooltip. LoadExt reads Tag as an Extension only when
            // called with reload true.
            Tag = toolTip1;

            try
            {
                _hoursUserCtrl = new ExtCustomHours();
                _tenantIndex = tenantIndex;
                _extArr = extArr;
                PhoneSystem ps = PhoneSystem.Root;
                // Indexing the tenant list here throws for an invalid index, which lands in the
                // catch below before any list is filled.
                Tenant tenant = ps.GetTenants()[_tenantIndex];

                // LoadExt and SaveSettings cast each item's position to and from
                // VMPlayMsgDateTimeType, so the order of these three items must match that enum.
                dTimeComboBox.Items.Add(Language.GetTranslation("editext.format.dontread"));
                dTimeComboBox.Items.Add(Language.GetTranslation("editext.format.readam"));
                dTimeComboBox.Items.Add(Language.GetTranslation("editext.format.readhr"));
                dTimeComboBox.SelectedIndex = 0;

                // Item positions are cast to and from VMEmailOptionsType, so the four items must
                // stay in enum order.
                emOptComboBox.Items.Add(Language.GetTranslation("editext.notif.noemail"));
                emOptComboBox.Items.Add(Language.GetTranslation("editext.notif.emailonly"));
                emOptComboBox.Items.Add(Language.GetTranslation("editext.notif.vmail"));
                emOptComboBox.Items.Add(Language.GetTranslation("editext.notif.attachdel"));
                emOptComboBox.SelectedIndex = 0;

                // Position 0 is logged out and 1 is logged in; they are cast to and from
                // QueueStatusType.
                queuesStatComboBox.Items.Add(Language.GetTranslation("Logged Out"));
                queuesStatComboBox.Items.Add(Language.GetTranslation("Logged In"));
                queuesStatComboBox.SelectedIndex = 0;

                // Runs after the combos are filled, because LoadExt sets their SelectedIndex from
                // the extension.
                LoadExt(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred while loading the extension. Error:") +
                                ex.Message +
                                Language.GetTranslation("\nPlease restart the interface and try again"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// In the free version, this disables and unchecks the four hide options (forwarding tab,
        /// details tab, extension, caller ID) and returns true. LoadExt then skips reading those
        /// properties, so saving writes "0" for all four. It returns false otherwise.
        /// </summary>
        private bool DisableCtrlFreeVersion()
        {
            if (Utilities.IsFreeVersion)
            {
                Utilities.DisableControls(hideFwrTabPanel.Controls, true);
                Utilities.DisableControls(hideExtDetailsTabPanel.Controls, true);
                Utilities.DisableControls(hideExtPanel.Controls, true);
                Utilities.DisableControls(hideCallerIDPanel.Controls, true);

                hideExtInCACheckBox.Checked = false;
                hideFwrdRuleTabCheckBox.Checked = false;
                hideExtDetailsTabCheckBox.Checked = false;
                hideCallerIDCheckBox.Checked = false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the device info for a later notify. Unless the lowercased user agent contains the
        /// softphone marker together with android, iphone or windows, it also passes the MAC and
        /// the vendor/model template to the provisioning editor. devInfo must not be null.
        /// </summary>
        public void SetMacAddress(string mac, string vendor, string model, DeviceInfo devInfo)
        {
            // Lowercased so the substring checks ignore case. SendProvUrl repeats the same test to
            // choose the notify type.
            var uaString = devInfo.UserAgent.ToLower();
            // Stored before the early return, so matching softphones still get a notify when the
            // form is saved.
            _devInfo = devInfo;
            if (uaString.Contains("3cxphone") &&
                (uaString.Contains("android") || uaString.Contains("iphone") || uaString.Contains("windows")))
            {
                return;
            }
            _provisionExt.SetMacAddress = mac;
            _provisionExt.SetPhTemplate(vendor, model);
        }

        /// <summary>
        /// Fills every control from _extArr[0] (only the shared settings in multi-edit) and builds
        /// the child editors. With reload true and one extension, the extension comes from Tag;
        /// with reload true and several, nothing is done. Errors are shown in a message box, not
        /// thrown.
        /// </summary>
        private void LoadExt(bool reload)
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                Tenant tenant = ps.GetTenants()[_tenantIndex];

                DNProperty dnProp;
                // The assignment records the create decision: true when there are no extensions or
                // the first entry's DN cast is null. For example, new Extension[0] gives true and
                // a one-slot array is allocated below, while an array holding a real extension
                // gives false and the block is skipped.
                if (_createExtension = (_extArr == null || _extArr.Length == 0) ||
                    ((_extArr.Length > 0) && ((DN)_extArr[0] == null)))
                {
                    if (_extArr == null || _extArr.Length == 0)
                    {
                        _extArr = new Extension[1];
                    }
                    // A CurrentExtNo of -1 means no number was remembered, so the tenant picks the
                    // number; otherwise the next free number above the remembered one is tried.
                    if (Utilities.CurrentExtNo == -1)
                    {
                        _extArr[0] = tenant.CreateExtension();
                    }
                    else
                    {
                        var extArr = tenant.GetExtensions();
                        int suggestedNo = Utilities.CurrentExtNo;
                        // Advances to the first number above CurrentExtNo that has no existing DN.
                        GetNextSuggestedNumber(ref suggestedNo);
                        // The suggestion is used only when its digit count matches the number of
                        // the last extension the tenant returns. For example, remembered 999 with
                        // 1000 free gives four digits against a three-digit last extension, so the
                        // tenant's default number is used instead.
                        if (suggestedNo.ToString().Length == extArr[extArr.Length - 1].Number.Length)
                            _extArr[0] = tenant.CreateExtension(suggestedNo.ToString());
                        else
                            _extArr[0] = tenant.CreateExtension();
                    }

                    // A new extension gets a generated password of GenPassLen characters, a
                    // generated PIN of GenPinLen digits and an empty SIP ID.
                    _extArr[0].AuthPassword = Utilities.GenerateRandomPassword(Utilities.GenPassLen);
                    _extArr[0].VMPIN = Utilities.GeneratePin(Utilities.GenPinLen);
                    _extArr[0].SIPID = string.Empty;

                    // Each handler flips its field from masked to plain text (its button Tag
                    // starts null), so the generated credentials are visible on a new extension.
                    showPinButton_Click(showPinButton, EventArgs.Empty);
                    showPassButton_Click(showPassButton, EventArgs.Empty);
                }

                // On reload, the single extension is replaced with the updated object stored in
                // Tag. A multi-edit reload stops here and leaves the form unchanged.
                if (reload && _extArr.Length == 1)
                    _extArr[0] = Tag as Extension; // when the data are reloading, we need to get the updated extension object
                else if (reload && _extArr.Length > 1)
                    return;

                Extension ext = _extArr[0];
                // Multi-edit: all per-extension fields are disabled and left blank, since one
                // value cannot apply to several extensions.
                if (_extArr.Length > 1)
                {
                    Utilities.DisableControls(userInfGroupBox.Controls, true);
                    Utilities.DisableControls(authGroupBox.Controls, true);

                    Utilities.DisableControl(pinNoTextBox);
                    Utilities.DisableControl(pinNumberLabel);
                    Utilities.DisableControl(showPinButton);
                    Utilities.DisableControl(sipTextBox);
                    Utilities.DisableControl(sipIDLabel);
                    Utilities.DisableControl(callerIDTextBox);
                    Utilities.DisableControl(callerIDLabel);
                }
                else
                {
                    // Tag keeps the loaded value. NeedsProvisioning and the phonebook check in
                    // AsyncSaving compare against it, and ResetTags moves it forward after Apply.
                    dnTextBox.Tag = dnTextBox.Text = ext.Number;
                    firstNameTextBox.Tag = firstNameTextBox.Text = ext.FirstName;
                    lastNameTextBox.Tag = lastNameTextBox.Text = ext.LastName;
                    emailTextBox.Text = ext.EmailAddress;
                    authIDTextBox.Tag = authIDTextBox.Text = ext.AuthID;
                    authPasswordTextBox.Tag = authPasswordTextBox.Text = ext.AuthPassword;
                    pinNoTextBox.Text = ext.VMPIN;
                    sipTextBox.Text = ext.SIPID;
                    callerIDTextBox.Text = ext.OutboundCallerID;

                    // The password is highlighted when it equals the number, is empty, or is no
                    // longer than WeakPassLen; with WeakPassLen 6, a six-character password is
                    // highlighted.
                    if (ext.Number == ext.AuthPassword || ext.AuthPassword == string.Empty ||
                        ext.AuthPassword.Length <= Utilities.WeakPassLen)
                    {
                        Utilities.HighlightTxtBox(authPasswordTextBox);
                    }

                    // The PIN test uses < where the password test uses <=. With WeakPassLen 6, a
                    // five-digit PIN is highlighted but a six-digit one is not.
                    if (ext.VMPIN == ext.Number || ext.VMPIN == string.Empty || ext.VMPIN.Length < Utilities.WeakPassLen)
                    {
                        Utilities.HighlightTxtBox(pinNoTextBox);
                    }

                    // A SIP ID equal to the extension number is highlighted as well.
                    if (ext.Number == sipTextBox.Text)
                    {
                        Utilities.HighlightTxtBox(sipTextBox);
                    }

                    // Get Mobile No
                    dnProp = ext.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);
                    // When the mobile property is missing, Tag stays unset, and AsyncSaving then
                    // skips rewriting forwarding destinations because that step needs a non-null
                    // Tag.
                    if (dnProp == null)
                    {
                        mobileNoTextBox.Text = string.Empty;
                    }
                    else
                    {
                        mobileNoTextBox.Text = dnProp.Value;
                        mobileNoTextBox.Tag = dnProp.Value;
                    }
                }

                // Voicemail values come from _extArr[0] even in multi-edit. Each combo index is
                // the enum value cast to int.
                vmailEncheckBox.Checked = ext.VMEnabled;
                callerIDCheckBox.Checked = ext.VMPlayCallerID;
                dTimeComboBox.SelectedIndex = (int)ext.VMPlayMsgDateTime;
                emOptComboBox.SelectedIndex = (int)ext.VMEmailOptions;
                // Called directly so the dependent voicemail controls follow the loaded value even
                // if Checked did not change and no event fired.
                vmailEncheckBox_CheckedChanged(null, EventArgs.Empty);

                // The forwarding-rules tab hosts a single-extension editor. Multi-edit instead
                // gets an exceptions editor on an extra tab that is added to the tab control only
                // here.
                if (_createExtension || _extArr.Length == 1)
                {
                    _advFwRules = new AdvancedFwRules(_extArr[0], _createExtension);
                    _advFwRules.Dock = DockStyle.Fill;
                    tabPage2.Controls.Add(_advFwRules);
                }
                else if (_extArr.Length > 1)
                {
                    _excRules = new ExceptionRules(false, _extArr);
                    _excRules.Dock = DockStyle.Fill;
                    extExceptionTabPage.Controls.Add(_excRules);
                    tabControl1.Controls.Add(extExceptionTabPage);
                }

                // The office-hours editor is docked here but filled last, by LoadData at the end
                // of this method.
                _hoursUserCtrl.Dock = DockStyle.Fill;
                officeHoursTabPage.Controls.Add(_hoursUserCtrl);

                // Built for every mode with the full array. SaveSettings relies on it for
                // validation, interface and language.
                _provisionExt = new ProvisionExtensions(_tenantIndex, _extArr);
                _provisionExt.Dock = DockStyle.Fill;
                provisionTabPage.Controls.Add(_provisionExt);
                // In multi-edit the forwarding-rules tab (index 1) is removed, so later tabs shift
                // down by one. SaveSettings accounts for this by selecting office hours at 4 for a
                // single extension and 3 for multi-edit.
                if (_extArr.Length > 1)
                {
                    tabControl1.TabPages.RemoveAt(1);
                }

                // DN properties store "0"/"1" strings. Only "1" checks a box, and a missing
                // property leaves the designer default (unchecked).
                dnProp = ext.GetPropertyByName(ParameterDefinitions.ReboundScreening.Name);
                if (dnProp != null)
                {
                    callScreeningCheckBox.Checked = dnProp.Value.Equals("1");
                }

                // New extensions default to blocking unregistered use; existing ones follow the
                // stored AllowLanOnly property.
                if (_createExtension)
                {
                    blockUnregExtCheckBox.Checked = true;
                }
                else
                {
                    dnProp = ext.GetPropertyByName(ParameterDefinitions.AllowLanOnly.Name);
                    if (dnProp != null)
                    {
                        blockUnregExtCheckBox.Checked = dnProp.Value.Equals("1");
                    }
                }


                dnProp = ext.GetPropertyByName(ParameterDefinitions.BlockRemoteTunnelConn.Name);
                if (dnProp != null)
                {
                    blockTunnelCheckBox.Checked = dnProp.Value.Equals("1");
                }

                // Shared SIP and call options are read from _extArr[0], also in multi-edit.
                // Disable-extension is the inverse of Enabled.
                pbxCheckBox.Checked = ext.DeliverAudio;
                inviteCheckBox.Checked = ext.SupportReinvite;
                headerCheckBox.Checked = ext.SupportReplaces;
                queuesStatComboBox.SelectedIndex = (int)ext.QueueStatus;
                disExtCallsCheckBox.Checked = ext.Internal;
                recordCallsCheckBox.Checked = ext.RecordCalls;
                disableExtCheckBox.Checked = !ext.Enabled;

                // Items are added in the order used by the switch below and by SaveCurrentStatus:
                // index 0 Available, 1 Away, 2 Out of office, 3 Custom 1, 4 Custom 2.
                profilesComboBox.Items.Add(Language.GetTranslation("editext.profile.advanced"));
                profilesComboBox.Items.Add(Language.GetTranslation("editext.profile.away"));
                profilesComboBox.Items.Add(Language.GetTranslation("editext.profile.outoffice"));
                profilesComboBox.Items.Add(Language.GetTranslation("editext.profile.custom1"));
                profilesComboBox.Items.Add(Language.GetTranslation("editext.profile.custom2"));
                // A null profile selects Available. A profile name that matches no case leaves the
                // selection unset, and SaveCurrentStatus then makes no profile change.
                if (ext.CurrentProfile != null)
                {
                    switch (ext.CurrentProfile.Name)
                    {
                        case "Available":
                            profilesComboBox.SelectedIndex = 0;
                            break;
                        case "Away":
                            profilesComboBox.SelectedIndex = 1;
                            break;
                        case "Out of office":
                            profilesComboBox.SelectedIndex = 2;
                            break;
                        case "Custom 1":
                            profilesComboBox.SelectedIndex = 3;
                            break;
                        case "Custom 2":
                            profilesComboBox.SelectedIndex = 4;
                            break;
                    }
                }
                else
                {
                    profilesComboBox.SelectedIndex = 0;
                }

                // The SRTP option is usable only when the system-wide SwitchSRTP parameter exists
                // and is not "0". Otherwise the box stays disabled and unchecked, and saving
                // writes false.
                Parameter p = ps.GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                if (p == null || p.Value.Equals("0"))
                {
                    Utilities.DisableControl(switchSRTPCheckBox, true);
                    Utilities.DisableControl(switchSRTPLabel, true);
                }
                else
                {
                    switchSRTPCheckBox.Checked = ext.EnableSRTP;
                }

                // Applies the reinvite/replaces dependency to the values just loaded.
                inviteCheckBox_CheckedChanged(null, EventArgs.Empty);

                // The free version locks these options but keeps their loaded values, so saving
                // writes them back unchanged.
                if (Utilities.IsFreeVersion)
                {
                    Utilities.DisableControl(queuesStatComboBox);
                    Utilities.DisableControl(questatLabel);
                    Utilities.DisableControls(disExtCallsPanel.Controls, true);
                    Utilities.DisableControls(recCallsPanel.Controls, true);
                    Utilities.DisableControls(disExtPanel.Controls, true);
                    Utilities.DisableControls(callScreeningPanel.Controls, true);
                    Utilities.DisableControls(blockTunnelPanel.Controls, true);
                    Utilities.DisableControls(voiceMailPinAuthPanel.Controls, true);
                }

                // TURNOFFMYPHONE is read by this literal name, and AsyncSaving writes it back
                // under the same name.
                dnProp = ext.GetPropertyByName("TURNOFFMYPHONE");
                if (dnProp == null)
                {
                    trnOffMyPhCheckBox.Checked = false;
                }
                else
                {
                    trnOffMyPhCheckBox.Checked = dnProp.Value.Equals("1");
                }
                
                // The four hide flags are read only outside the free version;
                // DisableCtrlFreeVersion has already unchecked them otherwise.
                if (!this.DisableCtrlFreeVersion())
                {
                    dnProp = ext.GetPropertyByName(ParameterDefinitions.HideExtension.Name);
                    if (dnProp != null)
                    {
                        hideExtInCACheckBox.Checked = dnProp.Value == "1";
                    }

                    dnProp = ext.GetPropertyByName(ParameterDefinitions.HideForwardingRulesTab.Name);
                    if (dnProp != null)
                    {
                        hideFwrdRuleTabCheckBox.Checked = dnProp.Value == "1";
                    }

                    dnProp = ext.GetPropertyByName(ParameterDefinitions.HideExtensionDetailsTab.Name);
                    if (dnProp != null)
                    {
                        hideExtDetailsTabCheckBox.Checked = dnProp.Value == "1";
                    }

                    dnProp = ext.GetPropertyByName(ParameterDefinitions.HideCallerIDInfo.Name);
                    if (dnProp != null)
                    {
                        hideCallerIDCheckBox.Checked = dnProp.Value == "1";
                    }
                }

                // Runs last, after every other control has been set from the extension.
                _hoursUserCtrl.LoadData(ext);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred while loading the extension. Error:") +
                                ex.Message +
                                Language.GetTranslation("\nPlease restart the interface and try again"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Increments suggNo and recurses while a DN with that number exists, leaving the first
        /// free number above the start. For example, start 100 with 101 and 102 taken ends at 103.
        /// The lookup goes through PhoneSystem.Root, not the tenant.
        /// </summary>
        private void GetNextSuggestedNumber(ref int suggNo)
        {
            suggNo = suggNo + 1;
            if (PhoneSystem.Root.GetDNByNumber(suggNo.ToString()) != null)
                GetNextSuggestedNumber(ref suggNo);
        }

        /// <summary>
        /// Selects the first combo item whose value equals the given DN and leaves the selection
        /// unchanged when none matches. Every item must be a GenericComboItem, or the foreach cast
        /// throws.
        /// </summary>
        private void SelectExtension(ComboBox combo, DN dn)
        {
            foreach (GenericComboItem item in combo.Items)
            {
                if (item.value as DN == dn)
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// For a new extension, two empty XmlDocuments go into saving to be filled with phone RSS
        /// lists and are then passed to the result page; an existing extension returns to the
        /// extension list. Navigation happens only when SaveSettings returns true.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            XmlDocument doc1 = null;
            XmlDocument doc2 = null;
            if (_createExtension)
            {
                doc1 = new XmlDocument();
                doc2 = new XmlDocument();
            }

            if (SaveSettings(false, doc1, doc2))
            {
                BaseControl ctrl;

                if (_createExtension)
                {
                    // Cleared before the result page is built, so this editor no longer counts as
                    // creating.
                    _createExtension = false;
                    ctrl = new EditExtensionResult(_extArr[0], doc1, doc2);
                }
                else
                {
                    ctrl = new ExtensionsView(_tenantIndex);
                }

                Utilities.ControlToPanel(Parent as Panel, ctrl);
            }
        }

        /// <summary>
        /// Saves without leaving the form. On success, a new extension stops taking the
        /// new-extension paths on later saves.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (SaveSettings(true))
            {
                if (_createExtension)
                {
                    _createExtension = false;
                }
            }
        }

        /// <summary>
        /// Replaces this control with the extension list; nothing is saved.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            ExtensionsView ctrl = new ExtensionsView(_tenantIndex);
            Utilities.ControlToPanel(Parent as Panel, ctrl);
        }

        /// <summary>
        /// Validates, copies control values into the extension objects, then passes an argument
        /// list to AsyncSaving through AsyncOp. rssPhones is read only when applyChanges is false
        /// and must then hold two entries. Returns false on a validation failure or an exception;
        /// true means everything up to and after the AsyncOp call completed without throwing.
        /// </summary>
        private bool SaveSettings(bool applyChanges, params XmlDocument[] rssPhones)
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                Extension firstExt = _extArr[0];
                bool isMulEdit = _extArr.Length > 1;
                bool oldExtNo = false;
                string validInterfaceForProvisioning = string.Empty;

                // Provisioning and field checks run only for a single extension. The provisioning
                // check also yields the interface used below; in multi-edit that string stays
                // empty.
                if (_extArr.Length == 1)
                {
                    if (!_provisionExt.ValidateData(ps, firstExt, out validInterfaceForProvisioning, tabControl1) ||
                        !ValidateInsertedData(ps, firstExt))
                        return false;
                }

                // Forwarding rules are validated against the trimmed mobile number as typed.
                if (_advFwRules != null)
                {
                    if (!_advFwRules.ValidateRules(mobileNoTextBox.Text.Trim()))
                        return false;
                }

                // An office-hours failure switches to that tab, which sits at 3 once the
                // forwarding tab has been removed in multi-edit.
                if (!_hoursUserCtrl.ValiDateData())
                {
                    tabControl1.SelectedIndex = (_extArr.Length == 1) ? 4 : 3;
                    return false;
                }

                if (!isMulEdit)
                {
                    // oldExtNo is true when the edited extension is the operator and its number is
                    // being changed; ChangeOpExt then updates the operator parameter below.
                    string opExt = Utilities.GetOperatorExtension().Trim();
                    oldExtNo = firstExt != null && firstExt.Number.Equals(opExt) &&
                               !firstExt.Number.Equals(dnTextBox.Text.Trim());

                    // The old number goes into Tag, so AsyncSaving can detect a renumbering and
                    // regenerate the phonebook, and NeedsProvisioning still sees a change.
                    dnTextBox.Tag = firstExt.Number;
                    firstExt.Number = dnTextBox.Text;
                    firstExt.FirstName = firstNameTextBox.Text;
                    firstExt.LastName = lastNameTextBox.Text;
                    firstExt.EmailAddress = emailTextBox.Text;
                    firstExt.AuthID = authIDTextBox.Text;
                    firstExt.AuthPassword = authPasswordTextBox.Text;
                    firstExt.VMPIN = pinNoTextBox.Text;
                }

                // Voicemail options are applied to every extension; the combo indexes are cast
                // back to the enums.
                foreach (Extension ext in _extArr)
                {
                    ext.VMEnabled = vmailEncheckBox.Checked;
                    ext.VMPlayCallerID = callerIDCheckBox.Checked;
                    ext.VMPlayMsgDateTime = (VMPlayMsgDateTimeType)dTimeComboBox.SelectedIndex;
                    ext.VMEmailOptions = (VMEmailOptionsType)emOptComboBox.SelectedIndex;
                }

                Templates.PhoneTemplate phoneTemplate;
                Dictionary<string, bool> phonesOriProvUpd = new Dictionary<string, bool>();
                Dictionary<string, Templates.PhoneTemplate> phTemps = null;
                // phonesOriProvUpd maps each extension number to the result of SaveProvisionings,
                // and phTemps collects any template that call returns; both go to AsyncSaving.
                // Dictionary.Add throws if two extensions share a number.
                foreach (Extension ext in _extArr)
                {
                    phoneTemplate = null;
                    if (isMulEdit)
                    {
                        // In multi-edit, an extension with a device keeps that device's MAC and
                        // interface; one without a device uses validInterfaceForProvisioning.
                        if (ext.PhoneDevices.Length > 0)
                        {
                            phonesOriProvUpd.Add(ext.Number,
                                _provisionExt.SaveProvisionings(ext, ext.PhoneDevices[0].MAC,
                                                                ext.PhoneDevices[0].Interface, out phoneTemplate));
                        }
                        else
                        {
                            phonesOriProvUpd.Add(ext.Number,
                                _provisionExt.SaveProvisionings(ext, validInterfaceForProvisioning, out phoneTemplate));
                        }
                    }
                    else
                    {
                        // For a single extension, provisioning is saved only when an interface is
                        // chosen or a device exists. Otherwise false is recorded, which later
                        // sends it down the default provisioning path.
                        if (((_provisionExt.InterfaceCombo.SelectedItem != null) || (ext.PhoneDevices.Length > 0)))
                        {
                            phonesOriProvUpd.Add(ext.Number,
                                _provisionExt.SaveProvisionings(ext, validInterfaceForProvisioning, out phoneTemplate));
                        }
                        else
                        {
                            phonesOriProvUpd.Add(ext.Number, false);
                        }
                    }

                    // phTemps is created only when a template comes back, so it stays null when
                    // none did, and AsyncSaving then uses the default provisioning path for every
                    // extension.
                    if (phoneTemplate != null)
                    {
                        if (phTemps == null)
                            phTemps = new Dictionary<string, Templates.PhoneTemplate>();
                        phTemps[ext.Number] = phoneTemplate;
                    }
                }

                foreach (Extension ext in _extArr)
                {
                    ext.QueueStatus = (QueueStatusType)queuesStatComboBox.SelectedIndex;

                    ext.DeliverAudio = pbxCheckBox.Checked;
                    ext.SupportReinvite = inviteCheckBox.Checked;
                    ext.SupportReplaces = headerCheckBox.Checked;
                    ext.Internal = disExtCallsCheckBox.Checked;
                    ext.RecordCalls = recordCallsCheckBox.Checked;
                    ext.Enabled = !disableExtCheckBox.Checked;
                    ext.EnableSRTP = switchSRTPCheckBox.Checked;
                }

                // SIP ID and outbound caller ID are per-extension values, so multi-edit leaves
                // them alone.
                if (!isMulEdit)
                {
                    firstExt.SIPID = sipTextBox.Text;
                    firstExt.OutboundCallerID = callerIDTextBox.Text;
                }

                // Argument positions are fixed: 0 templates, 1 provisioning flags, 2 applyChanges,
                // 3 phone language, then 4 and 5 the RSS documents, added only for OK. AsyncSaving
                // reads them by these positions and tests Count > 5 for the documents.
                ArrayList args = new ArrayList();
                args.Add(phTemps);
                args.Add(phonesOriProvUpd);
                args.Add(applyChanges);

                // The language is passed only when the provisioning language combo is enabled and
                // has a selection; otherwise an empty string is stored and later written as the
                // language property.
                if (_provisionExt.LangCombo.Enabled && _provisionExt.LangCombo.SelectedItem != null)
                    args.Add(_provisionExt.LangCombo.SelectedItem.ToString());
                else
                    args.Add(string.Empty);

                if (!applyChanges)
                {
                    args.Add(rssPhones[0]);
                    args.Add(rssPhones[1]);
                }
                // Hands the list to AsyncSaving through the base control's AsyncOp, with the
                // translated saving caption.
                AsyncOp(args, AsyncSaving, Language.GetTranslation("saving"));

                if (_extArr.Length > 0)
                {
                    // Points the operator parameter at the new number when the operator extension
                    // was renumbered.
                    if (oldExtNo)
                        ChangeOpExt(_extArr[0].Number, ps);
                }

                if (_extArr.Length == 1)
                {
                    // The error marks on password and PIN are cleared or set by comparing each
                    // with the number now stored in the extension.
                    if (_extArr[0].Number != _extArr[0].AuthPassword)
                    {
                        Utilities.ClearError(authPasswordTextBox, authPasswordTextBox);
                        authPasswordTextBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        Utilities.SetError(authPasswordTextBox, authPasswordTextBox);
                    }

                    if (_extArr[0].Number != _extArr[0].VMPIN)
                    {
                        Utilities.ClearError(pinNoTextBox, pinNoTextBox);
                        pinNoTextBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        Utilities.SetError(pinNoTextBox, pinNoTextBox);
                    }

                    // Remembers the new number, so the next new extension suggests numbers above
                    // it.
                    if (_createExtension)
                    {
                        Utilities.CurrentExtNo = Utilities.StringToInt(firstExt.Number);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " +
                                e.Message,
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs the save for each extension in this order: rules, custom hours, current
        /// profile, the mobile-number rewrite in forwarding rules, Extension.Save, stale
        /// provisioning-file cleanup, phone-system properties and provisioning files. The profile
        /// index and NeedsProvisioning are read through Invoke, and the provisioning editor is
        /// called through its own Invoke.
        /// </summary>
        private void AsyncSaving(object args)
        {
            ArrayList argList = args as ArrayList;
            Dictionary<string, Templates.PhoneTemplate> phTempDict =
                argList[0] as Dictionary<string, Templates.PhoneTemplate>;
            Dictionary<string, bool> phonesOriProvUpd = argList[1] as Dictionary<string, bool>;
            bool applyChanges = (bool)argList[2];

            XmlDocument xmlPhoneDoc = null;
            XmlDocument xmlSupPhDoc = null;
            // The documents are present only when SaveSettings was called from OK and appended
            // items 4 and 5.
            if (argList.Count > 5)
            {
                xmlPhoneDoc = argList[4] as XmlDocument;
                xmlSupPhDoc = argList[5] as XmlDocument;
            }

            string language = string.Empty;
            string mobileNo;
            bool modsNeedsUpdate = false;
            Dictionary<string, DNProperty> dnPropDict = null;

            // Dashes are removed, so "555-123-4567" becomes "5551234567". This form is used for
            // rule matching and for the stored mobile property.
            mobileNo = mobileNoTextBox.Text.Trim().Replace("-", "");
            // modsNeedsUpdate becomes true only when SaveData returns false and the office-hours
            // specific-hours setting changed. dnPropDict may be filled by SaveData, and
            // SaveCurrentStatus consults it.
            if (_advFwRules != null)
            {
                if (!_advFwRules.SaveData(applyChanges, mobileNo, _hoursUserCtrl.UseSpecificHours,
                    _hoursUserCtrl.OfficeHours, ref dnPropDict))
                {
                    modsNeedsUpdate = _hoursUserCtrl.SpecificHourChanged;
                }
            }
            else if (_excRules != null)
            {
                _excRules.SaveData(applyChanges, _extArr);
            }

            string provFolder = Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath);
            string prevTemp = null;
            string macAdd = null;
            string ext = null;
            string phoneTempPath = null;

            foreach (Extension extension in _extArr)
            {
                // Custom hours are saved before the profile is chosen. Profiles are updated for
                // every multi-edit extension, or when modsNeedsUpdate is set.
                _hoursUserCtrl.SaveCustomHours(extension);

                // Save the current status (available, custom, away, etc) set 
                SaveCurrentStatus(extension, dnPropDict);
                if (_extArr.Length > 1 || modsNeedsUpdate)
                {
                    _hoursUserCtrl.UpdateProfiles(extension);
                }

                // The template file name, MAC and number from before the save are captured, so
                // stale files can be deleted when the template changes or the device is removed.
                prevTemp = null;
                if (extension.PhoneDevices.Length > 0)
                {
                    prevTemp = extension.PhoneDevices[0].TemplateFilename;
                    macAdd = extension.PhoneDevices[0].MAC;
                    ext = extension.Number;
                }

                // When the mobile number changed, external forwarding destinations equal to the
                // old number (Tag) are switched to the new one. For example, old 5551234 and new
                // 5559876 turn an ExternalNumber rule to 5551234 into 5559876. The array is
                // written back only if a rule changed. In multi-edit Tag is never set, so this is
                // skipped.
                if (mobileNoTextBox.Tag != null && mobileNoTextBox.Tag.ToString() != mobileNo)
                {
                    bool bymobileExtAssigned = false;
                    List<ExtensionRule> forwRuleList = new List<ExtensionRule>();

                    foreach (ExtensionRule rule in extension.ForwardingRules)
                    {
                        if (rule.Forward.To == DestinationType.ExternalNumber ||
                            rule.Forward.To == DestinationType.ExternalForwardAvailable ||
                            rule.Forward.To == DestinationType.ExternalForwardBusy)
                        {
                            if (rule.Forward.External != mobileNo &&
                                rule.Forward.External == mobileNoTextBox.Tag.ToString())
                            {
                                rule.Forward.External = mobileNo;
                                bymobileExtAssigned = true;
                            }
                        }
                        forwRuleList.Add(rule);
                    }

                    if (bymobileExtAssigned)
                    {
                        extension.ForwardingRules = forwRuleList.ToArray();
                    }
                }

                // Saved before the cleanup check, which compares the pre-save template with the
                // device's template afterwards.
                extension.Save();

                // If the phone template has changed or the phone was removed, delete the old provisioning files
                if ((prevTemp != null && extension.PhoneDevices.Length > 0 && prevTemp != extension.PhoneDevices[0].TemplateFilename)
                    || (prevTemp != null && extension.PhoneDevices.Length == 0))
                {
                    // Deletes using the pre-save template, MAC and number.
                    Utilities.DeleteProvFiles(prevTemp, macAdd, ext);
                }

                // Always true, since SaveSettings adds four items before the optional documents,
                // so the language string, possibly empty, is always written as the phone-language
                // property.
                if (argList.Count > 3)
                    CreateOrUpdateProp(extension, ParameterDefinitions.PhLanguageProp.Name,
                                       ParameterDefinitions.PhLanguageProp.Description, argList[3].ToString());

                // Runs the provisioning editor's save for this extension through its Invoke.
                _provisionExt.Invoke(new Action<Extension>(_provisionExt.SavePhoneProvisioning),
                                     new object[] { extension });

                //Updating  provisioning files and configuration data for the extensions who has been saved by BRIVOLIA Assistant phones
                if (phTempDict != null && phonesOriProvUpd[extension.Number] && phTempDict.ContainsKey(extension.Number))
                {
                    // For extensions flagged true that have a template, the template writer runs
                    // in multi-edit, when NeedsProvisioning (on the UI thread) reports a change,
                    // or when the provisioning editor has changes. Its returned path is later used
                    // in the notify URL. Every other case uses the default ProvisioningWriter
                    // call.
                    if (_extArr.Length > 1 ||
                        (bool)this.Invoke(new CheckProvDlg(NeedsProvisioning)) || _provisionExt.HasChanges)
                    {
                        phoneTempPath = SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.WriteProvisioningFile(provFolder,
                            extension, extension.PhoneDevices[0], phTempDict[extension.Number]);
                    }
                    else
                    {
                        SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(provFolder, extension);
                    }
                }
                else
                {
                    SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(provFolder, extension);
                }

                // Flags are stored as "1"/"0" properties; CreateOrUpdateProp saves only when the
                // stored value differs.
                CreateOrUpdateProp(extension, "TURNOFFMYPHONE", "", (trnOffMyPhCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.HideExtension.Name, ParameterDefinitions.HideExtension.Description, (hideExtInCACheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.HideForwardingRulesTab.Name, ParameterDefinitions.HideForwardingRulesTab.Description, (hideFwrdRuleTabCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.HideExtensionDetailsTab.Name, ParameterDefinitions.HideExtensionDetailsTab.Description, (hideExtDetailsTabCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.HideCallerIDInfo.Name, ParameterDefinitions.HideCallerIDInfo.Description, (hideCallerIDCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.ReboundScreening.Name, ParameterDefinitions.ReboundScreening.Description,
                                    (callScreeningCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.AllowLanOnly.Name, ParameterDefinitions.AllowLanOnly.Description,
                                    (blockUnregExtCheckBox.Checked) ? "1" : "0");
                CreateOrUpdateProp(extension, ParameterDefinitions.BlockRemoteTunnelConn.Name, ParameterDefinitions.BlockRemoteTunnelConn.Description,
                                    (blockTunnelCheckBox.Checked) ? "1" : "0");
                // The language returned by each call is fed into the call for the next extension.
                language = _hoursUserCtrl.SaveSettings(extension, language);
            }

            // The phonebook is regenerated for a single extension whose number or names differ
            // from the Tag values, or when it is new. dnTextBox.Tag holds the pre-save number set
            // in SaveSettings.
            if (_extArr.Length == 1)
            {
                if (dnTextBox.Tag.ToString() != _extArr[0].Number || firstNameTextBox.Tag.ToString() != _extArr[0].FirstName ||
                    lastNameTextBox.Tag.ToString() != _extArr[0].LastName || _createExtension)
                {
                    Utilities.GeneratePhonebook(null);
                }
                // The mobile number is stored only for a single extension, in its dash-free form.
                CreateOrUpdateProp(_extArr[0], ParameterDefinitions.MobileNumber.Name, ParameterDefinitions.MobileNumber.Description, mobileNo);

                // After Apply, the Tag baselines move to the saved values on the UI thread, so the
                // next Apply compares against them.
                if (applyChanges)
                {
                    this.Invoke(new ThreadStart(ResetTags));
                }
            }
            // A new extension may get a notification mail, depending on a system parameter.
            if (_createExtension)
            {
                SendMailToExt(_extArr[0]);
            }

            // Each RSS document is loaded from its translated web link, with an embedded-resource
            // fallback.
            if (xmlPhoneDoc != null)
            {
                GetRssLinks(xmlPhoneDoc, Language.GetTranslation("extinfo.phoneslink"), "preferred_phones_rss.xml");
            }

            if (xmlSupPhDoc != null)
            {
                GetRssLinks(xmlSupPhDoc, Language.GetTranslation("extinfo.suppphoneslink"), "tested_phones_rss.xml");
            }

            // A notify is sent only for a single extension with device info from SetMacAddress;
            // phoneTempPath is null when no template file was written.
            if (_devInfo != null && _extArr.Length == 1)
            {
                SendProvUrl(provFileName: phoneTempPath);
            }
        }

        /// <summary>
        /// Loads xmlDoc from an HTTP GET of link. On any failure it loads the embedded resource
        /// WebGuiInterface.Utilities.&lt;fileName&gt; instead, and if that also fails the document
        /// stays as it was. No exception leaves this method.
        /// </summary>
        private void GetRssLinks(XmlDocument xmlDoc, string link, string fileName)
        {
            try
            {
                HttpWebRequest preferredReq = WebRequest.Create(link) as HttpWebRequest;
                using (HttpWebResponse webResp = preferredReq.GetResponse() as HttpWebResponse)
                {
                    xmlDoc.Load(webResp.GetResponseStream());
                }
            }
            catch
            {
                try
                {
                    xmlDoc.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}{1}", "WebGuiInterface.Utilities.", fileName)));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the extension's current forwarding profile from the profile combo. For Available
        /// and Custom 1 it also sets the no-answer timeout and busy detection from DN properties.
        /// For every profile it copies the matching ring-mobile value into RingMobile when that
        /// value differs.
        /// </summary>
        private void SaveCurrentStatus(Extension ext, Dictionary<string, DNProperty> dnPropDict)
        {
            // A new extension is refreshed before its profiles and properties are read.
            if (_createExtension)
            {
                ext.Refresh();
            }
            // The combo is read on the UI thread through Invoke. An index of -1 matches no case
            // and leaves profile and timeouts untouched.
            int index = (int)Invoke(new SelectedIndexDlg(GetProfileSelIndex));
            DNProperty dnp;
            DNProperty mobDnp = null;
            switch (index)
            {
                //Available
                case 0:
                    // GetFwProfile returns null when no profile has that name, and CurrentProfile
                    // is then set to null.
                    ext.CurrentProfile = GetFwProfile(ext, "Available");

                    // The extension's own property takes precedence, with the rules editor's
                    // dictionary as fallback; a value of "20" sets NoAnswerTimeout to 20.
                    dnp = ext.GetPropertyByName(ParameterDefinitions.ExtAvailableTimeout.Name);
                    if (dnp == null && dnPropDict != null && dnPropDict.ContainsKey(ParameterDefinitions.ExtAvailableTimeout.Name))
                    {
                        dnp = dnPropDict[ParameterDefinitions.ExtAvailableTimeout.Name];
                    }
                    if (dnp != null)
                        ext.NoAnswerTimeout = Utilities.StringToInt(dnp.Value);

                    dnp = ext.GetPropertyByName(ParameterDefinitions.ExtAvBusyDetect.Name);
                    if (dnp == null && dnPropDict != null && dnPropDict.ContainsKey(ParameterDefinitions.ExtAvBusyDetect.Name))
                    {
                        dnp = dnPropDict[ParameterDefinitions.ExtAvBusyDetect.Name];
                    }
                    // "1" enables busy detection; any other value gives ExtensionOnly.
                    if (dnp != null)
                        ext.BusyDetection = (dnp.Value == "1") ? BusyDetectionType.Enabled : BusyDetectionType.ExtensionOnly;

                    // Unlike the timeouts, ring-mobile lookups prefer the dictionary over the
                    // extension property.
                    mobDnp = GetDnPropertyFromExt(ext, ParameterDefinitions.RingMobileAv.Name, dnPropDict);
                    break;
                //Away
                case 1:
                    ext.CurrentProfile = GetFwProfile(ext, "Away");
                    mobDnp = GetDnPropertyFromExt(ext, ParameterDefinitions.RingMobileAway.Name, dnPropDict);
                    break;
                //Out of office
                case 2:
                    ext.CurrentProfile = GetFwProfile(ext, "Out of office");
                    mobDnp = GetDnPropertyFromExt(ext, ParameterDefinitions.RingMobileOutOff.Name, dnPropDict);
                    break;
                //Custom 1
                case 3:
                    ext.CurrentProfile = GetFwProfile(ext, "Custom 1");
                    // Same precedence as for Available: extension property first, dictionary
                    // second.
                    dnp = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1Timeout.Name);
                    if (dnp == null && dnPropDict != null && dnPropDict.ContainsKey(ParameterDefinitions.ExtCustom1Timeout.Name))
                    {
                        dnp = dnPropDict[ParameterDefinitions.ExtCustom1Timeout.Name];
                    }
                    if (dnp != null)
                        ext.NoAnswerTimeout = Utilities.StringToInt(dnp.Value);

                    dnp = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1BusyDetect.Name);
                    if (dnp == null && dnPropDict != null && dnPropDict.ContainsKey(ParameterDefinitions.ExtCustom1BusyDetect.Name))
                    {
                        dnp = dnPropDict[ParameterDefinitions.ExtCustom1BusyDetect.Name];
                    }
                    if (dnp != null)
                        ext.BusyDetection = (dnp.Value == "1") ? BusyDetectionType.Enabled : BusyDetectionType.ExtensionOnly;

                    mobDnp = GetDnPropertyFromExt(ext, ParameterDefinitions.RingMobileCust1.Name, dnPropDict);
                    break;
                //Custom 2
                case 4:
                    ext.CurrentProfile = GetFwProfile(ext, "Custom 2");
                    mobDnp = GetDnPropertyFromExt(ext, ParameterDefinitions.RingMobileCust2.Name, dnPropDict);
                    break;
            }

            // RingMobile is rewritten only when the profile's value exists and differs from the
            // current one. A profile value "1" against a stored "0" updates it; a missing profile
            // value changes nothing.
            DNProperty mobDnPrpOld = ext.GetPropertyByName(ParameterDefinitions.RingMobile.Name);
            if (mobDnp != null)
            {
                if (mobDnPrpOld == null || !mobDnPrpOld.Value.Equals(mobDnp.Value))
                {
                    Utilities.CreateOrUpdateProp(ext, mobDnp.Value, ParameterDefinitions.RingMobile);
                }
            }
        }

        /// <summary>
        /// Returns the dictionary entry when present, otherwise the extension's own property
        /// (possibly null).
        /// </summary>
        private DNProperty GetDnPropertyFromExt(Extension ext, string propName, Dictionary<string, DNProperty> dnPropDict)
        {
            if (dnPropDict != null && dnPropDict.ContainsKey(propName))
            {
                return dnPropDict[propName];
            }
            return ext.GetPropertyByName(propName);
        }

        /// <summary>
        /// Sends one notify to the phone described by _devInfo. A softphone on Android, iPhone or
        /// Windows gets a provisioning-path notify; any other phone gets a URL notify, but only
        /// when a provisioning file was written. _devInfo is cleared only after a successful send,
        /// so a failed send is tried again on the next save.
        /// </summary>
        private void SendProvUrl(string provFileName)
        {
            if (_devInfo == null) return;

            string uaString = _devInfo.UserAgent.ToLower();
            if (uaString.Contains("3cxphone"))
            {
                if ((uaString.Contains("android") || uaString.Contains("iphone") || uaString.Contains("windows")))
                {
                    // A softphone match returns here even when sending fails, so the URL path is
                    // never tried for it.
                    if (SendAndroidURL(_devInfo, _extArr[0]))
                    {
                        _devInfo = null;
                    }
                    return;
                }
            }

            // provFileName is empty when no template file was written during this save, and then
            // nothing is sent.
            if (!string.IsNullOrEmpty(provFileName))
            {
                if (SendSnomYealinkUrl(_devInfo, _extArr[0], provFileName))
                {
                    _devInfo = null;
                }
            }
        }

        /// <summary>
        /// Sends a reboot-phone command whose event content points the phone at the extension's
        /// PROVPATH property. A missing property is re-read once after Refresh; if it is still
        /// missing, a warning is logged and false is returned. Any exception is logged and yields
        /// false.
        /// </summary>
        internal static bool SendAndroidURL(DeviceInfo devInfo, Extension ext)
        {
            try
            {
                DNProperty provPath = ext.GetPropertyByName("PROVPATH");

                if (provPath == null)
                {
                    ext.Refresh();
                    provPath = ext.GetPropertyByName("PROVPATH");
                    if (provPath == null)
                    {
                        Utilities.WriteSysLog(string.Format("Unable to send android/Iphone SIP Notify to extension: {0} \r\nThe provisioning path is empty.", ext),
                            EventLogEntryType.Warning);
                        return false;
                    }
                }

                PBXAPI.PBXConnection c = Utilities.CreatePbxConn();
                Dictionary<string, string> values = new Dictionary<string, string>();
                values["event-name"] = "android-provisioning";
                // The provisioning path is placed as the ExecuteItem URI inside a small XML body.
                values["event-content"] = string.Format("<AndroidIPPhone><ExecuteItem URI = \"{0}\"/></AndroidIPPhone>", provPath.Value);
                values["event-content-type"] = "application";
                values["event-content-subtype"] = "xml";
                // The contact value is taken from the device parameters; if no contact key is
                // present, the whole parameter string is used.
                values["contact"] = GetParameter(devInfo, stContact);

                c.InvokeCommand("reboot-phone", values);
            }
            catch (Exception exc)
            {
                Utilities.WriteSysLog(string.Format("Unable to send android/Iphone SIP Notify to extension: {0} \r\n Error: {1} \r\n Stack: {2}", ext, exc.Message, exc.StackTrace),
                    EventLogEntryType.Warning);
                return false;
            }

            return true;
        }

        internal bool SendSnomYealinkUrl(DeviceInfo devInfo, Extension ext, string provFileName)
        {
            try
            {
                string fileUrl = string.Format("http://{0}:{1}/provisioning/{2}", ext.PhoneDevices[0].Interface,
                    GlobalFcts.GetProvPortPath(),
                    provFileName);

                PBXAPI.PBXConnection c = Utilities.CreatePbxConn();
                Dictionary<string, string> values = new Dictionary<string, string>();
                values["event-name"] = "ua-profile";
                values["event-content"] = fileUrl;
                values["event-content-type"] = "application";
                values["event-content-subtype"] = "url";
                values["contact"] = GetParameter(devInfo, stContact);
                // When the parameters contain "snom", From and To headers of the form
                // <sip:MAC%<mac>@<interface>:<sip port>> are added with any "MAC:" prefix removed.
                // For example, "MAC:AB12" gives <sip:MAC%AB12@host:port>, and a missing SipPort
                // parameter leaves the port empty.
                if (devInfo.Parameters.Contains("snom"))
                {
                    PhoneSystem ps = PhoneSystem.Root;
                    Parameter p = ps.GetParameterByName(ParameterDefinitions.SipPort.Name);
                    string sipPort = (p != null) ? p.Value : string.Empty;
                    values["sip-from"] = string.Format("<sip:MAC%{0}@{1}:{2}>", devInfo.MAC.Replace("MAC:", string.Empty), ext.PhoneDevices[0].Interface, sipPort);
                    values["sip-to"] = string.Format("<sip:MAC%{0}@{1}:{2}>", devInfo.MAC.Replace("MAC:", string.Empty), ext.PhoneDevices[0].Interface, sipPort);
                }

                c.InvokeCommand("reboot-phone", values);
            }
            catch (Exception exc)
            {
                Utilities.WriteSysLog(string.Format("Unable to send snom/yealink SIP Notify to extension: {0} \r\n Error: {1} \r\n Stack: {2}", ext, exc.Message, exc.StackTrace),
                    EventLogEntryType.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the text after prmToSearch up to the next semicolon, with quotes and equals
        /// signs removed and trimmed. For example, a=1;contact="sip:x";b=2 searched for contact
        /// yields sip:x. When the key is absent, the whole parameter string is returned.
        /// </summary>
        private static string GetParameter(DeviceInfo devInfo, string prmToSearch)
        {
            const string sep = ";";
            string prms = devInfo.Parameters;
            string value = string.Empty;
            int indx;
            if ((indx = prms.IndexOf(prmToSearch, StringComparison.InvariantCulture)) != -1)
            {
                int posOfEnd = prms.IndexOf(sep, indx + 1, StringComparison.InvariantCulture);
                if (posOfEnd != -1)
                {
                    value = prms.Substring(indx + prmToSearch.Length, posOfEnd - indx - prmToSearch.Length);
                }
                else
                {
                    value = prms.Substring(indx + prmToSearch.Length);
                }

                value = value.Replace("\"", string.Empty).Replace("=", string.Empty).Trim();
            }
            else
            {
                value = prms;
            }
            return value;
        }

        /// <summary>
        /// Multi-edit always returns false. Otherwise it returns true for a new extension, pending
        /// device info, any number, name or credential differing from its Tag baseline, or when the
        /// provisioning editor reports a need. AsyncSaving calls it through Invoke.
        /// </summary>
        private bool NeedsProvisioning()
        {
            if (_extArr.Length > 1)
                return false;

            return (_createExtension || _devInfo != null ||
                !dnTextBox.Tag.Equals(dnTextBox.Text) ||
                !firstNameTextBox.Tag.Equals(firstNameTextBox.Text)
                || !lastNameTextBox.Tag.ToString().Equals(lastNameTextBox.Text) ||
                !authIDTextBox.Tag.Equals(authIDTextBox.Text)
                || !authPasswordTextBox.Tag.Equals(authPasswordTextBox.Text) ||
                _provisionExt.NeedsProvisioning());
        }

        /// <summary>
        /// Moves each Tag baseline to the current text and resets the provisioning editor's
        /// baselines too.
        /// </summary>
        private void ResetTags()
        {
            dnTextBox.Tag = dnTextBox.Text;
            firstNameTextBox.Tag = firstNameTextBox.Text;
            lastNameTextBox.Tag = lastNameTextBox.Text;
            authIDTextBox.Tag = authIDTextBox.Text;
            authPasswordTextBox.Tag = authPasswordTextBox.Text;
            _provisionExt.ResetTags();
        }

        /// <summary>
        /// Exact, case-sensitive name match; the first match wins, and null is returned when none
        /// matches.
        /// </summary>
        private FwdProfile GetFwProfile(Extension ext, string profileName)
        {
            foreach (FwdProfile fp in ext.FwdProfiles)
            {
                if (fp.Name == profileName)
                {
                    return fp;
                }
            }
            return null;
        }

        private int GetProfileSelIndex()
        {
            return profilesComboBox.SelectedIndex;
        }

        /// <summary>
        /// Creates the property as a PhoneSystemProperty with the given name and description when
        /// it is missing, then saves only if its value differs from val. Returns whether a save
        /// happened.
        /// </summary>
        private bool CreateOrUpdateProp(Extension ext, string propName, string descr, string val)
        {
            bool valueChanged = false;
            DNProperty dnp = ext.GetPropertyByName(propName);
            if (dnp == null)
            {
                dnp = ext.CreateProperty();
                dnp.Name = propName;
                dnp.Description = descr;
                dnp.Type = PropertyType.PhoneSystemProperty;
            }

            if (dnp.Value != val)
            {
                dnp.Value = val;
                dnp.Save();
                valueChanged = true;
            }
            return valueChanged;
        }

        /// <summary>
        /// Checks the single-extension form fields before anything is copied into the extension. On
        /// failure it marks the field, shows a message, selects the relevant tab and returns false.
        /// Number checks stop at the first problem, while the length checks on names, email and
        /// credentials collect every failing field into one message.
        /// </summary>
        private bool ValidateInsertedData(PhoneSystem ps, Extension firstExt)
        {
            Tenant tenant = ps.GetTenants()[_tenantIndex];
            DN[] dnArr = tenant.GetDN();

            string extNoLen = string.Empty;
            // ENL holds the required extension-number length as a string.
            Parameter extNoLength = ps.GetParameterByName("ENL");
            if (extNoLength != null)
            {
                extNoLen = extNoLength.Value;
            }

            Utilities.ClearError(dnTextBox, extNoLabel);
            // The duplicate check runs only when the number changed, against every DN of the
            // tenant.
            if (!firstExt.Number.Equals(dnTextBox.Text.Trim()))
            {
                string number = dnTextBox.Text.Trim();
                foreach (DN t in dnArr)
                {
                    if (t.Number.Equals(number))
                    {
                        Utilities.SetError(dnTextBox, extNoLabel);
                        MessageBox.Show(Language.GetTranslation("An extension with the same number already exists. Please choose another extension number"),
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabControl1.SelectedIndex = 0;
                        return false;
                    }
                }
            }

            // A number starting with 0 is rejected on its own, before the length and digit checks.
            if (dnTextBox.Text.StartsWith("0"))
            {

                MessageBox.Show(Language.GetTranslation("editext.invalidextnumber"),
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utilities.SetError(dnTextBox, extNoLabel);
                tabControl1.SelectedIndex = 0;
                return false;
            }

            bool error = false;
            string fieldsWithErrors = string.Empty;

            // Length and digit errors are collected rather than returned; for example, "12a" fails
            // NumericRegExp and is listed.
            if (dnTextBox.Text.Length > DN.MaxFieldLengthNumber || !Utilities.NumericRegExp.IsMatch(dnTextBox.Text))
            {
                Utilities.SetError(dnTextBox, extNoLabel);
                fieldsWithErrors = Language.GetTranslation("extview.list.extnum");
                error = true;
            }

            // The length must equal ENL exactly; ENL "3" rejects "1000" with a message where
            // %%noLen%% becomes 3. This returns at once, before the collected errors are shown.
            if (dnTextBox.Text.Length.ToString() != extNoLen)
            {
                Utilities.SetError(dnTextBox, extNoLabel);
                tabControl1.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("extview.list.extNoLengthErr").Replace("%%noLen%%", extNoLen),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Utilities.ClearError(firstNameTextBox, fNameLabel);
            if (firstNameTextBox.Text.Length > Extension.MaxFieldLengthFirstName)
            {
                Utilities.SetError(firstNameTextBox, fNameLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("extview.list.fname");
                error = true;
            }

            Utilities.ClearError(lastNameTextBox, lNameLabel);
            if (lastNameTextBox.Text.Length > Extension.MaxFieldLengthLastName)
            {
                Utilities.SetError(lastNameTextBox, lNameLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("extview.list.lname");
                error = true;
            }

            // An empty email is accepted; a non-empty one must fit the maximum length and match
            // EmailRegEx.
            Utilities.ClearError(emailTextBox, emailaddLabel);
            if (emailTextBox.Text.Length > Extension.MaxFieldLengthEmailAddress ||
                (emailTextBox.Text != string.Empty && !Utilities.EmailRegEx.IsMatch(emailTextBox.Text)))
            {
                Utilities.SetError(emailTextBox, emailaddLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("editext.gen.grp1.email");
                error = true;
            }

            Utilities.ClearError(authIDTextBox, authIDLabel);
            if (authIDTextBox.Text.Length > Extension.MaxFieldLengthAuthID)
            {
                Utilities.SetError(authIDTextBox, authIDLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("editext.gen.grp2.Id");
                error = true;
            }
            // An empty auth ID is rejected as well as an over-long one.
            if (authIDTextBox.Text == string.Empty)
            {
                Utilities.SetError(authIDTextBox, authIDLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("editext.gen.grp2.Id");
                error = true;
            }

            Utilities.ClearError(authPasswordTextBox, authPassLabel);
            if (authPasswordTextBox.Text.Length > Extension.MaxFieldLengthAuthID)
            {
                Utilities.SetError(authPasswordTextBox, authPassLabel);
                fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("editext.gen.grp2.psw");
                error = true;
            }

            Utilities.ClearError(pinNoTextBox, pinNumberLabel);
            // The PIN is checked only while its box is enabled, which
            // vmailEncheckBox_CheckedChanged ties to voicemail being on.
            if (pinNoTextBox.Enabled)
            {
                if (pinNoTextBox.Text.Length > Extension.MaxFieldLengthVMPIN || !Utilities.NumericRegExp.IsMatch(pinNoTextBox.Text))
                {
                    Utilities.SetError(pinNoTextBox, pinNumberLabel);
                    fieldsWithErrors = fieldsWithErrors + ((fieldsWithErrors != string.Empty) ? ", " : string.Empty) + Language.GetTranslation("editext.gen.grp3.pinnum");
                    error = true;
                }
            }

            // One message lists every collected field, separated by commas.
            if (error)
            {
                tabControl1.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("Please enter valid values for") + " " + fieldsWithErrors,
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The SIP ID is checked only after the other fields pass; a failure selects tab 3.
            Utilities.ClearError(sipTextBox, sipIDLabel);
            if (!IsValidSipID(dnArr, tenant, firstExt))
            {
                Utilities.SetError(sipTextBox, sipIDLabel);
                tabControl1.SelectedIndex = 3;
                MessageBox.Show(Language.GetTranslation("Please enter valid values for") + " " +
                                Language.GetTranslation("editext.other.grp1.sipid"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // A changed, non-empty, non-numeric outbound caller ID only produces a warning and
            // shows its tab; validation still passes.
            if (callerIDTextBox.Text.Trim() != string.Empty && callerIDTextBox.Text.Trim() != firstExt.OutboundCallerID &&
                !Utilities.NumericRegExp.IsMatch(callerIDTextBox.Text.Trim()))
            {
                tabControl1.SelectedIndex = 3;
                MessageBox.Show(Language.GetTranslation("editext.other.outbcallerid.warn"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }

            return true;
        }

        /// <summary>
        /// An empty SIP ID is valid. Otherwise it must start with a letter or digit, must not end
        /// in @ or ., and must not equal another DN's number or another extension's SIP ID in the
        /// tenant. The pattern is anchored only at the start, so "bob.smith" passes and "-bob"
        /// fails.
        /// </summary>
        private bool IsValidSipID(DN[] dnArr, Tenant tenant, Extension firstExt)
        {
            Regex sipReg = new Regex("^[A-Za-z0-9](([_\\.\\-]?[a-zA-Z0-9]+)*)", RegexOptions.Compiled);
            string sipID = sipTextBox.Text.Trim();

            if (sipID != string.Empty)
            {
                if (!sipReg.IsMatch(sipID) || sipID.EndsWith("@") || sipID.EndsWith("."))
                {
                    return false;
                }
            }
            if (sipID.Equals(string.Empty))
            {
                return true;
            }
            foreach (DN tenantDn in dnArr)
            {
                if (firstExt != tenantDn && tenantDn.Number.Equals(sipID))
                {
                    return false;
                }
            }

            Extension[] extArr = tenant.GetExtensions();

            foreach (Extension ext in extArr)
            {
                if (firstExt != ext && ext.SIPID.Equals(sipID))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Mails the extension only when the NotiFyUserWhenExtAdd parameter exists and is not "0",
        /// refreshing the extension first. Exceptions reach the caller.
        /// </summary>
        private void SendMailToExt(Extension ext)
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                Parameter param = ps.GetParameterByName(ParameterDefinitions.NotiFyUserWhenExtAdd.Name);
                bool useEmail = (param != null) && (!param.Value.Equals("0"));
                if (useEmail)
                {
                    ext.Refresh();
                    Utilities.SendMailToExt(ext);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reacts only to a DN equal to _extArr[0]. updated false means it was deleted by another
        /// session: a notice is shown and the default page is opened. Other updates are ignored.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (!(obj is DN))
                return;

            if ((obj as DN) == _extArr[0])
            {
                try
                {
                    if (!updated)
                    {
                        MessageBox.Show(Language.GetTranslation("The extension was deleted by other session. Please check the other users connected to the interface"),
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " +
                                    exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enables the voicemail sub-options while voicemail is on. The PIN field is toggled only
        /// for a single extension, because multi-edit keeps it disabled.
        /// </summary>
        private void vmailEncheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControl(callerIDCheckBox, !vmailEncheckBox.Checked);
            Utilities.DisableControl(plyCallerIdLabel, !vmailEncheckBox.Checked);
            Utilities.DisableControl(dTimeComboBox, !vmailEncheckBox.Checked);
            Utilities.DisableControl(dTimeLabel, !vmailEncheckBox.Checked);
            Utilities.DisableControl(dTimeComboBox, !vmailEncheckBox.Checked);
            Utilities.DisableControl(emOptComboBox, !vmailEncheckBox.Checked);
            Utilities.DisableControl(emOptLabel, !vmailEncheckBox.Checked);
            if (_extArr.Length == 1)
            {
                Utilities.DisableControl(pinNoTextBox, !vmailEncheckBox.Checked);
                Utilities.DisableControl(pinNumberLabel, !vmailEncheckBox.Checked);
            }
        }

        /// <summary>
        /// Replaces support depends on reinvite: turning reinvite off also unchecks replaces and
        /// disables its panel.
        /// </summary>
        private void inviteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!inviteCheckBox.Checked)
            {
                headerCheckBox.Checked = false;
            }
            Utilities.DisableControls(supReplPanel.Controls, !inviteCheckBox.Checked);
        }

        /// <summary>
        /// Creates the operator-extension parameter when missing, then saves newNumber into it.
        /// </summary>
        private void ChangeOpExt(string newNumber, PhoneSystem ps)
        {
            Parameter opExtPrp = ps.GetParameterByName(ParameterDefinitions.OperatorExt.Name);
            if (opExtPrp == null)
            {
                opExtPrp = ps.CreateParameter();
                opExtPrp.Name = ParameterDefinitions.OperatorExt.Name;
                opExtPrp.Description = ParameterDefinitions.OperatorExt.Description;
                opExtPrp.Type = ParameterDefinitions.OperatorExt.ParamType;
            }
            opExtPrp.Value = newNumber;
            opExtPrp.Save();
        }

        /// <summary>
        /// Toggles masking. Tag holds the shown state and a null Tag counts as masked, so the first
        /// click reveals the text.
        /// </summary>
        private void showPassButton_Click(object sender, EventArgs e)
        {
            if (showPassButton.Tag == null || (bool)showPassButton.Tag == false)
            {
                authPasswordTextBox.PasswordChar = '\0';
                showPassButton.Tag = true;
            }
            else
            {
                authPasswordTextBox.PasswordChar = '*';
                showPassButton.Tag = false;
            }
        }

        /// <summary>
        /// Same toggle for the PIN field; LoadExt calls it once for a new extension to reveal the
        /// generated PIN.
        /// </summary>
        private void showPinButton_Click(object sender, EventArgs e)
        {
            if (showPinButton.Tag == null || (bool)showPinButton.Tag == false)
            {
                pinNoTextBox.PasswordChar = '\0';
                showPinButton.Tag = true;
            }
            else
            {
                pinNoTextBox.PasswordChar = '*';
                showPinButton.Tag = false;
            }
        }

        /// <summary>
        /// Groups a forwarding destination type, the selected action index and the destination
        /// value.
        /// </summary>
        struct DestinationForwarding
        {
            public DestinationType _destType;
            public int _actIndex;
            public object _destValue;

            public DestinationForwarding(DestinationType destType, int selActIndex, object destValue)
            {
                _destType = destType;
                _actIndex = selActIndex;
                _destValue = destValue;
            }
        }

        /// <summary>
        /// Drops the extension array reference before disposing the designer container and the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _extArr = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds five tabs (general, forwarding, provisioning, other, office hours) and an
        /// exception tab that LoadExt adds only in multi-edit. Texts are translation keys. It wires
        /// OK, Cancel, Apply, the two show buttons, the voicemail box and the reinvite box to their
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle17 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle18 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle19 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle20 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle21 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle22 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle23 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle24 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle25 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle26 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle27 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle28 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle29 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle30 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle31 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle32 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle33 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.tabControl1 = new Gizmox.WebGUI.Forms.TabControl();
            this.tabPage1 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox3 = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPinButton = new Gizmox.WebGUI.Forms.Button();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.CallerIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceDateIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.PinNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.EmailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pinNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.emOptComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.emOptLabel = new Gizmox.WebGUI.Forms.Label();
            this.pinNumberLabel = new Gizmox.WebGUI.Forms.Label();
            this.dTimeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.dTimeLabel = new Gizmox.WebGUI.Forms.Label();
            this.plyCallerIdLabel = new Gizmox.WebGUI.Forms.Label();
            this.callerIDCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.vmailEncheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.label11 = new Gizmox.WebGUI.Forms.Label();
            this.authGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassButton = new Gizmox.WebGUI.Forms.Button();
            this.PasswordIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IdIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.authIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.authIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.authPasswordTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.authPassLabel = new Gizmox.WebGUI.Forms.Label();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.userInfGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.mobileNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.mobileNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.mobileNoIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.EmailAddressIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LastNameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.FirstNameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExttensionNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.lNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.lastNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.emailTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.emailaddLabel = new Gizmox.WebGUI.Forms.Label();
            this.fNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.firstNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.dnTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage2 = new Gizmox.WebGUI.Forms.TabPage();
            this.provisionTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.tabPage3 = new Gizmox.WebGUI.Forms.TabPage();
            this.extOptGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.voiceMailPinAuthPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pinauthIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.voiceMailPinAuthLabel = new Gizmox.WebGUI.Forms.Label();
            this.voiceMailPinAuthCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.blockTunnelPanel = new Gizmox.WebGUI.Forms.Panel();
            this.blockTunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.blockTunnelLabel = new Gizmox.WebGUI.Forms.Label();
            this.blockTunnelCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.blockUnregExtPanel = new Gizmox.WebGUI.Forms.Panel();
            this.blockextIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.blockUnregExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.blockUnregExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.callScreeningPanel = new Gizmox.WebGUI.Forms.Panel();
            this.callscreeningIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callScreeningLabel = new Gizmox.WebGUI.Forms.Label();
            this.callScreeningCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.disExtPanel = new Gizmox.WebGUI.Forms.Panel();
            this.DisableExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.disableExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.disExtCallsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.DisableCallsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.disExtCallsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.recCallsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.RecordCallsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.recordCallsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.groupBox5 = new Gizmox.WebGUI.Forms.GroupBox();
            this.hideExtDetailsTabPanel = new Gizmox.WebGUI.Forms.Panel();
            this.extTabHideIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.hideExtDetailsTabLabel = new Gizmox.WebGUI.Forms.Label();
            this.hideExtDetailsTabCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.hideFwrTabPanel = new Gizmox.WebGUI.Forms.Panel();
            this.fwrTabHideIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.hideFwrTabLabel = new Gizmox.WebGUI.Forms.Label();
            this.hideFwrdRuleTabCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.panel6 = new Gizmox.WebGUI.Forms.Panel();
            this.turnOffMyPhLabel = new Gizmox.WebGUI.Forms.Label();
            this.TurnOffMyPhoneButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.trnOffMyPhCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.hideExtPanel = new Gizmox.WebGUI.Forms.Panel();
            this.hideExtInCaIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.hideExtInCALabel = new Gizmox.WebGUI.Forms.Label();
            this.hideExtInCACheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.panel4 = new Gizmox.WebGUI.Forms.Panel();
            this.switchOnSRTPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.switchSRTPLabel = new Gizmox.WebGUI.Forms.Label();
            this.switchSRTPCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.supReplPanel = new Gizmox.WebGUI.Forms.Panel();
            this.SupportHeaderIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.headerCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.supReplacePanel = new Gizmox.WebGUI.Forms.Panel();
            this.label27 = new Gizmox.WebGUI.Forms.Label();
            this.inviteCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.SupportReIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.panel3 = new Gizmox.WebGUI.Forms.Panel();
            this.label28 = new Gizmox.WebGUI.Forms.Label();
            this.pbxCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.PBXAudioIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label29 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox7 = new Gizmox.WebGUI.Forms.GroupBox();
            this.profileHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.profilesComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.profileIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.SIPIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.OutboardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label50 = new Gizmox.WebGUI.Forms.Label();
            this.sipIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.sipTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callerIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callerIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.questatLabel = new Gizmox.WebGUI.Forms.Label();
            this.queuesStatComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.officeHoursTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.extExceptionTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.hideCallerIDPanel = new Gizmox.WebGUI.Forms.Panel();
            this.hideCallerIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.hideCalllerIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.hideCallerIDCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            iconResourceHandle1.File = "extension16.png";
            this.phonePictureBox.Image = iconResourceHandle1;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(836, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "editext.title";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.provisionTabPage);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.officeHoursTabPage);
            this.tabControl1.Location = new System.Drawing.Point(5, 31);
            this.tabControl1.Multiline = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(874, 829);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.authGroupBox);
            this.tabPage1.Controls.Add(this.userInfGroupBox);
            this.tabPage1.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(848, 579);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "editext.gen.title";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.showPinButton);
            this.groupBox3.Controls.Add(this.VoiceMailIButton);
            this.groupBox3.Controls.Add(this.CallerIDIButton);
            this.groupBox3.Controls.Add(this.VoiceDateIButton);
            this.groupBox3.Controls.Add(this.PinNumberIButton);
            this.groupBox3.Controls.Add(this.EmailIButton);
            this.groupBox3.Controls.Add(this.pinNoTextBox);
            this.groupBox3.Controls.Add(this.emOptComboBox);
            this.groupBox3.Controls.Add(this.emOptLabel);
            this.groupBox3.Controls.Add(this.pinNumberLabel);
            this.groupBox3.Controls.Add(this.dTimeComboBox);
            this.groupBox3.Controls.Add(this.dTimeLabel);
            this.groupBox3.Controls.Add(this.plyCallerIdLabel);
            this.groupBox3.Controls.Add(this.callerIDCheckBox);
            this.groupBox3.Controls.Add(this.vmailEncheckBox);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(16, 313);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(811, 170);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.Text = "editext.gen.grp3.VM";
            // 
            // showPinButton
            // 
            this.showPinButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPinButton.Location = new System.Drawing.Point(484, 92);
            this.showPinButton.Name = "showPinButton";
            this.showPinButton.Size = new System.Drawing.Size(34, 23);
            this.showPinButton.TabIndex = 14;
            this.showPinButton.Text = "***";
            this.showPinButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPinButton.Click += new System.EventHandler(this.showPinButton_Click);
            // 
            // VoiceMailIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.VoiceMailIButton.Image = iconResourceHandle2;
            this.VoiceMailIButton.Location = new System.Drawing.Point(326, 48);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "editext.VoiceMailIButton";
            // 
            // CallerIDIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.CallerIDIButton.Image = iconResourceHandle3;
            this.CallerIDIButton.Location = new System.Drawing.Point(326, 72);
            this.CallerIDIButton.Name = "CallerIDIButton";
            this.CallerIDIButton.Size = new System.Drawing.Size(22, 17);
            this.CallerIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.CallerIDIButton.TabIndex = 4;
            this.CallerIDIButton.Text = "editext.CallerIDIButton";
            // 
            // VoiceDateIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.VoiceDateIButton.Image = iconResourceHandle4;
            this.VoiceDateIButton.Location = new System.Drawing.Point(523, 119);
            this.VoiceDateIButton.Name = "VoiceDateIButton";
            this.VoiceDateIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceDateIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceDateIButton.TabIndex = 4;
            this.VoiceDateIButton.Text = "editext.VoiceDateIButton";
            // 
            // PinNumberIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.PinNumberIButton.Image = iconResourceHandle5;
            this.PinNumberIButton.Location = new System.Drawing.Point(456, 95);
            this.PinNumberIButton.Name = "PinNumberIButton";
            this.PinNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.PinNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PinNumberIButton.TabIndex = 4;
            this.PinNumberIButton.Text = "editext.allowacces_pinno";
            // 
            // EmailIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.EmailIButton.Image = iconResourceHandle6;
            this.EmailIButton.Location = new System.Drawing.Point(523, 142);
            this.EmailIButton.Name = "EmailIButton";
            this.EmailIButton.Size = new System.Drawing.Size(22, 17);
            this.EmailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.EmailIButton.TabIndex = 4;
            this.EmailIButton.Text = "editext.howtosendIButton";
            // 
            // pinNoTextBox
            // 
            this.pinNoTextBox.Location = new System.Drawing.Point(301, 95);
            this.pinNoTextBox.Name = "pinNoTextBox";
            this.pinNoTextBox.PasswordChar = '*';
            this.pinNoTextBox.Size = new System.Drawing.Size(148, 20);
            this.pinNoTextBox.TabIndex = 13;
            // 
            // emOptComboBox
            // 
            this.emOptComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.emOptComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.emOptComboBox.DropDownWidth = 216;
            this.emOptComboBox.Location = new System.Drawing.Point(301, 142);
            this.emOptComboBox.Name = "emOptComboBox";
            this.emOptComboBox.Size = new System.Drawing.Size(216, 21);
            this.emOptComboBox.TabIndex = 15;
            // 
            // emOptLabel
            // 
            this.emOptLabel.Location = new System.Drawing.Point(25, 145);
            this.emOptLabel.Name = "emOptLabel";
            this.emOptLabel.Size = new System.Drawing.Size(270, 14);
            this.emOptLabel.TabIndex = 1;
            this.emOptLabel.Text = "editext.gen.grp3vm.Email";
            // 
            // pinNumberLabel
            // 
            this.pinNumberLabel.Location = new System.Drawing.Point(25, 98);
            this.pinNumberLabel.Name = "pinNumberLabel";
            this.pinNumberLabel.Size = new System.Drawing.Size(270, 15);
            this.pinNumberLabel.TabIndex = 1;
            this.pinNumberLabel.Text = "editext.gen.grp3.pinnum";
            // 
            // dTimeComboBox
            // 
            this.dTimeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.dTimeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.dTimeComboBox.DropDownWidth = 216;
            this.dTimeComboBox.Location = new System.Drawing.Point(301, 118);
            this.dTimeComboBox.Name = "dTimeComboBox";
            this.dTimeComboBox.Size = new System.Drawing.Size(216, 21);
            this.dTimeComboBox.TabIndex = 12;
            // 
            // dTimeLabel
            // 
            this.dTimeLabel.Location = new System.Drawing.Point(25, 121);
            this.dTimeLabel.Name = "dTimeLabel";
            this.dTimeLabel.Size = new System.Drawing.Size(270, 17);
            this.dTimeLabel.TabIndex = 1;
            this.dTimeLabel.Text = "editext.gen.grp3.rdoutdtetme";
            // 
            // plyCallerIdLabel
            // 
            this.plyCallerIdLabel.Location = new System.Drawing.Point(25, 73);
            this.plyCallerIdLabel.Name = "plyCallerIdLabel";
            this.plyCallerIdLabel.Size = new System.Drawing.Size(270, 16);
            this.plyCallerIdLabel.TabIndex = 1;
            this.plyCallerIdLabel.Text = "editext.gen.grp3.plycllidPlay";
            // 
            // callerIDCheckBox
            // 
            this.callerIDCheckBox.Checked = true;
            this.callerIDCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callerIDCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callerIDCheckBox.Location = new System.Drawing.Point(301, 72);
            this.callerIDCheckBox.Name = "callerIDCheckBox";
            this.callerIDCheckBox.Size = new System.Drawing.Size(15, 17);
            this.callerIDCheckBox.TabIndex = 11;
            this.callerIDCheckBox.ThreeState = false;
            // 
            // vmailEncheckBox
            // 
            this.vmailEncheckBox.Checked = true;
            this.vmailEncheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.vmailEncheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.vmailEncheckBox.Location = new System.Drawing.Point(301, 48);
            this.vmailEncheckBox.Name = "vmailEncheckBox";
            this.vmailEncheckBox.Size = new System.Drawing.Size(15, 17);
            this.vmailEncheckBox.TabIndex = 10;
            this.vmailEncheckBox.ThreeState = false;
            this.vmailEncheckBox.CheckedChanged += new System.EventHandler(this.vmailEncheckBox_CheckedChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(25, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(270, 17);
            this.label12.TabIndex = 1;
            this.label12.Text = "editext.gen.grp3.enblevm";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(6, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(788, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "editext.gen.grp3.hlplb";
            // 
            // authGroupBox
            // 
            this.authGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.authGroupBox.Controls.Add(this.showPassButton);
            this.authGroupBox.Controls.Add(this.PasswordIButton);
            this.authGroupBox.Controls.Add(this.IdIButton);
            this.authGroupBox.Controls.Add(this.authIDLabel);
            this.authGroupBox.Controls.Add(this.authIDTextBox);
            this.authGroupBox.Controls.Add(this.authPasswordTextBox);
            this.authGroupBox.Controls.Add(this.authPassLabel);
            this.authGroupBox.Controls.Add(this.label8);
            this.authGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.authGroupBox.Location = new System.Drawing.Point(16, 189);
            this.authGroupBox.Name = "authGroupBox";
            this.authGroupBox.Size = new System.Drawing.Size(811, 118);
            this.authGroupBox.TabIndex = 5;
            this.authGroupBox.Text = "editext.gen.grp2.title";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(484, 90);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 8;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // PasswordIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.PasswordIButton.Image = iconResourceHandle7;
            this.PasswordIButton.Location = new System.Drawing.Point(456, 92);
            this.PasswordIButton.Name = "PasswordIButton";
            this.PasswordIButton.Size = new System.Drawing.Size(22, 17);
            this.PasswordIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PasswordIButton.TabIndex = 4;
            this.PasswordIButton.Text = "editext.IdIButton";
            // 
            // IdIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.IdIButton.Image = iconResourceHandle8;
            this.IdIButton.Location = new System.Drawing.Point(456, 68);
            this.IdIButton.Name = "IdIButton";
            this.IdIButton.Size = new System.Drawing.Size(22, 17);
            this.IdIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IdIButton.TabIndex = 4;
            this.IdIButton.Text = "editext.IdIButton";
            // 
            // authIDLabel
            // 
            this.authIDLabel.Location = new System.Drawing.Point(25, 68);
            this.authIDLabel.Name = "authIDLabel";
            this.authIDLabel.Size = new System.Drawing.Size(270, 20);
            this.authIDLabel.TabIndex = 1;
            this.authIDLabel.Text = "editext.gen.grp2.Id";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new System.Drawing.Point(301, 68);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new System.Drawing.Size(148, 20);
            this.authIDTextBox.TabIndex = 6;
            // 
            // authPasswordTextBox
            // 
            this.authPasswordTextBox.Location = new System.Drawing.Point(301, 91);
            this.authPasswordTextBox.Name = "authPasswordTextBox";
            this.authPasswordTextBox.PasswordChar = '*';
            this.authPasswordTextBox.Size = new System.Drawing.Size(148, 20);
            this.authPasswordTextBox.TabIndex = 7;
            // 
            // authPassLabel
            // 
            this.authPassLabel.Location = new System.Drawing.Point(25, 94);
            this.authPassLabel.Name = "authPassLabel";
            this.authPassLabel.Size = new System.Drawing.Size(270, 17);
            this.authPassLabel.TabIndex = 1;
            this.authPassLabel.Text = "editext.gen.grp2.psw";
            // 
            // label8
            // 
            this.label8.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(789, 37);
            this.label8.TabIndex = 1;
            this.label8.Text = "editext.gen.grp2.hlplb";
            // 
            // userInfGroupBox
            // 
            this.userInfGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.userInfGroupBox.Controls.Add(this.mobileNoLabel);
            this.userInfGroupBox.Controls.Add(this.mobileNoTextBox);
            this.userInfGroupBox.Controls.Add(this.mobileNoIButton);
            this.userInfGroupBox.Controls.Add(this.EmailAddressIButton);
            this.userInfGroupBox.Controls.Add(this.LastNameIButton);
            this.userInfGroupBox.Controls.Add(this.FirstNameIButton);
            this.userInfGroupBox.Controls.Add(this.ExttensionNumberIButton);
            this.userInfGroupBox.Controls.Add(this.lNameLabel);
            this.userInfGroupBox.Controls.Add(this.lastNameTextBox);
            this.userInfGroupBox.Controls.Add(this.emailTextBox);
            this.userInfGroupBox.Controls.Add(this.emailaddLabel);
            this.userInfGroupBox.Controls.Add(this.fNameLabel);
            this.userInfGroupBox.Controls.Add(this.firstNameTextBox);
            this.userInfGroupBox.Controls.Add(this.dnTextBox);
            this.userInfGroupBox.Controls.Add(this.extNoLabel);
            this.userInfGroupBox.Controls.Add(this.label3);
            this.userInfGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.userInfGroupBox.Location = new System.Drawing.Point(16, 16);
            this.userInfGroupBox.Name = "userInfGroupBox";
            this.userInfGroupBox.Size = new System.Drawing.Size(811, 167);
            this.userInfGroupBox.TabIndex = 0;
            this.userInfGroupBox.Text = "editext.gen.grp1.title";
            // 
            // mobileNoLabel
            // 
            this.mobileNoLabel.Location = new System.Drawing.Point(25, 142);
            this.mobileNoLabel.Name = "mobileNoLabel";
            this.mobileNoLabel.Size = new System.Drawing.Size(270, 17);
            this.mobileNoLabel.TabIndex = 1;
            this.mobileNoLabel.Text = "editext.gen.grp1.mobileno";
            // 
            // mobileNoTextBox
            // 
            this.mobileNoTextBox.Location = new System.Drawing.Point(301, 140);
            this.mobileNoTextBox.MaxLength = 30;
            this.mobileNoTextBox.Name = "mobileNoTextBox";
            this.mobileNoTextBox.Size = new System.Drawing.Size(148, 20);
            this.mobileNoTextBox.TabIndex = 4;
            // 
            // mobileNoIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.mobileNoIButton.Image = iconResourceHandle9;
            this.mobileNoIButton.Location = new System.Drawing.Point(456, 140);
            this.mobileNoIButton.Name = "mobileNoIButton";
            this.mobileNoIButton.Size = new System.Drawing.Size(22, 17);
            this.mobileNoIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.mobileNoIButton.TabIndex = 4;
            this.mobileNoIButton.Text = "editext.gen.grp1.mobileNoIButton";
            // 
            // EmailAddressIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.EmailAddressIButton.Image = iconResourceHandle10;
            this.EmailAddressIButton.Location = new System.Drawing.Point(456, 117);
            this.EmailAddressIButton.Name = "EmailAddressIButton";
            this.EmailAddressIButton.Size = new System.Drawing.Size(22, 17);
            this.EmailAddressIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.EmailAddressIButton.TabIndex = 4;
            this.EmailAddressIButton.Text = "editext.EmailAddressIButton";
            // 
            // LastNameIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.LastNameIButton.Image = iconResourceHandle11;
            this.LastNameIButton.Location = new System.Drawing.Point(456, 94);
            this.LastNameIButton.Name = "LastNameIButton";
            this.LastNameIButton.Size = new System.Drawing.Size(22, 17);
            this.LastNameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LastNameIButton.TabIndex = 4;
            this.LastNameIButton.Text = "editext.FirstNameIButton";
            // 
            // FirstNameIButton
            // 
            iconResourceHandle12.File = "help3.png";
            this.FirstNameIButton.Image = iconResourceHandle12;
            this.FirstNameIButton.Location = new System.Drawing.Point(456, 71);
            this.FirstNameIButton.Name = "FirstNameIButton";
            this.FirstNameIButton.Size = new System.Drawing.Size(22, 17);
            this.FirstNameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.FirstNameIButton.TabIndex = 4;
            this.FirstNameIButton.Text = "editext.FirstNameIButton";
            // 
            // ExttensionNumberIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.ExttensionNumberIButton.Image = iconResourceHandle13;
            this.ExttensionNumberIButton.Location = new System.Drawing.Point(456, 48);
            this.ExttensionNumberIButton.Name = "ExttensionNumberIButton";
            this.ExttensionNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.ExttensionNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExttensionNumberIButton.TabIndex = 4;
            this.ExttensionNumberIButton.Text = "editext.ExttensionNumberIButton";
            this.toolTip1.SetToolTip(this.ExttensionNumberIButton, "sds");
            // 
            // lNameLabel
            // 
            this.lNameLabel.Location = new System.Drawing.Point(25, 94);
            this.lNameLabel.Name = "lNameLabel";
            this.lNameLabel.Size = new System.Drawing.Size(270, 17);
            this.lNameLabel.TabIndex = 1;
            this.lNameLabel.Text = "extview.list.lname";
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.Location = new System.Drawing.Point(301, 94);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(148, 20);
            this.lastNameTextBox.TabIndex = 2;
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(301, 117);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(148, 20);
            this.emailTextBox.TabIndex = 3;
            // 
            // emailaddLabel
            // 
            this.emailaddLabel.Location = new System.Drawing.Point(25, 117);
            this.emailaddLabel.Name = "emailaddLabel";
            this.emailaddLabel.Size = new System.Drawing.Size(270, 17);
            this.emailaddLabel.TabIndex = 1;
            this.emailaddLabel.Text = "editext.gen.grp1.email";
            // 
            // fNameLabel
            // 
            this.fNameLabel.Location = new System.Drawing.Point(25, 71);
            this.fNameLabel.Name = "fNameLabel";
            this.fNameLabel.Size = new System.Drawing.Size(270, 17);
            this.fNameLabel.TabIndex = 1;
            this.fNameLabel.Text = "extview.list.fname";
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.Location = new System.Drawing.Point(301, 71);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(148, 20);
            this.firstNameTextBox.TabIndex = 1;
            // 
            // dnTextBox
            // 
            this.dnTextBox.Location = new System.Drawing.Point(301, 48);
            this.dnTextBox.Name = "dnTextBox";
            this.dnTextBox.Size = new System.Drawing.Size(148, 20);
            this.dnTextBox.TabIndex = 0;
            // 
            // extNoLabel
            // 
            this.extNoLabel.Location = new System.Drawing.Point(25, 48);
            this.extNoLabel.Name = "extNoLabel";
            this.extNoLabel.Size = new System.Drawing.Size(270, 17);
            this.extNoLabel.TabIndex = 1;
            this.extNoLabel.Text = "extview.list.extnum";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(788, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "editext.gen.grp1.hlpbl";
            // 
            // tabPage2
            // 
            this.tabPage2.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(848, 579);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "editext.fowrules.title";
            // 
            // provisionTabPage
            // 
            this.provisionTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.provisionTabPage.Location = new System.Drawing.Point(4, 22);
            this.provisionTabPage.Name = "provisionTabPage";
            this.provisionTabPage.Size = new System.Drawing.Size(848, 579);
            this.provisionTabPage.TabIndex = 2;
            this.provisionTabPage.Text = "editext.phonprov.title";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.extOptGroupBox);
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(848, 579);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "editext.other.title";
            // 
            // extOptGroupBox
            // 
            this.extOptGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.extOptGroupBox.Controls.Add(this.voiceMailPinAuthPanel);
            this.extOptGroupBox.Controls.Add(this.blockTunnelPanel);
            this.extOptGroupBox.Controls.Add(this.blockUnregExtPanel);
            this.extOptGroupBox.Controls.Add(this.callScreeningPanel);
            this.extOptGroupBox.Controls.Add(this.disExtPanel);
            this.extOptGroupBox.Controls.Add(this.disExtCallsPanel);
            this.extOptGroupBox.Controls.Add(this.recCallsPanel);
            this.extOptGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.extOptGroupBox.Location = new System.Drawing.Point(16, 434);
            this.extOptGroupBox.Name = "extOptGroupBox";
            this.extOptGroupBox.Size = new System.Drawing.Size(811, 166);
            this.extOptGroupBox.TabIndex = 13;
            this.extOptGroupBox.Text = "editext.other.grp3.title";
            // 
            // voiceMailPinAuthPanel
            // 
            this.voiceMailPinAuthPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.voiceMailPinAuthPanel.Controls.Add(this.pinauthIButton);
            this.voiceMailPinAuthPanel.Controls.Add(this.voiceMailPinAuthLabel);
            this.voiceMailPinAuthPanel.Controls.Add(this.voiceMailPinAuthCheckBox);
            this.voiceMailPinAuthPanel.Location = new System.Drawing.Point(31, 162);
            this.voiceMailPinAuthPanel.Name = "voiceMailPinAuthPanel";
            this.voiceMailPinAuthPanel.Size = new System.Drawing.Size(399, 24);
            this.voiceMailPinAuthPanel.TabIndex = 8;
            this.voiceMailPinAuthPanel.Visible = false;
            // 
            // pinauthIButton
            // 
            iconResourceHandle14.File = "help3.png";
            this.pinauthIButton.Image = iconResourceHandle14;
            this.pinauthIButton.Location = new System.Drawing.Point(316, 5);
            this.pinauthIButton.Name = "pinauthIButton";
            this.pinauthIButton.Size = new System.Drawing.Size(22, 17);
            this.pinauthIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pinauthIButton.TabIndex = 4;
            this.pinauthIButton.Text = "editext.other.grp2.pinauthIButton";
            // 
            // voiceMailPinAuthLabel
            // 
            this.voiceMailPinAuthLabel.Location = new System.Drawing.Point(3, 4);
            this.voiceMailPinAuthLabel.Name = "voiceMailPinAuthLabel";
            this.voiceMailPinAuthLabel.Size = new System.Drawing.Size(286, 14);
            this.voiceMailPinAuthLabel.TabIndex = 1;
            this.voiceMailPinAuthLabel.Text = "editext.other.grp2.pinauth";
            // 
            // voiceMailPinAuthCheckBox
            // 
            this.voiceMailPinAuthCheckBox.Checked = false;
            this.voiceMailPinAuthCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.voiceMailPinAuthCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.voiceMailPinAuthCheckBox.Location = new System.Drawing.Point(295, 5);
            this.voiceMailPinAuthCheckBox.Name = "voiceMailPinAuthCheckBox";
            this.voiceMailPinAuthCheckBox.Size = new System.Drawing.Size(15, 16);
            this.voiceMailPinAuthCheckBox.TabIndex = 16;
            this.voiceMailPinAuthCheckBox.ThreeState = false;
            // 
            // blockTunnelPanel
            // 
            this.blockTunnelPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.blockTunnelPanel.Controls.Add(this.blockTunnelIButton);
            this.blockTunnelPanel.Controls.Add(this.blockTunnelLabel);
            this.blockTunnelPanel.Controls.Add(this.blockTunnelCheckBox);
            this.blockTunnelPanel.Location = new System.Drawing.Point(31, 139);
            this.blockTunnelPanel.Name = "blockTunnelPanel";
            this.blockTunnelPanel.Size = new System.Drawing.Size(399, 24);
            this.blockTunnelPanel.TabIndex = 8;
            // 
            // blockTunnelIButton
            // 
            iconResourceHandle15.File = "help3.png";
            this.blockTunnelIButton.Image = iconResourceHandle15;
            this.blockTunnelIButton.Location = new System.Drawing.Point(316, 5);
            this.blockTunnelIButton.Name = "blockTunnelIButton";
            this.blockTunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.blockTunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.blockTunnelIButton.TabIndex = 4;
            this.blockTunnelIButton.Text = "editext.other.grp2.blocktunnelIButton";
            // 
            // blockTunnelLabel
            // 
            this.blockTunnelLabel.Location = new System.Drawing.Point(3, 4);
            this.blockTunnelLabel.Name = "blockTunnelLabel";
            this.blockTunnelLabel.Size = new System.Drawing.Size(286, 14);
            this.blockTunnelLabel.TabIndex = 1;
            this.blockTunnelLabel.Text = "editext.other.grp2.blocktunnel";
            // 
            // blockTunnelCheckBox
            // 
            this.blockTunnelCheckBox.Checked = false;
            this.blockTunnelCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.blockTunnelCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.blockTunnelCheckBox.Location = new System.Drawing.Point(295, 5);
            this.blockTunnelCheckBox.Name = "blockTunnelCheckBox";
            this.blockTunnelCheckBox.Size = new System.Drawing.Size(15, 16);
            this.blockTunnelCheckBox.TabIndex = 16;
            this.blockTunnelCheckBox.ThreeState = false;
            // 
            // blockUnregExtPanel
            // 
            this.blockUnregExtPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.blockUnregExtPanel.Controls.Add(this.blockextIButton);
            this.blockUnregExtPanel.Controls.Add(this.blockUnregExtLabel);
            this.blockUnregExtPanel.Controls.Add(this.blockUnregExtCheckBox);
            this.blockUnregExtPanel.Location = new System.Drawing.Point(31, 116);
            this.blockUnregExtPanel.Name = "blockUnregExtPanel";
            this.blockUnregExtPanel.Size = new System.Drawing.Size(399, 24);
            this.blockUnregExtPanel.TabIndex = 8;
            // 
            // blockextIButton
            // 
            iconResourceHandle16.File = "help3.png";
            this.blockextIButton.Image = iconResourceHandle16;
            this.blockextIButton.Location = new System.Drawing.Point(316, 5);
            this.blockextIButton.Name = "blockextIButton";
            this.blockextIButton.Size = new System.Drawing.Size(22, 17);
            this.blockextIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.blockextIButton.TabIndex = 4;
            this.blockextIButton.Text = "editext.other.grp2.blockextIButton";
            // 
            // blockUnregExtLabel
            // 
            this.blockUnregExtLabel.Location = new System.Drawing.Point(3, 4);
            this.blockUnregExtLabel.Name = "blockUnregExtLabel";
            this.blockUnregExtLabel.Size = new System.Drawing.Size(286, 14);
            this.blockUnregExtLabel.TabIndex = 1;
            this.blockUnregExtLabel.Text = "editext.other.grp2.blockext";
            // 
            // blockUnregExtCheckBox
            // 
            this.blockUnregExtCheckBox.Checked = false;
            this.blockUnregExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.blockUnregExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.blockUnregExtCheckBox.Location = new System.Drawing.Point(295, 5);
            this.blockUnregExtCheckBox.Name = "blockUnregExtCheckBox";
            this.blockUnregExtCheckBox.Size = new System.Drawing.Size(15, 16);
            this.blockUnregExtCheckBox.TabIndex = 16;
            this.blockUnregExtCheckBox.ThreeState = false;
            // 
            // callScreeningPanel
            // 
            this.callScreeningPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.callScreeningPanel.Controls.Add(this.callscreeningIButton);
            this.callScreeningPanel.Controls.Add(this.callScreeningLabel);
            this.callScreeningPanel.Controls.Add(this.callScreeningCheckBox);
            this.callScreeningPanel.Location = new System.Drawing.Point(31, 93);
            this.callScreeningPanel.Name = "callScreeningPanel";
            this.callScreeningPanel.Size = new System.Drawing.Size(399, 24);
            this.callScreeningPanel.TabIndex = 8;
            // 
            // callscreeningIButton
            // 
            iconResourceHandle17.File = "help3.png";
            this.callscreeningIButton.Image = iconResourceHandle17;
            this.callscreeningIButton.Location = new System.Drawing.Point(316, 5);
            this.callscreeningIButton.Name = "callscreeningIButton";
            this.callscreeningIButton.Size = new System.Drawing.Size(22, 17);
            this.callscreeningIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callscreeningIButton.TabIndex = 4;
            this.callscreeningIButton.Text = "editext.other.grp2.callscreeningIButton";
            // 
            // callScreeningLabel
            // 
            this.callScreeningLabel.Location = new System.Drawing.Point(3, 4);
            this.callScreeningLabel.Name = "callScreeningLabel";
            this.callScreeningLabel.Size = new System.Drawing.Size(286, 14);
            this.callScreeningLabel.TabIndex = 1;
            this.callScreeningLabel.Text = "editext.other.grp2.callscreening";
            // 
            // callScreeningCheckBox
            // 
            this.callScreeningCheckBox.Checked = false;
            this.callScreeningCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callScreeningCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callScreeningCheckBox.Location = new System.Drawing.Point(295, 5);
            this.callScreeningCheckBox.Name = "callScreeningCheckBox";
            this.callScreeningCheckBox.Size = new System.Drawing.Size(15, 16);
            this.callScreeningCheckBox.TabIndex = 16;
            this.callScreeningCheckBox.ThreeState = false;
            // 
            // disExtPanel
            // 
            this.disExtPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.disExtPanel.Controls.Add(this.DisableExtensionIButton);
            this.disExtPanel.Controls.Add(this.label5);
            this.disExtPanel.Controls.Add(this.disableExtCheckBox);
            this.disExtPanel.Location = new System.Drawing.Point(31, 70);
            this.disExtPanel.Name = "disExtPanel";
            this.disExtPanel.Size = new System.Drawing.Size(399, 24);
            this.disExtPanel.TabIndex = 8;
            // 
            // DisableExtensionIButton
            // 
            iconResourceHandle18.File = "help3.png";
            this.DisableExtensionIButton.Image = iconResourceHandle18;
            this.DisableExtensionIButton.Location = new System.Drawing.Point(316, 5);
            this.DisableExtensionIButton.Name = "DisableExtensionIButton";
            this.DisableExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.DisableExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.DisableExtensionIButton.TabIndex = 4;
            this.DisableExtensionIButton.Text = "editext.alltempdisabl";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(286, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "editext.other.grp2.disext";
            // 
            // disableExtCheckBox
            // 
            this.disableExtCheckBox.Checked = false;
            this.disableExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.disableExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.disableExtCheckBox.Location = new System.Drawing.Point(295, 5);
            this.disableExtCheckBox.Name = "disableExtCheckBox";
            this.disableExtCheckBox.Size = new System.Drawing.Size(15, 16);
            this.disableExtCheckBox.TabIndex = 16;
            this.disableExtCheckBox.ThreeState = false;
            // 
            // disExtCallsPanel
            // 
            this.disExtCallsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.disExtCallsPanel.Controls.Add(this.DisableCallsIButton);
            this.disExtCallsPanel.Controls.Add(this.label2);
            this.disExtCallsPanel.Controls.Add(this.disExtCallsCheckBox);
            this.disExtCallsPanel.Location = new System.Drawing.Point(31, 24);
            this.disExtCallsPanel.Name = "disExtCallsPanel";
            this.disExtCallsPanel.Size = new System.Drawing.Size(399, 24);
            this.disExtCallsPanel.TabIndex = 8;
            // 
            // DisableCallsIButton
            // 
            iconResourceHandle19.File = "help3.png";
            this.DisableCallsIButton.Image = iconResourceHandle19;
            this.DisableCallsIButton.Location = new System.Drawing.Point(316, 4);
            this.DisableCallsIButton.Name = "DisableCallsIButton";
            this.DisableCallsIButton.Size = new System.Drawing.Size(22, 17);
            this.DisableCallsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.DisableCallsIButton.TabIndex = 4;
            this.DisableCallsIButton.Text = "editext.disallowanycall";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(286, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "editext.other.grp2.disextcalls";
            // 
            // disExtCallsCheckBox
            // 
            this.disExtCallsCheckBox.Checked = false;
            this.disExtCallsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.disExtCallsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.disExtCallsCheckBox.Location = new System.Drawing.Point(295, 5);
            this.disExtCallsCheckBox.Name = "disExtCallsCheckBox";
            this.disExtCallsCheckBox.Size = new System.Drawing.Size(15, 16);
            this.disExtCallsCheckBox.TabIndex = 14;
            this.disExtCallsCheckBox.ThreeState = false;
            // 
            // recCallsPanel
            // 
            this.recCallsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.recCallsPanel.Controls.Add(this.RecordCallsIButton);
            this.recCallsPanel.Controls.Add(this.label4);
            this.recCallsPanel.Controls.Add(this.recordCallsCheckBox);
            this.recCallsPanel.Location = new System.Drawing.Point(31, 47);
            this.recCallsPanel.Name = "recCallsPanel";
            this.recCallsPanel.Size = new System.Drawing.Size(399, 24);
            this.recCallsPanel.TabIndex = 8;
            // 
            // RecordCallsIButton
            // 
            iconResourceHandle20.File = "help3.png";
            this.RecordCallsIButton.Image = iconResourceHandle20;
            this.RecordCallsIButton.Location = new System.Drawing.Point(316, 5);
            this.RecordCallsIButton.Name = "RecordCallsIButton";
            this.RecordCallsIButton.Size = new System.Drawing.Size(22, 17);
            this.RecordCallsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RecordCallsIButton.TabIndex = 4;
            this.RecordCallsIButton.Text = "editext.recallcalls";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(286, 14);
            this.label4.TabIndex = 1;
            this.label4.Text = "editext.other.grp2.recordcalls";
            // 
            // recordCallsCheckBox
            // 
            this.recordCallsCheckBox.Checked = false;
            this.recordCallsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.recordCallsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.recordCallsCheckBox.Location = new System.Drawing.Point(295, 5);
            this.recordCallsCheckBox.Name = "recordCallsCheckBox";
            this.recordCallsCheckBox.Size = new System.Drawing.Size(15, 16);
            this.recordCallsCheckBox.TabIndex = 15;
            this.recordCallsCheckBox.ThreeState = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.hideCallerIDPanel);
            this.groupBox5.Controls.Add(this.hideExtDetailsTabPanel);
            this.groupBox5.Controls.Add(this.hideFwrTabPanel);
            this.groupBox5.Controls.Add(this.panel6);
            this.groupBox5.Controls.Add(this.hideExtPanel);
            this.groupBox5.Controls.Add(this.panel4);
            this.groupBox5.Controls.Add(this.supReplPanel);
            this.groupBox5.Controls.Add(this.supReplacePanel);
            this.groupBox5.Controls.Add(this.panel3);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox5.Location = new System.Drawing.Point(16, 162);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(811, 266);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.Text = "editext.other.grp2.title";
            // 
            // hideExtDetailsTabPanel
            // 
            this.hideExtDetailsTabPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.hideExtDetailsTabPanel.Controls.Add(this.extTabHideIButton);
            this.hideExtDetailsTabPanel.Controls.Add(this.hideExtDetailsTabLabel);
            this.hideExtDetailsTabPanel.Controls.Add(this.hideExtDetailsTabCheckBox);
            this.hideExtDetailsTabPanel.Location = new System.Drawing.Point(31, 214);
            this.hideExtDetailsTabPanel.Name = "hideExtDetailsTabPanel";
            this.hideExtDetailsTabPanel.Size = new System.Drawing.Size(399, 24);
            this.hideExtDetailsTabPanel.TabIndex = 8;
            // 
            // extTabHideIButton
            // 
            iconResourceHandle21.File = "help3.png";
            this.extTabHideIButton.Image = iconResourceHandle21;
            this.extTabHideIButton.Location = new System.Drawing.Point(316, 3);
            this.extTabHideIButton.Name = "extTabHideIButton";
            this.extTabHideIButton.Size = new System.Drawing.Size(22, 17);
            this.extTabHideIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extTabHideIButton.TabIndex = 4;
            this.extTabHideIButton.Text = "gensett.global.syswopt.exttabhideIButton";
            // 
            // hideExtDetailsTabLabel
            // 
            this.hideExtDetailsTabLabel.Location = new System.Drawing.Point(3, 3);
            this.hideExtDetailsTabLabel.Name = "hideExtDetailsTabLabel";
            this.hideExtDetailsTabLabel.Size = new System.Drawing.Size(289, 14);
            this.hideExtDetailsTabLabel.TabIndex = 1;
            this.hideExtDetailsTabLabel.Text = "gensett.global.syswopt.extdettabhide";
            // 
            // hideExtDetailsTabCheckBox
            // 
            this.hideExtDetailsTabCheckBox.Checked = false;
            this.hideExtDetailsTabCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.hideExtDetailsTabCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.hideExtDetailsTabCheckBox.Location = new System.Drawing.Point(295, 5);
            this.hideExtDetailsTabCheckBox.Name = "hideExtDetailsTabCheckBox";
            this.hideExtDetailsTabCheckBox.Size = new System.Drawing.Size(15, 16);
            this.hideExtDetailsTabCheckBox.TabIndex = 12;
            this.hideExtDetailsTabCheckBox.ThreeState = false;
            // 
            // hideFwrTabPanel
            // 
            this.hideFwrTabPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.hideFwrTabPanel.Controls.Add(this.fwrTabHideIButton);
            this.hideFwrTabPanel.Controls.Add(this.hideFwrTabLabel);
            this.hideFwrTabPanel.Controls.Add(this.hideFwrdRuleTabCheckBox);
            this.hideFwrTabPanel.Location = new System.Drawing.Point(31, 191);
            this.hideFwrTabPanel.Name = "hideFwrTabPanel";
            this.hideFwrTabPanel.Size = new System.Drawing.Size(399, 24);
            this.hideFwrTabPanel.TabIndex = 8;
            // 
            // fwrTabHideIButton
            // 
            iconResourceHandle22.File = "help3.png";
            this.fwrTabHideIButton.Image = iconResourceHandle22;
            this.fwrTabHideIButton.Location = new System.Drawing.Point(316, 3);
            this.fwrTabHideIButton.Name = "fwrTabHideIButton";
            this.fwrTabHideIButton.Size = new System.Drawing.Size(22, 17);
            this.fwrTabHideIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.fwrTabHideIButton.TabIndex = 4;
            this.fwrTabHideIButton.Text = "gensett.global.syswopt.fwrhideIButton";
            // 
            // hideFwrTabLabel
            // 
            this.hideFwrTabLabel.Location = new System.Drawing.Point(3, 3);
            this.hideFwrTabLabel.Name = "hideFwrTabLabel";
            this.hideFwrTabLabel.Size = new System.Drawing.Size(289, 14);
            this.hideFwrTabLabel.TabIndex = 1;
            this.hideFwrTabLabel.Text = "gensett.global.syswopt.fwrtabhide";
            // 
            // hideFwrdRuleTabCheckBox
            // 
            this.hideFwrdRuleTabCheckBox.Checked = false;
            this.hideFwrdRuleTabCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.hideFwrdRuleTabCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.hideFwrdRuleTabCheckBox.Location = new System.Drawing.Point(295, 5);
            this.hideFwrdRuleTabCheckBox.Name = "hideFwrdRuleTabCheckBox";
            this.hideFwrdRuleTabCheckBox.Size = new System.Drawing.Size(15, 16);
            this.hideFwrdRuleTabCheckBox.TabIndex = 12;
            this.hideFwrdRuleTabCheckBox.ThreeState = false;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel6.Controls.Add(this.turnOffMyPhLabel);
            this.panel6.Controls.Add(this.TurnOffMyPhoneButton);
            this.panel6.Controls.Add(this.trnOffMyPhCheckBox);
            this.panel6.Location = new System.Drawing.Point(31, 122);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(399, 24);
            this.panel6.TabIndex = 8;
            // 
            // turnOffMyPhLabel
            // 
            this.turnOffMyPhLabel.Location = new System.Drawing.Point(3, 4);
            this.turnOffMyPhLabel.Name = "turnOffMyPhLabel";
            this.turnOffMyPhLabel.Size = new System.Drawing.Size(286, 15);
            this.turnOffMyPhLabel.TabIndex = 6;
            this.turnOffMyPhLabel.Text = "editext.other.grp1.turnoffmyphone";
            // 
            // TurnOffMyPhoneButton
            // 
            iconResourceHandle23.File = "help3.png";
            this.TurnOffMyPhoneButton.Image = iconResourceHandle23;
            this.TurnOffMyPhoneButton.Location = new System.Drawing.Point(316, 3);
            this.TurnOffMyPhoneButton.Name = "TurnOffMyPhoneButton";
            this.TurnOffMyPhoneButton.Size = new System.Drawing.Size(22, 17);
            this.TurnOffMyPhoneButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.TurnOffMyPhoneButton.TabIndex = 4;
            this.TurnOffMyPhoneButton.Text = "turnOffMyPhone";
            this.toolTip1.SetToolTip(this.TurnOffMyPhoneButton, "sds");
            // 
            // trnOffMyPhCheckBox
            // 
            this.trnOffMyPhCheckBox.Checked = false;
            this.trnOffMyPhCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.trnOffMyPhCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.trnOffMyPhCheckBox.Location = new System.Drawing.Point(295, 5);
            this.trnOffMyPhCheckBox.Name = "trnOffMyPhCheckBox";
            this.trnOffMyPhCheckBox.Size = new System.Drawing.Size(15, 16);
            this.trnOffMyPhCheckBox.TabIndex = 10;
            this.trnOffMyPhCheckBox.ThreeState = false;
            // 
            // hideExtPanel
            // 
            this.hideExtPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.hideExtPanel.Controls.Add(this.hideExtInCaIButton);
            this.hideExtPanel.Controls.Add(this.hideExtInCALabel);
            this.hideExtPanel.Controls.Add(this.hideExtInCACheckBox);
            this.hideExtPanel.Location = new System.Drawing.Point(31, 168);
            this.hideExtPanel.Name = "hideExtPanel";
            this.hideExtPanel.Size = new System.Drawing.Size(399, 24);
            this.hideExtPanel.TabIndex = 8;
            // 
            // hideExtInCaIButton
            // 
            iconResourceHandle24.File = "help3.png";
            this.hideExtInCaIButton.Image = iconResourceHandle24;
            this.hideExtInCaIButton.Location = new System.Drawing.Point(316, 3);
            this.hideExtInCaIButton.Name = "hideExtInCaIButton";
            this.hideExtInCaIButton.Size = new System.Drawing.Size(22, 17);
            this.hideExtInCaIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.hideExtInCaIButton.TabIndex = 4;
            this.hideExtInCaIButton.Text = "gensett.global.syswopt.hideExtInCaIButton";
            // 
            // hideExtInCALabel
            // 
            this.hideExtInCALabel.Location = new System.Drawing.Point(3, 3);
            this.hideExtInCALabel.Name = "hideExtInCALabel";
            this.hideExtInCALabel.Size = new System.Drawing.Size(289, 14);
            this.hideExtInCALabel.TabIndex = 1;
            this.hideExtInCALabel.Text = "gensett.global.syswopt.hideextinca";
            // 
            // hideExtInCACheckBox
            // 
            this.hideExtInCACheckBox.Checked = false;
            this.hideExtInCACheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.hideExtInCACheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.hideExtInCACheckBox.Location = new System.Drawing.Point(295, 5);
            this.hideExtInCACheckBox.Name = "hideExtInCACheckBox";
            this.hideExtInCACheckBox.Size = new System.Drawing.Size(15, 16);
            this.hideExtInCACheckBox.TabIndex = 12;
            this.hideExtInCACheckBox.ThreeState = false;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel4.Controls.Add(this.switchOnSRTPIButton);
            this.panel4.Controls.Add(this.switchSRTPLabel);
            this.panel4.Controls.Add(this.switchSRTPCheckBox);
            this.panel4.Location = new System.Drawing.Point(31, 145);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(399, 24);
            this.panel4.TabIndex = 8;
            // 
            // switchOnSRTPIButton
            // 
            iconResourceHandle25.File = "help3.png";
            this.switchOnSRTPIButton.Image = iconResourceHandle25;
            this.switchOnSRTPIButton.Location = new System.Drawing.Point(316, 3);
            this.switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            this.switchOnSRTPIButton.Size = new System.Drawing.Size(22, 17);
            this.switchOnSRTPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.switchOnSRTPIButton.TabIndex = 4;
            this.switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // 
            // switchSRTPLabel
            // 
            this.switchSRTPLabel.Location = new System.Drawing.Point(3, 3);
            this.switchSRTPLabel.Name = "switchSRTPLabel";
            this.switchSRTPLabel.Size = new System.Drawing.Size(289, 14);
            this.switchSRTPLabel.TabIndex = 1;
            this.switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // 
            // switchSRTPCheckBox
            // 
            this.switchSRTPCheckBox.Checked = false;
            this.switchSRTPCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.switchSRTPCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.switchSRTPCheckBox.Location = new System.Drawing.Point(295, 5);
            this.switchSRTPCheckBox.Name = "switchSRTPCheckBox";
            this.switchSRTPCheckBox.Size = new System.Drawing.Size(15, 16);
            this.switchSRTPCheckBox.TabIndex = 11;
            this.switchSRTPCheckBox.ThreeState = false;
            // 
            // supReplPanel
            // 
            this.supReplPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.supReplPanel.Controls.Add(this.SupportHeaderIButton);
            this.supReplPanel.Controls.Add(this.label25);
            this.supReplPanel.Controls.Add(this.headerCheckBox);
            this.supReplPanel.Location = new System.Drawing.Point(31, 99);
            this.supReplPanel.Name = "supReplPanel";
            this.supReplPanel.Size = new System.Drawing.Size(399, 24);
            this.supReplPanel.TabIndex = 8;
            // 
            // SupportHeaderIButton
            // 
            iconResourceHandle26.File = "help3.png";
            this.SupportHeaderIButton.Image = iconResourceHandle26;
            this.SupportHeaderIButton.Location = new System.Drawing.Point(316, 3);
            this.SupportHeaderIButton.Name = "SupportHeaderIButton";
            this.SupportHeaderIButton.Size = new System.Drawing.Size(22, 17);
            this.SupportHeaderIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.SupportHeaderIButton.TabIndex = 4;
            this.SupportHeaderIButton.Text = "editext.switchOffIButton";
            this.toolTip1.SetToolTip(this.SupportHeaderIButton, "sds");
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(3, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(289, 17);
            this.label25.TabIndex = 1;
            this.label25.Text = "editext.other.grp2.supprepl";
            // 
            // headerCheckBox
            // 
            this.headerCheckBox.Checked = false;
            this.headerCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.headerCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.headerCheckBox.Location = new System.Drawing.Point(295, 5);
            this.headerCheckBox.Name = "headerCheckBox";
            this.headerCheckBox.Size = new System.Drawing.Size(15, 16);
            this.headerCheckBox.TabIndex = 8;
            this.headerCheckBox.ThreeState = false;
            // 
            // supReplacePanel
            // 
            this.supReplacePanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.supReplacePanel.Controls.Add(this.label27);
            this.supReplacePanel.Controls.Add(this.inviteCheckBox);
            this.supReplacePanel.Controls.Add(this.SupportReIButton);
            this.supReplacePanel.Location = new System.Drawing.Point(31, 76);
            this.supReplacePanel.Name = "supReplacePanel";
            this.supReplacePanel.Size = new System.Drawing.Size(399, 24);
            this.supReplacePanel.TabIndex = 8;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(3, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(286, 16);
            this.label27.TabIndex = 1;
            this.label27.Text = "editext.other.grp2.suppreinv";
            // 
            // inviteCheckBox
            // 
            this.inviteCheckBox.Checked = false;
            this.inviteCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.inviteCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.inviteCheckBox.Location = new System.Drawing.Point(295, 5);
            this.inviteCheckBox.Name = "inviteCheckBox";
            this.inviteCheckBox.Size = new System.Drawing.Size(15, 16);
            this.inviteCheckBox.TabIndex = 7;
            this.inviteCheckBox.ThreeState = false;
            this.inviteCheckBox.CheckedChanged += new System.EventHandler(this.inviteCheckBox_CheckedChanged);
            // 
            // SupportReIButton
            // 
            iconResourceHandle27.File = "help3.png";
            this.SupportReIButton.Image = iconResourceHandle27;
            this.SupportReIButton.Location = new System.Drawing.Point(316, 3);
            this.SupportReIButton.Name = "SupportReIButton";
            this.SupportReIButton.Size = new System.Drawing.Size(22, 17);
            this.SupportReIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.SupportReIButton.TabIndex = 4;
            this.SupportReIButton.Text = "editext.switchOffIButton";
            this.toolTip1.SetToolTip(this.SupportReIButton, "sds");
            // 
            // panel3
            // 
            this.panel3.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.pbxCheckBox);
            this.panel3.Controls.Add(this.PBXAudioIButton);
            this.panel3.Location = new System.Drawing.Point(31, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(399, 24);
            this.panel3.TabIndex = 8;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(3, 5);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(286, 15);
            this.label28.TabIndex = 1;
            this.label28.Text = "editext.other.grp2.pbxdelaud";
            // 
            // pbxCheckBox
            // 
            this.pbxCheckBox.Checked = false;
            this.pbxCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.pbxCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.pbxCheckBox.Location = new System.Drawing.Point(295, 5);
            this.pbxCheckBox.Name = "pbxCheckBox";
            this.pbxCheckBox.Size = new System.Drawing.Size(15, 16);
            this.pbxCheckBox.TabIndex = 6;
            this.pbxCheckBox.ThreeState = false;
            // 
            // PBXAudioIButton
            // 
            iconResourceHandle28.File = "help3.png";
            this.PBXAudioIButton.Image = iconResourceHandle28;
            this.PBXAudioIButton.Location = new System.Drawing.Point(316, 3);
            this.PBXAudioIButton.Name = "PBXAudioIButton";
            this.PBXAudioIButton.Size = new System.Drawing.Size(22, 17);
            this.PBXAudioIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PBXAudioIButton.TabIndex = 4;
            this.PBXAudioIButton.Text = "editext.PBXAudioIButton";
            this.toolTip1.SetToolTip(this.PBXAudioIButton, "sds");
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(795, 28);
            this.label29.TabIndex = 1;
            this.label29.Text = "editext.other.grp2.hlplb";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.profileHlpLabel);
            this.groupBox7.Controls.Add(this.profilesComboBox);
            this.groupBox7.Controls.Add(this.profileIButton);
            this.groupBox7.Controls.Add(this.SIPIDIButton);
            this.groupBox7.Controls.Add(this.OutboardIButton);
            this.groupBox7.Controls.Add(this.QueueIButton);
            this.groupBox7.Controls.Add(this.label50);
            this.groupBox7.Controls.Add(this.sipIDLabel);
            this.groupBox7.Controls.Add(this.sipTextBox);
            this.groupBox7.Controls.Add(this.callerIDTextBox);
            this.groupBox7.Controls.Add(this.callerIDLabel);
            this.groupBox7.Controls.Add(this.questatLabel);
            this.groupBox7.Controls.Add(this.queuesStatComboBox);
            this.groupBox7.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox7.Location = new System.Drawing.Point(16, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(811, 140);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.Text = "editext.gen.grp1.title";
            // 
            // profileHlpLabel
            // 
            this.profileHlpLabel.Location = new System.Drawing.Point(34, 48);
            this.profileHlpLabel.Name = "profileHlpLabel";
            this.profileHlpLabel.Size = new System.Drawing.Size(286, 15);
            this.profileHlpLabel.TabIndex = 0;
            this.profileHlpLabel.Text = "editext.profile.hlplabel";
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.profilesComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.profilesComboBox.Location = new System.Drawing.Point(326, 42);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(170, 21);
            this.profilesComboBox.TabIndex = 1;
            // 
            // profileIButton
            // 
            iconResourceHandle29.File = "help3.png";
            this.profileIButton.Image = iconResourceHandle29;
            this.profileIButton.Location = new System.Drawing.Point(502, 42);
            this.profileIButton.Name = "profileIButton";
            this.profileIButton.Size = new System.Drawing.Size(22, 17);
            this.profileIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.profileIButton.TabIndex = 8;
            this.profileIButton.TabStop = false;
            this.profileIButton.Text = "editext.profile.profileIButton";
            // 
            // SIPIDIButton
            // 
            iconResourceHandle30.File = "help3.png";
            this.SIPIDIButton.Image = iconResourceHandle30;
            this.SIPIDIButton.Location = new System.Drawing.Point(502, 113);
            this.SIPIDIButton.Name = "SIPIDIButton";
            this.SIPIDIButton.Size = new System.Drawing.Size(22, 17);
            this.SIPIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.SIPIDIButton.TabIndex = 4;
            this.SIPIDIButton.Text = "sipIdIB";
            this.toolTip1.SetToolTip(this.SIPIDIButton, "sds");
            // 
            // OutboardIButton
            // 
            iconResourceHandle31.File = "help3.png";
            this.OutboardIButton.Image = iconResourceHandle31;
            this.OutboardIButton.Location = new System.Drawing.Point(502, 90);
            this.OutboardIButton.Name = "OutboardIButton";
            this.OutboardIButton.Size = new System.Drawing.Size(22, 17);
            this.OutboardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.OutboardIButton.TabIndex = 4;
            this.OutboardIButton.Text = "editext.extCallIdIButton";
            this.toolTip1.SetToolTip(this.OutboardIButton, "sds");
            // 
            // QueueIButton
            // 
            iconResourceHandle32.File = "help3.png";
            this.QueueIButton.Image = iconResourceHandle32;
            this.QueueIButton.Location = new System.Drawing.Point(502, 65);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "editext.receivecallsIB";
            this.toolTip1.SetToolTip(this.QueueIButton, "sds");
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(6, 26);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(799, 16);
            this.label50.TabIndex = 1;
            this.label50.Text = "editext.other.grp1.hlplb";
            // 
            // sipIDLabel
            // 
            this.sipIDLabel.Location = new System.Drawing.Point(34, 116);
            this.sipIDLabel.Name = "sipIDLabel";
            this.sipIDLabel.Size = new System.Drawing.Size(286, 17);
            this.sipIDLabel.TabIndex = 1;
            this.sipIDLabel.Text = "editext.other.grp1.sipid";
            // 
            // sipTextBox
            // 
            this.sipTextBox.Location = new System.Drawing.Point(326, 113);
            this.sipTextBox.MaxLength = 30;
            this.sipTextBox.Name = "sipTextBox";
            this.sipTextBox.Size = new System.Drawing.Size(170, 20);
            this.sipTextBox.TabIndex = 4;
            // 
            // callerIDTextBox
            // 
            this.callerIDTextBox.Location = new System.Drawing.Point(326, 90);
            this.callerIDTextBox.MaxLength = 30;
            this.callerIDTextBox.Name = "callerIDTextBox";
            this.callerIDTextBox.Size = new System.Drawing.Size(170, 20);
            this.callerIDTextBox.TabIndex = 3;
            // 
            // callerIDLabel
            // 
            this.callerIDLabel.Location = new System.Drawing.Point(34, 93);
            this.callerIDLabel.Name = "callerIDLabel";
            this.callerIDLabel.Size = new System.Drawing.Size(286, 17);
            this.callerIDLabel.TabIndex = 1;
            this.callerIDLabel.Text = "editext.other.grp1.outbdcallid";
            // 
            // questatLabel
            // 
            this.questatLabel.Location = new System.Drawing.Point(34, 69);
            this.questatLabel.Name = "questatLabel";
            this.questatLabel.Size = new System.Drawing.Size(286, 14);
            this.questatLabel.TabIndex = 1;
            this.questatLabel.Text = "editext.other.grp1.queuest";
            // 
            // queuesStatComboBox
            // 
            this.queuesStatComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.queuesStatComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.queuesStatComboBox.DropDownWidth = 170;
            this.queuesStatComboBox.Location = new System.Drawing.Point(326, 66);
            this.queuesStatComboBox.Name = "queuesStatComboBox";
            this.queuesStatComboBox.Size = new System.Drawing.Size(170, 21);
            this.queuesStatComboBox.TabIndex = 2;
            // 
            // officeHoursTabPage
            // 
            this.officeHoursTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.officeHoursTabPage.Location = new System.Drawing.Point(0, 0);
            this.officeHoursTabPage.Name = "officeHoursTabPage";
            this.officeHoursTabPage.Size = new System.Drawing.Size(848, 579);
            this.officeHoursTabPage.TabIndex = 4;
            this.officeHoursTabPage.Text = "editext.officehrs.tabname";
            // 
            // extExceptionTabPage
            // 
            this.extExceptionTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.extExceptionTabPage.Location = new System.Drawing.Point(0, 0);
            this.extExceptionTabPage.Name = "extExceptionTabPage";
            this.extExceptionTabPage.Size = new System.Drawing.Size(100, 100);
            this.extExceptionTabPage.TabIndex = 5;
            this.extExceptionTabPage.Text = "editext.fwr.exceptions";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(19, 1);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 51;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(100, 1);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 52;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(181, 1);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 53;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Location = new System.Drawing.Point(623, 864);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(263, 27);
            this.panel1.TabIndex = 50;
            // 
            // hideCallerIDPanel
            // 
            this.hideCallerIDPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.hideCallerIDPanel.Controls.Add(this.hideCallerIDIButton);
            this.hideCallerIDPanel.Controls.Add(this.hideCalllerIDLabel);
            this.hideCallerIDPanel.Controls.Add(this.hideCallerIDCheckBox);
            this.hideCallerIDPanel.Location = new System.Drawing.Point(31, 237);
            this.hideCallerIDPanel.Name = "hideCallerIDPanel";
            this.hideCallerIDPanel.Size = new System.Drawing.Size(399, 24);
            this.hideCallerIDPanel.TabIndex = 8;
            // 
            // hideCallerIDIButton
            // 
            iconResourceHandle33.File = "help3.png";
            this.hideCallerIDIButton.Image = iconResourceHandle33;
            this.hideCallerIDIButton.Location = new System.Drawing.Point(316, 3);
            this.hideCallerIDIButton.Name = "hideCallerIDIButton";
            this.hideCallerIDIButton.Size = new System.Drawing.Size(22, 17);
            this.hideCallerIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.hideCallerIDIButton.TabIndex = 4;
            this.hideCallerIDIButton.Text = "gensett.global.syswopt.hidecalleridIB";
            // 
            // hideCalllerIDLabel
            // 
            this.hideCalllerIDLabel.Location = new System.Drawing.Point(3, 3);
            this.hideCalllerIDLabel.Name = "hideCalllerIDLabel";
            this.hideCalllerIDLabel.Size = new System.Drawing.Size(289, 14);
            this.hideCalllerIDLabel.TabIndex = 1;
            this.hideCalllerIDLabel.Text = "gensett.global.syswopt.hidecallerid";
            // 
            // hideCallerIDCheckBox
            // 
            this.hideCallerIDCheckBox.Checked = false;
            this.hideCallerIDCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.hideCallerIDCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.hideCallerIDCheckBox.Location = new System.Drawing.Point(295, 5);
            this.hideCallerIDCheckBox.Name = "hideCallerIDCheckBox";
            this.hideCallerIDCheckBox.Size = new System.Drawing.Size(15, 16);
            this.hideCallerIDCheckBox.TabIndex = 12;
            this.hideCallerIDCheckBox.ThreeState = false;
            // 
            // EditExtension
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.phonePictureBox);
            this.Location = new System.Drawing.Point(15, -321);
            this.Size = new System.Drawing.Size(879, 895);
            this.Text = "editext.other.grp2.suppreinv";
            this.ResumeLayout(false);

        }
    }
}
