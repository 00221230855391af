/*
 * Lets an administrator choose which system events trigger notification emails and where those
 * emails go. LoadData reads the stored error-code list, the update-notification flag, the email
 * addresses and the tenant's emergency number into the controls. SaveData checks the address
 * field, rebuilds the code list from the ticked boxes and writes each stored value only when it
 * differs from what is held. Each event checkbox's Tag carries the code it stands for, so reading
 * and writing both go through those Tag strings.
 */
using System;

using Gizmox.WebGUI.Forms;
using System.ComponentModel;

using SOLLAVEX.Configuration;

namespace WebGuiInterface.user_controls
{
    public class EmailEventNotifCtrl : WebGuiInterface.Base_Controls.BaseControl
    {
        private PhoneSystem ps = PhoneSystem.Root;
        /// <summary>
        /// The tenant is picked once, when the control is constructed, using the index held in
        /// Utilities.CurrentTenant.
        /// </summary>
        private Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
        /// <summary>
        /// Cached parameter objects, filled by LoadData and reused by SaveData; a null field makes
        /// CheckAndCreateParam look the parameter up again or create it.
        /// </summary>
        private Parameter _errCodecsPrm;
        private Parameter _emailErrPrm;
        private Parameter _spUpdatePrm;
        /// <summary>
        /// Unlike the other three, this is a tenant property rather than a system parameter, so it
        /// is read and created through the tenant.
        /// </summary>
        private TenantProperty _emergenyNoPrm;

        #region Designer fields
        private IContainer components;
        private GroupBox emailGroupBox;
        private Label emailLabel;
        private GroupBox eventsGroupBox;
        private TextBox emailTextBox;
        private Label eventsHlpLabel;
        private Label label3;
        private PictureBox emailhlpIButton;
        private CheckBox trunkChangeCheckBox;
        private Label trunkChangeLabel;
        private PictureBox trunkchangeIButton;
        private CheckBox dialsEmergencyCheckBox;
        private Label dialsEmergLabel;
        private PictureBox dialemergIButton;
        private CheckBox trunkFailedCheckBox;
        private Label trunkFailedLabel;
        private PictureBox reqblockIButton;
        private CheckBox extChangedCheckBox;
        private Label extensChangeLabel;
        private PictureBox extchangeIButton;
        private PictureBox trunkfailIButton;
        private Label licLimitLabel;
        private CheckBox licLimitCheckBox;
        private PictureBox liclimitIButton;
        private Label blackIpLabel;
        private CheckBox ipBlacklistedCheckBox;
        private PictureBox blackipIButton;
        private Label requestBlockedLabel;
        private CheckBox requestBlockedCheckBox;
        private ToolTip toolTip1;
        private TextBox emergencyNoTextBox;
        private PictureBox callbcknoIButton;
        private CheckBox callBackCheckBox;
        private Label callBackLabel;
        private Label networkFailLabel;
        private CheckBox networkFailCheckBox;
        private PictureBox netwfailIButton;
        private PictureBox trunkreqerrIButton;
        private CheckBox trunkReqFailureCheckBox;
        private Label trunkReqFailLabel;
        private PictureBox stunfailIButton;
        private CheckBox stunFailCheckBox;
        private Label stunFailLabel;
        private Label spUpdateLabel;
        private CheckBox spUpdateCheckBox;
        private PictureBox spupdateIButton;
        private PictureBox hddFullIButton;
        private CheckBox hddFullCheckBox;
        private Label hddFullLabel;
        #endregion

        public EmailEventNotifCtrl()
        {
            InitializeComponent();
            // Puts the designer's tooltip in the control's Tag, where code outside this class can
            // reach it.
            Tag = toolTip1;
            _errCodecsPrm = null;
            _emailErrPrm = null;
        }

        public void LoadData()
        {
            _errCodecsPrm = ps.GetParameterByName(ParameterDefinitions.PBXErrorCodes.Name);
            if (_errCodecsPrm != null)
            {
                string errCodecsPar = _errCodecsPrm.Value;
                // A box is ticked when its Tag code appears anywhere in the stored comma-separated
                // list, e.g. "4099,8193," ticks dialsEmergencyCheckBox and licLimitCheckBox.
                dialsEmergencyCheckBox.Checked = (errCodecsPar.Contains(dialsEmergencyCheckBox.Tag.ToString())) ? true : false;
                trunkChangeCheckBox.Checked = (errCodecsPar.Contains(trunkChangeCheckBox.Tag.ToString())) ? true : false;
                extChangedCheckBox.Checked = (errCodecsPar.Contains(extChangedCheckBox.Tag.ToString())) ? true : false;
                licLimitCheckBox.Checked = (errCodecsPar.Contains(licLimitCheckBox.Tag.ToString())) ? true : false;
                trunkFailedCheckBox.Checked = (errCodecsPar.Contains(trunkFailedCheckBox.Tag.ToString())) ? true : false;
                trunkReqFailureCheckBox.Checked = (errCodecsPar.Contains(trunkReqFailureCheckBox.Tag.ToString())) ? true : false;
                ipBlacklistedCheckBox.Checked = (errCodecsPar.Contains(ipBlacklistedCheckBox.Tag.ToString())) ? true : false;
                requestBlockedCheckBox.Checked = (errCodecsPar.Contains(requestBlockedCheckBox.Tag.ToString())) ? true : false;
                callBackCheckBox.Checked = (errCodecsPar.Contains(callBackCheckBox.Tag.ToString())) ? true : false;
                networkFailCheckBox.Checked = (errCodecsPar.Contains(networkFailCheckBox.Tag.ToString())) ? true : false;
                stunFailCheckBox.Checked = (errCodecsPar.Contains(stunFailCheckBox.Tag.ToString())) ? true : false;
                hddFullCheckBox.Checked = (errCodecsPar.Contains(hddFullCheckBox.Tag.ToString())) ? true : false;
            }

            _spUpdatePrm = ps.GetParameterByName(ParameterDefinitions.SPUpdateNotification.Name);
            if (_spUpdatePrm != null)
            {
                // Only the exact string "1" ticks the box; any other stored value leaves it
                // unticked.
                spUpdateCheckBox.Checked = _spUpdatePrm.Value.Equals("1");
            }

            // Runs before the emergency number is filled in, so the clearing in the handler cannot
            // erase the loaded value; only the enabled state follows the checkbox.
            dialsEmergencyCheckBox_CheckedChanged(null, EventArgs.Empty);

            _emergenyNoPrm = tenant.GetPropertyByName(ParameterDefinitions.EmailEmergNo.Name);
            if (_emergenyNoPrm != null)
            {
                emergencyNoTextBox.Text = _emergenyNoPrm.Value;
            }
            _emailErrPrm = ps.GetParameterByName(ParameterDefinitions.EmailErrorCodes.Name);
            if (_emailErrPrm != null)
            {
                emailTextBox.Text = _emailErrPrm.Value.ToString();
            }
        }

        /// <summary>
        /// Returns false without writing anything if the address check fails; tabPage is passed
        /// through so validation can switch to the page that holds this control.
        /// </summary>
        public bool SaveData(TabControl tabPage)
        {
            if (!ValidateEmail(tabPage))
            {
                return false;
            }

            string paramValue = string.Empty;
            PhoneSystem ps = PhoneSystem.Root;

            // Codes are appended as "code," in a fixed order, so ticking dialsEmergency and
            // licLimit gives "4099,8193," with a trailing comma; nothing ticked gives an empty
            // string.
            if (dialsEmergencyCheckBox.Checked)
            {
                paramValue += string.Format("{0},", dialsEmergencyCheckBox.Tag);
            }

            if (trunkChangeCheckBox.Checked)
            {
                paramValue += string.Format("{0},", trunkChangeCheckBox.Tag);
            }

            if (extChangedCheckBox.Checked)
            {
                paramValue += string.Format("{0},", extChangedCheckBox.Tag);
            }

            if (licLimitCheckBox.Checked)
            {
                paramValue += string.Format("{0},", licLimitCheckBox.Tag);
            }

            if (trunkFailedCheckBox.Checked)
            {
                paramValue += string.Format("{0},", trunkFailedCheckBox.Tag);
            }

            if (trunkReqFailureCheckBox.Checked)
            {
                paramValue += string.Format("{0},", trunkReqFailureCheckBox.Tag);
            }

            if (ipBlacklistedCheckBox.Checked)
            {
                paramValue += string.Format("{0},", ipBlacklistedCheckBox.Tag);
            }

            if (requestBlockedCheckBox.Checked)
            {
                paramValue += string.Format("{0},", requestBlockedCheckBox.Tag);
            }

            if (callBackCheckBox.Checked)
            {
                paramValue += string.Format("{0},", callBackCheckBox.Tag);
            }

            if (networkFailCheckBox.Checked)
            {
                paramValue += string.Format("{0},", networkFailCheckBox.Tag);
            }

            if (stunFailCheckBox.Checked)
            {
                paramValue += string.Format("{0},", stunFailCheckBox.Tag);
            }

            if (hddFullCheckBox.Checked)
            {
                paramValue += string.Format("{0},", hddFullCheckBox.Tag);
            }

            //save emergency no
            ParameterObj emergNoPo = ParameterDefinitions.EmailEmergNo;
            // The emergency number is looked up again rather than taken from LoadData, and a new
            // property is created with its name, type and description when the tenant has none.
            _emergenyNoPrm = tenant.GetPropertyByName(emergNoPo.Name);
            bool refreshTenant = false;
            if (_emergenyNoPrm == null)
            {
                _emergenyNoPrm = tenant.CreateProperty();
                _emergenyNoPrm.Name = emergNoPo.Name;
                _emergenyNoPrm.Type = (PropertyType)emergNoPo.ParamType;
                _emergenyNoPrm.Description = emergNoPo.Description;
                refreshTenant = true;
            }

            // Saved only when the text differs, which avoids a write when nothing changed.
            if (!_emergenyNoPrm.Value.Equals(emergencyNoTextBox.Text))
            {
                _emergenyNoPrm.Value = emergencyNoTextBox.Text;
                _emergenyNoPrm.Save();
            }

            if (refreshTenant)
            {
                // The tenant is refreshed only when a property was created here, after that
                // property has been saved.
                tenant.Refresh();
            }
            //save error codes
            CheckAndCreateParam(ref _errCodecsPrm, ParameterDefinitions.PBXErrorCodes, ps);

            // The comparison is an exact string match, so the same codes in a different order
            // would still count as a change; this code always writes them in the fixed order
            // above.
            if (!_errCodecsPrm.Value.Equals(paramValue))
            {
                _errCodecsPrm.Value = paramValue;
                _errCodecsPrm.Save();
            }

            CheckAndCreateParam(ref _spUpdatePrm, ParameterDefinitions.SPUpdateNotification, ps);
            // The update-notification flag is kept out of the code list and stored as its own "1"
            // or "0" parameter.
            if (!_spUpdatePrm.Value.Equals((spUpdateCheckBox.Checked) ? "1" : "0"))
            {
                _spUpdatePrm.Value = (spUpdateCheckBox.Checked) ? "1" : "0";
                _spUpdatePrm.Save();
            }

            //save email
            CheckAndCreateParam(ref _emailErrPrm, ParameterDefinitions.EmailErrorCodes, ps);
            // Addresses are stored trimmed of outer spaces, in the same comma-separated form they
            // were typed in.
            if (!_emailErrPrm.Value.Equals(emailTextBox.Text.Trim()))
            {
                _emailErrPrm.Value = emailTextBox.Text.Trim();
                _emailErrPrm.Save();
            }
            return true;
        }

        private bool ValidateEmail(TabControl tabPage)
        {
            // Clears any earlier error mark first, so a field that now passes shows no stale
            // error.
            Utilities.ClearError(emailTextBox, emailLabel);
            string value = emailTextBox.Text.Trim();

            bool hasError = false;

            if (value.Equals(String.Empty))
            {
                // An empty address is rejected only while at least one event, the update flag
                // included, is ticked; with everything unticked an empty address is accepted.
                if (dialsEmergencyCheckBox.Checked || trunkChangeCheckBox.Checked || licLimitCheckBox.Checked || trunkFailedCheckBox.Checked || trunkReqFailureCheckBox.Checked || ipBlacklistedCheckBox.Checked || requestBlockedCheckBox.Checked || stunFailCheckBox.Checked || callBackCheckBox.Checked || networkFailCheckBox.Checked || extChangedCheckBox.Checked || spUpdateCheckBox.Checked || hddFullCheckBox.Checked)
                {
                    // Index 3 is the tab this control sits on, selected so the user sees the
                    // marked field behind the message.
                    tabPage.SelectedIndex = 3;
                    MessageBox.Show(Base_Controls.Language.GetTranslation("gensett.event.emptymail"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(emailTextBox, emailLabel);
                    return false;
                }

            }

            if (!value.Equals(string.Empty))
            {
                string[] mailValues = value.Split(',');
                foreach (string mailValue in mailValues)
                {
                    if (mailValue.Length > Extension.MaxFieldLengthEmailAddress || (!mailValue.Equals(string.Empty) && !Utilities.EmailRegEx.IsMatch(mailValue.Trim())))
                    {
                        Utilities.SetError(emailTextBox, emailLabel);
                        hasError = true;
                    }
                }
            }

            if (hasError)
            {
                tabPage.SelectedIndex = 3;
                MessageBox.Show(string.Format("{0} {1}", Base_Controls.Language.GetTranslation("Please enter valid values for"), Base_Controls.Language.GetTranslation("editext.gen.grp1.email")), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when prm already holds an object. Otherwise it looks the parameter up by
        /// name, creates it if absent and, in both cases, sets its type and description. It does
        /// not save; callers save only after comparing values. The ref argument lets the cached
        /// field keep the result for later calls.
        /// </summary>
        private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
        {
            if (prm == null)
            {
                prm = ps.GetParameterByName(prmObj.Name);
                if (prm == null)
                {
                    prm = ps.CreateParameter();
                    prm.Name = prmObj.Name;
                }
                prm.Type = prmObj.ParamType;
                prm.Description = prmObj.Description;
            }
        }

        /// <summary>
        /// Wired to the checkbox's CheckedChanged event and also called directly by LoadData.
        /// Unticking empties the emergency number and disables its box, so an unticked event saves
        /// an empty number.
        /// </summary>
        private void dialsEmergencyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!dialsEmergencyCheckBox.Checked)
            {
                emergencyNoTextBox.Text = string.Empty;
                Utilities.DisableControl(emergencyNoTextBox, true);
                return;
            }
            Utilities.DisableControl(emergencyNoTextBox, false);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip created with it, so disposing the container releases
            // it as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. The event checkboxes' Tag strings are the codes LoadData matches and
        /// SaveData writes, so changing a Tag changes what is stored. spUpdateCheckBox has an empty
        /// Tag and is handled on its own.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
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
            this.emailGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.emailhlpIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.emailTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.emailLabel = new Gizmox.WebGUI.Forms.Label();
            this.blackIpLabel = new Gizmox.WebGUI.Forms.Label();
            this.requestBlockedCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.requestBlockedLabel = new Gizmox.WebGUI.Forms.Label();
            this.blackipIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ipBlacklistedCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.liclimitIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.eventsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.spUpdateLabel = new Gizmox.WebGUI.Forms.Label();
            this.spUpdateCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.spupdateIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.stunfailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.stunFailCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.stunFailLabel = new Gizmox.WebGUI.Forms.Label();
            this.networkFailLabel = new Gizmox.WebGUI.Forms.Label();
            this.networkFailCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.netwfailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.trunkreqerrIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.trunkReqFailureCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.trunkReqFailLabel = new Gizmox.WebGUI.Forms.Label();
            this.callBackLabel = new Gizmox.WebGUI.Forms.Label();
            this.callBackCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.callbcknoIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.emergencyNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.trunkFailedCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.trunkFailedLabel = new Gizmox.WebGUI.Forms.Label();
            this.reqblockIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extChangedCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extensChangeLabel = new Gizmox.WebGUI.Forms.Label();
            this.extchangeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.trunkfailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.licLimitLabel = new Gizmox.WebGUI.Forms.Label();
            this.licLimitCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.trunkChangeCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.trunkChangeLabel = new Gizmox.WebGUI.Forms.Label();
            this.trunkchangeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.dialsEmergencyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.dialsEmergLabel = new Gizmox.WebGUI.Forms.Label();
            this.dialemergIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.eventsHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.hddFullLabel = new Gizmox.WebGUI.Forms.Label();
            this.hddFullCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.hddFullIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // emailGroupBox
            // 
            this.emailGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.emailGroupBox.Controls.Add(this.label3);
            this.emailGroupBox.Controls.Add(this.emailhlpIButton);
            this.emailGroupBox.Controls.Add(this.emailTextBox);
            this.emailGroupBox.Controls.Add(this.emailLabel);
            this.emailGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.emailGroupBox.Location = new System.Drawing.Point(16, 15);
            this.emailGroupBox.Name = "emailGroupBox";
            this.emailGroupBox.Size = new System.Drawing.Size(628, 68);
            this.emailGroupBox.TabIndex = 0;
            this.emailGroupBox.Text = "gensett.event.emailgrp";
            // 
            // label3
            // 
            this.label3.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(609, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "gensett.event.emailhlp";
            // 
            // emailhlpIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.emailhlpIButton.Image = iconResourceHandle1;
            this.emailhlpIButton.Location = new System.Drawing.Point(563, 41);
            this.emailhlpIButton.Name = "emailhlpIButton";
            this.emailhlpIButton.Size = new System.Drawing.Size(22, 17);
            this.emailhlpIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.emailhlpIButton.TabIndex = 4;
            this.emailhlpIButton.Text = "gensett.event.emailhlpIButton";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(369, 41);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(188, 20);
            this.emailTextBox.TabIndex = 1;
            // 
            // emailLabel
            // 
            this.emailLabel.Location = new System.Drawing.Point(30, 47);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(227, 17);
            this.emailLabel.TabIndex = 0;
            this.emailLabel.Text = "gensett.event.emaillbl";
            // 
            // blackIpLabel
            // 
            this.blackIpLabel.Location = new System.Drawing.Point(30, 187);
            this.blackIpLabel.Name = "blackIpLabel";
            this.blackIpLabel.Size = new System.Drawing.Size(505, 20);
            this.blackIpLabel.TabIndex = 1;
            this.blackIpLabel.Tag = "";
            this.blackIpLabel.Text = "gensett.event.blackip";
            // 
            // requestBlockedCheckBox
            // 
            this.requestBlockedCheckBox.Checked = false;
            this.requestBlockedCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.requestBlockedCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.requestBlockedCheckBox.Location = new System.Drawing.Point(541, 207);
            this.requestBlockedCheckBox.Name = "requestBlockedCheckBox";
            this.requestBlockedCheckBox.Size = new System.Drawing.Size(16, 16);
            this.requestBlockedCheckBox.TabIndex = 11;
            this.requestBlockedCheckBox.Tag = "12292";
            this.requestBlockedCheckBox.ThreeState = false;
            // 
            // requestBlockedLabel
            // 
            this.requestBlockedLabel.Location = new System.Drawing.Point(30, 210);
            this.requestBlockedLabel.Name = "requestBlockedLabel";
            this.requestBlockedLabel.Size = new System.Drawing.Size(505, 15);
            this.requestBlockedLabel.TabIndex = 1;
            this.requestBlockedLabel.Tag = "";
            this.requestBlockedLabel.Text = "gensett.event.reqblock";
            // 
            // blackipIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.blackipIButton.Image = iconResourceHandle2;
            this.blackipIButton.Location = new System.Drawing.Point(563, 183);
            this.blackipIButton.Name = "blackipIButton";
            this.blackipIButton.Size = new System.Drawing.Size(22, 17);
            this.blackipIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.blackipIButton.TabIndex = 4;
            this.blackipIButton.Text = "gensett.event.blackipIButton";
            // 
            // ipBlacklistedCheckBox
            // 
            this.ipBlacklistedCheckBox.Checked = false;
            this.ipBlacklistedCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ipBlacklistedCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ipBlacklistedCheckBox.Location = new System.Drawing.Point(541, 184);
            this.ipBlacklistedCheckBox.Name = "ipBlacklistedCheckBox";
            this.ipBlacklistedCheckBox.Size = new System.Drawing.Size(16, 16);
            this.ipBlacklistedCheckBox.TabIndex = 10;
            this.ipBlacklistedCheckBox.Tag = "12290";
            this.ipBlacklistedCheckBox.ThreeState = false;
            // 
            // liclimitIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.liclimitIButton.Image = iconResourceHandle3;
            this.liclimitIButton.Location = new System.Drawing.Point(563, 160);
            this.liclimitIButton.Name = "liclimitIButton";
            this.liclimitIButton.Size = new System.Drawing.Size(22, 17);
            this.liclimitIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.liclimitIButton.TabIndex = 4;
            this.liclimitIButton.Text = "gensett.event.liclimitIButton";
            // 
            // eventsGroupBox
            // 
            this.eventsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.eventsGroupBox.Controls.Add(this.hddFullIButton);
            this.eventsGroupBox.Controls.Add(this.hddFullCheckBox);
            this.eventsGroupBox.Controls.Add(this.hddFullLabel);
            this.eventsGroupBox.Controls.Add(this.spUpdateLabel);
            this.eventsGroupBox.Controls.Add(this.spUpdateCheckBox);
            this.eventsGroupBox.Controls.Add(this.spupdateIButton);
            this.eventsGroupBox.Controls.Add(this.stunfailIButton);
            this.eventsGroupBox.Controls.Add(this.stunFailCheckBox);
            this.eventsGroupBox.Controls.Add(this.stunFailLabel);
            this.eventsGroupBox.Controls.Add(this.networkFailLabel);
            this.eventsGroupBox.Controls.Add(this.networkFailCheckBox);
            this.eventsGroupBox.Controls.Add(this.netwfailIButton);
            this.eventsGroupBox.Controls.Add(this.trunkreqerrIButton);
            this.eventsGroupBox.Controls.Add(this.trunkReqFailureCheckBox);
            this.eventsGroupBox.Controls.Add(this.trunkReqFailLabel);
            this.eventsGroupBox.Controls.Add(this.callBackLabel);
            this.eventsGroupBox.Controls.Add(this.callBackCheckBox);
            this.eventsGroupBox.Controls.Add(this.callbcknoIButton);
            this.eventsGroupBox.Controls.Add(this.emergencyNoTextBox);
            this.eventsGroupBox.Controls.Add(this.trunkFailedCheckBox);
            this.eventsGroupBox.Controls.Add(this.trunkFailedLabel);
            this.eventsGroupBox.Controls.Add(this.reqblockIButton);
            this.eventsGroupBox.Controls.Add(this.extChangedCheckBox);
            this.eventsGroupBox.Controls.Add(this.extensChangeLabel);
            this.eventsGroupBox.Controls.Add(this.extchangeIButton);
            this.eventsGroupBox.Controls.Add(this.trunkfailIButton);
            this.eventsGroupBox.Controls.Add(this.licLimitLabel);
            this.eventsGroupBox.Controls.Add(this.licLimitCheckBox);
            this.eventsGroupBox.Controls.Add(this.trunkChangeCheckBox);
            this.eventsGroupBox.Controls.Add(this.trunkChangeLabel);
            this.eventsGroupBox.Controls.Add(this.trunkchangeIButton);
            this.eventsGroupBox.Controls.Add(this.dialsEmergencyCheckBox);
            this.eventsGroupBox.Controls.Add(this.dialsEmergLabel);
            this.eventsGroupBox.Controls.Add(this.dialemergIButton);
            this.eventsGroupBox.Controls.Add(this.blackIpLabel);
            this.eventsGroupBox.Controls.Add(this.requestBlockedCheckBox);
            this.eventsGroupBox.Controls.Add(this.requestBlockedLabel);
            this.eventsGroupBox.Controls.Add(this.blackipIButton);
            this.eventsGroupBox.Controls.Add(this.ipBlacklistedCheckBox);
            this.eventsGroupBox.Controls.Add(this.liclimitIButton);
            this.eventsGroupBox.Controls.Add(this.eventsHlpLabel);
            this.eventsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.eventsGroupBox.Location = new System.Drawing.Point(16, 89);
            this.eventsGroupBox.Name = "eventsGroupBox";
            this.eventsGroupBox.Size = new System.Drawing.Size(628, 344);
            this.eventsGroupBox.TabIndex = 2;
            this.eventsGroupBox.Text = "gensett.event.evgrptitle";
            // 
            // spUpdateLabel
            // 
            this.spUpdateLabel.Location = new System.Drawing.Point(30, 300);
            this.spUpdateLabel.Name = "spUpdateLabel";
            this.spUpdateLabel.Size = new System.Drawing.Size(505, 15);
            this.spUpdateLabel.TabIndex = 1;
            this.spUpdateLabel.Tag = "";
            this.spUpdateLabel.Text = "gensett.event.spupdate";
            // 
            // spUpdateCheckBox
            // 
            this.spUpdateCheckBox.Checked = false;
            this.spUpdateCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.spUpdateCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.spUpdateCheckBox.Location = new System.Drawing.Point(541, 297);
            this.spUpdateCheckBox.Name = "spUpdateCheckBox";
            this.spUpdateCheckBox.Size = new System.Drawing.Size(16, 16);
            this.spUpdateCheckBox.TabIndex = 15;
            this.spUpdateCheckBox.Tag = "";
            this.spUpdateCheckBox.ThreeState = false;
            // 
            // spupdateIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.spupdateIButton.Image = iconResourceHandle4;
            this.spupdateIButton.Location = new System.Drawing.Point(563, 296);
            this.spupdateIButton.Name = "spupdateIButton";
            this.spupdateIButton.Size = new System.Drawing.Size(22, 17);
            this.spupdateIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.spupdateIButton.TabIndex = 4;
            this.spupdateIButton.Text = "gensett.event.spupdateIButton";
            // 
            // stunfailIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.stunfailIButton.Image = iconResourceHandle5;
            this.stunfailIButton.Location = new System.Drawing.Point(563, 274);
            this.stunfailIButton.Name = "stunfailIButton";
            this.stunfailIButton.Size = new System.Drawing.Size(22, 17);
            this.stunfailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.stunfailIButton.TabIndex = 4;
            this.stunfailIButton.Text = "gensett.event.stunfailIButton";
            // 
            // stunFailCheckBox
            // 
            this.stunFailCheckBox.Checked = false;
            this.stunFailCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.stunFailCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.stunFailCheckBox.Location = new System.Drawing.Point(541, 275);
            this.stunFailCheckBox.Name = "stunFailCheckBox";
            this.stunFailCheckBox.Size = new System.Drawing.Size(16, 16);
            this.stunFailCheckBox.TabIndex = 14;
            this.stunFailCheckBox.Tag = "12295";
            this.stunFailCheckBox.ThreeState = false;
            // 
            // stunFailLabel
            // 
            this.stunFailLabel.Location = new System.Drawing.Point(30, 278);
            this.stunFailLabel.Name = "stunFailLabel";
            this.stunFailLabel.Size = new System.Drawing.Size(505, 15);
            this.stunFailLabel.TabIndex = 1;
            this.stunFailLabel.Tag = "";
            this.stunFailLabel.Text = "gensett.event.stunfail";
            // 
            // networkFailLabel
            // 
            this.networkFailLabel.Location = new System.Drawing.Point(30, 255);
            this.networkFailLabel.Name = "networkFailLabel";
            this.networkFailLabel.Size = new System.Drawing.Size(505, 15);
            this.networkFailLabel.TabIndex = 1;
            this.networkFailLabel.Tag = "";
            this.networkFailLabel.Text = "gensett.event.netwfail";
            // 
            // networkFailCheckBox
            // 
            this.networkFailCheckBox.Checked = false;
            this.networkFailCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.networkFailCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.networkFailCheckBox.Location = new System.Drawing.Point(541, 252);
            this.networkFailCheckBox.Name = "networkFailCheckBox";
            this.networkFailCheckBox.Size = new System.Drawing.Size(16, 16);
            this.networkFailCheckBox.TabIndex = 13;
            this.networkFailCheckBox.Tag = "12293";
            this.networkFailCheckBox.ThreeState = false;
            // 
            // netwfailIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.netwfailIButton.Image = iconResourceHandle6;
            this.netwfailIButton.Location = new System.Drawing.Point(563, 251);
            this.netwfailIButton.Name = "netwfailIButton";
            this.netwfailIButton.Size = new System.Drawing.Size(22, 17);
            this.netwfailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.netwfailIButton.TabIndex = 4;
            this.netwfailIButton.Text = "gensett.event.netwfailIButton";
            // 
            // trunkreqerrIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.trunkreqerrIButton.Image = iconResourceHandle7;
            this.trunkreqerrIButton.Location = new System.Drawing.Point(563, 114);
            this.trunkreqerrIButton.Name = "trunkreqerrIButton";
            this.trunkreqerrIButton.Size = new System.Drawing.Size(22, 17);
            this.trunkreqerrIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.trunkreqerrIButton.TabIndex = 4;
            this.trunkreqerrIButton.Text = "gensett.event.trunkreqerrIButton";
            // 
            // trunkReqFailureCheckBox
            // 
            this.trunkReqFailureCheckBox.Checked = false;
            this.trunkReqFailureCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.trunkReqFailureCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.trunkReqFailureCheckBox.Location = new System.Drawing.Point(541, 115);
            this.trunkReqFailureCheckBox.Name = "trunkReqFailureCheckBox";
            this.trunkReqFailureCheckBox.Size = new System.Drawing.Size(16, 16);
            this.trunkReqFailureCheckBox.TabIndex = 7;
            this.trunkReqFailureCheckBox.Tag = "12294";
            this.trunkReqFailureCheckBox.ThreeState = false;
            // 
            // trunkReqFailLabel
            // 
            this.trunkReqFailLabel.Location = new System.Drawing.Point(30, 118);
            this.trunkReqFailLabel.Name = "trunkReqFailLabel";
            this.trunkReqFailLabel.Size = new System.Drawing.Size(505, 15);
            this.trunkReqFailLabel.TabIndex = 1;
            this.trunkReqFailLabel.Tag = "";
            this.trunkReqFailLabel.Text = "gensett.event.trunkreqerr";
            // 
            // callBackLabel
            // 
            this.callBackLabel.Location = new System.Drawing.Point(30, 232);
            this.callBackLabel.Name = "callBackLabel";
            this.callBackLabel.Size = new System.Drawing.Size(505, 15);
            this.callBackLabel.TabIndex = 1;
            this.callBackLabel.Tag = "";
            this.callBackLabel.Text = "gensett.event.callbckno";
            // 
            // callBackCheckBox
            // 
            this.callBackCheckBox.Checked = false;
            this.callBackCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callBackCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callBackCheckBox.Location = new System.Drawing.Point(541, 229);
            this.callBackCheckBox.Name = "callBackCheckBox";
            this.callBackCheckBox.Size = new System.Drawing.Size(16, 16);
            this.callBackCheckBox.TabIndex = 12;
            this.callBackCheckBox.Tag = "102";
            this.callBackCheckBox.ThreeState = false;
            // 
            // callbcknoIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.callbcknoIButton.Image = iconResourceHandle8;
            this.callbcknoIButton.Location = new System.Drawing.Point(563, 228);
            this.callbcknoIButton.Name = "callbcknoIButton";
            this.callbcknoIButton.Size = new System.Drawing.Size(22, 17);
            this.callbcknoIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callbcknoIButton.TabIndex = 4;
            this.callbcknoIButton.Text = "gensett.event.callbcknoIButton";
            // 
            // emergencyNoTextBox
            // 
            this.emergencyNoTextBox.Location = new System.Drawing.Point(369, 46);
            this.emergencyNoTextBox.MaxLength = 300;
            this.emergencyNoTextBox.Name = "emergencyNoTextBox";
            this.emergencyNoTextBox.Size = new System.Drawing.Size(166, 20);
            this.emergencyNoTextBox.TabIndex = 3;
            // 
            // trunkFailedCheckBox
            // 
            this.trunkFailedCheckBox.Checked = false;
            this.trunkFailedCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.trunkFailedCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.trunkFailedCheckBox.Location = new System.Drawing.Point(541, 92);
            this.trunkFailedCheckBox.Name = "trunkFailedCheckBox";
            this.trunkFailedCheckBox.Size = new System.Drawing.Size(16, 16);
            this.trunkFailedCheckBox.TabIndex = 6;
            this.trunkFailedCheckBox.Tag = "12289";
            this.trunkFailedCheckBox.ThreeState = false;
            // 
            // trunkFailedLabel
            // 
            this.trunkFailedLabel.Location = new System.Drawing.Point(30, 95);
            this.trunkFailedLabel.Name = "trunkFailedLabel";
            this.trunkFailedLabel.Size = new System.Drawing.Size(505, 15);
            this.trunkFailedLabel.TabIndex = 1;
            this.trunkFailedLabel.Tag = "";
            this.trunkFailedLabel.Text = "gensett.event.trunkfail";
            // 
            // reqblockIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.reqblockIButton.Image = iconResourceHandle9;
            this.reqblockIButton.Location = new System.Drawing.Point(563, 206);
            this.reqblockIButton.Name = "reqblockIButton";
            this.reqblockIButton.Size = new System.Drawing.Size(22, 17);
            this.reqblockIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.reqblockIButton.TabIndex = 4;
            this.reqblockIButton.Text = "gensett.event.reqblockIButton";
            // 
            // extChangedCheckBox
            // 
            this.extChangedCheckBox.Checked = false;
            this.extChangedCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.extChangedCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.extChangedCheckBox.Location = new System.Drawing.Point(541, 138);
            this.extChangedCheckBox.Name = "extChangedCheckBox";
            this.extChangedCheckBox.Size = new System.Drawing.Size(16, 16);
            this.extChangedCheckBox.TabIndex = 8;
            this.extChangedCheckBox.Tag = "4101";
            this.extChangedCheckBox.ThreeState = false;
            // 
            // extensChangeLabel
            // 
            this.extensChangeLabel.Location = new System.Drawing.Point(30, 141);
            this.extensChangeLabel.Name = "extensChangeLabel";
            this.extensChangeLabel.Size = new System.Drawing.Size(505, 15);
            this.extensChangeLabel.TabIndex = 1;
            this.extensChangeLabel.Tag = "";
            this.extensChangeLabel.Text = "gensett.event.extchange";
            // 
            // extchangeIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.extchangeIButton.Image = iconResourceHandle10;
            this.extchangeIButton.Location = new System.Drawing.Point(563, 137);
            this.extchangeIButton.Name = "extchangeIButton";
            this.extchangeIButton.Size = new System.Drawing.Size(22, 17);
            this.extchangeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extchangeIButton.TabIndex = 4;
            this.extchangeIButton.Text = "gensett.event.extchangeIButton";
            // 
            // trunkfailIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.trunkfailIButton.Image = iconResourceHandle11;
            this.trunkfailIButton.Location = new System.Drawing.Point(563, 91);
            this.trunkfailIButton.Name = "trunkfailIButton";
            this.trunkfailIButton.Size = new System.Drawing.Size(22, 17);
            this.trunkfailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.trunkfailIButton.TabIndex = 4;
            this.trunkfailIButton.Text = "gensett.event.trunkfailIButton";
            // 
            // licLimitLabel
            // 
            this.licLimitLabel.Location = new System.Drawing.Point(30, 164);
            this.licLimitLabel.Name = "licLimitLabel";
            this.licLimitLabel.Size = new System.Drawing.Size(505, 15);
            this.licLimitLabel.TabIndex = 1;
            this.licLimitLabel.Tag = "";
            this.licLimitLabel.Text = "gensett.event.liclimit";
            // 
            // licLimitCheckBox
            // 
            this.licLimitCheckBox.Checked = false;
            this.licLimitCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.licLimitCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.licLimitCheckBox.Location = new System.Drawing.Point(541, 161);
            this.licLimitCheckBox.Name = "licLimitCheckBox";
            this.licLimitCheckBox.Size = new System.Drawing.Size(16, 16);
            this.licLimitCheckBox.TabIndex = 9;
            this.licLimitCheckBox.Tag = "8193";
            this.licLimitCheckBox.ThreeState = false;
            // 
            // trunkChangeCheckBox
            // 
            this.trunkChangeCheckBox.Checked = false;
            this.trunkChangeCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.trunkChangeCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.trunkChangeCheckBox.Location = new System.Drawing.Point(541, 68);
            this.trunkChangeCheckBox.Name = "trunkChangeCheckBox";
            this.trunkChangeCheckBox.Size = new System.Drawing.Size(16, 16);
            this.trunkChangeCheckBox.TabIndex = 5;
            this.trunkChangeCheckBox.Tag = "4100";
            this.trunkChangeCheckBox.ThreeState = false;
            // 
            // trunkChangeLabel
            // 
            this.trunkChangeLabel.Location = new System.Drawing.Point(30, 72);
            this.trunkChangeLabel.Name = "trunkChangeLabel";
            this.trunkChangeLabel.Size = new System.Drawing.Size(505, 15);
            this.trunkChangeLabel.TabIndex = 1;
            this.trunkChangeLabel.Tag = "";
            this.trunkChangeLabel.Text = "gensett.event.trunkchange";
            // 
            // trunkchangeIButton
            // 
            iconResourceHandle12.File = "help3.png";
            this.trunkchangeIButton.Image = iconResourceHandle12;
            this.trunkchangeIButton.Location = new System.Drawing.Point(563, 67);
            this.trunkchangeIButton.Name = "trunkchangeIButton";
            this.trunkchangeIButton.Size = new System.Drawing.Size(22, 17);
            this.trunkchangeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.trunkchangeIButton.TabIndex = 4;
            this.trunkchangeIButton.Text = "gensett.event.trunkchangeIButton";
            // 
            // dialsEmergencyCheckBox
            // 
            this.dialsEmergencyCheckBox.Checked = false;
            this.dialsEmergencyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dialsEmergencyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dialsEmergencyCheckBox.Location = new System.Drawing.Point(541, 45);
            this.dialsEmergencyCheckBox.Name = "dialsEmergencyCheckBox";
            this.dialsEmergencyCheckBox.Size = new System.Drawing.Size(16, 16);
            this.dialsEmergencyCheckBox.TabIndex = 4;
            this.dialsEmergencyCheckBox.Tag = "4099";
            this.dialsEmergencyCheckBox.ThreeState = false;
            this.dialsEmergencyCheckBox.CheckedChanged += new System.EventHandler(this.dialsEmergencyCheckBox_CheckedChanged);
            // 
            // dialsEmergLabel
            // 
            this.dialsEmergLabel.Location = new System.Drawing.Point(30, 49);
            this.dialsEmergLabel.Name = "dialsEmergLabel";
            this.dialsEmergLabel.Size = new System.Drawing.Size(333, 15);
            this.dialsEmergLabel.TabIndex = 1;
            this.dialsEmergLabel.Tag = "";
            this.dialsEmergLabel.Text = "gensett.event.dialemerg";
            // 
            // dialemergIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.dialemergIButton.Image = iconResourceHandle13;
            this.dialemergIButton.Location = new System.Drawing.Point(563, 44);
            this.dialemergIButton.Name = "dialemergIButton";
            this.dialemergIButton.Size = new System.Drawing.Size(22, 17);
            this.dialemergIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.dialemergIButton.TabIndex = 4;
            this.dialemergIButton.Text = "gensett.event.dialemergIButton";
            // 
            // eventsHlpLabel
            // 
            this.eventsHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.eventsHlpLabel.Location = new System.Drawing.Point(6, 22);
            this.eventsHlpLabel.Name = "eventsHlpLabel";
            this.eventsHlpLabel.Size = new System.Drawing.Size(616, 18);
            this.eventsHlpLabel.TabIndex = 0;
            this.eventsHlpLabel.Text = "gensett.event.hlplbl";
            // 
            // hddFullLabel
            // 
            this.hddFullLabel.Location = new System.Drawing.Point(30, 322);
            this.hddFullLabel.Name = "hddFullLabel";
            this.hddFullLabel.Size = new System.Drawing.Size(505, 15);
            this.hddFullLabel.TabIndex = 1;
            this.hddFullLabel.Tag = "";
            this.hddFullLabel.Text = "gensett.event.hddfull";
            // 
            // hddFullCheckBox
            // 
            this.hddFullCheckBox.Checked = false;
            this.hddFullCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.hddFullCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.hddFullCheckBox.Location = new System.Drawing.Point(541, 319);
            this.hddFullCheckBox.Name = "hddFullCheckBox";
            this.hddFullCheckBox.Size = new System.Drawing.Size(16, 16);
            this.hddFullCheckBox.TabIndex = 15;
            this.hddFullCheckBox.Tag = "2013";
            this.hddFullCheckBox.ThreeState = false;
            // 
            // hddFullIButton
            // 
            iconResourceHandle14.File = "help3.png";
            this.hddFullIButton.Image = iconResourceHandle14;
            this.hddFullIButton.Location = new System.Drawing.Point(563, 318);
            this.hddFullIButton.Name = "hddFullIButton";
            this.hddFullIButton.Size = new System.Drawing.Size(22, 17);
            this.hddFullIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.hddFullIButton.TabIndex = 4;
            this.hddFullIButton.Text = "gensett.event.hddfullIButton";
            // 
            // EmailEventNotifCtrl
            // 
            this.Controls.Add(this.eventsGroupBox);
            this.Controls.Add(this.emailGroupBox);
            this.Size = new System.Drawing.Size(661, 450);
            this.Text = "EmailEventNotifCtrl";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
