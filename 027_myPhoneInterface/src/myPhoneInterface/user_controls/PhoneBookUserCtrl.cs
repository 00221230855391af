/*
 * Shows one extension's personal phone book in a paged list and lets the user add, edit, delete
 * and CSV-import entries. It also writes directory files in several phone formats into the
 * provisioning folder. Loading fills the list from the extension and clears a change flag, and
 * every add, delete or UpdateItem call sets it again, so CheckPhoneBook regenerates the files only
 * after real changes. Generation merges the current tenant's named extensions with the tenant's
 * shared entries, sorts them by full name and streams each contact to one CSV writer and six XML
 * writers through SavePhoneBookEntry. A further per-device XML file, named after the first phone's
 * MAC, also gets the extension's own entries when the device template passes a name check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using myPhoneInterface.Base_Controls;
using System.IO;
using System.Web;
using SOLLAVEX.Configuration;
using System.Xml;
using myPhoneInterface;
using Gizmox.WebGUI.Common.Resources;
using System.Web.UI;
using System.Collections;

namespace myPhoneInterface.user_controls
{
    public class PhoneBookUserCtrl : BaseControl
    {
        private System.ComponentModel.IContainer components;

        private GroupBox phoneBookGroupBox;
        private Panel phoneBookPanel;
        private ListView phoneBookListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader fNameCol;
        private ColumnHeader lNameCol;
        private ColumnHeader phoneCol;
        private ToolBar phonebookToolBar;
        private ToolBarButton addBtn;
        private ToolBarButton editBtn;
        private ToolBarButton deleteBtn;
        private ToolBarButton importBtn;
        private ToolBarButton generateBtn;
        private Panel phBookPanel;
        private Label phBookTitleLabel;
        private PictureBox pictureBox16;
        private Label phoneBookLabel;

        /// <summary>
        /// Change flag read by CheckPhoneBook; set by AddEntry, deletion and UpdateItem, and
        /// cleared after the initial load because that load goes through AddEntry too.
        /// </summary>
        bool _itemsChanged;
        /// <summary>
        /// The extension whose personal entries are listed, created by import and deleted; also the
        /// source of the device used for the per-device directory file.
        /// </summary>
        SOLLAVEX.Configuration.Extension _extension;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header panel above a group box that holds a toolbar docked at the top and the
        /// list filling the rest. Double-clicking the list runs the same handler as the edit
        /// button. The hidden two-pixel first column holds each item's empty main text, so the
        /// visible name and number columns are sub-items 1 to 3, which PhoneComparer and AddEntry
        /// rely on.
        /// </summary>
        private void InitializeComponent()
        {
			this.phoneBookGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.phoneBookPanel = new Gizmox.WebGUI.Forms.Panel();
			this.phoneBookListView = new Gizmox.WebGUI.Forms.ListView();
			this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.fNameCol = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.lNameCol = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.phoneCol = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.phonebookToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.addBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.editBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.deleteBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.importBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.generateBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.phBookPanel = new Gizmox.WebGUI.Forms.Panel();
			this.phBookTitleLabel = new Gizmox.WebGUI.Forms.Label();
			this.pictureBox16 = new Gizmox.WebGUI.Forms.PictureBox();
			this.phoneBookLabel = new Gizmox.WebGUI.Forms.Label();
			this.SuspendLayout();
			// 
			// phoneBookGroupBox
			// 
			this.phoneBookGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right));
			this.phoneBookGroupBox.Controls.Add(this.phoneBookPanel);
			this.phoneBookGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.phoneBookGroupBox.Location = new System.Drawing.Point(3, 81);
			this.phoneBookGroupBox.Name = "phoneBookGroupBox";
			this.phoneBookGroupBox.Size = new System.Drawing.Size(988, 366);
			this.phoneBookGroupBox.TabIndex = 8;
			// 
			// phoneBookPanel
			// 
			this.phoneBookPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.phoneBookPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
			this.phoneBookPanel.Controls.Add(this.phoneBookListView);
			this.phoneBookPanel.Controls.Add(this.phonebookToolBar);
			this.phoneBookPanel.Location = new System.Drawing.Point(15, 20);
			this.phoneBookPanel.Name = "phoneBookPanel";
			this.phoneBookPanel.Size = new System.Drawing.Size(956, 327);
			this.phoneBookPanel.TabIndex = 2;
			// 
			// phoneBookListView
			// 
			this.phoneBookListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.phoneBookListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.fNameCol,
            this.lNameCol,
            this.phoneCol});
			this.phoneBookListView.DataMember = null;
			this.phoneBookListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.phoneBookListView.ItemsPerPage = 20;
			this.phoneBookListView.Location = new System.Drawing.Point(0, 28);
			this.phoneBookListView.Name = "phoneBookListView";
			this.phoneBookListView.Size = new System.Drawing.Size(956, 299);
			this.phoneBookListView.TabIndex = 1;
			this.phoneBookListView.DoubleClick += new System.EventHandler(this.OnEditButtonClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Image = null;
			this.columnHeader1.Text = "";
			this.columnHeader1.TextAlign = Gizmox.WebGUI.Forms.HorizontalAlignment.Center;
			this.columnHeader1.Visible = false;
			this.columnHeader1.Width = 2;
			// 
			// fNameCol
			// 
			this.fNameCol.Image = null;
			this.fNameCol.Text = "phonebook.list.fname";
			this.fNameCol.Width = 220;
			// 
			// lNameCol
			// 
			this.lNameCol.Image = null;
			this.lNameCol.Text = "phonebook.list.lname";
			this.lNameCol.Width = 220;
			// 
			// phoneCol
			// 
			this.phoneCol.Image = null;
			this.phoneCol.Text = "phonebook.list.phone";
			this.phoneCol.Width = 220;
			// 
			// phonebookToolBar
			// 
			this.phonebookToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.phonebookToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.phonebookToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.phonebookToolBar.BorderWidth = 2;
			this.phonebookToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addBtn,
            this.editBtn,
            this.deleteBtn,
            this.importBtn,
            this.generateBtn});
			this.phonebookToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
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
			this.importBtn.Click += new System.EventHandler(this.OnImportButtonClick);
			// 
			// generateBtn
			// 
			this.generateBtn.CustomStyle = "";
			this.generateBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("apply.png");
			this.generateBtn.Name = "generateBtn";
			this.generateBtn.Pushed = true;
			this.generateBtn.Size = 24;
			this.generateBtn.Text = "phonebook.generatebtn";
			this.generateBtn.ToolTipText = "";
			this.generateBtn.Click += new System.EventHandler(this.OnGenerateButtonClick);
			// 
			// phBookPanel
			// 
			this.phBookPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.phBookPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.phBookPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.phBookPanel.Controls.Add(this.phBookTitleLabel);
			this.phBookPanel.Controls.Add(this.pictureBox16);
			this.phBookPanel.Controls.Add(this.phoneBookLabel);
			this.phBookPanel.Location = new System.Drawing.Point(3, 3);
			this.phBookPanel.Name = "phBookPanel";
			this.phBookPanel.Size = new System.Drawing.Size(988, 72);
			this.phBookPanel.TabIndex = 7;
			// 
			// phBookTitleLabel
			// 
			this.phBookTitleLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.phBookTitleLabel.Location = new System.Drawing.Point(28, 29);
			this.phBookTitleLabel.Name = "phBookTitleLabel";
			this.phBookTitleLabel.Size = new System.Drawing.Size(951, 41);
			this.phBookTitleLabel.TabIndex = 0;
			this.phBookTitleLabel.Text = "myphone.phonebook.title";
			// 
			// pictureBox16
			// 
			this.pictureBox16.Image = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle("arrow.gif");
			this.pictureBox16.Location = new System.Drawing.Point(13, 15);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(13, 15);
			this.pictureBox16.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox16.TabIndex = 1;
			// 
			// phoneBookLabel
			// 
			this.phoneBookLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.phoneBookLabel.Location = new System.Drawing.Point(28, 14);
			this.phoneBookLabel.Name = "phoneBookLabel";
			this.phoneBookLabel.Size = new System.Drawing.Size(697, 19);
			this.phoneBookLabel.TabIndex = 0;
			this.phoneBookLabel.Text = "myPhone.phonebook.pagetitle";
			// 
			// PhoneBookUserCtrl
			// 
			this.Controls.Add(this.phBookPanel);
			this.Controls.Add(this.phoneBookGroupBox);
			this.Size = new System.Drawing.Size(994, 461);
			this.Text = "PhoneBookUserCtrl";
			this.ResumeLayout(false);

        }

        /// <summary>
        /// The extension must be non-null, because OnLoad reads its entries straight away and the
        /// import and per-device file steps use it without checks.
        /// </summary>
        public PhoneBookUserCtrl(SOLLAVEX.Configuration.Extension extension)
        {
            InitializeComponent();
            _extension = extension;
        }

        protected override void OnLoad(EventArgs e)
        {
            // InitPhoneBook already clears the flag on success; clearing it here too covers the
            // case where loading failed partway after some AddEntry calls had set it.
            InitPhoneBook();
            _itemsChanged = false;
            base.OnLoad(e);
        }

        /// <summary>
        /// Adds every stored entry without sorting, then installs the comparer and sorts once, so a
        /// load of n entries costs one sort instead of n. Later AddEntry calls with sort set to
        /// true depend on the comparer installed here. Any failure shows an error box and leaves
        /// the rows added so far.
        /// </summary>
        public void InitPhoneBook()
        {
            try
            {
                SOLLAVEX.Configuration.PhoneBookEntry[] items = _extension.GetPhoneBookEntries();
                foreach (SOLLAVEX.Configuration.PhoneBookEntry entry in items)
                {
                    AddEntry(entry, false);
                }
                // PhoneComparer orders by first name and then last name, ignoring case.
                this.phoneBookListView.ListViewItemSorter = new PhoneComparer();
                phoneBookListView.Sort();
                _itemsChanged = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Builds one row whose main text is empty and whose three sub-items are first name, last
        /// name and number. The entry object goes in the Tag, which is where deletion and editing
        /// get it back. Pass sort as false when adding many rows and sort once afterwards.
        /// </summary>
        public void AddEntry(SOLLAVEX.Configuration.PhoneBookEntry entry, bool sort)
        {
            try
            {
                ListViewItem item = new ListViewItem("");
                item.SubItems.Add(entry.FirstName);
                item.SubItems.Add(entry.LastName);
                item.SubItems.Add(entry.PhoneNumber);
                item.Tag = entry;

                phoneBookListView.Items.Add(item);
                if (sort)
                {
                    this.phoneBookListView.Sort();
                }
                _itemsChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void OnAddButtonClick(object sender, EventArgs e)
        {
            // The dialog is given this control and the extension, so it can reach this list's
            // public methods.
            AddPhoneEntry addPhoneEntryDlg = new AddPhoneEntry(this, _extension);
            addPhoneEntryDlg.ShowDialog();
        }

        /// <summary>
        /// Each selected row's entry is deleted from the configuration before its row is removed,
        /// so a failed delete leaves that row and any later ones still listed. The message box
        /// reports the error.
        /// </summary>
        public void OnDeleteButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (phoneBookListView.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in phoneBookListView.SelectedItems)
                    {
                        SOLLAVEX.Configuration.PhoneBookEntry entry = item.Tag as SOLLAVEX.Configuration.PhoneBookEntry;
                        entry.Delete();
                        phoneBookListView.Items.Remove(item);
                        _itemsChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Also the list's double-click handler. With several rows selected, only the first one is
        /// passed to the dialog; with none, nothing happens.
        /// </summary>
        public void OnEditButtonClick(object sender, EventArgs e)
        {
            if (phoneBookListView.SelectedItems.Count == 0)
                return;

            AddPhoneEntry addPhoneEntryDlg = new AddPhoneEntry(this, _extension, (ListViewItem)phoneBookListView.SelectedItems[0]);
            addPhoneEntryDlg.ShowDialog();
        }

        /// <summary>
        /// Lets an edit dialog mark the list as changed without adding or removing a row, so the
        /// next CheckPhoneBook regenerates the files.
        /// </summary>
        public void UpdateItem()
        {
            _itemsChanged = true;
        }

        /// <summary>
        /// Regenerates the directory files only if entries were added, edited or deleted since the last
        /// load.
        /// </summary>
        public void CheckPhoneBook()
        {
            if (_itemsChanged)
            {
                OnGenerateButtonClick(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds all shared directory files from scratch, then the per-device file. With no
        /// tenants it returns before any file is opened. Each XML writer gets its header and root
        /// elements first, then one block per contact, and then the closing tags. Any exception
        /// shows a message box, and the files may then be left partly written.
        /// </summary>
        public void OnGenerateButtonClick(object sender, EventArgs e)
        {
            try
            {
                Tenant[] tenants = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants();
                if (tenants.Length == 0)
                    return;

                // Utilities.CurrentTenant is used as an index into the tenant array, so it must be
                // below tenants.Length.
                Tenant selectedTenant = tenants[Utilities.CurrentTenant];
                System.Text.Encoding enc = new System.Text.UTF8Encoding();
                string provisioningPath = System.IO.Path.Combine(Utilities.AppDataPath, Utilities.ProvisioningPath);

                StreamWriter astraStream = new StreamWriter(System.IO.Path.Combine(provisioningPath, "aastra_phonebook.csv"));
                Dictionary<string, XmlTextWriter> streamDict = new Dictionary<string, XmlTextWriter>();
                streamDict["grandStreamXml"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "gs_phonebook.xml"), enc);
                streamDict["snomXml"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "snom_phonebook.xml"), enc);
                // The file names are fixed, so each run overwrites the previous output.
                streamDict["polycomXml"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "000000000000-directory.xml"), enc);
                streamDict["yealinkXml"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "yealink_phonebook.xml"), enc);
                streamDict["ciscoXml"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "cisco_phonebook.xml"), enc);
                streamDict["sollavexPhone"] = new XmlTextWriter(System.IO.Path.Combine(provisioningPath, "BRIVOLIAPhone-directory.xml"), enc);

                // This writer opens two nested elements, directory and item_list. The extra
                // WriteEndElement after the entry loop closes item_list before the shared loop
                // closes the root.
                streamDict["polycomXml"].Formatting = Formatting.Indented;
                streamDict["polycomXml"].WriteStartDocument();
                streamDict["polycomXml"].WriteComment("$RCSfile: 000000000000-directory~.xml,v $  $Revision: 1.3 $ ");
                streamDict["polycomXml"].WriteStartElement("directory");
                streamDict["polycomXml"].WriteStartElement("item_list");

                streamDict["grandStreamXml"].Formatting = Formatting.Indented;
                streamDict["grandStreamXml"].WriteStartDocument();
                streamDict["grandStreamXml"].WriteStartElement("AddressBook");

                streamDict["snomXml"].Formatting = Formatting.Indented;
                streamDict["snomXml"].WriteStartDocument();
                streamDict["snomXml"].WriteStartElement("tbook");

                streamDict["yealinkXml"].Formatting = Formatting.Indented;
                streamDict["yealinkXml"].WriteStartDocument();
                // This root element takes an attribute and Title and Prompt children before any
                // entries, and they must be written before the first DirectoryEntry.
                streamDict["yealinkXml"].WriteStartElement("XXXIPPhoneDirectory");
                streamDict["yealinkXml"].WriteAttributeString("clearlight", "true");
                streamDict["yealinkXml"].WriteElementString("Title", "Phonelist");
                streamDict["yealinkXml"].WriteElementString("Prompt", "Prompt");

                streamDict["ciscoXml"].Formatting = Formatting.Indented;
                streamDict["ciscoXml"].WriteStartDocument();
                streamDict["ciscoXml"].WriteStartElement("CiscoIPPhoneDirectory");

                streamDict["sollavexPhone"].Formatting = Formatting.Indented;
                streamDict["sollavexPhone"].WriteStartDocument();
                streamDict["sollavexPhone"].WriteStartElement("tbook");

                SOLLAVEX.Configuration.Extension[] exts = selectedTenant.GetExtensions();
                int i = 0;
                List<PhoneBookObj> phoneBookList = new List<PhoneBookObj>();
                // Extensions whose first and last names are both blank after trimming are left
                // out, so unnamed extensions never reach the directories; an extension with only
                // one name part is kept.
                foreach (SOLLAVEX.Configuration.Extension ext in exts)
                {
                    if (ext.FirstName.Trim() == String.Empty && ext.LastName.Trim() == string.Empty)
                    {
                        continue;
                    }
                    phoneBookList.Add(new PhoneBookObj(ext.FirstName, ext.LastName, ext.Number, ext.EmailAddress));
                }

                SOLLAVEX.Configuration.PhoneBookEntry[] entries = selectedTenant.GetPhoneBookEntries();
                foreach (SOLLAVEX.Configuration.PhoneBookEntry entry in entries)
                {
                    // Tenant entries have no e-mail address, so the BRIVOLIAPhone eMail element is
                    // empty for them.
                    phoneBookList.Add(new PhoneBookObj(entry.FirstName, entry.LastName, entry.PhoneNumber.Trim(), String.Empty));
                }

                // Sorting by trimmed full name gives every format the same order. The 1-based
                // counter passed as ++i becomes each entry's speed-dial number, so three contacts
                // get 1, 2 and 3 in sorted order.
                phoneBookList.Sort(ComparePhoneObj);
                foreach (PhoneBookObj phoneBookObj in phoneBookList)
                {
                    SavePhoneBookEntry(streamDict, astraStream, phoneBookObj, ++i);
                }

                streamDict["polycomXml"].WriteEndElement();
                // Closes each writer's remaining open root element, then closes the writer, which
                // writes its output to the file.
                foreach (KeyValuePair<String, XmlTextWriter> textWriterObj in streamDict)
                {
                    textWriterObj.Value.WriteEndElement();
                    textWriterObj.Value.Close();
                }
                astraStream.Flush();
                astraStream.Close();

                // The already sorted list is passed on, and the per-device step may clear or
                // extend it.
                SavePersPhoneBook(provisioningPath, phoneBookList, enc);
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred in generate phone book ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Orders contacts by their trimmed full names using the default culture-sensitive,
        /// case-sensitive string comparison.
        /// </summary>
        private static int ComparePhoneObj<PhoneBookObj>(PhoneBookObj x, PhoneBookObj y)
        {
            return string.Compare((x as myPhoneInterface.PhoneBookObj).FullName.Trim(), (y as myPhoneInterface.PhoneBookObj).FullName.Trim());
        }

        /// <summary>
        /// Writes a per-device directory for the extension's first phone only. The file is named
        /// from that device's MAC, and the step runs only when the template filename passes the
        /// case-insensitive name check. It runs when the extension has personal entries or when the
        /// file already exists, so an old file is rewritten or removed even after all personal
        /// entries are gone.
        /// </summary>
        public void SavePersPhoneBook(string provisioningPath, List<PhoneBookObj> phoneBookList, System.Text.Encoding enc)
        {
            // Refresh reloads the extension before its devices and entries are read.
            _extension.Refresh();
            if (_extension.PhoneDevices.Length > 0 && _extension.PhoneDevices[0].TemplateFilename.ToLower().Contains("polycom")) //for polycom use extended phonebook feature
            {
                string filePath = System.IO.Path.Combine(provisioningPath, String.Format("{0}-directory.xml", _extension.PhoneDevices[0].MAC));
                SOLLAVEX.Configuration.PhoneBookEntry[] personalEntries = _extension.GetPhoneBookEntries();
                if (personalEntries.Length > 0 || File.Exists(filePath))
                {
                    SOLLAVEX.Configuration.Parameter showPersPhoneBookParam = PhoneSystem.Root.GetParameterByName("PERS_PHBK_ONLY");
                    // When the PERS_PHBK_ONLY parameter is "1", the shared contacts are dropped
                    // from the caller's list, so only personal entries remain; a missing parameter
                    // keeps them.
                    if (showPersPhoneBookParam != null && showPersPhoneBookParam.Value.Equals("1"))
                    {
                        phoneBookList.Clear();
                    }
                    foreach (SOLLAVEX.Configuration.PhoneBookEntry personalEntry in personalEntries)
                    {
                        phoneBookList.Add(new PhoneBookObj(personalEntry.FirstName, personalEntry.LastName, personalEntry.PhoneNumber.Trim(), String.Empty));
                    }
                    // Personal entries are merged and the combined list is sorted again, so the
                    // speed-dial numbers follow the combined order, not the shared file's numbers.
                    phoneBookList.Sort(ComparePhoneObj);
                    XmlTextWriter xmlPersTextWriter = new XmlTextWriter(filePath, enc);
                    xmlPersTextWriter.Formatting = Formatting.Indented;
                    xmlPersTextWriter.WriteStartDocument();
                    xmlPersTextWriter.WriteComment("$RCSfile: 000000000000-directory~.xml,v $  $Revision: 1.3 $ ");
                    xmlPersTextWriter.WriteStartElement("directory");
                    xmlPersTextWriter.WriteStartElement("item_list");
                    int counter = 0;
                    foreach (PhoneBookObj phoneBookObj in phoneBookList)
                    {
                        counter++;
                        xmlPersTextWriter.WriteStartElement("item");
                        xmlPersTextWriter.WriteElementString("ln", phoneBookObj.LName);
                        xmlPersTextWriter.WriteElementString("fn", phoneBookObj.FName);
                        xmlPersTextWriter.WriteElementString("ct", phoneBookObj.PhoneNo);
                        xmlPersTextWriter.WriteElementString("sd", counter.ToString());
                        xmlPersTextWriter.WriteElementString("rt", "3");
                        xmlPersTextWriter.WriteElementString("dc", null);
                        xmlPersTextWriter.WriteElementString("ad", "0");
                        xmlPersTextWriter.WriteElementString("ar", "0");
                        xmlPersTextWriter.WriteElementString("bw", "1");
                        xmlPersTextWriter.WriteElementString("bb", "0");
                        xmlPersTextWriter.WriteEndElement();
                    }
                    xmlPersTextWriter.WriteEndElement();
                    xmlPersTextWriter.WriteEndElement();
                    xmlPersTextWriter.Close();
                    // An empty result means no shared contacts were kept and there were no
                    // personal ones. For example, with the parameter set to "1", no personal
                    // entries and an existing file, an empty directory is written and then
                    // deleted. Deletion errors are ignored.
                    try
                    {

                        if (phoneBookList.Count == 0)
                        {
                            File.Delete(filePath);
                        }
                    }
                    catch
                    { }
                }
            }
        }

        public void OnImportButtonClick(object sender, EventArgs e)
        {

            // The FileOk handler does the work; with Multiselect off, only Files[0] matters.
            OpenFileDialog browseDlg = new OpenFileDialog();
            browseDlg.Multiselect = false;
            browseDlg.MaxFileSize = Utilities.MaxFileSize;
            browseDlg.Title = Language.GetTranslation("Choose a file");
            browseDlg.FileOk += new CancelEventHandler(this.browseDlg_FileOk);
            browseDlg.ShowDialog();
        }

        /// <summary>
        /// Empty uploads are ignored without a message. The extension test is an exact,
        /// case-sensitive ".csv", so a name ending in ".CSV" is rejected. An accepted upload is
        /// saved to the temp folder under its own file name and imported from there, and errors
        /// from the import are shown here.
        /// </summary>
        private void browseDlg_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog dlgCtrl = (OpenFileDialog)sender;
            if (dlgCtrl.Files.Count > 0)
            {
                HttpPostedFileHandle f = (HttpPostedFileHandle)dlgCtrl.Files[0];
                if (f.ContentLength > 0)
                {
                    try
                    {
                        string fileName = System.IO.Path.GetFileName(f.PostedFileName);
                        if (!System.IO.Path.GetExtension(fileName).Equals(".csv"))
                        {
                            MessageBox.Show(Language.GetTranslation("phonebook.import.err"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                        f.SaveAs(file);
                        AddItems(file);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one contact per line as first name, last name, number and an optional owner
        /// number, split on commas with no quoting. A line needs three fields, a first or last
        /// name, and a number. A fourth field, if present, must be empty or equal to this
        /// extension's number. For example, "A,B,100" is imported, while "A,B,100,201" is imported
        /// only for extension 201. Each entry is saved as soon as it is read and added to the list
        /// without sorting.
        /// </summary>
        public void AddItems(string filePath)
        {
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(filePath);
                string input;
                string[] lineDetailsArr;

                SOLLAVEX.Configuration.Tenant[] tenants = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants();
                SOLLAVEX.Configuration.Tenant selectedTenant = tenants[Utilities.CurrentTenant];
                SOLLAVEX.Configuration.Extension[] exts = selectedTenant.GetExtensions();
                
                SOLLAVEX.Configuration.PhoneBookEntry entry;

                char[] delimiterChars = { ',' };

                while ((input = sr.ReadLine()) != null)
                {
                    lineDetailsArr = input.Split(delimiterChars);
 
                    if (lineDetailsArr.Length >= 3)
                    {
                        lineDetailsArr[0] = lineDetailsArr[0].Trim();
                        lineDetailsArr[1] = lineDetailsArr[1].Trim();
                        lineDetailsArr[2] = lineDetailsArr[2].Trim();

                        if ((lineDetailsArr[0] != String.Empty || lineDetailsArr[1] != String.Empty) && lineDetailsArr[2] != String.Empty)
                        {
                            if (lineDetailsArr.Length < 4 || lineDetailsArr[3] == String.Empty || lineDetailsArr[3].Trim().Equals(_extension.Number))
                            {
                                entry = _extension.CreatePhoneBookEntry();

                                entry.FirstName = lineDetailsArr[0];
                                entry.LastName = lineDetailsArr[1];
                                entry.PhoneNumber = lineDetailsArr[2];
                                entry.Save();
                                AddEntry(entry, false);
                            }
                        }
                    }
                }
                sr.Close();

            }
            catch (Exception e)
            {
                // Closes the reader and passes the exception to the caller. Entries saved before
                // the failing line stay saved and listed.
                if (sr != null)
                {
                    sr.Close();
                }
                throw e;
            }
        }

        /// <summary>
        /// Writes one contact to every writer. streamDict must hold all six keys, with their root
        /// elements already open, and count is the 1-based speed-dial number. The CSV line is the
        /// first and last name joined by a space, a comma, then the number, so first name "A", last
        /// name "B" and number "100" give "A B,100".
        /// </summary>
        public static void SavePhoneBookEntry(Dictionary<string, XmlTextWriter> streamDict, StreamWriter astraStream, PhoneBookObj phObj, int count)
        {
            astraStream.WriteLine(phObj.FName + " " + phObj.LName + "," + phObj.PhoneNo);

            streamDict["grandStreamXml"].WriteStartElement("Contact");
            streamDict["grandStreamXml"].WriteElementString("LastName", phObj.LName);
            streamDict["grandStreamXml"].WriteElementString("FirstName", phObj.FName);
            streamDict["grandStreamXml"].WriteStartElement("Phone");
            streamDict["grandStreamXml"].WriteElementString("phonenumber", phObj.PhoneNo);
            streamDict["grandStreamXml"].WriteElementString("accountindex", "0");
            streamDict["grandStreamXml"].WriteEndElement();
            streamDict["grandStreamXml"].WriteEndElement();

            streamDict["snomXml"].WriteStartElement("item");
            streamDict["snomXml"].WriteAttributeString("context", "active");
            streamDict["snomXml"].WriteAttributeString("type", "colleagues");
            // The name is the last name, a space, then the first name only when both are present.
            // Otherwise the two are joined with no separator, so last name "B" with an empty first
            // name gives "B".
            if (phObj.LName != string.Empty && phObj.FName != string.Empty)
            {
                streamDict["snomXml"].WriteElementString("name", phObj.LName + " " + phObj.FName);
            }
            else
            {
                streamDict["snomXml"].WriteElementString("name", phObj.LName + phObj.FName);
            }
            streamDict["snomXml"].WriteElementString("number", phObj.PhoneNo);
            streamDict["snomXml"].WriteStartElement("search");
            streamDict["snomXml"].WriteEndElement();
            streamDict["snomXml"].WriteEndElement();

            streamDict["polycomXml"].WriteStartElement("item");
            streamDict["polycomXml"].WriteElementString("ln", phObj.LName);
            streamDict["polycomXml"].WriteElementString("fn", phObj.FName);
            streamDict["polycomXml"].WriteElementString("ct", phObj.PhoneNo);
            streamDict["polycomXml"].WriteElementString("sd", count.ToString());
            streamDict["polycomXml"].WriteElementString("rt", "3");
            streamDict["polycomXml"].WriteElementString("dc", null);
            streamDict["polycomXml"].WriteElementString("ad", "0");
            streamDict["polycomXml"].WriteElementString("ar", "0");
            streamDict["polycomXml"].WriteElementString("bw", "1");
            streamDict["polycomXml"].WriteElementString("bb", "0");
            streamDict["polycomXml"].WriteEndElement();

            // Two writers open DirectoryEntry together and share the name choice below, then each
            // closes its own element after its Telephone.
            streamDict["ciscoXml"].WriteStartElement("DirectoryEntry");
            streamDict["yealinkXml"].WriteStartElement("DirectoryEntry");
            if (phObj.LName != string.Empty && phObj.FName != string.Empty)
            {
                streamDict["yealinkXml"].WriteElementString("Name", phObj.LName + " " + phObj.FName);
                streamDict["ciscoXml"].WriteElementString("Name", phObj.LName + " " + phObj.FName);
            }
            else
            {
                streamDict["yealinkXml"].WriteElementString("Name", phObj.LName + phObj.FName);
                streamDict["ciscoXml"].WriteElementString("Name", phObj.LName + phObj.FName);
            }
            streamDict["yealinkXml"].WriteElementString("Telephone", phObj.PhoneNo);
            streamDict["yealinkXml"].WriteEndElement();

            streamDict["ciscoXml"].WriteElementString("Telephone", phObj.PhoneNo);
            streamDict["ciscoXml"].WriteEndElement();

            streamDict["sollavexPhone"].WriteStartElement("contact");
            streamDict["sollavexPhone"].WriteElementString("Number", phObj.PhoneNo);
            streamDict["sollavexPhone"].WriteElementString("DisplayName", phObj.FullName);
            streamDict["sollavexPhone"].WriteElementString("FirstName", phObj.FName);
            streamDict["sollavexPhone"].WriteElementString("LastName", phObj.LName);
            // Email is empty for shared tenant entries, because the caller builds their objects
            // with String.Empty.
            streamDict["sollavexPhone"].WriteElementString("eMail", phObj.Email);
            streamDict["sollavexPhone"].WriteElementString("PictureURL", String.Empty);
            streamDict["sollavexPhone"].WriteEndElement();
        }

        /// <summary>
        /// Compares list rows by first name, a space and last name, ignoring case, so "ann lee" and
        /// "Ann Lee" sort as equal. Rows must have at least three sub-items, as AddEntry builds
        /// them.
        /// </summary>
        public class PhoneComparer : System.Collections.IComparer
        {
            int System.Collections.IComparer.Compare(object x, object y)
            {
                return string.Compare((((ListViewItem)x).SubItems[1].Text + " " + ((ListViewItem)x).SubItems[2].Text), (((ListViewItem)y).SubItems[1].Text + " " + ((ListViewItem)y).SubItems[2].Text), true);
            }
        }


    }
}
