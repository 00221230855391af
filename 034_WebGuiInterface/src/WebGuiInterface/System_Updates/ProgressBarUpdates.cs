using System;
using System.Threading;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.System_Updates
{
    /// <summary>
    /// Stands in the main panel with a progress bar while an update (or event log) screen loads
    /// its data (its MakeRequest, on a worker thread, invoking through this control); then puts
    /// the screen in its place in the panel.
    /// </summary>
    public class ProgressBarUpdates : BaseControl
    {
        private readonly Updates _inner;
        private readonly System.Windows.Forms.ProgressBar _progressBar;

        public ProgressBarUpdates(Updates inner)
        {
            _inner = inner;
            _progressBar = new System.Windows.Forms.ProgressBar();
            _progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            _progressBar.Location = new System.Drawing.Point(20, 20);
            _progressBar.Size = new System.Drawing.Size(200, 16);
            this.Controls.Add(_progressBar);
        }

        public Updates InnerControl { get { return _inner; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Thread worker = new Thread(Request);
            worker.IsBackground = true;
            worker.Start();
        }

        private void Request()
        {
            try
            {
                _inner.MakeRequest(this);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new System.Windows.Forms.MethodInvoker(ShowInner));
        }

        private void ShowInner()
        {
            Gizmox.WebGUI.Forms.Panel panel = Parent as Gizmox.WebGUI.Forms.Panel;
            if (panel != null && panel.Controls.Contains(this))
                Utilities.ControlToPanel(panel, _inner);
        }
    }
}
