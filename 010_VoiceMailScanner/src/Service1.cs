/*
 * Runs a Windows service whose worker thread repeatedly calls RunIteration on a BoxesMonitor,
 * gated by one shared static ManualResetEvent. OnStart sets the event and starts the thread,
 * OnPause resets it so the loop blocks after its current iteration, and OnContinue sets it again.
 * OnStop resets it, waits, then aborts the thread, whose finally block closes the monitor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using LoggerNet;

namespace VoiceMailScanner
{
    public class Service1 : ServiceBase
    {
        public Service1()
        {
            InitializeComponent();
        }

        Thread workerThread = null;
        static public string mServiceName;
        private IContainer components;

        protected override void OnStart(string[] args)
        {
            // A worker is created only when none exists or the previous one is unstarted or
            // stopped, so a live worker is never duplicated.
            if (workerThread == null || (workerThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) != 0)
            {
                workerThread = new Thread(new ThreadStart(ServiceWorkerMethod));
                Log.Info("Creating Worker thread OnStart");
                // The event is set before the thread starts so the first WaitOne in the loop
                // passes straight through.
                pause.Set();
                workerThread.Start();
            }
        }


        /// <summary>
        /// Signalled means the worker runs; reset means it blocks at the end of its next iteration.
        /// </summary>
        private static ManualResetEvent pause = new ManualResetEvent(false);

        protected override void OnStop()
        {
            RequestAdditionalTime(4000);

            if (workerThread != null)
            {
                if (workerThread.IsAlive)
                {
                    pause.Reset();
                    // The sleep gives the worker time to finish its iteration and block on the
                    // event before Abort.
                    Thread.Sleep(3000);
                    Log.Info("Signaling Worker thread OnStop");
                    workerThread.Abort();
                }
            }

            ExitCode = 0;
        }

        public void ServiceWorkerMethod()
        {
            int i = 0;
            try
            {
                Thread.Sleep(10);

                BoxesMonitor mon = new BoxesMonitor();
                try
                {
                    mon.init();
                    while (true)
                    {
                        // Logs on every eighth pass, at i = 7, 15, 23 and so on.
                        if (i % 8 == 7) Log.Info("alive (iter=" + i + ")");
                        Thread.Sleep(10);
                        mon.RunIteration();
                        i++;
                        pause.WaitOne();
                    }
                }
                catch (ThreadAbortException)
                {
                    Log.Info("Worker thread terminating");
                }
                finally
                {
                    // Runs after an abort and also when init or RunIteration throws, so the
                    // monitor is closed once the inner try is entered.
                    mon.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Info("--Worker thread exception");
                Log.Exception(ex);
            }
        }

        protected override void OnPause()
        {
            if (workerThread != null)
            {
                // Pausing is skipped when the thread is suspended or a suspend has been requested.
                if (workerThread.IsAlive && (workerThread.ThreadState & (System.Threading.ThreadState.SuspendRequested | System.Threading.ThreadState.Suspended)) == 0)
                {
                    pause.Reset();
                    Thread.Sleep(2000);
                    Log.Info("Signaling Worker thread OnPause");
                }
            }
        }

        protected override void OnShutdown()
        {
        }

        protected override void OnContinue()
        {
            if (workerThread != null && workerThread.IsAlive)
            {
                pause.Set();
                Log.Info("Signaling Worker thread OnContinue");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            CanPauseAndContinue = true;
            ServiceName = "zalneMex";
        }
    }
}
