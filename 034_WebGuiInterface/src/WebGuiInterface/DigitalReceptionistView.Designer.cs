namespace WebGuiInterface
{
    partial class DigitalReceptionistView
    {
        private Gizmox.WebGUI.Forms.ListView extListView;
        private Gizmox.WebGUI.Forms.ColumnHeader extNumber;
        private Gizmox.WebGUI.Forms.ColumnHeader firstName;
        private Gizmox.WebGUI.Forms.ColumnHeader lastName;
        private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
        private Gizmox.WebGUI.Forms.ToolBar extToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton deleteExtToolBtn;
        private Gizmox.WebGUI.Forms.ToolBarButton addToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton editToolBarButton;
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ColumnHeader redirectMS;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.extListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.extNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.firstName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.lastName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.redirectMS = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.extToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteExtToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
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
            this.redirectMS});
            this.extListView.DataMember = null;
            this.extListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;

            this.extListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.extListView.ItemsPerPage = 20;
            this.extListView.Location = new System.Drawing.Point(0, 28);
            this.extListView.MultiSelect = false;
            this.extListView.Name = "extListView";
            this.extListView.Size = new System.Drawing.Size(1016, 506);
            this.extListView.TabIndex = 0;
            this.extListView.SelectedIndexChanged += new System.EventHandler(this.extListView_SelectedIndexChanged);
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
            this.extNumber.Text = "ivr.list.virtext";
            this.extNumber.Width = 120;
            // 
            // firstName
            // 
            this.firstName.Image = null;
            this.firstName.Text = "ivr.list.name";
            this.firstName.Width = 200;


            // 
            // lastName
            // 
            this.lastName.Image = null;
            this.lastName.Text = "ivr.list.prompt";
            this.lastName.Width = 150;

            // 
            // redirectMS
            // 
            this.redirectMS.Image = null;
            this.redirectMS.Text = "ivr.list.redir";
            this.redirectMS.Width = 100;

            // 
            // extToolBar
            // 
            this.extToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.extToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.extToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.extToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addToolBarButton,
            this.editToolBarButton,
            this.deleteExtToolBtn});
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
            // addToolBarButton
            // 
            this.addToolBarButton.CustomStyle = "";
            iconResourceHandle1.File = "Digital_Receptionist-16x16.png";
            this.addToolBarButton.Image = iconResourceHandle1;
            this.addToolBarButton.ImageKey = null;
            this.addToolBarButton.Name = "addToolBarButton";
            this.addToolBarButton.Pushed = true;
            this.addToolBarButton.Size = 24;
            this.addToolBarButton.Text = "ivr.toolbar.add";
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
            this.editToolBarButton.Text = "ivr.toolbar.edit";
            this.editToolBarButton.ToolTipText = "";
            this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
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
            this.deleteExtToolBtn.Text = "ivr.toolbar.del";
            this.deleteExtToolBtn.ToolTipText = "";
            this.deleteExtToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // DigitalReceptionistView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.extListView);
            this.Controls.Add(this.extToolBar);
            this.Size = new System.Drawing.Size(1016, 534);
            this.Text = "ExtensionsView";
            this.ResumeLayout(false);

        }
    }
}
