/*
 * Shows a dialog for adding or editing one blacklist entry. An entry is either a single address or
 * domain, or an address with a subnet mask, and it also has an expiry time and a description. The
 * first constructor opens in add mode. The second opens in edit mode, and OnLoad then fills the
 * fields from the given list item's subitems. On OK, ValidateData checks only the fields of the
 * checked radio button. The entry then goes to the parent form's AddEntry when no list item was
 * given, or to EditEntry otherwise, and the dialog closes only when that call returns true.
 */
using System;

using Gizmox.WebGUI.Forms;

namespace WebGuiInterface.user_controls
{
    public class AddBlacklistIPEntry : BaseForm
    {
        #region variables
        /// <summary>
        /// Parent form that receives the entry through AddEntry or EditEntry.
        /// </summary>
        private BlacklistIPForm _blackList;
        /// <summary>
        /// Row being edited; when null, OK adds a new entry instead of editing one.
        /// </summary>
        private System.Windows.Forms.ListViewItem _listItem;
        /// <summary>
        /// Chooses which fields LoadForEdit fills; only the edit constructor sets it, so it stays
        /// false in add mode.
        /// </summary>
        private bool _isSingleIp;
        /// <summary>
        /// Used only by OnLoad to choose between a default expiry and loading the row; OK chooses
        /// add or edit by _listItem instead.
        /// </summary>
        private bool _isAddMode;
        #endregion variables
        private System.ComponentModel.IContainer components;
        private TextBox singleIpTextBox;
        private TextBox IpAddressTextBox;
        private TextBox subnetMaskTextBox;
        private Label hlpLabel;
        private Label ipAddressLabel;
        private Label subnetLabel;
        private Button OKButton;
        private Button cancelButton;
        private RadioButton singleIPRadioButton;
        private RadioButton rangeIPRadioButton;
        private Panel rangeIpPanel;
        private Panel panel2;
        private Label expiryDateLabel;
        private TextBox descrTextBox;
        private Label label1;
        private DateTimePicker expirationDatePicker;

        public AddBlacklistIPEntry(BlacklistIPForm blackList, System.Windows.Forms.ListViewItem listItem)
        {
            InitializeBlacklist();
            _blackList = blackList;
            _listItem = listItem;
            _isAddMode = true;
            singleIpTextBox.Focus();
        }

        public AddBlacklistIPEntry(BlacklistIPForm blackList, System.Windows.Forms.ListViewItem listItem, bool isSingleIp)
        {
            InitializeBlacklist();
            _blackList = blackList;
            _listItem = listItem;
            _isSingleIp = isSingleIp;
            _isAddMode = false;
        }

        /// <summary>
        /// Subitem 1 holds the address and subitem 2 the mask, which is read only for range
        /// entries. Subitem 3 holds the expiry, parsed with DateTime.Parse, so its text must be in
        /// a form the current culture accepts. Subitem 4 holds the description. Nothing is filled
        /// when the dialog has no row.
        /// </summary>
        public void LoadForEdit(BlacklistIPForm blackList, System.Windows.Forms.ListViewItem listItem, bool isSingleIp)
        {
            if (_listItem != null)
            {
                if (_isSingleIp)
                {
                    singleIpTextBox.Text = listItem.SubItems[1].Text;
                    singleIPRadioButton.Checked = true;
                }
                else
                {
                    rangeIPRadioButton.Checked = true;
                    IpAddressTextBox.Text = listItem.SubItems[1].Text;
                    subnetMaskTextBox.Text = _listItem.SubItems[2].Text;
                }
                expirationDatePicker.Value = DateTime.Parse(listItem.SubItems[3].Text);
                descrTextBox.Text = listItem.SubItems[4].Text;
            }
        }

        /// <summary>
        /// Runs after either constructor has finished, so edit mode fills its fields here rather
        /// than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_isAddMode)
            {
                // Add mode replaces the designer's default expiry with a fixed end-of-day time.
                expirationDatePicker.Value = new DateTime(2020, 12, 31, 23, 59, 59);
            }
            else
            {
                LoadForEdit(_blackList, _listItem, _isSingleIp);
            }
        }

        /// <summary>
        /// Shared by both constructors. It builds the controls, takes the window icon from
        /// MainForm's resources, and runs both radio handlers once. In the designer the
        /// single-address radio is checked, so these calls leave its text box enabled and the range
        /// panel disabled.
        /// </summary>
        private void InitializeBlacklist()
        {
            this.InitializeComponent();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Icon = (System.Drawing.Icon)(resources.GetObject("BRIVOLIA"));
            singleIPRadioButton_CheckedChanged(null, EventArgs.Empty);
            rangeIPRadioButton_CheckedChanged(null, EventArgs.Empty);
        }

        #region event handlers

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Read before validation so the validated fields and the submitted fields follow
                // the same radio choice.
                bool isSingleIp = singleIPRadioButton.Checked;
                if (!ValidateData())
                {
                    return;
                }
                bool result;
                if (_listItem == null)
                {
                    // For a single address the mask is sent as an empty string; the expiry is sent
                    // as DateTime.ToString text in the current culture.
                    result = _blackList.AddEntry(isSingleIp ? singleIpTextBox.Text : IpAddressTextBox.Text, 
                        isSingleIp ? string.Empty : subnetMaskTextBox.Text, descrTextBox.Text, expirationDatePicker.Value.ToString());
                }
                else
                {
                    // Edit trims the range fields and the description, but not the single-address
                    // text.
                    result = _blackList.EditEntry(_listItem, isSingleIp ? singleIpTextBox.Text : IpAddressTextBox.Text.Trim(),
                                                  isSingleIp ? string.Empty : subnetMaskTextBox.Text.Trim(), descrTextBox.Text.Trim(),
                                                  expirationDatePicker.Value.ToString());
                }
                // A false result leaves the dialog open so the user can correct the input.
                if (result)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by AddEntry or EditEntry, is shown in a
                // message box and the dialog stays open.
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion event handlers

        /// <summary>
        /// Checks the active group in order and stops with a message at the first failure. A
        /// trimmed, non-empty address passes if it matches either DomainRegex or IPValidatorRegex.
        /// The mask must match IPValidatorRegex and also pass MaskIsCorrect.
        /// </summary>
        private bool ValidateData()
        {
            Utilities.ClearError(singleIPRadioButton, singleIpTextBox);
            if (singleIPRadioButton.Checked)
            {
                if ((singleIpTextBox.Text.Trim() == string.Empty) ||
                    ((singleIpTextBox.Text.Trim() != string.Empty) &&
                     (!Utilities.DomainRegex.IsMatch(singleIpTextBox.Text.Trim()) &&
                      !Utilities.IPValidatorRegex.IsMatch(singleIpTextBox.Text.Trim()))))
                {
                    Utilities.SetError(singleIPRadioButton, singleIpTextBox);
                    MessageBox.Show(Base_Controls.Language.GetTranslation("adv.blacklst.dlg.validationerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Range marks are cleared even when the single radio is checked, so marks left by an
            // earlier range attempt disappear.
            Utilities.ClearError(ipAddressLabel, IpAddressTextBox);
            Utilities.ClearError(subnetLabel, subnetMaskTextBox);
            if (rangeIPRadioButton.Checked)
            {
                if ((IpAddressTextBox.Text.Trim() == string.Empty) ||
                    ((IpAddressTextBox.Text.Trim() != string.Empty) &&
                     (!Utilities.DomainRegex.IsMatch(IpAddressTextBox.Text.Trim()) &&
                      !Utilities.IPValidatorRegex.IsMatch(IpAddressTextBox.Text.Trim()))))
                {
                    Utilities.SetError(ipAddressLabel, IpAddressTextBox);
                    MessageBox.Show(Base_Controls.Language.GetTranslation("adv.blacklst.dlg.iperr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if ((subnetMaskTextBox.Text.Trim() == string.Empty) ||
                    ((subnetMaskTextBox.Text.Trim() != string.Empty) &&
                     (!Utilities.IPValidatorRegex.IsMatch(subnetMaskTextBox.Text.Trim()) ||
                      !Utilities.MaskIsCorrect(subnetMaskTextBox.Text.Trim()))))
                {
                    Utilities.SetError(subnetLabel, subnetMaskTextBox);
                    MessageBox.Show(Base_Controls.Language.GetTranslation("adv.blacklst.dlg.maskerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each branch is tested on its own, and together they keep the text box enabled exactly
        /// while the radio is checked.
        /// </summary>
        private void singleIPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!singleIPRadioButton.Checked)
            {
                Utilities.DisableControl(singleIpTextBox, true);
            }
            if (singleIPRadioButton.Checked)
            {
                Utilities.DisableControl(singleIpTextBox, false);
            }
        }

        /// <summary>
        /// Toggles every control inside rangeIpPanel, the labels included.
        /// </summary>
        private void rangeIPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!rangeIPRadioButton.Checked)
            {
                Utilities.DisableControls(rangeIpPanel.Controls, true);
            }
            if (rangeIPRadioButton.Checked)
            {
                Utilities.DisableControls(rangeIpPanel.Controls, false);
            }
        }

        /// <summary>
        /// Any key pressed while OK has focus submits, not only Enter.
        /// </summary>
        private void OKButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            OKButton_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Any key pressed while Cancel has focus closes the dialog.
        /// </summary>
        private void cancelButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            cancelButton_Click(null, EventArgs.Empty);
        }

        #region Code generated by VisualGUI Designer (BEGIN)

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OKButton is the form's AcceptButton and cancelButton its CancelButton, which also
        /// carries DialogResult.Cancel. The label, button and title texts are keys of the same kind
        /// the code passes to Language.GetTranslation.
        /// </summary>
        private void InitializeComponent()
        {
            this.singleIpTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.IpAddressTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.subnetMaskTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.ipAddressLabel = new Gizmox.WebGUI.Forms.Label();
            this.subnetLabel = new Gizmox.WebGUI.Forms.Label();
            this.OKButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.singleIPRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.rangeIPRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.rangeIpPanel = new Gizmox.WebGUI.Forms.Panel();
            this.panel2 = new Gizmox.WebGUI.Forms.Panel();
            this.expiryDateLabel = new Gizmox.WebGUI.Forms.Label();
            this.descrTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.expirationDatePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // singleIpTextBox
            // 
            this.singleIpTextBox.BorderColor = System.Drawing.Color.Red;
            this.singleIpTextBox.BorderWidth = 2;
            this.singleIpTextBox.Location = new System.Drawing.Point(255, 41);
            this.singleIpTextBox.Name = "singleIpTextBox";
            this.singleIpTextBox.Size = new System.Drawing.Size(201, 20);
            this.singleIpTextBox.TabIndex = 1;
            // 
            // IpAddressTextBox
            // 
            this.IpAddressTextBox.BorderColor = System.Drawing.Color.Red;
            this.IpAddressTextBox.BorderWidth = 2;
            this.IpAddressTextBox.Location = new System.Drawing.Point(233, 4);
            this.IpAddressTextBox.Name = "IpAddressTextBox";
            this.IpAddressTextBox.Size = new System.Drawing.Size(203, 20);
            this.IpAddressTextBox.TabIndex = 4;
            // 
            // subnetMaskTextBox
            // 
            this.subnetMaskTextBox.BorderColor = System.Drawing.Color.Red;
            this.subnetMaskTextBox.BorderWidth = 2;
            this.subnetMaskTextBox.Location = new System.Drawing.Point(233, 30);
            this.subnetMaskTextBox.Name = "subnetMaskTextBox";
            this.subnetMaskTextBox.Size = new System.Drawing.Size(203, 20);
            this.subnetMaskTextBox.TabIndex = 5;
            // 
            // hlpLabel
            // 
            this.hlpLabel.BorderColor = System.Drawing.Color.Red;
            this.hlpLabel.BorderWidth = 2;
            this.hlpLabel.Location = new System.Drawing.Point(12, 9);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(501, 30);
            this.hlpLabel.TabIndex = 3;
            this.hlpLabel.Text = "adv.blacklst.dlg.hlplbl";
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.BorderColor = System.Drawing.Color.Red;
            this.ipAddressLabel.BorderWidth = 2;
            this.ipAddressLabel.Location = new System.Drawing.Point(2, 4);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(225, 17);
            this.ipAddressLabel.TabIndex = 4;
            this.ipAddressLabel.Text = "adv.blacklst.dlg.ipaddr";
            // 
            // subnetLabel
            // 
            this.subnetLabel.BorderColor = System.Drawing.Color.Red;
            this.subnetLabel.BorderWidth = 2;
            this.subnetLabel.Location = new System.Drawing.Point(2, 31);
            this.subnetLabel.Name = "subnetLabel";
            this.subnetLabel.Size = new System.Drawing.Size(225, 17);
            this.subnetLabel.TabIndex = 5;
            this.subnetLabel.Text = "adv.blacklst.dlg.subnet";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(11, 3);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 9;
            this.OKButton.Text = "okbtn";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.OKButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.OKButton_KeyDown);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = Gizmox.WebGUI.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(92, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.cancelButton_KeyDown);
            // 
            // singleIPRadioButton
            // 
            this.singleIPRadioButton.Checked = true;
            this.singleIPRadioButton.Location = new System.Drawing.Point(24, 42);
            this.singleIPRadioButton.Name = "singleIPRadioButton";
            this.singleIPRadioButton.Size = new System.Drawing.Size(225, 19);
            this.singleIPRadioButton.TabIndex = 0;
            this.singleIPRadioButton.Text = "adv.blacklst.dlg.singleip";
            this.singleIPRadioButton.CheckedChanged += new System.EventHandler(this.singleIPRadioButton_CheckedChanged);
            // 
            // rangeIPRadioButton
            // 
            this.rangeIPRadioButton.Location = new System.Drawing.Point(24, 72);
            this.rangeIPRadioButton.Name = "rangeIPRadioButton";
            this.rangeIPRadioButton.Size = new System.Drawing.Size(301, 19);
            this.rangeIPRadioButton.TabIndex = 2;
            this.rangeIPRadioButton.Text = "adv.blacklst.dlg.rangeip";
            this.rangeIPRadioButton.CheckedChanged += new System.EventHandler(this.rangeIPRadioButton_CheckedChanged);
            // 
            // rangeIpPanel
            // 
            this.rangeIpPanel.BorderColor = System.Drawing.Color.Red;
            this.rangeIpPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.rangeIpPanel.Controls.Add(this.ipAddressLabel);
            this.rangeIpPanel.Controls.Add(this.IpAddressTextBox);
            this.rangeIpPanel.Controls.Add(this.subnetMaskTextBox);
            this.rangeIpPanel.Controls.Add(this.subnetLabel);
            this.rangeIpPanel.Location = new System.Drawing.Point(22, 97);
            this.rangeIpPanel.Name = "rangeIpPanel";
            this.rangeIpPanel.Size = new System.Drawing.Size(440, 52);
            this.rangeIpPanel.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BorderColor = System.Drawing.Color.Red;
            this.panel2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Controls.Add(this.OKButton);
            this.panel2.Location = new System.Drawing.Point(292, 227);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(170, 30);
            this.panel2.TabIndex = 8;
            // 
            // expiryDateLabel
            // 
            this.expiryDateLabel.BorderWidth = 2;
            this.expiryDateLabel.Location = new System.Drawing.Point(24, 178);
            this.expiryDateLabel.Name = "expiryDateLabel";
            this.expiryDateLabel.Size = new System.Drawing.Size(225, 17);
            this.expiryDateLabel.TabIndex = 5;
            this.expiryDateLabel.Text = "adv.blacklst.dlg.descr";
            // 
            // descrTextBox
            // 
            this.descrTextBox.BorderColor = System.Drawing.Color.Red;
            this.descrTextBox.BorderWidth = 2;
            this.descrTextBox.Location = new System.Drawing.Point(255, 179);
            this.descrTextBox.Multiline = true;
            this.descrTextBox.Name = "descrTextBox";
            this.descrTextBox.Size = new System.Drawing.Size(203, 42);
            this.descrTextBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.BorderColor = System.Drawing.Color.Red;
            this.label1.BorderWidth = 2;
            this.label1.Location = new System.Drawing.Point(24, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "adv.blacklst.dlg.expirydate";
            // 
            // expirationDatePicker
            // 
            this.expirationDatePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.expirationDatePicker.CustomFormat = "MMMM dd yyyy , hh:mm:ss tt";
            this.expirationDatePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.expirationDatePicker.Location = new System.Drawing.Point(255, 153);
            this.expirationDatePicker.Name = "expirationDatePicker";
            this.expirationDatePicker.ShowUpDown = true;
            this.expirationDatePicker.Size = new System.Drawing.Size(203, 20);
            this.expirationDatePicker.TabIndex = 6;
            this.expirationDatePicker.Value = new System.DateTime(2020, 12, 1, 12, 2, 0, 0);
            // 
            // AddBlacklistIPEntry
            // 
            this.AcceptButton = this.OKButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.expirationDatePicker);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.descrTextBox);
            this.Controls.Add(this.expiryDateLabel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.rangeIpPanel);
            this.Controls.Add(this.rangeIPRadioButton);
            this.Controls.Add(this.singleIPRadioButton);
            this.Controls.Add(this.hlpLabel);
            this.Controls.Add(this.singleIpTextBox);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(470, 259);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "adv.blacklst.dlg.title";
            this.ResumeLayout(false);
        }
        #endregion Code generated by VisualGUI Designer (END)
    }
}
