/*
 * Edits blacklist entries, which are stored as tenant properties of the first tenant under
 * PhoneSystem.Root. Each entry appears as a list row whose Tag holds its TenantProperty, or null
 * if the row has not been saved yet. Adding, editing, deleting and CSV import change only the
 * list, and deleted properties wait in _delItems. OnApplyButtonClick deletes the queued
 * properties, creates or updates properties for changed rows, and saves the notification parameter
 * if anything was written. HasChanges lets the host stop navigation and offer to apply pending
 * changes before it switches to the next control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;
using Microsoft.Win32;
using Control = System.Windows.Forms.Control;

namespace WebGuiInterface
{
	public class BlackList : BaseControl
	{
		private OpenFileDialog _browseDlg;
		/// <summary>
		/// Properties of rows removed from the list, kept until Apply deletes them from the store;
		/// rows that were never saved have no property and are not queued.
		/// </summary>
		private List<TenantProperty> _delItems; 
		/// <summary>
		/// Set after the leave prompt has been answered, so HasChanges stops prompting for this
		/// control instance.
		/// </summary>
		private bool _ignoreChnages;
		/// <summary>
		/// Control that HasChanges remembers so SaveChanges can show it once the prompt closes.
		/// </summary>
		private Control _nextControl;

		private Parameter _notifPrm;
		/// <summary>
		/// Prefix that marks a tenant property as a blacklist entry: OnLoad loads only properties
		/// starting with it, and new names are this prefix plus a four-digit number.
		/// </summary>
		private static string BlackListName = "BLACKLIST_";
		private static string NotifPrmName = "BLACKLISTCHANGED";
		/// <summary>
		/// True once the list holds edits not yet written; it decides whether ApplyBtn is enabled.
		/// </summary>
		private bool _dirtyState;
		/// <summary>
		/// Maximum trimmed length of each CSV field during import.
		/// </summary>
		private int strLimit = 150;
		/// <summary>
		/// Row cap used by OnAddButtonClick and by import.
		/// </summary>
		private int listMaxEntries = 100;

		private IContainer components;
		private ToolBar phonebookToolBar;
		private ToolBarButton addBtn;
		private ToolBarButton editBtn;
		private ToolBarButton deleteBtn;
		private ListView blackListListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader entriesColumn;
		private ColumnHeader descriptionColumnHeader;
		private ToolBarButton importBtn;
		private ToolBarButton ApplyBtn;

		public BlackList()
        {
            InitializeComponent();
			_delItems = new List<TenantProperty>();
        }

        protected override void OnLoad(EventArgs e)
        {
			try
			{
				PhoneSystem phSys = PhoneSystem.Root;
				Tenant tenant = phSys.GetTenants()[0];
				TenantProperty[] tenantProperties = tenant.GetProperties();
				ListViewItem item;
				foreach (TenantProperty prop in tenantProperties)
				{
					if (prop.Name.StartsWith(BlackListName))
					{
						// The first column is a hidden 2-pixel column, so the entry value is
						// always SubItems[1] and the description SubItems[2]; every index in this
						// class depends on that.
						item = new ListViewItem("");
						item.SubItems.Add(prop.Value);
						item.SubItems.Add(prop.Description);
						blackListListView.Items.Add(item);
						// A Tag holding the loaded property marks the row as persisted; later
						// comparisons of Tag with the row text detect edits.
						item.Tag = prop;
					}
				}

				//Create parameter for notification
				_notifPrm = phSys.GetParameterByName(NotifPrmName);
				// A newly created parameter is not saved here; it is first saved by Apply, after a
				// property change.
				if (_notifPrm == null)
				{
					_notifPrm = phSys.CreateParameter();
					_notifPrm.Name = NotifPrmName;
					_notifPrm.Description = "Dummy parameter used to notify the PBX about the changes in black list";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

            base.OnLoad(e);
        }

		public bool AddItem(string blkStr, string description)
		{
			ListViewItem item = new ListViewItem("");

			// The new item is not yet in the list, so CheckData compares it against every existing
			// row.
			if (!CheckData(blackListListView, blkStr, item))
				return false;

			try
			{
				item.SubItems.Add(blkStr);
				item.SubItems.Add(description);
				blackListListView.Items.Add(item);
				_dirtyState = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if (_dirtyState)
				ApplyBtn.Enabled = true;

			return true;
		}

		public bool EditItem(ListViewItem item, string blkStr, string description)
		{
			// Passing the edited item lets it keep its own unchanged value without being reported
			// as its own duplicate.
			if (!CheckData(blackListListView, blkStr, item))
				return false;

			try
			{
				item.SubItems[1].Text = blkStr;
				item.SubItems[2].Text = description;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Unlike AddItem, Apply is enabled only when a selected row now differs from its
			// stored property.
			if (EnableSaving())
				ApplyBtn.Enabled = true;

			return true;
		}

		private bool CheckData(ListView lst, string str, ListViewItem selItem)
		{
			// Blank or whitespace-only entries are rejected; the duplicate test below compares the
			// untrimmed text exactly, so "123" and " 123" count as different.
			if (str.Trim() == string.Empty)
			{
				MessageBox.Show(Language.GetTranslation("editext.blacklst.emptyblkerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			foreach (ListViewItem item in lst.Items)
			{
				if (item != selItem && item.SubItems[1].Text == str)
				{
					MessageBox.Show(Language.GetTranslation("editext.blacklst.warn"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			return true;
		}

		private bool EnableSaving()
		{
			// Only selected rows are checked, and finding a difference also sets _dirtyState as a
			// side effect.
			foreach (ListViewItem item in blackListListView.SelectedItems)
			{
				if (item.Tag == null || (item.Tag as TenantProperty).Value != item.SubItems[1].Text || 
					(item.Tag as TenantProperty).Description != item.SubItems[2].Text)
				{
					_dirtyState = true;
					return true;	
				}
			}

			return false;
		}

		private void SaveTenantProperty(string value, string descr, ListViewItem item, ref string sugName)
		{
			TenantProperty prop = item.Tag as TenantProperty;
			// A null Tag means the row was never stored, so a new property is created with a free
			// name.
			if (prop == null)
			{
				PhoneSystem phSys = PhoneSystem.Root;
				Tenant tenant = phSys.GetTenants()[0];
				TenantProperty[] tenantProperties = tenant.GetProperties();
				prop = tenant.CreateProperty();
				prop.Type = PropertyType.idpLong;
				// The existing names are read before each creation. Example: with BLACKLIST_0001
				// and BLACKLIST_0002 present and sugName "BLACKLIST_0001", the result is
				// "BLACKLIST_0003", which is handed back through sugName.
				prop.Name = GetNextAvBlackListNo(sugName, 1, tenantProperties);
				sugName = prop.Name;
			}
			
			// Nothing is written when value and description already match the property.
			if (prop.Value != value || prop.Description != descr)
			{
				prop.Value = value;
				prop.Description = descr;
				prop.Save();
				item.Tag = prop;
			}
		}

		/// <summary>
		/// Returns blackLstName if no property has that name; otherwise it moves to BLACKLIST_ plus
		/// index+1 padded to four digits and checks again. The numbering restarts from the passed
		/// index, not from the number in the suggested name.
		/// </summary>
		private string GetNextAvBlackListNo(string blackLstName, int index, TenantProperty[] propArr)
		{
			foreach (TenantProperty tenantProp in propArr)
			{
				if (tenantProp.Name.Equals(blackLstName))
				{
					index++;
					blackLstName = String.Format("{0}{1}", BlackListName, index.ToString().PadLeft(4, '0'));
					return GetNextAvBlackListNo(blackLstName, index, propArr);
				}
			}

			return blackLstName;
		}

		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			try
			{
				bool saved = false;
				// Queued deletions run first, and any deletion counts as a change that must be
				// signalled.
				foreach (TenantProperty prop in _delItems)
				{
					prop.Delete();
					if (!saved)
						saved = true;
				}
				_delItems.Clear();

				// Starting suggestion for new names; it advances after each written row so
				// consecutive new rows do not ask for the same name.
				string sugName = "BLACKLIST_0001";
				foreach (ListViewItem item in blackListListView.Items)
				{
					if (item.Tag == null || (item.Tag as TenantProperty).Value != item.SubItems[1].Text ||
						(item.Tag as TenantProperty).Description != item.SubItems[2].Text)
					{
						SaveTenantProperty(item.SubItems[1].Text, item.SubItems[2].Text, item, ref sugName);
						// Parses the number after the prefix and adds one, e.g. "BLACKLIST_0003"
						// gives "3", then 4, then "BLACKLIST_0004".
						sugName = String.Format("BLACKLIST_{0}", (Utilities.StringToInt(sugName.Replace("BLACKLIST_", "").TrimStart('0')) + 1).ToString().PadLeft(4, '0'));
						if (!saved)
							saved = true;
					}
				}

				if (saved)
				{
					// Saving the dummy parameter is the signal that the blacklist changed; it
					// happens only if something was deleted or written.
					_notifPrm.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// After a successful save the selected rows match their properties, so the dirty flag
			// and ApplyBtn are reset.
			if (!EnableSaving() || !_dirtyState)
			{
				_dirtyState = false;
				ApplyBtn.Enabled = false;
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			// Checked before the dialog opens, so at the cap no add dialog appears.
			if (blackListListView.Items.Count >= listMaxEntries)
			{
				MessageBox.Show(Language.GetTranslation("editext.blacklst.maxentries"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			AddBlacklistEntry addDlg = new AddBlacklistEntry(this, null);
			addDlg.ShowDialog();
		}

		private void OnEditButtonClick(object sender, EventArgs e)
		{
			if (blackListListView.SelectedItems.Count == 0)
				return;
			AddBlacklistEntry addDlg = new AddBlacklistEntry(this, blackListListView.SelectedItem);
			addDlg.ShowDialog();
		}

		private void OnImportButtonClick(object sender, EventArgs e)
		{
			// Each import uses a new dialog, and the previous one is disposed first.
			if (_browseDlg != null)
			{
				_browseDlg.Dispose();
			}
			_browseDlg = new OpenFileDialog();
			_browseDlg.Multiselect = false;
			_browseDlg.MaxFileSize = Utilities.MaxFileSize;
			_browseDlg.Title = Language.GetTranslation("Choose a file");
			_browseDlg.FileOk += new CancelEventHandler(_browseDlg_FileOk);
			_browseDlg.ShowDialog();
		}

		private void OnDeleteButtonClick(object sender, EventArgs e)
		{
			try
			{
				// The index is taken before removal so the selection can move to the row that
				// slides into its place.
				int idx = blackListListView.SelectedIndex;
				if (blackListListView.SelectedItems.Count > 0)
				{
					foreach (ListViewItem item in blackListListView.SelectedItems)
					{
						// Only rows that were already stored need a delete on Apply; unsaved rows
						// simply disappear.
						if (item.Tag != null)
						{
							_delItems.Add(item.Tag as TenantProperty);
						}
						blackListListView.Items.Remove(item);
					}
				}

				// Example: deleting row 2 of 5 reselects index 2, the former row 3; deleting the
				// last of 5 selects the new last, index 3.
				if (idx < blackListListView.Items.Count)
				{
					blackListListView.SelectedIndex = idx;
				}
				else if (blackListListView.Items.Count > 0 && idx >= blackListListView.Items.Count)
				{
					blackListListView.SelectedIndex = blackListListView.Items.Count - 1;
				}

				_dirtyState = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if (_dirtyState)
				ApplyBtn.Enabled = true;
		}

		private void _browseDlg_FileOk(object sender, CancelEventArgs e)
		{
			OpenFileDialog dlg = (OpenFileDialog)sender;
			if (dlg.Files.Count > 0)
			{
				Gizmox.WebGUI.Common.Resources.HttpPostedFileHandle file = dlg.Files[0];
				if (file.ContentLength > 0)
				{
					try
					{
						string fileName = Path.GetFileName(file.PostedFileName);
						// The extension test is case-sensitive, so "list.CSV" is rejected.
						if (!Path.GetExtension(fileName).Equals(".csv"))
						{
							MessageBox.Show(Language.GetTranslation("editext.blacklst.importerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}

						// The upload is written to the temp folder under its posted file name and
						// read from there.
						string path = Path.Combine(Path.GetTempPath(), fileName);
						file.SaveAs(path);
						AddItems(path);
					}
					catch (Exception ex)
					{
						MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void AddItems(string filePath)
		{
			StreamReader sr = null;
			try
			{
				PhoneSystem phSys = PhoneSystem.Root;
				Tenant tenant = phSys.GetTenants()[0];
				TenantProperty[] tenantProperties = tenant.GetProperties();

				sr = new StreamReader(filePath);

				string line;
				char[] delimChar = { ',' };
				string[] fields;
				Dictionary<string, string> lstExisting = new Dictionary<string, string>();
				List<string> lstWrongFormat = new List<string>();
				List<string> lstDuplicates = new List<string>();
				// Existing values seed the duplicate check; imported values are added to the same
				// set as rows are added.
				foreach (ListViewItem item in blackListListView.Items)
				{
					lstExisting[item.SubItems[1].Text] = item.SubItems[1].Text;
				}

				int lineCount = 0;
				blackListListView.BeginUpdate();
				while ((line = sr.ReadLine()) != null)
				{
					lineCount++;

					// The line is split on the first comma only, e.g. "123,Spam, sales" gives
					// "123" and "Spam, sales"; a line without a comma has no description.
					fields = line.Split(delimChar, 2);
					if (fields.Length < 1 || fields[0].Trim() == string.Empty)
					{
						lstWrongFormat.Add(lineCount.ToString());
						continue;
					}

					// Duplicates are checked against the trimmed value, but rows store the field
					// as read, untrimmed.
					if (lstExisting.ContainsKey(fields[0].Trim()))
					{
						lstDuplicates.Add(lineCount.ToString());
						continue;
					}

					// Lines whose trimmed value or description is longer than strLimit are
					// reported as wrong format with their 1-based line number.
					if (fields[0].Trim().Length > strLimit || (fields.Length > 1 && fields[1].Trim().Length > strLimit))
					{
						lstWrongFormat.Add(lineCount.ToString());
						continue;
					}

					ListViewItem item = new ListViewItem("");
					item.SubItems.Add(fields[0]);
					item.SubItems.Add(fields.Length > 1 ? fields[1] : string.Empty);
					blackListListView.Items.Add(item);
					_dirtyState = true;
					lstExisting[item.SubItems[1].Text] = item.SubItems[1].Text;
					// The limit test follows the add, so reading stops at the first row that takes
					// the count past listMaxEntries, and that row stays in the list.
					if (blackListListView.Items.Count > listMaxEntries)
					{
						MessageBox.Show(Language.GetTranslation("editext.blacklst.maxentries"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
					}
				}

				sr.Close();
				blackListListView.EndUpdate();

				// When both lists have entries, they are combined into one message with the
				// duplicates on a second line.
				if (lstWrongFormat.Count > 0)
				{
					string mess = Language.GetTranslation("editext.blacklst.importentryerr") + " " + string.Join(", ", lstWrongFormat.ToArray());
					if (lstDuplicates.Count > 0)
						mess = string.Format("{0}\r\n{1}:{2}", mess, Language.GetTranslation("editext.blacklst.importduplicate"), string.Join(", ", lstDuplicates.ToArray()));
					MessageBox.Show(mess, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else if (lstDuplicates.Count > 0)
					MessageBox.Show(Language.GetTranslation("editext.blacklst.importduplicate") + " " + string.Join(", ", lstDuplicates.ToArray()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				// The reader is closed and the exception is rethrown to _browseDlg_FileOk, which
				// shows it.
				if (sr != null)
				{
					sr.Close();
				}
				throw ex;
			}

			if (_dirtyState)
				ApplyBtn.Enabled = true;
		}

		public override bool HasChanges(System.Windows.Forms.Control nextReqControl)
		{
			// Returning true tells the caller to wait: navigation continues in SaveChanges once
			// the Yes/No box closes.
			if (!_ignoreChnages && HasNewChanges())
			{
				_nextControl = nextReqControl;

				MessageBox.Show(Language.GetTranslation("editext.blacklst.saveerr"), Language.GetTranslation("mainform.gensuppwarn.title"), Gizmox.WebGUI.Forms.MessageBoxButtons.YesNo, Gizmox.WebGUI.Forms.MessageBoxIcon.Question, new EventHandler(SaveChanges));
				return true;
			}

			return false;
		}

		private void SaveChanges(object sender, EventArgs e)
		{
			try
			{
				// The sender is the message box form; only Yes applies changes, and No drops them
				// when the control switches.
				if (sender != null && (sender as Form).DialogResult == DialogResult.Yes)
				{
					OnApplyButtonClick(null, EventArgs.Empty);
				}

				// Set before switching so that later HasChanges calls on this control do not
				// prompt again.
				_ignoreChnages = true;
				Utilities.ControlToPanel(Parent as Panel, _nextControl);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool HasNewChanges()
		{
			// Unlike EnableSaving, this checks every row and also counts pending deletions.
			if (_delItems.Count > 0)
				return true;

			foreach (ListViewItem item in blackListListView.Items)
			{
				if (item.Tag == null || (item.Tag as TenantProperty).Value != item.SubItems[1].Text ||
					(item.Tag as TenantProperty).Description != item.SubItems[2].Text)
				{
					return true;
				}
			}

			return false;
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
			IconResourceHandle applyIcon = new IconResourceHandle();
			IconResourceHandle addIcon = new IconResourceHandle();
			IconResourceHandle editIcon = new IconResourceHandle();
			IconResourceHandle importIcon = new IconResourceHandle();
			IconResourceHandle deleteIcon = new IconResourceHandle();
			phonebookToolBar = new ToolBar();
			ApplyBtn = new ToolBarButton();
			addBtn = new ToolBarButton();
			editBtn = new ToolBarButton();
			importBtn = new ToolBarButton();
			deleteBtn = new ToolBarButton();
			blackListListView = new ListView();
			columnHeader1 = new ColumnHeader();
			entriesColumn = new ColumnHeader();
			descriptionColumnHeader = new ColumnHeader();
			SuspendLayout();

			// phonebookToolBar
			phonebookToolBar.Anchor = AnchorStyles.None;
			phonebookToolBar.Appearance = ToolBarAppearance.Flat;
			phonebookToolBar.BackColor = System.Drawing.Color.Gainsboro;
			phonebookToolBar.BorderWidth = 2;
			phonebookToolBar.Buttons.AddRange(new ToolBarButton[] { ApplyBtn, addBtn, editBtn, importBtn, deleteBtn });
			phonebookToolBar.Dock = DockStyle.Top;
			phonebookToolBar.DragHandle = false;
			phonebookToolBar.DropDownArrows = false;
			phonebookToolBar.ImageList = null;
			phonebookToolBar.Location = new System.Drawing.Point(0, 0);
			phonebookToolBar.MenuHandle = false;
			phonebookToolBar.Name = "phonebookToolBar";
			phonebookToolBar.RightToLeft = false;
			phonebookToolBar.ShowToolTips = true;
			phonebookToolBar.TabIndex = 0;

			// ApplyBtn
			ApplyBtn.CustomStyle = "";
			ApplyBtn.Enabled = false;
			applyIcon.File = "apply.png";
			ApplyBtn.Image = applyIcon;
			ApplyBtn.Name = "ApplyBtn";
			ApplyBtn.Pushed = true;
			ApplyBtn.Size = 24;
			ApplyBtn.Text = "editext.blacklst.savechanges";
			ApplyBtn.ToolTipText = "";
			ApplyBtn.Click += new EventHandler(OnApplyButtonClick);

			// addBtn
			addBtn.CustomStyle = "";
			addIcon.File = "Add_Extension-16x16.png";
			addBtn.Image = addIcon;
			addBtn.ImageKey = null;
			addBtn.Name = "addBtn";
			addBtn.Pushed = true;
			addBtn.Size = 24;
			addBtn.Text = "phonebook.addbtn";
			addBtn.ToolTipText = "";
			addBtn.Click += new EventHandler(OnAddButtonClick);

			// editBtn
			editBtn.CustomStyle = "";
			editIcon.File = "Edit.png";
			editBtn.Image = editIcon;
			editBtn.ImageKey = null;
			editBtn.Name = "editBtn";
			editBtn.Pushed = true;
			editBtn.Size = 24;
			editBtn.Text = "phonebook.editbtn";
			editBtn.ToolTipText = "";
			editBtn.Click += new EventHandler(OnEditButtonClick);

			// importBtn
			importBtn.CustomStyle = "";
			importIcon.File = "Add_Extension-16x16.png";
			importBtn.Image = importIcon;
			importBtn.Name = "importBtn";
			importBtn.Pushed = true;
			importBtn.Size = 24;
			importBtn.Text = "phonebook.importbtn";
			importBtn.ToolTipText = "";
			importBtn.Click += new EventHandler(OnImportButtonClick);

			// deleteBtn
			deleteBtn.CustomStyle = "";
			deleteIcon.File = "Delete.png";
			deleteBtn.Image = deleteIcon;
			deleteBtn.ImageKey = null;
			deleteBtn.Name = "deleteBtn";
			deleteBtn.Pushed = true;
			deleteBtn.Size = 24;
			deleteBtn.Text = "phonebook.delbtn";
			deleteBtn.ToolTipText = "";
			deleteBtn.Click += new EventHandler(OnDeleteButtonClick);

			// blackListListView
			blackListListView.Anchor = AnchorStyles.None;
			blackListListView.Columns.AddRange(new ColumnHeader[] { columnHeader1, entriesColumn, descriptionColumnHeader });
			blackListListView.DataMember = null;
			blackListListView.Dock = DockStyle.Fill;
			blackListListView.ItemsPerPage = 20;
			blackListListView.Location = new System.Drawing.Point(0, 28);
			blackListListView.MultiSelect = false;
			blackListListView.Name = "blackListListView";
			blackListListView.Size = new System.Drawing.Size(686, 381);
			blackListListView.TabIndex = 1;
			blackListListView.DoubleClick += new EventHandler(OnEditButtonClick);

			// columnHeader1
			columnHeader1.Image = null;
			columnHeader1.Text = "";
			columnHeader1.TextAlign = HorizontalAlignment.Right;
			columnHeader1.Visible = false;
			columnHeader1.Width = 2;

			// entriesColumn
			entriesColumn.Image = null;
			entriesColumn.Text = "editext.blacklst.entries";
			entriesColumn.Width = 200;

			// descriptionColumnHeader
			descriptionColumnHeader.Image = null;
			descriptionColumnHeader.Text = "editext.blacklst.description";
			descriptionColumnHeader.Width = 300;

			// BlackList
			Controls.Add(blackListListView);
			Controls.Add(phonebookToolBar);
			Size = new System.Drawing.Size(686, 409);
			Text = "BlackList";
			ResumeLayout(false);
		}
	}
}
