/*
 * Shows a dialog that collects a day, month or year, a queue or all queues, and a chart
 * granularity (hourly, daily or monthly), plus header, footer, logo and page-number settings, then
 * builds and previews a chart report of answered and unanswered calls. A View Report click must
 * call SetReportParameters before PrintReport, because PrintReport and SQLFilter read the queue
 * number, period text, axis titles, header and footer that SetReportParameters leaves in fields.
 * PrintReport builds a fresh report and the query text. A background thread then runs Prepare
 * while a modal progress dialog blocks the UI thread. On success the UI thread closes the dialog
 * and opens the preview; cancelling stops the report, the thread and the running database query.
 */
namespace MelnoVio.CallCenterReports{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Threading;
	using Npgsql;
	using ProgressBar = MelnoVio.ProgressBar;

	/// <summary>
	/// Owns one report instance and one worker thread at a time; both are replaced on every View
	/// Report click.
	/// </summary>
	public class Chart_AnswUnanswCalls : System.Windows.Forms.Form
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
		private System.Windows.Forms.ComboBox bothChartTypeComboBox;
        private System.Windows.Forms.Label chartTypeLabel;
        /// <summary>
        /// The two DateTime bounds are assigned only in hourly mode; in the other modes they keep
        /// whatever an earlier run left.
        /// </summary>
        public DateTime prmDateFrom;
		public DateTime prmDateTo;
		public string prmStringDateFrom;
        public string prmStringDateTo;
        /// <summary>
        /// Period caption passed to the report as prmDateSpecial; rewritten on each run by
        /// SetReportParameters.
        /// </summary>
        public string prmDateSpecial = string.Empty;
		/// <summary>
		/// Created anew in PrintReport and shared by the worker thread, the cancel handler and
		/// ShowReport.
		/// </summary>
		private FastReport.Report queueCallsReport;
        private ProgressBar progress;
        private Thread showReportThread;
		
        public Chart_AnswUnanswCalls()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Static, so every instance of this form shares the last built query; the cancel handler
        /// passes it to StopFctProcess to find the query to stop.
        /// </summary>
        private static String sqlQuery = String.Empty;
        #region Overriden Methods
		
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the base class releases the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        protected override void OnLoad(EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
            // Must be set before SelectedIndex is assigned below, because that assignment can
            // raise SelectedIndexChanged, and FormatPeriodCombo copies this string into the label.
            localTimeString = String.Format("{0}{1}{2}", "(", Utility.getLocalTimeFormat(), ")");
            fromDescrLabel.Text = localTimeString;
            // Restores the saved header and footer under the same key that SetReportParameters
            // saves them to.
            Utility.GetHeaderFooter("AnswUnanswChartsForQueueCCE", "Answered and Unanswered Calls", ReportHeaderTextBox,
                                    ReportFooterTextBox);
            bothChartTypeComboBox.SelectedIndex = 0;
            Utility.FillComboWithDnFromDB(queueComboBox);
            // With no queues in the database the report cannot be run, so View Report is disabled.
            if (queueComboBox.Items.Count > 0)
                queueComboBox.SelectedIndex = 0;
            else
                viewReportButton.Enabled = false;

            base.OnLoad(e);
        }
        #endregion
		#region Event Methods
		/// <summary>
		/// The report is configured on the UI thread, and only Prepare runs on the worker thread.
		/// The progress dialog is created after the thread starts. This works because the worker's
		/// BeginInvoke calls are only handled once ShowDialog pumps messages, and by then progress
		/// is assigned.
		/// </summary>
		private void ViewReportButton_Click(object sender, System.EventArgs e)
		{
            try
            {
                viewReportButton.Enabled = false;
                Cursor = Cursors.AppStarting;
                SetReportParameters();
                PrintReport();

                showReportThread = new Thread(backgroundWorker_DoWork);
                showReportThread.IsBackground = true;
                showReportThread.Start();

                progress = new ProgressBar();
                progress.CancelPressed += progress_CancelPressed;
                // Blocks until the worker or the cancel path closes the dialog, so the button
                // stays disabled for the whole run.
                progress.ShowDialog();
                Cursor = Cursors.Arrow;
            }
            finally
            {
                // Re-enables the button even if an exception escapes the steps above.
                viewReportButton.Enabled = true;
            }
		}
        /// <summary>
        /// Raised by the progress dialog when the user cancels. It stops report preparation, ends
        /// the worker thread and asks the database to stop the query text held in sqlQuery. Any
        /// failure during these steps is discarded.
        /// </summary>
        private void progress_CancelPressed()
        {
            try
            {
                queueCallsReport.Abort();

                if (showReportThread != null && showReportThread.IsAlive)
                {
                    showReportThread.Abort();
                }
                Utility.StopFctProcess(sqlQuery);
            }
            catch
            {
            }
        }
         //When completed the Thread of the task the results are displayed
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Opens the preview only when the report in e.Result was not aborted by a cancel.
            if (!(e.Result as FastReport.Report).Aborted)
            {
                progress.Close();
                BeginInvoke(new MethodInvoker(ShowReport));
            }
        }
        /// <summary>
        /// Shows the report that Prepare already built; it runs on the UI thread because the
        /// preview is a window.
        /// </summary>
        private void ShowReport()
        {
            queueCallsReport.ShowPrepared();
        }
        //The Thread that prepares the report
        private void backgroundWorker_DoWork()
        {
            try
            {
                FastReport.EnvironmentSettings settings = new FastReport.EnvironmentSettings();
                settings.ReportSettings.ShowProgress = false;
                try
                {
                    // A failed Prepare is logged and reported to the user. The dialog is closed and
                    // the preview does not open.
                    queueCallsReport.Prepare();
                }
                catch (Exception ex)
                {
                    Utility.Log(ex.ToString());
                    // A ThreadAbortException comes from the cancel handler, so no error box is
                    // shown for it; other errors close the progress dialog and show the message on
                    // the UI thread.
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
				
                // Closing the progress dialog ends ShowDialog in the click handler. The preview is
                // posted as a further message rather than called directly.
                MethodInvoker method = () =>
                {
                    progress.Close();
                    BeginInvoke(new MethodInvoker(ShowReport));
                };
                BeginInvoke(method);
                settings.ReportSettings.ShowProgress = true;
            }
            catch (NpgsqlException err)
            {
                MessageBox.Show("An Error occurred while accessing the data. " + err.Message);
            }
        }
        /// <summary>
        /// Turns the form's controls into the fields PrintReport and SQLFilter read: queue number,
        /// queue caption, period text, axis titles, header and footer. It also saves the header and
        /// footer.
        /// </summary>
        private void SetReportParameters()
        {
            Utility.Log("Set Report Parameters -- Call Center Edition");
            //1. Queue Name=
            Utility.Log("Set Report Queue names -- Call Center Edition");
            if (queueNameRadioButton.Checked && queueComboBox.Text != string.Empty)
            {
                string[] _parseName;
                string _queueName = queueComboBox.Text;
                // Only the first space-separated token of the entry is looked up; for example,
                // "2001 Sales" sends "2001" to RetrieveDnFromDB.
                _parseName = _queueName.Split(' ');

                try
                {
                    _queueDN = Utility.RetrieveDnFromDB(_parseName[0]);
                    prmforQueue = _queueDN;
                }

                catch (Exception ex)
                {
                    // After a failed lookup, _queueDN and prmforQueue keep their values from the
                    // previous run.
                    MessageBox.Show("Exception while getting the Queues from database.\r\n" + ex.ToString());
                }
            }

            else
            {
                // An empty queue number selects all queues; this branch is also taken when Queue
                // Name is checked but no entry is selected.
                _queueDN = "";
                prmforQueue = "All Queues";
            }

            if (bothChartTypeComboBox.SelectedIndex == 0)
            {
                xAxis = string.Empty;
                yAxis = string.Empty;
                // Hourly mode covers a single day: a picked day D gives a range from D 00:00:00 to
                // D 23:59:59, formatted with the culture from Utility.GetCultureInfo for the
                // caption.
                prmDateFrom = fromDatePicker.Value.Date;
                prmDateTo = fromDatePicker.Value.Date;
                prmDateTo = prmDateTo.AddHours(23);
                prmDateTo = prmDateTo.AddMinutes(59);
                prmDateTo = prmDateTo.AddSeconds(59);
                prmStringDateFrom = prmDateFrom.ToString();
                prmStringDateTo = prmDateTo.ToString();
                prmDateSpecial = "Period from " + prmDateFrom.ToString(new CultureInfo(Utility.GetCultureInfo)) +
                                 " to " + prmDateTo.ToString(new CultureInfo(Utility.GetCultureInfo));
            }
            else if (bothChartTypeComboBox.SelectedIndex == 1)
            {
                xAxis = "Calls";
                yAxis = "Day";
                prmStringDateFrom = fromDatePicker.Value.Date.ToString();
                monthFormat = fromDatePicker.Value.Month.ToString();
                yearFormat = fromDatePicker.Value.Year.ToString();

                // Maps the month number to an English name; for example, month 3 of year Y gives
                // "March Y" and the caption "For March Y".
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
                prmDateSpecial = "For " + prmStringDateTo;
            }
            else if (bothChartTypeComboBox.SelectedIndex == 2)
            {
                xAxis = "Calls";
                yAxis = "Month";
                prmStringDateFrom = fromDatePicker.Value.Date.ToString();
                yearFormat = fromDatePicker.Value.Year.ToString();
                // Monthly mode always spans the whole picked year, January to December.
                prmStringDateTo = "January " + yearFormat + " to December " + yearFormat;
                prmDateSpecial = "From " + prmStringDateTo;
            }

            Utility.Log("Set Report Parameters Header and Footer-- Call Center Edition");
            //9. Set Report Parameters 11=reportHeader
            if (bothChartTypeComboBox.SelectedIndex == 0)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + "Hour-by-Hour";
            else if (bothChartTypeComboBox.SelectedIndex == 1)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + "Day-by-Day";
            else
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + "Month-by-Month";

            //Set Report Parameters 12=reportFooter
            rptFooter = ReportFooterTextBox.Text;

            Utility.Log("Set Report Parameters to ini file-- Call Center Edition");
            Utility.SetHeaderFooter("AnswUnanswChartsForQueueCCE", ReportHeaderTextBox.Text, rptFooter);
        }
        /// <summary>
        /// Builds a new report for this run and fills its parameters. SQLFilter must run before the
        /// sqlQuery parameter is set. Errors are logged and shown, and the method then returns
        /// normally.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                queueCallsReport = new FastReport.Report();
                string reportPath = Utility.GetInstallationPath();
                SQLFilter();

                // With no installation path the layout file is not loaded, and the parameters are
                // set on an empty report.
                if (!String.IsNullOrEmpty(reportPath))
                    queueCallsReport.Load(Utility.GetReportFilePath("ChartAnswUnansw.frx", reportPath));

                queueCallsReport.SetParameterValue("dbconn_string", Utility.GetConnectionString());
                queueCallsReport.SetParameterValue("sqlQuery", sqlQuery);
                queueCallsReport.SetParameterValue("prmDateSpecial", prmDateSpecial);
                queueCallsReport.SetParameterValue("prmforQueue", prmforQueue);
                queueCallsReport.SetParameterValue("reportHeader", rptHeader);
                queueCallsReport.SetParameterValue("reportFooter", rptFooter);
                queueCallsReport.SetParameterValue("xAxis", xAxis);
                queueCallsReport.SetParameterValue("yAxis", yAxis);

                FastReport.MSChart.MSChartObject chartObject =
                    queueCallsReport.FindObject("MSChart1") as FastReport.MSChart.MSChartObject;
                if (chartObject != null)
                {
                    // In hourly mode the x-axis labels are rotated to vertical; in all modes an
                    // interval of 1 shows a label for every category.
                    if (bothChartTypeComboBox.SelectedIndex == 0)
                        chartObject.Chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
                    if (chartObject.Chart.ChartAreas.Count > 0)
                        chartObject.Chart.ChartAreas[0].AxisX.Interval = 1;
                }

                // "Text10" is the page-number text in the layout; the check box toggles its
                // visibility.
                FastReport.TextObject pageNumberText = queueCallsReport.FindObject("Text10") as FastReport.TextObject;
                if (PageNumberCheckBox.Checked)
                {
                    pageNumberText.Visible = true;
                }
                else
                {
                    pageNumberText.Visible = false;
                }

                Utility.Log("Set Report Logo -- Call Center Edition");
                // The custom picture box starts with the same resource image as the default one,
                // so choosing Custom without loading a file gives the same logo.
                if (!DefaultLogoRadioButton.Checked)
                {
                    (queueCallsReport.FindObject("mainLogo") as FastReport.PictureObject).Image = customLogoPictureBox.Image;
                }
                else
                {
                    (queueCallsReport.FindObject("mainLogo") as FastReport.PictureObject).Image =
                        sollavexDefaultLogoPictureBox.Image;
                }

                // Sets a process-wide style setting of the reporting library, not one tied to this
                // report.
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2007Blue;
            }
            catch (Exception ex)
            {
                Utility.Log("Report file failed -- Call Center Edition" + ex.ToString());
                MessageBox.Show(ex.StackTrace + ex.Message);
            }
        }
        /// <summary>
        /// Writes the text of one query, which calls CallCent_Chart_AnUansw with the queue number,
        /// the picked date and a grouping flag, into the static sqlQuery. Any index other than 0 or
        /// 1 produces the monthly flag.
        /// </summary>
        private void SQLFilter()
        {
            Utility.Log("Start creating SQL Filter -- Call Center Edition");
            string sqlSelectCom;
            // Null becomes empty, and single quotes are doubled so the value stays inside the SQL
            // string literal; for example, O'Q becomes O''Q.
            string queueDN = (_queueDN ?? string.Empty).Replace("'", "''");
            string dateFrom = fromDatePicker.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            if (bothChartTypeComboBox.SelectedIndex == 0)
            {
                // The third argument is the grouping flag: 'h' hourly, 'd' daily, 'm' monthly. The
                // date is written in ISO yyyy-MM-dd form with the invariant culture and is read by
                // the database as a date literal.
                sqlSelectCom = "SELECT * from CallCent_Chart_AnUansw('{0}',(date '{1}'), '{2}')";
                // For example, a queue number of 2001 in hourly mode yields SELECT * from
                // CallCent_Chart_AnUansw('2001',(date 'yyyy-MM-dd'), 'h') with the picked date
                // filled in.
                sqlQuery = String.Format(sqlSelectCom, queueDN, dateFrom, 'h');
            }
            else if (bothChartTypeComboBox.SelectedIndex == 1)
            {
                sqlSelectCom = "SELECT * from CallCent_Chart_AnUansw('{0}',(date '{1}'), '{2}')";
                sqlQuery = String.Format(sqlSelectCom, queueDN, dateFrom, 'd');
            }
            else
            {
                sqlSelectCom = "SELECT * from CallCent_Chart_AnUansw('{0}',(date '{1}'), '{2}')";
                sqlQuery = String.Format(sqlSelectCom, queueDN, dateFrom, 'm');
            }
        }
        private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();	
		}
        /// <summary>
        /// Checks the Custom radio button even if the file dialog is then cancelled. The chosen
        /// file is loaded through ImageLocation, and the filter accepts any file type.
        /// </summary>
        private void customLogoLinkClicked_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            customLogoRadioButton.Checked = true;
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Select Logo";
            openDialog.Multiselect = false;
            openDialog.Filter = @"All files (*.*)|*.*";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                customLogoPictureBox.ImageLocation = openDialog.FileName;
                customLogoPictureBox.Visible = true;
            }
        }
        /// <summary>
        /// Changes only how the date picker displays its value (full date, month and year, or
        /// year). SQLFilter still reads the picker's full date, so the day or month that is hidden
        /// still goes into the query.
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
        private void bothChartTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormatPeriodCombo(bothChartTypeComboBox);
        }
        /// <summary>
        /// Keeps the queue list enabled only while Queue Name is checked, and moves the selection
        /// back to the first entry; an empty list always stays disabled.
        /// </summary>
        private void queueNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            queueComboBox.Enabled = queueNameRadioButton.Checked;
            if (queueComboBox.Items.Count > 0 && queueNameRadioButton.Checked)
                queueComboBox.SelectedIndex = 0;
            else if (queueComboBox.Items.Count == 0)
                queueComboBox.Enabled = false;
        }
        #endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart_AnswUnanswCalls));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseReportGroupBox = new System.Windows.Forms.GroupBox();
            this.chartTypeLabel = new System.Windows.Forms.Label();
            this.bothChartTypeComboBox = new System.Windows.Forms.ComboBox();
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
            this.chooseReportGroupBox.Controls.Add(this.chartTypeLabel);
            this.chooseReportGroupBox.Controls.Add(this.bothChartTypeComboBox);
            this.chooseReportGroupBox.Location = new System.Drawing.Point(14, 190);
            this.chooseReportGroupBox.Name = "chooseReportGroupBox";
            this.chooseReportGroupBox.Size = new System.Drawing.Size(414, 44);
            this.chooseReportGroupBox.TabIndex = 12;
            this.chooseReportGroupBox.TabStop = false;
            // 
            // chartTypeLabel
            // 
            this.chartTypeLabel.AutoSize = true;
            this.chartTypeLabel.Location = new System.Drawing.Point(21, 17);
            this.chartTypeLabel.Name = "chartTypeLabel";
            this.chartTypeLabel.Size = new System.Drawing.Size(187, 13);
            this.chartTypeLabel.TabIndex = 20;
            this.chartTypeLabel.Text = "Chart for Answered/Unanswered Calls";
            // 
            // bothChartTypeComboBox
            // 
            this.bothChartTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bothChartTypeComboBox.FormattingEnabled = true;
            this.bothChartTypeComboBox.Items.AddRange(new object[] {
            "hour - by - hour",
            "day - by - day",
            "month - by - month"});
            this.bothChartTypeComboBox.Location = new System.Drawing.Point(232, 14);
            this.bothChartTypeComboBox.Name = "bothChartTypeComboBox";
            this.bothChartTypeComboBox.Size = new System.Drawing.Size(168, 21);
            this.bothChartTypeComboBox.TabIndex = 19;
            this.bothChartTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.bothChartTypeComboBox_SelectedIndexChanged);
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
            // Chart_AnswUnanswCalls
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
            this.Name = "Chart_AnswUnanswCalls";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Call Distribution of Answered and Unanswered Calls CCE";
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
		/// Stays null unless the designer adds components; Dispose checks for null before disposing
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Header text with the granularity line appended; passed to the report as reportHeader.
        /// </summary>
        private string rptHeader = string.Empty;
        private string rptFooter = string.Empty;
        /// <summary>
        /// An empty string means all queues in both the query and the caption logic.
        /// </summary>
        private string _queueDN = "";
        private string monthFormat = string.Empty;
        private string yearFormat = string.Empty;
        private string prmforQueue = string.Empty;
        private string xAxis = string.Empty;
        private string yAxis = string.Empty;
        /// <summary>
        /// Placeholder format shown until OnLoad replaces it with the machine's local date format
        /// in parentheses.
        /// </summary>
        private string localTimeString = "(M/d/yyyy)";
    }
}
