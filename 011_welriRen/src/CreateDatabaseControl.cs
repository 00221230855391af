/*
 * Runs a wizard page that, once focused, disables navigation and starts a background thread to set
 * up the configuration database and the services around it. That thread starts the database
 * service and then either creates the database and schema or applies an upgrade script. It then
 * imports prompt sets, writes IP, extension and VoIP settings or restores a backup, and starts the
 * remaining services. Each stage is reported to the UI thread through Invoke calls to SetProgress,
 * which relies on the two label arrays being index-aligned. On failure ShowMessage marks the
 * running step as failed; on success ThreadFinished re-enables Next and Back.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Web;
using SOLLAVEX.Configuration;

namespace _welriRen
{
    public partial class CreateDatabaseControl : WizardControl
    {
        /// <summary>
        /// These signatures are used with Control.Invoke so that the worker thread runs SetProgress
        /// and ShowMessage on the UI thread that owns the labels.
        /// </summary>
        private delegate void ProgressDelegate(int progress);
        private delegate void MessageDelegate(string msg);

        MainForm Main;
        Thread CreateDatabaseThread;
        /// <summary>
        /// Both arrays are index-aligned, so index i refers to the same step in each. SetProgress
        /// and ShowFailedMessage depend on that alignment and on both arrays holding six entries.
        /// </summary>
        Label[] progresslabels;
        Label[] statuslabels;
        /// <summary>
        /// Built in SetFocus before the worker thread starts, and passed to the DBCreator schema
        /// and update calls.
        /// </summary>
        DBCreatorParams scriptParams;

        public CreateDatabaseControl(Control parent, MainForm mainform)
        {
            InitializeComponent();

            Parent = parent;
            Main = mainform;
            Dock = DockStyle.Fill;

            // The order of these arrays fixes the step numbers 0 to 5 that CreateDatabase passes
            // to SetProgress, whatever order the designer adds the labels in.
            progresslabels = new Label[] { label0, label1, label2, label3, label4, label5 };
            statuslabels = new Label[] { lblStatus0, lblStatus1, lblStatus2, lblStatus3, lblStatus4, lblStatus5 };
        }
    
        /// <summary>
        /// Next and Back are disabled before the worker starts. Among the methods shown, only
        /// ThreadFinished enables them again, so they stay disabled after a failure.
        /// </summary>
        public override void SetFocus()
        {
            Main.EnableNextBack(false);

            // On an upgrade the text of step 1 is replaced, because CreateDatabase then applies an
            // update script instead of creating a new database.
            if (Program.PreviousVersion != null)
            {
                label1.Text = LangDict.GetTranslation("createdb.label.progress6");
            }

            scriptParams = new DBCreatorParams(Main);

            CreateDatabaseThread = new Thread(new ThreadStart(this.CreateDatabase));
            // Marking the thread as background means it does not keep the process alive if the
            // wizard exits while it is still running.
            CreateDatabaseThread.IsBackground = true;
            CreateDatabaseThread.Start();
        }

        /// <summary>
        /// Runs the backup executable from the installation's Bin folder with the arguments hidden
        /// restore and the quoted restore path, blocking until it exits. If the installation path
        /// is empty it does nothing; if the executable is missing it only logs. For example, an
        /// installation path of C:\App gives C:\App\Bin\ followed by the executable name.
        /// </summary>
        public void RestoreBackup()
        {
            string restorefilepath;
            string installationpath = Program.GetInstallationPath();

            if (installationpath != string.Empty)
            {
                restorefilepath = System.IO.Path.Combine(installationpath, "Bin");
                restorefilepath = System.IO.Path.Combine(restorefilepath, "BRIVOLIABackup.exe");

                if (System.IO.File.Exists(restorefilepath))
                {
                    // The restore path is wrapped in quotes so that a path containing spaces
                    // reaches the tool as one argument.
                    string restorecmd = "hidden restore \"" + Program.restoreFilePath + "\"";
                    Process process = Process.Start(restorefilepath, restorecmd);
                    // Waiting here keeps the restore ahead of the later steps that read the
                    // configuration back, such as the extension digit lookup.
                    process.WaitForExit();
                }
                else
                {
                    Utility.Log("Backup and Restore not found.");
                }
            }
        }

        /// <summary>
        /// Body of the worker thread. Any exception that escapes a step jumps to the outer catch,
        /// which shows the error and returns before ThreadFinished, so the page stays in its failed
        /// state.
        /// </summary>
        private void CreateDatabase()
        {
            try
            {
                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 0 });
                Utility.StartService(ServiceNames.DBSrv);
                // A fixed three-second pause runs between starting the database service and
                // reporting step 1, before any database work begins.
                Thread.Sleep(3000);
                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 1 });

                // Only previous versions starting with "5." or "6." run an update script. Any
                // other non-null version matches neither branch, so no schema work is done, and
                // the flow still continues to step 2.
                if (Program.PreviousVersion != null)
                {
                    if (Program.PreviousVersion.StartsWith("5."))
                    {
                        DBCreator.ApplyUpdate5To9(scriptParams);
                    }
                    else if (Program.PreviousVersion.StartsWith("6."))
                    {
                        DBCreator.ApplyUpdate6To9(scriptParams);
                    }
                }
                else
                {
                    DBCreator.CreateDatabase();
                    //Schema should be created before import prompt set and Config Service startup!
                    //Load database with table creation script
                    DBCreator.CreateSchema(scriptParams);
                }
                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 2 });
                //Prompt Set information must be imported before Config Service startup as it is checked there.
                PromptSetImporter.ImportPromptSetFromXml();
                // Both password changes run after the prompt set import and before step 3 starts
                // the configuration service.
                DBCreator.AlterDBPassword();
                DBCreator.AlterLogsReaderPassword();
                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 3 });

                //Start Config Service and write extension information
                Utility.StartService(ServiceNames.ConfigSrv);

                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 4 });
                // Set Extensions
                try
                {
                     //getting the phone system and check
                    DBCreator.getExtensionromObjectModel();
                    // The root phone system object is handed to SaveParameter. Each IP is saved
                    // only when it is not the empty string.
                    PhoneSystem ps = PhoneSystem.Root;
                    if (Main.PublicIp != string.Empty)
                    {
                        // save the public ip
                        DBCreator.SaveParameter(Main.PublicIp,
                        DBCreator.ParameterDefinitions.PublicPbxIp, ps);
                    }
                   
                    if (Main.LocalIP != string.Empty)
                    {
                        // save the default local address
                        DBCreator.SaveParameter(Main.LocalIP,
                        DBCreator.ParameterDefinitions.DefLocalPbxIp, ps);
                    }

                    // An existing configuration is restored from backup, and restore errors are
                    // logged and swallowed so setup goes on. A new configuration instead creates
                    // extensions, then optionally a VoIP provider and its rule, and then updates
                    // the multitenant ports.
                    if (Program.WizardNewConfig == false)
                    {
                        // if this is not a new configuration, restore the configuration from the backup
                        try
                        {
                            // use the backup to restore the configuration
                            RestoreBackup();
                        }
                        catch (Exception restoreEx)
                        {
                            Utility.Log("DBCreator.CreateExtensions exception: " + restoreEx.Message);
                        }
                    }
                    else
                    {
                        DBCreator.CreateExtensions(Main.Extensions);

                        if (!Program.VoIPSkip)
                        {
                            DBCreator.CreateVoIPProvider(
                                Main.VoIPProviderName,
                                Main.VoIPHostname,
                                Main.VoIPPortNumber,
                                Main.VoIPOutboundIP,
                                Main.VoIPOutboundPort,
                                Main.VoIPExternalNumber,
                                Main.VoIPAutID,
                                Main.VoIPAuthPassword,
                                Main.VoIPMaxSimCalls,
                                Main.Extensions,
                                Main.ExtensionDigits);

                            // The call rule is reached only when the provider itself was not
                            // skipped, so a rule is never created without a provider.
                            if (!Program.VoIPCallRuleSkip)
                            {
                                DBCreator.CreateVoIPProviderRule(
                                    Main.VoIPProviderName,
                                    Main.VoIPHostname,
                                    Main.VoIPPortNumber,
                                    Main.VoIPOutboundIP,
                                    Main.VoIPOutboundPort,
                                    Main.VoIPExternalNumber,
                                    Main.VoIPAutID,
                                    Main.VoIPAuthPassword,
                                    Main.VoIPMaxSimCalls,
                                    Main.Extensions,
                                    Main.ExtensionDigits,
                                    Main.VoIPRuleName,
                                    Main.VoIPRulePrefix,
                                    Main.VoIPCallExtensions,
                                    Main.VoIPCallLength);
                            }
                        }

                        UpdateMTPorts();
                    }
                }
                catch(Exception createExteEx)
                {
                    Utility.Log("DBCreator.CreateExtensions exception: " + createExteEx.Message);
                    // Rethrowing sends any error from this block, other than a swallowed restore
                    // error, to the outer catch, which fails the whole page.
                    throw;
                }

                Utility.WriteAdminSettings(Main.AdminUsername, Main.AdminPassword);

                // For a restored or upgraded configuration, the digit count is read back from the
                // object model, and a result of 0 leaves the IVR value unwritten. A new
                // configuration uses the digit count chosen in the wizard.
                if(Program.WizardNewConfig == false)
                {
                    // Add extension by extension length for new installation, 
                    //  restore or upgrading a version
                    int digits = DBCreator.getExtensionromObjectModel();
                    if(digits != 0) 
                    {
                        Utility.WriteExtensionValueToIVR(digits);
                    }
                }
                else
                {
                    Utility.WriteExtensionValueToIVR(Main.ExtensionDigits);
                }

                // IVR and some other configurations could be initiated after first run
                // altough they are configured by wizard because wizard might not finish 
                // in some cases, we should reset first run checker after that we should 
                // make sure that at least one http request sent to the server after 
                // wizard finishes, otherwise IVR etc conficuration will not be inited.
                Utility.ResetFirstRun();

                this.Invoke(new ProgressDelegate(this.SetProgress), new object[] { 5 });

                // Start Services

                string serviceErrors = string.Empty;

                // An undetected web server type only records a message; the following service
                // starts still run.
                switch (Program.GetWebServerType())
                {
                    case WebServer.Other:
                        serviceErrors = StartServiceProtected(serviceErrors, GenericUtilsNet.GlobalFcts.GetAbyssName());
                        break;
                    case WebServer.IIS:
                        serviceErrors = StartServiceProtected(serviceErrors, "w3svc");
                        break;
                    default:
                        serviceErrors = "Type of Web Server could not be detected.";
                        break;
                }

                // Each call returns either the message it was given or a new exception message
                // that replaces it. So only the most recent non-Win32 failure survives; for
                // example, a detection message is overwritten if the fax service later fails.
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.PhoneSystemSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.FaxSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.TunnelSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.IvrSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.ParkOrbit);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.ConferenceSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.MediaSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.CallHistSrv);
                serviceErrors = StartServiceProtected(serviceErrors, ServiceNames.QueueMgrSrv);

                // Service errors are shown from the worker thread, and the method then falls
                // through to ThreadFinished, so they do not mark the page as failed.
                if (!String.IsNullOrEmpty(serviceErrors))
                {
                    MessageBox.Show(serviceErrors,
                        "BRIVOLIA Phone System",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (System.Exception ex)
            {
                // The error is marshalled to the UI thread, where the last visible status label is
                // turned into a failed marker.
                this.Invoke(new MessageDelegate(this.ShowMessage), new object[] { ex.Message });
                Utility.Log("Start Service Exception(from CreateDatabase()): " + ex.Message);
                return;
            }
            // Reached only when no exception escaped, and marshalled so that the label and
            // progress bar changes run on the UI thread.
            this.Invoke(new EventHandler(this.ThreadFinished), new object[] { this, new EventArgs() });
        }

        /// <summary>
        /// Returns msg unchanged when the start succeeds or throws a Win32Exception, which is only
        /// logged. Any other exception replaces msg with its own message; for example, msg "A" and
        /// a failure "B" return "B".
        /// </summary>
        private string StartServiceProtected(string msg, string servicename)
        {
            string msgreturn;

            try
            {
                Utility.StartService(servicename);
            }
            catch (Win32Exception ex)
            {
                Utility.Log("Start Service Win32Exception: " + ex.Message + " - " + ex.ErrorCode + " - " + ex.NativeErrorCode);
            }
            catch (System.Exception ex)
            {
                Utility.Log("Start Service Exception: " + ex.Message);
                msgreturn = ex.Message;
                return msgreturn;
            }

            return msg;
        }

        /// <summary>
        /// Every call clears bold from all step labels and then bolds the current step, showing its
        /// status as in progress and marking the previous step done. For example, progress 3 bolds
        /// label3, sets lblStatus3 to in progress and lblStatus2 to done. Progress 6 bolds nothing
        /// and only marks step 5 done.
        /// </summary>
        private void SetProgress(int progress)
        {
            foreach(Label label in progresslabels) 
            {
                label.Font = new Font(label.Font.FontFamily, label.Font.Size, FontStyle.Regular);
            }

            if(progress >= 0 && progress < progresslabels.Length) 
            {
                Label progresslabel = progresslabels[progress];
                progresslabel.Font = new Font(progresslabel.Font.FontFamily, progresslabel.Font.Size, FontStyle.Bold);

                statuslabels[progress].Visible = true;
                statuslabels[progress].Text = LangDict.GetTranslation("createdb.label.inprogress");
            }

            // The upper bound accepts Length so that the final call with 6 can still mark the last
            // step done.
            if(progress > 0 && progress <= progresslabels.Length) 
            {
                statuslabels[progress-1].Text = LangDict.GetTranslation("createdb.label.done");
            }
        }

        private void ShowMessage(string msg)
        {
            ShowFailedMessage();

            MessageBox.Show(msg,
                            Program.AppName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        /// <summary>
        /// The first hidden status label shows where progress stopped, so the label just before it
        /// is the step that was running. For example, with statuses 0 to 2 visible, index stops at
        /// 3 and status 2 turns red. If none are visible, only the message and the progress bar
        /// change; if all are visible, status 5 is marked.
        /// </summary>
        private void ShowFailedMessage() 
        {
            int index = 0;

            for(; index < statuslabels.Length; index++) 
            {
                if(!statuslabels[index].Visible) 
                {
                    break;
                }
            }

            if(index > 0 && index <= statuslabels.Length) 
            {
                index--;

                statuslabels[index].Text = LangDict.GetTranslation("createdb.label.failed");
                statuslabels[index].Font = new Font(statuslabels[index].Font.FontFamily, statuslabels[index].Font.Size, FontStyle.Bold);
                statuslabels[index].ForeColor = Color.Red;
                statuslabels[index].Visible = true;
            }

            lblMsg.Text = LangDict.GetTranslation("createdb.label.failed");
            // Switching from Marquee to Blocks with value 0 stops the moving marquee animation.
            pbrDB.Style = ProgressBarStyle.Blocks;
            pbrDB.Value = 0;
        }

        private void ThreadFinished(Object sender, EventArgs e)
        {
            // Passing 6, one past the last step, marks step 5 done without highlighting any step.
            SetProgress(6);
            Main.EnableNextBack(true);
            lblMsg.Text = LangDict.GetTranslation("createdb.label.finished");
            pbrDB.Style = ProgressBarStyle.Blocks;
            pbrDB.Value = 0;
        }

        private void CreateDatabaseControl_Load(object sender, EventArgs e)
        {
            // For a restore or upgrade, the step 4 text is replaced to match the restore path
            // taken in CreateDatabase.
            if (Program.WizardNewConfig == false)
            {
                label4.Text = LangDict.GetTranslation("progressMessage");
            }
        }

        /// <summary>
        /// Acts only on a multitenant instance with a non-empty tenant name. It loads the port
        /// template, selects the node named by the instance ID, and copies each non-comment child's
        /// text into the database parameter of the same name. A missing file, node or parameter is
        /// logged and skipped, and errors are logged per node. The outer catch swallows everything,
        /// so this method never fails the page.
        /// </summary>
        private void UpdateMTPorts()
        {
            try
            {
                if (!String.IsNullOrEmpty(Utility.TenantName))
                {
                    string templatePath = Path.Combine(
                        Program.GetInstallationPath(),
                        @"Data\MT\multitenantxmlporttemplate.xml");

                    if (!File.Exists(templatePath))
                    {
                        Utility.Log("Multitenant port template could not be found at the following path: " +
                            templatePath);
                        return;
                    }

                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(templatePath);

                    // The instance ID is used directly as the element name under PhoneSystemPorts,
                    // so the template must contain an element named exactly after it.
                    string selectSingleNodePath = string.Format("PhoneSystemPorts/{0}", Utility.InstanceID);
                    System.Xml.XmlNode tenantNodePorts = xDoc.SelectSingleNode(selectSingleNodePath);

                    if (tenantNodePorts == null)
                    {
                        Utility.Log(
                            String.Format("The tenant node for ports temmplate could not found at path: {0} from file: {1}",
                            selectSingleNodePath, templatePath));
                        return;
                    }

                    PhoneSystem ps = PhoneSystem.Root;

                    foreach (XmlNode node in tenantNodePorts.ChildNodes)
                    {
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            try
                            {
                                Parameter param = ps.GetParameterByName(node.Name);

                                if (param == null)
                                {
                                    Utility.Log(
                                        String.Format("The following multitenant port parameter could not be found in DB: {0}",
                                        node.Name));
                                    continue;
                                }

                                // A parameter is saved only when its value differs from the
                                // template text, so unchanged ports cause no write.
                                if (!param.Value.Equals(node.InnerText))
                                {
                                    param.Value = node.InnerText;
                                    param.Save();
                                }
                            }
                            catch (Exception exc)
                            {
                                Utility.Log(String.Format(
                                    "An error occurred while updating multitenant port: {0} with value: {1}\r\n                                                        Error: {2}",
                                    node.Name, node.InnerText, exc));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Utility.Log(String.Format("An error occurred while updating multitenant ports: {0}", exc));
            }
        }
    }
}
