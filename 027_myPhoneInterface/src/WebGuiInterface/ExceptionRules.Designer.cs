namespace WebGuiInterface
{
    partial class ExceptionRules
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
            this.exceptionsHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.exceptionsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.maxExceptionsHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.editButton = new Gizmox.WebGUI.Forms.Button();
            this.addExcButton = new Gizmox.WebGUI.Forms.Button();
            this.moveDownButton = new Gizmox.WebGUI.Forms.Button();
            this.removeExcButton = new Gizmox.WebGUI.Forms.Button();
            this.moveUpButton = new Gizmox.WebGUI.Forms.Button();
            this.exceptionsDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.CallerIDColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.HoursColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.ActionColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // exceptionsHlpLabel
            // 
            this.exceptionsHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.exceptionsHlpLabel.Location = new System.Drawing.Point(16, 6);
            this.exceptionsHlpLabel.Name = "exceptionsHlpLabel";
            this.exceptionsHlpLabel.Size = new System.Drawing.Size(667, 30);
            this.exceptionsHlpLabel.TabIndex = 1;
            this.exceptionsHlpLabel.Text = "editext.fwr.exceptionshlp";
            // 
            // exceptionsGroupBox
            // 
            this.exceptionsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.exceptionsGroupBox.Controls.Add(this.maxExceptionsHlpLabel);
            this.exceptionsGroupBox.Controls.Add(this.buttonsPanel);
            this.exceptionsGroupBox.Controls.Add(this.exceptionsDataGridView);
            this.exceptionsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;
            this.exceptionsGroupBox.Location = new System.Drawing.Point(16, 35);
            this.exceptionsGroupBox.Name = "exceptionsGroupBox";
            this.exceptionsGroupBox.Size = new System.Drawing.Size(653, 298);
            this.exceptionsGroupBox.TabIndex = 0;
            this.exceptionsGroupBox.Text = "editext.exceptions.gridtitle";
            // 
            // maxExceptionsHlpLabel
            // 
            this.maxExceptionsHlpLabel.Location = new System.Drawing.Point(14, 267);
            this.maxExceptionsHlpLabel.Name = "maxExceptionsHlpLabel";
            this.maxExceptionsHlpLabel.Size = new System.Drawing.Size(567, 19);
            this.maxExceptionsHlpLabel.TabIndex = 3;
            this.maxExceptionsHlpLabel.Text = "editext.addexc.note";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.buttonsPanel.Controls.Add(this.editButton);
            this.buttonsPanel.Controls.Add(this.addExcButton);
            this.buttonsPanel.Controls.Add(this.moveDownButton);
            this.buttonsPanel.Controls.Add(this.removeExcButton);
            this.buttonsPanel.Controls.Add(this.moveUpButton);
            this.buttonsPanel.Location = new System.Drawing.Point(561, 19);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(86, 205);
            this.buttonsPanel.TabIndex = 2;
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(3, 42);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(81, 35);
            this.editButton.TabIndex = 4;
            this.editButton.Text = "editbtn";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // addExcButton
            // 
            this.addExcButton.Location = new System.Drawing.Point(3, 3);
            this.addExcButton.Name = "addExcButton";
            this.addExcButton.Size = new System.Drawing.Size(81, 35);
            this.addExcButton.TabIndex = 1;
            this.addExcButton.Text = "editext.fwrules.addrule";
            this.addExcButton.Click += new System.EventHandler(this.addExcButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Location = new System.Drawing.Point(3, 165);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(81, 35);
            this.moveDownButton.TabIndex = 4;
            this.moveDownButton.Text = "editext.fwrules.mvdwn";
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // removeExcButton
            // 
            this.removeExcButton.Location = new System.Drawing.Point(3, 83);
            this.removeExcButton.Name = "removeExcButton";
            this.removeExcButton.Size = new System.Drawing.Size(81, 35);
            this.removeExcButton.TabIndex = 2;
            this.removeExcButton.Text = "editext.fwrules.del";
            this.removeExcButton.Click += new System.EventHandler(this.removeExcButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Location = new System.Drawing.Point(3, 124);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(81, 35);
            this.moveUpButton.TabIndex = 3;
            this.moveUpButton.Text = "editext.fwrules.mvup";
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // exceptionsDataGridView
            // 
            this.exceptionsDataGridView.AllowUserToAddRows = false;
            this.exceptionsDataGridView.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.exceptionsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.exceptionsDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.exceptionsDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.CallerIDColumn,
            this.HoursColumn,
            this.ActionColumn});
            this.exceptionsDataGridView.Location = new System.Drawing.Point(14, 23);
            this.exceptionsDataGridView.MultiSelect = false;
            this.exceptionsDataGridView.Name = "exceptionsDataGridView";
            this.exceptionsDataGridView.ReadOnly = true;
            this.exceptionsDataGridView.RowHeadersVisible = false;
            this.exceptionsDataGridView.RowHeadersWidth = 50;
            this.exceptionsDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.exceptionsDataGridView.Size = new System.Drawing.Size(546, 227);
            this.exceptionsDataGridView.TabIndex = 0;
            // 
            // CallerIDColumn
            // 
            this.CallerIDColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CallerIDColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.CallerIDColumn.HeaderText = "editext.exceptions.gridcol1";
            this.CallerIDColumn.MaxInputLength = -1;
            this.CallerIDColumn.Name = "CallerIDColumn";
            this.CallerIDColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.CallerIDColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CallerIDColumn.Width = 250;
            // 
            // HoursColumn
            // 
            this.HoursColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.HoursColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.HoursColumn.HeaderText = "editext.exceptions.gridcol2";
            this.HoursColumn.MaxInputLength = -1;
            this.HoursColumn.Name = "HoursColumn";
            this.HoursColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.HoursColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HoursColumn.Width = 250;
            // 
            // ActionColumn
            // 
            this.ActionColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ActionColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.ActionColumn.HeaderText = "editext.exceptions.gridcol3";
            this.ActionColumn.MaxInputLength = -1;
            this.ActionColumn.Name = "ActionColumn";
            this.ActionColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.ActionColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActionColumn.Width = 250;
            // 
            // ExceptionRules
            // 
            this.Controls.Add(this.exceptionsGroupBox);
            this.Controls.Add(this.exceptionsHlpLabel);
            this.Size = new System.Drawing.Size(686, 337);
            this.Text = "ExceptionRules";
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Gizmox.WebGUI.Forms.Label exceptionsHlpLabel;
        private Gizmox.WebGUI.Forms.GroupBox exceptionsGroupBox;
        private Gizmox.WebGUI.Forms.Label maxExceptionsHlpLabel;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private Gizmox.WebGUI.Forms.Button editButton;
        private Gizmox.WebGUI.Forms.Button addExcButton;
        private Gizmox.WebGUI.Forms.Button moveDownButton;
        private Gizmox.WebGUI.Forms.Button removeExcButton;
        private Gizmox.WebGUI.Forms.Button moveUpButton;
        private Gizmox.WebGUI.Forms.DataGridView exceptionsDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn CallerIDColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn HoursColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn ActionColumn;
    }
}
