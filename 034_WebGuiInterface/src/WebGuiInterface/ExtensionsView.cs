/*
 * Shows one tenant's extensions as rows in a list view and puts add, edit, delete, import, group,
 * password and mail actions on a toolbar above it. LoadItems fills the list through AddItem, which
 * also records each row in _dnToItems so that refreshes and deletions can find it again. Every
 * toolbar click goes to OnToolButtonClick, which compares the sender with each button and calls
 * the matching action. Deletion, password regeneration and mailing pass the selected items to
 * AsyncOp wrapped in an ArrayList. The CSV import runs on its own thread and reports progress and
 * results back to the UI through Invoke. RefreshUserControl keeps rows in step with later changes
 * to single extensions.
 */
using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
    public class ExtensionsView : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Gizmox.WebGUI.Forms.ListView extListView;
        private Gizmox.WebGUI.Forms.ColumnHeader extNumber;
        private Gizmox.WebGUI.Forms.ColumnHeader firstName;
        private Gizmox.WebGUI.Forms.ColumnHeader lastName;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ToolBar extToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton deleteExtToolBtn;
		private Gizmox.WebGUI.Forms.ToolBarButton addExtToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton editExtToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton importExtToolButton;
		private Gizmox.WebGUI.Forms.ColumnHeader email;
        private Gizmox.WebGUI.Forms.ColumnHeader MACaddress;
		private Gizmox.WebGUI.Forms.ColumnHeader phoneDevice;
		private Gizmox.WebGUI.Forms.ColumnHeader outBoundCallerID;
		private Gizmox.WebGUI.Forms.ToolBarButton addExtGrpToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton editExtGrpToolBarButton;
        private Gizmox.WebGUI.Forms.ColumnHeader groupColumnHeader;
		private Gizmox.WebGUI.Forms.ToolBarButton downlUsersToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton sendMailToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton regPassBtn;
		private Gizmox.WebGUI.Forms.ColumnHeader mobileColumn;
		/// <summary>
		/// Index into PhoneSystem.Root.GetTenants(), used by LoadItems, EditGroup and the editors
		/// this view opens; the import and the add button use Utilities.CurrentTenant instead.
		/// </summary>
		private int _tenantIndex;
		/// <summary>
		/// Maps each listed extension to its row; key equality is decided by IEqDNComparer, and
		/// RefreshUserControl, RemoveItem and the delete path all look rows up here.
		/// </summary>
		private System.Collections.Generic.Dictionary<DN, System.Windows.Forms.ListViewItem> _dnToItems;
		/// <summary>
		/// Set when RefreshUserControl shows an error dialog and cleared in EndDlgAsync, so
		/// repeated failures never stack more than one dialog.
		/// </summary>
		private bool _modalDlgVis;
		/// <summary>
		/// Read in LoadItems from the ShowExtWeakPass parameter; while true, AddItem marks
		/// extensions whose credentials count as weak.
		/// </summary>
		private bool _showWeakPass;
		/// <summary>
		/// Found in OnLoad by walking five Parent levels; used for the title and to switch
		/// StopTimer around deletions and imports. It stays null if that walk fails.
		/// </summary>
		private MainForm _mainForm;
		/// <summary>
		/// Progress dialog of the running import; its Tag is set to true when the user closes it
		/// while the thread is still alive.
		/// </summary>
		private WebGuiInterface.user_controls.ImportExtProgress _progressCtrl;
		/// <summary>
		/// Background import thread, kept so _progressCtrl_Closing can check IsAlive and abort it.
		/// </summary>
		private System.Threading.Thread _importExtTh;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Drops the row map before base disposal so the rows and extension objects it holds
			// are no longer referenced from here.
			_dnToItems = null;
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			this.extListView = new Gizmox.WebGUI.Forms.ListView();
			this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.extNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.firstName = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.lastName = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.email = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.mobileColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.outBoundCallerID = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.groupColumnHeader = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.phoneDevice = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.MACaddress = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.extToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.addExtToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.editExtToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.deleteExtToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.importExtToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.downlUsersToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.regPassBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.addExtGrpToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.editExtGrpToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.sendMailToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.SuspendLayout();
			// 
			// extListView
			// 
			this.extListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.extListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.extNumber,
            this.firstName,
            this.lastName,
            this.email,
            this.mobileColumn,
            this.outBoundCallerID,
            this.groupColumnHeader,
            this.phoneDevice,
            this.MACaddress});
			this.extListView.DataMember = null;
			this.extListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.extListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
			this.extListView.ItemsPerPage = 20;
			this.extListView.Location = new System.Drawing.Point(0, 50);
			this.extListView.Name = "extListView";
			this.extListView.Size = new System.Drawing.Size(1016, 484);
			this.extListView.TabIndex = 0;
			this.extListView.DoubleClick += new System.EventHandler(this.extListView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Image = null;
			this.columnHeader1.Text = "";
			this.columnHeader1.Visible = false;
			this.columnHeader1.Width = 2;
			// 
			// extNumber
			// 
			this.extNumber.Image = null;
			this.extNumber.Text = "extview.list.extnum";
			this.extNumber.Width = 120;
			// 
			// firstName
			// 
			this.firstName.Image = null;
			this.firstName.Text = "extview.list.fname";
			this.firstName.Width = 150;
			// 
			// lastName
			// 
			this.lastName.Image = null;
			this.lastName.Text = "extview.list.lname";
			this.lastName.Width = 150;
			// 
			// email
			// 
			this.email.Image = null;
			this.email.Text = "extview.list.maddr";
			this.email.Width = 150;
			// 
			// mobileColumn
			// 
			this.mobileColumn.Image = null;
			this.mobileColumn.Text = "editext.gen.grp1.mobileno";
			this.mobileColumn.Width = 120;
			// 
			// outBoundCallerID
			// 
			this.outBoundCallerID.Image = null;
			this.outBoundCallerID.Text = "extview.list.outboundCallerID";
			this.outBoundCallerID.Width = 120;
			// 
			// groupColumnHeader
			// 
			this.groupColumnHeader.Image = null;
			this.groupColumnHeader.Text = "extview.list.groupname";
			this.groupColumnHeader.Width = 150;
			// 
			// phoneDevice
			// 
			this.phoneDevice.Image = null;
			this.phoneDevice.Text = "extview.list.phmodel";
			this.phoneDevice.Width = 120;
			// 
			// MACaddress
			// 
			this.MACaddress.Image = null;
			this.MACaddress.Text = "extview.list.macaddr";
			this.MACaddress.Width = 120;
			// 
			// extToolBar
			// 
			this.extToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.extToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.extToolBar.BackColor = System.Drawing.Color.Gainsboro;
			this.extToolBar.BorderWidth = 2;
			this.extToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addExtToolBarButton,
            this.editExtToolBarButton,
            this.deleteExtToolBtn,
            this.importExtToolButton,
			this.downlUsersToolBarButton,
			this.regPassBtn,
			this.addExtGrpToolBarButton,
            this.editExtGrpToolBarButton,
			this.sendMailToolBarButton});
			this.extToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			this.extToolBar.DragHandle = false;
			this.extToolBar.DropDownArrows = false;
			this.extToolBar.ImageList = null;
			this.extToolBar.Location = new System.Drawing.Point(0, 0);
			this.extToolBar.MenuHandle = false;
			this.extToolBar.Name = "extToolBar";
			this.extToolBar.RightToLeft = false;
			this.extToolBar.ShowToolTips = true;
			this.extToolBar.TabIndex = 1;
			// 
			// addExtToolBarButton
			// 
			this.addExtToolBarButton.CustomStyle = "";
			iconResourceHandle1.File = "Add_Extension-16x16.png";
			this.addExtToolBarButton.Image = iconResourceHandle1;
			this.addExtToolBarButton.ImageKey = null;
			this.addExtToolBarButton.Name = "addExtToolBarButton";
			this.addExtToolBarButton.Pushed = true;
			this.addExtToolBarButton.Size = 24;
			this.addExtToolBarButton.Text = "extview.toolbar.addext";
			this.addExtToolBarButton.ToolTipText = "";
			this.addExtToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// editExtToolBarButton
			// 
			this.editExtToolBarButton.CustomStyle = "";
			iconResourceHandle2.File = "Edit.png";
			this.editExtToolBarButton.Image = iconResourceHandle2;
			this.editExtToolBarButton.ImageKey = null;
			this.editExtToolBarButton.Name = "editExtToolBarButton";
			this.editExtToolBarButton.Pushed = true;
			this.editExtToolBarButton.Size = 24;
			this.editExtToolBarButton.Text = "extview.toolbar.editext";
			this.editExtToolBarButton.ToolTipText = "";
			this.editExtToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// deleteExtToolBtn
			// 
			this.deleteExtToolBtn.CustomStyle = "";
			iconResourceHandle3.File = "Delete.png";
			this.deleteExtToolBtn.Image = iconResourceHandle3;
			this.deleteExtToolBtn.ImageKey = null;
			this.deleteExtToolBtn.Name = "deleteExtToolBtn";
			this.deleteExtToolBtn.Pushed = true;
			this.deleteExtToolBtn.Size = 24;
			this.deleteExtToolBtn.Text = "extview.toolbar.delext";
			this.deleteExtToolBtn.ToolTipText = "";
			this.deleteExtToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// importExtToolButton
			// 
			this.importExtToolButton.CustomStyle = "";
			iconResourceHandle4.File = "Add_Extension-16x16.png";
			this.importExtToolButton.Image = iconResourceHandle4;
			this.importExtToolButton.ImageKey = null;
			this.importExtToolButton.Name = "importExtToolButton";
			this.importExtToolButton.Pushed = true;
			this.importExtToolButton.Size = 24;
			this.importExtToolButton.Text = "extview.toolbar.impext";
			this.importExtToolButton.ToolTipText = "";
			this.importExtToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// downlUsersToolBarButton
			// 
			this.downlUsersToolBarButton.CustomStyle = "";
			iconResourceHandle5.File = "download.png";
			this.downlUsersToolBarButton.Image = iconResourceHandle5;
			this.downlUsersToolBarButton.ImageKey = null;
			this.downlUsersToolBarButton.Name = "downlUsersToolBarButton";
			this.downlUsersToolBarButton.Pushed = true;
			this.downlUsersToolBarButton.Size = 24;
			this.downlUsersToolBarButton.Text = "extview.toolbar.downactusers";
			this.downlUsersToolBarButton.ToolTipText = "";
			this.downlUsersToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// regPassBtn
			// 
			this.regPassBtn.CustomStyle = "";
            iconResourceHandle6.File = "refresh6.png";
            this.regPassBtn.Image = iconResourceHandle6;
			this.regPassBtn.Name = "regPassBtn";
			this.regPassBtn.Pushed = true;
			this.regPassBtn.Size = 24;
			this.regPassBtn.Text = "extview.toolbar.regpass";
			this.regPassBtn.ToolTipText = "";
			this.regPassBtn.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// addExtGrpToolBarButton
			// 
			this.addExtGrpToolBarButton.CustomStyle = "";
			iconResourceHandle7.File = "CopyImg.png";
			this.addExtGrpToolBarButton.Image = iconResourceHandle7;
			this.addExtGrpToolBarButton.ImageKey = null;
			this.addExtGrpToolBarButton.Name = "addExtGrpToolBarButton";
			this.addExtGrpToolBarButton.Pushed = true;
			this.addExtGrpToolBarButton.Size = 24;
			this.addExtGrpToolBarButton.Text = "extview.toolbar.addextgroup";
			this.addExtGrpToolBarButton.ToolTipText = "";
			this.addExtGrpToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// editExtGrpToolBarButton
			// 
			this.editExtGrpToolBarButton.CustomStyle = "";
			iconResourceHandle8.File = "Edit.png";
			this.editExtGrpToolBarButton.Image = iconResourceHandle8;
			this.editExtGrpToolBarButton.ImageKey = null;
			this.editExtGrpToolBarButton.Name = "editExtGrpToolBarButton";
			this.editExtGrpToolBarButton.Pushed = true;
			this.editExtGrpToolBarButton.Size = 24;
			this.editExtGrpToolBarButton.Text = "extview.toolbar.editextgroup";
			this.editExtGrpToolBarButton.ToolTipText = "";
			this.editExtGrpToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// sendMailToolBarButton
			// 
			this.sendMailToolBarButton.CustomStyle = "";
			iconResourceHandle9.File = "mail.png";
			this.sendMailToolBarButton.Image = iconResourceHandle9;
			this.sendMailToolBarButton.Name = "sendMailToolBarButton";
			this.sendMailToolBarButton.Pushed = true;
			this.sendMailToolBarButton.Size = 24;
			this.sendMailToolBarButton.Text = "extview.toolbar.sendmail";
			this.sendMailToolBarButton.ToolTipText = "";
			this.sendMailToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// ExtensionsView
			// 
			this.Controls.Add(this.extListView);
			this.Controls.Add(this.extToolBar);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(1016, 534);
			this.Text = "ExtensionsView";
			this.ResumeLayout(false);
		}
		#endregion
		#region Constructor, Public methods, event handling

		public ExtensionsView(int tenantIndex)
		{
			InitializeComponent();
			_tenantIndex = tenantIndex;
            // Created before OnLoad runs, because AddItem stores every row it adds in this map.
            _dnToItems = new System.Collections.Generic.Dictionary<DN, System.Windows.Forms.ListViewItem>(new IEqDNComparer());
			_modalDlgVis = false;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// Rows are loaded first, so a failure while locating the main form below never leaves
			// the list empty.
			LoadItems();
			try
			{ 
				// If the parent chain is shorter or does not end in a MainForm, the cast yields
				// null or throws, and either case ends in the empty catch with the title
				// unchanged.
				_mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
				_mainForm.MainTitleLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("tree.exts");
			}
			catch { } 
			base.OnLoad(e);
		}
		#region Private methods

		private void LoadItems()
		{
			try
			{
                PhoneSystem phoneSystem = PhoneSystem.Root;
				// A tenant index out of range throws here and is reported by the catch below with
				// an empty list.
				Tenant currTenant = phoneSystem.GetTenants()[_tenantIndex];
				Parameter showPassPrm = phoneSystem.GetParameterByName(ParameterDefinitions.ShowPassw.Name);
				// The ShowExtWeakPass value decides highlighting: "0" turns it off, any other
				// value turns it on, and a missing parameter leaves _showWeakPass false.
				showPassPrm = phoneSystem.GetParameterByName(ParameterDefinitions.ShowExtWeakPass.Name);
				if (showPassPrm != null)
					_showWeakPass = !showPassPrm.Value.Equals("0");

				Utilities.GetGroupExtDict(currTenant);
				Extension[] exts = currTenant.GetExtensions();
				// Batches the row additions into one layout update; the catch also calls EndUpdate
				// so a failure partway through does not leave the list in update mode.
				extListView.BeginUpdate();
				foreach (Extension ext in exts)
					AddItem(ext);
				extListView.EndUpdate();
				// The sorter is set only after all rows are in, so ExtItemsComparer orders the
				// full list once.
				extListView.ListViewItemSorter = new ExtItemsComparer();
			}
			catch (System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
					Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
				// Rows added before the exception stay in the list and in _dnToItems.
				extListView.EndUpdate();
			}
		}

		private System.Windows.Forms.ListViewItem AddItem(Extension ext)
		{
			// The first cell is empty and belongs to the hidden two-pixel column, so SubItems 1 to
			// 9 line up with number, first name, last name, email, mobile, outbound caller ID,
			// group, phone model and MAC. RefreshUserControl depends on these indices.
			System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem("");
			item.SubItems.Add(ext.Number);
			item.SubItems.Add(ext.FirstName);
			item.SubItems.Add(ext.LastName);
			item.SubItems.Add(ext.EmailAddress);
			item.SubItems.Add(this.AddMobileValueToList(item, ext));
			item.SubItems.Add(ext.OutboundCallerID.ToString());
            // Only the first group is shown, the "__MANAGEMENT__" group appears as "MANAGEMENT",
            // and an extension with no groups gets an empty cell.
            item.SubItems.Add(ext.Groups.Length > 0 ? (ext.Groups[0].Name == "__MANAGEMENT__" ? "MANAGEMENT" : ext.Groups[0].Name) : string.Empty);
			if (ext.PhoneDevices.Length > 0)
			{
				PhoneDevice device = ext.PhoneDevices[0];
				string phoneModel = device.TemplateFilename;
				// The model shown is the template file name cut at its first dot, e.g.
				// "model.v2.xml" becomes "model"; a name without a dot is shown whole.
				item.SubItems.Add(phoneModel.Contains(".") ? phoneModel.Remove(phoneModel.IndexOf(".")) : phoneModel);                
				item.SubItems.Add(device.MAC);
			}
			else
			{
				// Without a phone device, both device cells still get empty text so every row has
				// ten cells and indices 8 and 9 stay valid.
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
			}

			// Tag holds the extension itself; the toolbar actions read it back from selected rows.
			item.Tag = ext;
			if (_showWeakPass)
			{
                // Weak means the number equals the auth password or voicemail PIN, the password is
                // empty or no longer than WeakPassLen, the PIN is empty or shorter than
                // WeakPassLen, or the SIP ID equals the number. With WeakPassLen 4, password
                // "abcd" is weak but PIN "1234" is not.
                if (ext.Number.Equals(ext.AuthPassword) || ext.Number.Equals(ext.VMPIN) ||
                    ext.AuthPassword.Equals(string.Empty) || ext.AuthPassword.Length <= Utilities.WeakPassLen ||
                    ext.VMPIN.Equals(string.Empty) || ext.VMPIN.Length < Utilities.WeakPassLen || ext.SIPID.Equals(ext.Number))
                {
                    // Per-cell colors and fonts only take effect once the row's own style no
                    // longer applies to its subitems.
                    item.UseItemStyleForSubItems = false;
                    // Only the number cell turns red and bold; RefreshUserControl later checks
                    // this red color to decide whether to clear the mark.
                    item.SubItems[1].ForeColor = System.Drawing.Color.Red;
                    item.SubItems[1].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                }
			}
			extListView.Items.Add(item);
			// Indexer assignment replaces any entry for an equal key instead of throwing.
			_dnToItems[ext] = item;
			return item;
		}

		/// <summary>
		/// Returns the extension's MobileNumber property value, or an empty string when it has no
		/// such property.
		/// </summary>
		private string AddMobileValueToList(System.Windows.Forms.ListViewItem item, Extension ext)
		{
			string fwTime;
			DNProperty fwTimeProperty = ext.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);
			if (fwTimeProperty == null)
				fwTime = string.Empty;			
			else
				fwTime = fwTimeProperty.Value;
			return fwTime;
		}

		#endregion // Private methods

		#region Event handling

		public void OnToolButtonClick(object sender, System.EventArgs e)
		{
			// Each branch compares the sender with one button. Any other sender, including
			// addExtToolBarButton, falls through to the final else and opens an empty
			// EditExtension.
			if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.deleteExtToolBtn)
				DeleteExtensions();
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.editExtToolBarButton)
				extListView_DoubleClick(this.editExtToolBarButton, System.EventArgs.Empty);
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.importExtToolButton)
				ImpExt();
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.addExtGrpToolBarButton)
			{
				System.Collections.Generic.List<Extension> exts = new System.Collections.Generic.List<Extension>();
				foreach (System.Windows.Forms.ListViewItem item in extListView.SelectedItems)
					exts.Add(item.Tag as Extension);
				// A null group with the selected extensions opens the group editor for a new
				// group; a selected row whose Tag is not an Extension adds null.
				EditGroups groupsView = new EditGroups(_tenantIndex, null, exts);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, groupsView);
			}
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.editExtGrpToolBarButton)
				EditGroup();
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.sendMailToolBarButton)
				HandleBtnAction(true);
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.downlUsersToolBarButton)
			{
				ActiveUsers users = new ActiveUsers();
				// Shown as a dialog, independent of the current selection.
				users.ShowDialog();
			}
			else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == this.regPassBtn)
				HandleBtnAction(false);
			else
			{
				// The new-extension editor gets Utilities.CurrentTenant rather than _tenantIndex.
				EditExtension newExtView = new EditExtension(Utilities.CurrentTenant, null);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, newExtView);
			}
		}

		private void HandleBtnAction(bool sendEmail)
		{
			// With nothing selected, neither action starts and no message is shown.
			if (extListView.SelectedItems.Count == 0)
				return;

			try
			{
				// The selection is copied into its own list, wrapped in an ArrayList as the single
				// object a ParameterizedThreadStart method takes; the async methods read it back
				// from index 0.
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				System.Collections.Generic.List<System.Windows.Forms.ListViewItem> items = new System.Collections.Generic.List<System.Windows.Forms.ListViewItem>();
				foreach (System.Windows.Forms.ListViewItem item in extListView.SelectedItems)
					items.Add(item);
                list.Add(items);

				System.Threading.ParameterizedThreadStart asyncMethod;
				string status;
				if (sendEmail)
				{
					asyncMethod = new System.Threading.ParameterizedThreadStart(this.SendEmailAsync);
					status = WebGuiInterface.Base_Controls.Language.GetTranslation("sendingmail");
				}
				else
				{
					asyncMethod = new System.Threading.ParameterizedThreadStart(this.RegenaratePasswordsAsync);
					status = WebGuiInterface.Base_Controls.Language.GetTranslation("regenextpass");
				}

				// Both async calls get the same list, so the mail step that follows regeneration
				// goes to exactly the rows that were regenerated.
				AsyncOp(list, asyncMethod, status, false, false);
				if (!sendEmail)
					AsyncOp(list, new System.Threading.ParameterizedThreadStart(this.SendEmailAsync), WebGuiInterface.Base_Controls.Language.GetTranslation("sendingmail"), false, false);
			}
			catch (System.Net.Mail.SmtpFailedRecipientsException exSmtpFail)
			{
				System.Text.StringBuilder errors = new System.Text.StringBuilder();
				try
				{
					errors.Append(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred "));
					errors.AppendFormat(" {0}: ", WebGuiInterface.Base_Controls.Language.GetTranslation("errormsg"));
					errors.Append(exSmtpFail.Message);
					errors.Append("\r\n");
					if (exSmtpFail.InnerExceptions != null)
					{
						// Adds one line per failed recipient with its message and address.
						for (int i = 0; i < exSmtpFail.InnerExceptions.Length; i++)
						{
							errors.Append(exSmtpFail.InnerExceptions[i].Message);
							errors.AppendFormat(" {0}: ", WebGuiInterface.Base_Controls.Language.GetTranslation("mailstring"));
							errors.Append(exSmtpFail.InnerExceptions[i].FailedRecipient);
							errors.Append("\r\n");
						}
					}
				}
				catch { }
				Gizmox.WebGUI.Forms.MessageBox.Show(errors.ToString(), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
			catch (System.Net.Mail.SmtpException exSmtp)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(string.Format("{0} Error: {1} {2}", WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred "), exSmtp.Message,
					(exSmtp.InnerException != null ? "\r\n" + exSmtp.InnerException.Message : "")), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
			catch (System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(string.Format("{0} Error: {1}", WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred "), ex.Message),
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}
        
        private void SendEmailAsync(object obj)
        {
            // Unpacks the item list from index 0 of the ArrayList built by HandleBtnAction.
            System.Collections.Generic.List<System.Windows.Forms.ListViewItem> items = (obj as System.Collections.ArrayList)[0] as System.Collections.Generic.List<System.Windows.Forms.ListViewItem>;
            if (items.Count > 0)
            {
                // There is no per-item catch, so an exception from one mail stops the loop and
                // reaches the caller.
                foreach (System.Windows.Forms.ListViewItem item in items)
                    Utilities.SendMailToExt(item.Tag as Extension);
            }
        }

		private void RegenaratePasswordsAsync(object obj)
		{
            System.Collections.Generic.List<System.Windows.Forms.ListViewItem> items = (obj as System.Collections.ArrayList)[0] as System.Collections.Generic.List<System.Windows.Forms.ListViewItem>;
            Extension ext = null;
            System.Text.StringBuilder errors = null;

            // Templates are indexed by TemplateFilename, matching PhoneDevice.TemplateFilename
            // below; for duplicates the first template found is kept.
            System.Collections.Generic.Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneTemplate> phoneTemplateDict = new System.Collections.Generic.Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneTemplate>();
            SOLLAVEX.Configuration.Templates.PhoneTemplate[] phoneTemplates = SOLLAVEX.Configuration.Templates.Template.GetPhoneTemplates(SOLLAVEX.Configuration.PhoneSystem.Root, Utilities.AppPath);
            foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate phoneTemplate in phoneTemplates)
            {
                if (!phoneTemplateDict.ContainsKey(phoneTemplate.TemplateFilename))
                {
                    phoneTemplateDict[phoneTemplate.TemplateFilename] = phoneTemplate;
                }
            }

            string provisioningFilesPath = System.IO.Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath);
            foreach (System.Windows.Forms.ListViewItem item in items)
            {
                try
                {
                    SOLLAVEX.Configuration.Templates.PhoneTemplate phoneTemplate = null;

                    ext = item.Tag as Extension;
                    // Password and PIN lengths come from Utilities.GenPassLen and GenPinLen.
                    ext.AuthPassword = Utilities.GenerateRandomPassword(Utilities.GenPassLen);
                    ext.VMPIN = Utilities.GeneratePin(Utilities.GenPinLen);
                    // Saved before provisioning, so if writing the file fails the new credentials
                    // are already stored and only the error is recorded.
                    ext.Save();

                    // Only the first phone device counts. A known template gets a template
                    // provisioning file; otherwise, including when there is no device, the other
                    // provisioning writer is used.
                    if (ext.PhoneDevices.Length > 0 && phoneTemplateDict.ContainsKey(ext.PhoneDevices[0].TemplateFilename))
                    {
                        phoneTemplate = phoneTemplateDict[ext.PhoneDevices[0].TemplateFilename];
                    }

                    if (phoneTemplate != null)
                        SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.WriteProvisioningFile(provisioningFilesPath, ext, ext.PhoneDevices[0], phoneTemplate);
                    else
                        SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(provisioningFilesPath, ext);

                }
                catch (System.Exception ex)
                {
                    // Errors are collected per extension and the loop goes on with the next item.
                    if (errors == null)
                        errors = new System.Text.StringBuilder();
                    // ext still holds the value from the last assignment, so the number reported
                    // is the one being processed when the error occurred, or empty if none was
                    // set.
                    errors.AppendFormat("Ext {0}. Error: {1} \r\n", ext != null ? ext.Number : "", ex.Message);
                }
            }
            // One exception carrying every failed extension is thrown only after all items have
            // been tried.
            if (errors != null)
                throw new System.Exception(string.Format("Error while regenerating the passwords for extension(s) \r\n{0}", errors));
		}

		/// <summary>
		/// Creates and fills a parameter from prmObj only when prm is null; an existing parameter
		/// is left unchanged, and the caller sees the new object through ref.
		/// </summary>
		private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
		{
			if (prm == null)
			{
				prm = ps.CreateParameter();
				prm.Type = prmObj.ParamType;
				prm.Name = prmObj.Name;
				prm.Description = prmObj.Description;
			}
		}
 
		private void EditGroup()
		{
			// Only SelectedItem is checked; with no selection nothing opens.
			if (this.extListView.SelectedItem == null)
				return;

			Group[] extensionGroups = PhoneSystem.Root.GetTenants()[_tenantIndex].GetExtensionGroups();
			DN dn = this.extListView.SelectedItem.Tag as DN;
			Group grp = null;
			// Finds the first extension group that has the selected extension as a member,
			// compared with ==; grp stays null when it belongs to none.
			foreach (Group group in extensionGroups)
			{
				foreach (DN member in group.Members)
				{
					if (member == dn)
					{
						grp = group;
						break;
					}
				}
				if (grp != null)
					break;
			}

            System.Collections.Generic.List<Extension> exts = new System.Collections.Generic.List<Extension>();
			foreach (System.Windows.Forms.ListViewItem item in extListView.SelectedItems)
				exts.Add(item.Tag as Extension);
            // Opens the group editor on the found group, or on null when no group was found.
            EditGroups editGroupsView = new EditGroups(_tenantIndex, grp, new System.Collections.Generic.List<Extension>[0]);
            Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, editGroupsView);
		}

		private void DeleteExtensions()
		{
			try
			{
				if (extListView.SelectedItems.Count == 0)
					return;

				// The operator extension is never queued for deletion; its number is trimmed
				// before comparison.
				string statSsExt = Utilities.GetOperatorExtension().Trim();
				bool operSel = false;
				bool vmPromptRequire = false;
				System.Collections.Generic.List<Extension> toDelExts = new System.Collections.Generic.List<Extension>();
				Extension extension;
				foreach (System.Windows.Forms.ListViewItem item in extListView.SelectedItems)
				{
					// Per-row try: a row whose Tag is not an Extension, or whose checks throw, is
					// skipped without notice.
					try
					{
						extension = item.Tag as Extension;
						if (!extension.Number.Equals(statSsExt))
							toDelExts.Add(extension);
						else
							operSel = true;
						// Checks for a voicemail folder at AppPath/ExtVoiceMailSet/number; the
						// check stops after the first hit, and it also covers the operator
						// extension.
						if (!vmPromptRequire && System.IO.Directory.Exists(System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.ExtVoiceMailSet), extension.Number)))
						{
							vmPromptRequire = true;
						}
					}
					catch (System.Exception)
					{
					}
				}
				// The message replaces %%ext%% with the operator extension number; the other
				// selected extensions are still deleted.
				if (operSel)
					Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("extview.errOpext").Replace("%%ext%%", statSsExt),
						WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);

				// permDelExts starts empty and receives each extension DeleteExtensionObjs
				// actually deletes; both lists go in this.Tag so the dialog callback overload can
				// read them.
				System.Collections.Generic.List<Extension> permDelExts = new System.Collections.Generic.List<Extension>();
				System.Collections.ArrayList args = new System.Collections.ArrayList();
				args.Add(toDelExts);
				args.Add(permDelExts);
				this.Tag = args;

				// When any voicemail exists, the YesNo box calls DeleteExtensions(sender, e) when
				// it closes; otherwise that overload runs at once with a null sender.
				if (vmPromptRequire)
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("extview.list.vmdelmsg"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
						Gizmox.WebGUI.Forms.MessageBoxButtons.YesNo, Gizmox.WebGUI.Forms.MessageBoxIcon.Information, new System.EventHandler(DeleteExtensions));
				else
					DeleteExtensions(null, System.EventArgs.Empty);
			}
			catch (System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		private void DeleteExtensions(object sender, System.EventArgs e)
		{
			try
			{
				// A null sender means no prompt was needed; otherwise deletion runs only on a Yes
				// answer.
				if ((sender == null) || ((sender as Gizmox.WebGUI.Forms.Form).DialogResult == Gizmox.WebGUI.Forms.DialogResult.Yes))
				{
					System.Collections.ArrayList args = this.Tag as System.Collections.ArrayList;
					// StopTimer is raised for the length of the deletion and lowered once the rows
					// are removed.
					_mainForm.StopTimer = true;
					AsyncOp(args, new System.Threading.ParameterizedThreadStart(DeleteExtensionObjs), WebGuiInterface.Base_Controls.Language.GetTranslation("deleting"), false, false);
					int selIndex = -1;
					// Only rows of extensions that DeleteExtensionObjs appended to this list are
					// removed from the view.
					System.Collections.Generic.List<Extension> permDelExts = args[1] as System.Collections.Generic.List<Extension>;
					// More than five rows are removed inside one update batch: six deletions are
					// batched, five are removed one at a time.
					bool isUpdBulk = permDelExts.Count > 5;
					if (isUpdBulk)
						extListView.BeginUpdate();
					foreach (Extension ext in permDelExts)
					{
						if (_dnToItems.ContainsKey(ext))
						{
							// selIndex ends as the former index of the last removed row, which
							// SelectItemAftDel then uses to pick a neighbour.
							selIndex = this.RemoveItem(ext);
						}
					}
					if (isUpdBulk)
						extListView.EndUpdate();
					if (selIndex != -1)
						SelectItemAftDel(selIndex);
					_mainForm.StopTimer = false;
				}
			}
			catch (System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		private void DeleteExtensionObjs(object args)
		{
			try
			{
				System.Collections.Generic.List<Extension> toDelEx = (args as System.Collections.ArrayList)[0] as System.Collections.Generic.List<Extension>;
				System.Collections.Generic.List<Extension> permDelEx = (args as System.Collections.ArrayList)[1] as System.Collections.Generic.List<Extension>;
				// Dependent entries are updated for all queued extensions together before any of
				// them is deleted.
				this.UpdateDependentDn(toDelEx.ToArray());
				DNProperty tempPathProp;
				foreach (Extension ext in toDelEx)
				{
					DelSollavexProvFileAndVoiceMail(ext);
					if (ext.PhoneDevices.Length > 0)
					{
						// Device provisioning files go by template, MAC and number; the template
						// path property, if present, names another file to delete.
						Utilities.DeleteProvFiles(ext.PhoneDevices[0].TemplateFilename, ext.PhoneDevices[0].MAC, ext.Number);
						tempPathProp = ext.GetPropertyByName(ParameterDefinitions.ProvTemplateFilePath.Name);
						if (tempPathProp != null)
							SOLLAVEX.Configuration.Templates.PhoneDevice.LocalPhoneDevice.DeleteFile(tempPathProp.Value, ext.GetHashCode());
					}
					ext.Delete();
					// Added only after Delete returns, so on an exception the loop stops and the
					// remaining extensions are neither deleted nor listed as deleted.
					permDelEx.Add(ext);
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			// The phonebook is regenerated only when every queued extension was deleted without an
			// exception.
			Utilities.GeneratePhonebook(null, false);
		}

		private void DelSollavexProvFileAndVoiceMail(Extension ext)
		{
			try
			{
				// The voicemail folder is deleted recursively; its failures are ignored
				// separately, so the provisioning file step still runs.
				string extVoMailFolder = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.ExtVoiceMailSet), ext.Number);
				if (System.IO.Directory.Exists(extVoMailFolder))
					System.IO.Directory.Delete(extVoMailFolder, true);
			}
			catch { }
 
			try
			{
				// Only the file name of the PROVPATH value is used; the file is looked up under
				// SollavexProvFiles.
				DNProperty provFileProp = ext.GetPropertyByName("PROVPATH");
				if (provFileProp != null)
				{
					string sollavexProvPath = System.IO.Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath);
                    sollavexProvPath = System.IO.Path.Combine(sollavexProvPath, "SollavexProvFiles");
					sollavexProvPath = System.IO.Path.Combine(sollavexProvPath, System.IO.Path.GetFileName(provFileProp.Value));
					// Deleted only if present; any error is swallowed.
					if (System.IO.File.Exists(sollavexProvPath))
						System.IO.File.Delete(sollavexProvPath);
				}
			}
			catch { }
		}
		
		private void extListView_DoubleClick(object sender, System.EventArgs e)
		{
			// Same five-level Parent walk as OnLoad; the title and tree are updated through it
			// only when rows are selected.
			MainForm parentForm = this.Parent.Parent.Parent.Parent.Parent as MainForm; 
			if (extListView.SelectedItems.Count > 0)
			{
				Extension[] extArray = new Extension[extListView.SelectedItems.Count];
				string exts = string.Empty;
				int i;
				// Builds a comma-separated list of numbers: 101 and 102 give "101,102" once the
				// trailing comma is removed below.
				for (i = 0; i < extListView.SelectedItems.Count; i++)
				{
					extArray[i] = extListView.SelectedItems[i].Tag as Extension;
					exts = exts + extArray[i].Number + ",";
				}
				// Safe because the loop ran at least once, so the string ends with a comma.
				exts = exts.Remove(exts.Length - 1, 1);

				EditExtension editExtView = new EditExtension(_tenantIndex, extArray);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, editExtView);
				parentForm.MainTitleLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("extview.toolbar.editext") + "-" + exts;
				// Clears the tree selection, since the panel now shows the editor rather than the
				// node's view.
				parentForm.mainTreeView.SelectedNode = null;
			}
		}

		private void ImpExt()
		{
			// Only one file is taken, limited to Utilities.MaxFileSize; the real work happens in
			// browseDlg_FileOk.
			Gizmox.WebGUI.Forms.OpenFileDialog browseDlg = new Gizmox.WebGUI.Forms.OpenFileDialog();
			browseDlg.Multiselect = false;
			browseDlg.MaxFileSize = Utilities.MaxFileSize;
			browseDlg.Title = WebGuiInterface.Base_Controls.Language.GetTranslation("Choose a file");
			browseDlg.FileOk += new System.ComponentModel.CancelEventHandler(this.browseDlg_FileOk);
			browseDlg.ShowDialog();
		}

		private void browseDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Gizmox.WebGUI.Forms.OpenFileDialog browseDlg = ( Gizmox.WebGUI.Forms.OpenFileDialog) sender;
			if (browseDlg.Files.Count > 0)
			{
				Gizmox.WebGUI.Common.Resources.HttpPostedFileHandle attachment = browseDlg.Files[0];
				if (attachment.ContentLength > 0)
				{
					System.IO.StreamReader exchngStream = null;
					try
					{
						string filename = System.IO.Path.GetFileName(attachment.PostedFileName);
						// The check is case-sensitive, so "ext.CSV" is rejected with the import
						// error message.
						if (!System.IO.Path.GetExtension(filename).Equals(".csv"))
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("phonebook.import.err"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							return;
						}
						// The upload is saved in the temp directory under its original file name.
						string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), filename);
						attachment.SaveAs(tempFilePath);
						exchngStream = new System.IO.StreamReader(tempFilePath);
						int entryNum = 0;
						// Counts every line, blank ones included, so the import thread can turn
						// its line counter into a percentage.
						while (exchngStream.Peek() >= 0)
						{
							exchngStream.ReadLine();
							entryNum += 1;
						}
						exchngStream.Close();

						WebGuiInterface.user_controls.ImportExtProgress progressCtrl = new WebGuiInterface.user_controls.ImportExtProgress();
						Gizmox.WebGUI.Forms.Form parentFrm = Gizmox.WebGUI.Forms.Context.MainForm;
						progressCtrl.Owner = Gizmox.WebGUI.Forms.Context.MainForm;
						progressCtrl.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
						// Centers the dialog on the main form: a parent at X 100 and width 800
						// with a 300-wide dialog gives X = 100 + 400 - 150 = 350.
						progressCtrl.Location = new System.Drawing.Point(parentFrm.Location.X + parentFrm.Width / 2 - progressCtrl.Width / 2,
							parentFrm.Location.Y + parentFrm.Height / 2 - progressCtrl.Height / 2);

						_progressCtrl = progressCtrl;
						_progressCtrl.Closing += _progressCtrl_Closing;
						// Raised here and lowered in SetFinishStatus when the thread reports back.
						_mainForm.StopTimer = true;
						_importExtTh = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.ImportExtensionThread));
						// A background thread does not keep the process alive if the application
						// shuts down.
						_importExtTh.IsBackground = true;
						System.Collections.ArrayList thParam = new System.Collections.ArrayList();
						// Argument order is fixed: index 0 is the line count and index 1 the temp
						// path, as ImportExtensionThread reads them.
						thParam.Add(entryNum);
						thParam.Add(tempFilePath);
						_importExtTh.Start(thParam);

						// BeginInvoke queues the modal ShowDialog to run after this handler
						// returns.
						this.BeginInvoke(new StartProgressDelg(this.StartProgress));
					}
					catch (System.Exception ex)
					{
						if (exchngStream != null)
							exchngStream.Close();
						Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred in Utilities") + " Error: " + ex.Message,
							WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);						
					}
				}
			}
			browseDlg.Dispose();
		}

        private delegate void StartProgressDelg();

		private void StartProgress()
		{
			// Shows the import progress dialog modally; it is queued by browseDlg_FileOk after the
			// thread starts.
			_progressCtrl.ShowDialog();
		}

		private void ImportExtensionThread(object args)
		{
			System.Collections.ArrayList arrArgs = args as System.Collections.ArrayList;
			int entryNum = (int)arrArgs[0];
			string errorLines = string.Empty;
			System.IO.StreamReader exchngStream = null;
			System.Collections.Generic.List<Extension> createdExtList = new System.Collections.Generic.List<Extension>();
			System.Exception exRet = null;
			try
			{
				exchngStream = new System.IO.StreamReader(arrArgs[1].ToString());
                PhoneSystem phoneSystem = PhoneSystem.Root;
				// The import uses Utilities.CurrentTenant, not _tenantIndex.
				Tenant currTenant = phoneSystem.GetTenants()[Utilities.CurrentTenant];
				int extNoLength = -1;
				string line;
				string[] lineOptions;
				System.Collections.Generic.List<string> existExtNumbList = new System.Collections.Generic.List<string>();
				// Existing numbers are gathered once; extensions created earlier in the same file
				// are not added to this list.
				DN[] allDN = currTenant.GetDN();
				foreach (DN dn in allDN)
					existExtNumbList.Add(dn.Number);
				Parameter extNoLenPrm = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(ParameterDefinitions.ExtNoLength.Name);
				if (extNoLenPrm != null)
				{
					// An ExtNoLength of 0 is treated as no length rule, the same as a missing
					// parameter.
					extNoLength = Utilities.StringToInt(extNoLenPrm.Value);
					if (extNoLength == 0)
						extNoLength = -1;
				}
				Extension tempExt;
				PhoneDevice[] tempPhDevArr;
				int entryCnt = 0;
				bool emptyLine;
				
				{
					bool  provisionPhone;
					ExtProfileStatus status;
                    System.Collections.Generic.Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneTemplate> phoneTemplateDict = new System.Collections.Generic.Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneTemplate>();
                    SOLLAVEX.Configuration.Templates.PhoneTemplate[] phoneTemplates = SOLLAVEX.Configuration.Templates.Template.GetPhoneTemplates(SOLLAVEX.Configuration.PhoneSystem.Root, Utilities.AppPath);
                    foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate phoneTemplate in phoneTemplates)
                    {
                        // Here templates are keyed by Name, so column 23 of the CSV must hold a
                        // template name, not a file name.
                        if (!phoneTemplateDict.ContainsKey(phoneTemplate.Name))
                        {
							phoneTemplateDict.Add(phoneTemplate.Name, phoneTemplate);
                        }
                    }

                    int optionIndex;
                    string idleState;
					while (exchngStream.Peek() >= 0)
					{
						entryCnt += 1;
						this.Invoke(new SetProgresValue(this.SetProgressValueHdl), new object[] { (int)(100 * entryCnt / entryNum) });
						line = exchngStream.ReadLine();
						// Skipped lines still advance entryCnt, so line numbers in errorLines
						// match the file.
						if (line == string.Empty)
							continue;
						// A plain comma split with no quote handling, so a quoted field containing
						// a comma becomes two columns; every field is trimmed below.
						lineOptions = line.Split(',');
						emptyLine = true;
						for (optionIndex = 0; optionIndex < lineOptions.Length; optionIndex++)
						{
							lineOptions[optionIndex] = lineOptions[optionIndex].Trim();
							if (lineOptions[optionIndex] != string.Empty)
								emptyLine = false;
						}
						if (emptyLine)
						{
							continue;
						}
						if ((lineOptions.Length == 0) || (existExtNumbList.Contains(lineOptions[0].ToString())) || ((extNoLength != -1) && (lineOptions[0].Trim().Length != extNoLength))
							|| (lineOptions.Length > 29))
						{
							errorLines += entryCnt + " ,";
							continue;
						}
						tempPhDevArr = new PhoneDevice[1];
						try
						{
							provisionPhone = false;
							status = ExtProfileStatus.Available;
							// Columns: 0 number, 1-2 names, 3 email, 4-5 auth ID and password,
							// 6-10 voicemail settings, 11 busy detection, 12 profile status, 13
							// queue status, 14 caller ID, 15 SIP ID, 16-21 flags, 22 MAC, 23
							// template, 24 interface, 25 idle state, 26 mobile, 27 tunnel. Values
							// that are too long are skipped without failing the row.
							tempExt = currTenant.CreateExtension(lineOptions[0]);
							tempPhDevArr[0] = null;
							if ((lineOptions.Length > 1) && (lineOptions[1].Length <= 50))
							{
								tempExt.FirstName = lineOptions[1];
							}
							if ((lineOptions.Length > 2) && (lineOptions[2].Length <= 50))
							{
								tempExt.LastName = lineOptions[2];
							}
 
							if ((lineOptions.Length > 3) && (lineOptions[3].Length <= 225) && Utilities.EmailRegEx.IsMatch(lineOptions[3]))
							{
								tempExt.EmailAddress = lineOptions[3];
							}
							if ((lineOptions.Length > 4) && (lineOptions[4].Length <= 50))
							{
								tempExt.AuthID = lineOptions[4];
							}
							if ((lineOptions.Length > 5) && (lineOptions[5].Length <= 50))
							{
								tempExt.AuthPassword = lineOptions[5];
							}
							if ((lineOptions.Length > 6) && (lineOptions[6] != string.Empty))
							{
								// For these flags "0" means false and any other non-empty value
								// means true.
								tempExt.VMEnabled = (lineOptions[6].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 7) && (lineOptions[7] != string.Empty))
							{
								tempExt.VMPlayCallerID = (lineOptions[7].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 8) && (lineOptions[8] != string.Empty))
							{
								tempExt.VMPlayMsgDateTime = (VMPlayMsgDateTimeType)Utilities.StringToInt(lineOptions[8]);
							}
							if ((lineOptions.Length > 9) && (lineOptions[9] != string.Empty) && (lineOptions[9].Length <= 50))
							{
								tempExt.VMPIN = lineOptions[9];
							}
							if ((lineOptions.Length > 10) && (lineOptions[10] != string.Empty))
							{
								tempExt.VMEmailOptions = (VMEmailOptionsType)Utilities.StringToInt(lineOptions[10]);
							}
							if ((lineOptions.Length > 11) && (lineOptions[11] != string.Empty))
                            {
                                // "0" maps to BusyIfOwnerBusyOnForeignCalls and any other value to
                                // NotBusyIfOwnerBusyOnForeignCalls.
                                tempExt.BusyDetection = (lineOptions[11].Equals("0") ? BusyDetectionType.BusyIfOwnerBusyOnForeignCalls : BusyDetectionType.NotBusyIfOwnerBusyOnForeignCalls);
							}
							if ((lineOptions.Length > 12) && (lineOptions[12] != string.Empty))
							{
								status = (ExtProfileStatus)Utilities.StringToInt(lineOptions[12]);
							}
							if ((lineOptions.Length > 13) && (lineOptions[13] != string.Empty))
							{
								tempExt.QueueStatus = (QueueStatusType)Utilities.StringToInt(lineOptions[13]);
							}
							if ((lineOptions.Length > 14) && (lineOptions[14].Length <= 50))
							{
								tempExt.OutboundCallerID = lineOptions[14];
							}
							if ((lineOptions.Length > 15) && (lineOptions[15].Length <= 50))
							{
								if (lineOptions[15].Trim() == string.Empty)
									tempExt.SIPID = string.Empty;
								else if (lineOptions[15].Trim() != string.Empty)
								{
									// Checked against the tenant's current DNs and extensions,
									// fetched again for each row; an invalid SIP ID is reported
									// but the extension is still created.
									if (this.IsValidSipID(currTenant.GetDN(), currTenant.GetExtensions(), lineOptions[15]))
										tempExt.SIPID = lineOptions[15];
									else
										errorLines += "invalid sip id on line " + entryCnt + " ,";
								}
							}
							if ((lineOptions.Length > 16) && (lineOptions[16] != string.Empty))
							{
								tempExt.DeliverAudio = (lineOptions[16].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 17) && (lineOptions[17] != string.Empty))
							{
								tempExt.SupportReinvite = (lineOptions[17].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 18) && (lineOptions[18] != string.Empty))
							{
								tempExt.SupportReplaces = (lineOptions[18].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 19) && (lineOptions[19] != string.Empty))
							{
								tempExt.Internal = (lineOptions[19].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 20) && (lineOptions[20] != string.Empty))
							{
								tempExt.RecordCalls = (lineOptions[20].Equals("0") ? false : true);
							}
							if ((lineOptions.Length > 21) && (lineOptions[21] != string.Empty))
							{
								// This column is inverted: "1" disables the extension and any
								// other value enables it.
								tempExt.Enabled = (lineOptions[21].Equals("1") ? false : true);
							}
							// A MAC is accepted only with exactly 12 characters that match
							// MacAddrRegEx; it creates the device and marks it for provisioning.
							if ((lineOptions.Length > 22) && (lineOptions[22].Length == 12) && Utilities.MacAddrRegEx.IsMatch(lineOptions[22]))
							{
								tempPhDevArr[0] = tempExt.CreatePhoneDevice();
								tempPhDevArr[0].MAC = lineOptions[22];
								provisionPhone = true;
							}
							// Provisioning needs all three of a MAC, a known template name and a
							// non-empty interface; a missing column 23 or 24 clears
							// provisionPhone.
							if ((lineOptions.Length > 23) && (lineOptions[23] != string.Empty) && phoneTemplateDict.ContainsKey(lineOptions[23]))
							{
								if (tempPhDevArr[0] == null)
									tempPhDevArr[0] = tempExt.CreatePhoneDevice();
								tempPhDevArr[0].TemplateFilename = phoneTemplateDict[lineOptions[23]].TemplateFilename;
								if (provisionPhone)
									tempPhDevArr[0].ProvisioningFilename = tempPhDevArr[0].MAC + System.IO.Path.GetRandomFileName();
							}
							else
							{
								provisionPhone = false;
							}
							if ((lineOptions.Length > 24) && (lineOptions[24] != string.Empty))
							{
								if (tempPhDevArr[0] == null)
									tempPhDevArr[0] = tempExt.CreatePhoneDevice();
								tempPhDevArr[0].Interface = lineOptions[24];
							}
							else
							{
								provisionPhone = false;
							}
							if (tempPhDevArr[0] != null)
								tempExt.PhoneDevices = tempPhDevArr;
							// Every imported extension gets a 60 second no-answer timeout and the
							// AllowLanOnly property set to "1".
							tempExt.NoAnswerTimeout = 60;

							tempExt.SetProperty(ParameterDefinitions.AllowLanOnly.Name, "1", PropertyType.System, ParameterDefinitions.AllowLanOnly.Description);
							tempExt.Save();

							// Added right after Save, so if a later step fails the extension still
							// gets a row even though its line is reported as an error.
							createdExtList.Add(tempExt);
							if ((lineOptions.Length > 25) && (lineOptions[25] != string.Empty))
							{
								idleState = lineOptions[25];
								// Idle state must be numeric and at most 1: "2" and "x" become
								// "0", while "1" is kept.
								if ((idleState == string.Empty) || (!Utilities.NumericRegExp.IsMatch(idleState)) || (Utilities.StringToInt(idleState) > 1))
									idleState = "0";
								Utilities.CreateOrUpdateProp(tempExt, idleState, ParameterDefinitions.ExtTurnOffMyPhone);
							}
							if ((lineOptions.Length > 26) && (lineOptions[26] != string.Empty))
							{
								Utilities.CreateOrUpdateProp(tempExt, lineOptions[26], ParameterDefinitions.MobileNumber);
							}
							if ((lineOptions.Length > 27) && (lineOptions[27] != string.Empty))
							{
								Utilities.CreateOrUpdateProp(tempExt, lineOptions[27], ParameterDefinitions.UseTunnel);
							}
							if (provisionPhone)
							{
								// The dictionary lookup is valid here because provisionPhone can
								// only be true when column 23 matched a template.
								SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.WriteProvisioningFile(System.IO.Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath), tempExt, tempExt.PhoneDevices[0], phoneTemplateDict[lineOptions[23]]);
							}
							else
							{
								SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(System.IO.Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath), tempExt);
							}

							Utilities.CreateDefProfiles(tempExt, status);
							this.SetUserStatusForProfiles(tempExt, false);
						}
						catch 
						{
							errorLines += entryCnt + " ,";
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// An abort from closing the progress dialog returns without recording an error;
				// the finally block below still runs.
				if (ex is System.Threading.ThreadAbortException)
					return;
				exRet = ex;
			}
			finally
			{
				if (exchngStream != null)
					exchngStream.Close();
				// Runs after success, failure or abort alike, so extensions created before the
				// stop are listed and the phonebook is rebuilt.
				Utilities.GeneratePhonebook(null, false);
				this.Invoke(new FinishStatDelegate(this.SetFinishStatus), new object[] { errorLines, exRet, createdExtList });
			}
		}
		
		private void SetUserStatusForProfiles(Extension ext, bool refreshExt)
		{
			try
			{
				if (refreshExt)
					ext.Refresh();
				// "0" is stored when the extension is NotBusyIfOwnerBusyOnForeignCalls and "1"
				// otherwise, in both profile properties.
				string val = (ext.BusyDetection == BusyDetectionType.NotBusyIfOwnerBusyOnForeignCalls ? "0" : "1");
				Utilities.CreateOrUpdateProp(ext, val, ParameterDefinitions.ExtAvBusyDetect);
				Utilities.CreateOrUpdateProp(ext, val, ParameterDefinitions.ExtCustom1BusyDetect);
			}
			catch
			{
				// The first failure is retried once after Refresh; a failure on that retry is
				// swallowed, since refreshExt is then true.
				if (!refreshExt)
					SetUserStatusForProfiles(ext, true);
			}
		}

		private void SetProgressValueHdl(int value)
		{
			// Runs on the UI thread through Invoke from the import thread.
			_progressCtrl.Progress.Value = value;
		}

		private void _progressCtrl_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing during an import aborts the thread and marks Tag so SetFinishStatus disposes
			// the dialog instead of showing a result; otherwise the dialog is disposed here.
			if (_importExtTh != null && _importExtTh.IsAlive)
			{
				_importExtTh.Abort();
				_progressCtrl.Tag = true;
			}
			else
				_progressCtrl.Dispose();
		}

		private void SetFinishStatus(string status, System.Exception ex, System.Collections.Generic.List<Extension> createdExtList)
		{
			// Same batching rule as deletion: more than five new rows are added inside one update.
			bool isUpdBulk = createdExtList.Count > 5;
			if (isUpdBulk)
				extListView.BeginUpdate();
			foreach (Extension ext in createdExtList)
				AddItem(ext);
			if (isUpdBulk)
				extListView.EndUpdate();
			_mainForm.StopTimer = false;
			// An exception is shown in the dialog with message and stack trace, and the method
			// returns before the Tag check.
			if (ex != null)
			{
				_progressCtrl.SetFinishStat(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace);
				return;
			}
			
			if (_progressCtrl.Tag == null)
			{
				// An empty status means no line was rejected; otherwise the warning lists the
				// failed line numbers.
				if (status == string.Empty)
					_progressCtrl.SetFinishStat(WebGuiInterface.Base_Controls.Language.GetTranslation("extview.impext.progressucc"));
				else
					_progressCtrl.SetWarStat(status);
			}
			else
			{
				// The aborted case: Tag is reset and the dialog that was kept open for this call
				// is disposed.
				_progressCtrl.Tag = null;
				_progressCtrl.Dispose();
			}
		}

		private bool IsValidSipID(DN[] dnArr, Extension[] extArr, string sipID)
		{
            if (sipID != string.Empty)
            {
                // A non-empty ID must match SipIDRegex and must not end in "@" or ".", so "john."
                // is rejected.
                if (!Utilities.SipIDRegex.IsMatch(sipID) || sipID.EndsWith("@") || sipID.EndsWith("."))
                    return false;
            }

			// An empty or blank ID is valid and skips the uniqueness checks.
			if (sipID.Trim().Equals(string.Empty))
				return true;
			// The ID must differ from every DN number and from every extension's SIP ID in the
			// arrays passed in.
			foreach (DN dn in dnArr)
			{
				if (dn.Number.Equals(sipID))
					return false;
			}
			foreach (Extension ext in extArr)
			{
				if (ext.SIPID.Equals(sipID))
					return false;
			}
			return true;
		}

		public override void RefreshUserControl(object obj, bool updated, string EntryName)
		{
			// Only Extension objects are handled; any other object is ignored.
			if (obj is Extension)
			{
				try
				{
					System.Windows.Forms.ListViewItem item;
					DN dn = obj as DN;
					if (updated)
					{
						Extension ext = dn as Extension;
						if (_dnToItems.ContainsKey(dn))
						{
							bool isSortReady = false;
							item = _dnToItems[dn];
							// A changed number marks the row for re-insertion below so the sorter
							// can move it to its new position.
							if (item.SubItems[1].Text != ext.Number)
							{
								item.SubItems[1].Text = ext.Number;
								isSortReady = true;
							}
							item.SubItems[2].Text = ext.FirstName;
							item.SubItems[3].Text = ext.LastName;
							item.SubItems[4].Text = ext.EmailAddress;
							item.SubItems[5].Text = this.AddMobileValueToList(item, ext);
							item.SubItems[6].Text = ext.OutboundCallerID.ToString();
                            item.SubItems[7].Text = ext.Groups.Length > 0 ? (ext.Groups[0].Name == "__MANAGEMENT__" ? "MANAGEMENT" : ext.Groups[0].Name) : string.Empty;
							if (ext.PhoneDevices.Length > 0)
							{
								PhoneDevice device = ext.PhoneDevices[0];
								string phoneModel = device.TemplateFilename;
								item.SubItems[8].Text = phoneModel.Contains(".") ? phoneModel.Remove(phoneModel.IndexOf(".")) : phoneModel;
								item.SubItems[9].Text = device.MAC;
							}
							else
							{
								item.SubItems[8].Text = string.Empty;
								item.SubItems[9].Text = string.Empty;
							}

							// The weak mark is only ever cleared here, never set, and only when
							// every weak condition is gone and the cell is still red.
							if (item.SubItems[1].ForeColor == System.Drawing.Color.Red)
							{
                                if (!ext.Number.Equals(ext.AuthPassword) && !ext.Number.Equals(ext.VMPIN) &&
                                  ext.AuthPassword.Length > Utilities.WeakPassLen && ext.VMPIN.Length >= Utilities.WeakPassLen && !ext.SIPID.Equals(ext.Number))
                                {
                                    item.UseItemStyleForSubItems = true;
                                    item.SubItems[1].ForeColor = System.Drawing.Color.Black;
                                    item.SubItems[1].Font = new System.Drawing.Font("Tahoma", 8.25F);
                                }
							}

							item.Tag = ext;
							// Removing before storing makes the dictionary keep the new extension
							// object as its key; indexer assignment on an existing key would keep
							// the old key object.
							_dnToItems.Remove(dn);
							_dnToItems[dn] = item;

							if (isSortReady)
							{
								// Removing and re-adding the row lets the sorter place it
								// according to its new number.
								extListView.Items.Remove(item);
								extListView.Items.Add(item);
							}
						}
						else
							item = AddItem(ext);
					}
					else if (_dnToItems.ContainsKey(dn))
						SelectItemAftDel(RemoveItem(dn));
				}
				catch (System.Exception ex)
				{
					// Only the first failure opens a dialog; later ones are dropped until
					// EndDlgAsync clears the flag.
					if (!_modalDlgVis)
					{
						_modalDlgVis = true;
						DisplDlgAsync(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, null);
					}
				}
			}
		}

		protected override void EndDlgAsync()
		{
			// Clears the flag set in RefreshUserControl so the next failure can show a dialog
			// again.
			_modalDlgVis = false;
		}

		private int RemoveItem(DN dn)
		{
			System.Windows.Forms.ListViewItem removeItem = _dnToItems[dn];
			// The index is read before removal so the caller can select the row that takes its
			// place; callers check ContainsKey first because the indexer throws for a missing key.
			int selIndex = removeItem.Index;
			extListView.Items.Remove(removeItem);
			// The cleared Tag drops the row's reference to the extension.
			removeItem.Tag = null;
			_dnToItems.Remove(dn);
			return selIndex;
		}

		private void SelectItemAftDel(int index)
		{
			// Selects the row that moved into the removed slot, else the one before it, else the
			// first. With five rows and index 4 removed, four remain and index 3 is selected.
			if (extListView.Items.Count > index)
				extListView.SelectedIndex = index;
			else if (extListView.Items.Count > index - 1)
				extListView.SelectedIndex = index - 1;
			else if (extListView.Items.Count > 0)
				extListView.SelectedIndex = 0;
		}

		#endregion // Event handling

		#endregion // Constructor, Public methods, event handling
	}
}
