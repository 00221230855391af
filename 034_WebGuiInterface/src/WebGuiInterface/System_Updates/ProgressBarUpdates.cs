using System;
using System.Threading;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.System_Updates
{
    /// <summary>
    /// Shows an update (or event log) screen with a progress bar on top while the screen loads its
    /// data (its MakeRequest) on a worker thread; the bar goes when the request ends.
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
            _progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            _progressBar.Height = 16;
            _inner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(_inner);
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
                _inner.MakeRequest(_inner);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            finally
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate { _progressBar.Visible = false; }));
            }
        }
    }
}
