using Gizmox.WebGUI.Common.Resources;

namespace WebGuiInterface
{
    partial class SysPrompts
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Controls

        private Gizmox.WebGUI.Forms.DataGridView sysPromptsDataGridView;

        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.ToolBar extToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton playToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton browseToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton toolBarButton1;
        private Gizmox.WebGUI.Forms.ToolBarButton labelToolBarButton;
        private Gizmox.WebGUI.Forms.ToolBarButton managedToolButton;
        private Gizmox.WebGUI.Forms.TextBox filterTextBox;
        private Gizmox.WebGUI.Forms.Panel filterPanel;
        private Gizmox.WebGUI.Forms.Label filterLabel;
        private Gizmox.WebGUI.Forms.Panel sysPromptsPanel;
        private Gizmox.WebGUI.Forms.ToolBarButton showFilterToolButton;
        private Gizmox.WebGUI.Forms.Button searchButton;
        private Gizmox.WebGUI.Forms.ToolBarButton recordToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton playByPhoneToolButton;

        #endregion

        #region [InitializeComponent]

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sysPromptsDataGridView         = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1     = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2     = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.toolTip1                       = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.extToolBar                     = new Gizmox.WebGUI.Forms.ToolBar();
            this.playToolButton                 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.playByPhoneToolButton          = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.recordToolButton               = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.browseToolButton               = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.toolBarButton1                 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.labelToolBarButton             = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.managedToolButton              = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.showFilterToolButton           = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.filterTextBox                  = new Gizmox.WebGUI.Forms.TextBox();
            this.filterPanel                    = new Gizmox.WebGUI.Forms.Panel();
            this.searchButton                   = new Gizmox.WebGUI.Forms.Button();
            this.filterLabel                    = new Gizmox.WebGUI.Forms.Label();
            this.sysPromptsPanel                = new Gizmox.WebGUI.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.sysPromptsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // sysPromptsDataGridView
            // 
            this.sysPromptsDataGridView.AllowUserToAddRows      = false;
            this.sysPromptsDataGridView.Anchor                  = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.sysPromptsDataGridView.BackgroundColor         = System.Drawing.SystemColors.Window;
            this.sysPromptsDataGridView.BorderColor             = System.Drawing.SystemColors.WindowFrame;
            this.sysPromptsDataGridView.BorderStyle             = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.sysPromptsDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.sysPromptsDataGridView.Dock                    = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.sysPromptsDataGridView.EditMode                = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.sysPromptsDataGridView.ItemsPerPage            = 300;
            this.sysPromptsDataGridView.Location                = new System.Drawing.Point(0, 27);
            this.sysPromptsDataGridView.MultiSelect             = false;
            this.sysPromptsDataGridView.Name                    = "sysPromptsDataGridView";
            this.sysPromptsDataGridView.RowHeadersBorderStyle   = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.sysPromptsDataGridView.RowHeadersVisible       = false;
            this.sysPromptsDataGridView.RowHeadersWidth         = 50;
            this.sysPromptsDataGridView.RowHeadersWidthSizeMode = Gizmox.WebGUI.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.sysPromptsDataGridView.SelectionMode           = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysPromptsDataGridView.Size                    = new System.Drawing.Size(925, 742);
            this.sysPromptsDataGridView.TabIndex                = 10;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode                = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DefaultHeaderCellType       = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn1.HeaderText                  = "sysprompt.gr3.grcol1";
            this.dataGridViewTextBoxColumn1.MaxInputLength              = -1;
            this.dataGridViewTextBoxColumn1.Name                        = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly                    = true;
            this.dataGridViewTextBoxColumn1.Resizable                   = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode                    = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn1.Width                       = 550;

            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode                = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DefaultHeaderCellType       = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn2.HeaderText                  = "sysprompt.gr3.grcol2";
            this.dataGridViewTextBoxColumn2.MaxInputLength              = -1;
            this.dataGridViewTextBoxColumn2.Name                        = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly                    = true;
            this.dataGridViewTextBoxColumn2.Resizable                   = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode                    = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.Width                       = 300;
            
            // 
            // extToolBar
            // 
            this.extToolBar.Anchor      = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.extToolBar.Appearance  = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            
            this.extToolBar.BackColor   = System.Drawing.Color.Gainsboro;
            this.extToolBar.BorderWidth = 2;
            
            this.extToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.playToolButton,
            this.playByPhoneToolButton,
            this.recordToolButton,
            this.browseToolButton,
            this.toolBarButton1,
            this.labelToolBarButton,
            this.managedToolButton,
            this.showFilterToolButton});
            this.extToolBar.Dock        = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.extToolBar.DragHandle  = false;
            this.extToolBar.DropDownArrows = false;
            this.extToolBar.ImageList    = null;
            
            this.extToolBar.Location     = new System.Drawing.Point(0, 0);
            this.extToolBar.MenuHandle   = false;
            this.extToolBar.Name         = "extToolBar";
            this.extToolBar.RightToLeft  = false;

            this.extToolBar.ShowToolTips = true;
            this.extToolBar.TabIndex     = 1;
            
            // 
            // playToolButton
            // 
            this.playToolButton.CustomStyle    = "";
            this.playToolButton.Image          = new IconResourceHandle("ico-play.png");
            this.playToolButton.ImageKey       = null;
            this.playToolButton.Name           = "playToolButton";
            this.playToolButton.Pushed         = true;
            this.playToolButton.Size           = 24;
            this.playToolButton.Text           = "playbtn";
            this.playToolButton.ToolTipText    = "";
            this.playToolButton.Click          += new System.EventHandler(this.OnToolButtonClick);

            // 
            // playByPhoneToolButton
            //
            this.playByPhoneToolButton.CustomStyle  = "";
            this.playByPhoneToolButton.Image = new IconResourceHandle("ico-play.png");
            this.playByPhoneToolButton.Name         = "playByPhoneToolButton";
            this.playByPhoneToolButton.Pushed       = true;
            this.playByPhoneToolButton.Size         = 24;
            this.playByPhoneToolButton.Text         = "sysprompt.toolbar.playphone";
            this.playByPhoneToolButton.ToolTipText  = "";
            this.playByPhoneToolButton.Click        += new System.EventHandler(this.OnToolButtonClick);
            
            //
            // recordToolButton
            //
            this.recordToolButton.CustomStyle    = "";
            this.recordToolButton.Image          = new IconResourceHandle("ico-call-record.png");
            this.recordToolButton.Name           = "recordToolButton";
            this.recordToolButton.Pushed         = true;
            this.recordToolButton.Size           = 24;
            this.recordToolButton.Text           = "sysprompt.toolbar.recordbtn";
            this.recordToolButton.ToolTipText    = "";
            this.recordToolButton.Click          += new System.EventHandler(this.OnToolButtonClick);

            // 
            // browseToolButton
            // 
            this.browseToolButton.CustomStyle  = "";
            this.browseToolButton.Image        = new IconResourceHandle("BrowseImg.png");
            this.browseToolButton.ImageKey     = null;
            this.browseToolButton.Name         = "browseToolButton";
            this.browseToolButton.Pushed       = true;
            this.browseToolButton.Size         = 24;
            this.browseToolButton.Text         = "bwbtn";
            this.browseToolButton.ToolTipText  = "";
            this.browseToolButton.Click        += new System.EventHandler(this.OnToolButtonClick);

            // 
            // toolBarButton1
            // 
            this.toolBarButton1.CustomStyle    = "";
            this.toolBarButton1.ImageKey       = null;
            this.toolBarButton1.Name           = "toolBarButton1";
            this.toolBarButton1.Pushed         = true;
            this.toolBarButton1.Size           = 24;
            this.toolBarButton1.Style          = Gizmox.WebGUI.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.ToolTipText    = "";

            // 
            // labelToolBarButton
            // 
            this.labelToolBarButton.CustomStyle    = "";
            this.labelToolBarButton.ForeColor      = System.Drawing.Color.Black;
            this.labelToolBarButton.ImageKey       = null;
            this.labelToolBarButton.Name           = "labelToolBarButton";
            this.labelToolBarButton.Pushed         = true;
            this.labelToolBarButton.Size           = 24;
            this.labelToolBarButton.Style          = Gizmox.WebGUI.Forms.ToolBarButtonStyle.ToggleButton;
            this.labelToolBarButton.Text           = "sysprompt.toolbar.activprompt";
            this.labelToolBarButton.ToolTipText    = "";
            
            // 
            // managedToolButton
            // 
            this.managedToolButton.CustomStyle     = "";
            this.managedToolButton.Image           = new IconResourceHandle("mail.png");
            this.managedToolButton.ImageKey        = null;
            this.managedToolButton.Name            = "managedToolButton";
            this.managedToolButton.Pushed          = true;
            this.managedToolButton.Size            = 24;
            this.managedToolButton.Text            = "sysprompt.toolbar.manage";
            this.managedToolButton.ToolTipText     = "";
            this.managedToolButton.Click           += new System.EventHandler(this.OnToolButtonClick);
            
            // 
            // showFilterToolButton
            // 
            this.showFilterToolButton.CustomStyle    = "";
            this.showFilterToolButton.Image          = new IconResourceHandle("General-16x16.png");
            this.showFilterToolButton.Name           = "showFilterToolButton";
            this.showFilterToolButton.Pushed         = true;
            this.showFilterToolButton.Size           = 24;
            this.showFilterToolButton.Style          = Gizmox.WebGUI.Forms.ToolBarButtonStyle.ToggleButton;
            this.showFilterToolButton.Text           = "bill.showfilter";
            this.showFilterToolButton.ToolTipText    = "";
            this.showFilterToolButton.Click          += new System.EventHandler(this.OnToolButtonClick);

            //
            // filterTextBox
            //
            this.filterTextBox.Location = new System.Drawing.Point(225, 4);
            this.filterTextBox.Name     = "filterTextBox";
            this.filterTextBox.Size     = new System.Drawing.Size(165, 20);
            this.filterTextBox.TabIndex = 11;
            this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);

            // 
            // filterPanel
            //
            this.filterPanel.Anchor     = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.filterPanel.BackColor  = System.Drawing.Color.Silver;
            this.filterPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.filterPanel.Controls.Add(this.searchButton);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Controls.Add(this.filterTextBox);
            this.filterPanel.Dock       = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.filterPanel.Location   = new System.Drawing.Point(0, 0);
            
            this.filterPanel.Name       = "filterPanel";
            this.filterPanel.Size       = new System.Drawing.Size(925, 27);
            this.filterPanel.TabIndex   = 12;
            this.filterPanel.Visible    = false;
            
            // 
            // searchButton
            // 
            this.searchButton.Location  = new System.Drawing.Point(396, 3);
            this.searchButton.Name      = "searchButton";
            this.searchButton.Size      = new System.Drawing.Size(88, 22);
            this.searchButton.TabIndex  = 2;
            this.searchButton.Text      = "searchbtn";
            this.searchButton.Visible   = false;
            this.searchButton.Click     += new System.EventHandler(this.searchButton_Click);

            // 
            // filterLabel
            // 
            this.filterLabel.Font       = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterLabel.Location   = new System.Drawing.Point(3, 5);
            this.filterLabel.Name       = "filterLabel";
            this.filterLabel.Size       = new System.Drawing.Size(216, 15);
            this.filterLabel.TabIndex   = 12;
            this.filterLabel.Text       = "sysprompt.toolbar.filter";

            // 
            // sysPromptsPanel
            //
            this.sysPromptsPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.sysPromptsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.sysPromptsPanel.Controls.Add(this.sysPromptsDataGridView);
            this.sysPromptsPanel.Controls.Add(this.filterPanel);
            this.sysPromptsPanel.Dock       = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.sysPromptsPanel.Location   = new System.Drawing.Point(0, 28);
            this.sysPromptsPanel.Name       = "sysPromptsPanel";
            this.sysPromptsPanel.Size       = new System.Drawing.Size(925, 769);
            this.sysPromptsPanel.TabIndex   = 13;

            // 
            // SysPrompts
            //
            this.AutoScroll = true;
            this.Controls.Add(this.sysPromptsPanel);
            this.Controls.Add(this.extToolBar);
            this.Location   = new System.Drawing.Point(15, 10);
            this.Size       = new System.Drawing.Size(925, 797);
            this.Text       = "SipPrompts";
            this.Resize     += new System.EventHandler(this.SysPrompts_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.sysPromptsDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
