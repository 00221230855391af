/*
 * The closing wizard page, showing a completion message and two links. Each link handler starts
 * its own link text with Process.Start, swaps to a busy cursor while it launches, and ignores
 * launch failures.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Microsoft.Win32;
using GenericUtilsNet;

namespace _welriRen
{
	public class CongratulationsControl : WizardControl
	{
		private MainForm Main;
		private System.ComponentModel.IContainer components;
		private Label label34;
		private LinkLabel WebLink3CX;
		private Label label41;
		private LinkLabel FinishURLLink;
		private Panel panel11;
		private Label label40;

		public CongratulationsControl(Control parent, MainForm mainform)
		{
			InitializeComponent();

			// Attaches itself to the given parent and fills it.
			this.Parent = parent;
			Main=mainform;
			this.Dock = DockStyle.Fill;
		}

		private void FinishURLLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Cursor = Cursors.AppStarting;
			// A failed launch is swallowed, and the cursor is restored either way.
			try
			{
				Process.Start(FinishURLLink.Text);
			}
			catch{}
			Cursor = Cursors.Arrow;
		}

		private void WebLink3CX_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Cursor = Cursors.AppStarting;
			try
			{
				Process.Start(WebLink3CX.Text);
			}
			catch{}
			Cursor = Cursors.Arrow;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CongratulationsControl));
			label34 = new Label();
			WebLink3CX = new LinkLabel();
			label41 = new Label();
			FinishURLLink = new LinkLabel();
			panel11 = new Panel();
			label40 = new Label();
			panel11.SuspendLayout();
			this.SuspendLayout();
			// 
			// label34
			// 
			label34.Location = new Point(11, 172);
			label34.Name = "label34";
			label34.Size = new Size(394, 29);
			label34.TabIndex = 14;
			label34.Tag = "finalize.label.thankyou";
			label34.Text = "Thank you for using BRIVOLIA Phone System, for more information about BRIVOLIA , please visit our web site at the following link:";
			// 
			// WebLink3CX
			// 
			WebLink3CX.AutoSize = true;
			WebLink3CX.Location = new Point(11, 204);
			WebLink3CX.Name = "WebLink3CX";
			WebLink3CX.Size = new Size(105, 13);
			WebLink3CX.TabIndex = 12;
			WebLink3CX.TabStop = true;
			WebLink3CX.Tag = "finalize.hyperlink.homepage";
			WebLink3CX.Text = "http://www.phonevendor.example";
			WebLink3CX.LinkClicked += new LinkLabelLinkClickedEventHandler(WebLink3CX_LinkClicked);
			// 
			// label41
			// 
			label41.AutoSize = true;
			label41.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			label41.ForeColor = SystemColors.ControlText;
			label41.Location = new Point(5, 7);
			label41.Name = "label41";
			label41.Size = new Size(314, 13);
			label41.TabIndex = 0;
			label41.Tag = "finalize.label.title";
			label41.Text = "Congratulations – Initial setup completed successfully!";
			// 
			// FinishURLLink
			// 
			FinishURLLink.AutoSize = true;
			FinishURLLink.Location = new Point(11, 148);
			FinishURLLink.Name = "FinishURLLink";
			FinishURLLink.Size = new Size(290, 13);
			FinishURLLink.TabIndex = 13;
			FinishURLLink.TabStop = true;
			FinishURLLink.Tag = "finalize.hyperlink.features";
			FinishURLLink.Text = "http://www.phonevendor.example/phone-system/edition-comparison.html";
			FinishURLLink.LinkClicked += new LinkLabelLinkClickedEventHandler(FinishURLLink_LinkClicked);
			// 
			// panel11
			// 
			panel11.BackColor = Color.Transparent;
			panel11.BorderStyle = BorderStyle.FixedSingle;
			panel11.Controls.Add(label41);
			panel11.Location = new Point(11, 3);
			panel11.Name = "panel11";
			panel11.Size = new Size(398, 28);
			panel11.TabIndex = 10;
			// 
			// label40
			// 
			label40.Location = new Point(11, 44);
			label40.Name = "label40";
			label40.Size = new Size(394, 97);
			label40.TabIndex = 11;
			label40.Tag = "finalize.label.text";
			label40.Text = resources.GetString("label40.Text");
			// 
			// CongratulationsControl
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(label34);
			this.Controls.Add(WebLink3CX);
			this.Controls.Add(FinishURLLink);
			this.Controls.Add(panel11);
			this.Controls.Add(label40);
			this.Name = "CongratulationsControl";
			this.Size = new Size(677, 456);
			panel11.ResumeLayout(false);
			panel11.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
