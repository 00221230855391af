/*
 * Shows a marquee bar while a report is prepared. With no control box, Cancel is the only way for
 * the user to close it. Subscribers to CancelPressed are told before the box closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelnoVio
{
	/// <summary>
	/// Modal "preparing report" box shown while a report is prepared on a worker thread. The
	/// worker closes it when the report is ready; Cancel raises CancelPressed and closes it.
	/// </summary>
	public class ProgressBar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button cancelButton;

		public event MethodInvoker CancelPressed;

		public ProgressBar()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = true;
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Text = "Preparing report, please wait...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 36);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(260, 20);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(197, 66);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ProgressBar
			// 
			this.ClientSize = new System.Drawing.Size(284, 101);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.Name = "ProgressBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BRIVOLIA Call Reporter";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// The null check lets Cancel still close the box when nobody subscribed.
			if (CancelPressed != null)
				CancelPressed();
			this.Close();
		}
	}
}
