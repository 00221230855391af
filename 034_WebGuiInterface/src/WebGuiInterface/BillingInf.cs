/*
 * Presents a tenant's billing entries (name, prefix, rate) in an editable web grid and writes
 * edits back as tenant properties named BILL_ plus a four-digit index, each holding a one-element
 * XML value with attributes n, p and r, alongside a BILLENTRIES property that holds the highest
 * index in use. LoadItems fills the grid and a parallel row list, and the Apply button runs
 * SaveSettings, which deletes queued removals, renumbers later entries, creates new ones and
 * restores a snapshot on failure. The filter panel hides and re-adds rows from the parallel list
 * by name prefix. Import and export move entries through an XML file, and the download is served
 * back to the browser by the gateway request handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using DataGridViewColumn=System.Windows.Forms.DataGridViewColumn;
using DataGridViewColumnSortMode=Gizmox.WebGUI.Forms.DataGridViewColumnSortMode;
using Control=Gizmox.WebGUI.Forms.Control;
using DockStyle=Gizmox.WebGUI.Forms.DockStyle;
using ToolBarButton = Gizmox.WebGUI.Forms.ToolBarButton;
using Panel = Gizmox.WebGUI.Forms.Panel;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewRowCancelEventArgs = Gizmox.WebGUI.Forms.DataGridViewRowCancelEventArgs;
using MessageBoxButtons = Gizmox.WebGUI.Forms.MessageBoxButtons;
using MessageBoxIcon = Gizmox.WebGUI.Forms.MessageBoxIcon;
using OpenFileDialog = Gizmox.WebGUI.Forms.OpenFileDialog;
using SortOrder = Gizmox.WebGUI.Forms.SortOrder;

namespace WebGuiInterface
{
	/// <summary>
	/// Editor for the billing rate entries of the current tenant.
	/// </summary>
	public class BillingInf : WebGuiInterface.Base_Controls.BaseControl, Gizmox.WebGUI.Common.Interfaces.IGatewayComponent
	{
		// ReSharper disable InconsistentNaming
		private System.ComponentModel.IContainer components;

		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn nameCol;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn prefixCol;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn rateCol;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		/// <summary>
		/// Editing grid; its Tag holds the list of TenantProperty objects whose rows were deleted,
		/// which SaveSettings deletes from the tenant on Apply.
		/// </summary>
		private Gizmox.WebGUI.Forms.DataGridView billDataGridView;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn name;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn prefix;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn rate;
		private Gizmox.WebGUI.Forms.ToolBar extToolBar;
		private Gizmox.WebGUI.Forms.ToolBarButton applyToolButton;
		private Gizmox.WebGUI.Forms.ToolBarButton importToolButton;
		private Gizmox.WebGUI.Forms.ToolBarButton exportToolButton;
		private Gizmox.WebGUI.Forms.Panel filterPanel;
		private Gizmox.WebGUI.Forms.Label filterLabel;
		private Gizmox.WebGUI.Forms.TextBox filterTextBox;
		private Gizmox.WebGUI.Forms.Button searchButton;
		private ToolBarButton showFilterToolButton;
		private Panel gridBillPanel;

		/// <summary>
		/// Snapshot of tenant properties that RollBack recreates when SaveSettings fails; refreshed
		/// after each successful save.
		/// </summary>
		List<TenantProperty> backUpTenantList = new List<TenantProperty>();
		/// <summary>
		/// Full set of grid rows, kept apart from the grid so the filter can remove rows from the
		/// grid and add them back later in this list's order.
		/// </summary>
		private List<System.Windows.Forms.DataGridViewRow> _billingsRowsList = new List<System.Windows.Forms.DataGridViewRow>();
		/// <summary>
		/// Shared parser reused by LoadItems and CheckAndSaveProp; each LoadXml call replaces its
		/// previous content.
		/// </summary>
		private XmlDocument _xmlDoc;
		// ReSharper restore InconsistentNaming


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The grid is disposed through the base class helper before the container and base
			// disposal run.
			this.DisposeGrid(this.billDataGridView);
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Generated Component Designer code
		private void InitializeComponent()
		{
			this.nameCol = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.prefixCol = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.rateCol = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.billDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
			this.name = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.prefix = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.rate = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.extToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.applyToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.importToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.exportToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.showFilterToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.filterPanel = new Gizmox.WebGUI.Forms.Panel();
			this.searchButton = new Gizmox.WebGUI.Forms.Button();
			this.filterLabel = new Gizmox.WebGUI.Forms.Label();
			this.filterTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.gridBillPanel = new Gizmox.WebGUI.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.billDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// nameCol
			// 
			this.nameCol.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.nameCol.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.nameCol.HeaderText = "adv.prm.grid.namecol";
			this.nameCol.MaxInputLength = -1;
			this.nameCol.Name = "nameCol";
			this.nameCol.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.nameCol.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.nameCol.Width = 200;
			// 
			// prefixCol
			// 
			this.prefixCol.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.prefixCol.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.prefixCol.HeaderText = "adv.prm.grid.desccol";
			this.prefixCol.MaxInputLength = -1;
			this.prefixCol.Name = "prefixCol";
			this.prefixCol.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.prefixCol.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.prefixCol.Width = 280;
			// 
			// rateCol
			// 
			this.rateCol.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.rateCol.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.rateCol.HeaderText = "adv.prm.grid.valccol";
			this.rateCol.MaxInputLength = -1;
			this.rateCol.Name = "rateCol";
			this.rateCol.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.rateCol.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.rateCol.Width = 250;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn1.HeaderText = "adv.prm.grid.namecol";
			this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewTextBoxColumn1.Width = 200;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn2.HeaderText = "adv.prm.grid.desccol";
			this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn2.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewTextBoxColumn2.Width = 280;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn3.HeaderText = "bill.grid.ratecol";
			this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn3.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewTextBoxColumn3.Width = 250;
			// 
			// billDataGridView
			// 
			this.billDataGridView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.billDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.billDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.name,
            this.prefix,
            this.rate});
			this.billDataGridView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.billDataGridView.ItemsPerPage = 500;
			this.billDataGridView.Location = new System.Drawing.Point(0, 26);
			this.billDataGridView.Name = "billDataGridView";
			this.billDataGridView.RowHeadersWidth = 50;
			this.billDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.billDataGridView.Size = new System.Drawing.Size(957, 308);
			this.billDataGridView.TabIndex = 0;
			this.billDataGridView.TotalItems = 1;
			this.billDataGridView.UserDeletingRow += new Gizmox.WebGUI.Forms.DataGridViewRowCancelEventHandler(this.billDataGridView_UserDeletingRow);
			// 
			// name
			// 
			this.name.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.name.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.name.HeaderText = "bill.grid.namecol";
			this.name.MaxInputLength = -1;
			this.name.Name = "name";
			this.name.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.name.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.name.Width = 150;
			// 
			// prefix
			// 
			this.prefix.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.prefix.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.prefix.HeaderText = "bill.grid.prefixcol";
			this.prefix.MaxInputLength = -1;
			this.prefix.Name = "prefix";
			this.prefix.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.prefix.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.prefix.Width = 100;
			// 
			// rate
			// 
			this.rate.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.rate.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.rate.HeaderText = "bill.grid.ratecol";
			this.rate.MaxInputLength = -1;
			this.rate.Name = "rate";
			this.rate.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.rate.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.rate.Width = 150;
			// 
			// extToolBar
			// 
			this.extToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.extToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.extToolBar.BackColor = System.Drawing.Color.Gainsboro;
			this.extToolBar.BorderWidth = 2;
			this.extToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.applyToolButton,
            this.importToolButton,
            this.exportToolButton,
            this.showFilterToolButton});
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
			// applyToolButton
			// 
			this.applyToolButton.CustomStyle = "";
			this.applyToolButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("apply.png")));
			this.applyToolButton.ImageKey = null;
			this.applyToolButton.Name = "applyToolButton";
			this.applyToolButton.Pushed = true;
			this.applyToolButton.Size = 24;
			this.applyToolButton.Text = "Apply";
			this.applyToolButton.ToolTipText = "";
			this.applyToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// importToolButton
			// 
			this.importToolButton.CustomStyle = "";
			this.importToolButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("arr_down.png")));
			this.importToolButton.Name = "importToolButton";
			this.importToolButton.Pushed = true;
			this.importToolButton.Size = 24;
			this.importToolButton.Text = "bill.import";
			this.importToolButton.ToolTipText = "";
			this.importToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// exportToolButton
			// 
			this.exportToolButton.CustomStyle = "";
			this.exportToolButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("arr_up.png")));
			this.exportToolButton.Name = "exportToolButton";
			this.exportToolButton.Pushed = true;
			this.exportToolButton.Size = 24;
			this.exportToolButton.Text = "bill.export";
			this.exportToolButton.ToolTipText = "";
			this.exportToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// showFilterToolButton
			// 
			this.showFilterToolButton.CustomStyle = "";
			this.showFilterToolButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("General-16x16.png")));
			this.showFilterToolButton.Name = "showFilterToolButton";
			this.showFilterToolButton.Pushed = true;
			this.showFilterToolButton.Size = 24;
			this.showFilterToolButton.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.ToggleButton;
			this.showFilterToolButton.Text = "bill.showfilter";
			this.showFilterToolButton.ToolTipText = "";
			this.showFilterToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// filterPanel
			// 
			this.filterPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.filterPanel.BackColor = System.Drawing.Color.Silver;
			this.filterPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.filterPanel.Controls.Add(this.searchButton);
			this.filterPanel.Controls.Add(this.filterLabel);
			this.filterPanel.Controls.Add(this.filterTextBox);
			this.filterPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			this.filterPanel.Location = new System.Drawing.Point(0, 0);
			this.filterPanel.Name = "filterPanel";
			this.filterPanel.Size = new System.Drawing.Size(957, 26);
			this.filterPanel.TabIndex = 2;
			this.filterPanel.Visible = false;
			// 
			// searchButton
			// 
			this.searchButton.Location = new System.Drawing.Point(394, 2);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(88, 22);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "searchbtn";
			this.searchButton.Visible = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// filterLabel
			// 
			this.filterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.filterLabel.Location = new System.Drawing.Point(3, 6);
			this.filterLabel.Name = "filterLabel";
			this.filterLabel.Size = new System.Drawing.Size(192, 14);
			this.filterLabel.TabIndex = 1;
			this.filterLabel.Text = "bill.filter";
			// 
			// filterTextBox
			// 
			this.filterTextBox.Location = new System.Drawing.Point(223, 3);
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.Size = new System.Drawing.Size(165, 20);
			this.filterTextBox.TabIndex = 0;
			this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
			// 
			// gridBillPanel
			// 
			this.gridBillPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.gridBillPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.gridBillPanel.Controls.Add(this.billDataGridView);
			this.gridBillPanel.Controls.Add(this.filterPanel);
			this.gridBillPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.gridBillPanel.Location = new System.Drawing.Point(0, 28);
			this.gridBillPanel.Name = "gridBillPanel";
			this.gridBillPanel.Size = new System.Drawing.Size(957, 334);
			this.gridBillPanel.TabIndex = 3;
			// 
			// BillingInf
			// 
			this.Controls.Add(this.gridBillPanel);
			this.Controls.Add(this.extToolBar);
			this.Size = new System.Drawing.Size(957, 362);
			this.Text = "BilingInf";
			((System.ComponentModel.ISupportInitialize)(this.billDataGridView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Builds the controls, then sets up the removed-property list in the grid Tag, which
		/// billDataGridView_UserDeletingRow and SaveSettings both rely on.
		/// </summary>
		public BillingInf()
		{
			this.InitializeComponent();
			//
			//This is needed for keeping track what f is removed from grid
			this.billDataGridView.Tag = new List<TenantProperty>();
			//
			this._xmlDoc = new XmlDocument();

		}

		/// <summary>
		/// Attached in OnLoad, so runs after each grid sort and reorders the row list the same way,
		/// so rows the filter adds back appear in sorted order.
		/// </summary>
		void billDataGridView_Sorted(object sender, EventArgs e)
		{
			try
			{
				this._billingsRowsList.Sort(Comparison);
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Comparison function for sorting Grid
		/// </summary>
		/// <param name="row1"></param>
		/// <param name="row2"></param>
		/// <returns></returns>
		// ReSharper disable ParameterHidesMember
		public int Comparison(System.Windows.Forms.DataGridViewRow row1, System.Windows.Forms.DataGridViewRow row2)
		{
			// ReSharper restore ParameterHidesMember
			if (row1 == row2)
			{
				// The same row compares equal to itself, which List.Sort expects.
				return 0;
			}

			// Compares the cells of the grid's current sort column; a null in row1 puts it first
			// when ascending and last when descending.
			if (row1.Cells[billDataGridView.SortedColumn.Index].Value == null)
			{
				// Ascending gives -1*1 = -1, so row1 sorts before row2; descending gives -1*-1 =
				// 1.
				return -1*(this.billDataGridView.SortOrder == SortOrder.Ascending? 1 : -1);
			}
			if (row2.Cells[billDataGridView.SortedColumn.Index].Value == null)
			{
				// A null only in row2 mirrors the previous case, so nulls stay grouped at the
				// start in ascending order.
				return this.billDataGridView.SortOrder == SortOrder.Ascending ? 1 : -1;
			}
			// Otherwise the cell texts are compared with String.Compare and the sign flipped for
			// descending, e.g. "10" vs "9" gives a negative result ascending, since digits compare
			// as text, not numbers.
			return (this.billDataGridView.SortOrder == SortOrder.Ascending? 1 : -1) *  String.Compare(row1.Cells[billDataGridView.SortedColumn.Index].Value.ToString(), row2.Cells[billDataGridView.SortedColumn.Index].Value.ToString());
		}

		/// <summary>
		/// Loads entries first and attaches the sort handler afterwards; any failure shows a
		/// message box instead of propagating.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			//
			try
			{
				this.LoadItems();
				this.billDataGridView.Sorted += new EventHandler(billDataGridView_Sorted);
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void LoadItems()
		{

			//load bill enties
			Tenant currentTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
			// Without a BILLENTRIES property nothing is loaded and the grid stays empty.
			TenantProperty entries = currentTenant.GetPropertyByName("BILLENTRIES");
			if (entries == null)
			{
				return;
			}

			Utilities.StringToInt(entries.Value);
			TenantProperty[] properties = currentTenant.GetProperties();
			foreach (TenantProperty p in properties)
			{
				// Every property whose name contains "BILL_" is parsed; values that fail to parse
				// or lack three attributes are skipped silently by the empty catch.
				if (p.Name.Contains("BILL_"))
					try
					{
						_xmlDoc.LoadXml(p.Value);
						// The first three attributes are taken by position, so their order in the
						// stored value decides which becomes name, prefix and rate.
						if (_xmlDoc.FirstChild.Attributes.Count > 2)
						{
							int row = this.billDataGridView.Rows.Add(new object[] { _xmlDoc.FirstChild.Attributes[0].Value, _xmlDoc.FirstChild.Attributes[1].Value, _xmlDoc.FirstChild.Attributes[2].Value });
							// The row Tag is the entry index parsed from the last four characters
							// of the name, e.g. "BILL_0007" gives 7; SaveSettings compares it with
							// the first deleted index.
							this.billDataGridView.Rows[row].Tag = Utilities.StringToInt(p.Name.Substring(p.Name.Length - 4, 4));
							// The first cell carries the TenantProperty so later saves can update
							// or delete that exact property.
							this.billDataGridView.Rows[row].Cells[0].Tag = p;
							this.backUpTenantList.Add(p);
							// The entry with index 0 gets a read-only name, and
							// billDataGridView_UserDeletingRow refuses to delete it.
							if ((int)(this.billDataGridView.Rows[row].Tag) == 0)
							{
								this.billDataGridView.Rows[row].Cells[0].ReadOnly = true;
							}
						}
					}
					catch
					{
					}
			}
			// Rebuilds the filter's row list from the grid, keeping only rows whose first cell has
			// a value, which leaves out empty rows such as the grid's new-row line.
			this._billingsRowsList=new List<DataGridViewRow>();
			foreach (DataGridViewRow row in (System.Collections.IEnumerable)this.billDataGridView.Rows)
			{
				if (row.Cells.Count!=0)
				{
					if (row.Cells[0].Value!=null)
					{
						this._billingsRowsList.Add(row);
					}
				}
			}
		}

		/// <summary>
		/// Writes the grid back to the tenant: deletes removed entries, renumbers entries after the
		/// first gap, saves changed rows, creates new ones and updates BILLENTRIES; on any
		/// exception it restores the backup snapshot.
		/// </summary>
		void SaveSettings()
		{
			Tenant currentTenant = null;
			try
			{
				currentTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
				// Sentinel meaning no entry was deleted; it is lowered to the smallest index among
				// deleted properties.
				int firstEntryIndex = int.MaxValue;
				int newRowIndex;
				int oldEntries = 0;

				TenantProperty entriesProp = currentTenant.GetPropertyByName("BILLENTRIES");
				if (entriesProp == null)
				{
					oldEntries = 0;
				}
				else
				{
					oldEntries = Utilities.StringToInt(entriesProp.Value);
				}
				// BILLENTRIES holds the highest index used, so new entries start one above it,
				// e.g. stored "5" gives 6.
				int tempEntryIndex = oldEntries + 1;

				//Deleting removed props
				if (this.billDataGridView.Tag != null)
				{
					// Properties queued by row deletions; each is deleted now and its index parsed
					// from the last four name characters.
					List<TenantProperty> removedProp = this.billDataGridView.Tag as List<TenantProperty>;
					if (removedProp != null)
						foreach (TenantProperty tenantprty in removedProp)
						{
							try
							{
								tenantprty.Delete();
								newRowIndex= Utilities.StringToInt(tenantprty.Name.Substring(tenantprty.Name.Length - 4, 4));
								if (newRowIndex < firstEntryIndex)
								{
									firstEntryIndex = newRowIndex;
								}
							}
							catch (Exception ex)
							{
								Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								// A failed delete shows the error and leaves SaveSettings without
								// saving anything further or rolling back.
								return;
							}
						}
					// The queue is cleared only after every delete in it has succeeded.
					removedProp.Clear();
				}
				//change their indexes and recreate everything
				if (firstEntryIndex != int.MaxValue)
				{
					// Entries at or above the first deleted index are deleted and renumbered from
					// there, so indices stay contiguous. Example: entries 1 to 5 with 3 deleted
					// gives first index 3; rows tagged 4 and 5 lose their properties here and are
					// recreated below as 3 and 4.
					tempEntryIndex = firstEntryIndex;
					foreach (DataGridViewRow row in (System.Collections.IEnumerable)this.billDataGridView.Rows)
					{
						if (row.Tag != null && (int)row.Tag >= firstEntryIndex)
						{
							if (row.Cells.Count > 2 && row.Cells["name"].Tag != null)
							{
								(row.Cells["name"].Tag as TenantProperty).Delete();
								// Clearing the Tag makes the following loop treat the row as new
								// and create a property for it.
								row.Cells["name"].Tag = null;
							}
						}
					}
				}
				//calculate all rows in grid for providing indexes and possible new rows
				foreach (DataGridViewRow row in (System.Collections.IEnumerable)this.billDataGridView.Rows)
				{
					// Only rows with non-empty name, prefix and rate are saved; incomplete rows
					// are left in the grid but not stored.
					if (row.Cells.Count > 2 && row.Cells["name"].Value != null && row.Cells["prefix"].Value != null && row.Cells["rate"].Value != null && row.Cells["name"].Value.ToString() != string.Empty && row.Cells["prefix"].Value.ToString() != string.Empty && row.Cells["rate"].Value.ToString() != string.Empty)
					{
						if (row.Cells["name"].Tag != null)
						{
							// A row already tied to a property is rewritten only when its cells
							// differ from the stored value.
							CheckAndSaveProp(row);
						}
						else
						{
							// New or renumbered rows get the next index; the post-increment leaves
							// tempEntryIndex one past the last index assigned.
							row.Cells["name"].Tag = CreateTenProp(tempEntryIndex, currentTenant, row);
							row.Tag = tempEntryIndex++;
							// The row is put into the filter list at its grid position, or
							// appended when the list is shorter.
							if (this._billingsRowsList.Count > row.Index)
							{
								this._billingsRowsList.Insert(row.Index, row);
							}
							else
							{
								this._billingsRowsList.Add(row);
							}
						}
					}
				}
				// Steps back to the last index assigned, e.g. after assigning 3 and 4 the value is
				// 5, and 4 is stored.
				tempEntryIndex--;
				//save no Of entries
				if (tempEntryIndex != oldEntries)
				{
					if (entriesProp != null)
					{
						entriesProp.Value = tempEntryIndex.ToString();
					}
					else
					{
						entriesProp = currentTenant.CreateProperty();
						entriesProp.Name = "BILLENTRIES";
						entriesProp.Type = PropertyType.PROPERTY_INT;
						entriesProp.Description = string.Empty;
						entriesProp.Value = tempEntryIndex.ToString();
					}
					// BILLENTRIES is written only when the highest index changed; a missing one is
					// created as an integer property.
					entriesProp.Save();
				}
				//Save BackUp list
				this.backUpTenantList.Clear();
				// The snapshot is replaced with every tenant property, not only billing ones, for
				// use by a later RollBack.
				TenantProperty[] properties = currentTenant.GetProperties();
				foreach (TenantProperty p in properties)
				{
					this.backUpTenantList.Add(p);
				}
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// RollBack gets the tenant looked up at the start of the try block, or null if
				// that lookup itself threw.
				this.RollBack(currentTenant);
			}
			return;
		}

		/// <summary>
		/// Restores billing properties from the snapshot: refreshes the tenant, deletes every
		/// property whose name contains "BILL_", then recreates each snapshot property as a new
		/// property.
		/// </summary>
		private void RollBack(Tenant tenant)
		{
			try
			{
				tenant.Refresh();
				TenantProperty[] properties = tenant.GetProperties();

				//remove all Tenant properties that have BILL_
				foreach (TenantProperty p in properties)
				{
					if (p.Name.Contains("BILL_"))
					{
						p.Delete();
					}
				}

				//restore BackUp   
				foreach (TenantProperty p in this.backUpTenantList)
				{
					// Every non-null snapshot entry is recreated, whatever its name, copying name,
					// type, value and description.
					if (p != null)
					{
						TenantProperty tprop = tenant.CreateProperty();
						tprop.Name = p.Name;
						tprop.Type = p.Type;
						tprop.Value = p.Value;
						tprop.Description = p.Description;
						tprop.Save();
					}

				}
				TenantProperty temp = tenant.GetPropertyByName("BILLENTRIES");
				if (temp != null)
				{
					// The count is set to one less than the snapshot size, matching an index range
					// that starts at 0.
					temp.Value = (this.backUpTenantList.Count - 1).ToString();
					temp.Save();
				}

			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Any failure here, including a Tag that is not a TenantProperty or a value that is not
		/// XML, is swallowed and the row is left unsaved.
		/// </summary>
		void CheckAndSaveProp(DataGridViewRow row)
		{
			TenantProperty tempTenProp = row.Cells["name"].Tag as TenantProperty;
			try
			{
				this._xmlDoc.LoadXml(tempTenProp.Value);
				if (this._xmlDoc.FirstChild.Attributes.Count > 2)
				{
					// Compares stored attributes with cells 0 to 2 by position; one difference in
					// name, prefix or rate triggers a rewrite.
					if (!this._xmlDoc.FirstChild.Attributes[0].Value.Equals(row.Cells[0].Value.ToString())
						 || !this._xmlDoc.FirstChild.Attributes[1].Value.Equals(row.Cells[1].Value.ToString())
						 || !this._xmlDoc.FirstChild.Attributes[2].Value.Equals(row.Cells[2].Value.ToString()))
					{
						// The value is rebuilt from the cell texts without XML escaping, e.g. name
						// "DE", prefix "49", rate "0.05" gives <b n="DE" p="49" r="0.05" />.
						tempTenProp.Value = string.Format("<b n=\"{0}\" p=\"{1}\" r=\"{2}\" />", row.Cells["name"].Value, row.Cells["prefix"].Value, row.Cells["rate"].Value);
						tempTenProp.Save();
					}
				}
			}
			catch { }

		}

		/// <summary>
		/// Creates and saves a new property for the row; the index is formatted as four digits,
		/// e.g. 12 gives "BILL_0012", which the Substring of the last four characters reads back as
		/// 12.
		/// </summary>
		TenantProperty CreateTenProp(int noOfEntries, Tenant tenant, DataGridViewRow row)
		{
			TenantProperty tempTenProp = tenant.CreateProperty();
			tempTenProp.Name = string.Format("BILL_{0:D4}", noOfEntries);
			tempTenProp.Description = string.Empty;
			tempTenProp.Type = PropertyType.PROPERTY_ANY;
			tempTenProp.Value = string.Format("<b n=\"{0}\" p=\"{1}\" r=\"{2}\" />", row.Cells["name"].Value, row.Cells["prefix"].Value, row.Cells["rate"].Value);
			tempTenProp.Save();
			return tempTenProp;

		}

		/// <summary>
		/// Cancels deletion of the index 0 entry; otherwise queues the row's property for deletion
		/// on Apply and drops the row from the filter list.
		/// </summary>
		void billDataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if (e.Row.Tag != null && ((int)e.Row.Tag)==0)
			{
				e.Cancel = true;
				return;
			}
			// Rows never saved carry no property, so nothing is queued for them.
			if (e.Row.Cells["name"].Tag != null && e.Row.Cells["name"].Tag is TenantProperty)
			{
				List<TenantProperty> removedProp = this.billDataGridView.Tag as List<TenantProperty>;
				if (removedProp != null) removedProp.Add(e.Row.Cells["name"].Tag as TenantProperty);
			}
			this._billingsRowsList.Remove(e.Row);
		}

		/// <summary>
		/// Dispatches toolbar clicks by comparing the sender with each button, since all four share
		/// this handler.
		/// </summary>
		void OnToolButtonClick(object sender, EventArgs e)
		{

			if (((ToolBarButton)sender) == this.applyToolButton)
			{
				this.SaveSettings();
			}
			if (((ToolBarButton)sender) == this.importToolButton)
			{
				this.ImportBillings();
			}
			if (((ToolBarButton)sender) == this.exportToolButton)
			{
				this.ExportBillings();
			}
			// ReSharper disable RedundantIfElseBlock
			if (((ToolBarButton)sender) == showFilterToolButton)
			// ReSharper restore RedundantIfElseBlock
			{
				// The toggle's pushed state shows or hides the filter panel.
				this.filterPanel.Visible = showFilterToolButton.Pushed;
				if (this.showFilterToolButton.Pushed == false)
				{
					// Clearing the text fires filterTextBox_TextChanged, which puts every listed
					// row back into the grid when the filter is hidden.
					this.filterTextBox.Text = String.Empty;
				}

				this.Update();
			}
		}

		/// <summary>
		/// Opens a single-file upload dialog limited to Utilities.MaxFileSize; the work happens in
		/// importDlg_FileOk once a file is accepted.
		/// </summary>
		private void ImportBillings()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = false;
			dlg.MaxFileSize = Utilities.MaxFileSize;
			dlg.Title = Base_Controls.Language.GetTranslation("Choose a file");
			dlg.FileOk += importDlg_FileOk;
			dlg.ShowDialog();
		}

		void importDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				OpenFileDialog dlg = (OpenFileDialog)sender;
				string targetFilePath = String.Empty;
				if (dlg.Files.Count > 0)
				{
					HttpPostedFileHandle file = dlg.Files[0];
					if (file.ContentLength > 0)
					{
						string fileName = Path.GetFileName(file.PostedFileName);
						// The extension check is case-sensitive, so a file ending in ".XML" is
						// rejected.
						if (!Path.GetExtension(fileName).Equals(".xml"))
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("bill.err.import"),
								  Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						// The upload is stored in the system temp folder under its client file
						// name and then imported from there.
						targetFilePath = Path.Combine(Path.GetTempPath(), fileName);
						file.SaveAs(targetFilePath);
						this.ImportProp(targetFilePath);
					}
				}
				// The dialog is disposed only on the normal path, not after the extension error or
				// an exception.
				dlg.Dispose();
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ExportBillings()
		{
			string tempFilePath;
			// Every export uses the same fixed file name in the temp folder.
			tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ExportedBillings.xml");
			// The gateway action is the hex-encoded UTF-8 of "File|" plus the path, which
			// ProcessRequest decodes.
			string data = Utilities.ToHexString(UTF8Encoding.UTF8.GetBytes(String.Format("File|{0}", tempFilePath)));

			LinkParameters linkParameters = new LinkParameters();
			linkParameters.Target = "_self";
			// The file is written before the link opens, so the gateway request finds it already
			// on disk.
			this.ExportProp(tempFilePath);
			// Opening the gateway link in the same window makes the browser call ProcessRequest
			// and download the file.
			Gizmox.WebGUI.Forms.Link.Open(new GatewayReference(this, data), linkParameters);
		}

		/// <summary>
		/// Imports the billing entries from an xml file
		/// </summary>
		/// <param name="fileName"></param>
		public void ImportProp(string fileName)
		{
			// Imports into the tenant at position 0 of GetTenants.
			Tenant tenant = PhoneSystem.Root.GetTenants()[0];
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities in the uploaded file are not fetched
			// while loading.
			xmlDocument.XmlResolver = null;

			try
			{
				try
				{
					xmlDocument.Load(fileName);
				}
				catch (XmlException ex)
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(string.Format(Base_Controls.Language.GetTranslation("bill.err.parsexml"), ex.Message), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Discover the root node
				XmlNode root = xmlDocument.SelectSingleNode("TenantProperties");

				// If root was not found...  You just cant be too careful...
				if (root == null)
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("bill.err.brokenxml"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Each child is expected in the form ExportProp produces: name, description, type
				// and a value element carrying n, p and r attributes.
				foreach (XmlNode node in root.ChildNodes)
				{
					//Must exist Name, Description, Type, Value
					XmlNode nameNode = node.SelectSingleNode("name");
					XmlNode valueNode = node.SelectSingleNode("value");
					XmlNode descriptionNode = node.SelectSingleNode("description");
					XmlNode typeNode = node.SelectSingleNode("type");

					//Also the Value itself must have Name and Value and Description attributes
					if (valueNode != null && valueNode.Attributes["n"] != null &&
						  valueNode.Attributes["p"] != null && valueNode.Attributes["r"] != null)
					{
						// An existing property with the same name is overwritten; otherwise a new
						// one is created with type ANY.
						TenantProperty prop = tenant.GetPropertyByName(nameNode.InnerText);
						// The value is rebuilt from the three attributes only, so extra attributes
						// in the file are dropped.
						string value = string.Format("<b n=\"{0}\" p=\"{1}\" r=\"{2}\"/>", valueNode.Attributes["n"].Value, valueNode.Attributes["p"].Value, valueNode.Attributes["r"].Value);
						if (prop == null)
						{
							prop = tenant.CreateProperty();
							prop.Name = nameNode.InnerText;
							// Some of the tags can be empty and must fallback to 'string.Empty'...
							prop.Description = descriptionNode != null ? descriptionNode.InnerText : "";
							prop.Type = PropertyType.PROPERTY_ANY;
						}
						// Properties are saved only when the rebuilt value differs from the stored
						// one.
						if (prop.Value != value)
						{
							prop.Value = value;
							prop.Save();
						}
					}
				}

				tenant = PhoneSystem.Root.GetTenants()[0];
				// Starting at -1 turns the count into the highest index, e.g. four BILL_
				// properties give 3, matching entries numbered from 0.
				int n = -1;

				TenantProperty[] properties = tenant.GetProperties();
				foreach (TenantProperty p in properties)
				{
					if (p.Name.StartsWith("BILL_"))
					{
						n++;
					}
				}
				TenantProperty entriesProp = tenant.GetPropertyByName("BILLENTRIES");
				if (entriesProp == null)
				{
					entriesProp = tenant.CreateProperty();
					entriesProp.Name = "BILLENTRIES";
					entriesProp.Description = "";
					entriesProp.Type = PropertyType.PROPERTY_ANY;
				}
				if (n.ToString() != entriesProp.Value.Trim())
				{
					entriesProp.Value = n.ToString();
					entriesProp.Save();
				}
				// The grid is cleared and reloaded so it shows the merged properties.
				this.billDataGridView.Rows.Clear();
				LoadItems();
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Function used as event for save xml file
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public void ExportProp(string fileName)
		{
			// Writes every tenant property whose value parses as a b element with n, p and r
			// attributes into a TenantProperties XML file at fileName.
			try
			{
				Tenant currentTenant = PhoneSystem.Root.GetTenants()[0];
				TenantProperty[] tptable = currentTenant.GetProperties();

				XmlDocument doc = new XmlDocument();
				XmlDocument doc2 = new XmlDocument();
				XmlElement root = doc2.CreateElement("TenantProperties");
				doc2.AppendChild(root);

				foreach (TenantProperty item in tptable)
				{
					try
					{
						// Values that are not XML throw here and the inner catch skips that
						// property.
						doc.LoadXml(item.Value);
						// Skip every property that is not a billing entry
						XmlNode node = doc.SelectSingleNode("b");
						if (node == null) continue;
						if (node.Attributes["n"] == null) continue;
						if (node.Attributes["p"] == null) continue;
						if (node.Attributes["r"] == null) continue;
						// Create the individual tags
						XmlElement property = doc2.CreateElement("TenantProperty");
						root.AppendChild(property);

						XmlElement name = doc2.CreateElement("name");
						name.InnerText = item.Name;
						property.AppendChild(name);

						XmlElement description = doc2.CreateElement("description");
						description.InnerText = item.Description;
						property.AppendChild(description);

						XmlElement type = doc2.CreateElement("type");
						type.InnerText = item.Type.ToString();
						property.AppendChild(type);

						XmlElement value = doc2.CreateElement("value");
						value.SetAttribute("n", node.Attributes["n"].Value);
						value.SetAttribute("p", node.Attributes["p"].Value);
						value.SetAttribute("r", node.Attributes["r"].Value);
						property.AppendChild(value);
					}
					catch
					{
					}
				}
				// Saving overwrites any earlier export at the same path.
				doc2.Save(fileName);
			}
			catch (Exception ex)
			{
				// Errors are shown with the plain message, without the translated title used
				// elsewhere.
				Gizmox.WebGUI.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void filterTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// The text is lower-cased here so the prefix match in CheckEnteredText ignores case.
			this.CheckEnteredText(this.filterTextBox.Text.ToLower());
		}

		/// <summary>
		/// Filters the grid to rows whose name starts with text; first it adds grid rows not yet in
		/// the row list, then hides or re-adds listed rows.
		/// </summary>
		public void CheckEnteredText(string text)
		{
			//get all item on our grid
			foreach (DataGridViewRow dataGridRow in (System.Collections.IEnumerable)this.billDataGridView.Rows)
			{
				if (dataGridRow.Cells.Count > 2)
					if (!(dataGridRow.Cells[0].Value == null))
					{
						// A row with no Tag was added by the user after loading; setting its first
						// cell Tag to 1 marks it as already listed so later calls do not add it
						// again.
						if (dataGridRow.Tag == null) //check if exist
							if (dataGridRow.Cells[0].Tag == null)
							{
								this._billingsRowsList.Add(dataGridRow);
								dataGridRow.Cells[0].Tag = 1;
							}
					}
			}

			//no data, we need visibility for all items in our Grid
			if (text == string.Empty)
			{
				//clear Grid
				this.billDataGridView.Rows.Clear();
				//add all items from our Lists
				foreach (DataGridViewRow dataGridRow in this._billingsRowsList)
				{
					this.billDataGridView.Rows.Add(dataGridRow);
				}
				this.billDataGridView.Update();
				return;
			}

			// Rows already shown stay only if the name matches; hidden rows are added back when it
			// does, e.g. "ge" keeps "Germany" and hides "France".
			foreach (DataGridViewRow data in this._billingsRowsList)
			{
				if (data.Cells[0].Value == null)
				{
					if (this.billDataGridView.Rows.Contains(data))
					{
						this.billDataGridView.Rows.Remove(data);
					}
					continue;
				}
				//if is visibel
				if (this.billDataGridView.Rows.Contains(data))
				{
					if (!data.Cells[0].Value.ToString().ToLower().StartsWith(text))
					{
						this.billDataGridView.Rows.Remove(data);
					}
				}//if is not visibel
				else
					if (data.Cells[0].Value.ToString().ToLower().StartsWith(text))
					{
						this.billDataGridView.Rows.Add(data);
					}
			}
			this.billDataGridView.Update();
		}

		// ReSharper disable UnusedVariable
		// needed for IGatewayComponent Interface
		void Gizmox.WebGUI.Common.Interfaces.IGatewayComponent.ProcessRequest(Gizmox.WebGUI.Common.Interfaces.IContext objContext, string strAction)
		{
			// Decodes the hex action built in ExportBillings and splits it at the first "|" only,
			// so a path containing "|" stays whole.
			string command = Encoding.UTF8.GetString(Utilities.FromHexString(strAction));
			string[] parts = command.Split("|".ToCharArray(), 2);
			if (parts.Length != 2)
			{
				objContext.HttpContext.Response.StatusCode = (int)System.Net.HttpStatusCode.BadRequest;
				objContext.HttpContext.Response.Status = "Bad Request";
				return;
			}

			// The download name is the path's file name with spaces replaced by underscores, e.g.
			// "My Rates.xml" becomes "My_Rates.xml".
			string fileName = Path.GetFileName(parts[1]).Replace(" ", "_");

			objContext.HttpContext.Response.ContentType = "xml";
			objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileName);
			// The file at the decoded path is streamed as an attachment; Expires -1 marks the
			// response as already expired for caching.
			objContext.HttpContext.Response.WriteFile(parts[1]);
			objContext.HttpContext.Response.Expires = -1;

		}
		// ReSharper restore UnusedVariable

		private void searchButton_Click(object sender, EventArgs e)
		{
			// Runs the same lower-cased filter as typing in the text box.
			CheckEnteredText(this.filterTextBox.Text.ToLower());
		}
	}
}
