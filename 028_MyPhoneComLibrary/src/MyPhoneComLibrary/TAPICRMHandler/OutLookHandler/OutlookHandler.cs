/*
 * Keeps an Outlook integration object alongside the phone client and passes call events to it. A
 * background thread polls the process list: when Outlook appears it queues a delayed start of the
 * integration and reports the state change, and when Outlook disappears it queues a stop and
 * reports that too. Connection events from the phone side are handed to thread-pool workers, which
 * show a contact for new inbound calls or store call details when a call ends, restarting the
 * integration first if an error dropped it. Outbound call requests raised by the integration go to
 * MyPhoneComExtension.Root.MakeCall, and all access runs through the single instance returned by
 * Root.
 */
using System;
using System.Linq;
using SOLLAVEX.CRM;
using Microsoft.Win32;
using MyPhoneComLibrary.Utils;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

namespace MyPhoneComLibrary.TAPICRMHandler.OutLookHandler
{
    public class OutlookHandler
    {
        //singleton pattern
        static OutlookHandler _root = null;
        /// <summary>
        /// Null when creation or start failed; the workers and the dialog method treat null as the
        /// cue to run StartOutLookIntegration again while Outlook is running.
        /// </summary>
        OutlookIntegrationMgr _outlookInt;
        /// <summary>
        /// Written by the polling thread and read by thread-pool workers; true from the moment
        /// Outlook is detected until it is seen gone.
        /// </summary>
        volatile bool _outlookRunning;
        /// <summary>
        /// Kept so that StopOutlookIntegration can abort the polling loop on a full shutdown.
        /// </summary>
        Thread _outlookPollingTh;

        /// <summary>
        /// Private, so instances come only from Root.
        /// </summary>
        OutlookHandler()
        {
            _outlookRunning = false;
            CreateOutLookIntegration();
        }

        /// <summary>
        /// Resolves assemblies that fail to load while the integration starts; if loading by full
        /// name throws or gives nothing, it returns null.
        /// </summary>
        [ThreadStatic]
        static bool _resolving;

        /// <summary>
        /// Attached only while _outlookInt.Start runs. The thread-static _resolving flag makes a
        /// nested resolve request on the same thread, which Assembly.Load can trigger, return null
        /// at once instead of recursing.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (_resolving)
                return null;
            try
            {
                _resolving = true;
                Log.Info(string.Format("Load assembly: {0}", args.Name));
                Assembly ret = Assembly.Load(args.Name);
                if (ret != null)
                    return ret;
            }
            catch
            {}
            finally
            {
                _resolving = false;
            }
            return null;
        }

        /// <summary>
        /// A failure is logged and leaves _outlookInt null; the outbound call handler is attached
        /// only when the object exists.
        /// </summary>
        void CreateOutLookIntegration()
        {
            try
            {
                Log.Trace("Create outlook integration");
                _outlookInt = new OutlookIntegrationMgr();
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while creating outlook integration");
                Log.Exception(ex);
            }

            //add call request handler
            try
            {   
                if (_outlookInt != null)
                {
                    _outlookInt.OnOutboundCallRequest += _outlookInt_OnOutboundCallRequest;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// args is not read; it only lets the method fit the thread-pool callback shape.
        /// </summary>
        internal void StartOutLookIntegration(object args)
        {
            try
            {
                if (_outlookInt == null)
                    CreateOutLookIntegration();

                //start outlook integration
                bool outlookRunning = IsOutlookRunning();
                Log.Trace(string.Format("Outlook is running/stopped: {0}", outlookRunning));
                // If Outlook is not running, the integration object exists but is not started.
                if (outlookRunning)
                {
                    Log.Trace("Start outlook integration");
                    try
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        _outlookInt.Start();
                    }
                    finally
                    {
                        try
                        {
                            // The resolver is detached whether Start succeeds or throws, so it
                            // does not stay attached to the domain afterwards.
                            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while starting the outlook integration");
                Log.Exception(ex);
                // Dropping the instance makes the next contact, call-info or dialog request
                // recreate and restart it while Outlook runs.
                _outlookInt = null;
            }
        }

        internal void StopOutlookIntegration(object obj)
        {
            try
            {
                //abort outlook polling as we are going to shutdown the outlook
                try
                {
                    // A null obj comes from StopOutlookThPool and also ends polling; the polling
                    // loop itself passes 1, so it never aborts its own thread.
                    if (obj == null && OutlookHandler.Root._outlookPollingTh != null)
                        OutlookHandler.Root._outlookPollingTh.Abort();
                }
                catch
                {
                }

                if (_outlookInt != null)
                {
                    Log.Trace("Stop outlook integration");
                    _outlookInt.Stop();
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while stopping the outlook integration");
                Log.Exception(ex);
            }
        }

        void ShowContactRecord(object obj)
        {
            try
            {
                if (_outlookInt == null && _outlookRunning)
                    StartOutLookIntegration(null);

                // obj is the caller's number queued by HandleConUpdate.
                string dest = (string)obj;
                Log.Info(string.Format("Outlook integration is: {0}", _outlookInt == null));
                if (_outlookInt != null)
                {                    
                    Log.Info(String.Format("Before showing contact for user: {0}", dest));
                    _outlookInt.ShowContactRecord(dest);
                    Log.Info(String.Format("Contact showed for user: {0}", dest));
                }
            }
            catch (Exception ex)
            {
                //MS Outlook is not supported
                if (!_outlookRunning && ex is ApplicationException)
                    return;

                // An ApplicationException while Outlook is not running ends the method without
                // logging; any other failure is logged with the number, or with an empty string
                // when obj is null.
                Log.Error(string.Format("An error occurred while showing the following contact record:{0}", obj != null ? obj.ToString() : ""));
                Log.Exception(ex);
            }
        }

        void StoreCallInfo(object obj)
        {
            // conn is null when obj is not an OPActiveConnection; the dereference below then
            // throws and lands in the catch.
            OPActiveConnection conn = obj as OPActiveConnection;
            try
            {
                //start integration if it crashed in the meantime
                if (_outlookInt == null && _outlookRunning)
                    StartOutLookIntegration(null);

                if (_outlookInt != null)
                {
                    // The stored time is when this worker runs; the last status change, the
                    // direction and whether the call was connected come from conn.
                    DateTime now = DateTime.Now;
                    _outlookInt.StoreCallInformation(conn.Number, conn.LastChangedStatus, now, conn.IsInbound, conn.Status == ConnStatus.Connected);
                    Log.Info(string.Format("Call info stored for connection: {0}", conn));
                }
            }
            catch (Exception ex)
            {
                //MS Outlook is not supported
                if (!_outlookRunning && ex is ApplicationException)
                    return;

                Log.Error(string.Format("An error occurred while storing call information for call: {0}", conn));
                Log.Exception(ex);
            }
        }

        internal bool ShowConfigurationDialog()
        {
            // Returns false when no integration exists and the dialog's result otherwise; when an
            // exception is caught it returns true, the initial value of ret.
            var ret = true;
            try
            {
                if (_outlookInt == null && _outlookRunning)
                    StartOutLookIntegration(null);

                Log.Trace("Show outlook configuration dialog");
                if (_outlookInt != null)
                    ret = _outlookInt.ShowConfigurationDialog();
                else
                    return false;
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while storing the call information");
                Log.Exception(ex);
            }
            return ret;
        }

        internal void HandleConUpdate(OPActiveConnection activeConn, bool isNew)
        {
            // Only new inbound connections, and only with the Outlook popup setting on, lead to a
            // contact lookup; updates to existing calls pass through untouched.
            if (isNew && Settings.IsOutlookPopupEn && activeConn.IsInbound)
            {
                //save the contact information, so we can pop a contact window on Outlook
                Log.Info(string.Format("Create/Show contact for user: {0}", activeConn.Number));
                // Queued to the thread pool, so the Outlook call does not run on the thread
                // delivering connection updates.
                ThreadPool.QueueUserWorkItem(ShowContactRecord, activeConn.Number);
            }
        }

        internal void HandleConnDelete(OPActiveConnection conn)
        {
            // Connections whose number is "MakeCall" are skipped, so no call record is stored for
            // them.
            if (conn.Number.Equals("MakeCall"))
                return;
            
            Log.Info(string.Format("Store call info for connection: {0}", conn));
            ThreadPool.QueueUserWorkItem(StoreCallInfo, conn);
        }

        void _outlookInt_OnOutboundCallRequest(OutlookIntegrationMgr sender, string destination)
        {
            try
            {
                Log.Info(string.Format("Handle make call request from outlook to number: {0}", destination));
                // Runs on the thread the integration raises the event on; errors from MakeCall are
                // logged, not passed back to the integration.
                MyPhoneComExtension.Root.MakeCall(destination);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error occurred while making a call to destination: {0}", destination));
                Log.Exception(e);
            }
        }

        void StartOutlookCallBackFct(object obj)
        {
            // A non-null obj comes from the polling loop right after Outlook was detected and
            // delays the start by 5 seconds; the immediate attempt from StartOutlookThPool passes
            // null and starts at once.
            if (obj != null)
                Thread.Sleep(5000);
            Log.Info("start StartOutlookCallBackFct");
            OutlookHandler.Root.StartOutLookIntegration(obj);
        }

        internal static OutlookHandler Root
        {
            get 
            {
                // Created on first access; the constructor already builds the integration object.
                if (_root == null)
                    _root = new OutlookHandler();

                return OutlookHandler._root; 
            }
        }

        internal static bool IsOutlookRunning()
        {
            // Any process named OUTLOOK counts as running, whatever its state.
            Process[] processes = Process.GetProcessesByName("OUTLOOK");
            if (processes.Length > 0)
                return true;

            // Mono runs Outlook.exe under the name mono: look for it in the command lines.
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    // For each mono process the NUL-separated command line is read, for example
                    // /proc/1234/cmdline for process id 1234; a process that exits meanwhile, or a
                    // system without /proc, throws and is skipped.
                    if (process.ProcessName.StartsWith("mono") && System.IO.File.ReadAllText("/proc/" + process.Id + "/cmdline").IndexOf("Outlook.exe", StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
                catch
                {
                }
            }
            return false;
        }

        void CheckOutlook()
        {
            // Loops for the life of the process; each pass waits in 5-second steps for Outlook to
            // appear, then in 2-second steps for it to go away.
            while (true)
            {
                if (!IsOutlookRunning())
                {
                    Thread.Sleep(5000);
                    continue;
                }

                _outlookRunning = true;

                // The argument 1 makes StartOutlookCallBackFct wait 5 seconds before starting.
                ThreadPool.QueueUserWorkItem(new WaitCallback(OutlookHandler.Root.StartOutlookCallBackFct), 1);

                MyPhoneComExtension.Root.OutlookRunStateChanged(true);

                //wait for outlook to be killed
                while (IsOutlookRunning())
                    Thread.Sleep(2000);

                _outlookRunning = false;

                // Passing 1 keeps StopOutlookIntegration from aborting this polling thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(OutlookHandler.Root.StopOutlookIntegration), 1);

                MyPhoneComExtension.Root.OutlookRunStateChanged(false);

                // After the short pause the loop goes back to waiting for a new Outlook process.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// starts a outlook polling thread
        /// </summary>
        internal static void StartOutlookThPool()
        {
            Log.Info("Start outlook integration");
            //create outlook polling obj so we can abort it later
            Thread outlookPolling = new Thread(OutlookHandler.Root.CheckOutlook);
            // As a background thread it does not keep the process alive at exit.
            outlookPolling.IsBackground = true;
            OutlookHandler.Root._outlookPollingTh = outlookPolling;
            // After this an immediate start is queued with a null argument, so an Outlook that is
            // already running is attached without delay; the polling loop will still see it and
            // queue a second, delayed start.
            outlookPolling.Start();

            //try to start immediately outlook integration
            ThreadPool.QueueUserWorkItem(OutlookHandler.Root.StartOutlookCallBackFct);
        }

        internal static void StopOutlookThPool()
        {
            // The null argument makes StopOutlookIntegration abort the polling thread before
            // stopping the integration.
            ThreadPool.QueueUserWorkItem(OutlookHandler.Root.StopOutlookIntegration);
        }
    }
}
