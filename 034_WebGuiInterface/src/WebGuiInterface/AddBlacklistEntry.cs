/*
 * Dialog that collects a number and description for the blacklist: when editing, the constructor
 * fills the boxes from the given item, and OK trims both values and hands them to the owner's
 * AddItem or EditItem. The dialog closes only when that call returns true, so a refused entry
 * keeps the typed text for correcting.
 */
using System;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Adds a caller number to the blacklist screen's list, or edits the selected one (item given);
    /// the owner's AddItem/EditItem check it (not empty, not listed twice) and keep the list.
    /// </summary>
    public class AddBlacklistEntry : BaseForm
    {
        private readonly BlackList _owner;
        private readonly System.Windows.Forms.ListViewItem _item;
        private Gizmox.WebGUI.Forms.Label numberLabel;
        private Gizmox.WebGUI.Forms.TextBox numberTextBox;
        private Gizmox.WebGUI.Forms.Label descLabel;
        private Gizmox.WebGUI.Forms.TextBox descTextBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;

        public AddBlacklistEntry(BlackList owner, System.Windows.Forms.ListViewItem item)
        {
            InitializeComponent();
            _owner = owner;
            _item = item;
            if (item != null)
            {
                numberTextBox.Text = item.Text;
                // The description is the second column; an item without one leaves the box empty.
                if (item.SubItems.Count > 1)
                    descTextBox.Text = item.SubItems[1].Text;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string number = numberTextBox.Text.Trim();
            // Editing needs the item to be the adapter's ListViewItem; the cast throws for a plain
            // Windows Forms item.
            bool done = _item == null ? _owner.AddItem(number, descTextBox.Text.Trim())
                : _owner.EditItem((Gizmox.WebGUI.Forms.ListViewItem)_item, number, descTextBox.Text.Trim());
            if (done)
                this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.numberLabel = new Gizmox.WebGUI.Forms.Label();
            this.numberTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.descLabel = new Gizmox.WebGUI.Forms.Label();
            this.descTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.numberLabel.Location = new System.Drawing.Point(12, 15);
            this.numberLabel.Size = new System.Drawing.Size(100, 20);
            this.numberLabel.Text = Language.GetTranslation("Number");
            this.numberTextBox.Location = new System.Drawing.Point(118, 12);
            this.numberTextBox.Size = new System.Drawing.Size(180, 20);
            this.descLabel.Location = new System.Drawing.Point(12, 41);
            this.descLabel.Size = new System.Drawing.Size(100, 20);
            this.descLabel.Text = Language.GetTranslation("Description");
            this.descTextBox.Location = new System.Drawing.Point(118, 38);
            this.descTextBox.Size = new System.Drawing.Size(180, 20);
            this.okButton.Location = new System.Drawing.Point(142, 70);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = Language.GetTranslation("OK");
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(223, 70);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = Language.GetTranslation("Cancel");
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new System.Drawing.Size(310, 104);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.numberLabel, this.numberTextBox, this.descLabel, this.descTextBox, this.okButton, this.cancelButton });
            this.Text = Language.GetTranslation("Blacklist");
            this.ResumeLayout(false);
        }
    }
}
