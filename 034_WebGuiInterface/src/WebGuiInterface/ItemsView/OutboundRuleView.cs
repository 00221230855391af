/*
 * A Gizmox WebGUI user control that lists the current tenant's outbound rules, one row per rule,
 * and offers toolbar commands to add, edit, delete and reorder them. LoadItems fills the list when
 * the control loads; the edit and add commands hand a CreateOutboundRule wizard to the parent
 * panel. RefreshUserControl is called with changed rules and keeps the rows in step, finding each
 * row through a rule-to-row dictionary. Reordering swaps the priorities of two neighbouring rules
 * and saves both. A counter makes RefreshUserControl skip one call per save made here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using ListViewItem = System.Windows.Forms.ListViewItem;

namespace WebGuiInterface.ItemsView
{
    public class OutboundRuleView : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ListView outboundListView;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ColumnHeader outboundName;
        private Gizmox.WebGUI.Forms.ToolBar gatewayToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton deleteOutboundToolBtn;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader3;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader4;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader5;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader6;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader7;
        private Gizmox.WebGUI.Forms.ToolBarButton moveUpToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton movedownToolBarButton;
        private Gizmox.WebGUI.Forms.ColumnHeader callFromExtColumnHeader;
        private ToolBarButton addToolBarButton;
        private ToolBarButton editToolBarButton;

        /// <summary>
        /// Pending saves made by SwapPriorities; RefreshUserControl consumes one per call and
        /// returns without touching the list while it is above zero.
        /// </summary>
        private int _noOfSavings;

        /// <summary>
        /// True while an error dialog from RefreshUserControl is open, so a burst of failures shows
        /// only one dialog until EndDlgAsync clears it.
        /// </summary>
        private bool _modalDlgVis;

        /// <summary>
        /// Maps each rule to its row so RefreshUserControl can update or remove a row without
        /// scanning the list; every row added in LoadItems or RefreshUserControl is registered
        /// here.
        /// </summary>
        private Dictionary<SOLLAVEX.Configuration.OutboundRule, ListViewItem> _objToItemDict;

        /// <summary>
        /// Drops the rule-to-row dictionary before the usual disposal of the components container
        /// and the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _objToItemDict = null;
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list and toolbar. The column order fixes the SubItems indices that
        /// RefreshUserControl writes: 0 is a hidden 2-pixel column with empty text, then name,
        /// call-from extensions, prefix, number length and routes 1 to 3 at indices 5 to 7. Add and
        /// edit share OnToolButtonClick with delete, while the two move buttons have their own
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.outboundListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.outboundName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.callFromExtColumnHeader = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.columnHeader3 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.columnHeader4 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.columnHeader5 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.columnHeader6 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.columnHeader7 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.gatewayToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteOutboundToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.moveUpToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.movedownToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.SuspendLayout();
            this.outboundListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.outboundListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.outboundName,
            this.callFromExtColumnHeader,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.outboundListView.DataMember = null;
            this.outboundListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.outboundListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.outboundListView.ItemsPerPage = 20;
            this.outboundListView.Location = new System.Drawing.Point(0, 0);
            this.outboundListView.MultiSelect = false;
            this.outboundListView.Name = "outboundListView";
            this.outboundListView.Size = new System.Drawing.Size(760, 477);
            this.outboundListView.TabIndex = 0;
            this.outboundListView.DoubleClick += new EventHandler(outboundListView_DoubleClick);
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            this.outboundName.Image = null;
            this.outboundName.Text = "outbound.list.rlname";
            this.outboundName.Width = 150;
            this.callFromExtColumnHeader.Image = null;
            this.callFromExtColumnHeader.Text = "outbound.list.callfromext";
            this.callFromExtColumnHeader.Width = 150;
            this.columnHeader3.Image = null;
            this.columnHeader3.Text = "outbound.list.nopre";
            this.columnHeader3.Width = 110;
            this.columnHeader4.Image = null;
            this.columnHeader4.Text = "outbound.list.nolen";
            this.columnHeader4.Width = 110;
            this.columnHeader5.Image = null;
            this.columnHeader5.Text = "outbound.list.route1";
            this.columnHeader5.Width = 120;
            this.columnHeader6.Image = null;
            this.columnHeader6.Text = "outbound.list.route2";
            this.columnHeader6.Width = 120;
            this.columnHeader7.Image = null;
            this.columnHeader7.Text = "outbound.list.route3";
            this.columnHeader7.Width = 120;
            this.gatewayToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.gatewayToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.gatewayToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.gatewayToolBar.Buttons.AddRange(new ToolBarButton[]{
                this.addToolBarButton,
                this.editToolBarButton,
                this.deleteOutboundToolBtn,
                this.moveUpToolBarButton,
                this.movedownToolBarButton});
            this.gatewayToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.gatewayToolBar.DragHandle = false;
            this.gatewayToolBar.DropDownArrows = false;
            this.gatewayToolBar.ImageList = null;
            this.gatewayToolBar.Location = new System.Drawing.Point(0, 0);
            this.gatewayToolBar.MenuHandle = false;
            this.gatewayToolBar.Name = "gatewayToolBar";
            this.gatewayToolBar.RightToLeft = false;
            this.gatewayToolBar.ShowToolTips = true;
            this.gatewayToolBar.TabIndex = 1;
            this.addToolBarButton.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            handle4.File = "Create_Outbound_Rule-16x16.png";
            this.addToolBarButton.Image = handle4;
            this.addToolBarButton.ImageKey = null;
            this.addToolBarButton.Name = "addToolBarButton";
            this.addToolBarButton.Pushed = true;
            this.addToolBarButton.Size = 24;
            this.addToolBarButton.Text = "outbound.toolbar.add";
            this.addToolBarButton.ToolTipText = "";
            this.addToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.editToolBarButton.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            handle3.File = "Edit.png";
            this.editToolBarButton.Image = handle3;
            this.editToolBarButton.ImageKey = null;
            this.editToolBarButton.Name = "editToolBarButton";
            this.editToolBarButton.Pushed = true;
            this.editToolBarButton.Size = 24;
            this.editToolBarButton.Text = "outbound.toolbar.edit";
            this.editToolBarButton.ToolTipText = "";
            this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.deleteOutboundToolBtn.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            handle1.File = "Delete.png";
            this.deleteOutboundToolBtn.Image = handle1;
            this.deleteOutboundToolBtn.ImageKey = null;
            this.deleteOutboundToolBtn.Name = "deleteOutboundToolBtn";
            this.deleteOutboundToolBtn.Pushed = true;
            this.deleteOutboundToolBtn.Size = 24;
            this.deleteOutboundToolBtn.Text = "outbound.toolbar.del";
            this.deleteOutboundToolBtn.ToolTipText = "";
            this.deleteOutboundToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            this.moveUpToolBarButton.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            handle2.File = "arr_up.png";
            this.moveUpToolBarButton.Image = handle2;
            this.moveUpToolBarButton.ImageKey = null;
            this.moveUpToolBarButton.Name = "moveUpToolBarButton";
            this.moveUpToolBarButton.Pushed = true;
            this.moveUpToolBarButton.Size = 24;
            this.moveUpToolBarButton.Text = "outbound.toolbar.mvup";
            this.moveUpToolBarButton.ToolTipText = "";
            this.moveUpToolBarButton.Click += new System.EventHandler(this.moveUpToolBarButton_Click);
            this.movedownToolBarButton.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            handle.File = "arr_down.png";
            this.movedownToolBarButton.Image = handle;
            this.movedownToolBarButton.ImageKey = null;
            this.movedownToolBarButton.Name = "movedownToolBarButton";
            this.movedownToolBarButton.Pushed = true;
            this.movedownToolBarButton.Size = 24;
            this.movedownToolBarButton.Text = "outbound.toolbar.mvdwn";
            this.movedownToolBarButton.ToolTipText = "";
            this.movedownToolBarButton.Click += new System.EventHandler(this.movedownToolBarButton_Click);
            this.Controls.Add(this.outboundListView);
            this.Controls.Add(this.gatewayToolBar);
            this.Size = new System.Drawing.Size(760, 477);
            this.Text = "OutboundRuleView";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls, then starts with no pending saves, no open dialog and an empty
        /// rule-to-row dictionary.
        /// </summary>
        public OutboundRuleView()
            : base()
        {            
            InitializeComponent();
            _noOfSavings = 0;
            _modalDlgVis = false;
            // The dictionary matches keys with IEqOutbRuleComparer rather than the default
            // equality, so a rule object passed to RefreshUserControl can find the row created for
            // an earlier object.
            _objToItemDict = new Dictionary<SOLLAVEX.Configuration.OutboundRule, ListViewItem>(new IEqOutbRuleComparer());
        }

        /// <summary>
        /// Loads the rows before the base load runs; a failure is shown in a message box and the
        /// load still continues with whatever rows were added.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                LoadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Reads the tenant's rules, appends one row per rule in the order returned, registers each
        /// row in the dictionary, and only then installs the sorter.
        /// </summary>
        private void LoadItems()
        {
            try
            {
                SOLLAVEX.Configuration.PhoneSystem phoneSystemRoot;
                phoneSystemRoot = SOLLAVEX.Configuration.PhoneSystem.Root;
                // The tenant is chosen by Utilities.CurrentTenant as an index into the tenants
                // returned by PhoneSystem.Root.
                SOLLAVEX.Configuration.OutboundRule[] outboundCollection = phoneSystemRoot.GetTenants()[Utilities.CurrentTenant].GetOutboundRules();

                ListViewItem outRuleItem;
                // Batches the row additions; the matching EndUpdate is called on both the success
                // and the failure path.
                outboundListView.BeginUpdate();
                
                string dnRanges;
                foreach (SOLLAVEX.Configuration.OutboundRule outRule in outboundCollection)
                {
                    // The empty first cell belongs to the hidden column, so the visible values
                    // start at SubItems index 1.
                    outRuleItem = new ListViewItem("");
                    dnRanges = string.Empty;
                    outRuleItem.SubItems.Add(outRule.Name);
                    // Builds a comma-separated extension list: a range with equal ends is written
                    // once, others as From-To. For example, ranges 100..100 and 200..299 give
                    // "100,200-299," before the trailing comma is cut.
                    foreach (SOLLAVEX.Configuration.DNRange dnRange in outRule.DNRanges)
                    {
                        if (dnRange.From.Equals(dnRange.To))
                        {
                            dnRanges += dnRange.From + ",";
                        }
                        else
                        {
                            dnRanges += dnRange.From + "-" + dnRange.To + ",";
                        }
                    }
                    // Only a non-empty string has a trailing comma to cut; a rule without ranges
                    // keeps an empty cell.
                    if (dnRanges != string.Empty)
                    {
                        dnRanges = dnRanges.Remove(dnRanges.Length - 1, 1);
                    }
                    outRuleItem.SubItems.Add(dnRanges);

                    outRuleItem.SubItems.Add(outRule.Prefix);
                    outRuleItem.SubItems.Add(outRule.NumberLengthRanges);
                    // Routes 1 to 3 show the gateway name of the first three outbound routes; a
                    // missing route or one without a gateway gives an empty cell, so every row
                    // gets all eight cells.
                    if (outRule.OutboundRoutes.Length > 0 && outRule.OutboundRoutes[0].Gateway != null)
                    {
                        outRuleItem.SubItems.Add(outRule.OutboundRoutes[0].Gateway.Name);
                    }
                    else
                    {
                        outRuleItem.SubItems.Add("");
                    }
                    if (outRule.OutboundRoutes.Length > 1 && outRule.OutboundRoutes[1].Gateway != null)
                    {
                        outRuleItem.SubItems.Add(outRule.OutboundRoutes[1].Gateway.Name);
                    }
                    else
                    {
                        outRuleItem.SubItems.Add("");
                    }
                    if (outRule.OutboundRoutes.Length > 2 && outRule.OutboundRoutes[2].Gateway != null)
                    {
                        outRuleItem.SubItems.Add(outRule.OutboundRoutes[2].Gateway.Name);
                    }
                    else
                    {
                        outRuleItem.SubItems.Add("");
                    }
                    // The Tag holds the rule itself; the toolbar handlers read the rule back from
                    // the selected row's Tag.
                    outRuleItem.Tag = outRule;
                    outboundListView.Items.Add(outRuleItem);

                    // Dictionary.Add throws if the comparer sees two rules as equal; that
                    // exception reaches the catch below and then OnLoad.
                    _objToItemDict.Add(outRule, outRuleItem);
                }
                outboundListView.EndUpdate();
                // The sorter is installed only after all rows are in, so the initial rows keep the
                // order they were read in; RefreshUserControl calls Sort when a priority changes.
                outboundListView.ListViewItemSorter = new OutboundListComparer();
            }
            catch (Exception ex)
            {
                // Ends the batch update before rethrowing so the list is not left suspended;
                // OnLoad shows the message.
                outboundListView.EndUpdate();
                throw ex;
            }
        }


        /// <summary>
        /// Dispatches delete and edit by comparing the sender with those buttons; any other sender,
        /// which among the buttons wired here is only the add button, opens an empty wizard.
        /// </summary>
        private void OnToolButtonClick(object sender, System.EventArgs e)
        {
            int selectedIndex;
            // Deletes the selected rule from the configuration and its row from the list, then
            // reselects a nearby row.
            if ((sender as ToolBarButton) == deleteOutboundToolBtn)
            {
                try
                {
                    if (outboundListView.SelectedItems.Count == 0)
                    {
                        return;
                    }
                    // The index is remembered before removal so a neighbouring row can be selected
                    // afterwards.
                    selectedIndex = outboundListView.SelectedIndex;
                    MainForm mainFormParent = this.Parent.Parent.Parent.Parent as MainForm;

                    // Each failed delete is reported on its own and the loop moves on; a rule
                    // whose Delete throws keeps its row.
                    foreach (ListViewItem item in outboundListView.SelectedItems)
                    {
                        try
                        {
                            (item.Tag as SOLLAVEX.Configuration.OutboundRule).Delete();
                            outboundListView.Items.Remove(item);

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);                            
                        }
                    }

                    // Keeps the selection at the same position when a row still occupies it,
                    // otherwise moves it to the last row. For example, deleting row 4 of 5 leaves
                    // 4 rows, index 4 is out of range, so row 3 is selected; an emptied list gets
                    // no selection.
                    if (selectedIndex < outboundListView.Items.Count)
                    {
                        outboundListView.SelectedIndex = selectedIndex;
                    }
                    else if (outboundListView.Items.Count > 0 && selectedIndex >= outboundListView.Items.Count)
                    {
                        outboundListView.SelectedIndex = outboundListView.Items.Count - 1;
                    }                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if ((sender as ToolBarButton) == editToolBarButton)
            {
                // Edit reuses the double-click handler, which does nothing when no row is
                // selected.
                this.outboundListView_DoubleClick(null, EventArgs.Empty);
            }
            else
            {
                // A null rule gives the wizard nothing to edit; Utilities.ControlToPanel receives
                // it together with this control's parent panel.
                wizards.CreateOutboundRule updateOutboundRule = new wizards.CreateOutboundRule(null,null, OutboundRuleType.Outbound);
                Utilities.ControlToPanel(this.Parent as Panel, updateOutboundRule);
            }
        }

        /// <summary>
        /// Opens the wizard for the selected rule in the parent panel and updates the main form's
        /// title and tree selection.
        /// </summary>
        private void outboundListView_DoubleClick(object sender, EventArgs e)
        {
            // The main form is reached by walking five parent levels up; the cast yields null if
            // that ancestor is not a MainForm.
            MainForm myMainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
            if (outboundListView.SelectedItems.Count > 0)
            {
                // The rule comes from the Tag set when the row was created.
                wizards.CreateOutboundRule updateOutboundRule = new wizards.CreateOutboundRule(outboundListView.SelectedItem.Tag as SOLLAVEX.Configuration.OutboundRule,null, OutboundRuleType.Outbound);
                Utilities.ControlToPanel(this.Parent as Panel, updateOutboundRule);
                
                // The tree selection is cleared, since the edit wizard was not opened from a tree
                // node.
                myMainForm.MainTitleLabel.Text = Language.GetTranslation("outbound.toolbar.edit");
                myMainForm.mainTreeView.SelectedNode = null;
            }
        }

        /// <summary>
        /// Moves the selected rule one place up by saving swapped priorities first and then moving
        /// its row; the first row cannot move up.
        /// </summary>
        private void moveUpToolBarButton_Click(object sender, EventArgs e)
        {
            if (outboundListView.SelectedIndex > 0)
            {
                int selectedIndex;
                try
                {
                    selectedIndex = outboundListView.SelectedIndex;
                    // The row above is passed as the first rule and the selected row as the
                    // second, so the selected rule receives the neighbour's old priority.
                    SwapPriorities(outboundListView.Items[selectedIndex-1].Tag as SOLLAVEX.Configuration.OutboundRule, outboundListView.Items[selectedIndex].Tag as SOLLAVEX.Configuration.OutboundRule);
                    ListViewItem item = outboundListView.SelectedItem;

                    outboundListView.Items.RemoveAt(selectedIndex); //This thing is required as UpdateItem() causes internal duplications for web WinForms.
                    outboundListView.Items.Insert(selectedIndex - 1, item);

                    // Keeps the moved row selected at its new position so repeated clicks keep
                    // moving the same rule.
                    outboundListView.SelectedIndex = selectedIndex - 1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }
      
        /// <summary>
        /// Mirror of moving up: the last row cannot move down, and a missing selection is caught by
        /// the null check.
        /// </summary>
        private void movedownToolBarButton_Click(object sender, EventArgs e)
        {
            if (outboundListView.SelectedItem != null &&
                    outboundListView.SelectedIndex < outboundListView.Items.Count - 1)
            {
                int selectedIndex;
                try
                {                 
                    selectedIndex = outboundListView.SelectedIndex;
                    // The row below is the first rule here, so the selected rule takes the lower
                    // row's old priority.
                    SwapPriorities(outboundListView.Items[selectedIndex + 1].Tag as SOLLAVEX.Configuration.OutboundRule, outboundListView.Items[selectedIndex].Tag as SOLLAVEX.Configuration.OutboundRule);
                    ListViewItem item = outboundListView.SelectedItem;
                    
                    outboundListView.Items.RemoveAt(selectedIndex); //This thing is required as UpdateItem() causes internal duplications for web WinForms.
                    outboundListView.Items.Insert(selectedIndex + 1, item);

                    outboundListView.SelectedIndex = selectedIndex + 1;                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
      
        /// <summary>
        /// Gives secItem the old priority of firstItem and puts firstItem one step away from
        /// secItem's old priority, saving both. For example, with firstItem at 11 and secItem at
        /// 15: 15 is a multiple of 5, so firstItem becomes 16; 11 is not, so it drops to 10 and
        /// secItem becomes 10.
        /// </summary>
        private void SwapPriorities(SOLLAVEX.Configuration.OutboundRule firstItem, SOLLAVEX.Configuration.OutboundRule secItem)
        {            
            try
            {
                // Counts both saves below before they happen, so RefreshUserControl skips the two
                // calls that follow. If the first save throws, the count is already raised and the
                // next two calls are still skipped.
                _noOfSavings += 2;
                int item2save = firstItem.Priority;                
                // A multiple of 5 moves firstItem one above secItem's old priority; any other
                // value moves it one below.
                if (secItem.Priority % 5 == 0)
                {
                    firstItem.Priority = secItem.Priority + 1;
                }
                else
                {
                    firstItem.Priority = secItem.Priority - 1;
                }
                firstItem.Save();

                // Priorities that are multiples of 5 are handed over unchanged; any other value is
                // lowered by one before secItem takes it.
                if (item2save % 5 !=0 )
                {
                    item2save--;
                }

                secItem.Priority = item2save;
                secItem.Save();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Keeps the rows in step with a changed rule: updated and known updates the cells, updated
        /// and unknown appends a row, not updated removes the row. Objects that are not outbound
        /// rules are ignored.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            SOLLAVEX.Configuration.OutboundRule outRule = obj as SOLLAVEX.Configuration.OutboundRule;
            if (outRule != null)
            {
                // Skips the calls that follow this control's own priority saves, since its rows
                // were already moved by the button handlers.
                if (_noOfSavings > 0)
                {
                    _noOfSavings--;
                    return;
                }
                try
                {
                    ListViewItem outRuleItem;
                    if (updated)
                    {
                        // The lookup goes through the dictionary's comparer, so the incoming
                        // object may differ from the one stored.
                        if (_objToItemDict.ContainsKey(outRule))
                        {
                            outRuleItem = _objToItemDict[outRule];
                            bool changeSorting = false;

                            // A priority change is detected against the rule stored in the row's
                            // Tag, and only then is the list re-sorted.
                            if (outRuleItem.Tag != null && (outRuleItem.Tag as SOLLAVEX.Configuration.OutboundRule).Priority != outRule.Priority)
                            {
                                changeSorting = true;
                            }

                            // Cell indices follow the column order set in InitializeComponent; the
                            // DN range text is built the same way as in LoadItems.
                            outRuleItem.SubItems[1].Text = outRule.Name;
                            string dnRanges = string.Empty;
                            foreach (SOLLAVEX.Configuration.DNRange dnRange in outRule.DNRanges)
                            {
                                if (dnRange.From.Equals(dnRange.To))
                                {
                                    dnRanges += dnRange.From + ",";
                                }
                                else  
                                {
                                    dnRanges += dnRange.From + "-" + dnRange.To + ",";
                                }
                            }
                            if (dnRanges != string.Empty)
                            {
                                dnRanges = dnRanges.Remove(dnRanges.Length - 1, 1);
                            }
                            outRuleItem.SubItems[2].Text = dnRanges;

                            outRuleItem.SubItems[3].Text = outRule.Prefix;
                            outRuleItem.SubItems[4].Text = outRule.NumberLengthRanges;
                            // The route columns get the gateway name when a gateway exists. A route
                            // that has become empty gets an empty cell.
                            if (outRule.OutboundRoutes.Length > 0 && outRule.OutboundRoutes[0].Gateway != null)
                            {
                                outRuleItem.SubItems[5].Text = outRule.OutboundRoutes[0].Gateway.Name;
                            }
                            else
                            {
                                outRuleItem.SubItems[5].Text = "";
                            }
                            if (outRule.OutboundRoutes.Length > 1 && outRule.OutboundRoutes[1].Gateway != null)
                            {
                                outRuleItem.SubItems[6].Text = outRule.OutboundRoutes[1].Gateway.Name;
                            }
                            else
                            {
                                outRuleItem.SubItems[6].Text = "";
                            }
                            if (outRule.OutboundRoutes.Length > 2 && outRule.OutboundRoutes[2].Gateway != null)
                            {
                                outRuleItem.SubItems[7].Text = outRule.OutboundRoutes[2].Gateway.Name;
                            }
                            else
                            {
                                outRuleItem.SubItems[7].Text = "";
                            }

                            // The row's Tag now points to the incoming rule, so later toolbar
                            // actions act on it.
                            outRuleItem.Tag = outRule;
                            // Removing before storing puts the incoming object in as the key;
                            // setting the indexer on an existing equal key would keep the old key
                            // object.
                            _objToItemDict.Remove(outRule);
                            _objToItemDict[outRule] = outRuleItem;

                            // Sort applies the sorter installed in LoadItems.
                            if (changeSorting)
                            {
                                outboundListView.Sort();
                            }
                            // The updated row is selected.
                            outboundListView.SelectedItem = outRuleItem;
                        }
                        else
                        {
                            // A rule not seen before is appended at the end with the same cell
                            // layout as in LoadItems; it is not sorted until a later priority
                            // change triggers Sort.
                            outRuleItem = new ListViewItem("");

                            string dnRanges = string.Empty;
                            outRuleItem.SubItems.Add(outRule.Name);
                            foreach (SOLLAVEX.Configuration.DNRange dnRange in outRule.DNRanges)
                            {
                                if (dnRange.From.Equals(dnRange.To))
                                {
                                    dnRanges += dnRange.From + ",";
                                }
                                else
                                {
                                    dnRanges += dnRange.From + "-" + dnRange.To + ",";
                                }
                            }
                            if (dnRanges != string.Empty)
                            {
                                dnRanges = dnRanges.Remove(dnRanges.Length - 1, 1);
                            }
                            outRuleItem.SubItems.Add(dnRanges);

                            outRuleItem.SubItems.Add(outRule.Prefix);
                            outRuleItem.SubItems.Add(outRule.NumberLengthRanges);
                            if (outRule.OutboundRoutes.Length > 0 && outRule.OutboundRoutes[0].Gateway != null)
                            {
                                outRuleItem.SubItems.Add(outRule.OutboundRoutes[0].Gateway.Name);
                            }
                            else
                            {
                                outRuleItem.SubItems.Add("");
                            }
                            if (outRule.OutboundRoutes.Length > 1 && outRule.OutboundRoutes[1].Gateway != null)
                            {
                                outRuleItem.SubItems.Add(outRule.OutboundRoutes[1].Gateway.Name);
                            }
                            else
                            {
                                outRuleItem.SubItems.Add("");
                            }
                            if (outRule.OutboundRoutes.Length > 2 && outRule.OutboundRoutes[2].Gateway != null)
                            {
                                outRuleItem.SubItems.Add(outRule.OutboundRoutes[2].Gateway.Name);
                            }
                            else
                            {
                                outRuleItem.SubItems.Add("");
                            }

                            outRuleItem.Tag = outRule;
                            outboundListView.Items.Add(outRuleItem);

                            _objToItemDict.Add(outRule, outRuleItem);
                        }
                    }
                    else
                    {
                        // A rule with no row needs nothing removed; otherwise the row leaves the
                        // list, loses its Tag and leaves the dictionary.
                        if (_objToItemDict.ContainsKey(outRule))
                        {
                            outRuleItem = _objToItemDict[outRule];
                            outboundListView.Items.Remove(outRuleItem);
                            outRuleItem.Tag = null;
                            _objToItemDict.Remove(outRule);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The dialog is shown asynchronously, and later errors are dropped until
                    // EndDlgAsync resets the flag.
                    if (!_modalDlgVis)
                    {
                        _modalDlgVis = true;
                        DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, null);

                    }
                }
            }
        }

        /// <summary>
        /// Called when the asynchronous dialog closes; clears the flag so the next error can be
        /// shown.
        /// </summary>
        protected override void EndDlgAsync()
        {
            _modalDlgVis = false;
        }
    }
}
