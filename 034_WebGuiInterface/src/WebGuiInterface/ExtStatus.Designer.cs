using System;
using Application = Gizmox.WebGUI.Forms.Application;
using ToolBarButton = Gizmox.WebGUI.Forms.ToolBarButton;
using TreeNode = Gizmox.WebGUI.Forms.TreeNode;

namespace WebGuiInterface
{
    partial class ExtStatus
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            itemsList = null;
            additionalItemList = null;
            _activCallList = null;
            extStatListView_VisibleChanged(null,EventArgs.Empty);
            AddAditionalItems = null;
            UpdateAditionalColumns = null;
            RefreshListFct = null;
            Application.ApplicationExit -= new EventHandler(Application_ApplicationExit);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.extStatListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.extStatIcon = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.regStat = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.dnNoItem = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.userStatus = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.lineType = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.nameItem = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.inboundOutbound = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.callerID = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.dest = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.extToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.disconnectToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.separatorToolBarButton1 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.showFilterToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.filterTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extStatPanel = new Gizmox.WebGUI.Forms.Panel();
            this.filterPanel = new Gizmox.WebGUI.Forms.Panel();
            this.searchButton = new Gizmox.WebGUI.Forms.Button();
            this.filterLabel = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // extStatListView
            // 
            this.extStatListView.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.None);
            this.extStatListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.extStatIcon,
            this.regStat,
            this.dnNoItem,
            this.userStatus,
            this.lineType,
            this.nameItem,
            this.inboundOutbound,
            this.callerID,
            this.dest});
            this.extStatListView.DataMember = null;
            this.extStatListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.extStatListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.extStatListView.ItemsPerPage = 20;
            this.extStatListView.Location = new System.Drawing.Point(0, 24);
            this.extStatListView.MultiSelect = false;
            this.extStatListView.Name = "extStatListView";
            this.extStatListView.Size = new System.Drawing.Size(770, 382);
            this.extStatListView.TabIndex = 0;
            this.extStatListView.SelectedIndexChanged += new System.EventHandler(this.extStatListView_SelectedIndexChanged);
            this.extStatListView.DoubleClick += new System.EventHandler(this.extStatListView_DoubleClick);
            this.extStatListView.VisibleChanged += new System.EventHandler(this.extStatListView_VisibleChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.TextAlign = Gizmox.WebGUI.Forms.HorizontalAlignment.Right;
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            // 
            // extStatIcon
            // 
            this.extStatIcon.Image = null;
            this.extStatIcon.Text = "";
            this.extStatIcon.Type = Gizmox.WebGUI.Forms.ListViewColumnType.Icon;
            this.extStatIcon.Width = 30;
            // 
            // regStat
            // 
            this.regStat.Image = null;
            this.regStat.Text = "extStat.list.status";
            this.regStat.Width = 150;
            // 
            // dnNoItem
            // 
            this.dnNoItem.Image = null;
            this.dnNoItem.Text = "extStat.list.extension";
            this.dnNoItem.Width = 150;
            // 
            // userStatus
            // 
            this.userStatus.Image = null;
            this.userStatus.Text = "extStat.list.userstatus";
            this.userStatus.Visible = false;
            this.userStatus.Width = 100;
            // 
            // lineType
            // 
            this.lineType.Image = null;
            this.lineType.Text = "extStat.list.type";
            this.lineType.Visible = false;
            this.lineType.Width = 70;
            // 
            // nameItem
            // 
            this.nameItem.Image = null;
            this.nameItem.Text = "extStat.list.name";
            this.nameItem.Width = 150;
            // 
            // inboundOutbound
            // 
            this.inboundOutbound.Image = null;
            this.inboundOutbound.Text = "extStat.list.inout";
            this.inboundOutbound.Width = 80;
            // 
            // callerID
            // 
            this.callerID.Image = null;
            this.callerID.Text = "extStat.list.callid";
            this.callerID.Width = 100;
            // 
            // dest
            // 
            this.dest.Image = null;
            this.dest.Text = "extStat.list.dest";
            this.dest.Width = 100;
            // 
            // extToolBar
            // 
            this.extToolBar.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.None);
            this.extToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.extToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.extToolBar.BorderWidth = 2;
            this.extToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.disconnectToolButton,
            this.separatorToolBarButton1,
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
            // disconnectToolButton
            // 
            this.disconnectToolButton.CustomStyle = "";
            this.disconnectToolButton.Enabled = false;
            iconResourceHandle1.File = "Delete.png";
            this.disconnectToolButton.Image = ((System.Drawing.Image)(iconResourceHandle1));
            this.disconnectToolButton.ImageKey = null;
            this.disconnectToolButton.Name = "disconnectToolButton";
            this.disconnectToolButton.Pushed = true;
            this.disconnectToolButton.Size = 24;
            this.disconnectToolButton.Text = "extStat.toolbar.diconnect";
            this.disconnectToolButton.ToolTipText = "";
            this.disconnectToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // separatorToolBarButton1
            // 
            this.separatorToolBarButton1.CustomStyle = "";
            this.separatorToolBarButton1.Name = "separatorToolBarButton1";
            this.separatorToolBarButton1.Pushed = true;
            this.separatorToolBarButton1.Size = 24;
            this.separatorToolBarButton1.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.Separator;
            this.separatorToolBarButton1.ToolTipText = "";
            // 
            // showFilterToolButton
            // 
            this.showFilterToolButton.CustomStyle = "";
            iconResourceHandle2.File = "General-16x16.png";
            this.showFilterToolButton.Image = ((System.Drawing.Image)(iconResourceHandle2));
            this.showFilterToolButton.Name = "showFilterToolButton";
            this.showFilterToolButton.Pushed = true;
            this.showFilterToolButton.Size = 24;
            this.showFilterToolButton.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.ToggleButton;
            this.showFilterToolButton.Text = "bill.showfilter";
            this.showFilterToolButton.ToolTipText = "";
            this.showFilterToolButton.Click += new System.EventHandler(this.OnFilterButtonClick);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(203, 2);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(165, 20);
            this.filterTextBox.TabIndex = 3;
            this.filterTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.filterTextBox_EnterKeyDown);
            // 
            // extStatPanel
            // 
            this.extStatPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.None);
            this.extStatPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.extStatPanel.Controls.Add(this.extStatListView);
            this.extStatPanel.Controls.Add(this.filterPanel);
            this.extStatPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.extStatPanel.Location = new System.Drawing.Point(0, 28);
            this.extStatPanel.Name = "extStatPanel";
            this.extStatPanel.Size = new System.Drawing.Size(770, 406);
            this.extStatPanel.TabIndex = 4;
            // 
            // filterPanel
            // 
            this.filterPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.None);
            this.filterPanel.BackColor = System.Drawing.Color.Silver;
            this.filterPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.filterPanel.Controls.Add(this.searchButton);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Controls.Add(this.filterTextBox);
            this.filterPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(770, 24);
            this.filterPanel.TabIndex = 0;
            this.filterPanel.Visible = false;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(374, 1);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(88, 22);
            this.searchButton.TabIndex = 5;
            this.searchButton.Text = "searchbtn";
            this.searchButton.Visible = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // filterLabel
            // 
            this.filterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterLabel.Location = new System.Drawing.Point(3, 4);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(194, 14);
            this.filterLabel.TabIndex = 4;
            this.filterLabel.Text = "extStat.toolbar.filter";
            // 
            // ExtStatus
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.extStatPanel);
            this.Controls.Add(this.extToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(770, 434);
            this.ResumeLayout(false);
        }
        #endregion

        private Gizmox.WebGUI.Forms.ListView extStatListView;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ColumnHeader extStatIcon;
        private Gizmox.WebGUI.Forms.ColumnHeader dnNoItem;
        private Gizmox.WebGUI.Forms.ToolBar extToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton disconnectToolButton;
        private Gizmox.WebGUI.Forms.ColumnHeader nameItem;
        private Gizmox.WebGUI.Forms.ColumnHeader regStat;
        private Gizmox.WebGUI.Forms.ColumnHeader inboundOutbound;
        private Gizmox.WebGUI.Forms.ColumnHeader callerID;
        private Gizmox.WebGUI.Forms.ColumnHeader dest;
        private Gizmox.WebGUI.Forms.ColumnHeader lineType;
        private Gizmox.WebGUI.Forms.ColumnHeader userStatus;
        private Gizmox.WebGUI.Forms.TextBox filterTextBox;
        private Gizmox.WebGUI.Forms.ToolBarButton showFilterToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton separatorToolBarButton1;
        private Gizmox.WebGUI.Forms.Panel extStatPanel;
        private Gizmox.WebGUI.Forms.Panel filterPanel;
        private Gizmox.WebGUI.Forms.Label filterLabel;
        private Gizmox.WebGUI.Forms.Button searchButton;
    }
}
