/*
 * A Windows Forms dialog collects a period, a queue choice and a wait-time threshold in seconds,
 * then builds and shows a FastReport report of answered calls whose wait exceeded that threshold.
 * OnLoad fills the queue list and restores the saved header and footer. View Report runs
 * ValidateData, setReportParameters and printReport in that order, because printReport reads the
 * fields the parameter step fills. The report is prepared on a background thread while a modal
 * progress dialog blocks the form; the thread closes the dialog and opens the preview through
 * BeginInvoke. Cancel aborts the report, the thread and the SQL statement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MelnoVio.Properties;
using FastReport.Utils;
using Npgsql;
using Resources = MelnoVio.Properties.Resources;
using System.Text.RegularExpressions;


namespace MelnoVio.CallCenterReports
{
    /// <summary>
    /// The form's fields hold both the controls and the report values derived from them, which
    /// carry data from the button click to report preparation.
    /// </summary>
    public class TeamAnsw_WaitTime : Form
    {
        #region Controls
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        internal Label lblPrimaryContact;
        private GroupBox groupBox2;
        private Label label4;
        private DateTimePicker TimeToTimePicker;
        private Label toLabel;
        private DateTimePicker dateToDatePicker;
        private Label label6;
        private Label label3;
        private DateTimePicker TimeFromTimePicker;
        private Label fromLabel;
        private DateTimePicker dateFromDatePicker;
        private Label label1;
        internal Label label7;
        private GroupBox groupBox3;
        private ComboBox QueueNameTextBox;
        private RadioButton allQueueslButton;
        private RadioButton QueueNameButton;
        private TabPage tabPage2;
        private GroupBox groupBox8;
        internal Label label27;
        private GroupBox groupBox10;
        private PictureBox CustomLogoImage;
        private PictureBox pictureBox11;
        private LinkLabel LoadLogoFile;
        private RadioButton CustomLogoRadioButton;
        private Label label18;
        private RadioButton DefaultLogoRadioButton;
        internal Label label16;
        private GroupBox groupBox9;
        private TextBox ReportFooterTextBox;
        private Label label17;
        private TextBox ReportHeaderTextBox;
        private Label label22;
        internal Label label25;
        private GroupBox groupBox12;
        private CheckBox PageNumberCheckBox;
        private GroupBox chooseReportGroupBox;
        internal Label label8;
        private Label minutesLabel;
        private Panel panel1;
        private Button CloseButton;
        private Button ViewReportButton;
        private TextBox answOverTextBox;
        private Label answOverLabel;
        #endregion

        private IContainer components = null;

        // Report paramaters
        public DateTime prmDateFrom;

        /// <summary>
        /// End of the period: the date picker's day plus the time picker's time of day.
        /// </summary>
        public DateTime prmDateTo;

        /// <summary>
        /// Invariant yyyy-MM-dd HH:mm:ss text of prmDateFrom, placed inside the SQL timestamp
        /// literal.
        /// </summary>
        public string prmStringDateFrom;

        public string prmStringDateTo;

        /// <summary>
        /// Header text from the text box plus a second line naming the threshold; built in
        /// setReportParameters.
        /// </summary>
        private string rptHeader = String.Empty;

        private string rptFooter = String.Empty;

        /// <summary>
        /// Set to the negation of PageNumberCheckBox.Checked in setReportParameters and passed to
        /// the report as PageNumberHeader.
        /// </summary>
        private bool PageNumberHeader = true;

        private string reportLogo = String.Empty;

        private bool DateTimeHeader = true;

        /// <summary>
        /// Matches one or more digits and nothing else; checked before the threshold text reaches
        /// Convert.ToInt32.
        /// </summary>
        public static Regex NumericRegExp = new Regex(@"^\d+$");

        /// <summary>
        /// Progress window with thread to draw report
        /// </summary>
        private FastReport.Report specialReport;

        /// <summary>
        /// Modal dialog shown while the report is prepared; the worker closes it through
        /// BeginInvoke.
        /// </summary>
        private ProgressBar progress;

        /// <summary>
        /// DN of the selected queue, or empty for all queues; it becomes the first argument of the
        /// SQL function.
        /// </summary>
        private string _queueDN = "";

        /// <summary>
        /// Static, so every instance of the form shares the last built query; the cancel handler
        /// passes it to StopFctProcess.
        /// </summary>
        private static string sqlStatement = string.Empty;

        /// <summary>
        /// Queue caption shown in the report, such as "Queue: All Queues".
        /// </summary>
        private string prmforQueue = String.Empty;

        /// <summary>
        /// Worker thread that runs Report.Prepare; the cancel handler aborts it if it is still
        /// alive.
        /// </summary>
        private Thread showReportThread;

        public TeamAnsw_WaitTime()
        {
            InitializeComponent();
            // The start date defaults to one day before now, so the initial period covers the last
            // day.
            dateFromDatePicker.Value = DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// Dispose all handles and memory consumption
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the Report Filters and Report Settings tabs and the button panel. The threshold
        /// box is limited to 5 characters and defaults to 60. The queue combo is a drop-down list
        /// that starts disabled. Layout is suspended while children are added and resumed at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TeamAnsw_WaitTime));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            groupBox1 = new GroupBox();
            chooseReportGroupBox = new GroupBox();
            answOverLabel = new Label();
            answOverTextBox = new TextBox();
            minutesLabel = new Label();
            label8 = new Label();
            lblPrimaryContact = new Label();
            groupBox2 = new GroupBox();
            label4 = new Label();
            TimeToTimePicker = new DateTimePicker();
            toLabel = new Label();
            dateToDatePicker = new DateTimePicker();
            label6 = new Label();
            label3 = new Label();
            TimeFromTimePicker = new DateTimePicker();
            fromLabel = new Label();
            dateFromDatePicker = new DateTimePicker();
            label1 = new Label();
            label7 = new Label();
            groupBox3 = new GroupBox();
            QueueNameTextBox = new ComboBox();
            allQueueslButton = new RadioButton();
            QueueNameButton = new RadioButton();
            tabPage2 = new TabPage();
            groupBox8 = new GroupBox();
            label27 = new Label();
            groupBox10 = new GroupBox();
            CustomLogoImage = new PictureBox();
            pictureBox11 = new PictureBox();
            LoadLogoFile = new LinkLabel();
            CustomLogoRadioButton = new RadioButton();
            label18 = new Label();
            DefaultLogoRadioButton = new RadioButton();
            label16 = new Label();
            groupBox9 = new GroupBox();
            ReportFooterTextBox = new TextBox();
            label17 = new Label();
            ReportHeaderTextBox = new TextBox();
            label22 = new Label();
            label25 = new Label();
            groupBox12 = new GroupBox();
            PageNumberCheckBox = new CheckBox();
            panel1 = new Panel();
            CloseButton = new Button();
            ViewReportButton = new Button();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox1.SuspendLayout();
            chooseReportGroupBox.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox10.SuspendLayout();
            ((ISupportInitialize)CustomLogoImage).BeginInit();
            ((ISupportInitialize)pictureBox11).BeginInit();
            groupBox9.SuspendLayout();
            groupBox12.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new Point(12, 12);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(478, 437);
            tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = Color.White;
            tabPage1.Controls.Add(groupBox1);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(470, 411);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Report Filters";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chooseReportGroupBox);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(lblPrimaryContact);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Location = new Point(12, 15);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(447, 386);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Report Filter:";
            // 
            // chooseReportGroupBox
            // 
            chooseReportGroupBox.Controls.Add(answOverLabel);
            chooseReportGroupBox.Controls.Add(answOverTextBox);
            chooseReportGroupBox.Controls.Add(minutesLabel);
            chooseReportGroupBox.Location = new Point(14, 219);
            chooseReportGroupBox.Name = "chooseReportGroupBox";
            chooseReportGroupBox.Size = new Size(419, 51);
            chooseReportGroupBox.TabIndex = 8;
            chooseReportGroupBox.TabStop = false;
            // 
            // answOverLabel
            // 
            answOverLabel.AutoSize = true;
            answOverLabel.Location = new Point(21, 20);
            answOverLabel.Name = "answOverLabel";
            answOverLabel.Size = new Size(247, 13);
            answOverLabel.TabIndex = 14;
            answOverLabel.Text = "Individual answered calls where wait time was over";
            // 
            // answOverTextBox
            // 
            answOverTextBox.Location = new Point(274, 17);
            answOverTextBox.MaxLength = 5;
            answOverTextBox.Name = "answOverTextBox";
            answOverTextBox.Size = new Size(34, 20);
            answOverTextBox.TabIndex = 13;
            answOverTextBox.Text = "60";
            // 
            // minutesLabel
            // 
            minutesLabel.AutoSize = true;
            minutesLabel.Location = new Point(314, 20);
            minutesLabel.Name = "minutesLabel";
            minutesLabel.Size = new Size(47, 13);
            minutesLabel.TabIndex = 8;
            minutesLabel.Text = "seconds";
            // 
            // label8
            // 
            label8.BackColor = Color.FromArgb(197, 220, 250);
            label8.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.ForeColor = Color.Black;
            label8.Location = new Point(14, 198);
            label8.Name = "label8";
            label8.Size = new Size(419, 19);
            label8.TabIndex = 115;
            label8.Text = "Filter";
            // 
            // lblPrimaryContact
            // 
            lblPrimaryContact.BackColor = Color.FromArgb(197, 220, 250);
            lblPrimaryContact.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPrimaryContact.ForeColor = Color.Black;
            lblPrimaryContact.Location = new Point(14, 21);
            lblPrimaryContact.Name = "lblPrimaryContact";
            lblPrimaryContact.Size = new Size(419, 19);
            lblPrimaryContact.TabIndex = 65;
            lblPrimaryContact.Text = "Period";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(TimeToTimePicker);
            groupBox2.Controls.Add(toLabel);
            groupBox2.Controls.Add(dateToDatePicker);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(TimeFromTimePicker);
            groupBox2.Controls.Add(fromLabel);
            groupBox2.Controls.Add(dateFromDatePicker);
            groupBox2.Controls.Add(label1);
            groupBox2.Location = new Point(14, 42);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(419, 71);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(349, 44);
            label4.Name = "label4";
            label4.Size = new Size(44, 13);
            label4.TabIndex = 85;
            label4.Text = "(hh:mm)";
            // 
            // TimeToTimePicker
            // 
            TimeToTimePicker.Format = DateTimePickerFormat.Time;
            TimeToTimePicker.Location = new Point(248, 40);
            TimeToTimePicker.Name = "TimeToTimePicker";
            TimeToTimePicker.ShowUpDown = true;
            TimeToTimePicker.Size = new Size(95, 20);
            TimeToTimePicker.TabIndex = 3;
            // 
            // toLabel
            // 
            toLabel.AutoSize = true;
            toLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toLabel.Location = new Point(162, 44);
            toLabel.Name = "toLabel";
            toLabel.Size = new Size(58, 13);
            toLabel.TabIndex = 83;
            toLabel.Text = "(M/d/yyyy)";
            // 
            // dateToDatePicker
            // 
            dateToDatePicker.Format = DateTimePickerFormat.Custom;
            dateToDatePicker.Location = new Point(61, 40);
            dateToDatePicker.Name = "dateToDatePicker";
            dateToDatePicker.Size = new Size(95, 20);
            dateToDatePicker.TabIndex = 2;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(18, 42);
            label6.Name = "label6";
            label6.Size = new Size(26, 13);
            label6.TabIndex = 81;
            label6.Text = "To:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(349, 18);
            label3.Name = "label3";
            label3.Size = new Size(44, 13);
            label3.TabIndex = 80;
            label3.Text = "(hh:mm)";
            // 
            // TimeFromTimePicker
            // 
            TimeFromTimePicker.Format = DateTimePickerFormat.Time;
            TimeFromTimePicker.Location = new Point(248, 14);
            TimeFromTimePicker.Name = "TimeFromTimePicker";
            TimeFromTimePicker.ShowUpDown = true;
            TimeFromTimePicker.Size = new Size(95, 20);
            TimeFromTimePicker.TabIndex = 1;
            // 
            // fromLabel
            // 
            fromLabel.AutoSize = true;
            fromLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fromLabel.Location = new Point(162, 18);
            fromLabel.Name = "fromLabel";
            fromLabel.Size = new Size(58, 13);
            fromLabel.TabIndex = 78;
            fromLabel.Text = "(M/d/yyyy)";
            // 
            // dateFromDatePicker
            // 
            dateFromDatePicker.Format = DateTimePickerFormat.Short;
            dateFromDatePicker.Location = new Point(61, 14);
            dateFromDatePicker.Name = "dateFromDatePicker";
            dateFromDatePicker.Size = new Size(95, 20);
            dateFromDatePicker.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(18, 16);
            label1.Name = "label1";
            label1.Size = new Size(38, 13);
            label1.TabIndex = 76;
            label1.Text = "From:";
            // 
            // label7
            // 
            label7.BackColor = Color.FromArgb(197, 220, 250);
            label7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.ForeColor = Color.Black;
            label7.Location = new Point(15, 125);
            label7.Name = "label7";
            label7.Size = new Size(418, 19);
            label7.TabIndex = 76;
            label7.Text = "Queue";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(QueueNameTextBox);
            groupBox3.Controls.Add(allQueueslButton);
            groupBox3.Controls.Add(QueueNameButton);
            groupBox3.Location = new Point(14, 146);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(419, 39);
            groupBox3.TabIndex = 4;
            groupBox3.TabStop = false;
            // 
            // QueueNameTextBox
            // 
            QueueNameTextBox.DropDownStyle = ComboBoxStyle.DropDownList;
            QueueNameTextBox.Enabled = false;
            QueueNameTextBox.FormattingEnabled = true;
            QueueNameTextBox.Location = new Point(222, 12);
            QueueNameTextBox.Name = "QueueNameTextBox";
            QueueNameTextBox.Size = new Size(168, 21);
            QueueNameTextBox.TabIndex = 7;
            // 
            // allQueueslButton
            // 
            allQueueslButton.AutoSize = true;
            allQueueslButton.Checked = true;
            allQueueslButton.Location = new Point(21, 14);
            allQueueslButton.Name = "allQueueslButton";
            allQueueslButton.Size = new Size(76, 17);
            allQueueslButton.TabIndex = 5;
            allQueueslButton.TabStop = true;
            allQueueslButton.Text = "All Queues";
            allQueueslButton.UseVisualStyleBackColor = true;
            // 
            // QueueNameButton
            // 
            QueueNameButton.AutoSize = true;
            QueueNameButton.Location = new Point(116, 15);
            QueueNameButton.Name = "QueueNameButton";
            QueueNameButton.Size = new Size(88, 17);
            QueueNameButton.TabIndex = 6;
            QueueNameButton.Text = "Queue Name";
            QueueNameButton.UseVisualStyleBackColor = true;
            QueueNameButton.CheckedChanged += new EventHandler(QueueNameButton_CheckedChanged);
            // 
            // tabPage2
            // 
            tabPage2.BackColor = Color.White;
            tabPage2.Controls.Add(groupBox8);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(470, 411);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Report Settings";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(label27);
            groupBox8.Controls.Add(groupBox10);
            groupBox8.Controls.Add(label16);
            groupBox8.Controls.Add(groupBox9);
            groupBox8.Controls.Add(label25);
            groupBox8.Controls.Add(groupBox12);
            groupBox8.Location = new Point(12, 15);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(447, 330);
            groupBox8.TabIndex = 1;
            groupBox8.TabStop = false;
            groupBox8.Text = "Custom Report Settings:";
            // 
            // label27
            // 
            label27.BackColor = Color.FromArgb(197, 220, 250);
            label27.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label27.ForeColor = Color.Black;
            label27.Location = new Point(14, 209);
            label27.Name = "label27";
            label27.Size = new Size(419, 19);
            label27.TabIndex = 119;
            label27.Text = "Report Logo";
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(CustomLogoImage);
            groupBox10.Controls.Add(pictureBox11);
            groupBox10.Controls.Add(LoadLogoFile);
            groupBox10.Controls.Add(CustomLogoRadioButton);
            groupBox10.Controls.Add(label18);
            groupBox10.Controls.Add(DefaultLogoRadioButton);
            groupBox10.Location = new Point(14, 230);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size(419, 74);
            groupBox10.TabIndex = 120;
            groupBox10.TabStop = false;
            // 
            // CustomLogoImage
            // 
            CustomLogoImage.Image = Resources._brivolia_logo;
            CustomLogoImage.Location = new Point(317, 40);
            CustomLogoImage.Name = "CustomLogoImage";
            CustomLogoImage.Size = new Size(36, 22);
            CustomLogoImage.SizeMode = PictureBoxSizeMode.StretchImage;
            CustomLogoImage.TabIndex = 83;
            CustomLogoImage.TabStop = false;
            CustomLogoImage.Visible = false;
            // 
            // pictureBox11
            // 
            pictureBox11.Image = Resources._brivolia_logo;
            pictureBox11.Location = new Point(214, 16);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new Size(36, 22);
            pictureBox11.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox11.TabIndex = 82;
            pictureBox11.TabStop = false;
            // 
            // LoadLogoFile
            // 
            LoadLogoFile.AutoSize = true;
            LoadLogoFile.Location = new Point(212, 46);
            LoadLogoFile.Name = "LoadLogoFile";
            LoadLogoFile.Size = new Size(100, 13);
            LoadLogoFile.TabIndex = 81;
            LoadLogoFile.TabStop = true;
            LoadLogoFile.Text = "Load custom logo...";
            LoadLogoFile.LinkClicked += new LinkLabelLinkClickedEventHandler(LoadLogoFile_LinkClicked);
            // 
            // CustomLogoRadioButton
            // 
            CustomLogoRadioButton.AutoSize = true;
            CustomLogoRadioButton.Location = new Point(94, 44);
            CustomLogoRadioButton.Name = "CustomLogoRadioButton";
            CustomLogoRadioButton.Size = new Size(105, 17);
            CustomLogoRadioButton.TabIndex = 80;
            CustomLogoRadioButton.Text = "Use Custom logo";
            CustomLogoRadioButton.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label18.Location = new Point(13, 16);
            label18.Name = "label18";
            label18.Size = new Size(61, 13);
            label18.TabIndex = 79;
            label18.Text = "Use Logo";
            label18.TextAlign = ContentAlignment.TopRight;
            // 
            // DefaultLogoRadioButton
            // 
            DefaultLogoRadioButton.AutoSize = true;
            DefaultLogoRadioButton.Checked = true;
            DefaultLogoRadioButton.Location = new Point(94, 16);
            DefaultLogoRadioButton.Name = "DefaultLogoRadioButton";
            DefaultLogoRadioButton.Size = new Size(109, 17);
            DefaultLogoRadioButton.TabIndex = 4;
            DefaultLogoRadioButton.TabStop = true;
            DefaultLogoRadioButton.Text = "BRIVOLIA Default Logo";
            DefaultLogoRadioButton.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            label16.BackColor = Color.FromArgb(197, 220, 250);
            label16.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label16.ForeColor = Color.Black;
            label16.Location = new Point(14, 21);
            label16.Name = "label16";
            label16.Size = new Size(419, 19);
            label16.TabIndex = 65;
            label16.Text = "Report Header && Footer";
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(ReportFooterTextBox);
            groupBox9.Controls.Add(label17);
            groupBox9.Controls.Add(ReportHeaderTextBox);
            groupBox9.Controls.Add(label22);
            groupBox9.Location = new Point(14, 42);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size(419, 71);
            groupBox9.TabIndex = 113;
            groupBox9.TabStop = false;
            // 
            // ReportFooterTextBox
            // 
            ReportFooterTextBox.Location = new Point(78, 40);
            ReportFooterTextBox.Name = "ReportFooterTextBox";
            ReportFooterTextBox.Size = new Size(307, 20);
            ReportFooterTextBox.TabIndex = 79;
            ReportFooterTextBox.Text = "BRIVOLIA Ltd.";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label17.Location = new Point(27, 43);
            label17.Name = "label17";
            label17.Size = new Size(47, 13);
            label17.TabIndex = 78;
            label17.Text = "Footer:";
            label17.TextAlign = ContentAlignment.TopRight;
            // 
            // ReportHeaderTextBox
            // 
            ReportHeaderTextBox.Location = new Point(78, 14);
            ReportHeaderTextBox.Name = "ReportHeaderTextBox";
            ReportHeaderTextBox.Size = new Size(307, 20);
            ReportHeaderTextBox.TabIndex = 77;
            ReportHeaderTextBox.Text = "Special Reports";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label22.Location = new Point(22, 17);
            label22.Name = "label22";
            label22.Size = new Size(52, 13);
            label22.TabIndex = 76;
            label22.Text = "Header:";
            label22.TextAlign = ContentAlignment.TopRight;
            // 
            // label25
            // 
            label25.BackColor = Color.FromArgb(197, 220, 250);
            label25.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label25.ForeColor = Color.Black;
            label25.Location = new Point(14, 125);
            label25.Name = "label25";
            label25.Size = new Size(419, 19);
            label25.TabIndex = 88;
            label25.Text = "Extra Settings:";
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(PageNumberCheckBox);
            groupBox12.Location = new Point(14, 145);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new Size(419, 53);
            groupBox12.TabIndex = 116;
            groupBox12.TabStop = false;
            // 
            // PageNumberCheckBox
            // 
            PageNumberCheckBox.AutoSize = true;
            PageNumberCheckBox.Checked = true;
            PageNumberCheckBox.CheckState = CheckState.Checked;
            PageNumberCheckBox.Location = new Point(16, 22);
            PageNumberCheckBox.Name = "PageNumberCheckBox";
            PageNumberCheckBox.Size = new Size(126, 17);
            PageNumberCheckBox.TabIndex = 1;
            PageNumberCheckBox.Text = "Show Page Numbers";
            PageNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(CloseButton);
            panel1.Controls.Add(ViewReportButton);
            panel1.Location = new Point(15, 457);
            panel1.Name = "panel1";
            panel1.Size = new Size(478, 32);
            panel1.TabIndex = 19;
            // 
            // CloseButton
            // 
            CloseButton.DialogResult = DialogResult.Cancel;
            CloseButton.Location = new Point(375, 6);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(100, 23);
            CloseButton.TabIndex = 21;
            CloseButton.Text = "&Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += new EventHandler(CloseButton_Click);
            // 
            // ViewReportButton
            // 
            ViewReportButton.Location = new Point(267, 6);
            ViewReportButton.Name = "ViewReportButton";
            ViewReportButton.Size = new Size(100, 23);
            ViewReportButton.TabIndex = 20;
            ViewReportButton.Text = "&View Report";
            ViewReportButton.UseVisualStyleBackColor = true;
            ViewReportButton.Click += new EventHandler(ViewReportButton_Click);
            // 
            // TeamAnsw_WaitTime
            // 
            Icon = (Icon)resources.GetObject("$this.Icon");
            AcceptButton = ViewReportButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            CancelButton = CloseButton;
            ClientSize = new Size(496, 495);
            Controls.Add(panel1);
            Controls.Add(tabControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TeamAnsw_WaitTime";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Answered Calls - Waiting Time CCE";
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            chooseReportGroupBox.ResumeLayout(false);
            chooseReportGroupBox.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tabPage2.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            ((ISupportInitialize)CustomLogoImage).EndInit();
            ((ISupportInitialize)pictureBox11).EndInit();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Fill controls in report form
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Every load opens on the filter tab and resets the threshold to 60 seconds.
            tabControl1.SelectedIndex = 0;
            answOverTextBox.Text = "60";

            // The hint next to each date picker shows the local format wrapped in parentheses.
            string timeFormat = string.Format(@"{0}{1}{2}", @"(",
                       Utility.getLocalTimeFormat(), @")");
            fromLabel.Text = timeFormat;
            toLabel.Text = timeFormat;
         
            Utility.Log("Load report settings from ini file -- Answered Calls - Wait Time Queues Report");
            // Header and footer are restored under "TeamAnswWaitCCE", the same name
            // setReportParameters writes back, so edits persist between runs.
            Utility.GetHeaderFooter("TeamAnswWaitCCE", "Answered Calls - Waiting Time", ReportHeaderTextBox, ReportFooterTextBox);
            Utility.FillComboWithDnFromDB(QueueNameTextBox);

            // With no queues, View Report is disabled; otherwise the first queue is preselected so
            // an enabled combo never has empty text.
            if (QueueNameTextBox.Items.Count != 0)
                QueueNameTextBox.SelectedIndex = 0;
            else ViewReportButton.Enabled = false;

            base.OnLoad(e);
        }
        #region Buttons
        /// <summary>
        /// Collect data, check its validity and fill report table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled until ShowDialog returns, so a second click cannot
                // start a second report; finally re-enables it even when validation fails.
                ViewReportButton.Enabled = false;
                if (ValidateData())
                {
                    Cursor = Cursors.AppStarting;
                    // setReportParameters must run before printReport, which reads _queueDN, the
                    // date strings, rptHeader and prmforQueue.
                    setReportParameters();
                    printReport();

                    showReportThread = new Thread(backgroundWorker_DoWork);
                    showReportThread.IsBackground = true;
                    showReportThread.Start();

                    // The worker's close calls are marshalled onto this UI thread with
                    // BeginInvoke, so they wait until ShowDialog pumps messages, by which time
                    // progress is assigned.
                    progress = new ProgressBar();
                    progress.CancelPressed += new MethodInvoker(progress_CancelPressed);
                    progress.ShowDialog();
                    Cursor = Cursors.Arrow;
                }
            }
            finally
            {
                ViewReportButton.Enabled = true;
            }
        }

        /// <summary>
        /// Cancel stops the report, the worker thread and the database statement in turn; any
        /// exception is swallowed so cancelling never raises an error.
        /// </summary>
        private void progress_CancelPressed()
        {
            try
            {
                specialReport.Abort();
                if ((showReportThread != null) && (showReportThread.IsAlive)) showReportThread.Abort();
                Utility.StopFctProcess(sqlStatement);
            }
            catch { }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!(e.Result as FastReport.Report).Aborted)
            {
                progress.Close();
                BeginInvoke(new MethodInvoker(ShowReport));
            }
        }

        /// <summary>
        /// Opens the preview of the already prepared report; it is called through BeginInvoke
        /// because the preview must open on the UI thread.
        /// </summary>
        private void ShowReport()
        {
            specialReport.ShowPrepared();
        }

        /// <summary>
        /// Runs on showReportThread. Prepare executes the report's query, and every UI change is
        /// marshalled back with BeginInvoke.
        /// </summary>
        private void backgroundWorker_DoWork()
        {
            try
            {

                FastReport.EnvironmentSettings environmentSettings = new FastReport.EnvironmentSettings();

                // Turns off FastReport's own progress window during Prepare, because this form
                // shows its own; it is set back to true afterwards.
                environmentSettings.ReportSettings.ShowProgress = false;

                try
                {
                    // A failed Prepare is logged and reported to the user. The progress dialog is
                    // closed so the form is not left blocked, and the preview does not open.
                    specialReport.Prepare();
                }
                catch (Exception ex)
                {
                    Utility.Log(ex.ToString());
                    // A ThreadAbortException comes from the cancel handler, so no error box is
                    // shown for a cancelled run.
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

                // ShowReport is queued as a further message, so it runs after the progress
                // dialog's close has been processed, not inside the same callback.
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    progress.Close();
                    BeginInvoke(new MethodInvoker(ShowReport));
                }));

                environmentSettings.ReportSettings.ShowProgress = true;
            }
            catch (NpgsqlException e)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("An Error occurred while accessing the data. {0}", e.Message));
            }
        }

        /// <summary>
        /// Check data validity
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {

            // The checks run in order; the first failure shows a warning, focuses the offending
            // control and returns false.
            Utility.Log("Start Report Validation -- Answered Calls - Wait Time Queues Report");
            // Dates are compared by day only. For example, from 10:00 one day to 09:00 the next
            // day passes, because the times are compared only when both days are equal.
            if (dateFromDatePicker.Value.Date > dateToDatePicker.Value.Date)
            {
                MessageBox.Show("Please enter correct dates. Date From value must be less than Date To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dateFromDatePicker.Focus();
                return false;
            }
            if (dateFromDatePicker.Value.Date == dateToDatePicker.Value.Date)
            {
                // Equal times pass, because only a strictly earlier end time is rejected.
                if (TimeToTimePicker.Value < TimeFromTimePicker.Value)
                {
                    MessageBox.Show("Please enter correct time. Time From value must be less than Time To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TimeFromTimePicker.Focus();
                    return false;
                }
            }

            // Resets a caption left red by an earlier failed run before the threshold is checked
            // again.
            ClearError(answOverTextBox, minutesLabel);
            // The threshold must be non-empty digits and at most 86400 seconds (24 hours). The
            // short-circuit || means Convert.ToInt32 only sees digit-only text, and MaxLength 5
            // caps it at 99999. For example, "90000" is rejected, "86400" passes and "1.5" fails
            // the regex.
            if ((answOverTextBox.Text == string.Empty) || (!NumericRegExp.IsMatch(answOverTextBox.Text)) || (System.Convert.ToInt32(answOverTextBox.Text) > 86400))
            {
                SetValidateErr(answOverTextBox, minutesLabel);
                return false;
            }
            ClearError(answOverTextBox, minutesLabel);


            Utility.Log("Report Validation OK -- Answered Calls - Wait Time Queues Report");
            return true;
        }

        /// <summary>
        /// Set usual error for control
        /// </summary>
        /// <param name="txtBox"></param>
        /// <param name="minutesLbl"></param>
        private void SetValidateErr(TextBox txtBox, Label minutesLbl)
        {

            // Shows the warning, then colours the caption red and focuses the text box.
            MessageBox.Show("The maximum value the filter accepts is 24 hours.\r\nPlease verify that the value you have entered is not empty and is in right format.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SetError(txtBox, minutesLbl);
        }

        /// <summary>
        /// Collects report parameters from labels and saves them in ini file
        /// </summary>
        private void setReportParameters()
        {
            Utility.Log("Set Report Parameters -- Answered Calls - Wait Time Queues Reports");
            // Date and Time filters, as set in combo boxes
            prmDateFrom = dateFromDatePicker.Value.Date + TimeFromTimePicker.Value.TimeOfDay;
            prmDateTo = dateToDatePicker.Value.Date + TimeToTimePicker.Value.TimeOfDay;
            // Invariant culture keeps the SQL timestamp text independent of the user's locale.
            prmStringDateFrom = prmDateFrom.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            prmStringDateTo = prmDateTo.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            //Queue Names fiters, as set in combo box
            String queueNames = String.Empty;

            //Retrieves queue names and picks DN of the selected queue
            Utility.Log("Set Report Queue names-- Answered Calls - Wait Time Queues Reports");
            // Only the first space-separated token of the combo text is looked up; for example,
            // "ab cd" looks up "ab". If the lookup throws, a message is shown and _queueDN and
            // prmforQueue keep their previous values.
            if (QueueNameButton.Checked && QueueNameTextBox.Text != String.Empty)
            {
                queueNames = QueueNameTextBox.Text;
                String[] uniqueQueueNames = queueNames.Split(' ');
               
                try
                {
                    _queueDN = Utility.RetrieveDnFromDB(uniqueQueueNames[0]);
                    prmforQueue = "Queue: " + _queueDN;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Exception while getting Queue DN \r\n" + e.ToString());
                }
            }
            else
            {
                _queueDN = "";
                prmforQueue = "Queue: All Queues";
            }

            //Get  Parameters for Header & Footer Display
            Utility.Log("Set Report Parameters Header and Footer-- Answered Calls - Wait Time Queues Reports");
            // Adds the threshold as a second header line only in the report header.
            rptHeader = ReportHeaderTextBox.Text + "\r\n" + String.Format("Calls with a waiting time of more than {0} Seconds", answOverTextBox.Text.ToString());
            rptFooter = ReportFooterTextBox.Text;

            //Save report settings to ini file
            Utility.Log("Set Report Parameters to ini file-- Answered Calls - Wait Time Queues Reports");
            // Saves the typed header without the threshold line, so the appended line is not
            // stored and doubled on the next run.
            Utility.SetHeaderFooter("TeamAnswWaitCCE", ReportHeaderTextBox.Text, rptFooter);

            //Show Page numbers
            PageNumberHeader = !PageNumberCheckBox.Checked;
        }

        /// <summary>
        /// Creates a new Report for each run and fills its parameters. Errors are logged and shown
        /// here, and are not passed on to the click handler.
        /// </summary>
        private void printReport()
        {
            try
            {
                specialReport = new FastReport.Report();
                string installPath = Utility.GetInstallationPath();

                // The threshold becomes a TimeSpan, whose default text fills the interval literal.
                // For example, 60 gives "00:01:00" and 86400 gives "1.00:00:00".
                TimeSpan answOverTS = TimeSpan.FromSeconds(System.Convert.ToInt32(answOverTextBox.Text));
               
                // Single quotes in the queue DN are doubled so the value stays inside its SQL
                // string literal. An empty DN is passed for all queues. The timestamps use the
                // culture-independent yyyy-MM-dd HH:mm:ss text.
                sqlStatement = string.Format("SELECT * from callcent_qteamwaitansw('{0}', (timestamp '{1}'), (timestamp '{2}'), (interval '{3}'))",
                  (_queueDN ?? string.Empty).Replace("'", "''"),
                    prmStringDateFrom,
                    prmStringDateTo,
                    answOverTS);

                //Load the report according to usage case when installPath is not null
                if (!string.IsNullOrEmpty(installPath))
                {
                    // The report layout is loaded only when an installation path is found.
                    specialReport.Load(Utility.GetReportFilePath("individualAnswUnder.frx", installPath));
                }

                // The report receives the connection string and query text and runs the query
                // itself during Prepare on the worker thread.
                specialReport.SetParameterValue("dbconn_string", Utility.GetConnectionString());
                specialReport.SetParameterValue("sqlQuery", sqlStatement);
                // Displayed dates use the configured culture, unlike the invariant text in the
                // SQL.
                specialReport.SetParameterValue("prmStringFromDate", prmDateFrom.ToString(new CultureInfo(Utility.GetCultureInfo)));
                specialReport.SetParameterValue("prmStringToDate", prmDateTo.ToString(new CultureInfo(Utility.GetCultureInfo)));
                specialReport.SetParameterValue("culture", Utility.GetCultureInfo);
                specialReport.SetParameterValue("DateTimeHeader", DateTimeHeader);
                specialReport.SetParameterValue("PageNumberHeader", PageNumberHeader);
                specialReport.SetParameterValue("prmforQueue", prmforQueue);
                specialReport.SetParameterValue("reportHeader", rptHeader);
                specialReport.SetParameterValue("reportFooter", rptFooter);

                // The queue name parameter is the looked-up DN when a single queue is chosen, and
                // empty for all queues.
                if (QueueNameButton.Checked)
                {
                    specialReport.SetParameterValue("prmQueueName", _queueDN);
                }
                else
                {
                    specialReport.SetParameterValue("prmQueueName", "");
                }

                //Show Page Number Footer
                FastReport.TextObject pageNumberObj = specialReport.FindObject("Text10") as FastReport.TextObject;
                // The page-number text object "Text10" is shown or hidden to match the check box.
                if (PageNumberCheckBox.Checked)
                {
                    pageNumberObj.Visible = true;
                }
                else pageNumberObj.Visible = false;

                //Set Report Logo
                Utility.Log("Set Report Logo -- Special Queues Report");
                // The custom option copies CustomLogoImage's image, which is the default resource
                // until a file is loaded; otherwise the default logo from pictureBox11 is used.
                if (!DefaultLogoRadioButton.Checked)
                {
                    FastReport.PictureObject mainLogoImage = specialReport.FindObject("mainLogo") as FastReport.PictureObject;
                    mainLogoImage.Image = CustomLogoImage.Image;
                }
                else
                {
                    FastReport.PictureObject mainLogoImage = specialReport.FindObject("mainLogo") as FastReport.PictureObject;
                    mainLogoImage.Image = pictureBox11.Image;
                }

                // Sets FastReport's global UI style, which applies to the preview window.
                UIStyle uIStyle = UIStyle.Office2007Blue;
                Config.UIStyle = uIStyle;
            }
            catch (Exception ex)
            {
                Utility.Log("Report file failed-- Answered Calls - Wait Time Queues Report" + ex.ToString());
                MessageBox.Show(ex.StackTrace + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Set usual Error for control
        /// </summary>
        /// <param name="box"></param>
        /// <param name="caption"></param>
        public static void SetError(Control box, Control caption)
        {
            // Marks the caption red and moves focus to the invalid box.
            caption.ForeColor = Color.Red;
            box.Focus();
        }

        /// <summary>
        /// Clear error for control
        /// </summary>
        /// <param name="box"></param>
        /// <param name="caption"></param>
        public static void ClearError(Control box, Control caption)
        {
            // Only a red caption is reset to black; any other colour is left as it is.
            if (caption.ForeColor == Color.Red)
            {
                caption.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Close Report form in case of button close pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Utility.Log("User Closed Report -- Special Queues Reports");
            Close();

        }

        private void LoadLogoFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The custom option is selected as soon as the link is clicked, even if the dialog is
            // then cancelled.
            CustomLogoRadioButton.Checked = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select Logo";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                reportLogo = openFileDialog.FileName;
                // ImageLocation loads the file into the picture box, whose Image printReport later
                // copies into the report.
                CustomLogoImage.ImageLocation = openFileDialog.FileName;
                CustomLogoImage.Visible = true;
            }
        }


        private void QueueNameButton_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is enabled only while its radio button is checked and it has items, and it
            // jumps back to the first item each time the button is checked.
            QueueNameTextBox.Enabled = QueueNameButton.Checked;
            if (QueueNameButton.Checked && QueueNameTextBox.Items.Count != 0)
                QueueNameTextBox.SelectedIndex = 0;
            else if (QueueNameTextBox.Items.Count == 0)
                QueueNameTextBox.Enabled = false;
        }
    }
}
