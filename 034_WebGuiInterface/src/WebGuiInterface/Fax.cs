/*
 * Edits one tenant's fax extension in a web form, or creates a new one when none is passed in. On
 * load, LoadFax fills the text boxes from the extension. For a new extension it first suggests a
 * free number, an auth ID and a random password. It also lists the local IPs for the fax server
 * host and reads the gateway parameter into the checkbox. OK and Apply run SaveSettings, which
 * validates the number and e-mail address and then writes the extension, the host parameter, the
 * INI ServerHost entry and the gateway parameter, and may ask about a fax restart. The host and
 * gateway Parameter objects travel from load to save through the Tag of the combo box and of the
 * checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using Microsoft.VisualBasic;

using SOLLAVEX.Configuration;
using WebGuiInterface.ItemsView;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Edit page for a single fax extension, placed into a panel of the main form and replaced by a
    /// FaxView when the user leaves it.
    /// </summary>
    public class Fax : BaseControl
    {
        #region Private Members
        /// <summary>
        /// The extension being edited; when the constructor gets null, LoadFax creates a new one,
        /// and SaveSettings compares DNs against this reference so the extension does not clash
        /// with itself.
        /// </summary>
        FaxExtension _faxExt;
        /// <summary>
        /// Index into PhoneSystem.Root.GetTenants(), used to find the tenant in LoadFax and to
        /// build the FaxView in GoHome.
        /// </summary>
        int _tenantIndex;
        #endregion Private Members

        #region Designer Members
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox8;
        private Label authPassLabel;
        private TextBox authPassTextBox;
        private TextBox faxMailAddrTextBox;
        private Label faxMailAddrLabel;
        private Label authIDLabel;
        private TextBox authIDTextBox;
        private TextBox faxExtTextBox;
        private Label faxExtLabel;
        private Label label50;
        private Button applyButon;
        private Label label22;
        private PictureBox pictureBox2;
        private Panel panel1;
        private PictureBox FaxExtensionIButton;
        private PictureBox FaxAuthIDIButton;
        private PictureBox FaxAuthPassIButton;
        private PictureBox FaxAddressIButton;
        private ToolTip toolTip1;
        private Label faxServHostLabel;
        private PictureBox FaxServHostIButton;
        private ComboBox faxServHostComboBox;
        private PictureBox pictureBox1;
        private CheckBox sollavexFaxExtCheckBox;
        private Panel faxExtPanel;
        private Label faxCheckLabel;
        private Panel emailHostPanel;
        private GroupBox faxGroupBox;
        private Button showPassButton;
        #endregion Designer Members

        #region Constructor
        public Fax(int tenantIndex, FaxExtension fax)
        {
            InitializeComponent();
            Tag = toolTip1;

            _tenantIndex = tenantIndex;
            _faxExt = fax;
        }
        #endregion Constructor

        #region Controll events
        protected override void OnLoad(EventArgs e)
        {
            // Fields are filled before base.OnLoad runs, so the form already shows the extension's
            // values when the Load event fires.
            LoadFax();
            Utilities.DisableControls(faxExtPanel.Controls, true);
            base.OnLoad(e);

            // The control is expected to sit five parents below the MainForm; if it does not, the
            // cast yields null and setting the title throws.
            MainForm mainForm = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
            // Change the header
            mainForm.MainTitleLabel.Text = Language.GetTranslation("fax.edit.editfax");
        }
        #endregion Controll events

        #region Load
        private void LoadFax()
        {
            try
            {
                Parameter param;
                PhoneSystem ps = PhoneSystem.Root;
                Tenant currTen = ps.GetTenants()[_tenantIndex];

                // A null extension means "new": it is created on the tenant but not saved until
                // SaveSettings succeeds.
                if (_faxExt == null)
                {
                    _faxExt = currTen.CreateFaxExtension();
                    FaxExtension[] faxes = currTen.GetFaxExtensions();
                    if(faxes.Length > 0)
                    {
                        // The suggestion starts from the first existing fax's number; int.MinValue
                        // and int.MaxValue results are skipped, so an unparsable number leaves the
                        // new extension's default number untouched.
                        int suggNo = Utilities.StringToInt(faxes[0].Number);
                        if (suggNo != int.MinValue && suggNo != int.MaxValue)
                        {
                            // Example: first fax is 700 and DNs 700 and 701 exist, so the search
                            // ends at 702, which becomes the proposed number.
                            GetNextSuggestedNumber(ref suggNo, currTen.GetDN());
                            _faxExt.Number = suggNo.ToString();
                        }
                    }
                    // The auth ID defaults to the extension number, and the password is random
                    // with Utilities.GenPassLen characters.
                    _faxExt.AuthID = _faxExt.Number;
                    _faxExt.AuthPassword = Utilities.GenerateRandomPassword(Utilities.GenPassLen);
                    // showPassButton's Tag is still null here, so this call unmasks the password
                    // box and the generated password is visible.
                    showPassButton_Click(showPassButton, EventArgs.Empty);
                }
                else
                {
                    // An existing password is highlighted when it equals the number, is empty, or
                    // has no more than Utilities.WeakPassLen characters.
                    if (_faxExt.Number == _faxExt.AuthPassword || _faxExt.AuthPassword == string.Empty || _faxExt.AuthPassword.Length <= Utilities.WeakPassLen)
                    {
                        Utilities.HighlightTxtBox(authPassTextBox);
                    }
                }
                faxExtTextBox.Text = _faxExt.Number;
                authIDTextBox.Text = _faxExt.AuthID;
                authPassTextBox.Text = _faxExt.AuthPassword;
                faxMailAddrTextBox.Text = _faxExt.FaxEmailAddress;

                // In the free version the title gets a suffix and OK, Cancel and Apply are all
                // disabled, so nothing can be saved.
                if (Utilities.IsFreeVersion)
                {                   
                    MainForm mainForm = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
                    mainForm.MainTitleLabel.Text += " - " + Language.GetTranslation("notavilablefreevers");
                    applyButon.Enabled = cancelButton.Enabled = okButton.Enabled = false;
                }

                param = ps.GetParameterByName(ParameterDefinitions.FaxServHost.Name);
                string[] localIps = Utilities.LocalIps;
                // Each local IP becomes an item, and the one equal to the stored FaxServHost value
                // is selected; with no stored parameter, nothing is selected here.
                foreach (string ip in localIps)
                {
                    faxServHostComboBox.Items.Add(ip);
                    if (param != null && param.Value.Equals(ip))
                        faxServHostComboBox.SelectedIndex = faxServHostComboBox.Items.Count - 1;
                }
                // The parameter, or null when it does not exist, is kept for SaveSettings, which
                // creates it through CheckAndCreateParam if needed.
                faxServHostComboBox.Tag = param;

                // When no IP matched the stored value, a default IP is picked, so SelectedItem is
                // set whenever the list has entries.
                if (faxServHostComboBox.SelectedItem == null && faxServHostComboBox.Items.Count > 0)
                {
                    Utilities.SelectDefIp(faxServHostComboBox);
                }

                param = ps.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
                if (param != null)
                {
                    sollavexFaxExtCheckBox.Tag = param;
                    // The checkbox is checked only when the gateway parameter holds this fax's
                    // number, and the e-mail and host panel is enabled only while it is checked.
                    sollavexFaxExtCheckBox.Checked = param.Value.Equals(_faxExt.Number);
                    emailHostPanel.Enabled = sollavexFaxExtCheckBox.Checked;
                }
            }
            catch (Exception _Exc)
            {
                // A failure while loading is shown in a message box, and the form stays open with
                // whatever fields were filled before the exception.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + _Exc.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method calculates the next free number for the new object.
        /// </summary>
        /// <param name="dnArr">list of all the phone system DNs</param>
        private void GetNextSuggestedNumber(ref int suggNo, DN[] dnArr)
        {
            // Scans every DN for suggNo; on a hit it adds one and recurses, so the recursion depth
            // equals the run of taken consecutive numbers after the start value.
            bool freeNo = true;
            // Check whether suggNo is a number that does not exist yet (and so may be usable).
            // For this, iterate over all the DNs
            foreach (DN dn in dnArr)
            {
                if (dn.Number == suggNo.ToString())
                {
                    freeNo = false;
                    break;
                }
            }
            // If the number is already taken, increase suggNo by 1
            // and recurse
            if (freeNo == false)
            {
                suggNo++;
                GetNextSuggestedNumber(ref suggNo, dnArr);
            }
        }

        #endregion Load

        #region Buttons events
        private void okButton_Click(object sender, EventArgs e)
        {
            // OK leaves the page only when saving succeeded, so after a validation error the form
            // stays open to be corrected.
            if (SaveSettings())
            {
                GoHome();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            GoHome();
        }

        private void applyButon_Click(object sender, EventArgs e)
        {
            // Apply saves but stays on the page, ignoring the result.
            SaveSettings();
        }
        #endregion Buttons events

        #region Save
        /// <summary>
        /// Returns false on a validation failure or an exception. Both validation blocks run before
        /// anything is written, so rejected input changes nothing.
        /// </summary>
        private bool SaveSettings()
        {
            PhoneSystem ps = PhoneSystem.Root;

            try
            {
                Parameter param;

                #region Check for valid numbers
                // The ENL parameter sets the required digit count, and -1 turns the length check
                // off; for example, with ENL "3", "7001" is rejected and "701" passes.
                int extLen = -1;
                Parameter digitLimitParam = PhoneSystem.Root.GetParameterByName("ENL");
                if (digitLimitParam != null)
                {
                    extLen = Utilities.StringToInt(digitLimitParam.Value);
                }
                if (faxExtTextBox.Text == string.Empty || !Information.IsNumeric(faxExtTextBox.Text) || ((extLen != -1) && (extLen != faxExtTextBox.Text.Trim().Length)))
                {
                    MessageBox.Show(Language.GetTranslation("fax.invalidext"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(faxExtTextBox, faxExtLabel);
                    return false;
                }
                else
                {
                    // The error marking is removed only when the box was flagged earlier, which
                    // the red border shows.
                    if (faxExtTextBox.BorderColor == Color.Red)
                        Utilities.ClearError(faxExtTextBox, faxExtLabel);
                }

                // Check if numbers are already used, in case exclude the current number from the check
                DN[] dns = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetDN();
                // Any DN with the same trimmed number that is not this very extension object
                // rejects the save.
                foreach (DN currDN in dns)
                {
                    if (faxExtTextBox.Text.Trim().Equals(currDN.Number))
                    {
                        if (currDN != _faxExt)
                        {
                            MessageBox.Show(Language.GetTranslation("fax.in_use"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(faxExtTextBox, faxExtLabel);
                            return false;
                        }
                    }
                }
                #endregion Check for valid numbers

                #region Check for valid email addresses
                // An empty fax e-mail address is allowed; a non-empty one must match
                // Utilities.EmailRegEx.
                if (!faxMailAddrTextBox.Text.Equals(string.Empty))
                {
                    // Check format
                    System.Text.RegularExpressions.Regex regex = Utilities.EmailRegEx;
                    if (regex.IsMatch(faxMailAddrTextBox.Text) == false)
                    {
                        MessageBox.Show(Language.GetTranslation("fax.invalidmail"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(faxMailAddrTextBox, faxMailAddrLabel);
                        return false;
                    }
                }
                if (faxMailAddrTextBox.BorderColor == Color.Red)
                    Utilities.ClearError(faxMailAddrTextBox, faxMailAddrLabel);
                #endregion Check for valid email addresses

                // Store (possibly changed) parameters
                param = faxServHostComboBox.Tag as Parameter;
                // When the combo box had no stored parameter, this finds it by name or creates it,
                // so param is not null from here on.
                CheckAndCreateParam(ref param, ParameterDefinitions.FaxServHost, ps);

                bool restartNeeded = false;
                #region Check if check is needed
                // The restart question is asked only when this fax is the e-mail gateway, some
                // value differs from the stored one, and the session has no "faxmessvis" entry.
                // The comparison must run before the fields are overwritten below.
                if (sollavexFaxExtCheckBox.Checked)
                {
                    if (_faxExt.Number != faxExtTextBox.Text
                        || _faxExt.AuthID != authIDTextBox.Text
                        || _faxExt.AuthPassword != authPassTextBox.Text
                        || _faxExt.FaxEmailAddress != faxMailAddrTextBox.Text
                        || param.Value != faxServHostComboBox.SelectedItem.ToString())
                    {
                        if (Session["faxmessvis"] == null)
                            restartNeeded = true;
                    }
                }
                #endregion

                // And save these values
                string oldNumber = _faxExt.Number;
                // The old number was captured just above, so the gateway check further down still
                // recognizes this fax after it is renumbered.
                _faxExt.Number = faxExtTextBox.Text;
                _faxExt.AuthID = authIDTextBox.Text;
                _faxExt.AuthPassword = authPassTextBox.Text;
                _faxExt.FaxEmailAddress = faxMailAddrTextBox.Text;
                _faxExt.Save();

                // The host parameter is saved only when its value changed; a combo box with no
                // selected item makes SelectedItem null and throws, and the catch reports that
                // error.
                if (param.Value != faxServHostComboBox.SelectedItem.ToString())
                {
                    param.Value = faxServHostComboBox.SelectedItem.ToString();
                    param.Save();
                    faxServHostComboBox.Tag = param;
                }

                // The ServerHost key of the [Fax] section in the INI file under Utilities.AppPath
                // is rewritten only when it differs from the chosen IP.
                string servHost = Path.Combine(Utilities.AppPath, Utilities.LogIni);
                string iniServHost = IniFiles.GetPrivateProfileSectString("Fax", "ServerHost", servHost, String.Empty);
                if (iniServHost != faxServHostComboBox.SelectedItem.ToString())
                {
                    IniFiles.WritePrivateProfileStr("Fax", "ServerHost", faxServHostComboBox.SelectedItem.ToString(), servHost);
                }
                // The gateway parameter is set to this fax's number while the box is checked, and
                // cleared when the box is unchecked for the fax that currently is the gateway.
                if (sollavexFaxExtCheckBox.Checked || (sollavexFaxExtCheckBox.Tag is Parameter && ((Parameter)sollavexFaxExtCheckBox.Tag).Value == oldNumber))
                    SaveParameter(sollavexFaxExtCheckBox.Checked ? _faxExt.Number : string.Empty, sollavexFaxExtCheckBox, ParameterDefinitions.FaxOverEmailGateway, ps);

                // The Yes/No answer is passed to Utilities.RestartFax.
                if (restartNeeded)
                    MessageBox.Show(Language.GetTranslation("fax.gr1.needsrestart"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, new EventHandler(Utilities.RestartFax));
            }
            catch (Exception _Exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + _Exc.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An exception after _faxExt.Save() leaves the earlier writes in place, even
                // though the method reports failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves a parameter if it was changed
        /// </summary>
        /// <param name="checkBox">the checkBox that has the parameter connected with it</param>
        /// <param name="newValue">the new value of this parameter</param>
        /// <param name="prmObj">parameter definition</param>
        /// <param name="ps">phone system object</param>
        private void SaveParameter(string newValue, CheckBox checkBox, ParameterObj prmObj, PhoneSystem ps)
        {
            // Uses the parameter kept in the checkbox's Tag, or creates one from the definition
            // and stores it there. It writes only when the value actually differs.
            Parameter param = null;

            if (checkBox.Tag == null)
            {
                param = ps.CreateParameter();
                param.Type = prmObj.ParamType;
                param.Name = prmObj.Name;
                param.Description = prmObj.Description;
                checkBox.Tag = param;
            }
            else
            {
                param = checkBox.Tag as Parameter;
            }

            if (!param.Value.Equals(newValue))
            {
                param.Value = newValue;
                param.Save();
            }
        }

        /// <summary>
        /// This methods checks if a parameter exists in the DB, or if it has to be created new.
        /// </summary>
        /// <param name="prm">the parameter object which we are checking</param>
        /// <param name="prmObj">the default structure of this parameter (ParameterObj)</param>
        /// <param name="ps">phone system object</param>
        private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
        {
            // Does something only for a null reference: it looks the parameter up by name, creates
            // it if it is still missing, and refreshes its type and description. Nothing is saved
            // here; the caller saves when the value changes.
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
        #endregion Save

        #region Navigation
        public void GoHome()
        {
            // When the tree selection cannot be moved to the Fax node, a FaxView for this tenant
            // is put into the parent panel in place of this control.
            if (!Utilities.ChangeTreeSel(this, NodeType.Fax))
            {
                FaxView v = new FaxView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, v);
            }
        }
        #endregion Navigation

        private void showPassButton_Click(object sender, EventArgs e)
        {
            // Toggles the mask: a null or false Tag shows plain text and sets the Tag to true, and
            // a true Tag restores '*' masking.
            if (showPassButton.Tag == null || !(bool)showPassButton.Tag)
            {
                authPassTextBox.PasswordChar = '\0';
                showPassButton.Tag = true;
            }
            else
            {
                authPassTextBox.PasswordChar = '*';
                showPassButton.Tag = false;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Frees the designer container, which owns toolTip1, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. groupBox8 holds the number and auth fields plus faxGroupBox, which
        /// holds the gateway checkbox panel and the e-mail and host panel; panel1 holds OK, Cancel
        /// and Apply. Click handlers are attached to those three buttons and to showPassButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            IconResourceHandle iconResourceHandle1 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle2 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle3 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle4 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle5 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle6 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle7 = new IconResourceHandle();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.groupBox8 = new GroupBox();
            this.showPassButton = new Button();
            this.faxGroupBox = new GroupBox();
            this.emailHostPanel = new Panel();
            this.faxMailAddrLabel = new Label();
            this.faxMailAddrTextBox = new TextBox();
            this.faxServHostComboBox = new ComboBox();
            this.FaxAddressIButton = new PictureBox();
            this.faxServHostLabel = new Label();
            this.FaxServHostIButton = new PictureBox();
            this.faxExtPanel = new Panel();
            this.faxCheckLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.sollavexFaxExtCheckBox = new CheckBox();
            this.FaxAuthPassIButton = new PictureBox();
            this.FaxAuthIDIButton = new PictureBox();
            this.FaxExtensionIButton = new PictureBox();
            this.authPassLabel = new Label();
            this.authPassTextBox = new TextBox();
            this.authIDLabel = new Label();
            this.authIDTextBox = new TextBox();
            this.faxExtTextBox = new TextBox();
            this.faxExtLabel = new Label();
            this.label50 = new Label();
            this.applyButon = new Button();
            this.label22 = new Label();
            this.pictureBox2 = new PictureBox();
            this.panel1 = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(30, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(111, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.showPassButton);
            this.groupBox8.Controls.Add(this.faxGroupBox);
            this.groupBox8.Controls.Add(this.FaxAuthPassIButton);
            this.groupBox8.Controls.Add(this.FaxAuthIDIButton);
            this.groupBox8.Controls.Add(this.FaxExtensionIButton);
            this.groupBox8.Controls.Add(this.authPassLabel);
            this.groupBox8.Controls.Add(this.authPassTextBox);
            this.groupBox8.Controls.Add(this.authIDLabel);
            this.groupBox8.Controls.Add(this.authIDTextBox);
            this.groupBox8.Controls.Add(this.faxExtTextBox);
            this.groupBox8.Controls.Add(this.faxExtLabel);
            this.groupBox8.Controls.Add(this.label50);
            this.groupBox8.FlatStyle = FlatStyle.Flat;
            this.groupBox8.Location = new System.Drawing.Point(5, 25);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(864, 218);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.Text = "fax.gr1.text";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(490, 93);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 8;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // faxGroupBox
            // 
            this.faxGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.faxGroupBox.Controls.Add(this.emailHostPanel);
            this.faxGroupBox.Controls.Add(this.faxExtPanel);
            this.faxGroupBox.FlatStyle = FlatStyle.Flat;
            this.faxGroupBox.Location = new System.Drawing.Point(16, 117);
            this.faxGroupBox.Name = "faxGroupBox";
            this.faxGroupBox.Size = new System.Drawing.Size(832, 90);
            this.faxGroupBox.TabIndex = 9;
            // 
            // emailHostPanel
            // 
            this.emailHostPanel.BorderStyle = BorderStyle.Clear;
            this.emailHostPanel.Controls.Add(this.faxMailAddrLabel);
            this.emailHostPanel.Controls.Add(this.faxMailAddrTextBox);
            this.emailHostPanel.Controls.Add(this.faxServHostComboBox);
            this.emailHostPanel.Controls.Add(this.FaxAddressIButton);
            this.emailHostPanel.Controls.Add(this.faxServHostLabel);
            this.emailHostPanel.Controls.Add(this.FaxServHostIButton);
            this.emailHostPanel.Location = new System.Drawing.Point(6, 35);
            this.emailHostPanel.Name = "emailHostPanel";
            this.emailHostPanel.Size = new System.Drawing.Size(590, 49);
            this.emailHostPanel.TabIndex = 8;
            // 
            // faxMailAddrLabel
            // 
            this.faxMailAddrLabel.Location = new System.Drawing.Point(12, 7);
            this.faxMailAddrLabel.Name = "faxMailAddrLabel";
            this.faxMailAddrLabel.Size = new System.Drawing.Size(275, 15);
            this.faxMailAddrLabel.TabIndex = 0;
            this.faxMailAddrLabel.Text = "fax.gr1.faxdefaddr";
            // 
            // faxMailAddrTextBox
            // 
            this.faxMailAddrTextBox.Location = new System.Drawing.Point(293, 2);
            this.faxMailAddrTextBox.Name = "faxMailAddrTextBox";
            this.faxMailAddrTextBox.Size = new System.Drawing.Size(141, 20);
            this.faxMailAddrTextBox.TabIndex = 4;
            // 
            // faxServHostComboBox
            // 
            this.faxServHostComboBox.BorderStyle = BorderStyle.Fixed3D;
            this.faxServHostComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.faxServHostComboBox.DropDownWidth = 141;
            this.faxServHostComboBox.Location = new System.Drawing.Point(293, 25);
            this.faxServHostComboBox.Name = "faxServHostComboBox";
            this.faxServHostComboBox.Size = new System.Drawing.Size(141, 21);
            this.faxServHostComboBox.TabIndex = 5;
            // 
            // FaxAddressIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.FaxAddressIButton.Image = iconResourceHandle1;
            this.FaxAddressIButton.Location = new System.Drawing.Point(440, 2);
            this.FaxAddressIButton.Name = "FaxAddressIButton";
            this.FaxAddressIButton.Size = new System.Drawing.Size(22, 17);
            this.FaxAddressIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.FaxAddressIButton.TabIndex = 4;
            this.FaxAddressIButton.Text = "fax.gr1.emailIButton";
            // 
            // faxServHostLabel
            // 
            this.faxServHostLabel.Location = new System.Drawing.Point(12, 29);
            this.faxServHostLabel.Name = "faxServHostLabel";
            this.faxServHostLabel.Size = new System.Drawing.Size(275, 15);
            this.faxServHostLabel.TabIndex = 5;
            this.faxServHostLabel.Text = "fax.gr1.faxserverhost";
            // 
            // FaxServHostIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.FaxServHostIButton.Image = iconResourceHandle2;
            this.FaxServHostIButton.Location = new System.Drawing.Point(440, 25);
            this.FaxServHostIButton.Name = "FaxServHostIButton";
            this.FaxServHostIButton.Size = new System.Drawing.Size(22, 17);
            this.FaxServHostIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.FaxServHostIButton.TabIndex = 4;
            this.FaxServHostIButton.Text = "fax.gr1.FaxServHostIButton";
            // 
            // faxExtPanel
            // 
            this.faxExtPanel.BorderStyle = BorderStyle.Clear;
            this.faxExtPanel.Controls.Add(this.faxCheckLabel);
            this.faxExtPanel.Controls.Add(this.pictureBox1);
            this.faxExtPanel.Controls.Add(this.sollavexFaxExtCheckBox);
            this.faxExtPanel.Location = new System.Drawing.Point(6, 14);
            this.faxExtPanel.Name = "faxExtPanel";
            this.faxExtPanel.Size = new System.Drawing.Size(506, 22);
            this.faxExtPanel.TabIndex = 7;
            // 
            // faxCheckLabel
            // 
            this.faxCheckLabel.Location = new System.Drawing.Point(12, 4);
            this.faxCheckLabel.Name = "faxCheckLabel";
            this.faxCheckLabel.Size = new System.Drawing.Size(275, 15);
            this.faxCheckLabel.TabIndex = 0;
            this.faxCheckLabel.Text = "fax.gr1.3cxfaxext";
            // 
            // pictureBox1
            // 
            iconResourceHandle3.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle3;
            this.pictureBox1.Location = new System.Drawing.Point(314, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "fax.gr1.brivoliaFaxExtIButton";
            // 
            // sollavexFaxExtCheckBox
            // 
            this.sollavexFaxExtCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sollavexFaxExtCheckBox.Checked = false;
            this.sollavexFaxExtCheckBox.CheckState = CheckState.Unchecked;
            this.sollavexFaxExtCheckBox.FlatStyle = FlatStyle.Standard;
            this.sollavexFaxExtCheckBox.Location = new System.Drawing.Point(293, 4);
            this.sollavexFaxExtCheckBox.Name = "sollavexFaxExtCheckBox";
            this.sollavexFaxExtCheckBox.Size = new System.Drawing.Size(15, 15);
            this.sollavexFaxExtCheckBox.TabIndex = 6;
            this.sollavexFaxExtCheckBox.ThreeState = false;
            // 
            // FaxAuthPassIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.FaxAuthPassIButton.Image = iconResourceHandle4;
            this.FaxAuthPassIButton.Location = new System.Drawing.Point(462, 95);
            this.FaxAuthPassIButton.Name = "FaxAuthPassIButton";
            this.FaxAuthPassIButton.Size = new System.Drawing.Size(22, 17);
            this.FaxAuthPassIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.FaxAuthPassIButton.TabIndex = 4;
            this.FaxAuthPassIButton.Text = "fax.gr1.passwIButton";
            // 
            // FaxAuthIDIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.FaxAuthIDIButton.Image = iconResourceHandle5;
            this.FaxAuthIDIButton.Location = new System.Drawing.Point(462, 72);
            this.FaxAuthIDIButton.Name = "FaxAuthIDIButton";
            this.FaxAuthIDIButton.Size = new System.Drawing.Size(22, 17);
            this.FaxAuthIDIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.FaxAuthIDIButton.TabIndex = 4;
            this.FaxAuthIDIButton.Text = "fax.gr1.authIdIButton";
            // 
            // FaxExtensionIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.FaxExtensionIButton.Image = iconResourceHandle6;
            this.FaxExtensionIButton.Location = new System.Drawing.Point(462, 49);
            this.FaxExtensionIButton.Name = "FaxExtensionIButton";
            this.FaxExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.FaxExtensionIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.FaxExtensionIButton.TabIndex = 4;
            this.FaxExtensionIButton.Text = "fax.gr1.extNoIButton";
            // 
            // authPassLabel
            // 
            this.authPassLabel.Location = new System.Drawing.Point(34, 98);
            this.authPassLabel.Name = "authPassLabel";
            this.authPassLabel.Size = new System.Drawing.Size(275, 15);
            this.authPassLabel.TabIndex = 0;
            this.authPassLabel.Text = "fax.gr1.fxauthps";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new System.Drawing.Point(315, 95);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(141, 20);
            this.authPassTextBox.TabIndex = 3;
            // 
            // authIDLabel
            // 
            this.authIDLabel.Location = new System.Drawing.Point(34, 75);
            this.authIDLabel.Name = "authIDLabel";
            this.authIDLabel.Size = new System.Drawing.Size(275, 15);
            this.authIDLabel.TabIndex = 0;
            this.authIDLabel.Text = "fax.gr1.faxauthid";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new System.Drawing.Point(315, 72);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new System.Drawing.Size(141, 20);
            this.authIDTextBox.TabIndex = 2;
            // 
            // faxExtTextBox
            // 
            this.faxExtTextBox.Location = new System.Drawing.Point(315, 49);
            this.faxExtTextBox.Name = "faxExtTextBox";
            this.faxExtTextBox.Size = new System.Drawing.Size(141, 20);
            this.faxExtTextBox.TabIndex = 1;
            // 
            // faxExtLabel
            // 
            this.faxExtLabel.Location = new System.Drawing.Point(34, 52);
            this.faxExtLabel.Name = "faxExtLabel";
            this.faxExtLabel.Size = new System.Drawing.Size(275, 15);
            this.faxExtLabel.TabIndex = 0;
            this.faxExtLabel.Text = "fax.gr1.spfaxextno";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(16, 24);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(826, 22);
            this.label50.TabIndex = 0;
            this.label50.Tag = "";
            this.label50.Text = "fax.gr1.hlplb";
            // 
            // applyButon
            // 
            this.applyButon.Location = new System.Drawing.Point(192, 3);
            this.applyButon.Name = "applyButon";
            this.applyButon.Size = new System.Drawing.Size(75, 23);
            this.applyButon.TabIndex = 7;
            this.applyButon.Text = "appbtn";
            this.applyButon.Click += new System.EventHandler(this.applyButon_Click);
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label22.Location = new System.Drawing.Point(27, 6);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(826, 18);
            this.label22.TabIndex = 0;
            this.label22.Text = "fax.title";
            // 
            // pictureBox2
            // 
            iconResourceHandle7.File = "Fax1.png";
            this.pictureBox2.Image = iconResourceHandle7;
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.panel1.BorderStyle = BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.applyButon);
            this.panel1.Location = new System.Drawing.Point(603, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 32);
            this.panel1.TabIndex = 40;
            // 
            // Fax
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.groupBox8);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(885, 291);
            this.Text = "VoiceMailFax";
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
