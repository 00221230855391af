/*
 * Lays out its rows in code through AddField and AddRow. Each label and button is tagged with a
 * translation key for BaseForm.TranslateControl. ExecuteDialog stores the existing extensions and
 * the required length, prefills the fields, then shows the form modally over the main form. OK
 * runs ValidateInput, which stops at the first failing field. Only when every check passes does
 * the dialog set OK and close. The read-only properties return the current field text, mostly
 * trimmed, for the caller to read after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Dialog of the extensions page that adds one extension: number (suggested by the page),
    /// names, e-mail, the phone's MAC address, model (a phone template) and network interface,
    /// SIP authentication and voicemail PIN. OK checks the entries and stays open on an error.
    /// </summary>
    public class ExtensionForm : Form
    {
        static readonly Regex EmailRegex = new Regex(@"^\s*[a-zA-Z0-9_\-\.\+]+@([a-zA-Z0-9\-]+\.)+[a-zA-Z]{2,}\s*$");
        /// <summary>
        /// Exactly 12 hex digits, checked after MACaddress strips colons and dashes, so
        /// "00-1A-2B-3C-4D-5E" passes as 001A2B3C4D5E.
        /// </summary>
        static readonly Regex MacRegex = new Regex(@"^[0-9a-fA-F]{12}$");

        MainForm _main;
        /// <summary>
        /// Set by ExecuteDialog and read by ValidateInput to reject a number already in use.
        /// </summary>
        List<Extension> _existing;
        /// <summary>
        /// The required length of the number, set by ExecuteDialog.
        /// </summary>
        int _digits;

        private TextBox ExtensionTextBox;
        private TextBox FirstNameTextBox;
        private TextBox LastNameTextBox;
        private TextBox EmailTextBox;
        private TextBox MacTextBox;
        private ComboBox ModelComboBox;
        private ComboBox InterfaceComboBox;
        private TextBox AuthIDTextBox;
        private TextBox AuthPasswordTextBox;
        private TextBox PinTextBox;
        private Button OkButton;
        private Button CancelBtn;

        public ExtensionForm(MainForm main)
        {
            _main = main;
            InitializeComponent();
            BaseForm.TranslateControl(this);
        }

        public string Extension { get { return ExtensionTextBox.Text.Trim(); } }
        public string FirstName { get { return FirstNameTextBox.Text.Trim(); } }
        public string LastName { get { return LastNameTextBox.Text.Trim(); } }
        public string EmailAddress { get { return EmailTextBox.Text.Trim(); } }
        /// <summary>The MAC address as 12 hex digits; separators typed by the user are dropped.</summary>
        public string MACaddress { get { return MacTextBox.Text.Replace(":", "").Replace("-", "").Trim(); } }
        public string PhoneModel { get { return ModelComboBox.Text; } }
        public string InterfaceIP { get { return InterfaceComboBox.Text; } }
        public string ExAuthID { get { return AuthIDTextBox.Text.Trim(); } }
        /// <summary>
        /// Not trimmed, so spaces around the password are kept as part of it.
        /// </summary>
        public string ExAutPassword { get { return AuthPasswordTextBox.Text; } }
        public string ExVoicemPIN { get { return PinTextBox.Text.Trim(); } }

        /// <summary>
        /// Opens the dialog for a new extension of the given length, prefilled with the suggested
        /// number; the authentication ID and PIN default to the number, the password is random.
        /// </summary>
        public DialogResult ExecuteDialog(List<Extension> existing, int digits, string suggested)
        {
            _existing = existing;
            _digits = digits;
            // MaxLength stops the user typing past the required length; shorter entries are left
            // for ValidateInput.
            ExtensionTextBox.MaxLength = digits;
            ExtensionTextBox.Text = suggested;
            AuthIDTextBox.Text = suggested;
            PinTextBox.Text = suggested;
            // Each call gets a fresh 8-character random password.
            AuthPasswordTextBox.Text = RandomPassword.Generate(8);
            // OK comes back only through OkButton_Click after validation; Cancel comes from the
            // Cancel button or Escape.
            return ShowDialog(_main);
        }

        /// <summary>The checks OK runs, in screen order; the first failure shows its message.</summary>
        internal bool ValidateInput()
        {
            if (Extension == string.Empty)
                return Fail("extension.msg.number", ExtensionTextBox);
            // Requires a NumericRegExp match and the exact length; with 3 digits, "12" fails on
            // its length.
            if (!Program.NumericRegExp.IsMatch(Extension) || Extension.Length != _digits)
                return Fail("extension.msg.digits", ExtensionTextBox);
            if (Program.reservExtensionList.Contains(Extension))
                return Fail("msg.extreserved", ExtensionTextBox);
            // Compared as strings, so with equal lengths "100" clashes only with an existing
            // "100".
            foreach (Extension ext in _existing)
                if (ext.ExtensionNumber == Extension)
                    return Fail("extension.msg.exists", ExtensionTextBox);
            if (FirstName == string.Empty)
                return Fail("extension.msg.firstname", FirstNameTextBox);
            // E-mail and MAC are optional; each is checked only when it is not empty.
            if (EmailAddress != string.Empty && !EmailRegex.IsMatch(EmailAddress))
                return Fail("extension.msg.email", EmailTextBox);
            if (MACaddress != string.Empty && !MacRegex.IsMatch(MACaddress))
                return Fail("extension.msg.mac", MacTextBox);
            if (ExAuthID == string.Empty)
                return Fail("extension.msg.authid", AuthIDTextBox);
            if (ExAutPassword == string.Empty)
                return Fail("extension.msg.authpassword", AuthPasswordTextBox);
            // The PIN must match NumericRegExp; no length is required of it.
            if (!Program.NumericRegExp.IsMatch(ExVoicemPIN))
                return Fail("extension.msg.pin", PinTextBox);
            return true;
        }

        /// <summary>
        /// Always returns false, so each check can return its result directly. The message key is
        /// looked up in LangDict, and the user is taken to the field to fix.
        /// </summary>
        bool Fail(string messageKey, Control field)
        {
            MessageBox.Show(LangDict.GetTranslation(messageKey), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            field.Focus();
            return false;
        }

        /// <summary>
        /// OK has no DialogResult of its own, so a failed check leaves the dialog open.
        /// AcceptButton makes Enter run this handler too.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (ValidateInput())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        TextBox AddField(int row, string tag, string text)
        {
            TextBox t = new TextBox();
            AddRow(row, tag, text, t);
            return t;
        }

        /// <summary>
        /// Rows start at y 14 and are 26 pixels apart, with the label at x 12 and the field at x
        /// 160, so row 9 sits at y 248. TabIndex equals the row, so Tab follows screen order, with
        /// OK and Cancel at 10 and 11.
        /// </summary>
        void AddRow(int row, string tag, string text, Control field)
        {
            Label l = new Label();
            l.Location = new System.Drawing.Point(12, 14 + row * 26);
            l.Size = new System.Drawing.Size(140, 20);
            l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            l.Tag = tag;
            l.Text = text;
            field.Location = new System.Drawing.Point(160, 14 + row * 26);
            field.Size = new System.Drawing.Size(200, 20);
            field.TabIndex = row;
            Controls.Add(l);
            Controls.Add(field);
        }

        /// <summary>
        /// The interface list selects its first entry only when there is one, since SelectedIndex 0
        /// on an empty list throws.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            ExtensionTextBox = AddField(0, "extensions.datagridcolumn.extension", "Extension");
            FirstNameTextBox = AddField(1, "extensions.datagridcolumn.firstname", "First name");
            LastNameTextBox = AddField(2, "extensions.datagridcolumn.lastname", "Last name");
            EmailTextBox = AddField(3, "extensions.datagridcolumn.email", "E-mail address");
            MacTextBox = AddField(4, "extensions.datagridcolumn.macaddress", "MAC address");
            ModelComboBox = new ComboBox();
            ModelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow(5, "extensions.datagridcolumn.phonemodel", "Phone model", ModelComboBox);
            InterfaceComboBox = new ComboBox();
            InterfaceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow(6, "extensions.datagridcolumn.interface", "Interface", InterfaceComboBox);
            AuthIDTextBox = AddField(7, "extension.label.authid", "Authentication ID");
            AuthPasswordTextBox = AddField(8, "extension.label.authpassword", "Authentication password");
            PinTextBox = AddField(9, "extension.label.pin", "Voicemail PIN");

            // The phone models are the phone templates' names; none means a softphone.
            ModelComboBox.Items.Add(string.Empty);
            foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate t in SOLLAVEX.Configuration.Templates.Template.GetPhoneTemplates(null, Utility.AppPath))
                ModelComboBox.Items.Add(t.Name);
            ModelComboBox.SelectedIndex = 0;
            InterfaceComboBox.Items.AddRange(Utility.LocalIps);
            if (InterfaceComboBox.Items.Count > 0)
                InterfaceComboBox.SelectedIndex = 0;

            OkButton = new Button();
            OkButton.Location = new System.Drawing.Point(204, 282);
            OkButton.Size = new System.Drawing.Size(75, 23);
            OkButton.Tag = "extension.button.ok";
            OkButton.Text = "OK";
            OkButton.TabIndex = 10;
            OkButton.Click += new EventHandler(this.OkButton_Click);
            CancelBtn = new Button();
            CancelBtn.Location = new System.Drawing.Point(285, 282);
            CancelBtn.Size = new System.Drawing.Size(75, 23);
            CancelBtn.Tag = "extension.button.cancel";
            CancelBtn.Text = "Cancel";
            CancelBtn.TabIndex = 11;
            CancelBtn.DialogResult = DialogResult.Cancel;
            Controls.Add(OkButton);
            Controls.Add(CancelBtn);
            this.AcceptButton = OkButton;
            this.CancelButton = CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 316);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "extension.title";
            this.Text = "Extension";
            this.ResumeLayout(false);
        }
    }
}
