/*
 * A Web GUI control that lists the phone system's gateways or its VOIP providers, depending on a
 * mode flag fixed at construction, and lets the user add, edit, delete, refresh registrations or
 * download a generated config file. LoadItems fills the list once on load, tags each item with its
 * Gateway and records the pair in a dictionary. RefreshUserControl uses that dictionary to keep
 * the list in step when gateways are saved or removed elsewhere. Toolbar clicks all go through one
 * handler that dispatches on the sender. Config generation stores a file path in Tag and then
 * opens a gateway link, and ProcessRequest serves that file back as a download.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using SOLLAVEX.PBXAPI;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using ListViewItem = Gizmox.WebGUI.Forms.ListViewItem;
using MessageBox = Gizmox.WebGUI.Forms.MessageBox;
using MessageBoxButtons = Gizmox.WebGUI.Forms.MessageBoxButtons;
using MessageBoxIcon = Gizmox.WebGUI.Forms.MessageBoxIcon;
using ToolBarButton = Gizmox.WebGUI.Forms.ToolBarButton;

namespace WebGuiInterface
{
    /// <summary>
    /// Implements IGatewayComponent so a GatewayReference to this control can answer the browser's
    /// request for the generated config file.
    /// </summary>
    public class GatewayView : BaseControl, IGatewayComponent
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ToolBar gatewayToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton deleteGatewayToolBtn;
        private Gizmox.WebGUI.Forms.ListView gatewayListView;
        /// <summary>
        /// Hidden two-pixel first column that holds the empty item text, so SubItems 1, 2 and 3 are
        /// name, host and type; RefreshUserControl edits SubItems[1] and [2] by those positions.
        /// </summary>
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ColumnHeader gateName;
        private Gizmox.WebGUI.Forms.ColumnHeader hostText;
        private Gizmox.WebGUI.Forms.ToolBarButton addToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton editToolBarButton;
        private Gizmox.WebGUI.Forms.ColumnHeader gateType;
        /// <summary>
        /// Starts hidden and is shown only by gatewayListView_SelectedIndexChanged when the
        /// selected gateway has a template configuration.
        /// </summary>
        private Gizmox.WebGUI.Forms.ToolBarButton genConfigButton;
        /// <summary>
        /// Starts disabled and is enabled only in provider mode while an item is selected.
        /// </summary>
        private Gizmox.WebGUI.Forms.ToolBarButton refreshRegToolBarButton;
        
        //flag that tell us what is displayed: (Gatewats, VOIP providers)
        private bool _displProv;

        //The actual tenant index
        private int _tenantIndex;

        //flag that shows if an modal dialog is visible
        private bool _modalDlgVis;

        /// <summary>
        /// Translated label for the type column in provider mode; set in LoadItems and reused by
        /// RefreshUserControl when it adds items.
        /// </summary>
        private string providerTypeName;

        /// <summary>
        /// Maps each listed Gateway to its row, with key equality decided by the comparer passed in
        /// the constructor; LoadItems and RefreshUserControl add entries, and RefreshUserControl
        /// also removes them.
        /// </summary>
        private Dictionary<Gateway, ListViewItem> _objToItemDict;

        /// <summary>
        /// Drops the dictionary reference before the designer components and the base control are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._objToItemDict = null;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup; the five toolbar buttons are added in the order add, edit, delete,
        /// refresh, generate, which OnLoad relies on when it relabels Buttons[0] to Buttons[2].
        /// </summary>
        private void InitializeComponent()
        {
            this.gatewayToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteGatewayToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.refreshRegToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.genConfigButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.gatewayListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.gateName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.hostText = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.gateType = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // gatewayToolBar
            // 
            this.gatewayToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.gatewayToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.gatewayToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.gatewayToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addToolBarButton,
            this.editToolBarButton,
            this.deleteGatewayToolBtn,
            this.refreshRegToolBarButton,
            this.genConfigButton});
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
            this.addToolBarButton.ImageKey = null;
            this.addToolBarButton.Name = "addToolBarButton";
            this.addToolBarButton.Pushed = true;
            this.addToolBarButton.Size = 24;
            this.addToolBarButton.Text = "Add ";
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
            this.editToolBarButton.Text = "Edit ";
            this.editToolBarButton.ToolTipText = "";
            this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // deleteGatewayToolBtn
            // 
            this.deleteGatewayToolBtn.CustomStyle = "";
            this.deleteGatewayToolBtn.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Delete.png");
            this.deleteGatewayToolBtn.ImageKey = null;
            this.deleteGatewayToolBtn.Name = "deleteGatewayToolBtn";
            this.deleteGatewayToolBtn.Pushed = true;
            this.deleteGatewayToolBtn.Size = 24;
            this.deleteGatewayToolBtn.Text = "Delete ";
            this.deleteGatewayToolBtn.ToolTipText = "";
            this.deleteGatewayToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // refreshRegToolBarButton
            // 
            this.refreshRegToolBarButton.CustomStyle = "";
            this.refreshRegToolBarButton.Enabled = false;
            this.refreshRegToolBarButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("refresh6.png");
            this.refreshRegToolBarButton.ImageKey = null;
            this.refreshRegToolBarButton.Name = "refreshRegToolBarButton";
            this.refreshRegToolBarButton.Pushed = true;
            this.refreshRegToolBarButton.Size = 24;
            this.refreshRegToolBarButton.Text = "gateview.toolbar.refreshreg";
            this.refreshRegToolBarButton.ToolTipText = "";
            this.refreshRegToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // genConfigButton
            // 
            this.genConfigButton.CustomStyle = "";
            this.genConfigButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("VOIP_Gateway-16x16.png");
            this.genConfigButton.ImageKey = null;
            this.genConfigButton.Name = "genConfigButton";
            this.genConfigButton.Pushed = true;
            this.genConfigButton.Size = 24;
            this.genConfigButton.Text = "gateview.toolbar.genconfig";
            this.genConfigButton.ToolTipText = "";
            this.genConfigButton.Visible = false;
            this.genConfigButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // gatewayListView
            // 
            this.gatewayListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.gatewayListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.gateName,
            this.hostText,
            this.gateType});
            this.gatewayListView.DataMember = null;
            this.gatewayListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.gatewayListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.gatewayListView.ItemsPerPage = 20;
            this.gatewayListView.Location = new System.Drawing.Point(0, 28);
            this.gatewayListView.MultiSelect = false;
            this.gatewayListView.Name = "gatewayListView";
            this.gatewayListView.Size = new System.Drawing.Size(917, 448);
            this.gatewayListView.TabIndex = 0;
            this.gatewayListView.SelectedIndexChanged += new System.EventHandler(this.gatewayListView_SelectedIndexChanged);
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
            this.gateName.Text = "Gateway/Provider Name";
            this.gateName.Width = 150;
            // 
            // hostText
            // 
            this.hostText.Image = null;
            this.hostText.Text = "gateview.list.host";
            this.hostText.Width = 120;
            // 
            // gateType
            // 
            this.gateType.Image = null;
            this.gateType.Text = "gateview.list.type";
            this.gateType.Width = 150;
            // 
            // GateWayView
            // 
            this.Controls.Add(this.gatewayListView);
            this.Controls.Add(this.gatewayToolBar);
            this.Size = new System.Drawing.Size(917, 476);
            this.Text = "GateWayView";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// tenantIndex is stored, but LoadItems picks the tenant through Utilities.CurrentTenant;
        /// displProv selects the mode for the life of the control.
        /// </summary>
        public GatewayView(int tenantIndex, bool displProv)
            : base()
        {
            InitializeComponent();

            this._displProv = displProv;
            this._tenantIndex = tenantIndex;
            this._modalDlgVis = false;
            this._objToItemDict = new Dictionary<Gateway, ListViewItem>(new IEqGatewayComparer());
        }

        /// <summary>
        /// Relabels the first column and the add, edit and delete buttons for the mode, then loads
        /// the rows; any exception, including one rethrown by LoadItems, is shown in a message box
        /// and base.OnLoad still runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                if (_displProv)
                {
                    this.gatewayListView.Columns[1].Text = "gateview.list.provname";
                    this.gatewayToolBar.Buttons[0].Text = "gateview.toolbar.addprov";
                    this.gatewayToolBar.Buttons[0].Image = new IconResourceHandle("Add_VOIP_provider-16x16.png");
                    this.gatewayToolBar.Buttons[1].Text = "gateview.toolbar.edtprov";
                    this.gatewayToolBar.Buttons[2].Text = "gateview.toolbar.delprov";
                }
                else
                {
                    this.gatewayToolBar.Buttons[0].Text = "gateview.toolbar.addgate";
                    this.gatewayToolBar.Buttons[0].Image = new IconResourceHandle("Add_VOIP_Gataway-16x16.png");
                    this.gatewayToolBar.Buttons[1].Text = "gateview.toolbar.edtgate";
                    this.gatewayToolBar.Buttons[2].Text = "gateview.toolbar.delgate";
                    this.gatewayListView.Columns[1].Text = "gateview.list.gatename";
                }
                LoadItems();   
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Fills the list view from the phone system root, then installs the sorter. It is called
        /// only from OnLoad, so each gateway is added to the dictionary at most once.
        /// </summary>
        private void LoadItems()
        {
            try
            {
                Gateway[] gateways;
                PhoneSystem phSys = PhoneSystem.Root;
                Tenant curTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];

                if (_displProv)
                {
                    // In provider mode the list comes from GetVoipProviders, so every row's Tag
                    // can later be cast to VoipProvider in gatewayListView_DoubleClick.
                    gateways = phSys.GetVoipProviders();
                }
                else
                {
                    gateways = phSys.GetGateways();
                }
                this.providerTypeName = Language.GetTranslation("gateview.gatewaytype.provider");

                this.gatewayListView.BeginUpdate();

                ListViewItem itemAdd;
                foreach (Gateway gateway in gateways)
                {
                    // In gateway mode, any VoipProvider returned by GetGateways is skipped so
                    // providers appear only in provider mode.
                    if (!_displProv && (gateway is VoipProvider))
                    {
                        continue;
                    }
                    // Gateways of these three types are never listed; RefreshUserControl applies
                    // the same filter so it cannot add them later.
                    if (gateway.Type != GatewayType.wg6386
                        && gateway.Type != GatewayType.xc4000
                        && gateway.Type != GatewayType.xc5000)
                    {
                        itemAdd = new ListViewItem("");
                        itemAdd.SubItems.Add(gateway.Name);
                        itemAdd.SubItems.Add(gateway.Host);
                        if (_displProv)
                        {
                            itemAdd.SubItems.Add(providerTypeName);
                        }
                        else
                        {
                            itemAdd.SubItems.Add(gateway.Type.ToString());
                        }

                        itemAdd.Tag = gateway;
                        this.gatewayListView.Items.Add(itemAdd);

                        // Dictionary.Add throws on a key the comparer already holds; that
                        // exception reaches the catch below and then OnLoad's message box.
                        this._objToItemDict.Add(gateway, itemAdd);
                    }
                }

                this.gatewayListView.EndUpdate();

                // The sorter is attached after EndUpdate, so the sort it triggers runs once on the
                // full list rather than once per added row.
                ListViewComparer lsComp = new ListViewComparer();
                this.gatewayListView.ListViewItemSorter = lsComp;
            }
            catch (Exception ex)
            {
                // Balances BeginUpdate before rethrowing, so a failed load does not leave the list
                // view in update mode.
                this.gatewayListView.EndUpdate();
                throw ex;
            }
        }

        /// <summary>
        /// Dispatches on the sending button; delete, edit, generate and refresh each return early,
        /// so anything that reaches the end is treated as the add button.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {
            Gizmox.WebGUI.Forms.Panel panel2Update = this.Parent as Gizmox.WebGUI.Forms.Panel;

            if (sender as ToolBarButton == this.deleteGatewayToolBtn)
            {
                // Nothing happens when no row is selected, so DeleteGateways always starts with a
                // valid SelectedIndex.
                if (gatewayListView.SelectedItems.Count == 0)
                {
                    return;
                }

                DeleteGateways();

                return;
            }

            if (sender as ToolBarButton == this.editToolBarButton)
            {
                // Edit reuses the double-click path; the null sender is not read there.
                gatewayListView_DoubleClick(null, EventArgs.Empty);

                return;
            }

            if (sender as ToolBarButton == this.genConfigButton)
            {
                // The dialog's OK button fires GenerateConfigFile, which reads the mask and IP
                // from the dialog.
                SubnetMask mask = new SubnetMask();
                mask.OkBtnClick += new EventHandler(GenerateConfigFile);
                mask.ShowDialog();
                return;
            }

            if (sender as ToolBarButton == refreshRegToolBarButton)
            {
                RefreshConnection();
                return;
            }

            // The main form is expected exactly five parents up; the add wizard replaces this
            // control in its parent panel, and the tree selection is then cleared.
            MainForm m = this.Parent.Parent.Parent.Parent.Parent as MainForm;
            
            Gizmox.WebGUI.Forms.UserControl itemToAdd;
            if (_displProv)
            {
                itemToAdd = new WebGuiInterface.wizards.AddVoipProvider();
            }
            else
            {
                itemToAdd = new WebGuiInterface.wizards.AddPstnLine();
            }
            Utilities.ControlToPanel(panel2Update, itemToAdd);

            m.mainTreeView.SelectedNode = null;
        }

        /// <summary>
        /// Removes each selected row from the view before deleting its gateway. The deletion runs
        /// inline while the counted routing rules stay below Utilities.MaxDidsForSyncSave, and
        /// otherwise runs in the background through AsyncOp.
        /// </summary>
        private void DeleteGateways()
        {
            try
            {
                Gizmox.WebGUI.Forms.Panel panel2Update = this.Parent.Parent.Parent.Parent as Gizmox.WebGUI.Forms.Panel;
                int previewIndex = gatewayListView.SelectedIndex;
                //The total number of phone numbers
                int totalPhNos = 0;
                foreach (ListViewItem itemsDel in gatewayListView.SelectedItems)
                {
                    try
                    {
                        // The row is removed before Delete runs, so if Delete throws, the row
                        // stays gone from the view and only the message box below reports it.
                        gatewayListView.Items.Remove(itemsDel);

                        Gateway gatewayTmp = itemsDel.Tag as Gateway;

                        //Calculating the total number of phone numbers
                        foreach (ExternalLine line in gatewayTmp.GetExternalLines())
                        {
                            // totalPhNos is declared outside the loop and so adds up across the
                            // selected gateways; for example, lines with 3 and 4 routing rules
                            // give 7, which is then compared with the limit.
                            totalPhNos += line.RoutingRules.Length;
                        }

                        if (totalPhNos < Utilities.MaxDidsForSyncSave)
                        {
                            (itemsDel.Tag as Gateway).Delete();
                        }
                        else
                        {
                            // AsyncDelete expects exactly this shape: an ArrayList whose element 0
                            // is the Gateway to delete.
                            ArrayList args = new ArrayList();
                            //Adding the gateway
                            args.Add(itemsDel.Tag as Gateway);

                            //Performing the save in background
                            this.AsyncOp(args,
                                    new ParameterizedThreadStart(AsyncDelete), Language.GetTranslation("deleting"),
                                    false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                            Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                //Selecting the line previous to the deleted line if any, else the last line is selected
                if (previewIndex < gatewayListView.Items.Count)
                {
                    gatewayListView.SelectedIndex = previewIndex;
                }
                else if (gatewayListView.Items.Count > 0
                    && previewIndex >= gatewayListView.Items.Count)
                {
                    gatewayListView.SelectedIndex = gatewayListView.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Thread entry passed to AsyncOp; it unpacks the single Gateway from the ArrayList built
        /// in DeleteGateways and deletes it.
        /// </summary>
        private void AsyncDelete(Object args)
        {
            ArrayList arrayArgs = args as ArrayList;
            Gateway gatewayTmp = arrayArgs[0] as Gateway;

            gatewayTmp.Delete();
        }

        /// <summary>
        /// Opens one PBX connection and asks it to refresh the registration of every external line
        /// number of every selected gateway. The first failure stops the whole loop, and a
        /// PBXIsNotConnected error gets its own translated message.
        /// </summary>
        private void RefreshConnection()
        {
            try
            {

                PBXConnection pbxConn = Utilities.CreatePbxConn();
                Gateway gatewayTmp;
                ExternalLine[] extLines;
                foreach (ListViewItem itemSel in gatewayListView.SelectedItems)
                {
                    gatewayTmp = itemSel.Tag as Gateway;
                    if (gatewayTmp != null)
                    {
                        extLines = gatewayTmp.GetExternalLines();

                        foreach (ExternalLine line in extLines)
                        {
                            pbxConn.RefreshRegistration(line.Number);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is PBXIsNotConnected)
                {
                    MessageBox.Show(Language.GetTranslation("gateview.pbx.msg"),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Handles the SubnetMask dialog's OK click; sender must be the Button whose Parent is that
        /// dialog, which is where Mask and IP are read from.
        /// </summary>
        private void GenerateConfigFile(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is Gizmox.WebGUI.Forms.Button)
                {
                    SubnetMask mask = ((sender as Gizmox.WebGUI.Forms.Button).Parent as SubnetMask);

                    LinkParameters param = new LinkParameters();
                    param.Target = "_self";
                    // The generated file's path is kept in Tag because ProcessRequest is called on
                    // a later request and reads it from there.
                    this.Tag = Template.ProcessConfiguration(Utilities.AppPath,
                                                             this.gatewayListView.SelectedItem.Tag as Gateway,
                                                             mask.Mask,
                                                             mask.IP);
                    // An empty path from ProcessConfiguration means generation failed, so the
                    // download link is not opened.
                    if (this.Tag.ToString() == String.Empty)
                    {
                        MessageBox.Show(Language.GetTranslation("An error appeared when generating the config file."),
                            Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                    // Opening the gateway reference in the same window makes the browser request
                    // this control with action "genConfig", which ProcessRequest answers with the
                    // file.
                    Link.Open(new GatewayReference(this, "genConfig"), param);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Also called by the edit button. It does nothing without a selection; otherwise it swaps
        /// the parent panel's content for the provider or gateway editor of the selected row's
        /// tagged object.
        /// </summary>
        private void gatewayListView_DoubleClick(object sender, EventArgs e)
        {
            Gizmox.WebGUI.Forms.Panel childPanel = this.Parent as Gizmox.WebGUI.Forms.Panel;
            MainForm m = this.Parent.Parent.Parent.Parent.Parent as MainForm;

            if (gatewayListView.SelectedItems.Count > 0)
            {
                BaseControl panelItem;
                if (_displProv)
                {
                    panelItem = new EditVoipProvider(this.gatewayListView.SelectedItem.Tag as VoipProvider);
                }
                else
                {
                    panelItem = new EditVoipGateway(this.gatewayListView.SelectedItem.Tag as Gateway);
                    // Only gateway mode changes the main title label here; provider mode leaves it
                    // unchanged.
                    m.MainTitleLabel.Text = Language.GetTranslation("gateview.toolbar.edtgate");
                }
                Utilities.ControlToPanel(childPanel, panelItem);

                m.mainTreeView.SelectedNode = null;
            }
        }

        /// <summary>
        /// Keeps the list in step with a changed gateway: updated true means update the existing
        /// row or add a new one, and false means remove the row. Objects that are not a Gateway, or
        /// that are of the three filtered types, are ignored.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (obj is Gateway)
            {
                Gateway Obj = obj as Gateway;
                if (Obj.Type != GatewayType.wg6386
                    && Obj.Type != GatewayType.xc4000
                    && Obj.Type != GatewayType.xc5000)
                {
                    try
                    {
                        if (updated == true)
                        {
                            if (this._objToItemDict.ContainsKey(Obj))
                            {
                                //Updating
                                ListViewItem itemToUpd = this._objToItemDict[Obj];
                                bool reorder = false;
                                // A name change is the only edit that triggers a re-sort; host
                                // changes are written without sorting, and the type column is not
                                // touched.
                                if (itemToUpd.SubItems[1].Text != Obj.Name)
                                {
                                    reorder = true;
                                }
                                itemToUpd.SubItems[1].Text = Obj.Name;
                                itemToUpd.SubItems[2].Text = Obj.Host;
                                itemToUpd.Tag = Obj;

                                // Removing before re-inserting makes the dictionary hold the newly
                                // received object as its key, because setting an existing key
                                // through the indexer keeps the old key object.
                                this._objToItemDict.Remove(Obj);
                                this._objToItemDict[Obj] = itemToUpd;
                                //Re-sort the list
                                if (reorder)
                                {
                                    this.gatewayListView.Sort();
                                }
                                //Focus again the updated item
                                this.gatewayListView.SelectedItem = itemToUpd;
                            }
                            else
                            {
                                //Add new item
                                //Create a new list view item
                                ListViewItem itemAdd = new ListViewItem("");
                                itemAdd.SubItems.Add(Obj.Name);
                                itemAdd.SubItems.Add(Obj.Host);
                                if (_displProv)
                                {
                                    itemAdd.SubItems.Add(providerTypeName);
                                }
                                else
                                {
                                    itemAdd.SubItems.Add(Obj.Type.ToString());
                                }
                                itemAdd.Tag = Obj;
                                //Add the item to the list
                                this.gatewayListView.Items.Add(itemAdd);

                                this._objToItemDict.Add(Obj, itemAdd);
                            }
                        }
                        else
                        {
                            //We have to make sure that we destroy that object
                            if (this._objToItemDict.ContainsKey(Obj))
                            {
                                ListViewItem itemToUpd = this._objToItemDict[Obj];

                                // The Tag is cleared after removal so the detached row no longer
                                // refers to the deleted gateway.
                                this.gatewayListView.Items.Remove(itemToUpd);
                                itemToUpd.Tag = null;

                                this._objToItemDict.Remove(Obj);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first error opens a dialog; later errors are dropped until
                        // EndDlgAsync clears the flag.
                        if (_modalDlgVis == false)
                        {
                            _modalDlgVis = true;
                            DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the flag set before DisplDlgAsync, so the next refresh error can show a dialog
        /// again.
        /// </summary>
        protected override void EndDlgAsync()
        {
            this._modalDlgVis = false;
        }

        /// <summary>
        /// In gateway mode, shows the config button only when the selected gateway has a template
        /// configuration; clearing the selection leaves that button's visibility as it was. The
        /// refresh button is enabled only in provider mode with a selection.
        /// </summary>
        private void gatewayListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_displProv
                && gatewayListView.SelectedItem != null)
            {
                //Display the button if there is a template and config file associated to
                Gateway itemGw = gatewayListView.SelectedItem.Tag as Gateway;
                if (itemGw != null)
                {
                    // The template path is AppPath, then TemplatesPath, then "gateway", then the
                    // gateway's file; for example "C:\app", "Templates" and "x.tpl" give
                    // "C:\app\Templates\gateway\x.tpl", and a rooted TemplatesPath makes
                    // Path.Combine drop AppPath.
                    this.genConfigButton.Visible = Template.HasConfiguraion(Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")),
                                                                            itemGw.TemplateFilename),
                                                                            itemGw);
                }
            }

            this.refreshRegToolBarButton.Enabled = this._displProv
                                                    && this.gatewayListView.SelectedItem != null;
        }

        /// <summary>
        /// Serves the file whose path GenerateConfigFile stored in Tag, so it needs that method to
        /// have run first; strAction is not read.
        /// </summary>
        void IGatewayComponent.ProcessRequest(IContext objContext, string strAction)
        {
            string filePath = this.Tag.ToString();
            objContext.HttpContext.Response.ContentType = "config file";
            // Spaces in the download name become underscores, so "main gw.cfg" is offered as
            // "main_gw.cfg"; the file itself is read from its original path.
            string fileName = Path.GetFileName(filePath).Replace(" ", "_");
            objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileName );
            objContext.HttpContext.Response.WriteFile(filePath);
            // A negative Expires value marks the response as already expired, so the browser
            // fetches the file again on the next request.
            objContext.HttpContext.Response.Expires = -1;
        }
    }
}
