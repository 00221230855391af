/*
 * Wizard page where the user names a VoIP provider and picks one from a list built from provider
 * templates under the application's document folder. The constructor fills the list and preselects
 * the first template. Picking an entry copies its text into the name box and looks up the matching
 * template, and both the provider data and the template are published through static fields on
 * Program. Leaving a non-empty name box publishes them too. The skip button sets Program.VoIPSkip
 * and advances the main form several pages.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using SOLLAVEX;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using _welriRen;


namespace _welriRen
{
	/// <summary>
	/// Main is used here only by the skip button, to drive the wizard's navigation.
	/// </summary>
	public class VoipGatewayControl : WizardControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox VoIPProviderTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button VoIPSkipButton;
		
		private MainForm Main;
		/// <summary>
		/// Template matched to the current selection; it starts as the first loaded template, or
		/// null when none load.
		/// </summary>
		private VoipProviderTemplate _voipProviderTempl;
		private VoipProviderData _providerData;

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
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.VoIPSkipButton = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.VoIPProviderTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.label29 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.groupBox9.SuspendLayout();
			this.panel8.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.VoIPSkipButton);
			this.groupBox9.Controls.Add(this.listBox1);
			this.groupBox9.Controls.Add(this.label3);
			this.groupBox9.Controls.Add(this.VoIPProviderTextBox);
			this.groupBox9.Controls.Add(this.label2);
			this.groupBox9.Controls.Add(this.label1);
			this.groupBox9.Controls.Add(this.linkLabel3);
			this.groupBox9.Location = new System.Drawing.Point(11, 42);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(399, 238);
			this.groupBox9.TabIndex = 8;
			this.groupBox9.TabStop = false;
			// 
			// VoIPSkipButton
			// 
			this.VoIPSkipButton.Location = new System.Drawing.Point(294,192);
			this.VoIPSkipButton.Name = "VoIPSkipButton";
			this.VoIPSkipButton.Size = new System.Drawing.Size(75, 23);
			this.VoIPSkipButton.TabIndex = 12;
			this.VoIPSkipButton.Tag = "voipgateways.skipbutton";
			this.VoIPSkipButton.Text = "Skip >>";
			this.VoIPSkipButton.UseVisualStyleBackColor = true;
			this.VoIPSkipButton.Click += new EventHandler (this.VoIPSkipButton_Click);
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(115, 50);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(254, 121);
			this.listBox1.TabIndex = 11;
			this.listBox1.SelectedIndexChanged += new System.EventHandler (this.listBox1_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 180);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(246, 13);
			this.label3.TabIndex = 10;
			this.label3.Tag = "voipgateways.providerurllink";
			this.label3.Text = "More 3rd party tested providers can be found here:";
			// 
			// VoIPProviderTextBox
			// 
			this.VoIPProviderTextBox.Location = new System.Drawing.Point(115, 21);
			this.VoIPProviderTextBox.Name = "VoIPProviderTextBox";
			this.VoIPProviderTextBox.Size = new System.Drawing.Size(254, 20);
			this.VoIPProviderTextBox.TabIndex = 9;
			this.VoIPProviderTextBox.TextChanged += new EventHandler(this.VoIPProviderTextBox_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(1, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 27);
			this.label2.TabIndex = 8;
			this.label2.Tag = "voipgateways.providername";
			this.label2.Text = "Name of Provider: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(1, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 89);
			this.label1.TabIndex = 6;
			this.label1.Tag = "voipgateways.providerlist";
			this.label1.Text = "Select VoIP Provider:";
			// 
			// linkLabel3
			// 
			this.linkLabel3.Location = new System.Drawing.Point(6, 197);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(266, 20);
			this.linkLabel3.TabIndex = 5;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Tag = "voipgateways.hyperlink.text";
			this.linkLabel3.Text = "http://wiki.vendor.example/voip-provider";
			this.linkLabel3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label29.Location = new System.Drawing.Point(5, 7);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(160, 13);
			this.label29.TabIndex = 0;
			this.label29.Tag = "voipgateways.label.title";
			this.label29.Text = "VoIP Gateways / Providers";
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.Transparent;
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Controls.Add(this.label29);
			this.panel8.Location = new System.Drawing.Point(11, 3);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(398, 28);
			this.panel8.TabIndex = 7;
			// 
			// VoipGatewayControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.panel8);
			this.Name = "VoipGatewayControl";
			this.Size = new System.Drawing.Size(420, 298);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.VoipGatewayControl_Paint);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.ResumeLayout(false);
		}

		private VoipGatewaySettingsControl voipDetailsForm = new VoipGatewaySettingsControl(null, null);

		/// <summary>
		/// The list is filled last, after _providerData exists, so later handlers always have it to
		/// write into.
		/// </summary>
		public VoipGatewayControl (Control parent, MainForm mainform)
		{
			InitializeComponent ();
			
			this.Parent = parent;
			Main = mainform;
			
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			
			
			_voipProviderTempl = null;
			// LostFocus is wired here in code rather than in InitializeComponent.
			VoIPProviderTextBox.LostFocus += VoIPProviderTextBox_LostFocus;
			
			_voipProviderTempl = null;
			
			_providerData = new VoipProviderData ();
			LoadVoIPProviderTemplate ();
			
		}
		
		/// <summary>
		/// Trims only on read, so "  Acme " gives "Acme", and whitespace-only text gives an empty
		/// string.
		/// </summary>
		public string GetVoIPProviderName
		{
			get
			{
				if(VoIPProviderTextBox.Text  != string.Empty)
				{
					return VoIPProviderTextBox.Text.Trim ();
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// The template lookup compares the list selection, not the typed text, so a typed name
		/// keeps whichever template was last chosen or preselected.
		/// </summary>
		private void VoIPProviderTextBox_LostFocus (object sender, System.EventArgs e)
		{
			if(VoIPProviderTextBox.Text  != string.Empty)
			{
				_providerData.ProviderName = VoIPProviderTextBox.Text;
				GetTemplateName ();
				Program.voipProviderData = _providerData;
				Program.voipProvTempl = _voipProviderTempl;
			}
		}

		private void linkLabel3_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.Cursor = Cursors.AppStarting;
            try
            {
                // The address comes from the translation key, not from the link label's displayed
                // text.
                System.Diagnostics.Process.Start(LangDict.GetTranslation("voipgateways.hyperlink.link"));
            }
            catch
            {
                // eat exception if the browser cannot be started
            }
			this.Cursor = Cursors.Arrow;
		}
		
		public override bool ValidatePage()
		{
			// Trimming in place means the validated text and everything read from the box
			// afterwards have no surrounding spaces.
			VoIPProviderTextBox.Text = VoIPProviderTextBox.Text.Trim ();
			if(ValidateVoIPProvider())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The name is checked before the selection, and focus moves to whichever control failed,
		/// so the user is sent to one problem at a time.
		/// </summary>
		private bool ValidateVoIPProvider ()
		{
			if(VoIPProviderTextBox.Text == string.Empty)
			{
				MessageBox.Show (LangDict.GetTranslation ("voipprovider.msg.name"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				VoIPProviderTextBox.Focus();
				return false;
			}
			else if(listBox1.SelectedIndex == -1)
			{
				MessageBox.Show (LangDict.GetTranslation ("voipprovider.msg.list"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				listBox1.Focus();
				return false;
			}
			else
			{
				return true;
			}
		}

		private void listBox1_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			// Choosing an entry overwrites any name the user typed with the entry's "Name -
			// Description" text.
			VoIPProviderTextBox.Text = listBox1.SelectedItem.ToString ();
			_providerData.ProviderName = VoIPProviderTextBox.Text;
			GetTemplateName ();
			
			Program.voipProvTempl = _voipProviderTempl;
			Program.voipProviderData = _providerData;
		}

		private void VoipGatewayControl_Paint (object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// Reloads the templates from disk on every call and takes the first one whose text equals
		/// the selected entry; if none match, or an error is logged, the previous template stays.
		/// </summary>
		private void GetTemplateName ()
		{
			try
			{
				string docDir = Program.AppDocPath;
				// The folder checked is AppDocPath combined with TemplatesPath and then
				// "provider".
				if (!Directory.Exists (Path.Combine (docDir, Path.Combine (Program.TemplatesPath, "provider"))))
				{
					// if the 'provider' directory does not exist just return
					return;
				}
				
				VoipProviderTemplate[] templs = Template.GetVoipProviderTemplates (SOLLAVEX.Configuration.PhoneSystem.Root, docDir);
				string name;
				foreach(VoipProviderTemplate templ in templs)
				{
					// This must be built exactly as in LoadVoIPProviderTemplate, or no entry would
					// ever match.
					name = templ.Name + " - " + templ.Description;
					if(listBox1.SelectedItem.ToString () == name)
					{
						_voipProviderTempl = templ;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Utility.Log (string.Format("Error: {0} \r\n Stack: {1}", ex.Message, ex.StackTrace));
			}
		}
		
		/// <summary>
		/// Fills the list in template order; if the provider folder is missing the list stays empty
		/// and the template stays null.
		/// </summary>
		private void LoadVoIPProviderTemplate ()
		{
			try
			{
				string docDir = Program.AppDocPath;
				
				if (!Directory.Exists (Path.Combine (docDir, Path.Combine (Program.TemplatesPath, "provider"))))
				{
					// if the 'provider' directory does not exist just return
					return;
				}

				VoipProviderTemplate[] templs = Template.GetVoipProviderTemplates (SOLLAVEX.Configuration.PhoneSystem.Root, docDir);
				foreach(VoipProviderTemplate templ in templs)
				{
					listBox1.Items.Add (templ.Name + " - " + templ.Description);
				}
				if(templs.Length > 0)
				{
					// The first template is preselected in the field even though no list entry is
					// selected yet.
					_voipProviderTempl = templs [0];
				}
			}
			catch (Exception ex)
			{
				Utility.Log (string.Format("Error: {0} \r\n Stack: {1}", ex.Message, ex.StackTrace));
			}
		}
		private void VoIPProviderTextBox_TextChanged (object sender, System.EventArgs e)
		{

		}
		
		private void VoIPSkipButton_Click (object sender, System.EventArgs e)
		{
			// The flag is set before navigating, so later pages can see that VoIP setup was
			// skipped.
			Program.VoIPSkip = true;
			Main.EnableNextBack (true);
			// Four MoveNext calls in a row step the wizard four pages forward from this one.
			Main.MoveNext (false, false);
			Main.MoveNext (false, false);
			Main.MoveNext (false, false);
			Main.MoveNext (false, false);
		}
	}
}
