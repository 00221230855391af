/*
 * A wizard page where the user chooses either a new database configuration or a restore from a zip
 * backup. ValidatePage records the choice in configSetting; for a restore it rejects an empty
 * path, then runs IsValidBackup through Main.AsyncOp. IsValidBackup extracts matching XML entries
 * to temporary files with WriteFile and passes the latest one to IsInvalidBackup, which looks for
 * a version element. SetFocus and FinalizeNext share the first flag and previousExtDigits, so that
 * leaving the page with a different choice than on the previous visit makes Main.ClearExtensions
 * run.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using System.Xml;
using GenericUtilsNet;
using ICSharpCode.SharpZipLib.Zip;

namespace _welriRen
{
	public class ConfigurationOptions : WizardControl
	{
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private RadioButton RestoreRadioButton;
		private RadioButton NewConfigurationRadioButton;
		private Label label4;
		private Panel panel2;
		private Label label1;
		private Button browseButton;
		public TextBox restoreTextBox;
		private MainForm Main;	
		private int previousExtDigits = 3;
		private int configSetting = (int)ConfigurationOption.NEW_CONFIG;
		private bool first = true;

		/// <summary>
		/// Keeps the main form for its AsyncOp and ClearExtensions calls.
		/// </summary>
		public ConfigurationOptions(Control parent, MainForm mainform)
		{
			InitializeComponent();

			this.Parent = parent;
			Main=mainform;
			this.Dock = DockStyle.Fill;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			groupBox1 = new GroupBox();
			browseButton = new Button();
			restoreTextBox = new TextBox();
			RestoreRadioButton = new RadioButton();
			NewConfigurationRadioButton = new RadioButton();
			label4 = new Label();
			panel2 = new Panel();
			label1 = new Label();
			groupBox1.SuspendLayout();
			panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(browseButton);
			groupBox1.Controls.Add(restoreTextBox);
			groupBox1.Controls.Add(RestoreRadioButton);
			groupBox1.Controls.Add(NewConfigurationRadioButton);
			groupBox1.Location = new Point(11, 84);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(398, 124);
			groupBox1.TabIndex = 8;
			groupBox1.TabStop = false;
			// 
			// browseButton
			// 
			browseButton.Location = new Point(311, 65);
			browseButton.Name = "browseButton";
			browseButton.Size = new Size(61, 23);
			browseButton.TabIndex = 13;
			browseButton.Tag = "ConfigurationOptions.browseButton";
			browseButton.Text = "Browse...";
			browseButton.UseVisualStyleBackColor = true;
			browseButton.Click += new EventHandler(browseButton_Click);
			// 
			// restoreTextBox
			// 
			restoreTextBox.AllowDrop = true;
			restoreTextBox.BackColor = Color.White;
			restoreTextBox.Enabled = false;
			restoreTextBox.Location = new Point(40, 65);
			restoreTextBox.Name = "restoreTextBox";
			restoreTextBox.ReadOnly = true;
			restoreTextBox.Size = new Size(265, 20);
			restoreTextBox.TabIndex = 12;
			// 
			// RestoreRadioButton
			// 
			RestoreRadioButton.AutoSize = true;
			RestoreRadioButton.Location = new Point(21, 42);
			RestoreRadioButton.Name = "RestoreRadioButton";
			RestoreRadioButton.Size = new Size(150, 17);
			RestoreRadioButton.TabIndex = 4;
			RestoreRadioButton.Tag = "ConfigurationOptions.RestoreExistingDB";
			RestoreRadioButton.Text = "Restore Existing Database";
			RestoreRadioButton.UseVisualStyleBackColor = true;
			RestoreRadioButton.CheckedChanged += new EventHandler(RestoreRadioButton_CheckedChanged);
			// 
			// NewConfigurationRadioButton
			// 
			NewConfigurationRadioButton.AutoSize = true;
			NewConfigurationRadioButton.Checked = true;
			NewConfigurationRadioButton.Location = new Point(21, 19);
			NewConfigurationRadioButton.Name = "NewConfigurationRadioButton";
			NewConfigurationRadioButton.Size = new Size(161, 17);
			NewConfigurationRadioButton.TabIndex = 4;
			NewConfigurationRadioButton.TabStop = true;
			NewConfigurationRadioButton.Tag = "ConfigurationOptions.NewConfiguration";
			NewConfigurationRadioButton.Text = "New Database Configuration";
			NewConfigurationRadioButton.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			label4.Location = new Point(5, 7);
			label4.Name = "label4";
			label4.Size = new Size(79, 13);
			label4.TabIndex = 0;
			label4.Tag = "ConfigurationOptions.maintitle";
			label4.Text = "Setup option";
			// 
			// panel2
			// 
			panel2.BackColor = Color.Transparent;
			panel2.BorderStyle = BorderStyle.FixedSingle;
			panel2.Controls.Add(label4);
			panel2.Location = new Point(11, 3);
			panel2.Name = "panel2";
			panel2.Size = new Size(398, 28);
			panel2.TabIndex = 7;
			// 
			// label1
			// 
			label1.Location = new Point(11, 43);
			label1.Name = "label1";
			label1.Size = new Size(401, 42);
			label1.TabIndex = 9;
			label1.Tag = "ConfigurationOptions.message";
			label1.Text = "Select your setup option";
			// 
			// ConfigurationOptions
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(label1);
			this.Controls.Add(groupBox1);
			this.Controls.Add(panel2);
			this.Name = "ConfigurationOptions";
			this.Size = new Size(436, 240);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			this.ResumeLayout(false);
		}

		public int ConfigurationSetting
		{
			get{return configSetting;}
		}

		public override bool ValidatePage()
		{	
			if(NewConfigurationRadioButton.Checked)
			{
				configSetting = (int)ConfigurationOption.NEW_CONFIG;
				return true;
			}
			else if(RestoreRadioButton.Checked)
			{
				configSetting = (int)ConfigurationOption.RESTORE_DB;
				// IsValidBackup takes no arguments and reads the backup path from Tag, so Tag must
				// be set before the AsyncOp call.
				Tag=restoreTextBox.Text;

				if(restoreTextBox.Text == string.Empty)
				{
					MessageBox.Show(LangDict.GetTranslation("configuration.msg.filename"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				// AsyncOp hands back the boxed bool returned by IsValidBackup.
				if(!(bool)Main.AsyncOp(null, new BaseForm.FctToExecute(IsValidBackup), 
                        LangDict.GetTranslation("msg.backup"), false))
				{
					MessageBox.Show(LangDict.GetTranslation("msg.unsuppBackup"), Program.AppName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				return true;
			}

			// Reached only when neither radio button is checked.
			return false;
		}

		private object IsValidBackup()
		{
			ZipInputStream z = null;
			string strPath = string.Empty;

			try	
			{
				z=new ZipInputStream(File.OpenRead(Tag.ToString()));
				ZipEntry theEntry;
				while((theEntry = z.GetNextEntry()) != null) 
				{
					// Only root-level entries whose names contain ".xml" after the first character
					// qualify: "a.xml" has index 1 and passes, while ".xml" has index 0 and is
					// skipped.
					if(!theEntry.Name.Contains(@"\") && !theEntry.Name.Contains("/") && theEntry.Name.IndexOf(".xml") > 0) 
					{
						Random random = new Random();
						strPath = Path.Combine(Path.GetTempPath(), random.Next().ToString() + theEntry.Name);
						WriteFile(ref z, strPath);
					}
				}

				// strPath holds the most recently extracted entry, and only that file is checked
				// and then deleted in the finally block.
				if(strPath != string.Empty)
					if(!IsInvalidBackup(strPath))
						return true;
			}
			catch {}
			finally 
			{
				if(z!=null)
					z.Close();

				try{if(File.Exists(strPath))File.Delete(strPath);}catch{}
			}
			return false;
		}

		private bool IsInvalidBackup(string filePath)
		{
			XmlTextReader reader = null;

			try
			{
				// Returns true, meaning invalid, for a missing file, for unreadable XML through
				// the empty catch, and when no element named version appears in any letter case.
				if(!File.Exists(filePath))
					return true;

				reader = new XmlTextReader(filePath);

				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element && reader.Name.ToLower().Equals("version"))
						return false;
				}
			}
			catch{}
			finally
			{
				if(reader!=null)
					reader.Close();
			}

			return true;
		}

		private void WriteFile(ref ZipInputStream s, string filePath)
		{
			try
			{
				FileStream fs = File.Create(filePath);

				int size = 2048;
				byte[] data = new byte[2048];

				while(true)
				{
					// Read returns 0 at the end of the current zip entry, so only that entry's
					// bytes are copied.
					size = s.Read(data, 0, data.Length);

					if(size > 0)
						fs.Write(data, 0, size);
					else
						break;
				}

				fs.Close();
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		public override void SetFocus()
		{
			switch(configSetting)
			{
				case (int)ConfigurationOption.NEW_CONFIG:
					NewConfigurationRadioButton.Focus();
					break;
				case (int)ConfigurationOption.RESTORE_DB:
					RestoreRadioButton.Focus();
					break;
			}

			// The first visit keeps the initial value; later visits record the setting that was
			// active when the page was shown again.
			if(!first)
				previousExtDigits = configSetting;
		}

		public override bool FinalizeNext()
		{
			if(ConfigurationSetting == (int)ConfigurationOption.RESTORE_DB)
				Program.restoreFilePath = restoreTextBox.Text;			

			Utility.Log("Select Configuration Settings passed.");

			// Example: the user leaves with NEW_CONFIG, comes back, then picks restore;
			// previousExtDigits is NEW_CONFIG and differs from RESTORE_DB, so extensions are
			// cleared.
			if(!first && previousExtDigits != configSetting)
				Main.ClearExtensions();
			first = false;

			return true;
		}

		private void browseButton_Click(object sender, System.EventArgs e)
		{
			// The restore choice is selected even if the dialog is cancelled; the text box is
			// read-only, so this dialog is the only way to fill it.
			RestoreRadioButton.Checked = true;

			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Select the restore file";
			openFileDialog.Multiselect = false;
			openFileDialog.Filter = "ZipFiles(*.zip)|*.zip";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
				restoreTextBox.Text = openFileDialog.FileName;
		}

		private void RestoreRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on both check and uncheck, keeping WizardNewConfig the inverse of the restore
			// button.
			Program.WizardNewConfig = !RestoreRadioButton.Checked;
		}
	}

	
}
