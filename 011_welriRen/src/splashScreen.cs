/*
 * Borderless, top-most splash form that starts the wizard once it has painted. Load sets a flag,
 * and the first paint after it runs startWizard on the UI thread, which loads languages, quits if
 * the ini file says setup already ran, and reads version data from the registry. It then hands off
 * to a thread-pool worker that makes sure the database answers, starting its service if needed,
 * and checks the existing database version. The worker sends every UI action back through
 * BeginInvoke and ends by hiding the splash and showing MainForm. Most failures show a message and
 * exit; a 7.x database exits silently.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using System.Reflection;
using Microsoft.Win32;
using System.Threading;
using SOLLAVEX.Configuration;


namespace _welriRen
{
	public class splashScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Label label1;
		/// <summary>
		/// Created only at the end of the worker path, after every check has passed.
		/// </summary>
		private MainForm mainform;

		
		/// <summary>
		/// One-shot flag, so startWizard runs only on the first paint after Load.
		/// </summary>
		private bool splashLoaded;
		
		public splashScreen()
		{
			InitializeComponent ();
		}
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(67, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(193, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please wait while starting BRIVOLIA Wizard...";
			// 
			// splashScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(326, 98);
			this.Controls.Add(this.label1);
			this.Cursor = System.Windows.Forms.Cursors.AppStarting;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "splashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "splashScreen";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.splashScreen_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private void splashScreen_Load(object sender, System.EventArgs e)
		{
			// Forces the label to draw now, so the wait text is visible before the slower startup
			// work begins.
			label1.Refresh();
			splashLoaded = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(splashLoaded)
			{
				label1.Refresh();
				// The flag is cleared before startWizard, so repaints caused by its message boxes
				// cannot start the wizard a second time.
				splashLoaded = false;
				// start the wizard after the splash screen has been fully loaded
				startWizard();
			}
		}
		
		private void startWizard()
		{
			// load the language
			try
			{
				// Languages must load first, because every later message, including the error
				// ones, goes through LangDict.GetTranslation.
				LangDict.LoadLanguages();
                Utility.Log("Language loaded" + DateTime.Now.ToString());
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Application.Exit ();
				return;
			}
			
			// see if this is the first run of the wizard
			if(!IsFirstRun())
			{
				// show the already run message and quit the application
				ShowAlreadyRunMessage();
				
				// closing the application without Exit() when the splash screen is TopMost = true causes
				// the main form to stay in the background and the user cannot click on it.
				// It has to be clicked first then the application will exit.
				Application.Exit();
				return;
			}

			// get the product version
			try
			{
				// Throws when the registry key is missing or Version or Build is empty, which ends
				// startup here.
				GetProductVersion();
			}
			catch(Exception gvex)
			{
				MessageBox.Show (gvex.Message, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			
				Application.Exit ();
				return;
			}
            // The database checks can sleep for about thirty seconds, so they run off the UI
            // thread to keep the splash responsive.
            ThreadPool.QueueUserWorkItem(CheckDBConnection);
		}

        /// <summary>
        /// Runs on a pool thread and never touches controls directly; every message box, exit and
        /// form change goes through BeginInvoke.
        /// </summary>
        private void CheckDBConnection(object state)
        {
            if (!DBCreator.CheckDatabaseConnection())
            {
                try
                {
                    // try to start it
                    DBCreator.UpdateDBPort();
                    // The port update happens before the service starts, and Refresh is needed so
                    // Status reflects the service's current state.
                    ServiceController ctr = Utility.StartService(ServiceNames.DBSrv);
                    ctr.Refresh();

                    bool connected = false;
                    // If the service is not Running after the refresh, no polling happens,
                    // connected stays false, and the error path follows.
                    if (ctr.Status == ServiceControllerStatus.Running)
                    {
                        // wait 30 seconds to start
                        for (int i = 15; i > 0; i--)
                        {
                            // Up to 15 checks with a two-second sleep after each failure, so about
                            // 30 seconds in all before giving up.
                            connected = DBCreator.CheckDatabaseConnection();
                            if (connected)
                            {
                                break;
                            }

                            Thread.Sleep(2000);
                        }
                    }

                    if (!connected)
                    {
                        // The message box and exit are posted to the UI thread, and the return
                        // stops the worker from reaching the version checks.
                        this.BeginInvoke(
                            new MethodInvoker(
                                delegate()
                                {
                                    MessageBox.Show(
                                        LangDict.GetTranslation("msg.databaseservice"),
                                        Program.AppName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                                    Application.Exit();
                                }
                            ));

                        return;
                    }
                }
                catch
                {
                    // Any exception from the port update or the service start gets the same
                    // database-service message and exit.
                    this.BeginInvoke(
                        new MethodInvoker(
                            delegate()
                            {
                                MessageBox.Show(
                                    LangDict.GetTranslation("msg.databaseservice"),
                                    Program.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
                                Application.Exit();
                            }
                        ));

                    return;
                }
            }

            // if the database exists and the database is
            //    version 7.* - exit
            //    version 6.* - continue
            //    any other version is not supported - exit
            if (DBCreator.CheckDatabaseExistence())
            {
                // Version strings are matched by prefix: "6.5" continues, "7.0" exits without a
                // message, and "5.1" shows the unsupported-upgrade message and exits.
                Program.PreviousVersion = DBCreator.GetDatabaseVersion();

                if (Program.PreviousVersion.StartsWith("7."))
                {
                    Application.Exit();
                    return;
                }
                else if (!Program.PreviousVersion.StartsWith("6."))
                {
                    this.BeginInvoke(
                        new MethodInvoker(
                            delegate()
                            {
                                MessageBox.Show(
                                    LangDict.GetTranslation("msg.unsupportedupgrade"),
                                    Program.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
                                Application.Exit();
                            }
                    ));
                    return;
                }
            }

            // Reached when the database answers and either no database exists yet or it is a 6.x
            // one.
            this.BeginInvoke(
                new MethodInvoker(
                    delegate()
                    {
                        this.Hide();
                        // Built only now, after the upgrade check has set Program.PreviousVersion.
                        mainform = new MainForm();
                        mainform.Show();
                    }
            ));
        }

        /// <summary>
        /// An empty install path counts as a first run; otherwise only a FirstRun value equal to
        /// "true", in any letter case, does, and anything else counts as already run.
        /// </summary>
        private static bool IsFirstRun()
        {
            // get the path of the iniffile
            string installPath = GetInstallationPath();
            
            if(!string.IsNullOrEmpty(installPath))
            {
                // An install path P gives P\Bin\BRIVOLIAPhoneSystem.ini.
                string iniFile = Path.Combine (Path.Combine(installPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
                string fRun = IniFile.GetKeyValue("General", "FirstRun", iniFile);
                return string.Compare(fRun, "true", true) == 0;
            }
            
            return true;
        }
		
		/// <summary>
		/// Uses the registry's AppPath when the key and value exist, and otherwise falls back to
		/// the folder of the running assembly.
		/// </summary>
		public static string GetInstallationPath()
		{
			string installPath = null;
			RegistryKey InstallationKey = Utility.OpenPhoneSystemRegKey();
			if(InstallationKey != null)
			{
				installPath = (string)InstallationKey.GetValue("AppPath");
			}

			if(installPath == null)
			{
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}
			else
			{
				return installPath;
			}
		}
		
		/// <summary>
		/// Version and Build are required and ConfigVersion is optional; all three are trimmed
		/// before Version and Build are tested for emptiness.
		/// </summary>
		public static void GetProductVersion()
		{
			RegistryKey InstallationKey = Utility.OpenPhoneSystemRegKey();
			if(InstallationKey !=  null)
			{
				Program.Version = (string)InstallationKey.GetValue("Version");
				Program.Build = (string)InstallationKey.GetValue("Build");
				Program.ConfigVersion = (string)InstallationKey.GetValue("ConfigVersion");
				
				if(Program.Version != null)
				{
					Program.Version = Program.Version.Trim ();
				}
				
				if(Program.Build != null)
				{
					Program.Build = Program.Build.Trim ();
				}
				
				if(Program.ConfigVersion != null)
				{
					Program.ConfigVersion = Program.ConfigVersion.Trim ();
				}
				
				if(string.IsNullOrEmpty (Program.Version) || string.IsNullOrEmpty(Program.Build))
				{
					throw new Exception (LangDict.GetTranslation("msg.noregistry"));
				}
			}
			else
			{
				throw new Exception (LangDict.GetTranslation("msg.noregistry"));
			}
		}

		/// <summary>
		/// Tries to show the message in the language configured in the phone system, and only when
		/// the configuration service is running; any failure leaves the current language unchanged.
		/// </summary>
		private static void ShowAlreadyRunMessage()
		{
			try
			{
                ServiceController service = new ServiceController("BRIVOLIACfgServ");

                if (service.Status.Equals(ServiceControllerStatus.Running))
                {
                    PhoneSystem.ApplicationName = "CFGWizard";
                    PhoneSystem ps = PhoneSystem.Root;
                    Tenant t = ps.GetTenants()[0];

                    Parameter param = ps.GetParameterByName("LANGUAGE");
                    if (param != null)
                    {
                        // The stored parameter is lowercased before it becomes the current
                        // language.
                        LangDict.CurrentLanguage = param.Value.ToLower();
                    }
                }
            }
            catch
            {
                // eat the error and don't set the language
            }
            
			// show message
            MessageBox.Show(LangDict.GetTranslation("msg.alreadycompleted"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
