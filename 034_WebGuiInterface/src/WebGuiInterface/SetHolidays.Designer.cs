namespace WebGuiInterface
{
    partial class SetHolidays
    {
        private System.ComponentModel.IContainer components = null;

        private Gizmox.WebGUI.Forms.GroupBox holidayGroupBox;        
        private Gizmox.WebGUI.Forms.Button remButton;
        private Gizmox.WebGUI.Forms.Button addButton;
        private Gizmox.WebGUI.Forms.Label label14;
        private Gizmox.WebGUI.Forms.ComboBox yearComboBox;
        private Gizmox.WebGUI.Forms.ComboBox monthComboBox;
        private Gizmox.WebGUI.Forms.ComboBox dayComboBox;
        private Gizmox.WebGUI.Forms.TextBox nameTextBox;
        private Gizmox.WebGUI.Forms.Label nameLabel;
        private Gizmox.WebGUI.Forms.Label label5;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.DataGridView holidayDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.holidayGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.remButton = new Gizmox.WebGUI.Forms.Button();
            this.addButton = new Gizmox.WebGUI.Forms.Button();
            this.label14 = new Gizmox.WebGUI.Forms.Label();
            this.yearComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.monthComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.dayComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.nameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameLabel = new Gizmox.WebGUI.Forms.Label();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.holidayDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn6 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.holidayDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // holidayGroupBox
            // 
            this.holidayGroupBox.Controls.Add(this.remButton);
            this.holidayGroupBox.Controls.Add(this.addButton);
            this.holidayGroupBox.Controls.Add(this.label14);
            this.holidayGroupBox.Controls.Add(this.yearComboBox);
            this.holidayGroupBox.Controls.Add(this.monthComboBox);
            this.holidayGroupBox.Controls.Add(this.dayComboBox);
            this.holidayGroupBox.Controls.Add(this.nameTextBox);
            this.holidayGroupBox.Controls.Add(this.nameLabel);
            this.holidayGroupBox.Controls.Add(this.label5);
            this.holidayGroupBox.Controls.Add(this.pictureBox1);
            this.holidayGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.holidayGroupBox.Location = new System.Drawing.Point(12, 12);
            this.holidayGroupBox.Name = "holidayGroupBox";
            this.holidayGroupBox.Size = new System.Drawing.Size(448, 121);
            this.holidayGroupBox.TabIndex = 0;
            this.holidayGroupBox.Text = "setholiday.gb.title";
            // 
            // remButton
            // 
            this.remButton.Location = new System.Drawing.Point(336, 89);
            this.remButton.Name = "remButton";
            this.remButton.Size = new System.Drawing.Size(75, 23);
            this.remButton.TabIndex = 6;
            this.remButton.Text = "setholiday.gb.rembtn";
            this.remButton.Click += new System.EventHandler(this.remButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(336, 64);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 5;
            this.addButton.Text = "setholiday.gb.addbtn";
            this.addButton.Click += new System.EventHandler(this.addButton_Click_1);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(6, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 16);
            this.label14.TabIndex = 46;
            this.label14.Text = "setholiday.gb.date";
            // 
            // yearComboBox
            // 
            this.yearComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.yearComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.yearComboBox.DropDownWidth = 65;
            this.yearComboBox.Location = new System.Drawing.Point(265, 89);
            this.yearComboBox.Name = "yearComboBox";
            this.yearComboBox.Size = new System.Drawing.Size(65, 21);
            this.yearComboBox.TabIndex = 4;
            // 
            // monthComboBox
            // 
            this.monthComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.monthComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.monthComboBox.DropDownWidth = 129;
            this.monthComboBox.Location = new System.Drawing.Point(130, 89);
            this.monthComboBox.Name = "monthComboBox";
            this.monthComboBox.Size = new System.Drawing.Size(129, 21);
            this.monthComboBox.TabIndex = 3;
            this.monthComboBox.SelectedIndexChanged += new System.EventHandler(this.monthComboBox_SelectedIndexChanged);
            // 
            // dayComboBox
            // 
            this.dayComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.dayComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.dayComboBox.DropDownWidth = 40;
            this.dayComboBox.Location = new System.Drawing.Point(84, 89);
            this.dayComboBox.Name = "dayComboBox";
            this.dayComboBox.Size = new System.Drawing.Size(40, 21);
            this.dayComboBox.TabIndex = 2;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(84, 66);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(246, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(6, 67);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(73, 16);
            this.nameLabel.TabIndex = 46;
            this.nameLabel.Text = "setholiday.gb.name";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(28, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(402, 42);
            this.label5.TabIndex = 46;
            this.label5.Text = "setholiday.gb.hlplb";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help16x16.png")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 45;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(297, 314);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(163, 29);
            this.buttonsPanel.TabIndex = 8;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(84, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // holidayDataGridView
            // 
            this.holidayDataGridView.AllowUserToAddRows = false;
            this.holidayDataGridView.AllowUserToDeleteRows = false;
            this.holidayDataGridView.AllowUserToResizeColumns = false;
            this.holidayDataGridView.AllowUserToResizeRows = false;
            this.holidayDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.holidayDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;            
            this.holidayDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;            
            this.holidayDataGridView.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.holidayDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7});
            this.holidayDataGridView.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.holidayDataGridView.ItemsPerPage = 31;
            this.holidayDataGridView.Location = new System.Drawing.Point(12, 139);
            this.holidayDataGridView.MultiSelect = false;
            this.holidayDataGridView.Name = "holidayDataGridView";
            this.holidayDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;            
            this.holidayDataGridView.RowHeadersVisible = false;
            this.holidayDataGridView.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.holidayDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.holidayDataGridView.Size = new System.Drawing.Size(448, 169);            
            this.holidayDataGridView.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn6.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            dataGridViewTextBoxColumn6.HeaderText = "setholiday.gb.grid.namecol";
            dataGridViewTextBoxColumn6.MaxInputLength = -1;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            dataGridViewTextBoxColumn6.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn6.Width = 240;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn7.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            dataGridViewTextBoxColumn7.HeaderText = "setholiday.gb.grid.datecol";
            dataGridViewTextBoxColumn7.MaxInputLength = -1;
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.ReadOnly = true;
            dataGridViewTextBoxColumn7.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            dataGridViewTextBoxColumn7.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn7.Width = 205;
            // 
            // SetHolidays
            // 
            this.AcceptButton = this.okButton;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.holidayDataGridView);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.holidayGroupBox);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(466, 346);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "setholiday.title";
            ((System.ComponentModel.ISupportInitialize)(this.holidayDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
