/*
 * Runs a dialog where the user picks a date-time range, an optional queue and one of five report
 * options, some with a minute threshold, then fills a FastReport template with a PostgreSQL query
 * and shows it. OnLoad restores the header and footer text from an ini file and lists queue names
 * from the database. View Report then calls ValidateData, setReportParameters and printReport in
 * that order. ValidateData sets the shared reportType field, setReportParameters fills the date
 * fields, the queue DN and the header text, and printReport calls SQLFilter, which reads all of
 * these to build the query handed to the template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Text.RegularExpressions;
using Npgsql;
using System.IO;

namespace MelnoVio
{
    public partial class SpecialReports : Form
    {
        /// <summary>
        /// The settings file is the reports' one in the product's data folder (Bin\BRIVOLIAReports.ini),
        /// so all users on the machine share one header and footer.
        /// </summary>
        private string filePath = Utility.IniReportFilePath;
        /// <summary>
        /// Built by setReportParameters: the user's header, a line break, then a title for the
        /// chosen report type; passed to the template as reportHeader.
        /// </summary>
        private string rptHeader = String.Empty;
        private string rptFooter = String.Empty;
        /// <summary>
        /// Set by setReportParameters from the page-number check box and passed to the template as
        /// the PageNumberHeader parameter.
        /// </summary>
        private bool PageNumberHeader = true;
        private string reportLogo = String.Empty;
        /// <summary>
        /// Never reassigned in this class, so the DateTimeHeader template parameter is always true.
        /// </summary>
        private bool DateTimeHeader = true;

        /// <summary>
        /// Start of the reporting window: the From date plus the From time of day; read by
        /// SQLFilter and passed to the template as prmStartTimeCall.
        /// </summary>
        public DateTime prmDateFrom;
        /// <summary>
        /// End of the window, built the same way from the To pickers and passed as prmEndTimeCall.
        /// </summary>
        public DateTime prmDateTo;

        public string prmStringDateFrom;
        public string prmStringDateTo;
        

        /// <summary>
        /// Matches only strings of one or more digits, so ValidateData never hands a sign, space or
        /// letter to Convert.ToInt32; with MaxLength 2 on the boxes a match has at most two digits.
        /// </summary>
        public static Regex NumericRegExp = new Regex(@"^\d+$");


        /// <summary>
        /// DN value of the selected queue, looked up by setReportParameters; empty when no single
        /// queue is chosen or the lookup finds nothing. SQLFilter quotes it into the query.
        /// </summary>
        string _queueDN = "";

        /// <summary>
        /// Created once per form and loaded again from a template file on every View Report click.
        /// </summary>
        FastReport.Report specialReport = new FastReport.Report();

        /// <summary>
        /// Set by ValidateData and read by setReportParameters, printReport and SQLFilter; it keeps
        /// its previous value when validation stops early.
        /// </summary>
        ReportType reportType = ReportType.IndividualLostCalls;

        /// <summary>
        /// Built by SQLFilter and handed to the template as sqlQuery; being static, it is one value
        /// shared by every instance of this form.
        /// </summary>
        static string sqlStatement = String.Empty;

        public SpecialReports()
        {
            // After designer setup every picker holds the current moment, so moving only Date From
            // back a day makes the default range run from this time yesterday to this time today.
            InitializeComponent();

            // Initializes Date From
            dateFromDatePicker.Value = DateTime.Now.AddDays(-1);

        }

        protected override void OnLoad(EventArgs e)
        {

            // Restores the saved header and footer, then fills the queue list before base.OnLoad
            // raises the Load event.
            Utility.Log("Load report settings from ini file -- Special Queues Report");

            // If ini file exists, gets settings for report
            if (File.Exists(filePath))
            {
                // The SpecialReports section and keys read here are the same ones
                // setReportParameters writes back on every View Report.
                ReportHeaderTextBox.Text = IniFile.GetKeyValue("SpecialReports", "ReportHeader", filePath);
                ReportFooterTextBox.Text = IniFile.GetKeyValue("SpecialReports", "ReportFooter", filePath);
            }
            else
            {
                // Same defaults the designer gives these boxes.
                ReportHeaderTextBox.Text = "Special Reports";
                ReportFooterTextBox.Text = "BRIVOLIA Ltd.";
            }

            // FillQueueRow leaves the list empty on any database failure; with no queues View
            // Report is disabled, so no report can be requested.
            FillQueueRow();
            if (QueueNameTextBox.Items.Count > 0)
                QueueNameTextBox.SelectedIndex = 0;
            else
                ViewReportButton.Enabled = false;

            base.OnLoad(e);
        }

        /// <summary>
        /// Disables the button for the whole run so a second click cannot start another report; the
        /// finally block re-enables it even when an exception escapes. Parameters are set and the
        /// report shown only after ValidateData passes.
        /// </summary>
        private void ViewReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                ViewReportButton.Enabled = false;

                if (ValidateData())
                {
                    //set the mouse cursor to "wait"
                    this.Cursor = Cursors.AppStarting;

                    // Set the dataset parameters to the values selected in the form.
                    setReportParameters();

                    // Print the report.
                    printReport();

                    //set the mouse cursor back to "default"
                    this.Cursor = Cursors.Arrow;
                }
            }
            finally
            {
                ViewReportButton.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true if the data in the controls is validated.
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Checks run in order and stop at the first failure, which shows a message and focuses
            // the failing control. The date range comes first; then red captions from an earlier
            // attempt are reset and the checked radio button decides reportType. A threshold box
            // must be non-empty, all digits and at most 59: 7 passes, 60 and 5a fail.
            Utility.Log("Start Report Validation -- Special Queues Report");

            //date validation
            if (dateFromDatePicker.Value.Date > dateToDatePicker.Value.Date)
            {
                MessageBox.Show("Please enter correct dates. Date From value must be less than Date To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dateFromDatePicker.Focus();
                return false;
            }
            else if (dateFromDatePicker.Value.Date == dateToDatePicker.Value.Date)
            {
                // On the same calendar day the times decide; equal times pass because only a To
                // time earlier than From is rejected.
                if (TimeToTimePicker.Value < TimeFromTimePicker.Value)
                {
                    MessageBox.Show("Please enter correct time. Time From value must be less than Time To value.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TimeFromTimePicker.Focus();
                    return false;
                }
            }

            // reset controls
            ClearError(answUnderTextBox, answCallsUnderRadioButton);
            ClearError(answOverTextBox, answCallsOverRadioButton);
            ClearError(totalUnderTextBox, totalLostUnderRadioButton);
            ClearError(totalOverTextBox, totalOverCallsRadioButton);

            // Set here so a threshold type from an earlier run does not linger when the lost-calls
            // option is chosen.
            if (individualLostCallsRadioButton.Checked)
                reportType = ReportType.IndividualLostCalls;

            // setValues

            #region Answ Under
            if (answCallsUnderRadioButton.Checked) {
                // The empty and regex tests come first and the || short-circuits, so
                // Convert.ToInt32 only ever sees a digit string.
                if (answUnderTextBox.Text == String.Empty || !NumericRegExp.IsMatch(answUnderTextBox.Text) || Convert.ToInt32(answUnderTextBox.Text) > 59)
                {
                    SetValidateErr(answUnderTextBox, answCallsUnderRadioButton);
                    return false;
                }
                else
                {
                    // SQLFilter maps this to QueueDataAnsw with the flag 'u'.
                    reportType = ReportType.AnswUnder;
                    ClearError(answUnderTextBox, answCallsUnderRadioButton);
                }
            }
            #endregion

            #region Answ Over
            if (answCallsOverRadioButton.Checked)
            {
                if (answOverTextBox.Text == String.Empty || !NumericRegExp.IsMatch(answOverTextBox.Text) || Convert.ToInt32(answOverTextBox.Text) > 59)
                {
                    SetValidateErr(answOverTextBox, answCallsOverRadioButton);
                    return false;
                }
                else
                {
                    // SQLFilter maps this to QueueDataAnsw with the flag 'o'.
                    reportType = ReportType.AnswOver;
                    ClearError(answOverTextBox, answCallsOverRadioButton);
                }

            }
            #endregion

            #region Total Under
            if (totalLostUnderRadioButton.Checked)
            {
                if (totalUnderTextBox.Text == String.Empty || !NumericRegExp.IsMatch(totalUnderTextBox.Text) || Convert.ToInt32(totalUnderTextBox.Text) > 59)
                {
                    SetValidateErr(totalUnderTextBox, totalLostUnderRadioButton);
                    return false;
                }
                else
                {
                    // SQLFilter maps this to QueueDataTotLost with the flag 'u'.
                    reportType = ReportType.TotalAnswUnder;
                    ClearError(totalUnderTextBox, totalLostUnderRadioButton);
                }
            }
            #endregion

            #region Total Over
            if (totalOverCallsRadioButton.Checked)
            {
                if (totalOverTextBox.Text == String.Empty || !NumericRegExp.IsMatch(totalOverTextBox.Text) || Convert.ToInt32(totalOverTextBox.Text) > 59)
                {
                    SetValidateErr(totalOverTextBox, totalOverCallsRadioButton);
                    return false;
                }
                else
                {
                    // SQLFilter maps this to QueueDataTotLost with the flag 'o'.
                    reportType = ReportType.TotalAnswOver;
                    ClearError(totalOverTextBox, totalOverCallsRadioButton);
                }
            }
            #endregion

            Utility.Log("Report Validation OK -- Special Queues Report");
            
            return true;
        }

        /// <summary>
        /// Colours the option red and focuses its box before the message, so the user lands back on
        /// the field that failed.
        /// </summary>
        private void SetValidateErr(TextBox txtBox, RadioButton radioBtn)
        {
            SetError(txtBox, radioBtn);
            MessageBox.Show("The maximum value the filter accepts is 59 minutes." + "\r\n" + "Please verify that the value you have entered is not empty and is in right format.", "Report Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void setReportParameters()
        {
          
            // Must run after ValidateData, which sets the reportType used for the title. Each
            // picker's date is combined with the matching time picker's time of day; a From date
            // at midnight plus a From time of 08:30 gives 08:30 on that day.
            Utility.Log("Set Report Parameters -- Special Queues Reports");
           
            string queueName = String.Empty;
            prmDateFrom = dateFromDatePicker.Value.Date + TimeFromTimePicker.Value.TimeOfDay;
            prmDateTo = dateToDatePicker.Value.Date + TimeToTimePicker.Value.TimeOfDay;

            // These strings use the current culture's default DateTime format and are shown in the
            // report; SQLFilter writes the timestamp literals in the invariant culture.
            prmStringDateFrom = prmDateFrom.ToString();
            prmStringDateTo = prmDateTo.ToString();

            Utility.Log("Set Report Queue names-- Special Queues Reports");

            // A DN is looked up only when the Queue Name option is checked and a name is selected;
            // otherwise it is cleared so an earlier lookup does not carry over. GetQueuesFromDB
            // already returns an empty string on its own errors.
            if (QueueNameButton.Checked && QueueNameTextBox.Text != String.Empty)
            {
                queueName = QueueNameTextBox.Text;
                try
                {
                    _queueDN = GetQueuesFromDB(queueName); 
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception while getting Queue DN " + "\r\n" + ex.ToString());
                }                                
            }
            else
            {
                _queueDN = "";
            }

            // The title's second line names the report type and, for threshold options, repeats
            // the minutes text as typed, so 7 is shown as 7 while the query uses 07.
            Utility.Log("Set Report Parameters Header and Footer-- Special Queues Reports");

            // set report title
            if (reportType == ReportType.IndividualLostCalls)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + "Individual Lost Calls";
            else if (reportType == ReportType.AnswUnder)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + String.Format("Answered calls where wait time was under {0} minutes", answUnderTextBox.Text.ToString());
            else if (reportType == ReportType.AnswOver)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + String.Format("Answered calls where wait time was over {0} minutes", answOverTextBox.Text.ToString());
            else if (reportType == ReportType.TotalAnswUnder)
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + String.Format("Lost calls where wait time was under {0} minutes", totalUnderTextBox.Text.ToString());
            else
                rptHeader = ReportHeaderTextBox.Text + "\r\n" + String.Format("Lost calls where wait time was over {0} minutes", totalOverTextBox.Text.ToString());

            rptFooter = ReportFooterTextBox.Text;

            // Only the typed header, without the type line, is saved, so the next OnLoad shows
            // exactly what the user entered.
            Utility.Log("Set Report Parameters to ini file-- Special Queues Reports");

            // Writes the new settings to ini
            IniFile.WriteValue("SpecialReports", "ReportHeader", ReportHeaderTextBox.Text, filePath);
            IniFile.WriteValue("SpecialReports", "ReportFooter", rptFooter, filePath);

            // Sets report settings
            PageNumberHeader = !PageNumberCheckBox.Checked;
        }

        private void printReport()
        {
            // Builds the query, loads the template for the report type from the Bin folder under
            // the installation path, sets its parameters, page-number visibility and logo, and
            // shows it. Any exception, such as a missing template file or object, is logged and
            // shown in a message box instead of reaching the button handler.
            try
            {
                string installationPath = Utility.GetInstallationPath();
                string reportPath = String.Empty;
                string reportName = String.Empty;

                // Reads the date, queue and threshold values that ValidateData and
                // setReportParameters have just set, so it must run after them.
                SQLFilter();

                if (!string.IsNullOrEmpty(installationPath))
                {
                    // The two answered-call options share one template and the two lost-call total
                    // options share another; the 'u' or 'o' flag in the query tells each pair
                    // apart.
                    if (reportType == ReportType.IndividualLostCalls)
                        reportName = "individualLostCalls.frx";
                    else if (reportType == ReportType.AnswUnder)
                        reportName = "individualAnswUnder.frx";
                    else if (reportType == ReportType.AnswOver)
                        reportName = "individualAnswUnder.frx";
                    else if (reportType == ReportType.TotalAnswUnder)
                        reportName = "individualTotalAnswUnder.frx";
                    else if (reportType == ReportType.TotalAnswOver)
                        reportName = "individualTotalAnswUnder.frx";

                    reportPath = Path.Combine(Path.Combine(installationPath, "Bin"), reportName);
                    specialReport.Load(reportPath);
                }

                #region Click Report to Start
                
                string connection = string.Empty;

                string passwordPsql = Utility.getDBPassword();

                // The connection string goes to the template as a parameter; when no password is
                // returned it stays empty.
                if (passwordPsql != string.Empty)
                {
                    connection = "HOST=localhost;USER ID=logsreader;PASSWORD=";
                    connection += passwordPsql;
                    connection += ";PORT=" + Utility.GetDBPortUsed() + ";DATABASE=phonesystem";
                }
                     
                specialReport.SetParameterValue("dbconn_string", connection);
                specialReport.SetParameterValue("sqlQuery", sqlStatement);
                specialReport.SetParameterValue("prmStringFromDate", prmStringDateFrom);
                specialReport.SetParameterValue("prmStringToDate", prmStringDateTo);
                specialReport.SetParameterValue("prmStartTimeCall", prmDateFrom);
                specialReport.SetParameterValue("prmEndTimeCall", prmDateTo);
                specialReport.SetParameterValue("DateTimeHeader", DateTimeHeader);
                specialReport.SetParameterValue("PageNumberHeader", PageNumberHeader);
                specialReport.SetParameterValue("reportHeader", rptHeader);
                specialReport.SetParameterValue("reportFooter", rptFooter);
                
                // The looked-up DN is sent only while the Queue Name option is checked; otherwise
                // an empty queue name is sent.
                if (QueueNameButton.Checked)
                {
                    specialReport.SetParameterValue("prmQueueName", _queueDN);
                }
                else
                {
                    specialReport.SetParameterValue("prmQueueName", "");
                }
                
                // Text10 is found by name in the template; if it is absent, the as cast yields
                // null and the next access throws into the catch below.
                FastReport.TextObject pgnumText = specialReport.FindObject("Text10") as FastReport.TextObject;
                if (PageNumberCheckBox.Checked)
                {
                    pgnumText.Visible = true;
                }
                else
                    pgnumText.Visible = false;

                // The custom choice uses whatever CustomLogoImage holds; the designer preloads it
                // with the same resource as the default, so choosing custom without loading a file
                // still shows the default logo.
                Utility.Log("Set Report Logo -- Special Queues Report");

                // Set the logo
                if ((DefaultLogoRadioButton.Checked == false))
                {
                    FastReport.PictureObject reportLogoPicture = specialReport.FindObject("mainLogo") as FastReport.PictureObject;
                    reportLogoPicture.Image = CustomLogoImage.Image;
                }
                else
                {
                    // Default logo
                    FastReport.PictureObject reportLogoPicture = specialReport.FindObject("mainLogo") as FastReport.PictureObject;
                    reportLogoPicture.Image = pictureBox11.Image;
                }

                // Config.UIStyle is a static FastReport setting, so the style applies to every
                // report window shown afterwards in the process.
                FastReport.Utils.UIStyle vistaStyle = FastReport.Utils.UIStyle.Office2007Blue;
                FastReport.Utils.Config.UIStyle = vistaStyle;

                specialReport.Show();

                #endregion
            }

            catch (Exception rptFile)
            {
                Utility.Log("Report file failed-- Special Queues Report" + rptFile.ToString());
                MessageBox.Show(rptFile.StackTrace + rptFile.Message);
            }
        }

        private void SQLFilter()
        {
            // The DN has single quotes doubled so it stays inside its SQL literal, and the
            // timestamps use an invariant yyyy-MM-dd HH:mm:ss format so the text does not depend
            // on the user's culture.
            Utility.Log("Start creating SQL Filter -- Special Queues Reports");

            string queueDN = (_queueDN ?? String.Empty).Replace("'", "''");
            string sqlDateFrom = prmDateFrom.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            string sqlDateTo = prmDateTo.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            #region Reports

            if (reportType == ReportType.IndividualLostCalls)
            {
                sqlStatement = string.Format("SELECT * from QueueData('{0}', (timestamp '{1}'), (timestamp '{2}'))", queueDN, sqlDateFrom, sqlDateTo);
            }  
            else if (reportType == ReportType.AnswUnder)
            {
                // The minutes text is trimmed and padded to two digits to form an hh:mm:ss
                // interval: 7 becomes interval '00:07:00' and 45 becomes '00:45:00'. The last
                // argument is 'u' for under.
                sqlStatement = sqlStatement = String.Format("SELECT * from QueueDataAnsw('{0}', (timestamp '{1}'), (timestamp '{2}'), (interval '00:{3}:00'), '{4}')", queueDN, sqlDateFrom, sqlDateTo, answUnderTextBox.Text.Trim().PadLeft(2, '0'), 'u');
            }
            else if (reportType == ReportType.AnswOver)
            {
                // Same call with 'o' for over.
                sqlStatement = sqlStatement = String.Format("SELECT * from QueueDataAnsw('{0}', (timestamp '{1}'), (timestamp '{2}'), (interval '00:{3}:00'), '{4}')", queueDN, sqlDateFrom, sqlDateTo, answOverTextBox.Text.Trim().PadLeft(2, '0'), 'o');
            }
            else if (reportType == ReportType.TotalAnswUnder)
            {
                // Lost-call totals go to QueueDataTotLost with the same interval and flag layout.
                sqlStatement = sqlStatement = String.Format("SELECT * from QueueDataTotLost('{0}', (timestamp '{1}'), (timestamp '{2}'), (interval '00:{3}:00'), '{4}')", queueDN, sqlDateFrom, sqlDateTo, totalUnderTextBox.Text.Trim().PadLeft(2, '0'), 'u');
            }
            else if (reportType == ReportType.TotalAnswOver)
            {
                sqlStatement = sqlStatement = String.Format("SELECT * from QueueDataTotLost('{0}', (timestamp '{1}'), (timestamp '{2}'), (interval '00:{3}:00'), '{4}')", queueDN, sqlDateFrom, sqlDateTo, totalOverTextBox.Text.Trim().PadLeft(2, '0'), 'o');
            }
            
            #endregion
        }       

        private void FillQueueRow()
        {
            // Clears the combo box, then adds each queue name from the queue table joined to dn,
            // ordered by name. Any exception is swallowed and leaves the list empty, which OnLoad
            // treats as having no queues.
            try
            {
                #region Fill Queues Name
                QueueNameTextBox.Items.Clear();

                int index;
                //Main String to Display
                string MainString = String.Empty;
                string MainStringDN = String.Empty;

                string passwordPsql = Utility.getDBPassword();
                string connectionString = "Server=127.0.0.1;Port=" + Utility.GetDBPortUsed() + ";User Id=logsreader;";

                connectionString += "Password=" + passwordPsql;
                connectionString += ";Database=phonesystem;";

                using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
                {
                    conn.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand("SELECT queue.name, dn.value FROM  queue, dn WHERE queue.fkiddn = dn.iddn ORDER BY queue.name;", conn))
                    {
                        command.Prepare();
                        using (NpgsqlDataReader rdr = command.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                for (index = 0; index < rdr.FieldCount; index++)
                                {
                                    MainString = rdr.GetValue(0).ToString();
                                    MainStringDN = rdr.GetValue(1).ToString();
                                }

                                // Only the name is listed; GetQueuesFromDB fetches the DN again by
                                // name when a report is run.
                                QueueNameTextBox.Items.Add(MainString);
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception)
            {
            }
        } //End of function

        private string GetQueuesFromDB(string queueName)
        {
            // Looks up the DN for one queue name through a bound parameter, so the name is not
            // written into the SQL text. Returns the first column of the first row, or an empty
            // string when no row matches or any exception occurs.
            try
            {
                #region Fill Queues Name

                int index;
                //Main String to Display
                string MainString = String.Empty;
                string MainStringDN = String.Empty;

                string passwordPsql = Utility.getDBPassword();
                string connectionString = "Server=127.0.0.1;Port=" + Utility.GetDBPortUsed() + ";User Id=logsreader;";

                connectionString += "Password=" + passwordPsql;
                connectionString += ";Database=phonesystem;";

                using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
                {
                    conn.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand("SELECT dn.value FROM  queue, dn WHERE queue.fkiddn = dn.iddn AND queue.name = :value1", conn))
                    {
                        command.Parameters.Add(new NpgsqlParameter("value1", DbType.String));

                        // The parameter is declared before Prepare and given its value afterwards.
                        command.Prepare();

                        command.Parameters[0].Value = queueName;

                        using (NpgsqlDataReader rdr = command.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                for (index = 0; index < rdr.FieldCount; index++)
                                {
                                    MainString = rdr.GetValue(0).ToString();

                                }

                                return MainString;
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception)
            {
                return "";
            }
            return "";
        } //End of function

        #region Validate Helpers method

        /// <summary>
        /// Marks a failed field by turning its caption red and moving focus to the input.
        /// </summary>
        public static void SetError(Control box, Control caption)
        {
            caption.ForeColor = Color.Red;
            box.Focus();
        }

        /// <summary>
        /// Restores black only from red, so a caption with any other colour is left as it is.
        /// </summary>
        public static void ClearError(Control box, Control caption)
        {
            if (caption.ForeColor == Color.Red)
            {
                caption.ForeColor = Color.Black;
            }
        }

        #endregion

        private void CloseButton_Click(object sender, EventArgs e)
        {      
             // CloseButton is also the form's CancelButton, so pressing Escape runs this handler
             // too.
             Utility.Log("User Closed Report -- Special Queues Reports");
            
            Close();
        }

        private void LoadLogoFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Checks the custom option first, so it stays selected even if the dialog is
            // cancelled. On OK the picture box loads the file from its path and becomes visible
            // beside the link.
            CustomLogoRadioButton.Checked = true;
            OpenFileDialog myOF = new OpenFileDialog();
            myOF.Title = "Select Logo";
            myOF.Multiselect = false;
            if (myOF.ShowDialog() == DialogResult.OK)
            {
                reportLogo = myOF.FileName;
                CustomLogoImage.ImageLocation = myOF.FileName;
                CustomLogoImage.Visible = true;
            }
        }

        private void QueueNameButton_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the combo box enabled only while its option is checked and it has items;
            // checking it selects the first queue, so a name is present when the DN lookup runs.
            QueueNameTextBox.Enabled = QueueNameButton.Checked;
            if (QueueNameButton.Checked && QueueNameTextBox.Items.Count > 0)
                QueueNameTextBox.SelectedIndex = 0;
            else {
                if (QueueNameTextBox.Items.Count == 0)
                    QueueNameTextBox.Enabled = false;
            }
        }

        private void answCallsUnderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting the option moves focus to its box; leaving it clears the box, so only the
            // checked option's box keeps a value.
            if (answCallsUnderRadioButton.Checked)
                answUnderTextBox.Focus();
            else
                answUnderTextBox.Text = String.Empty;
        }

        private void answCallsOverRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (answCallsOverRadioButton.Checked)
                answOverTextBox.Focus();
            else
                answOverTextBox.Text = String.Empty;
        }

        private void totalLostUnderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (totalLostUnderRadioButton.Checked)
                totalUnderTextBox.Focus();
            else
                totalUnderTextBox.Text = String.Empty;
        }

        private void totalOverCallsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (totalOverCallsRadioButton.Checked)
                totalOverTextBox.Focus();
            else
                totalOverTextBox.Text = String.Empty;
        }

        private void answUnderTextBox_Click(object sender, EventArgs e)
        {
            // Focus returns true when the box took focus, and that result checks the matching
            // option; the group then unchecks the other options, whose handlers clear their boxes.
            answCallsUnderRadioButton.Checked = answUnderTextBox.Focus();
        }

        private void answOverTextBox_Click(object sender, EventArgs e)
        {
            answCallsOverRadioButton.Checked = answOverTextBox.Focus();
        }

        private void totalUnderTextBox_Click(object sender, EventArgs e)
        {
            totalLostUnderRadioButton.Checked = totalUnderTextBox.Focus();
        }

        private void totalOverTextBox_Click(object sender, EventArgs e)
        {
            totalOverCallsRadioButton.Checked = totalOverTextBox.Focus();
        }
    }
}
