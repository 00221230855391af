using Gizmox.WebGUI.Forms;

namespace WebGuiInterface.ItemsView
{
    partial class FaxView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.queueToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addFaxToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editFaxToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.faxExtToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteFaxToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.faxListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.extNoColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.authIDColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.emailColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.defaultFaxColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // queueToolBar
            // 
            this.queueToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.queueToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.queueToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.queueToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addFaxToolBarButton,
            this.editFaxToolBarButton,
            this.deleteFaxToolBtn,
            this.faxExtToolBarButton});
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
            // addFaxToolBarButton
            // 
            this.addFaxToolBarButton.CustomStyle = "";
            iconResourceHandle1.File = "Call_Queue-16x16.png";
            this.addFaxToolBarButton.Image = iconResourceHandle1;
            this.addFaxToolBarButton.ImageKey = null;
            this.addFaxToolBarButton.Name = "addFaxToolBarButton";
            this.addFaxToolBarButton.Pushed = true;
            this.addFaxToolBarButton.Size = 24;
            this.addFaxToolBarButton.Text = "fax.view.add";
            this.addFaxToolBarButton.ToolTipText = "";
            this.addFaxToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // editFaxToolBarButton
            // 
            this.editFaxToolBarButton.CustomStyle = "";
            iconResourceHandle2.File = "Edit.png";
            this.editFaxToolBarButton.Image = iconResourceHandle2;
            this.editFaxToolBarButton.ImageKey = null;
            this.editFaxToolBarButton.Name = "editFaxToolBarButton";
            this.editFaxToolBarButton.Pushed = true;
            this.editFaxToolBarButton.Size = 24;
            this.editFaxToolBarButton.Text = "fax.view.edit";
            this.editFaxToolBarButton.ToolTipText = "";
            this.editFaxToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // faxExtToolBarButton
            // 
            this.faxExtToolBarButton.CustomStyle = "";
            this.faxExtToolBarButton.Enabled = false;
            iconResourceHandle3.File = "Fax1.png";
            this.faxExtToolBarButton.Image = iconResourceHandle3;
            this.faxExtToolBarButton.Name = "faxExtToolBarButton";
            this.faxExtToolBarButton.Pushed = true;
            this.faxExtToolBarButton.Size = 24;
            this.faxExtToolBarButton.Text = "fax.view.makefax";
            this.faxExtToolBarButton.ToolTipText = "";
            this.faxExtToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // deleteFaxToolBtn
            // 
            this.deleteFaxToolBtn.CustomStyle = "";
            iconResourceHandle4.File = "Delete.png";
            this.deleteFaxToolBtn.Image = iconResourceHandle4;
            this.deleteFaxToolBtn.ImageKey = null;
            this.deleteFaxToolBtn.Name = "deleteFaxToolBtn";
            this.deleteFaxToolBtn.Pushed = true;
            this.deleteFaxToolBtn.Size = 24;
            this.deleteFaxToolBtn.Text = "fax.view.delete";
            this.deleteFaxToolBtn.ToolTipText = "";
            this.deleteFaxToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // faxListView
            // 
            this.faxListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.faxListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.extNoColumn,
            this.authIDColumn,
            this.emailColumn,
            this.defaultFaxColumn});
            this.faxListView.DataMember = null;
            this.faxListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.faxListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.faxListView.ItemsPerPage = 20;
            this.faxListView.Location = new System.Drawing.Point(0, 28);
            this.faxListView.MultiSelect = false;
            this.faxListView.Name = "faxListView";
            this.faxListView.Size = new System.Drawing.Size(735, 278);
            this.faxListView.TabIndex = 0;
            this.faxListView.SelectedIndexChanged += new System.EventHandler(this.faxListView_SelectedIndexChanged);
            this.faxListView.DoubleClick += new System.EventHandler(this.faxListView_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            // 
            // extNoColumn
            // 
            this.extNoColumn.Image = null;
            this.extNoColumn.Text = "fax.view.extno";
            this.extNoColumn.Width = 120;
            // 
            // authIDColumn
            // 
            this.authIDColumn.Image = null;
            this.authIDColumn.Text = "fax.view.authid";
            this.authIDColumn.Width = 120;
            // 
            // emailColumn
            // 
            this.emailColumn.Image = null;
            this.emailColumn.Text = "fax.view.email";
            this.emailColumn.Width = 150;
            // 
            // defaultFaxColumn
            // 
            this.defaultFaxColumn.Image = null;
            this.defaultFaxColumn.Text = "fax.view.faxtype";
            this.defaultFaxColumn.Width = 150;
            // 
            // FaxView
            // 
            this.Controls.Add(this.faxListView);
            this.Controls.Add(this.queueToolBar);
            this.Size = new System.Drawing.Size(735, 306);
            this.Text = "FaxView";
            this.ResumeLayout(false);

        }

        #endregion

        private ToolBar queueToolBar;
        private ToolBarButton addFaxToolBarButton;
        private ToolBarButton editFaxToolBarButton;
        private ToolBarButton deleteFaxToolBtn;
        private ListView faxListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader extNoColumn;
        private ColumnHeader authIDColumn;
        private ColumnHeader emailColumn;
        private ColumnHeader defaultFaxColumn;
        private ToolBarButton faxExtToolBarButton;

    }
}
