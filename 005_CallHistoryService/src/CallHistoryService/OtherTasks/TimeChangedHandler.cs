/*
 * Runs a hidden, borderless, zero-size window on its own thread so that the process has a Windows
 * message loop for SystemEvents.TimeChanged, and passes each notification on through the static
 * TimeChanged event. Start launches the thread, which creates the form and blocks in
 * Application.Run. The form subscribes in Load and unsubscribes in FormClosing. Stop marshals
 * Close onto the form's thread, which ends the loop, so Start must have created the form first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using LoggerNet;

namespace CallHistoryService.OtherTasks
{
    internal static class TimeChangedHandler
    {
        private static HiddenForm _hiddenForm;
        private class HiddenForm : Form
        {
            private IContainer components;

            public HiddenForm()
            {
                InitializeComponent();
            }

            private void HiddenForm_Load(object sender, EventArgs e)
            {
                SystemEvents.TimeChanged += SystemEvents_TimeChanged;
            }

            private void HiddenForm_FormClosing(object sender, FormClosingEventArgs e)
            {
                SystemEvents.TimeChanged -= SystemEvents_TimeChanged;
            }

            private void SystemEvents_TimeChanged(object sender, EventArgs e)
            {
                try
                {
                    // Exceptions from subscribers are logged here, so they don't propagate into
                    // the message loop of the hidden form's thread.
                    if (TimeChanged != null)
                        TimeChanged();
                }
                catch (Exception ex)
                {
                    Log.Error("An error occurred while calling time changed event");
                    Log.Exception(ex);
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.SuspendLayout();
                this.AutoScaleDimensions = new SizeF(6F, 13F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.ClientSize = new Size(0, 0);
                this.FormBorderStyle = FormBorderStyle.None;
                this.Name = "HiddenForm";
                this.Text = "HiddenForm";
                this.WindowState = FormWindowState.Minimized;
                this.Load += new EventHandler(this.HiddenForm_Load);
                this.FormClosing += new FormClosingEventHandler(this.HiddenForm_FormClosing);
                this.ResumeLayout(false);
            }
        }

        internal static event MethodInvoker TimeChanged;

        internal static void Start()
        {
            Log.Info("Start message pump thread");
            new Thread(RunMessagePump).Start();
        }

        internal static void Stop()
        {
            try
            {
                // Invoke runs Close on the thread that owns the form; if the form is not yet
                // created or already gone, the exception is logged instead.
                _hiddenForm.Invoke((MethodInvoker) (() => _hiddenForm.Close()));
            }
            catch (Exception e)
            {
                Log.Error("An error occurred while closing time changed handler");
                Log.Exception(e);
            }
        }

        private static void RunMessagePump()
        {
            Log.Info("Start message pump for timer change events");
            _hiddenForm = new HiddenForm();
            Application.Run(_hiddenForm);
        }
    }
}
