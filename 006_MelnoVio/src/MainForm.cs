/*
 * Builds the main window and opens each report as a modal dialog. The constructor lays out the
 * controls and sets the title, adding the tenant name when one is set. OnLoad then loads the
 * licence once, before the window first shows, and sets the call-centre group's state from the
 * result. Every report button, and Server Settings, comes from NewButton. NewButton pairs each
 * button with a factory that makes a fresh dialog on every click. Exit simply closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelnoVio.CallCenterReports;

namespace MelnoVio
{
	/// <summary>
	/// Main window: opens each report dialog. The call-centre reports are offered only when the
	/// licence grants them (Utility.IsCCE).
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.GroupBox reportsGroupBox;
		private System.Windows.Forms.Button callLogsButton;
		private System.Windows.Forms.Button specialReportsButton;
		/// <summary>
		/// Holds the four call-centre chart buttons, so OnLoad can enable or disable them all
		/// through this one box.
		/// </summary>
		private System.Windows.Forms.GroupBox cceGroupBox;
		private System.Windows.Forms.Button answUnanswChartButton;
		private System.Windows.Forms.Button answeredChartButton;
		private System.Windows.Forms.Button unansweredChartButton;
		private System.Windows.Forms.Button teamWaitTimeButton;
		/// <summary>
		/// NewButton gives this button top 0, but it sits on the form itself, so
		/// InitializeComponent moves it to y 310, below both group boxes.
		/// </summary>
		private System.Windows.Forms.Button serverSettingsButton;
		private System.Windows.Forms.Button exitButton;

		public MainForm()
		{
			InitializeComponent();
			string tenantName = GenericUtilsNet.GlobalProperties.TenantName;
			// Program.Main looks for this exact title to bring a running instance forward.
			this.Text = "BRIVOLIA Call Reporter";
			// A null or empty tenant name leaves the title as set above; a tenant named North
			// gives the title followed by " North".
			if (tenantName != null && tenantName != string.Empty)
				this.Text = string.Format("{0} {1}", this.Text, tenantName);
		}

		protected override void OnLoad(EventArgs e)
		{
			// LoadLicence gives null when the file does not load, and IsCCE decides the group's
			// state from whatever it receives.
			cceGroupBox.Enabled = Utility.IsCCE(LoadLicence());
			// The base call raises Load, so Load handlers already see the group's final Enabled
			// state.
			base.OnLoad(e);
		}

		/// <summary>
		/// Returns the licence only when LoadLicenceFile reports success for AppPath combined with
		/// LicPath. A false result gives null silently; an exception gives null and is logged with
		/// its message.
		/// </summary>
		private static cmStatus.Licence LoadLicence()
		{
			try
			{
				cmStatus.Licence licence = new cmStatus.Licence();
				if (licence.LoadLicenceFile(Path.Combine(Utility.AppPath, Utility.LicPath)))
					return licence;
			}
			catch (Exception ex)
			{
				Utility.Log("Licence not loaded -- Call Reporter " + ex.Message);
			}
			return null;
		}

		/// <summary>
		/// The buttons are created before the group boxes are filled, since each box's Controls.Add
		/// needs them. Inside a box they sit at x 12 with tops 30 apart.
		/// </summary>
		private void InitializeComponent()
		{
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.reportsGroupBox = new System.Windows.Forms.GroupBox();
			this.cceGroupBox = new System.Windows.Forms.GroupBox();
			this.callLogsButton = NewButton("callLogsButton", "Call &Logs", 20, delegate { return new CrystalFilter(); });
			this.specialReportsButton = NewButton("specialReportsButton", "&Special Queue Reports", 50, delegate { return new SpecialReports(); });
			this.answUnanswChartButton = NewButton("answUnanswChartButton", "Answered and Unanswered Calls", 20, delegate { return new Chart_AnswUnanswCalls(); });
			this.answeredChartButton = NewButton("answeredChartButton", "&Answered Calls", 50, delegate { return new Chart_AnsweredCalls(); });
			this.unansweredChartButton = NewButton("unansweredChartButton", "&Unanswered Calls", 80, delegate { return new Chart_UnAnsweredCalls(); });
			this.teamWaitTimeButton = NewButton("teamWaitTimeButton", "Answered Calls - &Waiting Time", 110, delegate { return new TeamAnsw_WaitTime(); });
			this.serverSettingsButton = NewButton("serverSettingsButton", "Server S&ettings", 0, delegate { return new ServerSettings(); });
			this.exitButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Image = global::MelnoVio.Properties.Resources._brivolia_logo;
			this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(260, 40);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// reportsGroupBox
			// 
			this.reportsGroupBox.Controls.Add(this.callLogsButton);
			this.reportsGroupBox.Controls.Add(this.specialReportsButton);
			this.reportsGroupBox.Location = new System.Drawing.Point(12, 60);
			this.reportsGroupBox.Name = "reportsGroupBox";
			this.reportsGroupBox.Size = new System.Drawing.Size(260, 86);
			this.reportsGroupBox.Text = "Call Reports";
			// 
			// cceGroupBox
			// 
			this.cceGroupBox.Controls.Add(this.answUnanswChartButton);
			this.cceGroupBox.Controls.Add(this.answeredChartButton);
			this.cceGroupBox.Controls.Add(this.unansweredChartButton);
			this.cceGroupBox.Controls.Add(this.teamWaitTimeButton);
			this.cceGroupBox.Location = new System.Drawing.Point(12, 152);
			this.cceGroupBox.Name = "cceGroupBox";
			this.cceGroupBox.Size = new System.Drawing.Size(260, 146);
			this.cceGroupBox.Text = "Call Center Reports (CCE)";
			// 
			// serverSettingsButton
			// 
			this.serverSettingsButton.Location = new System.Drawing.Point(12, 310);
			this.serverSettingsButton.Size = new System.Drawing.Size(125, 26);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(147, 310);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(125, 26);
			this.exitButton.Text = "E&xit";
			this.exitButton.Click += delegate { this.Close(); };
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(284, 348);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.reportsGroupBox);
			this.Controls.Add(this.cceGroupBox);
			this.Controls.Add(this.serverSettingsButton);
			this.Controls.Add(this.exitButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A button that opens a new instance of its report dialog modally.
		/// </summary>
		private System.Windows.Forms.Button NewButton(string name, string text, int top, Func<Form> dialog)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.Location = new System.Drawing.Point(12, top);
			button.Name = name;
			button.Size = new System.Drawing.Size(236, 26);
			button.Text = text;
			// The factory runs on every click, so each click shows a new dialog instance owned by
			// this form. The using block disposes it once ShowDialog returns, however it was
			// closed.
			button.Click += delegate
			{
				using (Form f = dialog())
					f.ShowDialog(this);
			};
			return button;
		}
	}
}
