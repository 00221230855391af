/*
 * A Windows Forms dialog that builds and shows a chart of unanswered calls for one day, month or
 * year, either for all queues or for one queue. View Report runs SetReportParameters to copy the
 * filters into fields, then PrintReport, which calls SQLFilter, loads one of three FastReport
 * templates and fills the report parameters. A background thread prepares the report while a modal
 * progress dialog blocks the form, then marshals back to the UI thread to close that dialog and
 * show the report. The report-type combo index (0 hour, 1 day, 2 month) selects the picker format,
 * template, header suffix and SQL function together.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using Npgsql;

using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using FastReport;
using FastReport.Utils;


namespace MelnoVio.CallCenterReports
{
	public class Chart_UnAnsweredCalls : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox chooseReportGroupBox;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.Label periodLabel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label fromDescrLabel;
		private System.Windows.Forms.DateTimePicker fromDatePicker;
		private System.Windows.Forms.Label fromLabel;
		internal System.Windows.Forms.Label queueDataLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox queueComboBox;
		private System.Windows.Forms.RadioButton allQueuesRadioButton;
		private System.Windows.Forms.RadioButton queueNameRadioButton;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox8;
		internal System.Windows.Forms.Label logoTitleLabel;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.PictureBox customLogoPictureBox;
		private System.Windows.Forms.PictureBox sollavexDefaultLogoPictureBox;
		private System.Windows.Forms.LinkLabel customLogoLinkClicked;
		private System.Windows.Forms.RadioButton customLogoRadioButton;
		private System.Windows.Forms.Label useLogoLabel;
		private System.Windows.Forms.RadioButton DefaultLogoRadioButton;
		internal System.Windows.Forms.Label headerFooterTitleLabel;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TextBox ReportFooterTextBox;
		private System.Windows.Forms.Label footerLabel;
		private System.Windows.Forms.TextBox ReportHeaderTextBox;
		private System.Windows.Forms.Label headerLabel;
		internal System.Windows.Forms.Label extraSettingsTitleLabel;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox PageNumberCheckBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button viewReportButton;
		private ComboBox chartUnAnswTypeCmboBox;
		private Label reportTypeLabel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// SQL text built by SQLFilter and read by PrintReport and by the cancel handler, which
		/// passes it to Utility.StopFctProcess. Being static, it is shared by every instance of
		/// this form.
		/// </summary>
		private static string sqlQuery = String.Empty;
		//Parameters for the report - begin
		public DateTime prmDateFrom;
		public DateTime prmDateTo;
		public string prmDateSpecial = String.Empty;
		public string prmStringDateFrom;
		public string prmStringDateTo;

		private string rptHeader = String.Empty;
		private string rptFooter = String.Empty;
		/// <summary>
		/// Queue DN resolved in SetReportParameters; an empty string stands for all queues in both
		/// SQLFilter and the prmQueueName parameter.
		/// </summary>
		private string _queueDN = "";

		/// <summary>
		/// prmforQueue is the queue text shown in the report: the resolved DN or the literal "All
		/// Queues".
		/// </summary>
		private string monthFormat = string.Empty, yearFormat = string.Empty, prmforQueue = string.Empty;

		/// <summary>
		/// Replaced in OnLoad by the local date format in parentheses; FormatPeriodCombo puts it
		/// back on the label whenever hour mode is chosen.
		/// </summary>
		private string localTimeString = "(M/d/yyyy)";
		/// <summary>
		/// A new Report is created on each View Report click and is then used by both the UI thread
		/// and the background thread.
		/// </summary>
		private Report queueCallsReport;

		private ProgressBar progress;
		private Thread showReportThread;

		//-----------------------------------------------------------------------
		public Chart_UnAnsweredCalls()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart_UnAnsweredCalls));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseReportGroupBox = new System.Windows.Forms.GroupBox();
            this.reportTypeLabel = new System.Windows.Forms.Label();
            this.chartUnAnswTypeCmboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.periodLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fromDescrLabel = new System.Windows.Forms.Label();
            this.fromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.fromLabel = new System.Windows.Forms.Label();
            this.queueDataLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.queueComboBox = new System.Windows.Forms.ComboBox();
            this.allQueuesRadioButton = new System.Windows.Forms.RadioButton();
            this.queueNameRadioButton = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.logoTitleLabel = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.customLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.sollavexDefaultLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.customLogoLinkClicked = new System.Windows.Forms.LinkLabel();
            this.customLogoRadioButton = new System.Windows.Forms.RadioButton();
            this.useLogoLabel = new System.Windows.Forms.Label();
            this.DefaultLogoRadioButton = new System.Windows.Forms.RadioButton();
            this.headerFooterTitleLabel = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ReportFooterTextBox = new System.Windows.Forms.TextBox();
            this.footerLabel = new System.Windows.Forms.Label();
            this.ReportHeaderTextBox = new System.Windows.Forms.TextBox();
            this.headerLabel = new System.Windows.Forms.Label();
            this.extraSettingsTitleLabel = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.PageNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.viewReportButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.chooseReportGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customLogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sollavexDefaultLogoPictureBox)).BeginInit();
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
            this.tabControl1.Size = new System.Drawing.Size(475, 446);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(467, 420);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Report Filters";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chooseReportGroupBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.periodLabel);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.queueDataLabel);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(12, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 401);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Filter:";
            // 
            // chooseReportGroupBox
            // 
            this.chooseReportGroupBox.Controls.Add(this.reportTypeLabel);
            this.chooseReportGroupBox.Controls.Add(this.chartUnAnswTypeCmboBox);
            this.chooseReportGroupBox.Location = new System.Drawing.Point(14, 190);
            this.chooseReportGroupBox.Name = "chooseReportGroupBox";
            this.chooseReportGroupBox.Size = new System.Drawing.Size(414, 44);
            this.chooseReportGroupBox.TabIndex = 12;
            this.chooseReportGroupBox.TabStop = false;
            // 
            // reportTypeLabel
            // 
            this.reportTypeLabel.AutoSize = true;
            this.reportTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reportTypeLabel.Location = new System.Drawing.Point(21, 18);
            this.reportTypeLabel.Name = "reportTypeLabel";
            this.reportTypeLabel.Size = new System.Drawing.Size(135, 13);
            this.reportTypeLabel.TabIndex = 18;
            this.reportTypeLabel.Text = "Chart for Unanswered Calls";
            // 
            // chartUnAnswTypeCmboBox
            // 
            this.chartUnAnswTypeCmboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chartUnAnswTypeCmboBox.FormattingEnabled = true;
            this.chartUnAnswTypeCmboBox.Items.AddRange(new object[] {
            "hour - by - hour",
            "day - by - day",
            "month - by - month"});
            this.chartUnAnswTypeCmboBox.Location = new System.Drawing.Point(232, 14);
            this.chartUnAnswTypeCmboBox.Name = "chartUnAnswTypeCmboBox";
            this.chartUnAnswTypeCmboBox.Size = new System.Drawing.Size(168, 21);
            this.chartUnAnswTypeCmboBox.TabIndex = 17;
            this.chartUnAnswTypeCmboBox.SelectedIndexChanged += new System.EventHandler(this.chartUnAnswTypeCmboBox_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(14, 169);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(414, 19);
            this.label8.TabIndex = 115;
            this.label8.Text = "Report Type";
            // 
            // periodLabel
            // 
            this.periodLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.periodLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.periodLabel.ForeColor = System.Drawing.Color.Black;
            this.periodLabel.Location = new System.Drawing.Point(14, 21);
            this.periodLabel.Name = "periodLabel";
            this.periodLabel.Size = new System.Drawing.Size(414, 19);
            this.periodLabel.TabIndex = 65;
            this.periodLabel.Text = "Period";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fromDescrLabel);
            this.groupBox2.Controls.Add(this.fromDatePicker);
            this.groupBox2.Controls.Add(this.fromLabel);
            this.groupBox2.Location = new System.Drawing.Point(14, 42);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(414, 43);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // fromDescrLabel
            // 
            this.fromDescrLabel.AutoSize = true;
            this.fromDescrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromDescrLabel.Location = new System.Drawing.Point(201, 17);
            this.fromDescrLabel.Name = "fromDescrLabel";
            this.fromDescrLabel.Size = new System.Drawing.Size(58, 13);
            this.fromDescrLabel.TabIndex = 78;
            this.fromDescrLabel.Text = "(M/d/yyyy)";
            // 
            // fromDatePicker
            // 
            this.fromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDatePicker.Location = new System.Drawing.Point(71, 14);
            this.fromDatePicker.Name = "fromDatePicker";
            this.fromDatePicker.Size = new System.Drawing.Size(124, 20);
            this.fromDatePicker.TabIndex = 0;
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromLabel.Location = new System.Drawing.Point(18, 16);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(33, 13);
            this.fromLabel.TabIndex = 76;
            this.fromLabel.Text = "Day:";
            // 
            // queueDataLabel
            // 
            this.queueDataLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.queueDataLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.queueDataLabel.ForeColor = System.Drawing.Color.Black;
            this.queueDataLabel.Location = new System.Drawing.Point(14, 95);
            this.queueDataLabel.Name = "queueDataLabel";
            this.queueDataLabel.Size = new System.Drawing.Size(414, 19);
            this.queueDataLabel.TabIndex = 76;
            this.queueDataLabel.Text = "Queue";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.queueComboBox);
            this.groupBox3.Controls.Add(this.allQueuesRadioButton);
            this.groupBox3.Controls.Add(this.queueNameRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(14, 116);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(414, 44);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // queueComboBox
            // 
            this.queueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.queueComboBox.Enabled = false;
            this.queueComboBox.FormattingEnabled = true;
            this.queueComboBox.Location = new System.Drawing.Point(232, 14);
            this.queueComboBox.Name = "queueComboBox";
            this.queueComboBox.Size = new System.Drawing.Size(168, 21);
            this.queueComboBox.TabIndex = 11;
            // 
            // allQueuesRadioButton
            // 
            this.allQueuesRadioButton.AutoSize = true;
            this.allQueuesRadioButton.Checked = true;
            this.allQueuesRadioButton.Location = new System.Drawing.Point(21, 14);
            this.allQueuesRadioButton.Name = "allQueuesRadioButton";
            this.allQueuesRadioButton.Size = new System.Drawing.Size(76, 17);
            this.allQueuesRadioButton.TabIndex = 9;
            this.allQueuesRadioButton.TabStop = true;
            this.allQueuesRadioButton.Text = "All Queues";
            this.allQueuesRadioButton.UseVisualStyleBackColor = true;
            // 
            // queueNameRadioButton
            // 
            this.queueNameRadioButton.AutoSize = true;
            this.queueNameRadioButton.Location = new System.Drawing.Point(116, 15);
            this.queueNameRadioButton.Name = "queueNameRadioButton";
            this.queueNameRadioButton.Size = new System.Drawing.Size(88, 17);
            this.queueNameRadioButton.TabIndex = 10;
            this.queueNameRadioButton.Text = "Queue Name";
            this.queueNameRadioButton.UseVisualStyleBackColor = true;
            this.queueNameRadioButton.CheckedChanged += new System.EventHandler(this.queueNameRadioButton_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(467, 420);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Report Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.logoTitleLabel);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.headerFooterTitleLabel);
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Controls.Add(this.extraSettingsTitleLabel);
            this.groupBox8.Controls.Add(this.groupBox12);
            this.groupBox8.Location = new System.Drawing.Point(12, 15);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(447, 330);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Custom Report Settings:";
            // 
            // logoTitleLabel
            // 
            this.logoTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.logoTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logoTitleLabel.ForeColor = System.Drawing.Color.Black;
            this.logoTitleLabel.Location = new System.Drawing.Point(14, 209);
            this.logoTitleLabel.Name = "logoTitleLabel";
            this.logoTitleLabel.Size = new System.Drawing.Size(419, 19);
            this.logoTitleLabel.TabIndex = 119;
            this.logoTitleLabel.Text = "Report Logo";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.customLogoPictureBox);
            this.groupBox10.Controls.Add(this.sollavexDefaultLogoPictureBox);
            this.groupBox10.Controls.Add(this.customLogoLinkClicked);
            this.groupBox10.Controls.Add(this.customLogoRadioButton);
            this.groupBox10.Controls.Add(this.useLogoLabel);
            this.groupBox10.Controls.Add(this.DefaultLogoRadioButton);
            this.groupBox10.Location = new System.Drawing.Point(14, 230);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(419, 74);
            this.groupBox10.TabIndex = 120;
            this.groupBox10.TabStop = false;
            // 
            // customLogoPictureBox
            // 
            this.customLogoPictureBox.Image = global::MelnoVio.Properties.Resources._brivolia_logo;
            this.customLogoPictureBox.Location = new System.Drawing.Point(317, 40);
            this.customLogoPictureBox.Name = "customLogoPictureBox";
            this.customLogoPictureBox.Size = new System.Drawing.Size(36, 22);
            this.customLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.customLogoPictureBox.TabIndex = 83;
            this.customLogoPictureBox.TabStop = false;
            this.customLogoPictureBox.Visible = false;
            // 
            // sollavexDefaultLogoPictureBox
            // 
            this.sollavexDefaultLogoPictureBox.Image = global::MelnoVio.Properties.Resources._brivolia_logo;
            this.sollavexDefaultLogoPictureBox.Location = new System.Drawing.Point(214, 16);
            this.sollavexDefaultLogoPictureBox.Name = "sollavexDefaultLogoPictureBox";
            this.sollavexDefaultLogoPictureBox.Size = new System.Drawing.Size(36, 22);
            this.sollavexDefaultLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sollavexDefaultLogoPictureBox.TabIndex = 82;
            this.sollavexDefaultLogoPictureBox.TabStop = false;
            // 
            // customLogoLinkClicked
            // 
            this.customLogoLinkClicked.AutoSize = true;
            this.customLogoLinkClicked.Location = new System.Drawing.Point(212, 46);
            this.customLogoLinkClicked.Name = "customLogoLinkClicked";
            this.customLogoLinkClicked.Size = new System.Drawing.Size(100, 13);
            this.customLogoLinkClicked.TabIndex = 81;
            this.customLogoLinkClicked.TabStop = true;
            this.customLogoLinkClicked.Text = "Load custom logo...";
            this.customLogoLinkClicked.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.customLogoLinkClicked_LinkClicked);
            // 
            // customLogoRadioButton
            // 
            this.customLogoRadioButton.AutoSize = true;
            this.customLogoRadioButton.Location = new System.Drawing.Point(94, 44);
            this.customLogoRadioButton.Name = "customLogoRadioButton";
            this.customLogoRadioButton.Size = new System.Drawing.Size(105, 17);
            this.customLogoRadioButton.TabIndex = 80;
            this.customLogoRadioButton.Text = "Use Custom logo";
            this.customLogoRadioButton.UseVisualStyleBackColor = true;
            // 
            // useLogoLabel
            // 
            this.useLogoLabel.AutoSize = true;
            this.useLogoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useLogoLabel.Location = new System.Drawing.Point(13, 16);
            this.useLogoLabel.Name = "useLogoLabel";
            this.useLogoLabel.Size = new System.Drawing.Size(61, 13);
            this.useLogoLabel.TabIndex = 79;
            this.useLogoLabel.Text = "Use Logo";
            this.useLogoLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            // headerFooterTitleLabel
            // 
            this.headerFooterTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.headerFooterTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerFooterTitleLabel.ForeColor = System.Drawing.Color.Black;
            this.headerFooterTitleLabel.Location = new System.Drawing.Point(14, 21);
            this.headerFooterTitleLabel.Name = "headerFooterTitleLabel";
            this.headerFooterTitleLabel.Size = new System.Drawing.Size(419, 19);
            this.headerFooterTitleLabel.TabIndex = 65;
            this.headerFooterTitleLabel.Text = "Report Header && Footer";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ReportFooterTextBox);
            this.groupBox9.Controls.Add(this.footerLabel);
            this.groupBox9.Controls.Add(this.ReportHeaderTextBox);
            this.groupBox9.Controls.Add(this.headerLabel);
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
            // footerLabel
            // 
            this.footerLabel.AutoSize = true;
            this.footerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footerLabel.Location = new System.Drawing.Point(27, 43);
            this.footerLabel.Name = "footerLabel";
            this.footerLabel.Size = new System.Drawing.Size(47, 13);
            this.footerLabel.TabIndex = 78;
            this.footerLabel.Text = "Footer:";
            this.footerLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ReportHeaderTextBox
            // 
            this.ReportHeaderTextBox.Location = new System.Drawing.Point(78, 14);
            this.ReportHeaderTextBox.Name = "ReportHeaderTextBox";
            this.ReportHeaderTextBox.Size = new System.Drawing.Size(307, 20);
            this.ReportHeaderTextBox.TabIndex = 77;
            this.ReportHeaderTextBox.Text = "Call Center Info";
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Location = new System.Drawing.Point(22, 17);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(52, 13);
            this.headerLabel.TabIndex = 76;
            this.headerLabel.Text = "Header:";
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // extraSettingsTitleLabel
            // 
            this.extraSettingsTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.extraSettingsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.extraSettingsTitleLabel.ForeColor = System.Drawing.Color.Black;
            this.extraSettingsTitleLabel.Location = new System.Drawing.Point(14, 125);
            this.extraSettingsTitleLabel.Name = "extraSettingsTitleLabel";
            this.extraSettingsTitleLabel.Size = new System.Drawing.Size(419, 19);
            this.extraSettingsTitleLabel.TabIndex = 88;
            this.extraSettingsTitleLabel.Text = "Extra Settings:";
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
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.viewReportButton);
            this.panel1.Location = new System.Drawing.Point(12, 464);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(479, 32);
            this.panel1.TabIndex = 20;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(375, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 22;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // viewReportButton
            // 
            this.viewReportButton.Location = new System.Drawing.Point(267, 6);
            this.viewReportButton.Name = "viewReportButton";
            this.viewReportButton.Size = new System.Drawing.Size(100, 23);
            this.viewReportButton.TabIndex = 21;
            this.viewReportButton.Text = "&View Report";
            this.viewReportButton.UseVisualStyleBackColor = true;
            this.viewReportButton.Click += new System.EventHandler(this.ViewReportButton_Click);
            // 
            // Chart_UnAnsweredCalls
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.AcceptButton = this.viewReportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(495, 498);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Chart_UnAnsweredCalls";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Call Distribution of Unanswered Calls CCE";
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
            ((System.ComponentModel.ISupportInitialize)(this.customLogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sollavexDefaultLogoPictureBox)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			tabControl1.SelectedIndex = 0;
			localTimeString = "(" + Utility.getLocalTimeFormat() + ")";
			fromDescrLabel.Text = Utility.getLocalTimeFormat();
			// Loads the saved header and footer under the key "UnanswChartsForQueueCCE";
			// SetReportParameters writes them back under the same key.
			Utility.GetHeaderFooter("UnanswChartsForQueueCCE", "Unanswered Calls", this.ReportHeaderTextBox, this.ReportFooterTextBox);
			// Setting the index raises SelectedIndexChanged, so FormatPeriodCombo runs now and
			// replaces the label text set just above with localTimeString.
			chartUnAnswTypeCmboBox.SelectedIndex = 0;

			Utility.FillComboWithDnFromDB(queueComboBox);
			// With no queues in the list the report cannot be started at all, even for all queues.
			if (queueComboBox.Items.Count > 0)
				queueComboBox.SelectedIndex = 0;
			else
				viewReportButton.Enabled = false;
			base.OnLoad(e);
		}

		//--------------------- VIEW REPORT -----------------------------//
		private void ViewReportButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				viewReportButton.Enabled = false;
				this.Cursor = Cursors.AppStarting;
				// Must run before PrintReport, because PrintReport and SQLFilter read _queueDN,
				// prmforQueue, the date fields and rptHeader from it.
				SetReportParameters();

				PrintReport();
				// The thread starts before ShowDialog blocks this method. Its BeginInvoke calls
				// still run, because the modal loop keeps pumping this form's messages.
				showReportThread = new System.Threading.Thread(backgroundWorker_DoWork);
				showReportThread.IsBackground = true;
				showReportThread.Start();
				progress = new ProgressBar();
				progress.CancelPressed += new MethodInvoker(progress_CancelPressed);
				progress.ShowDialog();

				this.Cursor = Cursors.Arrow;
			}
			finally
			{
				// Re-enabled in finally, so an exception does not leave the button disabled.
				viewReportButton.Enabled = true;
			}
		}

		// handles the cancelling
		private void progress_CancelPressed()
		{
			try
			{
				// Cancelling stops the report first, then the preparing thread, then the database
				// work identified by the current SQL text; any exception in these steps is
				// ignored.
				queueCallsReport.Abort();
				if (showReportThread != null && showReportThread.IsAlive)
				{
					showReportThread.Abort();
				}
				Utility.StopFctProcess(sqlQuery);
			}
			catch { }
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Closes the progress dialog and queues ShowReport unless the report in e.Result was
			// aborted.
			if (!(e.Result as Report).Aborted)
			{
				progress.Close();
				this.BeginInvoke(new MethodInvoker(ShowReport));
			}
		}

		// shows the report
		private void ShowReport()
		{
			queueCallsReport.ShowPrepared();
		}

		private void backgroundWorker_DoWork()
		{
			try
			{
				// ShowProgress is set false while Prepare runs and set back to true once the UI
				// work has been queued.
				EnvironmentSettings env = new EnvironmentSettings();
				env.ReportSettings.ShowProgress = false;
				try
				{
					// A failed Prepare is logged and reported to the user. The dialog is closed and
					// ShowPrepared does not run.
					queueCallsReport.Prepare();
				}
				catch (Exception ex)
				{
					Utility.Log(ex.ToString());
					// A ThreadAbortException comes from the cancel path; for it only the log entry
					// is written and no message is shown.
					if (!(ex is System.Threading.ThreadAbortException))
					{
						this.BeginInvoke(new MethodInvoker(() =>
						{
							progress.Close();
							MessageBox.Show(string.Format(
								"An Error occurred while preparing the report. {0}", ex.Message));
						}));
					}
					return;
				}
				// Runs on the UI thread. ShowReport is posted as a separate message, so the report
				// opens after the progress dialog's close has been handled and ShowDialog has
				// returned.
				MethodInvoker invoker = delegate
			   {
				   progress.Close();

				   this.BeginInvoke(new MethodInvoker(ShowReport));
			   };
				this.BeginInvoke(invoker);
				env.ReportSettings.ShowProgress = true;
			}
			catch (NpgsqlException exp)
			{
				MessageBox.Show(String.Format("An Error occurred while accessing the data. {0}", exp.Message));
			}
		}

		// called before printing report;
		private void SetReportParameters()
		{
			Utility.Log("Set Report Parameters -- Call Center Edition");
			string queueNameAlltrusk = string.Empty;

			Utility.Log("Set Report Queue names -- Call Center Edition");
			if (queueNameRadioButton.Checked == true && queueComboBox.Text != String.Empty)
			{
				queueNameAlltrusk = queueComboBox.Text;
				// Only the first space-separated token of the combo text is looked up; for example
				// "5001 Support" resolves from "5001".
				string[] strDN = queueNameAlltrusk.Split(' ');
				try
				{
					_queueDN = Utility.RetrieveDnFromDB(strDN[0]);
					prmforQueue = _queueDN;
				}
				catch (Exception err)
				{
					// On failure _queueDN and prmforQueue keep the values they held before this
					// call.
					MessageBox.Show("Exception while getting the Queues from database.\r\n" + err.ToString());
				}
			}
			else
			{
				// Reached when "All Queues" is checked or when the queue combo has no text.
				_queueDN = "";
				prmforQueue = "All Queues";
			}

			if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
			{
				prmDateFrom = fromDatePicker.Value.Date;
				prmDateTo = fromDatePicker.Value.Date;
				// For a picked date of 3/14, the range is 3/14 00:00:00 to 3/14 23:59:59.
				prmDateTo = prmDateTo.AddHours(23).AddMinutes(59).AddSeconds(59);
				prmStringDateFrom = prmDateFrom.ToString();
				prmStringDateTo = prmDateTo.ToString();
			}
			else if (chartUnAnswTypeCmboBox.SelectedIndex == 1)
			{
				// The month label uses fixed English names whatever the culture; a picker value in
				// March 2024 gives "March 2024".
				prmStringDateFrom = fromDatePicker.Value.Date.ToString();
				monthFormat = fromDatePicker.Value.Month.ToString();
				yearFormat = fromDatePicker.Value.Year.ToString();
				if (monthFormat == "1")
					prmStringDateTo = "January " + yearFormat;
				else if (monthFormat == "2")
					prmStringDateTo = "February " + yearFormat;
				else if (monthFormat == "3")
					prmStringDateTo = "March " + yearFormat;
				else if (monthFormat == "4")
					prmStringDateTo = "April " + yearFormat;
				else if (monthFormat == "5")
					prmStringDateTo = "May " + yearFormat;
				else if (monthFormat == "6")
					prmStringDateTo = "June " + yearFormat;
				else if (monthFormat == "7")
					prmStringDateTo = "July " + yearFormat;
				else if (monthFormat == "8")
					prmStringDateTo = "August " + yearFormat;
				else if (monthFormat == "9")
					prmStringDateTo = "September " + yearFormat;
				else if (monthFormat == "10")
					prmStringDateTo = "October " + yearFormat;
				else if (monthFormat == "11")
					prmStringDateTo = "November " + yearFormat;
				else if (monthFormat == "12")
					prmStringDateTo = "December " + yearFormat;
			}
			else
			{
				// A year of 2024 gives "January 2024 to December 2024".
				prmStringDateFrom = fromDatePicker.Value.Date.ToString();
				yearFormat = fromDatePicker.Value.Year.ToString();
				prmStringDateTo = "January " + yearFormat + " to December " + yearFormat;
			}
			Utility.Log("Set Report Parameters Header and Footer-- Call Center Edition");
			// The mode name goes on a second line below the user's header text.
			if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
			{
				rptHeader = this.ReportHeaderTextBox.Text + "\r\nHour-by-Hour";
			}
			else if (chartUnAnswTypeCmboBox.SelectedIndex == 1)
			{
				rptHeader = this.ReportHeaderTextBox.Text + "\r\nDay-by-Day";
			}
			else
			{
				rptHeader = this.ReportHeaderTextBox.Text + "\r\nMonth-by-Month";
			}
			rptFooter = ReportFooterTextBox.Text;

			Utility.Log("Set Report Parameters to ini file-- Call Center Edition");
			// Only the raw header text is saved, without the mode suffix, so the suffix does not
			// pile up across runs.
			Utility.SetHeaderFooter("UnanswChartsForQueueCCE", this.ReportHeaderTextBox.Text, rptFooter);
		}

		//----------------------------------------------------------------------
		private void PrintReport()
		{
			try
			{
				queueCallsReport = new Report();
				string installationPath = Utility.GetInstallationPath();
				string frxFile = String.Empty;
				// Called before the template loads; it reads _queueDN and the picker date, so
				// SetReportParameters must have run first.
				SQLFilter();
				if (!String.IsNullOrEmpty(installationPath))
				{
					if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
						frxFile = "ChartByHour.frx";
					else if (chartUnAnswTypeCmboBox.SelectedIndex == 1)
						frxFile = "ChartByDay.frx";
					else
						frxFile = "ChartByMonth.frx";

					// Template per mode: index 0 uses ChartByHour.frx, 1 uses ChartByDay.frx, and
					// any other index uses ChartByMonth.frx.
					queueCallsReport.Load(Utility.GetReportFilePath(frxFile, installationPath));
				}

				queueCallsReport.SetParameterValue("dbconn_string", Utility.GetConnectionString());
				queueCallsReport.SetParameterValue("sqlQuery", sqlQuery);

				// Hour mode passes both bounds formatted with the culture from
				// Utility.GetCultureInfo. The other modes pass only the month or year label as
				// prmStringToDate.
				if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
				{
					queueCallsReport.SetParameterValue("prmStringFromDate", prmDateFrom.ToString(new CultureInfo(Utility.GetCultureInfo)));
					queueCallsReport.SetParameterValue("prmStringToDate", prmDateTo.ToString(new CultureInfo(Utility.GetCultureInfo)));
				}
				else
				{
					queueCallsReport.SetParameterValue("prmStringToDate", prmStringDateTo);
				}
				queueCallsReport.SetParameterValue("prmforQueue", prmforQueue);
				queueCallsReport.SetParameterValue("reportHeader", rptHeader);
				queueCallsReport.SetParameterValue("reportFooter", rptFooter);

				if (queueNameRadioButton.Checked == true)
				{
					queueCallsReport.SetParameterValue("prmQueueName", _queueDN);
				}
				else
				{
					queueCallsReport.SetParameterValue("prmQueueName", "");
				}

				// In hour mode the X-axis labels are turned to -90 degrees. An interval of 1
				// labels every category.
				FastReport.MSChart.MSChartObject chart1 = queueCallsReport.FindObject("MSChart1") as FastReport.MSChart.MSChartObject;
				if (chart1 != null)
				{
					if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
					{
						chart1.Chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
					}
					if (chart1.Chart.ChartAreas.Count > 0)
						chart1.Chart.ChartAreas[0].AxisX.Interval = 1;
				}
				FastReport.TextObject text10 = queueCallsReport.FindObject("Text10") as FastReport.TextObject;
				// Text10 is shown or hidden according to the page-number checkbox.
				if (PageNumberCheckBox.Checked == true)
				{
					text10.Visible = true;
				}
				else
					text10.Visible = false;
				Utility.Log("Set Report Logo -- Call Center Edition");
				// Uses the custom picture box image unless the default-logo option is checked.
				if (DefaultLogoRadioButton.Checked == false)
				{
					FastReport.PictureObject mainLogo = queueCallsReport.FindObject("mainLogo") as FastReport.PictureObject;
					mainLogo.Image = this.customLogoPictureBox.Image;
				}
				else
				{
					FastReport.PictureObject mainLogo = queueCallsReport.FindObject("mainLogo") as FastReport.PictureObject;
					mainLogo.Image = this.sollavexDefaultLogoPictureBox.Image;
				}

				FastReport.Utils.UIStyle uiStyle = UIStyle.Office2007Blue;
				// Sets a global FastReport setting, not one tied to this report.
				FastReport.Utils.Config.UIStyle = uiStyle;
			}
			catch (Exception err)
			{
				// The error is logged and shown, and ViewReportButton_Click then continues and
				// starts the preparing thread.
				Utility.Log("Report file failed -- Call Center Edition" + err.ToString());
				MessageBox.Show(err.StackTrace + err.Message);
			}
		}

		private void SQLFilter()
		{
			Utility.Log("Start creating SQL Filter -- Call Center Edition");
			// A null DN becomes empty, meaning all queues. Single quotes are doubled for the SQL
			// string literal, so O'Neil becomes O''Neil.
			string queueDN = (_queueDN ?? String.Empty).Replace("'", "''");
			// Month and year modes still send the full picked date, for example 2024-03-14, not
			// just its month or year.
			string sqlDateFrom = fromDatePicker.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			if (chartUnAnswTypeCmboBox.SelectedIndex == 0)
			{
				// The date literal is the picker date in yyyy-MM-dd form, independent of the
				// current culture. All three modes pass the same three arguments, and only the
				// function name changes.
				sqlQuery = String.Format("SELECT * from CallCent_ChartByHour('{0}',(date '{1}'), '{2}')", queueDN, sqlDateFrom, 'u');
			}
			else if (chartUnAnswTypeCmboBox.SelectedIndex == 1)
			{
				sqlQuery = String.Format("SELECT * from CallCent_ChartByDay('{0}',(date '{1}'), '{2}')", queueDN, sqlDateFrom, 'u');
			}
			else
			{
				sqlQuery = String.Format("SELECT * from CallCent_ChartByMonth('{0}',(date '{1}'), '{2}')", queueDN, sqlDateFrom, 'u');
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region logo events

		private void customLogoLinkClicked_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The custom option is checked before the dialog opens, so it stays checked if the
			// dialog is cancelled, and customLogoPictureBox keeps its current image.
			this.customLogoRadioButton.Checked = true;

			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.Title = "Select Logo";
			openFileDialog.Multiselect = false;
			openFileDialog.Filter = "All files (*.*)|*.*";

			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// ImageLocation loads the chosen file into the picture box, and PrintReport later
				// copies that Image into the report.
				this.customLogoPictureBox.ImageLocation = openFileDialog.FileName;
				customLogoPictureBox.Visible = true;
			}

		}

		#endregion

		#region period

		/// <summary>
		/// Changes only how the picker shows and labels its value. Value itself keeps a full date,
		/// which SetReportParameters and SQLFilter read.
		/// </summary>
		private void FormatPeriodCombo(ComboBox comboBox)
		{
			if (comboBox.SelectedIndex == 0)
			{
				fromDatePicker.Format = DateTimePickerFormat.Short;
				fromDescrLabel.Text = localTimeString;
				fromLabel.Text = "Day";
			}
			else if (comboBox.SelectedIndex == 1)
			{
				fromDatePicker.Format = DateTimePickerFormat.Custom;
				// Month mode shows month and year, for example "March/2024"; year mode below shows
				// only the year.
				fromDatePicker.CustomFormat = "MMMM/yyyy";
				fromLabel.Text = "Month:";
				fromDescrLabel.Text = "(M/yyyy)";
			}
			else
			{
				fromDatePicker.Format = DateTimePickerFormat.Custom;
				fromDatePicker.CustomFormat = "yyyy";
				fromLabel.Text = "Year:";
				fromDescrLabel.Text = "(yyyy)";
			}
		}

		private void chartUnAnswTypeCmboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormatPeriodCombo(chartUnAnswTypeCmboBox);
		}

		#endregion
		private void queueNameRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// The combo is usable only while "Queue Name" is checked. Each time it is checked, the
			// first queue is selected again, and an empty list keeps the combo disabled.
			this.queueComboBox.Enabled = queueNameRadioButton.Checked;

			if (this.queueComboBox.Items.Count > 0 && queueNameRadioButton.Checked)
				this.queueComboBox.SelectedIndex = 0;
			else if (this.queueComboBox.Items.Count == 0)
				this.queueComboBox.Enabled = false;
		}
	}
}
