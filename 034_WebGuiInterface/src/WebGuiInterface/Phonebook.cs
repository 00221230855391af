/*
 * Shows the current tenant's phonebook entries in a list view and lets the user add, edit, delete,
 * import from CSV, filter and regenerate them. OnLoad fills the list from the tenant, and every
 * row goes through AddEntry, which puts it both in the list view and in _filterPhoneList, the full
 * set the filter rebuilds the view from. _phEntryCountList tracks the entries that exist and is
 * handed to UpdateItem whenever that set changes, so the generated phonebook follows adds, edits,
 * deletes and imports. Imports and large deletes pass their backend work to AsyncOp, with
 * _phEntryList and _isWinImport carrying import state between AddItems, SavePhoneEntries and
 * EndAsyncUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Threading;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

using SOLLAVEX.Configuration;

using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    public class Phonebook : BaseControl
    {
        #region Fields
        private IContainer components;
        private ToolBar phonebookToolBar;
        private ToolBarButton addBtn;
        private ToolBarButton deleteBtn;
        private ToolBarButton importBtn;
        private ToolBarButton generateBtn;
        private ListView phoneBookListView;
        private ColumnHeader fNameCol;
        private ColumnHeader lNameCol;
        private ColumnHeader phoneCol;
        private ColumnHeader columnHeader1;
        private ToolBarButton editBtn;
        private Panel filterPanel;
        private Button searchButton;
        private Label filterLabel;
        private TextBox filterTextBox;
        private Panel phoneBookPanel;
        private ToolBarButton showFilterToolButton;

        /// <summary>
        /// Every list item added through AddEntry, whether or not the filter currently shows it;
        /// CheckEnteredText uses it to restore hidden rows. It is created in OnLoad, not in the
        /// constructor, so AddEntry cannot run before the control loads.
        /// </summary>
        private List<ListViewItem> _filterPhoneList;
        /// <summary>
        /// Entries passed to phonebook generation through UpdateItem; delete, edit and import keep
        /// it in step with the list view.
        /// </summary>
        private List<PhoneBookEntry> _phEntryCountList;
        /// <summary>
        /// Entries created by the current CSV import that still need Save; SavePhoneEntries saves
        /// them and EndAsyncUpdate empties the list.
        /// </summary>
        private List<PhoneBookEntry> _phEntryList;
        /// <summary>
        /// True while AddItems is adding imported rows, so AddEntry skips its own bookkeeping and
        /// regeneration for each row.
        /// </summary>
        private bool _isWinImport;
        #endregion

        #region protected override void Dispose(bool disposing)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code

        #region private void InitializeComponent()
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.phonebookToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.importBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.generateBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.showFilterToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.phoneBookListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.fNameCol = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.lNameCol = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.phoneCol = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.filterPanel = new Gizmox.WebGUI.Forms.Panel();
            this.searchButton = new Gizmox.WebGUI.Forms.Button();
            this.filterLabel = new Gizmox.WebGUI.Forms.Label();
            this.filterTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.phoneBookPanel = new Gizmox.WebGUI.Forms.Panel();
            this.SuspendLayout();
            // 
            // phonebookToolBar
            // 
            this.phonebookToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.phonebookToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.phonebookToolBar.BackColor = Color.Gainsboro;
            this.phonebookToolBar.BorderWidth = 2;
            this.phonebookToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] { this.addBtn, this.editBtn, this.deleteBtn, this.importBtn, this.generateBtn, this.showFilterToolButton });
            this.phonebookToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.phonebookToolBar.DragHandle = false;
            this.phonebookToolBar.DropDownArrows = false;
            this.phonebookToolBar.ImageList = null;
            this.phonebookToolBar.Location = new Point(0, 0);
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
            this.addBtn.Click += new EventHandler(this.OnAddButtonClick);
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
            this.editBtn.Click += new EventHandler(this.OnEditButtonClick);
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
            this.deleteBtn.Click += new EventHandler(this.OnDeleteButtonClick);
            // 
            // importBtn
            // 
            this.importBtn.CustomStyle = "";
            this.importBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Add_Extension-16x16.png");
            this.importBtn.ImageKey = null;
            this.importBtn.Name = "importBtn";
            this.importBtn.Pushed = true;
            this.importBtn.Size = 24;
            this.importBtn.Text = "phonebook.importbtn";
            this.importBtn.ToolTipText = "";
            this.importBtn.Click += new EventHandler(this.OnImportButtonClick);
            // 
            // generateBtn
            // 
            this.generateBtn.CustomStyle = "";
            this.generateBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("download.png");
            this.generateBtn.ImageKey = null;
            this.generateBtn.Name = "generateBtn";
            this.generateBtn.Pushed = true;
            this.generateBtn.Size = 24;
            this.generateBtn.Text = "phonebook.generatebtn";
            this.generateBtn.ToolTipText = "";
            this.generateBtn.Click += new EventHandler(this.OnGenerateButtonClick);
            // 
            // showFilterToolButton
            // 
            this.showFilterToolButton.CustomStyle = "";
            this.showFilterToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("General-16x16.png");
            this.showFilterToolButton.Name = "showFilterToolButton";
            this.showFilterToolButton.Pushed = true;
            this.showFilterToolButton.Size = 24;
            this.showFilterToolButton.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.ToggleButton;
            this.showFilterToolButton.Text = "bill.showfilter";
            this.showFilterToolButton.ToolTipText = "";
            this.showFilterToolButton.Click += new EventHandler(this.OnFilterButtonClick);
            // 
            // phoneBookListView
            // 
            this.phoneBookListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.phoneBookListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.fNameCol, this.lNameCol, this.phoneCol });
            this.phoneBookListView.DataMember = null;
            this.phoneBookListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.phoneBookListView.ItemsPerPage = 20;
            this.phoneBookListView.Location = new Point(0, 26);
            this.phoneBookListView.Name = "phoneBookListView";
            this.phoneBookListView.Size = new Size(666, 252);
            this.phoneBookListView.TabIndex = 1;
            this.phoneBookListView.DoubleClick += new EventHandler(this.OnEditButtonClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.TextAlign = Gizmox.WebGUI.Forms.HorizontalAlignment.Right;
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            // 
            // fNameCol
            // 
            this.fNameCol.Image = null;
            this.fNameCol.Text = "phonebook.list.fname";
            this.fNameCol.Width = 150;
            // 
            // lNameCol
            // 
            this.lNameCol.Image = null;
            this.lNameCol.Text = "phonebook.list.lname";
            this.lNameCol.Width = 150;
            // 
            // phoneCol
            // 
            this.phoneCol.Image = null;
            this.phoneCol.Text = "phonebook.list.phone";
            this.phoneCol.Width = 150;
            // 
            // filterPanel
            // 
            this.filterPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.filterPanel.BackColor = Color.Silver;
            this.filterPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.filterPanel.Controls.Add(this.searchButton);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Controls.Add(this.filterTextBox);
            this.filterPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.filterPanel.Location = new Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new Size(666, 26);
            this.filterPanel.TabIndex = 2;
            this.filterPanel.Visible = false;
            // 
            // searchButton
            // 
            this.searchButton.Location = new Point(442, 2);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(88, 22);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "searchbtn";
            this.searchButton.Visible = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // filterLabel
            // 
            this.filterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.filterLabel.Location = new Point(3, 6);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new Size(262, 14);
            this.filterLabel.TabIndex = 1;
            this.filterLabel.Text = "phonebook.filter.lbl";
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new Point(271, 3);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new Size(165, 20);
            this.filterTextBox.TabIndex = 0;
            this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
            // 
            // phoneBookPanel
            // 
            this.phoneBookPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.phoneBookPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.phoneBookPanel.Controls.Add(this.phoneBookListView);
            this.phoneBookPanel.Controls.Add(this.filterPanel);
            this.phoneBookPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.phoneBookPanel.Location = new Point(0, 28);
            this.phoneBookPanel.Name = "phoneBookPanel";
            this.phoneBookPanel.Size = new Size(666, 278);
            this.phoneBookPanel.TabIndex = 3;
            // 
            // Phonebook
            // 
            this.Controls.Add(this.phoneBookPanel);
            this.Controls.Add(this.phonebookToolBar);
            this.Size = new Size(666, 306);
            this.Text = "Phonebook";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        #region void Phonebook()
        /// <summary>
        /// Initializes a new instance of the <see cref="Phonebook"/> class. 
        /// </summary>
        public Phonebook()
        {
            InitializeComponent();
            // The two entry lists exist from construction on; _filterPhoneList is only created in
            // OnLoad.
            _phEntryCountList = new List<PhoneBookEntry>();
            _phEntryList = new List<PhoneBookEntry>();
        }
        #endregion      

        #region protected override void OnLoad(EventArgs e)
        /// <summary>
        /// Raises the <see cref="Control.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Created before the tenant check, so the filter list exists even when there are
                // no tenants and the method returns early.
                _filterPhoneList = new List<ListViewItem>();
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                if (tenants.Length == 0)
                    return;

                // Utilities.CurrentTenant is used as an index into the tenant array.
                PhoneBookEntry[] phoneBookEntries = tenants[Utilities.CurrentTenant].GetPhoneBookEntries();
                foreach (PhoneBookEntry phBookEntry in phoneBookEntries)
                {
                    _phEntryCountList.Add(phBookEntry);
                    // isOnLoad is true, so AddEntry does not regenerate the phonebook once per
                    // loaded entry; the entry is added to the count list just above instead.
                    AddEntry(phBookEntry, false, true);
                }

                // Set once after all rows are in, so rows sort by the PhoneComparer
                // first-and-last-name key.
                phoneBookListView.ListViewItemSorter = new PhoneComparer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        #region public void AddEntry(PhoneBookEntry entry, bool sort)
        /// <summary>
        /// Adds the entry to total list,
        /// creates new item and adds it to list
        /// </summary>
        /// <param name="entry">Created phonebook entry to save</param>
        /// <param name="sort">Checks if sorting needed</param>
        public void AddEntry(PhoneBookEntry entry, bool sort, bool isOnLoad)
        {
            try
            {
                // The first column is the hidden two-pixel header with empty text; names and
                // number go in sub-items 1 to 3, which CheckEnteredText and PhoneComparer index
                // directly.
                ListViewItem item = new ListViewItem("");
                item.SubItems.Add(entry.FirstName);
                item.SubItems.Add(entry.LastName);
                item.SubItems.Add(entry.PhoneNumber);
                // The Tag carries the entry so delete and edit can get back from a row to the
                // backend object.
                item.Tag = entry;
                phoneBookListView.Items.Add(item);
                _filterPhoneList.Add(item);

                // Only a single add from the dialog reaches here: loading passes isOnLoad true and
                // imports set _isWinImport, and both regenerate once afterwards instead of per
                // row.
                if (!isOnLoad && !_isWinImport)
                {
                    // The Contains check keeps an entry that is added twice from appearing twice
                    // in the generated phonebook.
                    if (!_phEntryCountList.Contains(entry))
                    {
                        _phEntryCountList.Add(entry);
                    }

                    this.UpdateItem(_phEntryCountList);                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
        
        #region public void OnAddButtonClick(object sender, EventArgs e)
        /// <summary>
        /// Creates new add entry dialog window.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event occurred</param>
        public void OnAddButtonClick(object sender, EventArgs e)
        {
            // The dialog gets this control so it can call AddEntry or AddEditedItemtoList back
            // when the user confirms.
            AddPhoneEntry addDialog = new AddPhoneEntry(this);
            addDialog.ShowDialog();
        }
        #endregion

        #region public void OnDeleteButtonClick(object sender, EventArgs e)
        /// <summary>
        /// Deletes selected entries
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event occurred</param>
        public void OnDeleteButtonClick(object sender, EventArgs e)
        {
            try
            {                
                // Read before any rows are removed, so the selection can be put back near the same
                // place afterwards.
                int selIndex = phoneBookListView.SelectedIndex;
                if (phoneBookListView.SelectedItems.Count > 0)
                {
                    List<PhoneBookEntry> itemList = new List<PhoneBookEntry>();
                    // More than this many selected rows moves the backend deletes to a background
                    // operation; up to ten are deleted inline, one Delete per entry.
                    int maxSelectedItemsDelete = 10;
                    int selectedItemsCount = phoneBookListView.SelectedItems.Count;
                    phoneBookListView.BeginUpdate();
                    PhoneBookEntry peb;
                    // For each row the entry is removed from the count list, the list view and the
                    // filter set, and its Tag is cleared; only the backend Delete is deferred for
                    // large selections.
                    foreach (ListViewItem item in phoneBookListView.SelectedItems)
                    {
                        peb = item.Tag as PhoneBookEntry;
                        if (selectedItemsCount > maxSelectedItemsDelete)
                        {
                            itemList.Add(peb);
                        }
                        else
                        {
                            peb.Delete();
                        }

                        if (_phEntryCountList.Contains(peb))
                        {
                            _phEntryCountList.Remove(peb);
                        }

                        phoneBookListView.Items.Remove(item);
                        if (_filterPhoneList.Contains(item))
                        {
                            _filterPhoneList.Remove(item);
                        }
                        
                        item.Tag = null;
                    }                    
                    phoneBookListView.EndUpdate();

                    // The rows have already disappeared from the view; DeleteItems then deletes
                    // the collected entries through AsyncOp.
                    if (selectedItemsCount > maxSelectedItemsDelete)
                    {
                        ArrayList paramList = new ArrayList();
                        paramList.Add(itemList);
                        this.AsyncOp(paramList, new ParameterizedThreadStart(DeleteItems), Language.GetTranslation("deleting"), false, false);
                    }

                    //generate phonebook     
                    this.UpdateItem(_phEntryCountList);
                    // Example: five rows with index 4 selected; deleting it leaves four, 4 is not
                    // below 4, so the last row, index 3, is selected. An index still in range is
                    // kept as it was.
                    if (selIndex < phoneBookListView.Items.Count)
                    {
                        phoneBookListView.SelectedIndex = selIndex;
                    }
                    else if (phoneBookListView.Items.Count > 0 && selIndex >= phoneBookListView.Items.Count)
                    {
                        phoneBookListView.SelectedIndex = phoneBookListView.Items.Count - 1;
                    }
                }

            }
            catch (System.Exception ex)
            {                
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Background worker for large deletes; expects an ArrayList whose first element is the
        /// List of entries built in OnDeleteButtonClick.
        /// </summary>
        private void DeleteItems(object args)
        {
            List<PhoneBookEntry> peBookList = (args as ArrayList)[0] as List<PhoneBookEntry>;
            foreach (PhoneBookEntry peb in peBookList)
            {
                peb.Delete();                
            }
        }
        #endregion

        #region public void OnImportButtonClick(object sender, EventArgs e)
        /// <summary>
        /// Opens a file dialog to select a file from file system.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event occured</param>
        public void OnImportButtonClick(object sender, EventArgs e)
        {
            // Only one file is accepted, and the size limit comes from Utilities.MaxFileSize; the
            // work happens in browseDlg_FileOk once the user confirms.
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Multiselect = false;
            openDlg.MaxFileSize = Utilities.MaxFileSize;
            openDlg.Title = Language.GetTranslation("Choose a file");
            openDlg.FileOk += new System.ComponentModel.CancelEventHandler(this.browseDlg_FileOk);
            openDlg.ShowDialog();
        }
        #endregion

        #region private void browseDlg_FileOk(object sender, CancelEventArgs e)
        /// <summary>
        /// Imports a selected file to Phonebook list
        /// Supports .csv files only.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event occured</param>
        private void browseDlg_FileOk(object sender, CancelEventArgs e)
        {
            // Only the first uploaded file is read, and an empty upload is ignored without a
            // message.
            OpenFileDialog openFileDialog1 = (OpenFileDialog)sender;          
            if (openFileDialog1.Files.Count > 0)
            {
                HttpPostedFileHandle file = openFileDialog1.Files[0];
                if (file.ContentLength > 0)
                {                        
                    try
                    {
                        string fileName = Path.GetFileName(file.PostedFileName);
                        string extension = Path.GetExtension(fileName);
                        // The extension is compared without regard to case, so "LIST.CSV" passes
                        // and "list.txt" gets the import error.
                        bool isMatch = extension.Equals(".csv", StringComparison.OrdinalIgnoreCase);
                        if (!isMatch)
                        {
                            MessageBox.Show(Language.GetTranslation("phonebook.import.err"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The upload is written to the temp folder under its original file name,
                        // and AddItems reads it back from there.
                        string filePath = Path.Combine(Path.GetTempPath(), fileName);
                        file.SaveAs(filePath);
                        AddItems(filePath);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions rethrown from AddItems end up here and are shown to the user.
                        MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region private void AddItems(string filePath)
        /// <summary>
        /// Adding selected phone book entries from csv file to current list.
        /// </summary>
        /// <param name="filePath">Path of selected file</param>
        private void AddItems(string filePath)
        {
            StreamReader reader = null;
            bool isUpdating = false;
            // Cleared at the start and on every exit path, so a failed import cannot leave
            // AddEntry skipping its bookkeeping.
            _isWinImport = false;
            try
            {
                reader = new StreamReader(filePath);
                string line;
                string[] fields;
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                Tenant tenant = tenants[Utilities.CurrentTenant];
                // Seeded with every number the tenant already has; numbers from earlier lines of
                // the same file are added as the file is read, so duplicates within the file are
                // caught too.
                Dictionary<string, string> knownNumbers = new Dictionary<string, string>();
                foreach (PhoneBookEntry existingEntry in tenant.GetPhoneBookEntries())
                {
                    knownNumbers[existingEntry.PhoneNumber] = existingEntry.FirstName;
                }

                PhoneBookEntry newEntry;
                bool hasDuplicates = false;
                phoneBookListView.BeginUpdate();
                isUpdating = true;
                while ((line = reader.ReadLine()) != null)
                {
                    // Split plainly on commas with no quoting, so a field holding a comma yields
                    // extra fields.
                    fields = line.Split(new char[] { ',' });
                    // Lines with fewer than three fields are skipped silently.
                    if (fields.Length < 3)
                    {
                        continue;
                    }

                    fields[0] = fields[0].Trim();
                    fields[1] = fields[1].Trim();
                    fields[2] = fields[2].Trim();

                    // A row needs at least a first or a last name, and a phone number.
                    if (fields[0] == string.Empty && fields[1] == string.Empty)
                    {
                        continue;
                    }

                    if (fields[2] == string.Empty)
                    {
                        continue;
                    }

                    // A fourth field is allowed only when it is blank: "Ann,Lee,555," is imported,
                    // while "Ann,Lee,555,x" is skipped.
                    if (fields.Length > 3 && fields[3].Trim() != string.Empty)
                    {
                        continue;
                    }

                    // Example: with "Ann,Lee,555" already imported, a later "Bob,Ray,555" is
                    // skipped and sets hasDuplicates, which shows one message after the loop.
                    if (knownNumbers.ContainsKey(fields[2]))
                    {
                        hasDuplicates = true;
                        continue;
                    }

                    knownNumbers[fields[2]] = fields[0];
                    // The entry is created but not saved here; SavePhoneEntries saves it later
                    // from _phEntryList.
                    newEntry = tenant.CreatePhoneBookEntry();
                    newEntry.FirstName = fields[0];
                    newEntry.LastName = fields[1];
                    newEntry.PhoneNumber = fields[2];

                    _phEntryList.Add(newEntry);
                    // Set before AddEntry so that call only adds the row and does not regenerate
                    // the phonebook for each line.
                    _isWinImport = true;
                    if (!_phEntryCountList.Contains(newEntry))
                    {
                        _phEntryCountList.Add(newEntry);
                    }

                    AddEntry(newEntry, false, false);
                }

                if (hasDuplicates)
                {
                    MessageBox.Show(Language.GetTranslation("phonebook.add.importerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                reader.Close();
                phoneBookListView.EndUpdate();
                isUpdating = false;
                // Saving and regenerating run once for the whole import, after the reader is
                // closed and the list update has ended.
                this.AsyncOp(null, new ParameterizedThreadStart(SavePhoneEntries), Language.GetTranslation("saving"), true, false);
                _isWinImport = false;
            }
            catch (Exception e)
            {
                // Cleans up the reader, the flag and any open BeginUpdate, then rethrows to
                // browseDlg_FileOk.
                if (reader != null)
                {
                    reader.Close();
                }

                _isWinImport = false;
                if (isUpdating)
                {
                    phoneBookListView.EndUpdate();
                }

                throw e;
            }
        }
        #endregion

        #region private void SavePhoneEntries(object args)
        /// <summary>
        /// Saves and generates Phonebook
        /// </summary>
        private void SavePhoneEntries(object args)
        {
            // Saves only the entries from the latest import, then regenerates from the full count
            // list so the phonebook includes them.
            foreach (PhoneBookEntry entry in _phEntryList)
            {
                entry.Save();
            }

            this.UpdateItem(_phEntryCountList);
        }
        #endregion

        #region protected override void EndAsyncUpdate(bool abort)
        /// <summary>
        /// Safely dispose objects if asynch. operation was not successfull
        /// </summary>
        /// <param name="abort">If operation was aborted</param>
        protected override void EndAsyncUpdate(bool abort)
        {
            try
            {
                // Empties the pending import list after an async operation so a later import does
                // not save the same entries again; the abort flag is not consulted.
                if (_phEntryList.Count > 0)
                {
                    _phEntryList.Clear();
                }
            }
            catch {};
        }
        #endregion

        #region public void OnEditButtonClick(object sender, EventArgs e)
        /// <summary>
        /// Redirects to Edit entry window
        /// with already filled parameters
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event occured</param>
        public void OnEditButtonClick(object sender, EventArgs e)
        {
            // Also wired to the list's double-click; only the first selected row is passed to the
            // dialog.
            if (phoneBookListView.SelectedItems.Count == 0)
                return;

            AddPhoneEntry editDialog = new AddPhoneEntry(this, phoneBookListView.SelectedItems[0]);
            editDialog.ShowDialog();
        }
        #endregion
        
        #region public void UpdateItem(List<PhoneBookEntry> countEntries)
        /// <summary>
        /// generates programmable phonebook xml
        /// </summary>
        /// <param name="countEntries">Total number of phonebook entries</param>
        public void UpdateItem(List<PhoneBookEntry> countEntries)
        {           
            // Every change path in this control ends here, passing the whole count list rather
            // than just the changed entries.
            Utilities.GeneratePhonebook(countEntries, true);
        }
        #endregion

        #region public void OnGenerateButtonClick(object sender, EventArgs e)
        /// <summary>
        /// Generates Phonebook items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Event occured</param>
        public void OnGenerateButtonClick (object sender, EventArgs e)
        {
            // Regenerates from the current count list without changing it.
            this.UpdateItem(_phEntryCountList);
        }
        #endregion

        #region public void AddEditedItemtoList(PhoneBookEntry selectedItem, PhoneBookEntry editedEntry)
        /// <summary>
        /// Checks the edited changes and updates it to main if changed.
        /// </summary>
        /// <param name="selectedItem">Selected Phone Book Entry</param>
        /// <param name="editedEntry">Edited Phone Book Entry</param>
        public void AddEditedItemtoList(PhoneBookEntry selectedItem, PhoneBookEntry editedEntry)
        {
            // The entries are compared field by field; if nothing changed, the count list is left
            // as it is but the phonebook is still regenerated.
            bool isDifferent = selectedItem.FirstName != editedEntry.FirstName || selectedItem.LastName != editedEntry.LastName
                || selectedItem.PhoneNumber != editedEntry.PhoneNumber;
            if (isDifferent)
            {
                // The old entry is swapped for the edited one, and the Contains checks stop the
                // edited entry from being added twice.
                if (_phEntryCountList.Contains(selectedItem))
                {
                    _phEntryCountList.Remove(selectedItem);
                }

                if (!_phEntryCountList.Contains(editedEntry))
                {
                    _phEntryCountList.Add(editedEntry);
                }
            }

            this.UpdateItem(_phEntryCountList);
        }
        #endregion

        public void OnFilterButtonClick(object sender, EventArgs e)
        {
            // Acts only for the toggle button; its Pushed state after the click decides whether
            // the filter panel is shown.
            if ((sender as ToolBarButton) == this.showFilterToolButton)
            {
                this.filterPanel.Visible = this.showFilterToolButton.Pushed;
                this.filterTextBox.Focus();

                // Hiding the panel clears the text, which fires TextChanged with an empty string
                // and brings back every hidden row.
                if (!this.showFilterToolButton.Pushed)
                {
                    this.filterTextBox.Text = string.Empty;
                }
                this.Update();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // This path lowercases the text but does not trim it, unlike the TextChanged handler.
            this.CheckEnteredText(this.filterTextBox.Text.ToLower());
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
           this.CheckEnteredText(this.filterTextBox.Text.Trim().ToLower());
        }

        /// <summary>
        /// Shows exactly the rows whose first name, last name or number starts with text; the
        /// caller is expected to pass lowercase text.
        /// </summary>
        public void CheckEnteredText(string text)
        {            
            try
            {
                phoneBookListView.BeginUpdate();
                // Empty text re-adds every row from _filterPhoneList that the view lacks; the
                // return still runs the finally block and its EndUpdate.
                if (text == string.Empty)
                {
                    foreach (ListViewItem item in _filterPhoneList)
                    {
                        if (!phoneBookListView.Items.Contains(item))
                        {
                            phoneBookListView.Items.Add(item);
                        }
                    }

                    return;
                }

                bool matchCriteria;
                foreach (ListViewItem item in _filterPhoneList)
                {
                    // matchCriteria is true when the row fails all three tests. Example: text "jo"
                    // with a row "John", "Smith", "555" gives false, so the row is kept or
                    // re-added.
                    matchCriteria = !item.SubItems[1].Text.ToLower().StartsWith(text) && !item.SubItems[2].Text.ToLower().StartsWith(text) && !item.SubItems[3].Text.ToLower().StartsWith(text);
                    bool containsCriteria = phoneBookListView.Items.Contains(item);

                    // A shown row that fails is removed, and a hidden row that passes is added
                    // back; other rows are left alone.
                    if (containsCriteria)
                    {
                        if (matchCriteria)
                        {
                            phoneBookListView.Items.Remove(item);
                        }
                    }
                    else
                    {
                        if (!matchCriteria)
                        {
                            phoneBookListView.Items.Add(item);
                        }
                    }
                }
            }
            finally
            {
                phoneBookListView.EndUpdate();
            }
        }

        /// <summary>
        /// Comparer class used for sorting
        /// phonebook list entries.
        /// </summary>
        public class PhoneComparer : IComparer
        {
            /// <summary>
            /// Sorts case-insensitively on "first last". Example: "anna Berg" against "Anna adams"
            /// compares "anna berg" with "anna adams", so Anna adams comes first.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                return String.Compare((x as ListViewItem).SubItems[1].Text + " " + (x as ListViewItem).SubItems[2].Text, (y as ListViewItem).SubItems[1].Text + " " + (y as ListViewItem).SubItems[2].Text, true);
            }
        }
    }
}
