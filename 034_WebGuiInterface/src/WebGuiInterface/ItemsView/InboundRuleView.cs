/*
 * Shows one tenant's incoming DID routing rules as list rows and lets the user add, edit or delete
 * them. The constructor loads every external line of the tenant. GetDidRules pairs each line's
 * office-hours and out-of-office rules by their rewrite data into RuleToExternalLine objects, and
 * AddItem turns each pair into a row. _lineToItemDict maps each line to its rows, keyed by rewrite
 * data, so RefreshUserControl can add, update or remove only the rows of one changed line. The
 * edit path groups the selected rows by line into the control's Tag and opens the InboundRules
 * editor with that grouping.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using ListViewItem = System.Windows.Forms.ListViewItem;


namespace WebGuiInterface.ItemsView
{
	/// <summary>
	/// Lists the inbound DID rules of the external lines.
	/// </summary>
	public class InboundRuleView : WebGuiInterface.Base_Controls.BaseControl
	{
		/// <summary>
		/// Row icons shared by all instances. The constructor appends them to the list's image
		/// list, and AddItem picks one of them by ImageIndex.
		/// </summary>
		private static IconResourceHandle maskDidImg = new IconResourceHandle("DIDnumber_16x16.png");
		private static IconResourceHandle callerIDImg = new IconResourceHandle("arr_up.png");

		#region Designer Fields

		private System.ComponentModel.IContainer components = null;
		private Gizmox.WebGUI.Forms.ListView portsListView;
		private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
		private Gizmox.WebGUI.Forms.ColumnHeader didNumber;
		private Gizmox.WebGUI.Forms.ColumnHeader open;
		private Gizmox.WebGUI.Forms.ToolBar queueToolBar;
		private Gizmox.WebGUI.Forms.ToolBarButton deletePortToolBtn;
		private Gizmox.WebGUI.Forms.ColumnHeader portExtNumber;
		private Gizmox.WebGUI.Forms.ColumnHeader closed;
		private Gizmox.WebGUI.Forms.ToolBarButton addToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton editToolBarButton;
		private Gizmox.WebGUI.Forms.ColumnHeader port;
		private Gizmox.WebGUI.Forms.ColumnHeader gatewayName;
		private Gizmox.WebGUI.Forms.ColumnHeader iconColumnHeader;

		#endregion Designer Fields

		#region Private Fields

		/// <summary>
		/// Index into the tenant array returned by GetTenants. It is used when loading, in the add
		/// check and in the editor constructor. The -1 default is always replaced in the
		/// constructor.
		/// </summary>
		private int _tenantIndex = -1;
		/// <summary>
		/// Set by portsListView_DoubleClick and passed to the InboundRules editor. It stays true
		/// only while every selected pair with an office rule has the same trimmed rule name as the
		/// first selected pair.
		/// </summary>
		private bool _sameDIDName = false;
		/// <summary>
		/// Set by portsListView_DoubleClick and passed to the editor. It stays true only when the
		/// DIDs on other lines also appear on the first selected line and every line contributes
		/// the same number of editable pairs.
		/// </summary>
		private bool _sameDIDNos = false;
		/// <summary>
		/// Set while an asynchronous error dialog is open, so a burst of failing refreshes shows
		/// only one dialog. EndDlgAsync clears it.
		/// </summary>
		private bool _modalDlgVis = false;
		/// <summary>
		/// For each external line, maps the rewrite data of a rule pair to its list row. It is
		/// compared with IEqDNComparer. Every loaded line has an entry, even when that line has no
		/// rules.
		/// </summary>
		private Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, ListViewItem>> _lineToItemDict = null;

		#endregion Private Fields

		#region Constructors

		/// <summary>
		///  
		/// </summary>
		public InboundRuleView(int tenantIndex)
		{
			InitializeComponent();

			this._tenantIndex = tenantIndex;
			// The sorter is off while rows are added and is set only after LoadItems finishes, so
			// the list is sorted once instead of on every insert.
			this.portsListView.ListViewItemSorter = null;
			this._modalDlgVis = false;
			this._lineToItemDict = new Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, ListViewItem>>(new IEqDNComparer());

			// The designer adds the icon column at index 1, and this removes it. After that, the
			// column order matches the order in which AddItem appends subitems: hidden, gateway,
			// DID, external number, line number, office, out of office.
			portsListView.InitImageList();
			portsListView.Columns.RemoveAt(1);
			portsListView.Columns[0].Width = 50;
			// Custom 16x16 DID number image for 2 in 1 rows 
			portsListView.SmallImageList.Images.Add(maskDidImg);
			//Custom 16x16 "up" image for 2 in 1 rows 
			portsListView.SmallImageList.Images.Add(callerIDImg);

			// A failed load, for example a tenant index outside the tenant array, leaves the view
			// empty and shows a message instead of failing construction.
			try
			{
				this.LoadItems();
			}
			catch (Exception exc)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion Constructors

		#region Designer

		protected override void Dispose(bool disposing)
		{
			// Tag can hold the edit grouping built by portsListView_DoubleClick. Clearing it here
			// and dropping the row map releases the references to rule objects.
			this.Tag = null;
			this._lineToItemDict = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			this.portsListView = new Gizmox.WebGUI.Forms.ListView();
			this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.gatewayName = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.didNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.portExtNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.port = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.open = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.closed = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.queueToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.deletePortToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.iconColumnHeader = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// portsListView
			// 
			this.portsListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.portsListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.iconColumnHeader,
				this.gatewayName,
				this.didNumber,
				this.portExtNumber,
				this.port,
				this.open,
				this.closed});
			this.portsListView.DataMember = null;
			this.portsListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.portsListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
			this.portsListView.ItemsPerPage = 20;
			this.portsListView.Location = new System.Drawing.Point(0, 0);
			this.portsListView.Name = "portsListView";
			this.portsListView.Size = new System.Drawing.Size(750, 507);
			this.portsListView.TabIndex = 0;
			this.portsListView.DoubleClick += new System.EventHandler(this.portsListView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Image = null;
			this.columnHeader1.Text = "";
			this.columnHeader1.Visible = false;
			this.columnHeader1.Width = 2;
			// 
			// gatewayName
			// 
			this.gatewayName.Image = null;
			this.gatewayName.Text = "did.list.gatewayname";
			this.gatewayName.Width = 150;
			// 
			// didNumber
			// 
			this.didNumber.Image = null;
			this.didNumber.Text = "did.list.didno";
			this.didNumber.Width = 100;
			// 
			// portExtNumber
			// 
			this.portExtNumber.Image = null;
			this.portExtNumber.Text = "did.list.portextno";
			this.portExtNumber.Width = 120;
			// 
			// port
			// 
			this.port.Image = null;
			this.port.Text = "did.list.assocport";
			this.port.Width = 130;
			// 
			// open
			// 
			this.open.Image = null;
			this.open.Text = "did.list.offh";
			this.open.Width = 130;
			// 
			// closed
			// 
			this.closed.Image = null;
			this.closed.Text = "did.list.outoffh";
			this.closed.Width = 130;
			// 
			// queueToolBar
			// 
			this.queueToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.queueToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.queueToolBar.BackColor = System.Drawing.Color.Gainsboro;
			this.queueToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
				this.addToolBarButton,
				this.editToolBarButton,
				this.deletePortToolBtn});
			this.queueToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			this.queueToolBar.DragHandle = false;
			this.queueToolBar.DropDownArrows = false;
			this.queueToolBar.ImageList = null;
			this.queueToolBar.Location = new System.Drawing.Point(0, 0);
			this.queueToolBar.MenuHandle = false;
			this.queueToolBar.Name = "queueToolBar";
			this.queueToolBar.RightToLeft = false;
			this.queueToolBar.ShowToolTips = true;
			this.queueToolBar.TabIndex = 1;
			// 
			// addToolBarButton
			// 
			this.addToolBarButton.CustomStyle = "";
			iconResourceHandle1.File = "DIDnumber_16x16.png";
			this.addToolBarButton.Image = iconResourceHandle1;
			this.addToolBarButton.ImageKey = null;
			this.addToolBarButton.Name = "addToolBarButton";
			this.addToolBarButton.Pushed = true;
			this.addToolBarButton.Size = 24;
			this.addToolBarButton.Text = "did.toolbar.adddid";
			this.addToolBarButton.ToolTipText = "";
			this.addToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// editToolBarButton
			// 
			this.editToolBarButton.CustomStyle = "";
			iconResourceHandle2.File = "Edit.png";
			this.editToolBarButton.Image = iconResourceHandle2;
			this.editToolBarButton.ImageKey = null;
			this.editToolBarButton.Name = "editToolBarButton";
			this.editToolBarButton.Pushed = true;
			this.editToolBarButton.Size = 24;
			this.editToolBarButton.Text = "did.toolbar.editdid";
			this.editToolBarButton.ToolTipText = "";
			this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// deletePortToolBtn
			// 
			this.deletePortToolBtn.CustomStyle = "";
			iconResourceHandle3.File = "Delete.png";
			this.deletePortToolBtn.Image = iconResourceHandle3;
			this.deletePortToolBtn.ImageKey = null;
			this.deletePortToolBtn.Name = "deletePortToolBtn";
			this.deletePortToolBtn.Pushed = true;
			this.deletePortToolBtn.Size = 24;
			this.deletePortToolBtn.Text = "did.toolbar.deldid";
			this.deletePortToolBtn.ToolTipText = "";
			this.deletePortToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// iconColumnHeader
			// 
			this.iconColumnHeader.Image = null;
			this.iconColumnHeader.Text = "";
			this.iconColumnHeader.Type = Gizmox.WebGUI.Forms.ListViewColumnType.Icon;
			this.iconColumnHeader.Width = 30;
			// 
			// InboundRuleView
			// 
			this.Controls.Add(this.portsListView);
			this.Controls.Add(this.queueToolBar);
			this.Size = new System.Drawing.Size(750, 507);
			this.Text = "ExternalLineView";
			this.ResumeLayout(false);
		}

		#endregion Designer

		#region Methods

		/// <summary>
		/// Runs only from the constructor. Every line gets an empty row map before its rules are
		/// read, so a later RefreshUserControl call for that line takes the incremental path. All
		/// pairs are collected first and then added between BeginUpdate and EndUpdate.
		/// </summary>
		private void LoadItems()
		{
			try
			{
				SOLLAVEX.Configuration.PhoneSystem phoneSystem = SOLLAVEX.Configuration.PhoneSystem.Root;
				SOLLAVEX.Configuration.Tenant tenant = phoneSystem.GetTenants()[this._tenantIndex];
				SOLLAVEX.Configuration.ExternalLine[] allLines = tenant.GetExternalLines();
				List<RuleToExternalLine> extLineRules = new List<RuleToExternalLine>();

				portsListView.BeginUpdate();
				foreach (SOLLAVEX.Configuration.ExternalLine line in allLines)
				{
					this._lineToItemDict[line] = new Dictionary<string, ListViewItem>();
					if (line.RoutingRules.Length > 0)
					{
						this.GetDidRules(line, extLineRules);
					}
				}

				foreach (RuleToExternalLine ruleToExtLine in extLineRules)
				{
					this.AddItem(ruleToExtLine);
				}

				portsListView.EndUpdate();
				portsListView.ListViewItemSorter = new InboundRuleComparer();
			}
			catch (Exception exc)
			{
				// EndUpdate must balance BeginUpdate before the exception goes back to the
				// constructor's handler.
				portsListView.EndUpdate();
				throw exc;
			}
		}

		/// <summary>
		/// Builds one row from a pair. At least one of OffRule and OutOfOffRule is set, because
		/// GetDidRules fills one of them when it creates a pair. The office rule wins for the icon
		/// and for the DID text. Subitems are appended in the same order as the columns.
		/// </summary>
		private void AddItem(RuleToExternalLine ruleToExtLine)
		{
			ListViewItem item = new ListViewItem("");

			// A rule with a DIDNumber condition gets image 0. Other rules, which GetDidRules
			// limits to DIDFull, get image 1.
			SOLLAVEX.Configuration.ExternalLineRule mainRule = ruleToExtLine.OffRule != null ? ruleToExtLine.OffRule : ruleToExtLine.OutOfOffRule;
			if (mainRule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.DIDNumber)
			{
				item.ImageIndex = 0;
			}
			else
			{
				item.ImageIndex = 1;
			}

			item.SubItems.Add(ruleToExtLine.ExtLine.Gateway.Name);

			string rewriteData = ruleToExtLine.OffRule != null ? ruleToExtLine.OffRule.Data : ruleToExtLine.OutOfOffRule.Data;
			item.SubItems.Add(rewriteData);
			item.SubItems.Add(ruleToExtLine.ExtLine.ExternalNumber);
			item.SubItems.Add(ruleToExtLine.ExtLine.Number);
			// With AlwaysOpen hours the office destination is appended twice, so it fills both the
			// office and out-of-office columns. If an out-of-office rule also exists, its
			// destination is appended after those two.
			if (ruleToExtLine.OffRule != null)
			{
				this.SetDestValue(ruleToExtLine.OffRule, item);
				if (ruleToExtLine.OffRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen)
				{
					this.SetDestValue(ruleToExtLine.OffRule, item);
				}
			}
			if (ruleToExtLine.OutOfOffRule != null)
			{
				this.SetDestValue(ruleToExtLine.OutOfOffRule, item);
			}

			// Assign item after all subitems are set, to prevent OnListviewResizing(); =>  TabControlResizeEventHandler(); => Invalid subitem index exception
			item.Tag = ruleToExtLine;
			portsListView.Items.Add(item);
			// The row is indexed by line and rewrite data. RefreshUserControl uses this to find
			// rows again, and it expects the line's entry to exist already.
			this._lineToItemDict[ruleToExtLine.ExtLine][rewriteData] = item;
		}

		/// <summary>
		/// Keeps only incoming rules with a DIDNumber or DIDFull condition and pairs them by their
		/// exact Data. The first rule with a given Data creates a pair and registers it. The next
		/// rule with the same Data joins that pair and unregisters it, so a third rule with that
		/// Data starts a new pair. For example, "100" with CustomRanges and then "100" with another
		/// hours type give one pair with both slots filled. Pairs are appended to extLineRules in
		/// the order they are first seen.
		/// </summary>
		private void GetDidRules(SOLLAVEX.Configuration.ExternalLine port, List<RuleToExternalLine> extLineRules)
		{
			RuleToExternalLine ruleToExtLine;
			Dictionary<string, RuleToExternalLine> didToRule = new Dictionary<string, RuleToExternalLine>();
			foreach (SOLLAVEX.Configuration.ExternalLineRule extLineRule in port.RoutingRules)
			{
				// Only DID Rules should be displayed
				if (extLineRule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.DIDNumber ||
                    extLineRule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.DIDFull)
				{
					// Only the incoming OFF/OUT OF OFF HOURS rules should be displayed:
					if (extLineRule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.Incoming)
					{
						if (didToRule.ContainsKey(extLineRule.Data))
						{
							ruleToExtLine = didToRule[extLineRule.Data];
							didToRule.Remove(extLineRule.Data);
						}
						else
						{
							ruleToExtLine = new RuleToExternalLine(port);
							extLineRules.Add(ruleToExtLine);
							didToRule[extLineRule.Data] = ruleToExtLine;
						}

						// These four hours types count as the office rule. Any other hours type
						// fills the out-of-office slot. If two rules of the same kind are paired,
						// the later one overwrites the earlier one in that slot.
						if (extLineRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.CustomRanges ||
							extLineRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen ||
							extLineRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.EiCalendar ||
							extLineRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.TimeIntervals)
						{
							ruleToExtLine.OffRule = extLineRule;
						}
						else
						{
							ruleToExtLine.OutOfOffRule = extLineRule;
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends exactly one subitem in every case, so the destination columns of each row stay
		/// aligned with the headers.
		/// </summary>
		private void SetDestValue(SOLLAVEX.Configuration.ExternalLineRule extLineRule, ListViewItem item)
		{
			if (extLineRule.Forward.To == SOLLAVEX.Configuration.DestinationType.None)
			{
				item.SubItems.Add(Language.GetTranslation("End"));
			}
			else if (extLineRule.Forward.To == SOLLAVEX.Configuration.DestinationType.External)
			{
				item.SubItems.Add(extLineRule.Forward.External);
			}
			else if (extLineRule.Forward.Internal != null)
			{
				item.SubItems.Add(extLineRule.Forward.Internal.Number);
			}
			else
			{
				// To prevent invalid subitem index exception
				item.SubItems.Add("");
			}
		}

		/// <summary>
		/// Handles all three toolbar buttons. Any sender other than the delete and edit buttons is
		/// treated as the add button.
		/// </summary>
		private void OnToolButtonClick(object sender, System.EventArgs e)
		{
			if (sender as ToolBarButton == this.deletePortToolBtn)
			{
				try
				{
					if (portsListView.SelectedItems.Count == 0)
					{
						return;
					}

					int prevSelectedIndex = portsListView.SelectedIndex;
					// Layout is suspended only when more than five rows are selected.
					bool useBeginEndUpdate = portsListView.SelectedItems.Count> 5 ;
					// Collects, per line, the DIDs (rewrite data) to delete. The int values are
					// unused placeholders, so the dictionary works as a set. If two selected rows
					// on the same line have the same DID, Add throws. The inner catch then reports
					// it and moves on to the next row.
					Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, int>> deletedDids = new Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, int>>(new IEqDNComparer());


					if ( useBeginEndUpdate )
						portsListView.BeginUpdate();

					foreach (ListViewItem item in this.portsListView.SelectedItems)
					{
						try
						{
							RuleToExternalLine rule = item.Tag as RuleToExternalLine;

							if (!deletedDids.ContainsKey(rule.ExtLine))
							{
								deletedDids[rule.ExtLine] = new Dictionary<string, int>();
							}

							if (rule.OffRule != null)
							{
								deletedDids[rule.ExtLine].Add(rule.OffRule.Data, 0);
							}
							else if (rule.OutOfOffRule != null)
							{
								deletedDids[rule.ExtLine].Add(rule.OutOfOffRule.Data, 0);
							}

							this.portsListView.Items.Remove(item);
							item.Tag = null;
						}
						catch (Exception exc)
						{
							MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					} 

					if ( useBeginEndUpdate )
						portsListView.EndUpdate();


					ArrayList arrayList = new ArrayList();
					arrayList.Add( deletedDids );
					// The configuration change runs through AsyncOp with the collected set. Rows
					// have already been removed from the list by this point.
					AsyncOp(arrayList, new ParameterizedThreadStart(DeleteInboundRules), Language.GetTranslation("deleting"), false, false);

					// Keeps the selection near where it was. For example, with 5 rows left and
					// index 7 previously selected, the last row (index 4) becomes selected.
					if (prevSelectedIndex < this.portsListView.Items.Count)
					{
						this.portsListView.SelectedIndex = prevSelectedIndex;
					}
					else if (this.portsListView.Items.Count > 0 && prevSelectedIndex >= this.portsListView.Items.Count)
					{
						// Select the last item from the list
						this.portsListView.SelectedIndex = this.portsListView.Items.Count - 1;
					}

				}
				catch (Exception exc)
				{
					MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}
			else if (sender as ToolBarButton == this.editToolBarButton)
			{
				this.portsListView_DoubleClick(null, EventArgs.Empty);
			}
			else // add btn
			{
				// The add check and the new editor both use _tenantIndex.
				if (SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[this._tenantIndex].GetExternalLines().Length > 0)
				{
					// A null grouping together with true for both flags opens the editor in create
					// mode.
					InboundRules inboundRules = new InboundRules(this._tenantIndex, null/*no did selected*/, true, true);
					Utilities.ControlToPanel( Parent as Panel, inboundRules);
				}
				else
				{
					MessageBox.Show(Language.GetTranslation("Please create a gateway or a VOIP Provider before creating a DID"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// For each line in the set, removes every DIDNumber or DIDFull rule whose Data is in the
		/// set, whether it is an office or out-of-office rule or an outgoing one. It then writes
		/// the reduced array back and saves. The loop reads the original RoutingRules while
		/// removing from a copy, so the enumeration never sees the changes.
		/// </summary>
		private void DeleteInboundRules(object args)
		{
			Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, int>> deletedDids = (args as ArrayList)[0] as Dictionary<SOLLAVEX.Configuration.DN, Dictionary<string, int>>;

			foreach (KeyValuePair<SOLLAVEX.Configuration.DN, Dictionary<string, int>> keyVal in deletedDids)
			{
				SOLLAVEX.Configuration.ExternalLine line = keyVal.Key as SOLLAVEX.Configuration.ExternalLine;
				List<SOLLAVEX.Configuration.ExternalLineRule> newRules = new List<SOLLAVEX.Configuration.ExternalLineRule>(line.RoutingRules);

				foreach (SOLLAVEX.Configuration.ExternalLineRule extLineRule in line.RoutingRules)
				{
					if (extLineRule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.DIDNumber ||
						extLineRule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.DIDFull)
					{
						if (keyVal.Value.ContainsKey( extLineRule.Data ))
						{
							newRules.Remove(extLineRule);
						}
					}
				}
				line.RoutingRules = newRules.ToArray();
				line.Save();
			}          
		}

		/// <summary>
		/// Prepares a multi-row edit. Selected rows whose forwarding matches the first selected row
		/// are grouped by line into editedDids. Rows that do not match are listed per line number
		/// as not editable. The two sameness flags are computed along the way. Edit, Yes on the
		/// warning, or no warning at all leads to EditDidEventHandler.
		/// </summary>
		private void portsListView_DoubleClick(object sender, System.EventArgs e)
		{
			MainForm mainForm = (Parent.Parent.Parent.Parent.Parent as MainForm);
			if (this.portsListView.SelectedItems.Count > 0)
			{
				RuleToExternalLine firstLineRuleToExtLine = this.portsListView.SelectedItems[0].Tag as RuleToExternalLine;
				Dictionary<SOLLAVEX.Configuration.DN, List<ExternalLineRulesPair>> editedDids = new Dictionary<SOLLAVEX.Configuration.DN, List<ExternalLineRulesPair>>(new IEqDNComparer());
				RuleToExternalLine ruleToExtLine;
				Dictionary<string, List<string>> invalidGatewayToDids = new Dictionary<string, List<string>>();
				// DIDs of the selected rows that share the first row's line. The _sameDIDNos check
				// below tests the DIDs of the other rows against this list.
				List<string> availableDids = this.GetAvaialableDids(firstLineRuleToExtLine.ExtLine);

				this._sameDIDName = true;
				this._sameDIDNos = true;
				foreach (ListViewItem item in this.portsListView.SelectedItems)
				{
					ruleToExtLine = item.Tag as RuleToExternalLine;

					//same DID Name
					if (this._sameDIDName)
					{
						// Rows without an office rule, or a first row without one, never clear the
						// name flag.
						if (firstLineRuleToExtLine.OffRule != null && ruleToExtLine.OffRule != null && !firstLineRuleToExtLine.OffRule.RuleName.Trim().Equals(ruleToExtLine.OffRule.RuleName.Trim()))
						{
							this._sameDIDName = false;
						}
					}

					//compare Forward rules
					if (this.FWRulesEquals(firstLineRuleToExtLine.OffRule, firstLineRuleToExtLine.OutOfOffRule, ruleToExtLine.OffRule, ruleToExtLine.OutOfOffRule))
					{
						if (editedDids.ContainsKey(ruleToExtLine.ExtLine))
						{
							editedDids[ruleToExtLine.ExtLine].Add(new ExternalLineRulesPair(ruleToExtLine.OffRule, ruleToExtLine.OutOfOffRule));
						}
						else
						{
							editedDids.Add(ruleToExtLine.ExtLine, new List<ExternalLineRulesPair>(new ExternalLineRulesPair[] { new ExternalLineRulesPair(ruleToExtLine.OffRule, ruleToExtLine.OutOfOffRule) }));
						}
					}
					else // it won't be possible to edit them
					{
						if (!invalidGatewayToDids.ContainsKey(ruleToExtLine.ExtLine.Number))
						{
							invalidGatewayToDids.Add(ruleToExtLine.ExtLine.Number, new List<string>());
						}

						if (ruleToExtLine.OffRule != null)
						{
							invalidGatewayToDids[ruleToExtLine.ExtLine.Number].Add(ruleToExtLine.OffRule.Data);
						}
						else if (ruleToExtLine.OutOfOffRule != null)
						{
							invalidGatewayToDids[ruleToExtLine.ExtLine.Number].Add(ruleToExtLine.OutOfOffRule.Data);
						}
					}

					//same DIDs numbers
					if (this._sameDIDNos)
					{
						// A DID missing from the first line clears the flag only when that row is
						// not already in the invalid list for its line, because such rows are left
						// out of the edit.
						if (ruleToExtLine.OffRule != null && !availableDids.Contains(ruleToExtLine.OffRule.Data.Trim()))
						{
							//if this DID was edited by the user, then it won't be invalid, because user will remove prev one.
							if (!invalidGatewayToDids.ContainsKey(ruleToExtLine.ExtLine.Number) || !invalidGatewayToDids[ruleToExtLine.ExtLine.Number].Contains(ruleToExtLine.OffRule.Data.Trim()))
								this._sameDIDNos = false;
						}
					}
				}
				this.Tag = editedDids;

				// Every line in editedDids must have the same number of pairs. For example, 2
				// pairs on one line and 1 on another clear the flag.
				if (this._sameDIDNos)
				{
					bool isFirst = false;
					int firstCount = 0;
					foreach (KeyValuePair<SOLLAVEX.Configuration.DN, List<ExternalLineRulesPair>> keyVal in editedDids)
					{
						if (!isFirst)
						{
							isFirst = true;
							firstCount = keyVal.Value.Count;
						}
						else if (this._sameDIDNos && keyVal.Value.Count != firstCount)
						{
							this._sameDIDNos = false;
							break;
						}
					}
				}

				if (invalidGatewayToDids.Count > 0)
				{
					string invalidRules = string.Empty;
					foreach (KeyValuePair<string, List<string>> keyVal in invalidGatewayToDids)
					{
						foreach (string did in keyVal.Value)
						{
							invalidRules += did + "[" + keyVal.Key + "], ";
						}
					}
					// Drops the trailing ", " left by the loop above. For example, "200[10],
					// 201[10], " becomes "200[10], 201[10]".
					invalidRules = invalidRules.Remove(invalidRules.Length - 2, 2);

					string msg = Language.GetTranslation("inboundrulesview.invalideditdids").Replace("%%DID%%", invalidRules);
					// A translation stored in quotes has every quote removed and its literal \r\n
					// sequences turned into real line breaks.
					if (msg.StartsWith("\""))
					{
						msg = msg.Replace("\"", string.Empty);
						msg = msg.Replace("\\r\\n", "\r\n");
					}

					// The flow goes on in EditDidEventHandler once the user answers, and the
					// method returns without clearing the tree selection.
					MessageBox.Show(msg, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, new EventHandler(EditDidEventHandler));
					return;
				}
				else
				{
					EditDidEventHandler(null, EventArgs.Empty);
				}
			} // if(this.portsListView.SelectedItems.Count > 0)
			mainForm.mainTreeView.SelectedNode = null;
		}

		/// <summary>
		/// A null sender means a direct call, which goes straight to the editor. Otherwise the
		/// sender is the dialog, and only Yes continues. The grouping is read back from Tag, where
		/// portsListView_DoubleClick left it.
		/// </summary>
		private void EditDidEventHandler(object sender, EventArgs e)
		{
			if (sender == null || (sender != null && (sender as Form).DialogResult == DialogResult.Yes))
			{
				InboundRules inboundRules = new InboundRules(this._tenantIndex, this.Tag as Dictionary<SOLLAVEX.Configuration.DN, List<ExternalLineRulesPair>>, this._sameDIDName, this._sameDIDNos);
				Utilities.ControlToPanel(Parent as Panel, inboundRules );
			}
		}

		/// <summary>
		/// Returns true only when both office rules exist and have the same condition type,
		/// destination type, destination and hours type, with equal ranges for CustomRanges and
		/// TimeIntervals. Then either both office rules are AlwaysOpen, or the out-of-office
		/// destinations match. A side that is AlwaysOpen and has no out-of-office rule uses its
		/// office rule in that role.
		/// </summary>
		private bool FWRulesEquals(SOLLAVEX.Configuration.ExternalLineRule mainOfRule, SOLLAVEX.Configuration.ExternalLineRule mainOutOfRule, SOLLAVEX.Configuration.ExternalLineRule checkedOffRule, SOLLAVEX.Configuration.ExternalLineRule checkedOutOffRule)
		{
			if (mainOfRule == null || checkedOffRule == null)
			{
				return false;
			}

			if (mainOfRule.Conditions.Condition.Type != checkedOffRule.Conditions.Condition.Type)
			{
				return false;
			}

			if (mainOfRule.Forward.To == checkedOffRule.Forward.To)
			{
				bool res = false;
				switch (mainOfRule.Forward.To)
				{
					case SOLLAVEX.Configuration.DestinationType.None:
						res = true;
						break;
					case SOLLAVEX.Configuration.DestinationType.External:
						// Destinations are compared with the == operator: strings for external
						// numbers, and whatever equality the Internal type gives for internal
						// ones.
						res = mainOfRule.Forward.External == checkedOffRule.Forward.External;
						break;
					default:
						res = mainOfRule.Forward.Internal == checkedOffRule.Forward.Internal;
						break;
				}
				
				//Check main OF hour condition
				if (mainOfRule.Conditions.Hours.Type != checkedOffRule.Conditions.Hours.Type)
				{
					return false;
				}

				//if main condition is "custom range" all the hours must be the same
				if (mainOfRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.CustomRanges || mainOfRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.TimeIntervals)
				{
					if (!this.HaoursRangeEquals(mainOfRule.HoursRanges, checkedOffRule.HoursRanges))
					{
						return false;
					}
				}

				//check forward rules
				if (!res)
				{
					return false;
				}

				//if DID is "offhours always" we don't need to compare main and checked Of rules
				if (mainOfRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen && checkedOffRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen)
				{
					return true;
				}

				//if main DID is "offhours always" and checked did is not
				// then we should check checked offRule with main OutOfOff rule
				if (mainOutOfRule == null && mainOfRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen)
				{
					mainOutOfRule = mainOfRule;
				}
				// if main DID is not "offhours always" and checked did is "offHour always" we should do the opposite
				if (checkedOutOffRule == null && checkedOffRule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AlwaysOpen)
				{
					checkedOutOffRule = checkedOffRule;
				}

				if (mainOutOfRule == null || checkedOutOffRule == null)
				{
					return false;
				}

				if (mainOutOfRule.Forward.To != checkedOutOffRule.Forward.To)
				{
					return false;
				}

				switch (mainOutOfRule.Forward.To)
				{
					case SOLLAVEX.Configuration.DestinationType.None:
						return true;
					case SOLLAVEX.Configuration.DestinationType.External:
						if (mainOutOfRule.Forward.External == checkedOutOffRule.Forward.External)
						{
							return true;
						}
						break;
					default:
						if (mainOutOfRule.Forward.Internal == checkedOutOffRule.Forward.Internal)
						{
							return true;
						}
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// Requires equal lengths and checks that each range in the first array has a range in the
		/// second with the same day and the same start and end hour and minute. Seconds are
		/// ignored. Each range is searched for only in the first-to-second direction. For example,
		/// Mon 09:00-17:00 matches Mon 09:00-17:30 on start but not on end, so the result is false.
		/// </summary>
		private bool HaoursRangeEquals(SOLLAVEX.Configuration.HoursRange[] fHrRangeArr, SOLLAVEX.Configuration.HoursRange[] sHrRangeArr)
		{
			if (fHrRangeArr.Length != sHrRangeArr.Length)
			{
				return false;
			}

			foreach (SOLLAVEX.Configuration.HoursRange firstHrRange in fHrRangeArr)
			{
				bool atLeastOneEquals = false;
				foreach (SOLLAVEX.Configuration.HoursRange secondHrRange in sHrRangeArr)
				{
					if (firstHrRange.DayOfWeek == secondHrRange.DayOfWeek)
					{
						if (firstHrRange.StartTime.Hour == secondHrRange.StartTime.Hour && firstHrRange.StartTime.Minute == secondHrRange.StartTime.Minute)
						{
							if (firstHrRange.EndTime.Hour == secondHrRange.EndTime.Hour && firstHrRange.EndTime.Minute == secondHrRange.EndTime.Minute)
							{
								atLeastOneEquals = true;
								break;
							}
						}
					}
				}

				if (!atLeastOneEquals)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Walks the selected rows, not the rule configuration. It collects each trimmed DID once,
		/// taken from the office rule or else the out-of-office rule, for rows on the given line.
		/// Lines are compared with == here rather than with IEqDNComparer.
		/// </summary>
		private List<string> GetAvaialableDids(SOLLAVEX.Configuration.DN firstLine)
		{
			List<string> dids = new List<string>();

			if (this.portsListView.SelectedItems.Count == 0)
			{
				return dids;
			}

			RuleToExternalLine ruleToExtLine;
			foreach (ListViewItem item in this.portsListView.SelectedItems)
			{
				ruleToExtLine = item.Tag as RuleToExternalLine;
				if (ruleToExtLine.ExtLine == firstLine)
				{
					if (ruleToExtLine.OffRule != null && !dids.Contains(ruleToExtLine.OffRule.Data.Trim()))
					{
						dids.Add(ruleToExtLine.OffRule.Data.Trim());
					}
					else if (ruleToExtLine.OutOfOffRule != null && !dids.Contains(ruleToExtLine.OutOfOffRule.Data.Trim()))
					{
						dids.Add(ruleToExtLine.OutOfOffRule.Data.Trim());
					}
				}
			}  
			return dids;
		}

		#endregion Methods

		#region Overrides

		/// <summary>
		/// Reacts only to external-line notifications. updated true covers both new and changed
		/// lines, and false means the line was removed. Other object types are ignored.
		/// </summary>
		public override void RefreshUserControl(object obj, bool updated, string EntryName)
		{
			if (obj is SOLLAVEX.Configuration.ExternalLine)
			{
				try
				{
					SOLLAVEX.Configuration.ExternalLine line = obj as SOLLAVEX.Configuration.ExternalLine;
					if (updated)
					{
						//
						// "Updated" means "added" OR "changed"
						//
						if (!_lineToItemDict.ContainsKey(line))
						{
							_lineToItemDict[line] = new Dictionary<string, ListViewItem>();
							if (line.RoutingRules.Length > 0)
							{
								List<RuleToExternalLine> extLineRules = new List<RuleToExternalLine>();
								this.GetDidRules(line, extLineRules);
								foreach (RuleToExternalLine ruleToExtLine in extLineRules)
								{
									this.AddItem(ruleToExtLine);
								}

							}
						}
						else
						{
							// Incremental refresh:
							// Three steps:
							// 1.Get the fresh routing rules;
							// 2.Delete the old unnecessary listview items and edit the existing items;
							// 3.Add the new listview items if any.

							// Step 1
							Dictionary<string, ListViewItem> old_RewriteToItem_Dict = _lineToItemDict[line];
							// The new map is stored before any AddItem call, so rows created below
							// are registered in it, not in the old one.
							Dictionary<string, ListViewItem> new_RewriteToItem_Dict = _lineToItemDict[line] = new Dictionary<string, ListViewItem>();

							// Get fresher list of rules
							List<RuleToExternalLine> extLineRules = new List<RuleToExternalLine>();
							this.GetDidRules(line, extLineRules);

							// Step 2
							// After GetDidRules() we have new dictionary - object line <=> new DID rules.

							// check every new DID rule in old dictionary 
							// - move over item to new dict if exists or create a new one
							foreach (RuleToExternalLine ruleToExtLine in extLineRules)
							{
								// Only items with offHour DID Rule should be updated, because this will dubplicate existing item in listView
								if (ruleToExtLine.OffRule != null)
								{
									string rtype = ruleToExtLine.OffRule.Data;
									if (old_RewriteToItem_Dict.ContainsKey(rtype))
									{
										// Edit the existing lvitem
										ListViewItem item = old_RewriteToItem_Dict[rtype];
										// A row that is kept gets the fresh pair in its Tag, but
										// the subitem texts it shows are not rebuilt.
										item.Tag = ruleToExtLine;
										new_RewriteToItem_Dict[rtype] = item;
										old_RewriteToItem_Dict.Remove(rtype);
									}
									else
									{
										this.AddItem(ruleToExtLine);
									}
								}
							}

							// Remaining old items must be removed - they have remained unassigned
							foreach (KeyValuePair<string, ListViewItem> rwKvPair in old_RewriteToItem_Dict)
							{
								portsListView.Items.Remove(rwKvPair.Value);
								rwKvPair.Value.Tag = null;
							}
							old_RewriteToItem_Dict = null;

							// Restore object line <=> dictionary
							old_RewriteToItem_Dict = _lineToItemDict[line];
							_lineToItemDict[line] = null;
							_lineToItemDict.Remove(line);
							_lineToItemDict[line] = old_RewriteToItem_Dict;

						} // if (!_lineToItemDict.ContainsKey(line))
					}
					else
					{
						//
						// Removing DN (gateway)
						//
						if (_lineToItemDict.ContainsKey(line))
						{
							// Every row of the removed line leaves the list, its Tag is cleared,
							// and the line's entry is dropped.
							Dictionary<string, ListViewItem> dict = _lineToItemDict[line];
							foreach (KeyValuePair<string, ListViewItem> kvPair in dict)
							{
								portsListView.Items.Remove(kvPair.Value);
								kvPair.Value.Tag = null;
							}
							_lineToItemDict[line] = null;
							_lineToItemDict.Remove(line);
						}
					}
				} //try
				catch (Exception exc)
				{
					// Only the first failure shows an async dialog. Later failures are dropped
					// until EndDlgAsync resets the flag.
					if (!_modalDlgVis)
					{
						_modalDlgVis = true;
						DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + exc.Message, null);
					}
				}
			}
		}

		/// <summary>
		/// Called when the async dialog ends, so the next refresh error can show a dialog again.
		/// </summary>
		protected override void EndDlgAsync()
		{
			_modalDlgVis = false;
		}

		#endregion Overrides

	} // class InboundRuleView
} // namespace WebGuiInterface.ItemsView
