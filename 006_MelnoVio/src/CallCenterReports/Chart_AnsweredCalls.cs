/*
 * A dialog collects a report period, a queue (one or all), a chart granularity (hour, day or
 * month) and appearance settings (header, footer, page numbers, logo). It then builds a FastReport
 * chart from a .frx template fed by a SQL call to a database chart function. On View Report,
 * SetReportParameters fills the instance fields, PrintReport creates the report and calls
 * SQLFilter to build sqlQuery from those fields, and a background thread prepares the report while
 * a modal progress dialog blocks the UI. The worker then marshals back to the UI thread to close
 * the dialog and show the result. Cancelling aborts the report and the thread, and stops the
 * database work identified by sqlQuery.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FastReport;
using System.Threading;
using GenericUtilsNet;
using Npgsql;
using System.Globalization;
using FastReport.MSChart;
using FastReport.Utils;
using MelnoVio;

namespace MelnoVio.CallCenterReports
{
    /// <summary>
    /// The chart combo's item order (hour, day, month) defines SelectedIndex 0, 1 and 2, which
    /// SetReportParameters, PrintReport, SQLFilter and FormatPeriodCombo all branch on.
    /// </summary>
    public class Chart_AnsweredCalls : System.Windows.Forms.Form
    {
        #region designer Declaration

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
        private ComboBox chartTypeComboBox;
        private Label reportTypeLabel;

        /// <summary>
        /// Static, so it is shared by every open instance of this form; the cancel handler passes
        /// it to Utility.StopFctProcess to find the running query.
        /// </summary>
        private static string sqlQuery = string.Empty;
        /// <summary>
        /// Set only for the hour view; other views leave whatever the last hour-view run stored.
        /// </summary>
        public DateTime prmDateFrom;
        public DateTime prmDateTo;
        public string prmDateSpecial = string.Empty;
        /// <summary>
        /// Always the picked date as yyyy-MM-dd, in every view; SQLFilter embeds it in the query.
        /// </summary>
        public string prmStringDateFrom;
        /// <summary>
        /// A display label whose shape depends on the view, e.g. "March 2024" for day view or
        /// "January 2024 to December 2024" for month view.
        /// </summary>
        public string prmStringDateTo;
        private string rptHeader = string.Empty;
        private string rptFooter = string.Empty;

        /// <summary>
        /// Empty means all queues; it goes into the SQL call and the prmQueueName report parameter.
        /// </summary>
        private string _queueDN = "";
        private string monthFormat = string.Empty;
        private string yearFormat = string.Empty;
        /// <summary>
        /// Text shown in the report: the queue DN or the literal "All Queues".
        /// </summary>
        private string prmforQueue = string.Empty;
        /// <summary>
        /// Replaced in OnLoad with the locale's date format, and restored to the day-picker label
        /// when switching back to the hour view.
        /// </summary>
        private string localTimeString = "(M/d/yyyy)";

        /// <summary>
        /// Recreated on each View Report click, so the cancel handler and ShowReport always act on
        /// the latest run.
        /// </summary>
        private FastReport.Report queueCallsReport;
        private ProgressBar progress;
        private Thread showReportThread;
        #endregion
        
        public Chart_AnsweredCalls()
        {
            InitializeComponent();
        }
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The designer container owns only components registered in it; the controls
            // themselves are disposed through the form's Controls collection by base.Dispose.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        
        #region Designer
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart_AnsweredCalls));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseReportGroupBox = new System.Windows.Forms.GroupBox();
            this.reportTypeLabel = new System.Windows.Forms.Label();
            this.chartTypeComboBox = new System.Windows.Forms.ComboBox();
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
            this.chooseReportGroupBox.Controls.Add(this.chartTypeComboBox);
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
            this.reportTypeLabel.Location = new System.Drawing.Point(21, 19);
            this.reportTypeLabel.Name = "reportTypeLabel";
            this.reportTypeLabel.Size = new System.Drawing.Size(122, 13);
            this.reportTypeLabel.TabIndex = 16;
            this.reportTypeLabel.Text = "Chart for Answered Calls";
            // 
            // chartTypeComboBox
            // 
            this.chartTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chartTypeComboBox.FormattingEnabled = true;
            this.chartTypeComboBox.Items.AddRange(new object[] {
            "hour - by - hour",
            "day - by - day",
            "month - by - month"});
            this.chartTypeComboBox.Location = new System.Drawing.Point(232, 14);
            this.chartTypeComboBox.Name = "chartTypeComboBox";
            this.chartTypeComboBox.Size = new System.Drawing.Size(168, 21);
            this.chartTypeComboBox.TabIndex = 15;
            this.chartTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.chartTypeComboBox_SelectedIndexChanged);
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
            // Chart_AnsweredCalls
            // 
            this.AcceptButton = this.viewReportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(495, 498);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Chart_AnsweredCalls";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Call Distribution of Answered Calls CCE";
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


        /// <summary>
        /// Setting SelectedIndex to 0 here moves it from -1, which fires
        /// chartTypeComboBox_SelectedIndexChanged and applies the day format to the picker.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            tabControl1.SelectedIndex = 0;

            // If the utility returned "d/M/yyyy", the label would read "(d/M/yyyy)".
            localTimeString = string.Format("{0}{1}{2}", "(", Utility.getLocalTimeFormat(), ")");
            fromDescrLabel.Text = localTimeString;

            // Reads the header and footer saved under this key; SetReportParameters writes them
            // back under the same key, so edits persist between openings.
            Utility.GetHeaderFooter("AnswChartsForQueueCCE", "Answered Calls", ReportHeaderTextBox, ReportFooterTextBox);

            chartTypeComboBox.SelectedIndex = 0;

            // With no queues loaded, View Report stays disabled for the life of the form.
            Utility.FillComboWithDnFromDB(queueComboBox);
            if (queueComboBox.Items.Count > 0)
            queueComboBox.SelectedIndex = 0;
            else
                viewReportButton.Enabled = false;


            // Called after the setup so any Load handlers see the configured controls.
            base.OnLoad(e);
        }

        /// <summary>
        /// The order matters: parameters first, then the report is built, then preparation starts
        /// on the worker thread, and only then does the modal dialog block.
        /// </summary>
        private void ViewReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Prevents a second run while one is in progress; the finally block re-enables the
                // button after the progress dialog has closed.
                viewReportButton.Enabled = false;
                this.Cursor = Cursors.AppStarting;

                // Must run before PrintReport, because SQLFilter reads _queueDN and
                // prmStringDateFrom set here.
                SetReportParameters();

                PrintReport();

                // Marked as a background thread so an unfinished preparation does not keep the
                // process alive after the UI exits.
                showReportThread = new Thread(new ThreadStart(backgroundWorker_DoWork));
                showReportThread.IsBackground = true;
                showReportThread.Start();

                // Assigned on the UI thread before ShowDialog pumps messages; the worker's
                // BeginInvoke delegate runs only on that message loop, so progress is already set
                // when it closes the dialog.
                progress = new ProgressBar();
                progress.CancelPressed += new MethodInvoker(progress_CancelPressed);

                // Blocks until the worker closes the dialog or the user cancels.
                progress.ShowDialog();

                this.Cursor = Cursors.Arrow;
            }
            finally
            {
                viewReportButton.Enabled = true;
            }
        }

        #region Utility

        /// <summary>
        /// Three stop steps: abort FastReport's preparation, abort the worker thread if it is still
        /// running, and ask the database side to stop the query matching sqlQuery. Any exception
        /// from these steps is swallowed.
        /// </summary>
        private void progress_CancelPressed()
        {
            try
            {
                queueCallsReport.Abort();
                if ((showReportThread != null) && (showReportThread.IsAlive))
                {
                    showReportThread.Abort();
                }
                Utility.StopFctProcess(sqlQuery);
            }
            catch { }
        }

        /// <summary>
        /// Treats e.Result as the prepared report; it closes the dialog and shows the report only
        /// when preparation was not aborted.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender,
          System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!(e.Result as FastReport.Report).Aborted)
            {
                progress.Close();

                this.BeginInvoke(new MethodInvoker(ShowReport));
            }
        }

        /// <summary>
        /// Runs on the UI thread via BeginInvoke and displays the already prepared pages.
        /// </summary>
        private void ShowReport()
        {
            queueCallsReport.ShowPrepared();
        }

        /// <summary>
        /// Runs on showReportThread. It prepares the report, which runs the data query using the
        /// parameters set in PrintReport, then hands control back to the UI thread.
        /// </summary>
        private void backgroundWorker_DoWork()
        {
            try
            {
                FastReport.EnvironmentSettings settings = new FastReport.EnvironmentSettings();

                // Turns off FastReport's own progress window during Prepare so it does not appear
                // alongside the modal ProgressBar dialog.
                settings.ReportSettings.ShowProgress = false;

                #region Prepare Report
                try
                {
                    // A failure here is reported in a message box, but execution still continues
                    // to close the dialog and show whatever was prepared.
                    queueCallsReport.Prepare();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                #endregion
                // Marshals to the UI thread because the dialog and report viewer belong to it; the
                // nested BeginInvoke queues ShowReport behind the dialog close, so ShowDialog
                // returns first.
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    progress.Close();

                    this.BeginInvoke(new MethodInvoker(ShowReport));
                }));

                // Restores the setting that was turned off before Prepare.
                settings.ReportSettings.ShowProgress = true;
            }
            catch (NpgsqlException nex)
            {
                MessageBox.Show(string.Format("An Error occurred while accessing the data. {0}", nex.Message));
            }


        }

        /// <summary>
        /// Translates the filter controls into the fields read by PrintReport and SQLFilter, and
        /// saves the header and footer.
        /// </summary>
        private void SetReportParameters()
        {
            Utility.Log("Set Report Parameters -- Call Center Edition");
            string tempQueueName = string.Empty;
            
            Utility.Log("Set Report Queue names -- Call Center Edition");
            // A queue filter applies only when the queue option is checked and the combo shows
            // text; otherwise the report covers all queues.
            if ((queueNameRadioButton.Checked == true) && (queueComboBox.Text != string.Empty))
            {
                tempQueueName = queueComboBox.Text;

                // Only the text before the first space is looked up; for an item such as "5001
                // Sales", "5001" is passed to RetrieveDnFromDB.
                string [] _queueName = tempQueueName.Split(' ');

                try
                {
                    _queueDN = Utility.RetrieveDnFromDB(_queueName[0]);
                    prmforQueue = _queueDN;
                }
                catch (Exception ex)
                {
                    // On failure, _queueDN and prmforQueue keep the values from the previous run.
                    MessageBox.Show("Exception while getting the Queues from database.\r\n" + ex.ToString());
                }
            }
            else
            {
                _queueDN = "";
                prmforQueue = "All Queues";
            }
            
            // Hour view covers the single picked day, from D 00:00:00 to D 23:59:59.
            if (chartTypeComboBox.SelectedIndex == 0)
            {
                
                prmDateFrom = fromDatePicker.Value.Date;
                //convert time to 23:59:59
                prmDateTo = fromDatePicker.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);

                prmStringDateFrom = prmDateFrom.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                // In the hour view PrintReport formats prmDateFrom and prmDateTo itself, so this
                // string is not passed to the report in that case.
                prmStringDateTo = prmDateTo.ToString();
            }
            else if (chartTypeComboBox.SelectedIndex == 1)
            {
                // Day view labels the month of the picked date; month 3 with year 2024 gives
                // "March 2024". The month names are English regardless of culture.
                prmStringDateFrom = fromDatePicker.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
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
                // Month view labels the whole calendar year of the picked date.
                prmStringDateFrom = fromDatePicker.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                yearFormat = fromDatePicker.Value.Year.ToString();
                prmStringDateTo = "January " + yearFormat + " to December " + yearFormat;

            }
            Utility.Log("Set Report Parameters Header and Footer-- Call Center Edition");
            // Appends a second header line naming the granularity.
            if (chartTypeComboBox.SelectedIndex == 0)
            {
                rptHeader = ReportHeaderTextBox.Text + "\r\nHour-by-Hour";
            }
            else if (chartTypeComboBox.SelectedIndex == 1)
            {
                rptHeader = ReportHeaderTextBox.Text + "\r\nDay-by-Day";
            }
            else
            {
                rptHeader = ReportHeaderTextBox.Text + "\r\nMonth-by-Month";
            }
            
            Utility.Log("Set Report Parameters to ini file-- Call Center Edition");
            // The saved header is the textbox text without the granularity suffix, so reopening
            // the form does not stack suffixes.
            rptFooter = ReportFooterTextBox.Text;
            Utility.SetHeaderFooter("AnswChartsForQueueCCE", ReportHeaderTextBox.Text, rptFooter);
        }

        /// <summary>
        /// Builds a fresh report from the template matching the chart type, then sets its
        /// parameters, chart axis, page-number visibility and logo.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                queueCallsReport = new FastReport.Report();
                string startupPath = Utility.GetInstallationPath();
                string reportFile = string.Empty;

                //Call SQLFilter
                SQLFilter();

                // With an empty installation path no template is loaded.
                if (!string.IsNullOrEmpty(startupPath))
                {
                    if (chartTypeComboBox.SelectedIndex == 0)
                        reportFile = "ChartByHour.frx";
                    else if (chartTypeComboBox.SelectedIndex == 1)
                        reportFile = "ChartByDay.frx";
                    else
                        reportFile = "ChartByMonth.frx";

                    queueCallsReport.Load(Utility.GetReportFilePath(reportFile, startupPath));
                }

                // The connection string and the query text go to the report as parameters.
                queueCallsReport.SetParameterValue("dbconn_string", Utility.GetConnectionString());
                queueCallsReport.SetParameterValue("sqlQuery", sqlQuery);

                // Only the hour view passes a from date; both dates are formatted with the culture
                // named by Utility.GetCultureInfo. The other views pass just the label built in
                // SetReportParameters.
                if (chartTypeComboBox.SelectedIndex == 0)
                {
                    queueCallsReport.SetParameterValue("prmStringFromDate", prmDateFrom.ToString(new CultureInfo(Utility.GetCultureInfo)));
                    queueCallsReport.SetParameterValue("prmStringToDate", prmDateTo.ToString(new CultureInfo(Utility.GetCultureInfo)));
                }
                else
                    queueCallsReport.SetParameterValue("prmStringToDate", prmStringDateTo);

                queueCallsReport.SetParameterValue("prmforQueue", prmforQueue);

                queueCallsReport.SetParameterValue("reportHeader", rptHeader);
                queueCallsReport.SetParameterValue("reportFooter", rptFooter);

                // An empty prmQueueName stands for all queues, matching the empty DN used in
                // SQLFilter.
                if (queueNameRadioButton.Checked == true)
                {
                    queueCallsReport.SetParameterValue("prmQueueName", _queueDN);
                }
                else
                {
                    queueCallsReport.SetParameterValue("prmQueueName", "");                      
                }

                // Looks up the chart named "MSChart1" in the loaded template; the axis settings
                // below are skipped if it is absent.
                MSChartObject msChartForHourbyHour = queueCallsReport.FindObject("MSChart1") as MSChartObject;

                if (msChartForHourbyHour != null)
                {
                    // In the hour view the x-axis labels are rotated to vertical.
                    if (chartTypeComboBox.SelectedIndex == 0)
                        msChartForHourbyHour.Chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;

                    // An interval of 1 draws a label for every category instead of letting the
                    // chart skip some.
                    if (msChartForHourbyHour.Chart.ChartAreas.Count > 0)
                        msChartForHourbyHour.Chart.ChartAreas[0].AxisX.Interval = 1;
                }

                // "Text10" is the template's text object whose visibility follows the page-number
                // checkbox.
                TextObject page = queueCallsReport.FindObject("Text10") as TextObject;
                if (PageNumberCheckBox.Checked)
                {
                    page.Visible = true;
                }
                else page.Visible = false;

                Utility.Log("Set Report Logo -- Call Center Edition");
                // The report logo is taken from whichever picture box matches the selected radio
                // button.
                if (!DefaultLogoRadioButton.Checked)
                {
                    PictureObject picture = queueCallsReport.FindObject("mainLogo") as PictureObject;
                    picture.Image = customLogoPictureBox.Image;
                }
                else
                {
                    PictureObject picture = queueCallsReport.FindObject("mainLogo") as PictureObject;
                    picture.Image = sollavexDefaultLogoPictureBox.Image;
  
                }

                // Sets a global FastReport option, so it affects every later FastReport window in
                // the process, not just this report.
                UIStyle ui = UIStyle.Office2007Blue;
                FastReport.Utils.Config.UIStyle = ui;
            }
            catch (Exception ex)
            {
                // Any failure while building the report is logged and shown, and the click handler
                // still goes on to start the worker.
                Utility.Log("Report file failed -- Call Center Edition" + ex.ToString());
                MessageBox.Show(ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Builds sqlQuery as a call to one of three database chart functions, chosen by chart
        /// type. Each takes the queue DN, the picked date and the literal a.
        /// </summary>
        private void SQLFilter()
        {
            Utility.Log("Start creating SQL Filter -- Call Center Edition");
            // Doubling single quotes keeps the DN inside its SQL string literal (O'Neil becomes
            // O''Neil); a null DN becomes empty, meaning all queues.
            string queueDN = (_queueDN ?? string.Empty).Replace("'", "''");
            if (chartTypeComboBox.SelectedIndex == 0)
            {

                // The date goes in as the picked day in yyyy-MM-dd form, cast with date. The chart
                // function receives the full day even for month and year views.
                sqlQuery = string.Format("SELECT * from CallCent_ChartByHour('{0}',(date '{1}'), '{2}')", queueDN, prmStringDateFrom, 'a');
            }
            else if (chartTypeComboBox.SelectedIndex == 1)
            {
                // Same argument layout as the hour view; only the database function differs.
                sqlQuery = string.Format("SELECT * from CallCent_ChartByDay('{0}',(date '{1}'), '{2}')", queueDN, prmStringDateFrom, 'a');
            }
            else
            {
                // Same arguments again, for the function that aggregates by month.
                sqlQuery = string.Format("SELECT * from CallCent_ChartByMonth('{0}',(date '{1}'), '{2}')", queueDN, prmStringDateFrom, 'a');
            }

        }

        #endregion

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks the custom-logo option even if the file dialog is then cancelled, in which case
        /// the custom picture box keeps its designer image.
        /// </summary>
        private void customLogoLinkClicked_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            customLogoRadioButton.Checked = true;
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Select Logo";
            openDialog.Multiselect = false;
            openDialog.Filter = "All files (*.*)|*.*";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting ImageLocation loads the picked file into the picture box; PrintReport
                // later copies its Image into the report.
                customLogoPictureBox.ImageLocation = openDialog.FileName;
                customLogoPictureBox.Visible = true; 
            }
        }

        #region Function FormatPeriodCombo
        //description: This function will change the datepicker dialog when the period combo has been changed.
        //in which DatePicker can be choose a day,month and a year with a corresponding format.
        private void FormatPeriodCombo(System.Windows.Forms.ComboBox comboBox)
        {
            // Day view shows the short date format and restores the locale label built in OnLoad.
            if (comboBox.SelectedIndex == 0)
            {
                fromDatePicker.Format = DateTimePickerFormat.Short;
                fromDescrLabel.Text = localTimeString;
                fromLabel.Text = "Day";
            }
            else if (comboBox.SelectedIndex == 1)
            {
                // Month view shows the month name and year. The day part stays in the picker value
                // and is still sent to SQL.
                fromDatePicker.Format = DateTimePickerFormat.Custom;
                fromDatePicker.CustomFormat = "MMMM/yyyy";
                fromLabel.Text = "Month:";
                fromDescrLabel.Text = "(M/yyyy)";

            }
            else
            {
                // Year view shows only the year.
                fromDatePicker.Format = DateTimePickerFormat.Custom;
                fromDatePicker.CustomFormat = "yyyy";
                fromLabel.Text = "Year:";
                fromDescrLabel.Text = "(yyyy)";
            }
        }
        #endregion

        /// <summary>
        /// Keeps the date picker's format and labels in step with the selected granularity.
        /// </summary>
        private void chartTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormatPeriodCombo(chartTypeComboBox);
        }

        /// <summary>
        /// Checking All Queues unchecks this button, which also fires this handler, so the combo is
        /// disabled in that case too.
        /// </summary>
        private void queueNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            queueComboBox.Enabled = queueNameRadioButton.Checked;
            // Selecting the option resets the combo to its first queue; with no queues the combo
            // stays disabled.
            if ((queueComboBox.Items.Count > 0) && queueNameRadioButton.Checked)
                queueComboBox.SelectedIndex = 0;
            else if (queueComboBox.Items.Count == 0)
                queueComboBox.Enabled = false;
        }
    }
}
