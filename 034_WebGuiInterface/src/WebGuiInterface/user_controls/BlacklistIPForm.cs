/*
 * Loads the phone system's IP blacklist into a list view and lets the user add, edit and remove
 * rows. Changes stay local until SaveChanges writes them back to the store. Each loaded row's Tag
 * holds a Pair of its stored entry and a changed flag; rows added through AddEntry have no Tag and
 * become new entries on save. Removed stored entries wait in _itemsToDel until SaveChanges deletes
 * them first. The add/edit dialog calls back into AddEntry and EditEntry, and both run CheckItems
 * to reject a repeated IP address.
 */
#region

using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using Control = Gizmox.WebGUI.Forms.Control;

#endregion

namespace WebGuiInterface.user_controls
{
    public class BlacklistIPForm : BaseControl
    {
        /// <summary>
        /// Kept so the previous dialog can be disposed before a new one is created.
        /// </summary>
        private AddBlacklistIPEntry _blackListDialog;
        /// <summary>
        /// Stored entries whose rows were removed from the view; they are deleted in the store only
        /// by SaveChanges, which then clears the list.
        /// </summary>
        private List<BlackListEntry> _itemsToDel;
        /// <summary>
        /// Set when the selected row's mask is empty and passed to the dialog when it opens in edit
        /// mode.
        /// </summary>
        private bool _singleIp;

        public BlacklistIPForm()
        {
            InitializeComponent();
            _itemsToDel = new List<BlackListEntry>();
        }

        /// <summary>
        /// Fills the view from the stored entries when the control loads, and deletes expired
        /// entries from the store instead of showing them. An exception stops the fill and is
        /// reported in a message box, and base.OnLoad still runs afterwards.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                PhoneSystem currTS = PhoneSystem.Root;
                BlackListEntry[] blEntries = currTS.GetBlackListEntries();

                foreach (BlackListEntry item in blEntries)
                {
                    // Expiry is stored in UTC and compared in local time; an entry whose expiry
                    // equals the current time counts as expired.
                    if (item.ExpiresAt.ToLocalTime() <= DateTime.Now)
                    {
                        // delete entry
                        item.Delete();
                        continue;
                    }

                    // The empty text fills the hidden first column, so the data sub-items sit at
                    // indexes 1 to 4, which every other method relies on.
                    var lvi = new System.Windows.Forms.ListViewItem("");
                    lvi.SubItems.Add(item.IPAddr);
                    lvi.SubItems.Add(item.IPMask);
                    // Expiry is shown as local-time text, and SaveChanges parses this text back,
                    // so it must stay in a form Convert.ToDateTime reads in the same culture.
                    lvi.SubItems.Add(item.ExpiresAt.ToLocalTime().ToString());
                    lvi.SubItems.Add(item.Description);

                    blackListListView.Items.Add(lvi);
                    // Loaded rows start with the flag false, meaning unchanged, so SaveChanges
                    // skips them until EditEntry sets it.
                    lvi.Tag = new Pair<BlackListEntry, bool>(item, false);
                }
            }
            catch (Exception cc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + cc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Opens the dialog with no row, which is add mode; the new row reaches the view through
        /// AddEntry.
        /// </summary>
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            if (_blackListDialog != null)
            {
                _blackListDialog.Dispose();
            }

            _blackListDialog = new AddBlacklistIPEntry(this, null);
            _blackListDialog.ShowDialog();
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            // Reset on every call so a value from an earlier selection does not carry over when
            // nothing is selected.
            _singleIp = false;

            if (blackListListView.SelectedItems.Count == 0)
            {
                return;
            }

            // Index 2 is the mask column.
            if (blackListListView.SelectedItem.SubItems[2].Text == string.Empty)
            {
                _singleIp = true;
            }

            if (_blackListDialog != null)
            {
                _blackListDialog.Dispose();
            }
            // The selected row itself is handed over, and EditEntry later changes that same object
            // in place.
            _blackListDialog = new AddBlacklistIPEntry(this, blackListListView.SelectedItem, _singleIp);
            _blackListDialog.ShowDialog();
        }

        /// <summary>
        /// Removes every selected row from the view and queues each stored entry for deletion; rows
        /// that were never saved have no Tag and are simply dropped. Then a row near the old
        /// position is selected again.
        /// </summary>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Read before removal, because removing rows changes the selection.
                int selIndex = blackListListView.SelectedIndex;

                if (blackListListView.SelectedItems.Count > 0)
                {
                    foreach (System.Windows.Forms.ListViewItem item in blackListListView.SelectedItems)
                    {
                        if (item.Tag != null)
                        {
                            _itemsToDel.Add((item.Tag as Pair<BlackListEntry, bool>).First);
                        }
                        blackListListView.Items.Remove(item);
                    }
                }

                // With five rows and index 2 removed, four remain and index 2 now selects the row
                // that followed; if the last row, index 4, was removed, 4 is not below the count
                // of 4, so the new last row, index 3, is selected.
                if (selIndex < blackListListView.Items.Count)
                {
                    blackListListView.SelectedIndex = selIndex;
                }
                else if ((blackListListView.Items.Count > 0) && (selIndex >= blackListListView.Items.Count))
                {
                    blackListListView.SelectedIndex = blackListListView.Items.Count - 1;
                }
            }
            catch (Exception cc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + cc.Message + "   " + cc.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the queued deletions first, then creates an entry for each row without a Tag and
        /// rewrites each row whose flag is set; unchanged loaded rows are skipped. Only when
        /// applyChanges is true are saved rows marked as stored: new rows get a Tag and flags are
        /// cleared, so a later call does not create or rewrite them again.
        /// </summary>
        internal void SaveChanges(bool applyChanges)
        {
            try
            {

                if (_itemsToDel.Count > 0)
                {
                    foreach (BlackListEntry item in _itemsToDel)
                    {
                        item.Delete();
                    }
                    _itemsToDel.Clear();
                }

                foreach (System.Windows.Forms.ListViewItem item in blackListListView.Items)
                {
                    BlackListEntry currBlackListItem = null;
                    // Picks new rows (no Tag) and edited rows (flag true).
                    if ((item.Tag == null) || (item.Tag as Pair<BlackListEntry, bool>).Second)
                    {
                        if (item.Tag == null)
                        {
                            currBlackListItem = PhoneSystem.Root.CreateBlackListEntry();
                        }
                        else
                        {
                            currBlackListItem = (item.Tag as Pair<BlackListEntry, bool>).First;
                        }
                        if (currBlackListItem != null)
                        {
                            currBlackListItem.IPAddr = item.SubItems[1].Text;
                            currBlackListItem.IPMask = item.SubItems[2].Text;
                            // Parses the local-time text shown in the view and turns it back into
                            // UTC, reversing the conversion in OnLoad.
                            currBlackListItem.ExpiresAt = Convert.ToDateTime(item.SubItems[3].Text).ToUniversalTime();
                            currBlackListItem.Description = item.SubItems[4].Text;
                        }
                        currBlackListItem.Save();

                        if (applyChanges)
                        {
                            if (item.Tag == null)
                            {
                                item.Tag = new Pair<BlackListEntry, bool>(currBlackListItem, false);
                            }
                            else
                            {
                                (item.Tag as Pair<BlackListEntry, bool>).Second = false;
                            }
                        }
                    }
                }
                
            }
            catch (Exception cc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + cc.Message + "   " + cc.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false and adds nothing when CheckItems finds another row with the same IP
        /// address. The new row gets no Tag, which is how SaveChanges knows to create a stored
        /// entry for it.
        /// </summary>
        public bool AddEntry(string ipAddr, string mask, string descr, string expireDate)
        {
            try
            {
                var lvi = new System.Windows.Forms.ListViewItem("");
                // The new item is not yet in the view, so every existing row is checked against
                // it.
                if (!CheckItems(blackListListView, lvi, ipAddr, mask, expireDate, false))
                {
                    return false;
                }
                lvi.SubItems.Add(ipAddr);
                lvi.SubItems.Add(mask);
                lvi.SubItems.Add(expireDate);
                lvi.SubItems.Add(descr);

                blackListListView.Items.Add(lvi);
            }
            catch (Exception cc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + cc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// Runs CheckItems against the other rows, then updates only the columns whose text
        /// differs. If any differed and the row is a stored one, its flag is set so SaveChanges
        /// rewrites it; untagged rows are created on save anyway and need no flag.
        /// </summary>
        public bool EditEntry(System.Windows.Forms.ListViewItem selItem, string netwAddress, string mask, string descr, string expireDate)
        {
            try
            {
                if (!CheckItems(blackListListView, selItem, netwAddress, mask, expireDate, true))
                {
                    return false;
                }
                var changeFlag = false;
                if (selItem.SubItems[1].Text != netwAddress)
                {
                    selItem.SubItems[1].Text = netwAddress;
                    changeFlag = true;
                }
                if (selItem.SubItems[2].Text != mask)
                {
                    selItem.SubItems[2].Text = mask;
                    changeFlag = true;
                }
                if (selItem.SubItems[3].Text != expireDate)
                {
                    selItem.SubItems[3].Text = expireDate;
                    changeFlag = true;
                }
                if (selItem.SubItems[4].Text != descr)
                {
                    selItem.SubItems[4].Text = descr;
                    changeFlag = true;
                }
                if (changeFlag && (selItem.Tag != null))
                {
                    (selItem.Tag as Pair<BlackListEntry, bool>).Second = true;
                }
            }
            catch (Exception cc)
            {   
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + cc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        bool CheckItems(ListView blkList, System.Windows.Forms.ListViewItem selItem, string ipAddr, string mask, string date, bool editMode)
        {
            foreach (System.Windows.Forms.ListViewItem item in blkList.Items)
            {
                if (editMode)
                {
                    if (item == selItem)
                    {
                        continue;
                    }
                    if (((item.SubItems[1].Text == ipAddr) || ((item.SubItems[1].Text == ipAddr) && (item.SubItems[3].Text != date)))
                        || (((item.SubItems[3].Text != date) && (item.SubItems[1].Text == ipAddr) && (item.SubItems[2].Text == mask))))
                    {
                        MessageBox.Show(Language.GetTranslation("adv.blacklst.entryexists"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
                        return false;
                    }
                }
                else
                {
                    if ((item.SubItems[1].Text == ipAddr) || ((item.SubItems[1].Text == ipAddr) && (item.SubItems[2].Text == mask)))
                    {
                        MessageBox.Show(Language.GetTranslation("adv.blacklst.entryexists"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);        
                        return false;
                    }
                }
            }
            return true;
        }

        #region Designer
        /// <summary>
        /// Disposes the designer component container only when called with disposing true, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.phonebookToolBar = new ToolBar();
            this.addBtn = new ToolBarButton();
            this.editBtn = new ToolBarButton();
            this.deleteBtn = new ToolBarButton();
            this.blackListListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.ipAddressColumn = new ColumnHeader();
            this.maskColumn = new ColumnHeader();
            this.expiryDateColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.SuspendLayout();
            // 
            // phonebookToolBar
            // 
            this.phonebookToolBar.Anchor = AnchorStyles.None;
            this.phonebookToolBar.Appearance = ToolBarAppearance.Flat;
            this.phonebookToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.phonebookToolBar.BorderWidth = 2;
            this.phonebookToolBar.Buttons.AddRange(new ToolBarButton[] {
            this.addBtn,
            this.editBtn,
            this.deleteBtn});
            this.phonebookToolBar.Dock = DockStyle.Top;
            this.phonebookToolBar.DragHandle = false;
            this.phonebookToolBar.DropDownArrows = false;
            this.phonebookToolBar.ImageList = null;
            this.phonebookToolBar.Location = new System.Drawing.Point(0, 0);
            this.phonebookToolBar.MenuHandle = false;
            this.phonebookToolBar.Name = "phonebookToolBar";
            this.phonebookToolBar.RightToLeft = false;
            this.phonebookToolBar.ShowToolTips = true;
            this.phonebookToolBar.TabIndex = 0;
            // 
            // addBtn
            // 
            this.addBtn.CustomStyle = "";
            this.addBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Add_Extension-16x16.png");
            this.addBtn.ImageKey = null;
            this.addBtn.Name = "addBtn";
            this.addBtn.Pushed = true;
            this.addBtn.Size = 24;
            this.addBtn.Text = "phonebook.addbtn";
            this.addBtn.ToolTipText = "";
            this.addBtn.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // editBtn
            // 
            this.editBtn.CustomStyle = "";
            this.editBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Edit.png");
            this.editBtn.ImageKey = null;
            this.editBtn.Name = "editBtn";
            this.editBtn.Pushed = true;
            this.editBtn.Size = 24;
            this.editBtn.Text = "phonebook.editbtn";
            this.editBtn.ToolTipText = "";
            this.editBtn.Click += new System.EventHandler(this.OnEditButtonClick);
            // 
            // deleteBtn
            // 
            this.deleteBtn.CustomStyle = "";
            this.deleteBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Delete.png");
            this.deleteBtn.ImageKey = null;
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Pushed = true;
            this.deleteBtn.Size = 24;
            this.deleteBtn.Text = "phonebook.delbtn";
            this.deleteBtn.ToolTipText = "";
            this.deleteBtn.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // blackListListView
            // 
            this.blackListListView.Anchor = AnchorStyles.None;
            this.blackListListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.ipAddressColumn,
            this.maskColumn,
            this.expiryDateColumn,
            this.descriptionColumn});
            this.blackListListView.DataMember = null;
            this.blackListListView.Dock = DockStyle.Fill;
            this.blackListListView.ItemsPerPage = 20;
            this.blackListListView.Location = new System.Drawing.Point(0, 50);
            this.blackListListView.Name = "blackListListView";
            this.blackListListView.Size = new System.Drawing.Size(676, 359);
            this.blackListListView.TabIndex = 1;
            this.blackListListView.DoubleClick += new System.EventHandler(this.OnEditButtonClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.TextAlign = HorizontalAlignment.Right;
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            // 
            // ipAddressColumn
            // 
            this.ipAddressColumn.Image = null;
            this.ipAddressColumn.Text = "adv.blacklst.ipaddress";
            this.ipAddressColumn.Width = 200;
            // 
            // maskColumn
            // 
            this.maskColumn.Image = null;
            this.maskColumn.Text = "adv.blacklst.subnetmsk";
            this.maskColumn.Width = 200;
            // 
            // expiryDateColumn
            // 
            this.expiryDateColumn.Image = null;
            this.expiryDateColumn.Text = "adv.blacklst.expirydate";
            this.expiryDateColumn.Width = 200;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Image = null;
            this.descriptionColumn.Text = "adv.blacklst.descr";
            this.descriptionColumn.Width = 400;

            // 
            // BlacklistIPForm
            // 
            this.Controls.Add(this.blackListListView);
            this.Controls.Add(this.phonebookToolBar);
            this.Size = new System.Drawing.Size(676, 409);
            this.Text = "BlacklistIPForm";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Private variables

        private System.ComponentModel.IContainer components;

        #region Controls

        private ToolBar phonebookToolBar;
        private ToolBarButton addBtn;
        private ToolBarButton editBtn;
        private ToolBarButton deleteBtn;
        /// <summary>
        /// Its rows carry a hidden column, then IP, mask, expiry text and description, with each
        /// row's Tag set as OnLoad and SaveChanges assign it.
        /// </summary>
        private ListView blackListListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader ipAddressColumn;
        private ColumnHeader maskColumn;
        private ColumnHeader expiryDateColumn;
        private ColumnHeader descriptionColumn;

        #endregion

        #endregion
    }
}
