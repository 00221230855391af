/*
 * Shows one row for each external line of each VoIP provider in the phone system, giving its
 * number, its gateway name or external number, its kind (bridge or provider), its registration
 * state and three registration timestamps. LoadItems fills the list once on load through AddItem,
 * which also records each row in a dictionary keyed by line. RefreshUserControl later uses that
 * dictionary to change, add or remove single rows as line notifications arrive. The toolbar button
 * asks the PBX to re-register the selected lines, and a double click swaps this panel's content
 * for an editor of the line's bridge or of the line itself.
 */
namespace WebGuiInterface
{
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using SOLLAVEX;
    using SOLLAVEX.Configuration;
    using SOLLAVEX.PBXAPI;
    using WebGuiInterface.Base_Controls;
    using ListViewItem = System.Windows.Forms.ListViewItem;

    public class RegistrationInfo : BaseControl
    {
        private IContainer components;
        private ToolBar registrationInfoToolBar;
        private ToolBarButton refreshBtn;
        private ColumnHeader columnHeader1;
        private ColumnHeader typeColumn;
        private ColumnHeader virtaulExtNoColumn;
        private ColumnHeader okTimeColumn;
        private ColumnHeader failedTimeColumn;
        private ColumnHeader sentTimeColumn;
        private ListView registrationInfoListView;
        private ColumnHeader portIdColumn;
        private ColumnHeader statusColumn;
        /// <summary>
        /// Finds the row shown for a line without scanning the list; keys are matched with the
        /// IEqDNComparer passed in the constructor.
        /// </summary>
        private Dictionary<DN, ListViewItem> _objToItemDict;
        /// <summary>
        /// True while an error dialog raised by RefreshUserControl is open, so a burst of failing
        /// notifications opens only one dialog; EndDlgAsync clears it.
        /// </summary>
        private bool _modalDlgVis;
        /// <summary>
        /// Translated labels are fetched once per instance and reused for every row that AddItem or
        /// RefreshUserControl writes.
        /// </summary>
        private string providerStr = Language.GetTranslation("extStat.providerStr");
        private string bridgeStr = Language.GetTranslation("extStat.bridgeStr");
        private string registStr = Language.GetTranslation("extStat.generictxtregist");
        private string notRegistStr = Language.GetTranslation("extStat.generictxtnotregist");

        public RegistrationInfo()
        {
            this.InitializeComponent();
            this._objToItemDict = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
            this._modalDlgVis = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order given to Columns.AddRange fixes the subitem indexes used elsewhere: 0 hidden
        /// blank, 1 virtual extension number, 2 port id, 3 type, 4 status, 5 sent time, 6 OK time,
        /// 7 failed time.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle handle = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.registrationInfoToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.refreshBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.typeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.virtaulExtNoColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.okTimeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.failedTimeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.sentTimeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.registrationInfoListView = new Gizmox.WebGUI.Forms.ListView();
            this.portIdColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            base.SuspendLayout();
            this.registrationInfoToolBar.Anchor = AnchorStyles.None;
            this.registrationInfoToolBar.Appearance = ToolBarAppearance.Flat;
            this.registrationInfoToolBar.BackColor = Color.Gainsboro;
            this.registrationInfoToolBar.Buttons.AddRange(new ToolBarButton[] { this.refreshBtn });
            this.registrationInfoToolBar.Dock = DockStyle.Top;
            this.registrationInfoToolBar.DragHandle = false;
            this.registrationInfoToolBar.DropDownArrows = false;
            this.registrationInfoToolBar.ImageList = null;
            this.registrationInfoToolBar.Location = new Point(0, 0);
            this.registrationInfoToolBar.MenuHandle = true;
            this.registrationInfoToolBar.Name = "registrationInfoToolBar";
            this.registrationInfoToolBar.RightToLeft = false;
            this.registrationInfoToolBar.ShowToolTips = true;
            this.registrationInfoToolBar.TabIndex = 0;
            this.refreshBtn.CustomStyle = "";
            this.refreshBtn.Enabled = false;
            handle.File = "refresh6.png";
            this.refreshBtn.Image = handle;
            this.refreshBtn.ImageKey = null;
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Pushed = true;
            this.refreshBtn.Size = 0x18;
            this.refreshBtn.Text = "gateview.toolbar.refreshreg";
            this.refreshBtn.ToolTipText = "";
            this.refreshBtn.Click += new EventHandler(this.OnToolButtonClick);
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            this.typeColumn.Image = null;
            this.typeColumn.Text = "registration.list.type";
            this.typeColumn.Width = 100;
            this.virtaulExtNoColumn.Image = null;
            this.virtaulExtNoColumn.Text = "registration.list.virtextno";
            this.virtaulExtNoColumn.Width = 150;
            this.okTimeColumn.Image = null;
            this.okTimeColumn.Text = "registration.list.oktime";
            this.okTimeColumn.Width = 150;
            this.failedTimeColumn.Image = null;
            this.failedTimeColumn.Text = "registration.list.failedtime";
            this.failedTimeColumn.Width = 150;
            this.sentTimeColumn.Image = null;
            this.sentTimeColumn.Text = "registration.list.senttime";
            this.sentTimeColumn.Width = 150;
            this.registrationInfoListView.Anchor = AnchorStyles.None;
            this.registrationInfoListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.virtaulExtNoColumn, this.portIdColumn, this.typeColumn, this.statusColumn, this.sentTimeColumn, this.okTimeColumn, this.failedTimeColumn });
            this.registrationInfoListView.DataMember = null;
            this.registrationInfoListView.Dock = DockStyle.Fill;
            this.registrationInfoListView.ItemsPerPage = 20;
            this.registrationInfoListView.Location = new Point(0, 0x1c);
            this.registrationInfoListView.Name = "registrationInfoListView";
            this.registrationInfoListView.Size = new Size(0x346, 0x189);
            this.registrationInfoListView.TabIndex = 1;
            this.registrationInfoListView.SelectedIndexChanged += new EventHandler(this.registrationInfoListView_SelectedIndexChanged);
            this.registrationInfoListView.DoubleClick += new EventHandler(this.registrationInfoListView_DoubleClick);
            this.portIdColumn.Image = null;
            this.portIdColumn.Text = "registration.list.portid";
            this.portIdColumn.Width = 150;
            this.statusColumn.Image = null;
            this.statusColumn.Text = "registration.list.status";
            this.statusColumn.Width = 120;
            base.Controls.Add(this.registrationInfoListView);
            base.Controls.Add(this.registrationInfoToolBar);
            base.Size = new Size(0x346, 0x1a5);
            base.Text = "RegistrationInfo";
            base.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // A failure while loading is shown in a message box instead of propagating, and
                // base.OnLoad still runs afterwards.
                this.LoadItems();
            }
            catch (Exception exception)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + exception.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }

        private void LoadItems()
        {
            try
            {
                PhoneSystem root = PhoneSystem.Root;
                VoipProvider[] providers = root.GetVoipProviders();
                // BeginUpdate holds back repainting while every row is added; the sorter is
                // attached only after all rows are in.
                this.registrationInfoListView.BeginUpdate();
                foreach (VoipProvider provider in providers)
                {
                    foreach (ExternalLine line in provider.GetExternalLines())
                    {
                        this.registrationInfoListView.Items.Add(this.AddItem(line));
                    }
                }
                this.registrationInfoListView.ListViewItemSorter = new ListViewComparer();
                this.registrationInfoListView.EndUpdate();
            }
            catch (Exception exception)
            {
                // Ends the update before rethrowing so the list is not left suspended; OnLoad then
                // reports the error.
                this.registrationInfoListView.EndUpdate();
                throw exception;
            }
        }

        /// <summary>
        /// Builds the subitems in the same order as the columns, so each value lands under its
        /// header, and registers the row in the dictionary before returning it.
        /// </summary>
        private ListViewItem AddItem(ExternalLine extLine)
        {
            DNProperty property;
            ListViewItem item = new ListViewItem("");
            item.SubItems.Add(extLine.Number);
            // Lines on TLS, TCP or Bridge gateways show the gateway name and the bridge label; all
            // others show the external number and the provider label.
            if ((extLine.Gateway.Type == GatewayType.VoIP_over_TLS) || (extLine.Gateway.Type == GatewayType.Bridge) || (extLine.Gateway.Type == GatewayType.VoIP_over_TCP))
            {
                item.SubItems.Add(extLine.Gateway.Name);
                item.SubItems.Add(this.bridgeStr);
            }
            else
            {
                item.SubItems.Add(extLine.ExternalNumber);
                item.SubItems.Add(this.providerStr);
            }
            // A line also counts as registered when IsTrunkRegistered holds; otherwise the row is
            // drawn in red.
            if (extLine.IsRegistered || this.IsTrunkRegistered(extLine))
            {
                item.SubItems.Add(this.registStr);
            }
            else
            {
                item.SubItems.Add(this.notRegistStr);
                item.ForeColor = Color.Red;
            }
            // A missing timestamp property still adds an empty cell, which keeps the later cells
            // at indexes 6 and 7.
            property = extLine.GetPropertyByName(ParameterDefinitions.RegisterSentTime.Name);
            if (property != null)
            {
                item.SubItems.Add(this.ConvertTime(property.Value));
            }
            else
            {
                item.SubItems.Add(string.Empty);
            }
            property = extLine.GetPropertyByName(ParameterDefinitions.RegisterOKTime.Name);
            if (property != null)
            {
                item.SubItems.Add(this.ConvertTime(property.Value));
            }
            else
            {
                item.SubItems.Add(string.Empty);
            }
            property = extLine.GetPropertyByName(ParameterDefinitions.RegisterFailedTime.Name);
            if (property != null)
            {
                item.SubItems.Add(this.ConvertTime(property.Value));
            }
            else
            {
                item.SubItems.Add(string.Empty);
            }
            item.Tag = extLine;
            // Indexer assignment replaces any row stored earlier for an equal line instead of
            // throwing.
            this._objToItemDict[extLine] = item;
            return item;
        }

        /// <summary>
        /// Handles a single line notification: updated true means the line was changed or created,
        /// false means it was removed. Objects other than ExternalLine are ignored, and any
        /// exception opens at most one asynchronous dialog.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (obj is ExternalLine)
            {
                try
                {
                    ListViewItem item;
                    ExternalLine extLine = obj as ExternalLine;
                    if (updated)
                    {
                        if (this._objToItemDict.ContainsKey(extLine))
                        {
                            item = this._objToItemDict[extLine];
                            string sentTime = string.Empty;
                            string okTime = string.Empty;
                            string failedTime = string.Empty;
                            bool sameNumber = false;
                            DNProperty property = extLine.GetPropertyByName(ParameterDefinitions.RegisterSentTime.Name);
                            if (property != null)
                            {
                                sentTime = this.ConvertTime(property.Value);
                            }
                            property = extLine.GetPropertyByName(ParameterDefinitions.RegisterOKTime.Name);
                            if (property != null)
                            {
                                okTime = this.ConvertTime(property.Value);
                            }
                            property = extLine.GetPropertyByName(ParameterDefinitions.RegisterFailedTime.Name);
                            if (property != null)
                            {
                                failedTime = this.ConvertTime(property.Value);
                            }
                            ExternalLine tag = item.Tag as ExternalLine;
                            // Leaves the row untouched when the number, port cell, registration
                            // flag and all three times already match.
                            if ((((item.SubItems[1].Text == extLine.Number) && (item.SubItems[2].Text == extLine.ExternalNumber)) && ((tag.IsRegistered == extLine.IsRegistered) && (item.SubItems[5].Text == sentTime))) && ((item.SubItems[6].Text == okTime) && (item.SubItems[7].Text == failedTime)))
                            {
                                return;
                            }
                            // Records whether the number cell was unchanged before it is
                            // overwritten; a re-sort follows only in that case.
                            if (item.SubItems[1].Text == extLine.Number)
                            {
                                sameNumber = true;
                            }
                            item.SubItems[1].Text = extLine.Number;
                            if ((extLine.Gateway.Type == GatewayType.VoIP_over_TLS) || (extLine.Gateway.Type == GatewayType.Bridge) || (extLine.Gateway.Type == GatewayType.VoIP_over_TCP))
                            {
                                item.SubItems[2].Text = extLine.Gateway.Name;
                            }
                            else
                            {
                                item.SubItems[2].Text = extLine.ExternalNumber;
                            }
                            if (extLine.IsRegistered || this.IsTrunkRegistered(extLine))
                            {
                                item.SubItems[4].Text = this.registStr;
                                // Restores the list's normal text colour for a row that may have
                                // been red before.
                                item.ForeColor = this.registrationInfoListView.ForeColor;
                            }
                            else
                            {
                                item.SubItems[4].Text = this.notRegistStr;
                                item.ForeColor = Color.Red;
                            }
                            item.SubItems[5].Text = sentTime;
                            item.SubItems[6].Text = okTime;
                            item.SubItems[7].Text = failedTime;
                            item.Tag = extLine;
                            // Removing first makes the new line object the stored key; setting the
                            // indexer on a key that already exists would keep the old key
                            // instance.
                            this._objToItemDict.Remove(extLine);
                            this._objToItemDict[extLine] = item;
                            if (sameNumber)
                            {
                                this.registrationInfoListView.Sort();
                            }
                        }
                        else if (extLine.Gateway is VoipProvider)
                        {
                            item = this.AddItem(extLine);
                            this.registrationInfoListView.Items.Add(item);
                        }
                    }
                    else if (this._objToItemDict.ContainsKey(extLine))
                    {
                        // On removal the row leaves the list, its Tag is cleared and its
                        // dictionary entry is dropped, so a later update for the same line adds a
                        // fresh row.
                        item = this._objToItemDict[extLine];
                        this.registrationInfoListView.Items.Remove(item);
                        item.Tag = null;
                        this._objToItemDict.Remove(extLine);
                    }
                }
                catch (Exception exception)
                {
                    if (!this._modalDlgVis)
                    {
                        this._modalDlgVis = true;
                        base.DisplDlgAsync(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + exception.Message, null);
                    }
                }
            }
        }

        protected override void EndDlgAsync()
        {
            this._modalDlgVis = false;
        }

        private void OnToolButtonClick(object sender, EventArgs e)
        {
            try
            {
                // One PBX connection serves the whole click; each selected row's line is refreshed
                // by its number, and an exception stops the loop for the rows after it.
                PBXConnection connection = Utilities.CreatePbxConn();
                foreach (ListViewItem item in this.registrationInfoListView.SelectedItems)
                {
                    ExternalLine tag = item.Tag as ExternalLine;
                    connection.RefreshRegistration(tag.Number);
                }
            }
            catch (Exception exception)
            {
                // A missing PBX connection gets its own translated message; every other error
                // shows the type name and exception text.
                if (exception is PBXIsNotConnected)
                {
                    MessageBox.Show(Language.GetTranslation("gateview.pbx.msg"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + exception.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void registrationInfoListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The refresh button, disabled at start, is enabled only while a row is selected.
            this.refreshBtn.Enabled = this.registrationInfoListView.SelectedItem != null;
        }

        /// <summary>
        /// Reads the text as a count of seconds after midnight UTC on 1 January of the base year,
        /// then formats it in local time with the default format. For example, "90" gives the base
        /// date plus 1 minute 30 seconds. Text that is null or not an integer, or a result out of
        /// DateTime range, gives an empty string.
        /// </summary>
        private string ConvertTime(string time)
        {
            long seconds;
            try
            {
                seconds = long.Parse(time);
            }
            catch
            {
                return string.Empty;
            }
            try
            {
                DateTime baseDate = new DateTime(0x651, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
                DateTime registerTime = baseDate.AddSeconds(seconds);
                return registerTime.ToLocalTime().ToString();
            }
            catch
            {
            }
            return string.Empty;
        }

        private void registrationInfoListView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no row is selected.
                ListViewItem selectedItem = this.registrationInfoListView.SelectedItem;
                if (selectedItem != null)
                {
                    // Relies on this control sitting five parent levels below the MainForm; if the
                    // cast fails, the null form throws and the catch below reports it.
                    MainForm form = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                    BaseControl c = null;
                    ExternalLine tag = selectedItem.Tag as ExternalLine;
                    SOLLAVEX.Configuration.Gateway gateway = tag.Gateway;
                    // Uses the same three gateway types as AddItem: these lines open the bridge
                    // editor, and all others open the external line editor.
                    if (((gateway.Type == GatewayType.VoIP_over_TCP) || (gateway.Type == GatewayType.VoIP_over_TLS)) || (gateway.Type == GatewayType.Bridge))
                    {
                        c = new EditBridge(Utilities.CurrentTenant, tag.Gateway);
                        form.MainTitleLabel.Text = Language.GetTranslation("bridge.toolbar.editbridge");
                    }
                    else
                    {
                        c = new EditExternalLine(0, tag, tag.ExternalNumber);
                        form.MainTitleLabel.Text = Language.GetTranslation("edtprt.title") + selectedItem.SubItems[0].Text;
                    }
                    // Replaces the parent panel's content with the editor and clears the tree
                    // selection, since the shown page no longer matches a tree node.
                    Utilities.ControlToPanel(this.Parent as Panel, c);
                    form.mainTreeView.SelectedNode = null;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + exception.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool IsTrunkRegistered(ExternalLine extLine)
        {
            // A line counts as registered when its gateway requires no registration and the line
            // has a direction; for example, RequireRegistrationFor None with any direction other
            // than NoDirection gives true.
            return (extLine.Gateway.RequireRegistrationFor == RequireRegistrationForType.None) && (extLine.Direction != DirectionType.NoDirection);
        }
    }
}
