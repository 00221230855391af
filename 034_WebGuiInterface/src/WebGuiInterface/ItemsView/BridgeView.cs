/*
 * Shows the phone system's bridge gateways (types Tunnel_Gateway_ExternalRegOnMaster,
 * Gateway_DistribDN and Tunnel_Gateway_Tunneling) in a list, and lets the user add, edit and
 * delete them. The constructor builds the controls. LoadItems then reads every gateway from
 * PhoneSystem.Root, and AddItem turns each matching one into a row showing its name, a mode text,
 * its first external line number and that line's simultaneous-call count. _objToItemDict links
 * each Gateway to its row, so RefreshUserControl can change, add or remove a row when a gateway
 * changes elsewhere. Deleting also clears the gateway's entries in the tunnel INI file and may
 * offer a tunnel service restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.ItemsView
{
    public class BridgeView : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ListView gatewayListView;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ColumnHeader gateName;
        private Gizmox.WebGUI.Forms.ColumnHeader hostText;
        private Gizmox.WebGUI.Forms.ToolBar gatewayToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton deleteBridgeToolBtn;
        private Gizmox.WebGUI.Forms.ToolBarButton addToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton editToolBarButton;
        private Gizmox.WebGUI.Forms.ColumnHeader virtualNo;
        private Gizmox.WebGUI.Forms.ColumnHeader Maxi;

        /// <summary>
        /// Tenant handed to EditBridge when a row is edited; the add wizard takes
        /// Utilities.CurrentTenant instead.
        /// </summary>
        private int _tenantIndex;

        protected override void Dispose(bool disposing)
        {
            // The dictionary is dropped before the components are disposed, so any later
            // RefreshUserControl call on a disposed view has no row map left.
            _objToItemDict = null;
            if (disposing && components != null)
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
			this.gatewayListView = new Gizmox.WebGUI.Forms.ListView();
			this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.gateName = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.hostText = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.virtualNo = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.Maxi = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.gatewayToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.deleteBridgeToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.SuspendLayout();
			// 
			// gatewayListView
			// 
			this.gatewayListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.gatewayListView.Columns.AddRange(
				new Gizmox.WebGUI.Forms.ColumnHeader[]
					{
						this.columnHeader1,
						this.gateName,
						this.hostText,
						this.virtualNo,
						this.Maxi
					});
			this.gatewayListView.DataMember = null;
			this.gatewayListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.gatewayListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
			this.gatewayListView.ItemsPerPage = 20;
			this.gatewayListView.Location = new System.Drawing.Point(0, 0);
			this.gatewayListView.MultiSelect = false;
			this.gatewayListView.Name = "gatewayListView";
			this.gatewayListView.Size = new System.Drawing.Size(760, 458);
			this.gatewayListView.TabIndex = 0;
			this.gatewayListView.DoubleClick += new System.EventHandler(this.gatewayListView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Image = null;
			this.columnHeader1.Text = "";
			this.columnHeader1.Visible = false;
			this.columnHeader1.Width = 2;
			// 
			// gateName
			// 
			this.gateName.Image = null;
			this.gateName.Text = "bridge.list.brname";
			this.gateName.Width = 150;
			// 
			// hostText
			// 
			this.hostText.Image = null;
			this.hostText.Text = "bridge.list.brtype";
			this.hostText.Width = 300;
			// 
			// virtualNo
			// 
			this.virtualNo.Image = null;
			this.virtualNo.Text = "bridge.list.virext";
			this.virtualNo.Width = 120;
			// 
			// Maxi
			// 
			this.Maxi.Image = null;
			this.Maxi.Text = "bridge.list.maxsimcalls";
			this.Maxi.Width = 150;
			// 
			// gatewayToolBar
			// 
			this.gatewayToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
			this.gatewayToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.gatewayToolBar.BackColor = System.Drawing.Color.Gainsboro;
			this.gatewayToolBar.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.None;
			this.gatewayToolBar.Buttons.AddRange(
				new Gizmox.WebGUI.Forms.ToolBarButton[]
					{
						this.addToolBarButton,
						this.editToolBarButton,
						this.deleteBridgeToolBtn
					});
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
			// 
			// addToolBarButton
			// 
			this.addToolBarButton.CustomStyle = "";
			this.addToolBarButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Bridge-16x16.png");
			this.addToolBarButton.ImageKey = null;
			this.addToolBarButton.Name = "addToolBarButton";
			this.addToolBarButton.Pushed = true;			
			this.addToolBarButton.Size = 24;
			this.addToolBarButton.Text = "bridge.toolbar.addbridge";
			this.addToolBarButton.ToolTipText = "";
			this.addToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// editToolBarButton
			// 
			this.editToolBarButton.CustomStyle = "";
			this.editToolBarButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Edit.png");
			this.editToolBarButton.ImageKey = null;
			this.editToolBarButton.Name = "editToolBarButton";
			this.editToolBarButton.Pushed = true;			
			this.editToolBarButton.Size = 24;
			this.editToolBarButton.Text = "bridge.toolbar.editbridge";
			this.editToolBarButton.ToolTipText = "";
			this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// deleteBridgeToolBtn
			// 
			this.deleteBridgeToolBtn.CustomStyle = "";
			this.deleteBridgeToolBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Delete.png");
			this.deleteBridgeToolBtn.ImageKey = null;
			this.deleteBridgeToolBtn.Name = "deleteBridgeToolBtn";
			this.deleteBridgeToolBtn.Pushed = true;			
			this.deleteBridgeToolBtn.Size = 24;
			this.deleteBridgeToolBtn.Text = "bridge.toolbar.delbridge";
			this.deleteBridgeToolBtn.ToolTipText = "";
			this.deleteBridgeToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
			// 
			// BridgeView
			// 
			this.Controls.Add(this.gatewayListView);
			this.Controls.Add(this.gatewayToolBar);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(760, 458);
			this.Text = "BridgeView";
			this.ResumeLayout(false);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Field initializers run before the constructor body, so these translations are read once,
        /// as the view is created, and then reused as the mode column text by AddItem and EditItem.
        /// </summary>
        string bridgeMasterStr = Language.GetTranslation("bridge.mastertunconn");
        string receiveRegStr = Language.GetTranslation("Receive registration requests (Act as 'master')");
        string didListStr = Language.GetTranslation("did.list.sendregreq");
        string sendRegReqStr = Language.GetTranslation("Send registration requests using TUNNEL (Act as slave)");
        /// <summary>
        /// True while an error dialog raised from RefreshUserControl is open; EndDlgAsync clears
        /// it, so errors do not stack dialogs.
        /// </summary>
        bool _modalDlgVis;
        /// <summary>
        /// Lookups go through IEqGatewayComparer rather than default equality, so that comparer
        /// decides which Gateway objects count as the same row.
        /// </summary>
        private Dictionary<Gateway, Gizmox.WebGUI.Forms.ListViewItem> _objToItemDict;
        #endregion

        #region Constructor
        public BridgeView(int tenantIndex)
        {
            InitializeComponent();
            _tenantIndex = tenantIndex;
            // No sorter while rows are first loaded; LoadItems sets one once all rows are in.
            this.gatewayListView.ListViewItemSorter = null;
            this._modalDlgVis = false;
            this._objToItemDict = new Dictionary<Gateway, Gizmox.WebGUI.Forms.ListViewItem>(new IEqGatewayComparer());

            // A failed load is reported in a message box instead of failing construction, so the
            // view still opens with whatever rows were added before the error.
            try
            {
                LoadItems();
            }
            catch (Exception ex)
            {
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        private void LoadItems()
        {
            try
            {
                Gateway[] gateways = PhoneSystem.Root.GetGateways(); 

                // BeginUpdate holds redraws while rows are added; the catch below also calls
                // EndUpdate before rethrowing, so an error never leaves the list suspended.
                gatewayListView.BeginUpdate();

                foreach (Gateway gw in gateways)
                {
                    if (gw.Type == GatewayType.Tunnel_Gateway_ExternalRegOnMaster ||
                        gw.Type == GatewayType.Gateway_DistribDN || 
                        gw.Type == GatewayType.Tunnel_Gateway_Tunneling)
                    {
                        AddItem(gw);
                    }
                }

                gatewayListView.EndUpdate();
                // Setting the sorter only after the load orders all rows at once;
                // RefreshUserControl later calls Sort when a name changes.
                gatewayListView.ListViewItemSorter = new ListViewComparer();
            }
            catch (Exception ex)
            {
                gatewayListView.EndUpdate();
                throw ex;
            }
        }

        private void AddItem(Gateway gateway)
        {
            // The first column is hidden and empty, so SubItems index 1 is the name, 2 the mode, 3
            // the line number and 4 the call count; EditItem writes to these same indexes.
            Gizmox.WebGUI.Forms.ListViewItem item = new Gizmox.WebGUI.Forms.ListViewItem("");
            item.SubItems.Add(gateway.Name);

            switch (gateway.Type)
            {
                case GatewayType.Tunnel_Gateway_ExternalRegOnMaster:
                    // The mode text depends on the tunnel INI file: if the section named after the
                    // first external line's number holds any keys, bridgeMasterStr is shown; an
                    // empty or missing section, or no external line at all, leaves the table empty
                    // and gives receiveRegStr.
                    Hashtable tunIni = new Hashtable();
                    SOLLAVEX.Configuration.ExternalLine[] extLines = gateway.GetExternalLines();
                    if (extLines.Length > 0) 
                        IniFiles.GetSectionKeyValues(extLines[0].Number, System.IO.Path.Combine(Utilities.AppPath, Utilities.TunnelIni), tunIni);
                    if (tunIni.Count > 0)
                        item.SubItems.Add(bridgeMasterStr);
                    else
                        item.SubItems.Add(receiveRegStr);
                    break;
                case GatewayType.Gateway_DistribDN:
                    item.SubItems.Add(didListStr);
                    break;
                case GatewayType.Tunnel_Gateway_Tunneling:
                    item.SubItems.Add(sendRegReqStr);
                    break;
            }


            // Only the first external line is shown. With none, two empty subitems are still
            // added, so every row has all five columns that EditItem indexes into.
            ExternalLine extLine = (gateway.GetExternalLines().Length > 0) ? 
                gateway.GetExternalLines()[0] : null;


            if (extLine != null)
            {
                item.SubItems.Add(extLine.Number);
                item.SubItems.Add(extLine.SimultaneousCalls.ToString());
            }
            else
            {
                item.SubItems.Add("");
                item.SubItems.Add("");
            }

            item.Tag = gateway;
            gatewayListView.Items.Add(item);
            // Dictionary.Add throws on a key already present. During LoadItems that ends the load
            // and is reported by the constructor, while RefreshUserControl checks ContainsKey
            // before reaching here.
            _objToItemDict.Add(gateway, item);
        }

        /// <summary>
        /// The sender is compared with the delete and edit buttons, and any other sender is treated
        /// as the add button.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {            
            if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == deleteBridgeToolBtn)
            {
                if (gatewayListView.SelectedItems.Count == 0)
                    return;

                try
                {
                    // The index is taken before removal so a neighbouring row can be reselected.
                    // For example, with five rows and index 4 deleted, four rows remain, 4 is not
                    // less than 4, and index 3 is selected.
                    int currIndex = gatewayListView.SelectedIndex;
                    // A restart is asked for when a Tunnel_Gateway_Tunneling gateway is deleted,
                    // or a Tunnel_Gateway_ExternalRegOnMaster one whose INI section has entries.
                    bool promptSvcRestart = false;
                    
                    MainForm mf = this.Parent.Parent.Parent.Parent as MainForm;

                    foreach (Gizmox.WebGUI.Forms.ListViewItem item in gatewayListView.SelectedItems)
                    {
                        try
                        {
                            if ((item.Tag as Gateway).Type == GatewayType.Tunnel_Gateway_Tunneling ||
                                (item.Tag as Gateway).Type == GatewayType.Tunnel_Gateway_ExternalRegOnMaster)
                            {
                                if (!promptSvcRestart && (item.Tag as Gateway).Type == GatewayType.Tunnel_Gateway_Tunneling)
                                    promptSvcRestart = true;

                                ExternalLine[] extLines = (item.Tag as Gateway).GetExternalLines();

                                if (extLines.Length > 0)
                                {
                                    string tunIniFile = System.IO.Path.Combine(Utilities.AppPath, Utilities.TunnelIni);

                                    // This must run before DeleteSection below, because once the
                                    // section is gone IsMasterTunnel would always return false.
                                    if (!promptSvcRestart && (item.Tag as Gateway).Type == GatewayType.Tunnel_Gateway_ExternalRegOnMaster)
                                        if (IsMasterTunnel(tunIniFile, extLines[0].Number))
                                            promptSvcRestart = true;

                                    IniFiles.DeleteSection(extLines[0].Number, tunIniFile);

                                    /* IF Slave config and none left in master, Remove master from the list.. */
                                    string brigeLines = IniFiles.GetPrivateProfileSectString("Bridge", "Bridges", tunIniFile, string.Empty);
                                    // Contains is only a quick substring test; the rewrite splits
                                    // on spaces and drops tokens equal to the number. For example,
                                    // removing "200" from "100 200 300" builds "100 300 ", which
                                    // is trimmed to "100 300" and written back.
                                    if (brigeLines.Contains(extLines[0].Number))
                                    {
                                        string[] masters = brigeLines.Split(' ');
                                        brigeLines = string.Empty;
                                        foreach (string s in masters)
                                        {
                                            if (s.Trim().Equals(extLines[0].Number))
                                                continue;
                                            brigeLines += s + " ";
                                        }

                                        brigeLines = brigeLines.Trim();
                                        IniFiles.WritePrivateProfileStr("Bridge", "Bridges", brigeLines, tunIniFile);
                                    }
                                }
                            }

                            (item.Tag as Gateway).Delete();
                            // The row is removed only after Delete returns; if Delete throws, the
                            // catch reports it and the row stays in the list.
                            gatewayListView.Items.Remove(item);                            

                            if (currIndex < gatewayListView.Items.Count)
                                gatewayListView.SelectedIndex = currIndex;
                            else if (gatewayListView.Items.Count > 0 && currIndex >= gatewayListView.Items.Count)
                                gatewayListView.SelectedIndex = gatewayListView.Items.Count - 1;
                        }
                        catch (Exception ex2)
                        {
                            // An error on one item is shown and the loop moves to the next
                            // selected item; the list is single-select, so there is at most one.
                            Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex2.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    // The restart question is asked once, after the loop, and a Yes/No answer is
                    // passed to Utilities.RestartTunnel.
                    if (promptSvcRestart)
                        Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("The brivolia tunnel service needs to be restarted for the settings to come into effect. Do you want to restart now?"), Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.YesNo, Gizmox.WebGUI.Forms.MessageBoxIcon.Question, new System.EventHandler(Utilities.RestartTunnel));
                }
                catch (Exception ex)
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                }
            }
            else if ((sender as Gizmox.WebGUI.Forms.ToolBarButton) == editToolBarButton)
            {
                // Edit reuses the double-click handler, which does nothing when no row is
                // selected, then sets the main form's title.
                MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                gatewayListView_DoubleClick(null, EventArgs.Empty);
                mf.MainTitleLabel.Text = Language.GetTranslation("bridge.toolbar.editbridge");
           }
            else
            {
                // The add wizard replaces this view inside the parent panel.
                wizards.AddBridge bridgeView = new wizards.AddBridge(Utilities.CurrentTenant);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, bridgeView);
            }
        }

        /// <summary>
        /// Returns true when the INI section named by the line number holds at least one key; any
        /// exception while reading is swallowed and gives false.
        /// </summary>
        private bool IsMasterTunnel(string tunIniFilePath, string lineNumber)
        {
            try
            {
                Hashtable tunIni = new Hashtable();
                IniFiles.GetSectionKeyValues(lineNumber, tunIniFilePath, tunIni);
                if (tunIni.Count > 0)
                    return true;
            }
            catch { }
            return false;

        }

        private void gatewayListView_DoubleClick(object sender, EventArgs e)
        {
            // Without a selection the double-click is ignored.
            if (gatewayListView.SelectedItems.Count > 0)
            {
                MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;

                // The selected row's Tag holds the Gateway set by AddItem or EditItem.
                EditBridge editView = new EditBridge(_tenantIndex, gatewayListView.SelectedItem.Tag as Gateway);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, editView);
                // The main tree selection is cleared after the EditBridge view is placed in the
                // parent panel.
                mf.mainTreeView.SelectedNode = null;
            }
        }

        /// <summary>
        /// Rewrites an existing row in place using the same column indexes as AddItem. The mode
        /// text changes only for the three bridge types, and with no external line, columns 3 and 4
        /// keep their previous text.
        /// </summary>
        public void EditItem(Gizmox.WebGUI.Forms.ListViewItem item, Gateway gateway)
        {
            item.SubItems[1].Text = gateway.Name;
            switch (gateway.Type)
            {
                case GatewayType.Tunnel_Gateway_ExternalRegOnMaster:
                    Hashtable tunIni = new Hashtable();
                    SOLLAVEX.Configuration.ExternalLine[] extLines = gateway.GetExternalLines();
                    if (extLines.Length > 0) 
                        IniFiles.GetSectionKeyValues(extLines[0].Number, System.IO.Path.Combine(Utilities.AppPath, Utilities.TunnelIni), tunIni);
                    if (tunIni.Count > 0)
                        item.SubItems[2].Text = bridgeMasterStr;
                    else
                        item.SubItems[2].Text = receiveRegStr;
                    break;
                case GatewayType.Gateway_DistribDN:
                    item.SubItems[2].Text = didListStr;
                    break;
                case GatewayType.Tunnel_Gateway_Tunneling:
                    item.SubItems[2].Text = sendRegReqStr;
                    break;
            }

            ExternalLine extLine = (gateway.GetExternalLines().Length > 0) ? 
                gateway.GetExternalLines()[0] : null;

            if (extLine != null)
            {
                item.SubItems[3].Text = extLine.Number;
                item.SubItems[4].Text = extLine.SimultaneousCalls.ToString();
            }

            item.Tag = gateway;
        }

        /// <summary>
        /// A Gateway of one of the three bridge types has its row updated or added when updated is
        /// true, and removed when it is false; any other object is ignored.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (obj is Gateway)
            {
                Gateway gway = obj as Gateway;
                if (gway.Type == GatewayType.Gateway_DistribDN ||
                    gway.Type == GatewayType.Tunnel_Gateway_ExternalRegOnMaster ||
                    gway.Type == GatewayType.Tunnel_Gateway_Tunneling)
                {
                    try
                    {
                        Gizmox.WebGUI.Forms.ListViewItem item = null;
                        // new or changed item...
                        if (updated)
                        {
                            if (_objToItemDict.ContainsKey(gway))
                            {
                                item = _objToItemDict[gway];
                                bool needReSort= false;
                                // The name is compared before EditItem overwrites it, so a resort
                                // happens only on a rename.
                                if (item.SubItems[1].Text != gway.Name)
                                {
                                    needReSort= true;
                                }
                                EditItem(item, gway);
                                item.Tag = gway;
                                // Removing and reinserting the key stores the new gway object in
                                // the dictionary in place of the old one.
                                _objToItemDict.Remove(gway);
                                _objToItemDict[gway] = item;
                                if (needReSort) gatewayListView.Sort();
                                // The changed row is selected after any resort.
                                gatewayListView.SelectedItem = item;

                            }
                            else
                            {
                                // A gateway with no row yet gets one through AddItem, which also
                                // adds it to the dictionary.
                                AddItem(gway);
                            }
                        }
                        // deleted item...
                        else
                        {
                            // it must be in the dictionary but check anyway.
                            if (_objToItemDict.ContainsKey(gway))
                            {
                                // remove it...
                                item = _objToItemDict[gway];
                                // Clearing Tag keeps the removed row from holding on to the
                                // Gateway.
                                item.Tag = null;
                                gatewayListView.Items.Remove(item);
                                _objToItemDict.Remove(gway);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only one error dialog is open at a time; further errors are dropped
                        // until EndDlgAsync resets the flag.
                        if (!_modalDlgVis)
                        {
                            _modalDlgVis= true;
                            DisplDlgAsync(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, null);
                        }
                    }
                }
            }
        }
        protected override void EndDlgAsync()
        {
            // Clearing the flag lets the next error in RefreshUserControl open a dialog again.
            _modalDlgVis= false;
        }

    }

}
