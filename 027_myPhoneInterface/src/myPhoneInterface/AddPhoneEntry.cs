/*
 * Dialog that adds or edits one phone book entry belonging to an extension. Built without a list
 * item, it starts blank and OK asks the extension for a new entry; built with an item, it fills
 * the fields from the entry in the item's Tag, and OK changes that same entry. OK checks the
 * fields, trims and saves the values, closes the form, then either adds the new entry to the phone
 * book control or rewrites the item's columns, sorting again if a name changed. DisableControl is
 * a static helper that greys out or restores any control.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using myPhoneInterface.user_controls;
using myPhoneInterface.Base_Controls;
using System.Drawing;
using System.Web;

namespace myPhoneInterface
{
    public class AddPhoneEntry : BaseForm
    {
        #region Designer generated code


        private System.ComponentModel.IContainer components;
        private Label fNameLabel;
        private Label lNameLabel;
        private Label phoneLabel;
        private TextBox fNameTextBox;
        private TextBox lNameTextBox;
        private Button okButton;
        private Button cancelButton;
        private TextBox phoneTextBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// The phone book control told about the result once the entry is saved; a null _item means
        /// the form is adding rather than editing.
        /// </summary>
        PhoneBookUserCtrl _phoneBook;
        ListViewItem _item;
        /// <summary>
        /// Only used to create an entry in add mode.
        /// </summary>
        SOLLAVEX.Configuration.Extension _ext;
        private void InitializeComponent()
        {
            this.fNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.lNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.phoneLabel = new Gizmox.WebGUI.Forms.Label();
            this.fNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.lNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.phoneTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.SuspendLayout();
            // 
            // fNameLabel
            // 
            this.fNameLabel.Location = new System.Drawing.Point(12, 14);
            this.fNameLabel.Name = "fNameLabel";
            this.fNameLabel.Size = new System.Drawing.Size(183, 15);
            this.fNameLabel.TabIndex = 0;
            this.fNameLabel.Text = "phonebook.add.fname";
            // 
            // lNameLabel
            // 
            this.lNameLabel.Location = new System.Drawing.Point(12, 37);
            this.lNameLabel.Name = "lNameLabel";
            this.lNameLabel.Size = new System.Drawing.Size(182, 16);
            this.lNameLabel.TabIndex = 1;
            this.lNameLabel.Text = "phonebook.add.lname";
            // 
            // phoneLabel
            // 
            this.phoneLabel.Location = new System.Drawing.Point(12, 60);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(184, 14);
            this.phoneLabel.TabIndex = 2;
            this.phoneLabel.Text = "phonebook.add.phone";
            // 
            // fNameTextBox
            // 
            this.fNameTextBox.Location = new System.Drawing.Point(201, 11);
            this.fNameTextBox.Name = "fNameTextBox";
            this.fNameTextBox.Size = new System.Drawing.Size(190, 20);
            this.fNameTextBox.TabIndex = 0;
            // 
            // lNameTextBox
            // 
            this.lNameTextBox.Location = new System.Drawing.Point(201, 34);
            this.lNameTextBox.Name = "lNameTextBox";
            this.lNameTextBox.Size = new System.Drawing.Size(190, 20);
            this.lNameTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(235, 83);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "okbtn";

            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(316, 83);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // phoneTextBox
            // 
            this.phoneTextBox.Location = new System.Drawing.Point(201, 57);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new System.Drawing.Size(190, 20);
            this.phoneTextBox.TabIndex = 2;
            // 
            // AddPhoneEntry
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.phoneTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.lNameTextBox);
            this.Controls.Add(this.fNameTextBox);
            this.Controls.Add(this.phoneLabel);
            this.Controls.Add(this.lNameLabel);
            this.Controls.Add(this.fNameLabel);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(406,112);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterScreen;
            this.Text = "phonebook.add.title";
            this.ResumeLayout(false);

        }

        public AddPhoneEntry(PhoneBookUserCtrl phoneBook,SOLLAVEX.Configuration.Extension ext)
        {
            InitializePhone(phoneBook);
            _ext = ext;
        }
        private void InitializePhone(PhoneBookUserCtrl initPhone)
        {
            this.InitializeComponent();
            
            fNameTextBox.Focus();
            _phoneBook = initPhone;
            // The designer sets the title to a key, which is replaced here by its translation.
            this.Text = Language.GetTranslation(this.Text);
        }

        public AddPhoneEntry(PhoneBookUserCtrl phoneBook, SOLLAVEX.Configuration.Extension ext, ListViewItem item)
        {
            InitializePhone(phoneBook);
            _item = item;
            // The item's Tag must hold a PhoneBookEntry; if it does not, the cast gives null and
            // this line throws from the constructor, outside any try block.
            fNameTextBox.Text = ((_item.Tag as PhoneBookEntry).FirstName);
            lNameTextBox.Text = ((_item.Tag as PhoneBookEntry).LastName);
            phoneTextBox.Text = ((_item.Tag as PhoneBookEntry).PhoneNumber);
            _ext = ext;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool error = false;
                // A name is missing only when both name boxes are empty, so "Ann" with no last
                // name passes. The check does not trim, so a box holding only spaces passes and is
                // saved empty after Trim.
                if (fNameTextBox.Text == string.Empty && lNameTextBox.Text == string.Empty)
                {
                    error = true;
                    Utilities.SetError(fNameTextBox, fNameLabel);
                    Utilities.SetError(lNameTextBox, lNameLabel);
                }
                else
                {
                    Utilities.ClearError(fNameTextBox, fNameLabel);
                    Utilities.ClearError(lNameTextBox, lNameLabel);
                }
                if (phoneTextBox.Text == string.Empty)
                {
                    error = true;
                    Utilities.SetError(phoneTextBox, phoneLabel);
                }
                else
                {
                    Utilities.ClearError(phoneTextBox, phoneLabel);
                }
                // Every field is marked before the one message box, so the user sees all missing
                // fields together and the form stays open.
                if (error)
                {
                    MessageBox.Show(Language.GetTranslation("phonebook.add.fielderr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                SOLLAVEX.Configuration.PhoneBookEntry phoneBookEntry;
                if (_item != null)
                {
                    // Edit mode changes the entry already held in the row's Tag, so the row and
                    // the saved entry stay the same object.
                    phoneBookEntry = (_item.Tag as SOLLAVEX.Configuration.PhoneBookEntry);
                }
                else
                {
                    phoneBookEntry = _ext.CreatePhoneBookEntry();
                }

                phoneBookEntry.FirstName = fNameTextBox.Text.Trim();
                phoneBookEntry.LastName = lNameTextBox.Text.Trim();
                phoneBookEntry.PhoneNumber = phoneTextBox.Text.Trim();

                // If Save throws, the catch shows the error and the form stays open with the
                // values kept.
                phoneBookEntry.Save();
                this.Close();
                
                if (_item == null)
                {
                    _phoneBook.AddEntry(phoneBookEntry, true);
                }
                else
                {
                    // Sub-items 1, 2 and 3 hold first name, last name and phone number; only a
                    // changed name sorts the list again, so a new phone number alone does not.
                    bool sortNeeded = false;
                    if (_item.SubItems[1].Text != phoneBookEntry.FirstName)
                        sortNeeded = true;
                    if (_item.SubItems[2].Text != phoneBookEntry.LastName)
                        sortNeeded = true;

                    _item.SubItems[1].Text = phoneBookEntry.FirstName;
                    _item.SubItems[2].Text = phoneBookEntry.LastName;
                    _item.SubItems[3].Text = phoneBookEntry.PhoneNumber;
                    _item.Tag = phoneBookEntry;
                    if (sortNeeded) _item.ListView.Sort();
                    _phoneBook.UpdateItem();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }



        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disables unless the first extra argument is false: DisableControl(box) and
        /// DisableControl(box, true) grey it out, while DisableControl(box, false) enables it with
        /// black text on white.
        /// </summary>
        public static void DisableControl(Control ctrl, params bool[] disable)
        {
            bool enable;
            Color foreColor, backColor;
            if (disable.Length > 0 && disable[0] == false)
            {
                enable = true;
                foreColor = Color.Black;
                backColor = Color.White;
            }
            else
            {
                enable = false;
                foreColor = SystemColors.ControlDark;
                backColor = SystemColors.ControlDark;
            }
            ctrl.Enabled = enable;
            // Labels get only a text colour, picture boxes only the Enabled change, and every
            // other control its background colour.
            if (ctrl is Label)
            {
                ctrl.ForeColor = foreColor;
            }
            else if (ctrl is PictureBox) { }
            else
            {
                ctrl.BackColor = backColor;
            }
        }

    }
}
