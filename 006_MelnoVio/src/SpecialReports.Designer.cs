namespace MelnoVio
{
    partial class SpecialReports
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecialReports));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseReportGroupBox = new System.Windows.Forms.GroupBox();
            this.totalOverTextBox = new System.Windows.Forms.TextBox();
            this.totalUnderTextBox = new System.Windows.Forms.TextBox();
            this.answOverTextBox = new System.Windows.Forms.TextBox();
            this.answUnderTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.minutesLabel = new System.Windows.Forms.Label();
            this.totalOverCallsRadioButton = new System.Windows.Forms.RadioButton();
            this.totalLostUnderRadioButton = new System.Windows.Forms.RadioButton();
            this.answCallsOverRadioButton = new System.Windows.Forms.RadioButton();
            this.answCallsUnderRadioButton = new System.Windows.Forms.RadioButton();
            this.individualLostCallsRadioButton = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.lblPrimaryContact = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TimeToTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dateToDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TimeFromTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateFromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.QueueNameTextBox = new System.Windows.Forms.ComboBox();
            this.allQueueslButton = new System.Windows.Forms.RadioButton();
            this.QueueNameButton = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.CustomLogoImage = new System.Windows.Forms.PictureBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.LoadLogoFile = new System.Windows.Forms.LinkLabel();
            this.CustomLogoRadioButton = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.DefaultLogoRadioButton = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ReportFooterTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ReportHeaderTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.PageNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ViewReportButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.chooseReportGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomLogoImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(478, 437);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(470, 411);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Report Filters";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chooseReportGroupBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.lblPrimaryContact);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(12, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 386);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Filter:";
            // 
            // chooseReportGroupBox
            // 
            this.chooseReportGroupBox.Controls.Add(this.totalOverTextBox);
            this.chooseReportGroupBox.Controls.Add(this.totalUnderTextBox);
            this.chooseReportGroupBox.Controls.Add(this.answOverTextBox);
            this.chooseReportGroupBox.Controls.Add(this.answUnderTextBox);
            this.chooseReportGroupBox.Controls.Add(this.label10);
            this.chooseReportGroupBox.Controls.Add(this.label11);
            this.chooseReportGroupBox.Controls.Add(this.label9);
            this.chooseReportGroupBox.Controls.Add(this.minutesLabel);
            this.chooseReportGroupBox.Controls.Add(this.totalOverCallsRadioButton);
            this.chooseReportGroupBox.Controls.Add(this.totalLostUnderRadioButton);
            this.chooseReportGroupBox.Controls.Add(this.answCallsOverRadioButton);
            this.chooseReportGroupBox.Controls.Add(this.answCallsUnderRadioButton);
            this.chooseReportGroupBox.Controls.Add(this.individualLostCallsRadioButton);
            this.chooseReportGroupBox.Location = new System.Drawing.Point(14, 219);
            this.chooseReportGroupBox.Name = "chooseReportGroupBox";
            this.chooseReportGroupBox.Size = new System.Drawing.Size(419, 156);
            this.chooseReportGroupBox.TabIndex = 8;
            this.chooseReportGroupBox.TabStop = false;
            // 
            // totalOverTextBox
            // 
            this.totalOverTextBox.Location = new System.Drawing.Point(309, 114);
            this.totalOverTextBox.MaxLength = 2;
            this.totalOverTextBox.Name = "totalOverTextBox";
            this.totalOverTextBox.Size = new System.Drawing.Size(53, 20);
            this.totalOverTextBox.TabIndex = 17;
            this.totalOverTextBox.Click += new System.EventHandler(this.totalOverTextBox_Click);
            // 
            // totalUnderTextBox
            // 
            this.totalUnderTextBox.Location = new System.Drawing.Point(309, 90);
            this.totalUnderTextBox.MaxLength = 2;
            this.totalUnderTextBox.Name = "totalUnderTextBox";
            this.totalUnderTextBox.Size = new System.Drawing.Size(53, 20);
            this.totalUnderTextBox.TabIndex = 15;
            this.totalUnderTextBox.Click += new System.EventHandler(this.totalUnderTextBox_Click);
            // 
            // answOverTextBox
            // 
            this.answOverTextBox.Location = new System.Drawing.Point(309, 66);
            this.answOverTextBox.MaxLength = 2;
            this.answOverTextBox.Name = "answOverTextBox";
            this.answOverTextBox.Size = new System.Drawing.Size(53, 20);
            this.answOverTextBox.TabIndex = 13;
            this.answOverTextBox.Click += new System.EventHandler(this.answOverTextBox_Click);
            // 
            // answUnderTextBox
            // 
            this.answUnderTextBox.Location = new System.Drawing.Point(309, 42);
            this.answUnderTextBox.MaxLength = 2;
            this.answUnderTextBox.Name = "answUnderTextBox";
            this.answUnderTextBox.Size = new System.Drawing.Size(53, 20);
            this.answUnderTextBox.TabIndex = 11;
            this.answUnderTextBox.Click += new System.EventHandler(this.answUnderTextBox_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(369, 117);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "minutes";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(369, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "minutes";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(369, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "minutes";
            // 
            // minutesLabel
            // 
            this.minutesLabel.AutoSize = true;
            this.minutesLabel.Location = new System.Drawing.Point(369, 45);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(43, 13);
            this.minutesLabel.TabIndex = 6;
            this.minutesLabel.Text = "minutes";
            // 
            // totalOverCallsRadioButton
            // 
            this.totalOverCallsRadioButton.AutoSize = true;
            this.totalOverCallsRadioButton.Location = new System.Drawing.Point(21, 115);
            this.totalOverCallsRadioButton.Name = "totalOverCallsRadioButton";
            this.totalOverCallsRadioButton.Size = new System.Drawing.Size(226, 17);
            this.totalOverCallsRadioButton.TabIndex = 16;
            this.totalOverCallsRadioButton.Text = "Total of lost calls where wait time was over";
            this.totalOverCallsRadioButton.UseVisualStyleBackColor = true;
            this.totalOverCallsRadioButton.CheckedChanged += new System.EventHandler(this.totalOverCallsRadioButton_CheckedChanged);
            // 
            // totalLostUnderRadioButton
            // 
            this.totalLostUnderRadioButton.AutoSize = true;
            this.totalLostUnderRadioButton.Location = new System.Drawing.Point(21, 91);
            this.totalLostUnderRadioButton.Name = "totalLostUnderRadioButton";
            this.totalLostUnderRadioButton.Size = new System.Drawing.Size(232, 17);
            this.totalLostUnderRadioButton.TabIndex = 14;
            this.totalLostUnderRadioButton.Text = "Total of lost calls where wait time was under";
            this.totalLostUnderRadioButton.UseVisualStyleBackColor = true;
            this.totalLostUnderRadioButton.CheckedChanged += new System.EventHandler(this.totalLostUnderRadioButton_CheckedChanged);
            // 
            // answCallsOverRadioButton
            // 
            this.answCallsOverRadioButton.AutoSize = true;
            this.answCallsOverRadioButton.Location = new System.Drawing.Point(21, 67);
            this.answCallsOverRadioButton.Name = "answCallsOverRadioButton";
            this.answCallsOverRadioButton.Size = new System.Drawing.Size(265, 17);
            this.answCallsOverRadioButton.TabIndex = 12;
            this.answCallsOverRadioButton.Text = "Individual answered calls where wait time was over";
            this.answCallsOverRadioButton.UseVisualStyleBackColor = true;
            this.answCallsOverRadioButton.CheckedChanged += new System.EventHandler(this.answCallsOverRadioButton_CheckedChanged);
            // 
            // answCallsUnderRadioButton
            // 
            this.answCallsUnderRadioButton.AutoSize = true;
            this.answCallsUnderRadioButton.Location = new System.Drawing.Point(21, 43);
            this.answCallsUnderRadioButton.Name = "answCallsUnderRadioButton";
            this.answCallsUnderRadioButton.Size = new System.Drawing.Size(271, 17);
            this.answCallsUnderRadioButton.TabIndex = 10;
            this.answCallsUnderRadioButton.Text = "Individual answered calls where wait time was under";
            this.answCallsUnderRadioButton.UseVisualStyleBackColor = true;
            this.answCallsUnderRadioButton.CheckedChanged += new System.EventHandler(this.answCallsUnderRadioButton_CheckedChanged);
            // 
            // individualLostCallsRadioButton
            // 
            this.individualLostCallsRadioButton.AutoSize = true;
            this.individualLostCallsRadioButton.Checked = true;
            this.individualLostCallsRadioButton.Location = new System.Drawing.Point(21, 19);
            this.individualLostCallsRadioButton.Name = "individualLostCallsRadioButton";
            this.individualLostCallsRadioButton.Size = new System.Drawing.Size(116, 17);
            this.individualLostCallsRadioButton.TabIndex = 9;
            this.individualLostCallsRadioButton.TabStop = true;
            this.individualLostCallsRadioButton.Text = "Individual lost calls ";
            this.individualLostCallsRadioButton.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(14, 198);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(419, 19);
            this.label8.TabIndex = 115;
            this.label8.Text = "Report Type";
            // 
            // lblPrimaryContact
            // 
            this.lblPrimaryContact.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.lblPrimaryContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimaryContact.ForeColor = System.Drawing.Color.Black;
            this.lblPrimaryContact.Location = new System.Drawing.Point(14, 21);
            this.lblPrimaryContact.Name = "lblPrimaryContact";
            this.lblPrimaryContact.Size = new System.Drawing.Size(419, 19);
            this.lblPrimaryContact.TabIndex = 65;
            this.lblPrimaryContact.Text = "Period";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.TimeToTimePicker);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.dateToDatePicker);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.TimeFromTimePicker);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dateFromDatePicker);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(14, 42);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(419, 71);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(349, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 85;
            this.label4.Text = "(hh:mm)";
            // 
            // TimeToTimePicker
            // 
            this.TimeToTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.TimeToTimePicker.Location = new System.Drawing.Point(248, 40);
            this.TimeToTimePicker.Name = "TimeToTimePicker";
            this.TimeToTimePicker.ShowUpDown = true;
            this.TimeToTimePicker.Size = new System.Drawing.Size(95, 20);
            this.TimeToTimePicker.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(162, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 83;
            this.label5.Text = "(M/d/yyyy)";
            // 
            // dateToDatePicker
            // 
            this.dateToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateToDatePicker.Location = new System.Drawing.Point(61, 40);
            this.dateToDatePicker.Name = "dateToDatePicker";
            this.dateToDatePicker.Size = new System.Drawing.Size(95, 20);
            this.dateToDatePicker.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(18, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 81;
            this.label6.Text = "To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(349, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 80;
            this.label3.Text = "(hh:mm)";
            // 
            // TimeFromTimePicker
            // 
            this.TimeFromTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.TimeFromTimePicker.Location = new System.Drawing.Point(248, 14);
            this.TimeFromTimePicker.Name = "TimeFromTimePicker";
            this.TimeFromTimePicker.ShowUpDown = true;
            this.TimeFromTimePicker.Size = new System.Drawing.Size(95, 20);
            this.TimeFromTimePicker.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(162, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 78;
            this.label2.Text = "(M/d/yyyy)";
            // 
            // dateFromDatePicker
            // 
            this.dateFromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFromDatePicker.Location = new System.Drawing.Point(61, 14);
            this.dateFromDatePicker.Name = "dateFromDatePicker";
            this.dateFromDatePicker.Size = new System.Drawing.Size(95, 20);
            this.dateFromDatePicker.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 76;
            this.label1.Text = "From:";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(15, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(418, 19);
            this.label7.TabIndex = 76;
            this.label7.Text = "Queue";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.QueueNameTextBox);
            this.groupBox3.Controls.Add(this.allQueueslButton);
            this.groupBox3.Controls.Add(this.QueueNameButton);
            this.groupBox3.Location = new System.Drawing.Point(14, 146);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(419, 39);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // QueueNameTextBox
            // 
            this.QueueNameTextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QueueNameTextBox.Enabled = false;
            this.QueueNameTextBox.FormattingEnabled = true;
            this.QueueNameTextBox.Location = new System.Drawing.Point(222, 12);
            this.QueueNameTextBox.Name = "QueueNameTextBox";
            this.QueueNameTextBox.Size = new System.Drawing.Size(168, 21);
            this.QueueNameTextBox.TabIndex = 7;
            // 
            // allQueueslButton
            // 
            this.allQueueslButton.AutoSize = true;
            this.allQueueslButton.Checked = true;
            this.allQueueslButton.Location = new System.Drawing.Point(21, 14);
            this.allQueueslButton.Name = "allQueueslButton";
            this.allQueueslButton.Size = new System.Drawing.Size(76, 17);
            this.allQueueslButton.TabIndex = 5;
            this.allQueueslButton.TabStop = true;
            this.allQueueslButton.Text = "All Queues";
            this.allQueueslButton.UseVisualStyleBackColor = true;
            // 
            // QueueNameButton
            // 
            this.QueueNameButton.AutoSize = true;
            this.QueueNameButton.Location = new System.Drawing.Point(116, 15);
            this.QueueNameButton.Name = "QueueNameButton";
            this.QueueNameButton.Size = new System.Drawing.Size(88, 17);
            this.QueueNameButton.TabIndex = 6;
            this.QueueNameButton.Text = "Queue Name";
            this.QueueNameButton.UseVisualStyleBackColor = true;
            this.QueueNameButton.CheckedChanged += new System.EventHandler(this.QueueNameButton_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(470, 411);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Report Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.groupBox12);
            this.groupBox8.Location = new System.Drawing.Point(12, 15);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(447, 330);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Custom Report Settings:";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(14, 209);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(419, 19);
            this.label27.TabIndex = 119;
            this.label27.Text = "Report Logo";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.CustomLogoImage);
            this.groupBox10.Controls.Add(this.pictureBox11);
            this.groupBox10.Controls.Add(this.LoadLogoFile);
            this.groupBox10.Controls.Add(this.CustomLogoRadioButton);
            this.groupBox10.Controls.Add(this.label18);
            this.groupBox10.Controls.Add(this.DefaultLogoRadioButton);
            this.groupBox10.Location = new System.Drawing.Point(14, 230);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(419, 74);
            this.groupBox10.TabIndex = 120;
            this.groupBox10.TabStop = false;
            // 
            // CustomLogoImage
            // 
            this.CustomLogoImage.Image = global::MelnoVio.Properties.Resources._brivolia_logo;
            this.CustomLogoImage.Location = new System.Drawing.Point(317, 40);
            this.CustomLogoImage.Name = "CustomLogoImage";
            this.CustomLogoImage.Size = new System.Drawing.Size(36, 22);
            this.CustomLogoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CustomLogoImage.TabIndex = 83;
            this.CustomLogoImage.TabStop = false;
            this.CustomLogoImage.Visible = false;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::MelnoVio.Properties.Resources._brivolia_logo;
            this.pictureBox11.Location = new System.Drawing.Point(214, 16);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(36, 22);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox11.TabIndex = 82;
            this.pictureBox11.TabStop = false;
            // 
            // LoadLogoFile
            // 
            this.LoadLogoFile.AutoSize = true;
            this.LoadLogoFile.Location = new System.Drawing.Point(212, 46);
            this.LoadLogoFile.Name = "LoadLogoFile";
            this.LoadLogoFile.Size = new System.Drawing.Size(100, 13);
            this.LoadLogoFile.TabIndex = 81;
            this.LoadLogoFile.TabStop = true;
            this.LoadLogoFile.Text = "Load custom logo...";
            this.LoadLogoFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LoadLogoFile_LinkClicked);
            // 
            // CustomLogoRadioButton
            // 
            this.CustomLogoRadioButton.AutoSize = true;
            this.CustomLogoRadioButton.Location = new System.Drawing.Point(94, 44);
            this.CustomLogoRadioButton.Name = "CustomLogoRadioButton";
            this.CustomLogoRadioButton.Size = new System.Drawing.Size(105, 17);
            this.CustomLogoRadioButton.TabIndex = 80;
            this.CustomLogoRadioButton.Text = "Use Custom logo";
            this.CustomLogoRadioButton.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(13, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(61, 13);
            this.label18.TabIndex = 79;
            this.label18.Text = "Use Logo";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DefaultLogoRadioButton
            // 
            this.DefaultLogoRadioButton.AutoSize = true;
            this.DefaultLogoRadioButton.Checked = true;
            this.DefaultLogoRadioButton.Location = new System.Drawing.Point(94, 16);
            this.DefaultLogoRadioButton.Name = "DefaultLogoRadioButton";
            this.DefaultLogoRadioButton.Size = new System.Drawing.Size(109, 17);
            this.DefaultLogoRadioButton.TabIndex = 4;
            this.DefaultLogoRadioButton.TabStop = true;
            this.DefaultLogoRadioButton.Text = "BRIVOLIA Default Logo";
            this.DefaultLogoRadioButton.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(14, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(419, 19);
            this.label16.TabIndex = 65;
            this.label16.Text = "Report Header && Footer";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ReportFooterTextBox);
            this.groupBox9.Controls.Add(this.label17);
            this.groupBox9.Controls.Add(this.ReportHeaderTextBox);
            this.groupBox9.Controls.Add(this.label22);
            this.groupBox9.Location = new System.Drawing.Point(14, 42);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(419, 71);
            this.groupBox9.TabIndex = 113;
            this.groupBox9.TabStop = false;
            // 
            // ReportFooterTextBox
            // 
            this.ReportFooterTextBox.Location = new System.Drawing.Point(78, 40);
            this.ReportFooterTextBox.Name = "ReportFooterTextBox";
            this.ReportFooterTextBox.Size = new System.Drawing.Size(307, 20);
            this.ReportFooterTextBox.TabIndex = 79;
            this.ReportFooterTextBox.Text = "BRIVOLIA Ltd.";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(27, 43);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(47, 13);
            this.label17.TabIndex = 78;
            this.label17.Text = "Footer:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ReportHeaderTextBox
            // 
            this.ReportHeaderTextBox.Location = new System.Drawing.Point(78, 14);
            this.ReportHeaderTextBox.Name = "ReportHeaderTextBox";
            this.ReportHeaderTextBox.Size = new System.Drawing.Size(307, 20);
            this.ReportHeaderTextBox.TabIndex = 77;
            this.ReportHeaderTextBox.Text = "Special Reports";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(22, 17);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 13);
            this.label22.TabIndex = 76;
            this.label22.Text = "Header:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(197, 220, 250);
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(14, 125);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(419, 19);
            this.label25.TabIndex = 88;
            this.label25.Text = "Extra Settings:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.PageNumberCheckBox);
            this.groupBox12.Location = new System.Drawing.Point(14, 145);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(419, 53);
            this.groupBox12.TabIndex = 116;
            this.groupBox12.TabStop = false;
            // 
            // PageNumberCheckBox
            // 
            this.PageNumberCheckBox.AutoSize = true;
            this.PageNumberCheckBox.Checked = true;
            this.PageNumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PageNumberCheckBox.Location = new System.Drawing.Point(16, 22);
            this.PageNumberCheckBox.Name = "PageNumberCheckBox";
            this.PageNumberCheckBox.Size = new System.Drawing.Size(126, 17);
            this.PageNumberCheckBox.TabIndex = 1;
            this.PageNumberCheckBox.Text = "Show Page Numbers";
            this.PageNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Controls.Add(this.ViewReportButton);
            this.panel1.Location = new System.Drawing.Point(15, 457);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 32);
            this.panel1.TabIndex = 19;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(375, 6);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 23);
            this.CloseButton.TabIndex = 21;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ViewReportButton
            // 
            this.ViewReportButton.Location = new System.Drawing.Point(267, 6);
            this.ViewReportButton.Name = "ViewReportButton";
            this.ViewReportButton.Size = new System.Drawing.Size(100, 23);
            this.ViewReportButton.TabIndex = 20;
            this.ViewReportButton.Text = "&View Report";
            this.ViewReportButton.UseVisualStyleBackColor = true;
            this.ViewReportButton.Click += new System.EventHandler(this.ViewReportButton_Click);
            // 
            // SpecialReports
            // 
            this.AcceptButton = this.ViewReportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(496, 495);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecialReports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Special Reports";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.chooseReportGroupBox.ResumeLayout(false);
            this.chooseReportGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomLogoImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.Label lblPrimaryContact;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker TimeToTimePicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateToDatePicker;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker TimeFromTimePicker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateFromDatePicker;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox QueueNameTextBox;
        private System.Windows.Forms.RadioButton allQueueslButton;
        private System.Windows.Forms.RadioButton QueueNameButton;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox8;
        internal System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.PictureBox CustomLogoImage;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.LinkLabel LoadLogoFile;
        private System.Windows.Forms.RadioButton CustomLogoRadioButton;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RadioButton DefaultLogoRadioButton;
        internal System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox ReportFooterTextBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox ReportHeaderTextBox;
        private System.Windows.Forms.Label label22;
        internal System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox PageNumberCheckBox;
        private System.Windows.Forms.GroupBox chooseReportGroupBox;
        private System.Windows.Forms.RadioButton individualLostCallsRadioButton;
        internal System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton totalOverCallsRadioButton;
        private System.Windows.Forms.RadioButton totalLostUnderRadioButton;
        private System.Windows.Forms.RadioButton answCallsOverRadioButton;
        private System.Windows.Forms.RadioButton answCallsUnderRadioButton;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label minutesLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button ViewReportButton;
        private System.Windows.Forms.TextBox totalOverTextBox;
        private System.Windows.Forms.TextBox totalUnderTextBox;
        private System.Windows.Forms.TextBox answOverTextBox;
        private System.Windows.Forms.TextBox answUnderTextBox;
    }
}
