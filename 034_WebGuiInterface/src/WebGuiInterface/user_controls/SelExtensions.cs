/*
 * A dialog for choosing extensions that works in one of two modes, set by the constructor. With an
 * extension array and a member list, it shows a checked list with the current members ticked; on
 * OK it rebuilds the caller's list in place and raises OkPressed. With a DeviceInfo, it shows a
 * single-choice list of the current tenant's extensions and raises ExtSelected for the chosen one.
 * That event is raised only after a MAC comparison, and a mismatch defers it to a confirmation
 * box.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using System.Drawing;
namespace WebGuiInterface.user_controls
{
    public class SelExtensions : BaseForm
    {
        private System.ComponentModel.IContainer components;
        public Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.CheckedListBox extCheckedListBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        /// <summary>
        /// This is the caller's own list, changed directly on OK. A null value marks device mode.
        /// </summary>
        private  List<string> _members;
        private SOLLAVEX.Configuration.DeviceInfo _devInfo;
        private CheckBox selAllCheckBox;
        private ListBox extListBox;
        public event OkBtnPressed OkPressed;
        public event ExtSelectedDlg ExtSelected;
        public SelExtensions( SOLLAVEX.Configuration.DN[] extArr, List<string> members)
        {
            InitializeComponent();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("BRIVOLIA")));
            _members = members;
            // Only DN entries that are Extensions are listed. An item starts checked when its
            // number is already in members.
            foreach (SOLLAVEX.Configuration.DN ext in extArr)
            {
                SOLLAVEX.Configuration.Extension c = ext as SOLLAVEX.Configuration.Extension;
                if (c != null)
                    extCheckedListBox.Items.Add(new GenericComboItem(c.Number + " " + c.FirstName + " " + c.LastName, c), members.Contains(c.Number));
            }
            extCheckedListBox.Focus();
        }
        public SelExtensions(SOLLAVEX.Configuration.DeviceInfo devInfo)
        {
            InitializeComponent();
            _devInfo = devInfo;
            _members = null;
            // Device mode swaps the visible list: the checked list and select-all are hidden, and
            // the plain list is shown.
            selAllCheckBox.Visible = false;
            extCheckedListBox.Visible = false;
            extListBox.Visible = true;
            this.Text = Base_Controls.Language.GetTranslation("phonestatus.provexttitle");
            try
            {
                // Any failure while reading the tenant's extensions is swallowed, which leaves the
                // list empty.
                SOLLAVEX.Configuration.Extension[] exts = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExtensions();
                foreach (SOLLAVEX.Configuration.Extension ext in exts)
                    extListBox.Items.Add(new GenericComboItem(string.Format("{0} {1} {2}", ext.Number, ext.FirstName, ext.LastName), ext));
                // Selecting the first item means OK works without an extra click.
                if (extListBox.Items.Count > 0) extListBox.SelectedIndex = 0;
            }
            catch { }
        }
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if(extListBox.Visible && extListBox.SelectedItem == null)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("phonestatus.addExistExtensionErr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
                
            if (_members != null)
            {
                // The list is cleared and refilled, so unchecked members drop out. For example,
                // {100,101} with 101 unchecked and 102 checked becomes {100,102}.
                _members.Clear();
                foreach (GenericComboItem item in extCheckedListBox.CheckedItems)
                    _members.Add((item.value as SOLLAVEX.Configuration.Extension).Number);
            }
            if (_members != null && OkPressed != null)
            {
                OkPressed(_members);
            }
            // In member mode the plain list holds no items, so this branch runs only in device
            // mode.
            if (extListBox.SelectedItem != null && ExtSelected != null)
            {
                SOLLAVEX.Configuration.Extension ext = (extListBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Extension;
                // On a mismatch the dialog stays open; AssignToExtEventHandler finishes the choice
                // if the user confirms.
                if (!IsSameMacAddress(ext)) return;
                ExtSelected(ext, _devInfo);

            }
            this.Close();
        }
        /// <summary>
        /// Returns true when a lower-cased user agent contains a particular soft-phone marker
        /// together with "android", "iphone" or "windows", or when the extension has no phone
        /// devices, or when its first device's MAC matches. Otherwise it shows a confirmation box
        /// and returns false.
        /// </summary>
        bool IsSameMacAddress(SOLLAVEX.Configuration.Extension ext)
        {
            string strUA = (_devInfo.UserAgent != null) ? _devInfo.UserAgent.ToLower() : string.Empty;
            if(strUA.Contains("3cxphone"))
            {
                if(strUA.Contains("android") || strUA.Contains("iphone") || strUA.Contains("windows")   
                    ) return true;
            }
            // For example, "MAC0A:1B:2C" becomes "0A1B2C". Only the extension's first phone device
            // is compared.
            string macNoColons = _devInfo.MAC.Replace("MAC", string.Empty).Replace(":", string.Empty); 

            if (ext.PhoneDevices.Length>0 && ext.PhoneDevices[0].MAC != macNoColons)
            {
                string extno = ext.Number;
                string fullext = extno; //for displaying, first without name
                // This builds "101 - First Last", or just "101" when both names are empty. Trim
                // drops the trailing space when the last name is empty.
                if (ext.FirstName != string.Empty || ext.LastName != string.Empty) //include name
                    fullext = string.Format("{0} - {1} {2}",extno, ext.FirstName,ext.LastName).Trim();
                // The extension is stored because the message box reports its result later through
                // a callback.
                this._selExt = ext;
                // The placeholders %extnodetails% and %extno% in the translated text are replaced.
                MessageBox.Show(Base_Controls.Language.GetTranslation("phonestatus.assigntoexterr").Replace("%extnodetails%", fullext).Replace("%extno%",extno), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, AssignToExtEventHandler);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Cancel leaves the dialog open. Confirming raises ExtSelected for the stored extension
        /// without repeating the MAC check, then closes the dialog.
        /// </summary>
        void AssignToExtEventHandler(object sender, EventArgs e)
        {
            if ((sender as Gizmox.WebGUI.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.Cancel)
                return;
            ExtSelected(this._selExt, this._devInfo);
            Close();
        }
        SOLLAVEX.Configuration.Extension _selExt;

        /// <summary>
        /// Enter key presses are routed to the same logic as a click, passing a null sender.
        /// </summary>
        private void okButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            okButton_Click(null, EventArgs.Empty);
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void cancelButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            cancelButton_Click(null, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.extCheckedListBox = new Gizmox.WebGUI.Forms.CheckedListBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.selAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.cancelButton.Location = new System.Drawing.Point(347, 201);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.cancelButton_KeyDown);
            // 
            // extCheckedListBox
            // 
            this.extCheckedListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extCheckedListBox.Location = new System.Drawing.Point(12, 33);
            this.extCheckedListBox.Name = "extCheckedListBox";
            this.extCheckedListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.One;
            this.extCheckedListBox.Size = new System.Drawing.Size(410, 160);
            this.extCheckedListBox.TabIndex = 9;
            // 
            // okButton
            // 
            this.okButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.okButton.Location = new System.Drawing.Point(266, 201);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 41;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.okButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.okButton_KeyDown);
            // 
            // selAllCheckBox
            // 
            this.selAllCheckBox.Checked = false;
            this.selAllCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.selAllCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.selAllCheckBox.Location = new System.Drawing.Point(12, 9);
            this.selAllCheckBox.Name = "selAllCheckBox";
            this.selAllCheckBox.Size = new System.Drawing.Size(410, 18);
            this.selAllCheckBox.TabIndex = 42;
            this.selAllCheckBox.Text = "editGrp.selectdlg.selall";
            this.selAllCheckBox.ThreeState = false;
            this.selAllCheckBox.CheckedChanged += new System.EventHandler(this.selAllCheckBox_CheckedChanged);
            // 
            // extListBox
            // 
            this.extListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extListBox.Location = new System.Drawing.Point(12, 7);
            this.extListBox.Name = "extListBox";
            this.extListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.One;
            this.extListBox.Size = new System.Drawing.Size(410, 186);
            this.extListBox.TabIndex = 43;
            this.extListBox.Visible = false;
            this.extListBox.DoubleClick += new System.EventHandler(this.extListBox_DoubleClick);
            // 
            // SelExtensions
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.extListBox);
            this.Controls.Add(this.selAllCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.extCheckedListBox);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(434, 230);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "editGrp.selectdlg.title";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Every item is set to match the select-all box, which overrides any individual ticks.
        /// </summary>
        private void selAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < extCheckedListBox.Items.Count; i++)
                extCheckedListBox.SetItemChecked(i, selAllCheckBox.Checked);
        }

        /// <summary>
        /// Runs the same selection check and MAC check as OK, but closes the dialog first and
        /// raises ExtSelected through BeginInvoke, so the handler runs asynchronously.
        /// </summary>
        private void extListBox_DoubleClick(object sender, EventArgs e)
        {
            if (extListBox.Visible && extListBox.SelectedItem == null)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("phonestatus.addExistExtensionErr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (extListBox.SelectedItem != null && ExtSelected != null && !IsSameMacAddress((extListBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Extension)) return;
            this.Close();
            if (extListBox.SelectedItem != null && ExtSelected != null)
                ExtSelected.BeginInvoke((extListBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Extension, _devInfo, null, null);
            
        }
    }

    public delegate void OkBtnPressed(List<string> members);
    /// <summary>
    /// In this dialog receptionistObj receives the DeviceInfo given to the device-mode constructor.
    /// </summary>
    public delegate void ExtSelectedDlg(SOLLAVEX.Configuration.Extension ext, object receptionistObj);
}
