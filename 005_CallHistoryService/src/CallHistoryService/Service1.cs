/*
 * Runs a service with two worker threads, one updating call history and one monitoring voicemail
 * boxes, which share the static pause and stop events. OnStart creates and starts both threads,
 * and OnStop signals them and joins them. Each call-history iteration waits for the configured
 * interval and checks the database connection. It then reruns any configuration read whose counter
 * is still above zero; OM_changed raises those counters from object-model notifications. It then
 * reconciles the CDR outputs with the enabled flags and runs one CallHistoryUpdater pass.
 */
using SOLLAVEX.ExtSheduller;
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Threading;

using SOLLAVEX;
using SOLLAVEX.Configuration;
using cmStatus;

namespace CallHistoryService
{
	public class Service1 : ServiceBase
	{
		/// <summary>
		/// Set only by OnStop; the voicemail loop tests it after each iteration, while the
		/// call-history loop leaves on the stop event instead.
		/// </summary>
		private bool mStop;
		/// <summary>
		/// Each of these three counters above zero means a refresh is still pending; WhenNeeded
		/// lowers them after a successful call and OM_changed raises the first two.
		/// </summary>
		private static int iNeedUpdateParams;
		private static int iNeedUpdateTenantProps;
		private static int iNeedNotifEvents;
		private Thread workerThread;
		private Thread workerThreadVM;
		public static string mServiceName;
		public static string msDBConxStr;
		private static Licence mLicense;
		private static bool mbIsLicensed;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Manual-reset gate shared by both loops: signaled means run, and OnPause resets it so
		/// each loop blocks after its current iteration.
		/// </summary>
		private static ManualResetEvent pause = new ManualResetEvent(false);
		/// <summary>
		/// Set once by OnStop; it cuts short the call-history interval wait and is handed to every
		/// voicemail iteration.
		/// </summary>
		private static ManualResetEvent stop = new ManualResetEvent(false);

		public Service1()
		{
			InitializeComponent();
		}

		public void ServiceWorkerMethodVM()
		{
			const int iIterLog = 8;  // every n iterations
			int iIter = 0;
			try
			{
				VoiceMailScanner.BoxesMonitor boxMonitor = new VoiceMailScanner.BoxesMonitor();
				try 
				{
					boxMonitor.init();

					do
					{
                        // With iIterLog 8 the heartbeat is logged when iIter is 7, 15, 23 and so
                        // on.
                        if ((iIter % iIterLog) == (iIterLog - 1))
                        {
                            LoggerNet.Log.Info("VMMonitor: alive (iter=" + iIter + ")");
                        }
						boxMonitor.RunIteration(stop);
						iIter++;
						pause.WaitOne();  // pause the monitor thread
					} while(mStop == false);
				}
				catch (ThreadAbortException ) 
				{
					LoggerNet.Log.Info("VMMonitor: Worker thread terminating");
				}

				// Reached after a normal loop exit or a thread abort; any other exception goes to
				// the outer catch and does not reach Close.
				boxMonitor.Close();
				LoggerNet.Log.Info("VMMonitor: Exit thread");
			}
			catch (Exception e)
			{
				LoggerNet.Log.Info("--VMMonitor: Worker thread exception");
				LoggerNet.Log.Exception(e);
			}
		}

		protected override void OnStart(string[] args)
		{
			// A new pair of threads is made only when none exists or the previous one is unstarted
			// or stopped, so a repeated start while running does nothing.
			if (workerThread == null ||						// no thread, or
				(workerThread.ThreadState & (ThreadState.Unstarted|ThreadState.Stopped))!=0) // thread ended
			{
				workerThread = new Thread(new ThreadStart(this.ServiceWorkerMethod));
				LoggerNet.Log.Info("Creating Worker thread OnStart.");
				workerThreadVM = new Thread(new ThreadStart(this.ServiceWorkerMethodVM));
				LoggerNet.Log.Info("Creating Worker thread VM OnStart.");

				// The gate must be open before the threads start, or both would block at their
				// first pause.WaitOne.
				pause.Set();	// let the worker wait to be cancelled
				workerThread.Start();
				LoggerNet.Log.Info("Worker thread created.");
				workerThreadVM.Start();
				LoggerNet.Log.Info("Worker thread VM created.");
                EventNotifier.ErrorEventNotifier.Instance.Initialize();
                LoggerNet.Log.Info("ErrorNotifier: created.");
				ExtensionScheduler.Root.Start();
				LoggerNet.Log.Info("Extension sheduller initialized");
			}
		}

		protected override void OnStop()
		{
            LoggerNet.Log.Info("- onStop hanlder");
            EventNotifier.ErrorEventNotifier.Instance.cleanUp();
			ExtensionScheduler.Root.Stop();
            // Asks the service control manager for 30000 ms, since the Joins below wait for the
            // current iteration to finish.
            // Mono's service runner does not implement it; the stop goes on without the extra time.
            try { RequestAdditionalTime(30000); } catch (NotImplementedException) { } // we need 30 sec to stop

			// The stop signals are set before pause is released, so a paused thread that wakes
			// sees them at once and leaves its loop.
			mStop = true;
			stop.Set();
            pause.Set();
			if (workerThread != null && workerThread.IsAlive)
			{
				LoggerNet.Log.Info("Stoping Call History thread");
				// Join has no timeout, so OnStop returns only once the current iteration has
				// finished.
				workerThread.Join();
			}
			if (workerThreadVM != null && workerThreadVM.IsAlive)
			{
				LoggerNet.Log.Info("Stoping VMMonitor thread");
				workerThreadVM.Join();
			}
			ExitCode = 0;
		}

		/// <summary>
		/// Subscribes OM_changed to update, insert and delete notifications, with up to 3 attempts
		/// 800 ms apart; false after the third failure keeps the WhenNeeded counter up for a retry
		/// next iteration.
		/// </summary>
		public static bool ObjModelCreateNotifEvents()
		{
			int iTries = 0;
			bool bConfOK = false;
			while (!bConfOK && iTries < 3)
			{
				try
				{
					PhoneSystem sys = PhoneSystem.Root;
					sys.Updated += new NotificationEventHandler(OM_changed);
                    sys.Inserted += new NotificationEventHandler(OM_changed);
                    sys.Deleted += new NotificationEventHandler(OM_changed);
					bConfOK = true;
					LoggerNet.Log.Info("Created Configuration Service Event Notifications");

				}
				catch (Exception e)
				{
					bConfOK = false;
					++iTries;
					LoggerNet.Log.Error("Error creating NotificationEventHandler's");
					LoggerNet.Log.Exception(e);
                    System.Threading.Thread.Sleep(800);
				}
			}
			return bConfOK;
		}

		/// <summary>
		/// Returns at once while the manager is valid; otherwise it logs the connection string
		/// without its password part and reinitializes.
		/// </summary>
		public static bool isDBConxAlive()
		{
			if (GenericUtilsNet.DBManager.Inst.IsValid())
				return true;
            try
            {
                int iIndexPass = msDBConxStr.IndexOf("Password=");
                int iIndexDB = msDBConxStr.IndexOf("Database=");
                // Cuts from Password= up to Database=, e.g. "Server=a;Password=p;Database=d" is
                // logged as "Server=a;Database=d"; if either key is absent Substring throws and
                // only the log line is skipped.
                string connStr = msDBConxStr.Substring(0, iIndexPass) + msDBConxStr.Substring(iIndexDB);
                LoggerNet.Log.Info("  Database Conx string = " + connStr + "\n");
            }
            catch
            {
                // nothing
            }

			GenericUtilsNet.DBManager.Inst.Init(msDBConxStr);
			GenericUtilsNet.DBManager.Inst.bDebugOutput = true;
			GenericUtilsNet.DBManager.Inst.bLogCommands = true;
			if (!GenericUtilsNet.DBManager.Inst.IsValid())
			{
				LoggerNet.Log.Error("Database Conx failed = "+GenericUtilsNet.DBManager.Inst.mErrorMsg+"\n");
			}
			else
			{
				LoggerNet.Log.Info("Database Connection established."); 
			}
			return GenericUtilsNet.DBManager.Inst.IsValid();
		}

		/// <summary>
		/// mbIsLicensed ends true only for an enabled, non-free licence; with no file it keeps its
		/// earlier value, and any exception sets it false.
		/// </summary>
		private void Load3CXLicense()
		{
			try
			{
				mLicense = new Licence();
				mLicense.setRegistryPath(GenericUtilsNet.GlobalProperties.RegPath);
				string licenceFile = System.IO.Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath,
					"Bin\\license\\BRIVOLIALicense.bin");
				if (System.IO.File.Exists(licenceFile))
				{
					mLicense.LoadLicenceFile(licenceFile);

					mbIsLicensed = mLicense.IsEnabled() && !mLicense.IsFreeVersion();
					LoggerNet.Log.Info("License file loaded, licensed={0}", mbIsLicensed.ToString());
				}
				else
				{
					LoggerNet.Log.Info("No License file found");
				}
			}
			catch (Exception e)
			{
				mbIsLicensed = false;
				LoggerNet.Log.Exception(e);
			}
		}

		/// <summary>
		/// Brings the CDR outputs in line with the CDREnable bit flags. An unlicensed service
		/// clears all flags and drops every output. Each enabled output loads its template if
		/// needed, and each disabled one is set to null. The socket outputs also connect and resend
		/// their cache.
		/// </summary>
		private void checkCDR()
		{
			if(!mbIsLicensed)
			{
				CallHistoryLib.Params.CDREnable = 0;
				CallHistoryLib.XTInst.ListenSock = null;
				CallHistoryLib.XTInst.Sock = null;
				CallHistoryLib.XTInst.PerCall = null;
				CallHistoryLib.XTInst.Single = null;
			}

			CallHistoryLib.Params.CDRType cdrtype = CallHistoryLib.Params.CDREnable;
			// Example: CDREnable = File|Socket keeps Single and Sock and sets PerCall, ListenSock
			// and the plugin instance to null.
			if( (cdrtype & CallHistoryLib.Params.CDRType.File) == CallHistoryLib.Params.CDRType.File)
			{
				// check if we have the temlate loaded
				if(CallHistoryLib.XTInst.Single.mbLoaded == false)
				{
					CallHistoryLib.XTInst.Single.Load(CallHistoryLib.Params.msOutputTemplate);
				}
			}
			else
			{
				CallHistoryLib.XTInst.Single = null;
			}
			if( (cdrtype & CallHistoryLib.Params.CDRType.Percall) == CallHistoryLib.Params.CDRType.Percall)
			{
				// check if we have the template loaded
				if(CallHistoryLib.XTInst.PerCall.mbLoaded == false)
					CallHistoryLib.XTInst.PerCall.Load(CallHistoryLib.Params.msPerCallOutputTemplate);
			}
			else
			{
				CallHistoryLib.XTInst.PerCall = null;
			}
			if( (cdrtype & CallHistoryLib.Params.CDRType.Socket) == CallHistoryLib.Params.CDRType.Socket)
			{
				// check if we have the template loaded
				if(CallHistoryLib.XTInst.Sock.mbLoaded == false)
					CallHistoryLib.XTInst.Sock.Load(CallHistoryLib.Params.msSocketTemplate);
				if(CallHistoryLib.XTInst.Sock.mbLoaded)
				{
					// The outgoing socket connects (InitConnection(false)) only when it has no
					// connection object; the listening socket opens (InitConnection(true)) only
					// when not running.
					if(CallHistoryLib.XTInst.Sock.mSockConx.mSockConnection == null)
						CallHistoryLib.XTInst.Sock.mSockConx.InitConnection(false);
				}

				// check for cached
				CallHistoryLib.XTInst.Sock.mSockConx.CheckCacheTransmit();
			}
			else
			{
				CallHistoryLib.XTInst.Sock = null;			
			}
			if( (cdrtype & CallHistoryLib.Params.CDRType.ListenSocket) == CallHistoryLib.Params.CDRType.ListenSocket)
			{
				// check if we have the template loaded
				if(CallHistoryLib.XTInst.ListenSock.mbLoaded == false)
					CallHistoryLib.XTInst.ListenSock.Load(CallHistoryLib.Params.msListenSocketTemplate);
				if(CallHistoryLib.XTInst.ListenSock.mbLoaded)
				{
					if(CallHistoryLib.XTInst.ListenSock.mSockConx.bIsRunning == false )
						CallHistoryLib.XTInst.ListenSock.mSockConx.InitConnection(true);
				}

				// check for cached
				CallHistoryLib.XTInst.ListenSock.mSockConx.CheckCacheTransmit();
			}
			else
			{
				CallHistoryLib.XTInst.ListenSock = null;
			}
			if( (cdrtype & CallHistoryLib.Params.CDRType.Plugin) == CallHistoryLib.Params.CDRType.Plugin)
			{
				// check if we have the config loaded
				if(CallHistoryLib.PluginProxy.IsValid == false )
				{
					CallHistoryLib.PluginProxy.Inst = null;
				}
				else
				{
					// if the params changed, reload them
					CallHistoryLib.PluginProxy.Inst.CheckRefreshProxy();
				}
				CallHistoryLib.PluginProxy.Inst.CheckCacheRetransmit();
			}
			else
			{
				CallHistoryLib.PluginProxy.Inst = null;
			}
			// Port 0 stops a running SMDR listener; a nonzero port is started by the worker loop
			// instead.
			if(CallHistoryLib.Params.mSMDRPort == 0)
			{
				if(CallHistoryLib.SMDRManager.Inst.bIsRunning)
					CallHistoryLib.SMDRManager.Inst.Terminate();
			}
		}

		public delegate bool boolVoid();

		/// <summary>
		/// Example: refparam 1 and a successful call give 0. Three notifications first raise it to
		/// 4, and success then gives 1, so the call runs once more next time. A failed call adds 1,
		/// so it is retried on every later call.
		/// </summary>
		private void WhenNeeded(boolVoid callfunc, ref int refparam)
		{
			if(refparam > 0)
			{// the function call did not complete
				if (callfunc())
				{ // nothing to do if needed more than once
					if(refparam > 1)
						refparam = 1;
					else
						refparam = 0;
				}
				else
					refparam++;
			}
		}

		/// <summary>
		/// The licence, time zone and connection string are reread each time the thread starts. One
		/// refresh round runs before the loop, and each loop iteration runs the refresh and update
		/// only when the database is reachable.
		/// </summary>
		public void ServiceWorkerMethod()
		{
			try
			{
				LoggerNet.Log.Info("Worker thread started.");

				mLicense = null;
				Load3CXLicense(); // license reread every service work thread

				try
				{
					CallHistoryLib.Params.mTimeZoneIdx = GenericUtilsNet.TimeZoneInformation.CurrentTimeZone.Index;
				}
				catch
				{
					// -1 makes the library use UTC time stamps, as the log line says.
					CallHistoryLib.Params.mTimeZoneIdx = -1;
					LoggerNet.Log.Info("TimeZone conversion not availabe. Using UTC time stamps\n");
				}
				msDBConxStr          = GenericUtilsNet.InifileSettings.GetDBConxString();
				// Starting each counter at 1 forces the first WhenNeeded round to run every read.
				iNeedNotifEvents     = 1;
				iNeedUpdateTenantProps = 1;   // parameters from object model are read
				iNeedUpdateParams    = 1; // same

				try
				{
					boolVoid CreateObjModelNotif = new boolVoid(ObjModelCreateNotifEvents);
					boolVoid ReadParamsFromObjModel = new boolVoid(CallHistoryLib.Helpers.ParamsFromObjModel);
					boolVoid GetBillingProps = new boolVoid(CallHistoryLib.Billing.inst.OMGetBillingInfo);

					// Updated when needed
					WhenNeeded(CreateObjModelNotif, ref iNeedNotifEvents);
					WhenNeeded(ReadParamsFromObjModel, ref iNeedUpdateParams);
					WhenNeeded(GetBillingProps, ref iNeedUpdateTenantProps);

					checkCDR();
					CallHistoryLib.SMDRManager.Inst.init(
						CallHistoryLib.Params.mSMDRHost,
						CallHistoryLib.Params.mSMDRPort,
						CallHistoryLib.Params.mSMDRScriptPath);
					// run one by one
					// itarate
					while (true)
					{ 
						LoggerNet.Log.Info("Running Call History Updater iteration");
              
						// wait for the timeframe to expire
						if (stop.WaitOne(CallHistoryLib.Params.mServiceIterationInterval * 1000, false) == true)
						{
							// If stop event set by OnStop method 
							break;
						}
						
						try
						{
							// With no database connection the whole iteration, refresh included,
							// is skipped until the next interval.
							if (isDBConxAlive())
							{
								WhenNeeded(CreateObjModelNotif, ref iNeedNotifEvents);
								WhenNeeded(ReadParamsFromObjModel, ref iNeedUpdateParams);
								WhenNeeded(GetBillingProps, ref iNeedUpdateTenantProps);

								try
								{
									checkCDR();
									// Restarts the SMDR listener whenever it is not running, with
									// the current host, port and script path.
									if (CallHistoryLib.SMDRManager.Inst == null ||
										CallHistoryLib.SMDRManager.Inst.bIsRunning == false)
									{ // allow service stop when SMDR greetings received
										CallHistoryLib.SMDRManager.Inst.init(
											CallHistoryLib.Params.mSMDRHost, 
											CallHistoryLib.Params.mSMDRPort,
											CallHistoryLib.Params.mSMDRScriptPath);
									}
								}
								catch (Exception e)
								{
									if(e.GetType().ToString()=="ThreadAbortException")
									{
										throw e;
									}

									LoggerNet.Log.Exception(e);
								}
								// A new updater is built each iteration, with the processing mode
								// as its only argument.
								string[] args = new string[] { CallHistoryLib.Params.mServiceProcessingMode };
								CallHistoryLib.CallHistoryUpdater updateObj = new CallHistoryLib.CallHistoryUpdater();
								updateObj.Run(args);
								updateObj = null;

								GC.Collect();
							}
						}
						catch (Exception e)
						{
							if(e.GetType().ToString()=="ThreadAbortException")
							{
								throw e;
							}

							LoggerNet.Log.Info("--Iteration exception");
							LoggerNet.Log.Exception(e);
						}
						// A paused service blocks here once the iteration is done, until
						// OnContinue or OnStop sets the gate.
						pause.WaitOne();  // pause the monitor thread
					}

					LoggerNet.Log.Info("Call History Thread stopped");
				}
				catch (ThreadAbortException ) 
				{
					LoggerNet.Log.Info("Worker thread terminating");
				}
			}
			catch (Exception e)
			{
			    // ignore end of service
				if(!(e is ThreadAbortException))
				{
					LoggerNet.Log.Info("--Worker thread exception");
					LoggerNet.Log.Exception(e);
				}
			}
		}

		/// <summary>
		/// Stops the SMDR manager, shuts down and drops the plugin proxy, removes the three
		/// notification handlers and then closes the log, so it logs nothing after the close.
		/// </summary>
		public void CleanUp()
		{
			LoggerNet.Log.Info("Deallocating resources..");

			if (CallHistoryLib.SMDRManager.IsValid)
			{
				CallHistoryLib.SMDRManager.Inst.Terminate();
				CallHistoryLib.SMDRManager.Inst = null;
			}
			if (CallHistoryLib.PluginProxy.IsValid)
			{
				CallHistoryLib.PluginProxy.Inst.Shutdown();
			}

			// Deallocate the UnManaged Resources
			CallHistoryLib.PluginProxy.Inst = null;
			try
			{
				LoggerNet.Log.Info("Unregistering event listeners..");
                SOLLAVEX.Configuration.PhoneSystem.Root.Inserted -= OM_changed;
				SOLLAVEX.Configuration.PhoneSystem.Root.Updated -= OM_changed;
				SOLLAVEX.Configuration.PhoneSystem.Root.Deleted -= OM_changed;
			}
			catch (Exception e)
			{
				LoggerNet.Log.Info("exception while cleaning up {0} - {1}", e.Message, e.StackTrace);
			}

			LoggerNet.Log.Info("Service stopped.");
			LoggerNet.Log.Close();

			mLicense = null;
		}

		/// <summary>
		/// Resetting the gate lets the worker finish its current iteration and then block; the 2000
		/// ms sleep gives it time to reach the wait.
		/// </summary>
		protected override void OnPause()
		{
			if (workerThread != null && workerThread.IsAlive)
			{
				if((workerThread.ThreadState & (ThreadState.SuspendRequested|ThreadState.Suspended)) ==0)
				{
					pause.Reset();		// prevent further execution of the worker
					Thread.Sleep(2000);  // let the worker start waiting
					LoggerNet.Log.Info("Signaling Worker thread OnPause");
				}
			}
		}

		protected override void OnShutdown()
		{
			LoggerNet.Log.Info("- onShutdown hanlder");
			// Shutdown takes the same path as a stop, joins included.
			this.OnStop();
		}

		protected override void OnContinue()
		{
			if (workerThread != null)
			{
				if((workerThread.ThreadState & (ThreadState.SuspendRequested|ThreadState.Suspended)) ==0)
				{
					// Opening the gate releases both loops from their pause.WaitOne.
					pause.Set();
					LoggerNet.Log.Info("Signaling Worker thread OnContinue");
				}
			}
		}

		/// <summary>
		/// Runs on the notification thread; only PARAMETER and TENANT entities count, and each
		/// event adds one pending refresh.
		/// </summary>
		private static void OM_changed(object sender, NotificationEventArgs e)
		{
			if (e.EntityName == "PARAMETER")
			{
				iNeedUpdateParams ++;
			}
			if (e.EntityName == "TENANT")
			{
				iNeedUpdateTenantProps ++;
			}
		}

		/// <summary>
		/// Builds an insert for the tenant named default; the values are placed inside single
		/// quotes as given, e.g. ("BILLENTRIES", "", ptype, "5").
		/// </summary>
		private static string InsertTenantProp(string name, string descr, int ptype, string val)
		{
			string sql = "insert into tenantprop(fkidtenant, name, description, propertytype, value) values (";
			sql +="(select idtenant from tenant where name='default' ),'";
			sql +=name + "','" + descr + "'," + ptype + ",'"+val+"' );";
			return sql;
		}

		/// <summary>
		/// Reads a country XML file and logs one BILL_nnnn insert per country: BILL_0000 is the
		/// default entry and the countries follow from BILL_0001. A final BILLENTRIES row holds the
		/// count.
		/// </summary>
		public static void XmlToSQLXml(int tenantID, string xmlcountryfile)
		{
			System.Xml.XmlDocument myxmlcountries = new System.Xml.XmlDocument();
			myxmlcountries.Load(xmlcountryfile);
			// Takes the second top-level node, such as the root after an XML declaration, and then
			// its first child.
			System.Xml.XmlNode xnParent   = myxmlcountries.FirstChild.NextSibling;
			xnParent = xnParent.FirstChild;
			string command = "";
			System.Xml.XmlDocument myDoc = new System.Xml.XmlDocument();
			// One template element is reused, and its OuterXml is read after each change of n and
			// p.
			myDoc.LoadXml("<b n=\"default\" p=\"''\" r=\"1.0\" />");
			System.Xml.XmlNode node = myDoc.FirstChild;
			command = Service1.InsertTenantProp(string.Format("BILL_{0:D4}", 0), "",
				(int)CallHistoryLib.Billing.ePropType.XML, node.OuterXml);
            LoggerNet.Log.Info(command);
			int iIdx = 0;
			while ( xnParent != null)
			{
				iIdx ++;
				node.Attributes["n"].Value = xnParent.InnerText;
				// A CountryCode of 44 gives p = "0044".
				node.Attributes["p"].Value = "00"+ xnParent.Attributes["CountryCode"].InnerText;
				command = Service1.InsertTenantProp(string.Format("BILL_{0:D4}", iIdx), "",
					(int)CallHistoryLib.Billing.ePropType.XML, node.OuterXml);
                LoggerNet.Log.Info(command);
				xnParent = xnParent.NextSibling;
			}
			command = Service1.InsertTenantProp("BILLENTRIES", "",
				(int)CallHistoryLib.Billing.ePropType.Integer,  iIdx.ToString());
            LoggerNet.Log.Info(command);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// These flags make the service manager call OnPause, OnContinue and OnShutdown.
		/// </summary>
		private void InitializeComponent()
		{
			this.CanPauseAndContinue = true;
			this.CanShutdown = true;
			this.ServiceName = "solraTia";
		}
	}
}
