/*
 * Starts as a marquee bar with a please-wait label, since the total may not be known yet. The
 * first SetValue with a positive total switches it to a continuous bar. The owner drives it by
 * calling SetValue as data arrives; the dialog itself downloads nothing.
 */
using System.Windows.Forms;

namespace WebGuiInterface
{
    /// <summary>
    /// Download progress dialog: a bar with the bytes received of the total. Closing it (Cancel or
    /// the window's close box) lets the owner abort the download through FormClosed and Tag.
    /// </summary>
    public class PrgrDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button cancelButton;

        public PrgrDialog(string title)
        {
            InitializeComponent();
            this.Text = title;
            this.label1.Text = Base_Controls.Language.GetTranslation("pleasewait") + "...";
            this.cancelButton.Text = Base_Controls.Language.GetTranslation("Cancel");
        }

        /// <summary>Total size; a bar with a known size leaves the marquee style.</summary>
        public void SetMaxValue(int maxVal)
        {
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.Maximum = maxVal;
        }

        /// <summary>Bytes received so far of max (kB shown in the label).</summary>
        public void SetValue(int pos, int max)
        {
            // The maximum is only reset when it changes; a max of zero or less keeps the previous
            // maximum and style.
            if (max > 0 && this.progressBar1.Maximum != max)
                SetMaxValue(max);
            // Clamped into the bar's range: for example, with a Maximum of 2048, a pos of 3000
            // shows 2048, and a negative pos shows Minimum.
            this.progressBar1.Value = System.Math.Max(this.progressBar1.Minimum, System.Math.Min(pos, this.progressBar1.Maximum));
            // Integer division rounds down, so 1500 bytes shows as 1 kB, and a max of zero shows
            // "0 kB" as the total.
            this.label1.Text = string.Format("{0} / {1} kB", pos / 1024, max / 1024);
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Only closes the form; stopping the download is left to whoever handles the close.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 20);
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.progressBar1.Location = new System.Drawing.Point(12, 35);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(260, 19);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.cancelButton.Location = new System.Drawing.Point(197, 62);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.ClientSize = new System.Drawing.Size(284, 94);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrgrDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
