/*
 * Edits one extra BLF key in a single row: a label for the key number, a type combo, and either an
 * action combo or a text box for the target. The constructor fills the type combo and disables the
 * action combo. Each change of type calls FillCombo, which rebuilds the action choices from the
 * current tenant's extensions or from system dial-code parameters. For custom speed dial it shows
 * the text box in place of the combo. ValidateData reports a chosen type that has no action, and
 * the properties expose the three input controls and the number text to other code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using PhoneDevice = SOLLAVEX.Configuration.Templates.PhoneDevice;

namespace WebGuiInterface.user_controls
{
    public class MoreBlfUserControl : BaseControl
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private Label blfNoLabel;
        private ComboBox actionComboBox;
        private TextBox actionTextBox;
        private ComboBox typeComboBox;
        /// <summary>
        /// These captions are looked up once per instance, as the fields initialize and before the
        /// constructor body runs. The first six label type entries and the rest label action
        /// entries.
        /// </summary>
        private string blfStr = Language.GetTranslation("editext.phonprov.type.blf");
        private string sharedParkStr = Language.GetTranslation("editext.phonprov.type.sharedp");
        private string speedDialStr = Language.GetTranslation("editext.phonprov.type.speed");
        private string custSpDialStr = Language.GetTranslation("editext.phonprov.type.custspeed");
        private string queueLogingStr = Language.GetTranslation("editext.phonprov.type.qloging");
        private string profilesStr = Language.GetTranslation("editext.phonprov.type.profiles");
        private string queueInStr = Language.GetTranslation("editext.phonprov.type.qlogin");
        private string queueOutStr = Language.GetTranslation("editext.phonprov.type.qlogout");
        private string availProfStr = Language.GetTranslation("editext.fwr.available");
        private string awayProfStr = Language.GetTranslation("editext.fwr.away");
        private string outProfStr = Language.GetTranslation("editext.fwr.outofoffice");
        private string cust1ProfStr = Language.GetTranslation("editext.fwr.custom1");
        private string cust2ProfStr = Language.GetTranslation("editext.fwr.custom2");
        #endregion

        /// <summary>
        /// Initializes the user control.
        /// </summary>
        public MoreBlfUserControl()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it fills the combos that
            // InitializeComponent creates.
            FillTypeCombo(this.typeComboBox, this.actionComboBox);
        }

        /// <summary>
        /// Fills the type combo box with the types of BLF.
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="actionCombo"></param>
        public void FillTypeCombo(ComboBox comboBox, ComboBox actionCombo)
        {
            // Type combo box
            comboBox.Items.Add(string.Empty);
            // FillCombo branches on SelectedIndex, not on the BLFType value. The empty entry at
            // index 0 and the order of these six entries must therefore match its cases 1 to 6.
            // Inserting or reordering an entry would give a type the wrong action list.
            comboBox.Items.Add(new GenericComboItem(this.blfStr, PhoneDevice.BLFType.BLF));
            comboBox.Items.Add(new GenericComboItem(this.sharedParkStr, PhoneDevice.BLFType.SharedPark));
            comboBox.Items.Add(new GenericComboItem(this.speedDialStr, PhoneDevice.BLFType.SpeedDial));
            comboBox.Items.Add(new GenericComboItem(this.custSpDialStr, PhoneDevice.BLFType.CustomSpeedDial));
            comboBox.Items.Add(new GenericComboItem(this.queueLogingStr, PhoneDevice.BLFType.QueueLogin));
            comboBox.Items.Add(new GenericComboItem(this.profilesStr, PhoneDevice.BLFType.Profiles));

            // No type is chosen yet, so the action combo starts disabled; FillCombo enables it
            // again.
            Utilities.DisableControl(actionCombo, true);
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FillCombo takes the controls as arguments, so the same logic works on whatever type
            // combo, action combo and text box are passed to it.
            FillCombo(this.typeComboBox, this.actionComboBox, this.actionTextBox);
        }

        /// <summary>
        /// Fills the corresponding action combo for the specific selected value
        /// of the type combobox.
        /// </summary>
        /// <param name="typeCombo"></param>
        /// <param name="actionCombo"></param>
        /// <param name="spTxtBox"></param>
        public void FillCombo(ComboBox typeCombo, ComboBox actionCombo, TextBox spTxtBox)
        {
            PhoneSystem system = PhoneSystem.Root;
            // The tenant is the element at position Utilities.CurrentTenant in the array returned
            // by GetTenants.
            Tenant tenant = system.GetTenants()[Utilities.CurrentTenant];

            // Visibility is reset on every call, so moving away from custom speed dial brings the
            // combo back in place of the text box.
            actionCombo.Visible = true;
            spTxtBox.Visible = false;

            // The combo is cleared and enabled before the branches run. Index 0 disables it again.
            // With no selection (index -1) no branch matches, and the combo is left empty but
            // enabled.
            actionCombo.Items.Clear();
            Utilities.DisableControl(actionCombo, false);

            if (typeCombo.SelectedIndex == 0)   // None
            {
                Utilities.DisableControl(actionCombo, true);
            }
            if (typeCombo.SelectedIndex == 1)   // BLF
            {
                // BLF and speed dial (index 3) build the same list. Each item shows the extension
                // number, first name and last name separated by spaces, and carries the Extension
                // object as its value.
                Extension[] exts = tenant.GetExtensions();
                // Fill the action combo with the extensions
                foreach (Extension ext in exts)
                {
                    string name = ext.Number + " " + ext.FirstName + " " + ext.LastName;
                    actionCombo.Items.Add(new GenericComboItem(name, ext));
                }
            }
            else if (typeCombo.SelectedIndex == 2)   // Shared park
            {
                ParkExtension[] parkExts = tenant.GetParkExtensions();
                // Fill the action combo with the shared park
                foreach (ParkExtension exten in parkExts)
                {
                    // Only park extensions whose number starts with "SP" are listed. Replace
                    // removes every "SP" from the shown number, so "SP3" appears as the translated
                    // park caption followed by " 3".
                    if (exten.Number.StartsWith("SP"))
                    {
                        string name = Language.GetTranslation("editext.phonprov.grp1.parkext") + " " + (exten.Number).Replace("SP", string.Empty);
                        actionCombo.Items.Add(new GenericComboItem(name, exten));
                    }
                }
            }
            else if (typeCombo.SelectedIndex == 3)   // Speed dial
            {
                Extension[] exts = tenant.GetExtensions();
                // Fill the action combo with the extensions
                foreach (Extension ext in exts)
                {
                    string name = ext.Number + " " + ext.FirstName + " " + ext.LastName;
                    actionCombo.Items.Add(new GenericComboItem(name, ext));
                }
            }
            else if (typeCombo.SelectedIndex == 4)   // Custom speed dial
            {
                // The combo is hidden and left empty, so the target comes from the text box.
                // ValidateData checks the text box for this type.
                actionCombo.Visible = false;
                spTxtBox.Visible = true;

                spTxtBox.Focus();
            }
            else if (typeCombo.SelectedIndex == 5)  // Queue login
            {
                // Queue login offers two entries, logged in and logged out. Each entry's value is
                // that parameter's dial code, and its ExtraValue is the parameter name.
                Parameter param = system.GetParameterByName(ParameterDefinitions.DialCodeLoggedInQueue.Name);
                string paramValue = param.Value != string.Empty ? param.Value : string.Empty;
                GenericComboItem item = new GenericComboItem(this.queueInStr, paramValue);
                item.ExtraValue = ParameterDefinitions.DialCodeLoggedInQueue.Name;
                actionCombo.Items.Add(item);

                param = system.GetParameterByName(ParameterDefinitions.DialCodeLoggedOutQueue.Name);
                paramValue = param.Value != string.Empty ? param.Value : string.Empty;
                item = new GenericComboItem(this.queueOutStr, paramValue);
                item.ExtraValue = ParameterDefinitions.DialCodeLoggedOutQueue.Name;
                actionCombo.Items.Add(item);
            }
            else if (typeCombo.SelectedIndex == 6)  // Profile status
            {
                // The five profile entries each take the profile dial code with the digits 0 to 4
                // appended, so a code "*5" yields "*50" through "*54". An empty code gives five
                // entries with empty values. A null code adds no entries.
                Parameter param = system.GetParameterByName(ParameterDefinitions.DialCodeProfileStatus.Name);
                if (param.Value != null)
                {
                    actionCombo.Items.Add(new GenericComboItem(this.availProfStr, param.Value != string.Empty ? param.Value + "0" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(this.awayProfStr, param.Value != string.Empty ? param.Value + "1" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(this.outProfStr, param.Value != string.Empty ? param.Value + "2" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(this.cust1ProfStr, param.Value != string.Empty ? param.Value + "3" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(this.cust2ProfStr, param.Value != string.Empty ? param.Value + "4" : param.Value));
                }
            }
            // Select the first action if any exists
            if (actionCombo.Items.Count > 0)
                actionCombo.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Validates the data of the mor BLF user control.
        /// </summary>
        /// <returns>TRUE if the data is valid, FALSE otherwise.</returns>
        public bool ValidateData()
        {
            // Any error mark from an earlier failed check is cleared first, so a passing check
            // leaves no mark behind.
            Utilities.ClearError(this.typeComboBox, this.blfNoLabel);
            // The type is read from the selected item when that item is a GenericComboItem. Any
            // other selection falls back to BLF, which then only matters for the action checks
            // below.
            PhoneDevice.BLFType type = this.typeComboBox.SelectedItem is GenericComboItem ? ((PhoneDevice.BLFType)((GenericComboItem)this.typeComboBox.SelectedItem).value) : PhoneDevice.BLFType.BLF;
            // No selection, or the empty entry at index 0, skips the checks, so a key with no type
            // always passes.
            if (this.typeComboBox.SelectedItem != null && this.typeComboBox.SelectedItem.ToString() != string.Empty)
            {
                // && binds tighter than ||, so this reads as two cases. A non-custom type fails
                // without a non-empty action selection, and custom speed dial fails with empty
                // text.
                if (type != PhoneDevice.BLFType.CustomSpeedDial &&
                    (this.actionComboBox.SelectedItem == null || this.actionComboBox.SelectedItem.ToString() == string.Empty)
                    || (type == PhoneDevice.BLFType.CustomSpeedDial && this.actionTextBox.Text == string.Empty))
                {
                    MessageBox.Show(Language.GetTranslation("editext.phonprov.type.actionerr"),
                                    Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                    // The type combo and the number label are marked as in error before false is
                    // returned.
                    Utilities.SetError(this.typeComboBox, this.blfNoLabel);
                    return false;
                }
            }
            return true;
        }

        #region Properties
        /// <summary>
        /// Gets the action combo box.
        /// </summary>
        public ComboBox ActionComboBox
        {
            get { return this.actionComboBox; }
        }
        /// <summary>
        /// Gets the type combo box.
        /// </summary>
        public ComboBox TypeComboBox
        {
            get { return this.typeComboBox; }
        }
        /// <summary>
        /// Gets the action textbox.
        /// </summary>
        public TextBox ActiontextBox
        {
            get { return this.actionTextBox; }
        }
        /// <summary>
        /// Gets or sets the BLF number.
        /// </summary>
        public string BlfNumber
        {
            // The number lives only in the label text, so reading it returns whatever was last
            // written to the label.
            get { return this.blfNoLabel.Text; }
            set { this.blfNoLabel.Text = value; }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, but the base dispose
            // always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.blfNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.actionComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.actionTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.typeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // blfNoLabel
            // 
            this.blfNoLabel.Location = new System.Drawing.Point(3, -1);
            this.blfNoLabel.Name = "blfNoLabel";
            this.blfNoLabel.Size = new System.Drawing.Size(29, 20);
            this.blfNoLabel.TabIndex = 0;
            this.blfNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // actionComboBox
            // 
            this.actionComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.actionComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.actionComboBox.Location = new System.Drawing.Point(215, 0);
            this.actionComboBox.Name = "actionComboBox";
            this.actionComboBox.Size = new System.Drawing.Size(174, 21);
            this.actionComboBox.TabIndex = 0;
            // 
            // actionTextBox
            // 
            this.actionTextBox.Location = new System.Drawing.Point(215, 0);
            this.actionTextBox.Name = "actionTextBox";
            this.actionTextBox.Size = new System.Drawing.Size(174, 20);
            this.actionTextBox.TabIndex = 0;
            this.actionTextBox.Visible = false;
            // 
            // typeComboBox
            // 
            this.typeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.typeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.Location = new System.Drawing.Point(35, 0);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(174, 21);
            this.typeComboBox.TabIndex = 0;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // MoreBlfUserControl
            // 
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.actionComboBox);
            this.Controls.Add(this.blfNoLabel);
            this.Controls.Add(this.actionTextBox);
            this.Size = new System.Drawing.Size(390, 22);
            this.Text = "MoreBlfUserControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
