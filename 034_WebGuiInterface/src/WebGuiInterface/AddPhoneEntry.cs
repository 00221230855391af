/*
 * A dialog that adds a phonebook entry to the current tenant of the phone system configuration, or
 * edits one shown as a list row. The one-argument constructor opens an empty form. The
 * two-argument constructor also keeps the row and fills the fields from the entry in its Tag. On
 * OK, the click handler checks the names and the number and rejects a number already used by
 * another entry. It then saves a new entry, deleting the edited one if there is one, closes the
 * form, and tells the Phonebook to add the entry or to swap the old entry for the new one.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    public class AddPhoneEntry : BaseForm
    {
        /// <summary>
        /// The owning phonebook view, told about the saved entry once the form has closed.
        /// </summary>
        private Phonebook _phoneBook;
        /// <summary>
        /// Null when adding. When editing, this is the list row whose Tag holds the entry being
        /// replaced and whose subitems 1 to 3 show first name, last name and number.
        /// </summary>
        private System.Windows.Forms.ListViewItem _item;

        private System.ComponentModel.IContainer components;
        private Label fNameLabel;
        private Label lNameLabel;
        private Label phoneLabel;
        private TextBox fNameTextBox;
        private TextBox lNameTextBox;
        private Button okButton;
        private Button cancelButton;
        private TextBox phoneTextBox;

        public AddPhoneEntry(Phonebook phoneBook)
        {
            InitializePhone(phoneBook);
        }

        /// <summary>
        /// Shared by both constructors. It must run before any field is used because
        /// InitializeComponent creates the controls; it then loads the icon from MainForm's
        /// resources, focuses the first-name box and stores the phonebook.
        /// </summary>
        private void InitializePhone(Phonebook initPhone)
        {
            InitializeComponent();

            ResourceManager resources = new ResourceManager(typeof(MainForm));
            this.Icon = (System.Drawing.Icon)resources.GetObject("BRIVOLIA");

            this.fNameTextBox.Focus();

            _phoneBook = initPhone;
        }

        public AddPhoneEntry(Phonebook phoneBook, System.Windows.Forms.ListViewItem item)
        {
            InitializePhone(phoneBook);

            _item = item;

            // The Tag is read as a PhoneBookEntry so the fields start with the current values.
            fNameTextBox.Text = (item.Tag as SOLLAVEX.Configuration.PhoneBookEntry).FirstName;
            lNameTextBox.Text = (item.Tag as SOLLAVEX.Configuration.PhoneBookEntry).LastName;
            phoneTextBox.Text = (item.Tag as SOLLAVEX.Configuration.PhoneBookEntry).PhoneNumber;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The entries of the tenant at index Utilities.CurrentTenant are loaded for the
                // duplicate-number check below.
                SOLLAVEX.Configuration.Tenant[] tenants = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants();
                SOLLAVEX.Configuration.Tenant tenant = tenants[Utilities.CurrentTenant];
                SOLLAVEX.Configuration.PhoneBookEntry[] pbes = tenant.GetPhoneBookEntries();

                bool hasError = false;

                // Only one name is required; both fields are marked when both are empty.
                if (fNameTextBox.Text == string.Empty && lNameTextBox.Text == string.Empty)
                {
                    hasError = true;
                    Utilities.SetError(fNameTextBox, fNameLabel);
                    Utilities.SetError(lNameTextBox, lNameLabel);
                }
                else
                {
                    Utilities.ClearError(fNameTextBox, fNameLabel);
                    Utilities.ClearError(lNameTextBox, lNameLabel);
                }
                
                // An empty number is reported together with any name error in one message. A
                // non-empty number that fails ValidPhoneNumber returns at once with its own
                // message, before name errors are reported.
                if (phoneTextBox.Text == String.Empty)
                {
                    hasError = true;
                    Utilities.SetError(phoneTextBox, phoneLabel);
                }
                else if (phoneTextBox.Text != string.Empty && !ValidPhoneNumber())
                {
                    MessageBox.Show(Language.GetTranslation("phonebook.add.invalidno"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(phoneTextBox, phoneLabel);
                    return;
                }
                
                
                if (hasError)
                {
                    MessageBox.Show(Language.GetTranslation("phonebook.add.fielderr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                foreach (PhoneBookEntry pbe in pbes)
                {
                    // Compares the stored numbers with the trimmed input. When editing, any entry
                    // whose number equals the edited entry's original number is skipped, so
                    // keeping the same number passes. Example: editing the entry for 100 and
                    // entering 100 is accepted; entering 200 while another entry has 200 shows
                    // that entry's name and returns.
                    if (!(_item != null && _item.Tag != null && pbe.PhoneNumber == (_item.Tag as SOLLAVEX.Configuration.PhoneBookEntry).PhoneNumber) && (pbe.PhoneNumber == phoneTextBox.Text.Trim()))
                    {
                        MessageBox.Show(Language.GetTranslation("phonebook.add.phonenoerr").Replace("%%phoneno%%",pbe.PhoneNumber.ToString()).Replace("%%name%%",String.Format("{0} {1}",pbe.FirstName.ToString(),pbe.LastName.ToString())), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(phoneTextBox, phoneLabel);
                        return;
                    }
                }
                
                Utilities.ClearError(phoneTextBox, phoneLabel);

                // An edit does not update the entry in place: a new entry is created and the old
                // one is deleted.
                SOLLAVEX.Configuration.PhoneBookEntry pb = tenant.CreatePhoneBookEntry();
                
                if (_item != null)
                {
                    SOLLAVEX.Configuration.PhoneBookEntry pbDel = _item.Tag as SOLLAVEX.Configuration.PhoneBookEntry;
                    pbDel.Delete();
                }
                else
                {
                    if (tenants.Length == 0)
                        return;
                }

                // Values are stored trimmed, matching the trimmed number used in the duplicate
                // check.
                pb.FirstName = fNameTextBox.Text.Trim();
                pb.LastName = lNameTextBox.Text.Trim();
                pb.PhoneNumber = phoneTextBox.Text.Trim();

                pb.Save();

                // The form closes before the phonebook list is updated.
                this.Close();

                if (_item == null)
                {
                    _phoneBook.AddEntry(pb, true, false);
                }
                else
                {
                    bool resort = false;

                    // A change to either name column triggers a Sort of the owning ListView; a
                    // change to the number alone does not.
                    if (_item.SubItems[1].Text != pb.FirstName)
                        resort = true;
                    if (_item.SubItems[2].Text != pb.LastName)
                        resort = true;

                    // The old entry is captured before the Tag is overwritten below, so the
                    // phonebook can be told which entry was replaced.
                    SOLLAVEX.Configuration.PhoneBookEntry pbDel = _item.Tag as SOLLAVEX.Configuration.PhoneBookEntry;
                    
                    
                    _item.SubItems[1].Text = pb.FirstName;
                    _item.SubItems[2].Text = pb.LastName;
                    _item.SubItems[3].Text = pb.PhoneNumber;
                    _item.Tag = pb;

                    if (resort) _item.ListView.Sort();
                    _phoneBook.AddEditedItemtoList(pbDel, pb);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown with this form's type name and the exception message. The
                // form stays open if the exception is thrown before Close.
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Accepts at most one leading '+' or '*' followed only by digits. Example: "+4930" becomes
        /// "4930" and passes; "++49" is not stripped and fails; "*+1" becomes "+1" and fails;
        /// "12+3" fails.
        /// </summary>
        private bool ValidPhoneNumber()
        {
            string phoneNumber = phoneTextBox.Text;
            
            // TrimStart would strip every leading copy of the character, but ValidOccurrences has
            // already ensured there is only one.
            if (phoneNumber.StartsWith("+") && ValidOccurrences(phoneNumber, '+'))
                phoneNumber = phoneNumber.TrimStart(new char[] { '+' });
            else if (phoneNumber.StartsWith("*") && ValidOccurrences(phoneNumber, '*'))
                phoneNumber = phoneNumber.TrimStart(new char[] { '*' });

            if (!IsNumeric(phoneNumber))
                return false;
            
            return true;
        }
        
        internal bool IsNumeric(string text)
        {
           
            // The pattern needs at least one digit, so "+" alone fails. .NET's \d also matches
            // non-ASCII Unicode decimal digits.
            System.Text.RegularExpressions.Regex valid = new System.Text.RegularExpressions.Regex(@"^\d+$");
            return valid.IsMatch(text);
        }
        
        /// <summary>
        /// Returns true when the character occurs zero times or once, and false from two
        /// occurrences on.
        /// </summary>
        private bool ValidOccurrences(string number, char chars)
        {
            int i = 0;
            
            foreach (char c in number)
            {
                if (c == chars) i++;
            }
            
            if (i > 1)
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Closes without saving or changing the list.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then defers to the base
            // form.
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
            this.fNameLabel.Size = new System.Drawing.Size(153, 15);
            this.fNameLabel.TabIndex = 0;
            this.fNameLabel.Text = "phonebook.add.fname";
            // 
            // lNameLabel
            // 
            this.lNameLabel.Location = new System.Drawing.Point(12, 37);
            this.lNameLabel.Name = "lNameLabel";
            this.lNameLabel.Size = new System.Drawing.Size(152, 16);
            this.lNameLabel.TabIndex = 1;
            this.lNameLabel.Text = "phonebook.add.lname";
            // 
            // phoneLabel
            // 
            this.phoneLabel.Location = new System.Drawing.Point(12, 60);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(154, 14);
            this.phoneLabel.TabIndex = 2;
            this.phoneLabel.Text = "phonebook.add.phone";
            // 
            // fNameTextBox
            // 
            this.fNameTextBox.Location = new System.Drawing.Point(171, 11);
            this.fNameTextBox.Name = "fNameTextBox";
            this.fNameTextBox.Size = new System.Drawing.Size(163, 20);
            this.fNameTextBox.TabIndex = 0;
            // 
            // lNameTextBox
            // 
            this.lNameTextBox.Location = new System.Drawing.Point(171, 34);
            this.lNameTextBox.Name = "lNameTextBox";
            this.lNameTextBox.Size = new System.Drawing.Size(163, 20);
            this.lNameTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(180, 83);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(261, 83);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // phoneTextBox
            // 
            this.phoneTextBox.Location = new System.Drawing.Point(171, 57);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new System.Drawing.Size(163, 20);
            this.phoneTextBox.TabIndex = 2;
            // 
            // AddPhoneEntry
            // 
            this.AcceptButton = this.okButton;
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
            this.Size = new System.Drawing.Size(341, 113);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "phonebook.add.title";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
