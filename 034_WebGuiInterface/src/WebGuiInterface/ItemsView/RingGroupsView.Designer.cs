namespace WebGuiInterface.ItemsView
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Common.Resources;
    using Gizmox.WebGUI.Forms;
    using SOLLAVEX.Configuration;


    public partial class RingGroupsView
    {
        #region Fields
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ListView ringGroupListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader ringGroupNumber;
        private ColumnHeader ringGroupName;
        private ColumnHeader ringStrategy;
        private ToolBar ringGroupToolBar;
        private ToolBarButton deleteRingGroupToolBtn;
        private ToolBarButton addToolBarButton;
        private ToolBarButton editToolBarButton;
        #endregion
        #region Methods
        #region InitializeComponent
        private void InitializeComponent()
        {
            IconResourceHandle handle = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            
            IconResourceHandle image3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            
            IconResourceHandle image4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            
            this.ringGroupListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.ringGroupNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.ringGroupName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.ringStrategy = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.ringGroupToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteRingGroupToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.SuspendLayout();
            this.ringGroupListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.ringGroupListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.ringGroupNumber,
            this.ringGroupName,
            this.ringStrategy});
            this.ringGroupListView.DataMember = null;
            this.ringGroupListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.ringGroupListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.ringGroupListView.ItemsPerPage = 20;
            this.ringGroupListView.Location = new System.Drawing.Point(0, 0);
            this.ringGroupListView.MultiSelect = false;
            this.ringGroupListView.Name = "ringGroupListView";
            this.ringGroupListView.Size = new System.Drawing.Size(828, 551);
            this.ringGroupListView.TabIndex = 0;
            this.ringGroupListView.DoubleClick += new System.EventHandler(this.ringGroupListView_DoubleClick);
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            this.ringGroupNumber.Image = null;
            this.ringGroupNumber.Text = "ringgr.list.rggrno";
            this.ringGroupNumber.Width = 120;
            this.ringGroupName.Image = null;
            this.ringGroupName.Text = "ringgr.list.rgname";
            this.ringGroupName.Width = 200;
            this.ringStrategy.Image = null;
            this.ringStrategy.Text = "ringgr.list.rgstrat";
            this.ringStrategy.Width = 150;
            this.ringGroupToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.ringGroupToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.ringGroupToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.ringGroupToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addToolBarButton,
            this.editToolBarButton,
            this.deleteRingGroupToolBtn});
            this.ringGroupToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.ringGroupToolBar.DragHandle = false;
            this.ringGroupToolBar.DropDownArrows = false;
            this.ringGroupToolBar.ImageList = ((System.Windows.Forms.ImageList)(null));
            this.ringGroupToolBar.Location = new System.Drawing.Point(0, 0);
            this.ringGroupToolBar.MenuHandle = false;
            this.ringGroupToolBar.Name = "ringGroupToolBar";
            this.ringGroupToolBar.RightToLeft = false;
            this.ringGroupToolBar.ShowToolTips = true;
            this.ringGroupToolBar.TabIndex = 1;
            this.addToolBarButton.CustomStyle = "";           
            handle.File = "Ring_Group-16x16.png";
            this.addToolBarButton.Image = (System.Drawing.Image)handle;
            this.addToolBarButton.ImageKey = null;
            this.addToolBarButton.Name = "addToolBarButton";
            this.addToolBarButton.Pushed = true;
            this.addToolBarButton.Size = 24;
            this.addToolBarButton.Text = "ringgr.toolbar.add";
            this.addToolBarButton.ToolTipText = "";
            this.addToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.editToolBarButton.CustomStyle = "";
            image3.File = "Edit.png";
            this.editToolBarButton.Image = (System.Drawing.Image)image3;
            this.editToolBarButton.ImageKey = null;
            this.editToolBarButton.Name = "editToolBarButton";
            this.editToolBarButton.Pushed = true;
            this.editToolBarButton.Size = 24;
            this.editToolBarButton.Text = "ringgr.toolbar.edit";
            this.editToolBarButton.ToolTipText = "";
            this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.deleteRingGroupToolBtn.CustomStyle = "";
            image4.File = "Delete.png";
            this.deleteRingGroupToolBtn.Image = (System.Drawing.Image)image4;
            this.deleteRingGroupToolBtn.ImageKey = null;
            this.deleteRingGroupToolBtn.Name = "deleteRingGroupToolBtn";
            this.deleteRingGroupToolBtn.Pushed = true;
            this.deleteRingGroupToolBtn.Size = 24;
            this.deleteRingGroupToolBtn.Text = "ringgr.toolbar.del";
            this.deleteRingGroupToolBtn.ToolTipText = "";
            this.deleteRingGroupToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            this.Controls.Add(this.ringGroupListView);
            this.Controls.Add(this.ringGroupToolBar);
            this.Size = new System.Drawing.Size(828, 551);
            this.Text = "RingGroupsView";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
