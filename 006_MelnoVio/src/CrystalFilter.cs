/*
 * Dialog that collects call-log report filters and layout settings, turns them into a PostgreSQL
 * WHERE clause and a readable description, and runs a FastReport report with them. Clicking View
 * Report validates the inputs, fills the prm* fields in setReportParameters, then printReport
 * loads the report template, calls CreateSQLFilter and passes every value as a report parameter.
 * Prepare runs on a background thread while a modal progress dialog blocks the UI thread; the
 * worker closes that dialog through BeginInvoke and then shows the prepared report. Cancelling
 * from the dialog aborts the report and the thread and passes the full query text to
 * Utility.StopFctProcess.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;

namespace MelnoVio
{
	/// <summary>
	/// CloseButton carries DialogResult.Cancel and is the CancelButton, while the View Report
	/// button has no DialogResult, so the form stays open after a report is shown.
	/// </summary>
	public class CrystalFilter : System.Windows.Forms.Form
	{
        #region Fields

        private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.Label lblPrimaryContact;
		internal System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox SourceNumberTextBox;
		private System.Windows.Forms.RadioButton SourceNumberButton;
		private System.Windows.Forms.RadioButton SourceAnyButton;
		private System.Windows.Forms.RadioButton SourceExternalButton;
		private System.Windows.Forms.RadioButton SourceInternalButton;
		internal System.Windows.Forms.Label label8;
		private System.Windows.Forms.RadioButton CallsNotAnsweredButton;
		private System.Windows.Forms.RadioButton CallsAnsweredButton;
		private System.Windows.Forms.RadioButton CallsAllButton;
		public System.Windows.Forms.Label CallsLabel;
		private System.Windows.Forms.Label label12;
		internal System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton DurationTalkingButton;
		private System.Windows.Forms.RadioButton DurationRingingButton;
		private System.Windows.Forms.RadioButton DurationTotalButton;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox DurationToTextBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox DurationFromTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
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
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox DestinationNumberTextBox;
		private System.Windows.Forms.RadioButton DestinationAnyButton;
		private System.Windows.Forms.RadioButton DestinationNumberButton;
		private System.Windows.Forms.RadioButton DestinationInternalButton;
		private System.Windows.Forms.RadioButton DestinationExternalButton;
		public System.Windows.Forms.GroupBox CallsGroup;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox8;
		internal System.Windows.Forms.Label label16;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label22;
		internal System.Windows.Forms.Label label25;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.TextBox ReportHeaderTextBox;
		private System.Windows.Forms.TextBox ReportFooterTextBox;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox PageNumberCheckBox;
		internal System.Windows.Forms.Label label27;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.PictureBox CustomLogoImage;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.LinkLabel LoadLogoFile;
		private System.Windows.Forms.RadioButton CustomLogoRadioButton;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.RadioButton DefaultLogoRadioButton;
        private System.Windows.Forms.RadioButton startsWithRadioButton;
        private System.Windows.Forms.TextBox numberStartWithTextBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;		
        /// <summary>
        /// Header and footer text copied from the settings tab in setReportParameters and handed to
        /// the report in printReport.
        /// </summary>
        private string rptHeader = string.Empty;
        private string rptFooter = string.Empty;
        private string reportLogo = string.Empty;
        /// <summary>
        /// Period bounds built in setReportParameters from the date pickers plus the time pickers'
        /// time of day; passed to the report as prmStartTimeCall and prmEndTimeCall.
        /// </summary>
        public DateTime prmDateFrom;
        public DateTime prmDateTo;
        /// <summary>
        /// WHERE clause built by CreateSQLFilter, with ORDER BY appended in printReport; it is
        /// rebuilt from scratch on every run.
        /// </summary>
        public string prmFilter; 
        /// <summary>
        /// Readable summary of the chosen filters, passed to the report as prmFilter.
        /// </summary>
        public string prmReportSettingsDescr;
        /// <summary>
        /// Invariant-culture "yyyy-MM-dd HH:mm:ss" forms of the period bounds, embedded in the SQL
        /// timestamp literals.
        /// </summary>
        public string prmStringDateFrom;
        public string prmStringDateTo;
        /// <summary>
        /// Created anew in each printReport call and shared by the worker thread (Prepare), the
        /// cancel handler (Abort) and ShowReport.
        /// </summary>
        private FastReport.Report report1;
        /// <summary>
        /// Modal dialog created per run; the worker closes it through BeginInvoke and its
        /// CancelPressed event drives progress_CancelPressed.
        /// </summary>
        private ProgressBar progress;
        /// <summary>
        /// Runs backgroundWorker_DoWork; marked as a background thread so it does not keep the
        /// process alive on exit.
        /// </summary>
        private System.Threading.Thread showReportThread;
        /// <summary>
        /// Select list plus filter and ORDER BY, kept only so a cancel can pass it to
        /// Utility.StopFctProcess.
        /// </summary>
        private string sqlQueryFormated = string.Empty;

        #endregion
		public CrystalFilter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Focusing a number box checks its radio button, whose CheckedChanged handler keeps
            // the box enabled.
            SourceNumberTextBox.GotFocus += new System.EventHandler(SourceNumberTextBox_GotFocus);
            DestinationNumberTextBox.GotFocus += new System.EventHandler(DestinationNumberTextBox_GotFocus);
            // The To date keeps the picker default of now; with both time pickers also at now, the
            // default period covers the last 24 hours.
            dateFromDatePicker.Value = DateTime.Now.AddDays(-1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		 
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalFilter));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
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
            this.label11 = new System.Windows.Forms.Label();
            this.CallsLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SourceNumberTextBox = new System.Windows.Forms.TextBox();
            this.SourceAnyButton = new System.Windows.Forms.RadioButton();
            this.SourceNumberButton = new System.Windows.Forms.RadioButton();
            this.SourceInternalButton = new System.Windows.Forms.RadioButton();
            this.SourceExternalButton = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numberStartWithTextBox = new System.Windows.Forms.TextBox();
            this.startsWithRadioButton = new System.Windows.Forms.RadioButton();
            this.DestinationNumberTextBox = new System.Windows.Forms.TextBox();
            this.DestinationAnyButton = new System.Windows.Forms.RadioButton();
            this.DestinationNumberButton = new System.Windows.Forms.RadioButton();
            this.DestinationInternalButton = new System.Windows.Forms.RadioButton();
            this.DestinationExternalButton = new System.Windows.Forms.RadioButton();
            this.CallsGroup = new System.Windows.Forms.GroupBox();
            this.CallsNotAnsweredButton = new System.Windows.Forms.RadioButton();
            this.CallsAllButton = new System.Windows.Forms.RadioButton();
            this.CallsAnsweredButton = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DurationTotalButton = new System.Windows.Forms.RadioButton();
            this.DurationRingingButton = new System.Windows.Forms.RadioButton();
            this.DurationTalkingButton = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.DurationFromTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.DurationToTextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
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
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.CallsGroup.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPrimaryContact);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.CallsLabel);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.CallsGroup);
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Location = new System.Drawing.Point(12, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(497, 409);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calls Filter:";
            // 
            // lblPrimaryContact
            // 
            this.lblPrimaryContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.lblPrimaryContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimaryContact.ForeColor = System.Drawing.Color.Black;
            this.lblPrimaryContact.Location = new System.Drawing.Point(14, 21);
            this.lblPrimaryContact.Name = "lblPrimaryContact";
            this.lblPrimaryContact.Size = new System.Drawing.Size(470, 19);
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
            this.groupBox2.Location = new System.Drawing.Point(14, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 71);
            this.groupBox2.TabIndex = 113;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(353, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 85;
            this.label4.Text = "(hh:mm)";
            // 
            // TimeToTimePicker
            // 
            this.TimeToTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.TimeToTimePicker.Location = new System.Drawing.Point(252, 41);
            this.TimeToTimePicker.Name = "TimeToTimePicker";
            this.TimeToTimePicker.ShowUpDown = true;
            this.TimeToTimePicker.Size = new System.Drawing.Size(95, 20);
            this.TimeToTimePicker.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(166, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 83;
            this.label5.Text = "(M/d/yyyy)";
            // 
            // dateToDatePicker
            // 
            this.dateToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateToDatePicker.Location = new System.Drawing.Point(65, 41);
            this.dateToDatePicker.Name = "dateToDatePicker";
            this.dateToDatePicker.Size = new System.Drawing.Size(95, 20);
            this.dateToDatePicker.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(22, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 81;
            this.label6.Text = "To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(353, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 80;
            this.label3.Text = "(hh:mm)";
            // 
            // TimeFromTimePicker
            // 
            this.TimeFromTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.TimeFromTimePicker.Location = new System.Drawing.Point(252, 15);
            this.TimeFromTimePicker.Name = "TimeFromTimePicker";
            this.TimeFromTimePicker.ShowUpDown = true;
            this.TimeFromTimePicker.Size = new System.Drawing.Size(95, 20);
            this.TimeFromTimePicker.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(166, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 78;
            this.label2.Text = "(M/d/yyyy)";
            // 
            // dateFromDatePicker
            // 
            this.dateFromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFromDatePicker.Location = new System.Drawing.Point(65, 15);
            this.dateFromDatePicker.Name = "dateFromDatePicker";
            this.dateFromDatePicker.Size = new System.Drawing.Size(95, 20);
            this.dateFromDatePicker.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 76;
            this.label1.Text = "From:";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(14, 316);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(470, 19);
            this.label11.TabIndex = 97;
            this.label11.Text = "Duration";
            // 
            // CallsLabel
            // 
            this.CallsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.CallsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CallsLabel.ForeColor = System.Drawing.Color.Black;
            this.CallsLabel.Location = new System.Drawing.Point(14, 256);
            this.CallsLabel.Name = "CallsLabel";
            this.CallsLabel.Size = new System.Drawing.Size(470, 19);
            this.CallsLabel.TabIndex = 92;
            this.CallsLabel.Text = "Calls";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(14, 172);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(470, 19);
            this.label8.TabIndex = 82;
            this.label8.Text = "Destination";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(14, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(470, 19);
            this.label7.TabIndex = 76;
            this.label7.Text = "Source";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.SourceNumberTextBox);
            this.groupBox3.Controls.Add(this.SourceAnyButton);
            this.groupBox3.Controls.Add(this.SourceNumberButton);
            this.groupBox3.Controls.Add(this.SourceInternalButton);
            this.groupBox3.Controls.Add(this.SourceExternalButton);
            this.groupBox3.Location = new System.Drawing.Point(14, 129);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 39);
            this.groupBox3.TabIndex = 114;
            this.groupBox3.TabStop = false;
            // 
            // SourceNumberTextBox
            // 
            this.SourceNumberTextBox.Enabled = false;
            this.SourceNumberTextBox.Location = new System.Drawing.Point(147, 13);
            this.SourceNumberTextBox.Name = "SourceNumberTextBox";
            this.SourceNumberTextBox.Size = new System.Drawing.Size(84, 20);
            this.SourceNumberTextBox.TabIndex = 6;
            // 
            // SourceAnyButton
            // 
            this.SourceAnyButton.AutoSize = true;
            this.SourceAnyButton.Checked = true;
            this.SourceAnyButton.Location = new System.Drawing.Point(25, 14);
            this.SourceAnyButton.Name = "SourceAnyButton";
            this.SourceAnyButton.Size = new System.Drawing.Size(43, 17);
            this.SourceAnyButton.TabIndex = 4;
            this.SourceAnyButton.TabStop = true;
            this.SourceAnyButton.Text = "Any";
            this.SourceAnyButton.UseVisualStyleBackColor = true;
            // 
            // SourceNumberButton
            // 
            this.SourceNumberButton.AutoSize = true;
            this.SourceNumberButton.Location = new System.Drawing.Point(74, 14);
            this.SourceNumberButton.Name = "SourceNumberButton";
            this.SourceNumberButton.Size = new System.Drawing.Size(62, 17);
            this.SourceNumberButton.TabIndex = 5;
            this.SourceNumberButton.Text = "Number";
            this.SourceNumberButton.UseVisualStyleBackColor = true;
            this.SourceNumberButton.CheckedChanged += new System.EventHandler(this.SourceNumberButton_CheckedChanged);
            // 
            // SourceInternalButton
            // 
            this.SourceInternalButton.AutoSize = true;
            this.SourceInternalButton.Location = new System.Drawing.Point(244, 14);
            this.SourceInternalButton.Name = "SourceInternalButton";
            this.SourceInternalButton.Size = new System.Drawing.Size(60, 17);
            this.SourceInternalButton.TabIndex = 7;
            this.SourceInternalButton.Text = "Internal";
            this.SourceInternalButton.UseVisualStyleBackColor = true;
            // 
            // SourceExternalButton
            // 
            this.SourceExternalButton.AutoSize = true;
            this.SourceExternalButton.Location = new System.Drawing.Point(310, 14);
            this.SourceExternalButton.Name = "SourceExternalButton";
            this.SourceExternalButton.Size = new System.Drawing.Size(63, 17);
            this.SourceExternalButton.TabIndex = 8;
            this.SourceExternalButton.Text = "External";
            this.SourceExternalButton.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numberStartWithTextBox);
            this.groupBox4.Controls.Add(this.startsWithRadioButton);
            this.groupBox4.Controls.Add(this.DestinationNumberTextBox);
            this.groupBox4.Controls.Add(this.DestinationAnyButton);
            this.groupBox4.Controls.Add(this.DestinationNumberButton);
            this.groupBox4.Controls.Add(this.DestinationInternalButton);
            this.groupBox4.Controls.Add(this.DestinationExternalButton);
            this.groupBox4.Location = new System.Drawing.Point(14, 188);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(470, 64);
            this.groupBox4.TabIndex = 115;
            this.groupBox4.TabStop = false;
            // 
            // numberStartWithTextBox
            // 
            this.numberStartWithTextBox.Location = new System.Drawing.Point(376, 36);
            this.numberStartWithTextBox.Name = "numberStartWithTextBox";
            this.numberStartWithTextBox.Size = new System.Drawing.Size(84, 20);
            this.numberStartWithTextBox.TabIndex = 15;
            // 
            // startsWithRadioButton
            // 
            this.startsWithRadioButton.AutoSize = true;
            this.startsWithRadioButton.Location = new System.Drawing.Point(244, 36);
            this.startsWithRadioButton.Name = "startsWithRadioButton";
            this.startsWithRadioButton.Size = new System.Drawing.Size(126, 17);
            this.startsWithRadioButton.TabIndex = 14;
            this.startsWithRadioButton.TabStop = true;
            this.startsWithRadioButton.Text = "Number Starting With";
            this.startsWithRadioButton.UseVisualStyleBackColor = true;
            this.startsWithRadioButton.CheckedChanged += new System.EventHandler(this.startsWithRadioButton_CheckedChanged);
            // 
            // DestinationNumberTextBox
            // 
            this.DestinationNumberTextBox.Enabled = false;
            this.DestinationNumberTextBox.Location = new System.Drawing.Point(147, 36);
            this.DestinationNumberTextBox.Name = "DestinationNumberTextBox";
            this.DestinationNumberTextBox.Size = new System.Drawing.Size(84, 20);
            this.DestinationNumberTextBox.TabIndex = 11;
            // 
            // DestinationAnyButton
            // 
            this.DestinationAnyButton.AutoSize = true;
            this.DestinationAnyButton.Checked = true;
            this.DestinationAnyButton.Location = new System.Drawing.Point(25, 14);
            this.DestinationAnyButton.Name = "DestinationAnyButton";
            this.DestinationAnyButton.Size = new System.Drawing.Size(43, 17);
            this.DestinationAnyButton.TabIndex = 9;
            this.DestinationAnyButton.TabStop = true;
            this.DestinationAnyButton.Text = "Any";
            this.DestinationAnyButton.UseVisualStyleBackColor = true;
            // 
            // DestinationNumberButton
            // 
            this.DestinationNumberButton.AutoSize = true;
            this.DestinationNumberButton.Location = new System.Drawing.Point(25, 37);
            this.DestinationNumberButton.Name = "DestinationNumberButton";
            this.DestinationNumberButton.Size = new System.Drawing.Size(95, 17);
            this.DestinationNumberButton.TabIndex = 10;
            this.DestinationNumberButton.Text = "Match Number";
            this.DestinationNumberButton.UseVisualStyleBackColor = true;
            this.DestinationNumberButton.CheckedChanged += new System.EventHandler(this.DestinationNumberButton_CheckedChanged);
            // 
            // DestinationInternalButton
            // 
            this.DestinationInternalButton.AutoSize = true;
            this.DestinationInternalButton.Location = new System.Drawing.Point(74, 14);
            this.DestinationInternalButton.Name = "DestinationInternalButton";
            this.DestinationInternalButton.Size = new System.Drawing.Size(60, 17);
            this.DestinationInternalButton.TabIndex = 12;
            this.DestinationInternalButton.Text = "Internal";
            this.DestinationInternalButton.UseVisualStyleBackColor = true;
            // 
            // DestinationExternalButton
            // 
            this.DestinationExternalButton.AutoSize = true;
            this.DestinationExternalButton.Location = new System.Drawing.Point(148, 14);
            this.DestinationExternalButton.Name = "DestinationExternalButton";
            this.DestinationExternalButton.Size = new System.Drawing.Size(63, 17);
            this.DestinationExternalButton.TabIndex = 13;
            this.DestinationExternalButton.Text = "External";
            this.DestinationExternalButton.UseVisualStyleBackColor = true;
            // 
            // CallsGroup
            // 
            this.CallsGroup.Controls.Add(this.CallsNotAnsweredButton);
            this.CallsGroup.Controls.Add(this.CallsAllButton);
            this.CallsGroup.Controls.Add(this.CallsAnsweredButton);
            this.CallsGroup.Location = new System.Drawing.Point(14, 273);
            this.CallsGroup.Name = "CallsGroup";
            this.CallsGroup.Size = new System.Drawing.Size(470, 39);
            this.CallsGroup.TabIndex = 117;
            this.CallsGroup.TabStop = false;
            // 
            // CallsNotAnsweredButton
            // 
            this.CallsNotAnsweredButton.AutoSize = true;
            this.CallsNotAnsweredButton.Location = new System.Drawing.Point(148, 14);
            this.CallsNotAnsweredButton.Name = "CallsNotAnsweredButton";
            this.CallsNotAnsweredButton.Size = new System.Drawing.Size(92, 17);
            this.CallsNotAnsweredButton.TabIndex = 19;
            this.CallsNotAnsweredButton.Text = "Not Answered";
            this.CallsNotAnsweredButton.UseVisualStyleBackColor = true;
            // 
            // CallsAllButton
            // 
            this.CallsAllButton.AutoSize = true;
            this.CallsAllButton.Checked = true;
            this.CallsAllButton.Location = new System.Drawing.Point(25, 14);
            this.CallsAllButton.Name = "CallsAllButton";
            this.CallsAllButton.Size = new System.Drawing.Size(36, 17);
            this.CallsAllButton.TabIndex = 17;
            this.CallsAllButton.TabStop = true;
            this.CallsAllButton.Text = "All";
            this.CallsAllButton.UseVisualStyleBackColor = true;
            // 
            // CallsAnsweredButton
            // 
            this.CallsAnsweredButton.AutoSize = true;
            this.CallsAnsweredButton.Location = new System.Drawing.Point(75, 14);
            this.CallsAnsweredButton.Name = "CallsAnsweredButton";
            this.CallsAnsweredButton.Size = new System.Drawing.Size(72, 17);
            this.CallsAnsweredButton.TabIndex = 18;
            this.CallsAnsweredButton.Text = "Answered";
            this.CallsAnsweredButton.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.DurationTotalButton);
            this.groupBox7.Controls.Add(this.DurationRingingButton);
            this.groupBox7.Controls.Add(this.DurationTalkingButton);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.DurationFromTextBox);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.DurationToTextBox);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Location = new System.Drawing.Point(14, 331);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(470, 68);
            this.groupBox7.TabIndex = 118;
            this.groupBox7.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(22, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 98;
            this.label12.Text = "Call Time:";
            // 
            // DurationTotalButton
            // 
            this.DurationTotalButton.AutoSize = true;
            this.DurationTotalButton.Checked = true;
            this.DurationTotalButton.Location = new System.Drawing.Point(91, 15);
            this.DurationTotalButton.Name = "DurationTotalButton";
            this.DurationTotalButton.Size = new System.Drawing.Size(49, 17);
            this.DurationTotalButton.TabIndex = 21;
            this.DurationTotalButton.TabStop = true;
            this.DurationTotalButton.Text = "Total";
            this.DurationTotalButton.UseVisualStyleBackColor = true;
            // 
            // DurationRingingButton
            // 
            this.DurationRingingButton.AutoSize = true;
            this.DurationRingingButton.Location = new System.Drawing.Point(144, 15);
            this.DurationRingingButton.Name = "DurationRingingButton";
            this.DurationRingingButton.Size = new System.Drawing.Size(61, 17);
            this.DurationRingingButton.TabIndex = 22;
            this.DurationRingingButton.Text = "Ringing";
            this.DurationRingingButton.UseVisualStyleBackColor = true;
            // 
            // DurationTalkingButton
            // 
            this.DurationTalkingButton.AutoSize = true;
            this.DurationTalkingButton.Location = new System.Drawing.Point(206, 15);
            this.DurationTalkingButton.Name = "DurationTalkingButton";
            this.DurationTalkingButton.Size = new System.Drawing.Size(60, 17);
            this.DurationTalkingButton.TabIndex = 23;
            this.DurationTalkingButton.Text = "Talking";
            this.DurationTalkingButton.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(22, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 13);
            this.label13.TabIndex = 102;
            this.label13.Text = "From:";
            // 
            // DurationFromTextBox
            // 
            this.DurationFromTextBox.Location = new System.Drawing.Point(91, 39);
            this.DurationFromTextBox.Name = "DurationFromTextBox";
            this.DurationFromTextBox.Size = new System.Drawing.Size(46, 20);
            this.DurationFromTextBox.TabIndex = 24;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(144, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(26, 13);
            this.label14.TabIndex = 104;
            this.label14.Text = "To:";
            // 
            // DurationToTextBox
            // 
            this.DurationToTextBox.Location = new System.Drawing.Point(174, 39);
            this.DurationToTextBox.Name = "DurationToTextBox";
            this.DurationToTextBox.Size = new System.Drawing.Size(46, 20);
            this.DurationToTextBox.TabIndex = 25;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(226, 44);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 13);
            this.label15.TabIndex = 106;
            this.label15.Text = "Seconds";
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(381, 6);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(275, 6);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&View Report";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(529, 459);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(521, 433);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Report Filters";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(470, 412);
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
            this.groupBox8.Location = new System.Drawing.Point(12, 10);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(447, 443);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Custom Report Settings:";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(14, 195);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(419, 19);
            this.label27.TabIndex = 117;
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
            this.groupBox10.Location = new System.Drawing.Point(14, 211);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(419, 74);
            this.groupBox10.TabIndex = 118;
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
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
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
            this.groupBox9.Location = new System.Drawing.Point(14, 38);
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
            this.ReportHeaderTextBox.Text = "Call Log";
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
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(220)))), ((int)(((byte)(250)))));
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(14, 119);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(419, 19);
            this.label25.TabIndex = 88;
            this.label25.Text = "Extra Settings:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.PageNumberCheckBox);
            this.groupBox12.Location = new System.Drawing.Point(14, 134);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(419, 52);
            this.groupBox12.TabIndex = 116;
            this.groupBox12.TabStop = false;
            // 
            // PageNumberCheckBox
            // 
            this.PageNumberCheckBox.AutoSize = true;
            this.PageNumberCheckBox.Checked = true;
            this.PageNumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PageNumberCheckBox.Location = new System.Drawing.Point(16, 21);
            this.PageNumberCheckBox.Name = "PageNumberCheckBox";
            this.PageNumberCheckBox.Size = new System.Drawing.Size(126, 17);
            this.PageNumberCheckBox.TabIndex = 1;
            this.PageNumberCheckBox.Text = "Show Page Numbers";
            this.PageNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Location = new System.Drawing.Point(58, 473);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 32);
            this.panel1.TabIndex = 4;
            // 
            // CrystalFilter
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(550, 511);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrystalFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Call Logs";
            this.Load += new System.EventHandler(this.CrystalFilter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.CallsGroup.ResumeLayout(false);
            this.CallsGroup.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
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

		/// <summary>
		/// Fixed select list with no WHERE clause; the filter reaches the report separately as
		/// prmWhereFilter. The fifth column shows lastdialednumber when it is non-empty and
		/// dialednumber otherwise, and RingTime uses start-to-answer, falling back to start-to-end
		/// when that is null.
		/// </summary>
		private static string sqlStatement = "SELECT callhistory3.starttime, callhistory3.recfile, GetCallStatus(callhistory3.callid), callhistory3.from_no, \r\n\t                             CASE when (callhistory3.lastdialednumber<>'') THEN callhistory3.lastdialednumber\r\n\t                             ELSE callhistory3.dialednumber\r\n\t                             END,\r\n\t                             callhistory3.callerid, callhistory3.lastdialednumber, callhistory3.idcallhistory3, to_char(callhistory3.duration, 'HH24:MI:SS') as duration, \r\n\t                             callhistory3.answertime, CallHasOutbound(callhistory3.idcallhistory3) AS bHasOutbound, callhistory3.totalcost,\r\n                                 COALESCE(calcinterv(callhistory3.starttime,callhistory3.answertime), calcinterv(callhistory3.starttime,callhistory3.endtime)) as RingTime,\r\n\t                             to_char(calcinterv(callhistory3.starttime, callhistory3.endtime), 'HH24:MI:SS') as TotalTime\r\n                                 FROM   phonesystem.public.callhistory3 callhistory3";
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disabled for the whole run, including the modal progress dialog, and re-enabled
                // in finally even when validation fails or something throws.
                this.OKButton.Enabled = false;
                if (this.ReportFilterValidation())
                {
                    this.Cursor = Cursors.AppStarting;
                    // Order matters: setReportParameters fills the date strings that
                    // CreateSQLFilter, called from printReport, embeds in the WHERE clause, and
                    // printReport must create report1 before the worker thread uses it.
                    this.setReportParameters();
                    this.printReport();
                    showReportThread = new System.Threading.Thread(new System.Threading.ThreadStart(backgroundWorker_DoWork));
                    showReportThread.IsBackground = true;
                    showReportThread.Start();
                    progress = new ProgressBar();
                    progress.CancelPressed += new MethodInvoker(this.progress_CancelPressed);
                    // Blocks here until the worker or the cancel path closes the dialog;
                    // BeginInvoke callbacks from the worker run on this thread while the dialog
                    // pumps messages.
                    progress.ShowDialog();
                    this.Cursor = Cursors.Arrow;
                }
            }
            finally
            {
                this.OKButton.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on the UI thread when the dialog's cancel is pressed. It aborts report preparation,
        /// aborts the worker if it is still alive (its catch then sees a ThreadAbortException and
        /// shows no message), and asks Utility.StopFctProcess to stop the query identified by its
        /// full SQL text. Any exception in these steps is ignored.
        /// </summary>
        private void progress_CancelPressed()
        {
            try
            {
                report1.Abort();
                if (showReportThread != null && showReportThread.IsAlive)
                    showReportThread.Abort();
                Utility.StopFctProcess(sqlQueryFormated);
            }
            catch
            {
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {           
            if (!(e.Result as FastReport.Report).Aborted)
            {
                progress.Close();
                this.BeginInvoke(new MethodInvoker(ShowReport));
            }
        }

        /// <summary>
        /// Runs on the UI thread and displays the pages already built by Prepare instead of
        /// preparing again.
        /// </summary>
        private void ShowReport()
        {
            report1.ShowPrepared();
        }

        /// <summary>
        /// Thread body that prepares report1 away from the UI thread; closing the dialog and
        /// showing the result are posted back with BeginInvoke.
        /// </summary>
        private void backgroundWorker_DoWork()
        {
            try
            {
                // ShowProgress is set false before Prepare and set back to true only when Prepare
                // succeeds.
                var settings = new FastReport.EnvironmentSettings();
                settings.ReportSettings.ShowProgress = false;

                try
                {
                    // A failure here is logged and reported to the user. The progress dialog is
                    // closed and ShowReport does not run.
                    report1.Prepare();
                }
                catch(Exception ex)
                {
                    Utility.Log(ex.ToString());
                    // A ThreadAbortException comes from the cancel path, so only other errors
                    // close the dialog and show a message.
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
                
                // On success the dialog is closed first, then ShowReport is posted as a further
                // message rather than called inside this callback.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    progress.Close();
                    this.BeginInvoke(new MethodInvoker(ShowReport));
                }));
                settings.ReportSettings.ShowProgress = true;
            }
            catch (NpgsqlException exep)
            {
                // Shown directly from the worker thread.
                MessageBox.Show(string.Format(
                    "An Error occurred while accessing the data. {0}", exep.Message));
            }
        }

		/// <summary>
		/// Checks run in a fixed order; the first failure shows a warning, moves focus to the
		/// offending control and returns false, so one problem is reported per click. Dates are
		/// compared without their time part.
		/// </summary>
		private bool ReportFilterValidation()
		{
            Utility.Log("Start Report Validation -- Call Logs Report");
			if (dateFromDatePicker.Value.Date > dateToDatePicker.Value.Date)
			{
				MessageBox.Show ("Please enter correct dates. Date From value must be less than Date To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dateFromDatePicker.Focus ();
				return false;
			}

			// Only an exactly empty box fails here; a box holding spaces passes, unlike the
			// starts-with check below, which trims.
			if (SourceNumberButton.Checked && SourceNumberTextBox.Text == string.Empty)
			{
				MessageBox.Show("Please enter Number for Call Source.","Report Validation", MessageBoxButtons.OK,MessageBoxIcon.Warning);
				SourceNumberTextBox.Focus();
				return false;
			}			

            if (DestinationNumberButton.Checked && DestinationNumberTextBox.Text == string.Empty)
            {
                MessageBox.Show("Please enter Number for Call Destination.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DestinationNumberTextBox.Focus();
                return false;
            }

            if (this.startsWithRadioButton.Checked && numberStartWithTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter Number for Call Destination.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                numberStartWithTextBox.Focus();
                return false;
            }

            // Ringing and talking durations need both bounds; Total accepts empty bounds, and
            // CreateSQLFilter then adds no duration condition. Non-numeric text passes here and is
            // dropped later.
            if ((this.DurationRingingButton.Checked || this.DurationTalkingButton.Checked)
                && (this.DurationFromTextBox.Text == string.Empty || this.DurationToTextBox.Text == string.Empty)
                )
            {
                MessageBox.Show("Please enter value for Duration Time.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DurationFromTextBox.Focus();
                return false;
            }
            
			// Times matter only when both dates fall on the same day, and equal times pass. The
			// comparison uses the time pickers' full Value.
			if (dateFromDatePicker.Value.Date == dateToDatePicker.Value.Date)
			{
				if (TimeToTimePicker.Value < TimeFromTimePicker.Value)
				{
					MessageBox.Show ("Please enter correct time. Time From value must be less than Time To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					TimeFromTimePicker.Focus ();
					return false;
				}
			}
            Utility.Log("Report Validation OK -- Call Logs Report");
			return true;			
		}

		/// <summary>
		/// Fills the prm* fields from the controls and saves the header and footer; must run before
		/// printReport.
		/// </summary>
		private void setReportParameters()
		{           
			/*Call filter settings*/
            Utility.Log("Set Parameters -- Call Logs Report");
			// Date drops the date picker's time and TimeOfDay drops the time picker's date, so a
			// chosen day with a From time of 08:30:00 gives that day at 08:30:00.
			prmDateFrom = dateFromDatePicker.Value.Date + TimeFromTimePicker.Value.TimeOfDay;
			prmDateTo = dateToDatePicker.Value.Date + TimeToTimePicker.Value.TimeOfDay;
            
			// Formatted with the invariant culture. This string is later placed inside the SQL
			// timestamp literal and also passed to the report.
			prmStringDateFrom = prmDateFrom.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			prmStringDateTo = prmDateTo.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
						
			// This description is display text only. It uses Utility.GetCultureInfo, while the SQL
			// literals use the invariant culture.
			prmReportSettingsDescr = "Period from: "+(prmDateFrom.ToString(new System.Globalization.CultureInfo(Utility.GetCultureInfo)))+" to "+(prmDateTo.ToString(new System.Globalization.CultureInfo(Utility.GetCultureInfo)));

            // All adds nothing to the description.
            if (CallsAnsweredButton.Checked) prmReportSettingsDescr += "  - Answered Calls";
            else
                if (CallsNotAnsweredButton.Checked) prmReportSettingsDescr += "  -  Not Answered Calls";


			// For example, Answered calls from an internal source to any destination give "...  -
			// Answered Calls", a new line, then "Source: Internal  - Destination:Any".
			prmReportSettingsDescr += "\nSource:";
			if (SourceAnyButton.Checked) prmReportSettingsDescr += "Any";
			if (SourceNumberButton.Checked) prmReportSettingsDescr += "[" + SourceNumberTextBox.Text + "]";
			if (SourceInternalButton.Checked) prmReportSettingsDescr += " Internal";
			if (SourceExternalButton.Checked) prmReportSettingsDescr += " External";


			// The starts-with radio shares the destination group box, so these destination options
			// are mutually exclusive and one text is added.
			prmReportSettingsDescr += "  - Destination:";
			if (DestinationAnyButton.Checked) prmReportSettingsDescr += "Any";
			if (DestinationNumberButton.Checked) prmReportSettingsDescr += "[" + DestinationNumberTextBox.Text.Trim() + "]";
            if (startsWithRadioButton.Checked) prmReportSettingsDescr += " Number Starting With [" + numberStartWithTextBox.Text.Trim() + "]";
			if (DestinationInternalButton.Checked) prmReportSettingsDescr += " Internal";
			if (DestinationExternalButton.Checked) prmReportSettingsDescr += " External";

			if (DurationTalkingButton.Checked) prmReportSettingsDescr += "  - Talk Duration";
			if (DurationRingingButton.Checked) prmReportSettingsDescr += "  - Ring Duration";

			// The condition covers only the Total Duration text; the Min and Max lines below run
			// for any duration choice whenever their box is non-empty, appending the raw text.
			if (DurationTotalButton.Checked)
				if ((DurationFromTextBox.Text.Length>0) || (DurationToTextBox.Text.Length>0))
					prmReportSettingsDescr += "  - Total Duration";

				if (DurationFromTextBox.Text.Length> 0) prmReportSettingsDescr += " Min:" + DurationFromTextBox.Text;

				if (DurationToTextBox.Text.Length> 0) prmReportSettingsDescr += " Max:" + DurationToTextBox.Text;

            #region Report Header Footer
            Utility.Log("Set Parameters Header and Footer-- Call Logs Report");
            rptHeader = ReportHeaderTextBox.Text;
            rptFooter = ReportFooterTextBox.Text;
            // Saves the texts under the CallLogsReport key, which CrystalFilter_Load reads back
            // through Utility.GetHeaderFooter.
            Utility.SetHeaderFooter("CallLogsReport", rptHeader, rptFooter);
            #endregion
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL string literal: a'b becomes
		/// a''b. Null gives an empty string.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? string.Empty : value.Replace("'", "''");
		}

		/*Create record filter for report based on values received from user*/
		private void CreateSQLFilter()
		{
            // Builds prmFilter as AND-ed conditions with user values quoted into the SQL text.
            // Destination options form an else-if chain: a matched number must equal dialednumber,
            // lastdialednumber or to_no; a starting number is regex-escaped, then quote-doubled,
            // and matched with the PostgreSQL ~ operator against '^' plus the text, so +44 becomes
            // ^\+44; internal and external test CallHasOutbound; Any adds nothing.
            Utility.Log("Create SQL Filter -- Call Logs Report");
			string strSourceNumber;
	
			// The base clause below always applies: it drops empty or MakeCall origins except
			// certain MakeCall rows, keeps rows by the group answer rules, requires non-negative
			// cost and bounds starttime by the period strings, inclusive at both ends.
			prmFilter = "";
			
			//From-To criteria
			prmFilter = " WHERE ((callhistory3.from_no <> '' AND callhistory3.from_no <>  'MakeCall') OR (callhistory3.from_no= 'MakeCall' AND callhistory3.from_no = callhistory3.lastcallerid AND to_no <> lastdialednumber))\r\n                        AND (callhistory3.grpanswdetail <> -1 OR (callhistory3.grpanswdetail = -1 AND callhistory3.to_no = callhistory3.group_no) OR (callhistory3.to_no <> callhistory3.group_no AND callhistory3.lastdialednumber = callhistory3.group_no))\r\n                        AND callhistory3.totalcost >= 0 AND callhistory3.starttime>= (timestamp '" + prmStringDateFrom + "') AND callhistory3.starttime<= (timestamp '" + prmStringDateTo + "')";

			//Source Criteria
			if (SourceNumberButton.Checked)
			{
				// Used as a LIKE pattern, so % and _ typed by the user act as wildcards: 12%
				// matches any caller ID starting with 12; without them it is an exact match.
				strSourceNumber = EscapeSqlText(SourceNumberTextBox.Text);
				prmFilter += " AND callhistory3.callerid like '" + strSourceNumber + "'";
			}
			// Internal and external sources test is_fromoutside; Any adds no condition.
			if (SourceInternalButton.Checked)     prmFilter += " AND callhistory3.is_fromoutside=false";
			if (SourceExternalButton.Checked)     prmFilter += " AND callhistory3.is_fromoutside=true";

			//Destination Criteria
			if (DestinationNumberButton.Checked)
				prmFilter = prmFilter + " AND (callhistory3.dialednumber = ('" + EscapeSqlText(DestinationNumberTextBox.Text) + "') OR callhistory3.lastdialednumber = ('" + EscapeSqlText(DestinationNumberTextBox.Text) + "') OR callhistory3.to_no = ('" + EscapeSqlText(DestinationNumberTextBox.Text) + "'))";
			else if (startsWithRadioButton.Checked)
                prmFilter = prmFilter + " AND (callhistory3.dialednumber ~ ('^" + EscapeSqlText(Regex.Escape(numberStartWithTextBox.Text)) + "') OR callhistory3.lastdialednumber ~ ('^" + EscapeSqlText(Regex.Escape(numberStartWithTextBox.Text)) + "') OR callhistory3.to_no ~ ('^" + EscapeSqlText(Regex.Escape(numberStartWithTextBox.Text)) + "'))";
            else if (DestinationInternalButton.Checked)
                prmFilter += " AND CallHasOutbound(callhistory3.idcallhistory3)=false";
            else if (DestinationExternalButton.Checked)
				prmFilter += " AND CallHasOutbound(callhistory3.idcallhistory3)=true";

			//Calls Criteria
			if (CallsAnsweredButton.Checked) prmFilter += " AND callhistory3.is_answ=true";
			// Answered and Not Answered test is_answ; All adds no condition.
			if (CallsNotAnsweredButton.Checked) prmFilter += " AND callhistory3.is_answ=false";

			//Duration
			String strDurationFrom = "";
			String strDurationTo = "";
			// Each bound is whole seconds turned into a TimeSpan string, e.g. 90 becomes 00:01:30,
			// read by PostgreSQL as an interval literal. Empty or non-numeric text makes Convert
			// throw; the catch leaves the string empty and that bound is skipped.
			try { strDurationFrom = TimeSpan.FromSeconds(Convert.ToInt32(DurationFromTextBox.Text)).ToString(); }
			catch { }
			try { strDurationTo = TimeSpan.FromSeconds(Convert.ToInt32(DurationToTextBox.Text)).ToString(); }
			catch { }

            // One duration button is checked, so each bound adds one condition. Talking compares
            // the stored duration column; Total uses endtime minus starttime.
            if (strDurationFrom.Length > 0)
			{
				if (DurationTalkingButton.Checked)
					prmFilter = prmFilter + " AND callhistory3.duration >= '" + strDurationFrom + "'";

				// Ringing is start to answer for answered calls and start to end for unanswered
				// ones, the same rule as RingTime in the select list.
				if (DurationRingingButton.Checked)
                    prmFilter += " AND ( (callhistory3.answertime is not null AND (callhistory3.answertime - callhistory3.starttime) >= '" + strDurationFrom + "') OR (callhistory3.answertime is null AND (callhistory3.endtime - callhistory3.starttime) >= '" + strDurationFrom + "') )";

				if (DurationTotalButton.Checked)
					prmFilter = prmFilter + " AND (callhistory3.endtime - callhistory3.starttime) >= '" + strDurationFrom + "'";
            }
            // Upper bounds use <=, so a range of 30 to 90 keeps calls from 00:00:30 to 00:01:30
            // inclusive.
            if (strDurationTo.Length > 0)
			{
				if (DurationTalkingButton.Checked)
					prmFilter = prmFilter + " AND callhistory3.duration <= '" + strDurationTo + "'";

				if (DurationRingingButton.Checked)
                    prmFilter += " AND ( (callhistory3.answertime is not null AND (callhistory3.answertime - callhistory3.starttime) <= '" + strDurationTo + "') OR (callhistory3.answertime is null AND (callhistory3.endtime - callhistory3.starttime) <= '" + strDurationTo + "') )";

				if (DurationTotalButton.Checked)
					prmFilter = prmFilter + " AND (callhistory3.endtime - callhistory3.starttime) <= '" + strDurationTo + "'";
			}
		}

		/*Print report based on criteria and paper selections*/
		private void printReport()
		{
			// Any exception here is shown with its stack trace and logged, after which
			// OKButton_Click still starts the worker.
			try
			{
                report1 = new FastReport.Report();

                string installationDir = Utility.GetInstallationPath();
				// The template is loaded only when an installation path is known; otherwise
				// report1 stays an empty report.
				if (!string.IsNullOrEmpty(installationDir))
				{
					report1.Load(Utility.GetReportFilePath("calllogs.frx", installationDir));
				}
                
				CreateSQLFilter();

				// ORDER BY goes into prmFilter itself, so prmWhereFilter carries both the
				// conditions and the ordering.
				prmFilter += " ORDER BY starttime";

                Utility.Log("Pass report parameters-- Call Logs Report");
                
                // Used only by the cancel path.
                sqlQueryFormated = string.Format("{0}{1}", sqlStatement, prmFilter);

                report1.SetParameterValue("dbconn_string", Utility.GetConnectionString());
                // The select list and the filter are passed as separate parameters.
                report1.SetParameterValue("sqlQuery", sqlStatement);
                report1.SetParameterValue("prmWhereFilter", prmFilter);
                report1.SetParameterValue("prmFilter", prmReportSettingsDescr);
                report1.SetParameterValue("prmStringFromDate", prmStringDateFrom);
                report1.SetParameterValue("prmStringToDate", prmStringDateTo);
                report1.SetParameterValue("prmStartTimeCall", prmDateFrom);
                report1.SetParameterValue("prmEndTimeCall", prmDateTo);
                report1.SetParameterValue("culture", Utility.GetCultureInfo);
                report1.SetParameterValue("reportHeader", rptHeader);
                report1.SetParameterValue("reportFooter", rptFooter);

                // The template object Text10 is shown or hidden according to Show Page Numbers.
                FastReport.TextObject pageNo = report1.FindObject("Text10") as FastReport.TextObject;

                if (PageNumberCheckBox.Checked)
                {
                    pageNo.Visible = true;
                }
                else
                    pageNo.Visible = false;
				
                #region Report Logo
				//Report Logo
                Utility.Log("Set Report Logo -- Call Logs Report");
				// CustomLogoImage starts with the same built-in image as pictureBox11, so choosing
				// the custom option without loading a file still gives that image.
				if (!DefaultLogoRadioButton.Checked)
				{
					FastReport.PictureObject p = report1.FindObject("mainLogo") as FastReport.PictureObject;
					p.Image = CustomLogoImage.Image;
				}
				else
				{
					FastReport.PictureObject p = report1.FindObject("mainLogo") as FastReport.PictureObject;
					p.Image = pictureBox11.Image;
				}
				#endregion

                // Sets FastReport's global UI style, which applies to later FastReport windows
                // such as the preview.
                FastReport.Utils.UIStyle uiStyle = FastReport.Utils.UIStyle.Office2007Blue;
                FastReport.Utils.Config.UIStyle = uiStyle;
			}
			catch (Exception exep)
			{
				MessageBox.Show(string.Format("{0} \r\n {1}", exep.Message, exep.StackTrace));
                Utility.Log("Error viewing report -- Call Logs Report" + exep.ToString());
            }
		}

        /// <summary>
        /// Replaces the hints beside the date pickers with the local format from Utility, opens the
        /// filter tab, and fills the header and footer boxes from the texts saved by
        /// setReportParameters.
        /// </summary>
        private void CrystalFilter_Load(object sender, System.EventArgs e)
        {
            Utility.Log("Start Report-- Call Logs Report");
            /*Set Labels based on local conditions*/
            string strTimeFormat = string.Format("{0}{1}{2}", "(", Utility.getLocalTimeFormat(),")");
            label2.Text = strTimeFormat;
            label5.Text = strTimeFormat;

            tabControl1.SelectedIndex = 0;
            //Report Header/Footer
            Utility.GetHeaderFooter("CallLogsReport", "Call Logs", ReportHeaderTextBox, ReportFooterTextBox);
        }

		/// <summary>
		/// Keeps the source box enabled only while Number is checked, disabling it again when
		/// another source option is chosen.
		/// </summary>
		private void SourceNumberButton_CheckedChanged(object sender, System.EventArgs e)
		{
			SourceNumberTextBox.Enabled = SourceNumberButton.Checked;
			if (SourceNumberTextBox.Enabled == true) SourceNumberTextBox.Focus();
		}

		/// <summary>
		/// Same rule for the destination number box and Match Number.
		/// </summary>
		private void DestinationNumberButton_CheckedChanged(object sender, System.EventArgs e)
		{
			DestinationNumberTextBox.Enabled = DestinationNumberButton.Checked;
			if (DestinationNumberTextBox.Enabled == true) DestinationNumberTextBox.Focus();
		}

		private void DefaultLogoRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (DefaultLogoRadioButton.Checked == true)  CustomLogoImage.Visible = false;
		}

		/// <summary>
		/// The custom option is checked before the dialog opens, so cancelling the dialog still
		/// leaves it selected with the previous image.
		/// </summary>
		private void LoadLogoFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			//Set Custom Logo Button
			CustomLogoRadioButton.Checked = true;

			OpenFileDialog d = new OpenFileDialog();
			d.Title = "Select Logo";
			d.Multiselect = false;
			
			if (d.ShowDialog() == DialogResult.OK)
			{
				reportLogo = d.FileName;
				// The picture box loads the chosen file; printReport later copies its Image into
				// the report logo.
				CustomLogoImage.ImageLocation = d.FileName;
				CustomLogoImage.Visible = true;
			}
		}
		
		/// <summary>
		/// Works with SourceNumberButton_CheckedChanged: focusing the box checks the radio, whose
		/// handler keeps the box enabled and focused.
		/// </summary>
		private void SourceNumberTextBox_GotFocus(object sender, System.EventArgs e)
		{			
			SourceNumberButton.Checked = true;
		}

		private void DestinationNumberTextBox_GotFocus(object sender, System.EventArgs e)
		{			
			DestinationNumberButton.Checked = true;
		}

		/// <summary>
		/// CloseButton is also the CancelButton, so pressing Escape reaches this handler too.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Utility.Log("User Closed Report -- Call Logs Report");
			this.Close();
		}

        private void startsWithRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // numberStartWithTextBox starts enabled and has no GotFocus handler, so typing into it
            // does not select the starts-with option.
            numberStartWithTextBox.Enabled = this.startsWithRadioButton.Checked;
            if (numberStartWithTextBox.Enabled == true)
                numberStartWithTextBox.Focus();
        }
	}
}
