/*
 * Lets the user edit a mail template kept as a text file under the application's templates folder.
 * OnLoad fills the multiline text box from that file when it exists. Save overwrites the file with
 * the box's text and then closes the form, and Cancel closes it without writing. Read or write
 * errors are shown in a translated message box instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Language = WebGuiInterface.Base_Controls.Language;

namespace WebGuiInterface
{
	public class CustmizeMail : BaseForm
    {
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.Panel buttonsPanel;
		private Gizmox.WebGUI.Forms.Button saveButton;
		private Gizmox.WebGUI.Forms.Button cancelButton;
		private Gizmox.WebGUI.Forms.TextBox mailTextBox;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
			this.saveButton = new Gizmox.WebGUI.Forms.Button();
			this.cancelButton = new Gizmox.WebGUI.Forms.Button();
			this.mailTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.SuspendLayout();
		
			// buttonsPanel
			this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.buttonsPanel.Controls.Add(this.saveButton);
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Location = new System.Drawing.Point(450, 342);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(163, 29);
			this.buttonsPanel.TabIndex = 44;

			// saveButton
			this.saveButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
			this.saveButton.Location = new System.Drawing.Point(3, 2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 41;
			this.saveButton.Text = "custmail.save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			this.saveButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.saveButton_KeyDown);

			// cancelButton
			this.cancelButton.Location = new System.Drawing.Point(84, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 42;
			this.cancelButton.Text = "cncbtn";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);

			// mailTextBox
			this.mailTextBox.Location = new System.Drawing.Point(12, 12);
			this.mailTextBox.Multiline = true;
			this.mailTextBox.Name = "mailTextBox";
			this.mailTextBox.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Both;
			this.mailTextBox.Size = new System.Drawing.Size(596, 324);
			this.mailTextBox.TabIndex = 45;

			// CustmizeMail
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.mailTextBox);
			this.Controls.Add(this.buttonsPanel);
			this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Size = new System.Drawing.Size(620, 383);
			this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
			this.Text = "custmail.title";
			this.ResumeLayout(false);

		}
		public CustmizeMail()
		{
			InitializeComponent();
        }

		protected override void OnLoad(EventArgs e)
		{
            StreamReader streamReader = null;
            try
            {
                // saveButton_Click builds this same path, so the two must change together.
                string filePath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.TemplatesPath), "MailTemplate.txt");
                // When the file is missing, the box stays empty with no message, and a later save
                // creates the file.
                if (File.Exists(filePath))
                {
                    streamReader = new StreamReader(filePath);
                    this.mailTextBox.Text = streamReader.ReadToEnd();
                    streamReader.Close();
                }
            }
            catch (Exception ex)
            {
                // The reader may still be open if ReadToEnd threw, so it is closed here as well.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
            // Runs after the read whether it succeeded, failed or was skipped.
            base.OnLoad(e);
        }

        private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void saveButton_Click(object sender, EventArgs e)
        {
            StreamWriter streamWriter = null;
            try
            {
                // StreamWriter replaces the whole file with the box's current text.
                streamWriter = new StreamWriter(Path.Combine(Path.Combine(Utilities.AppPath, Utilities.TemplatesPath), "MailTemplate.txt"));
                streamWriter.Write(this.mailTextBox.Text);
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
            // The form closes after a successful write and after a reported failure alike.
            Close();
		}

		/// <summary>
		/// Key events on the save button take the same save-then-close path as a click.
		/// </summary>
		private void saveButton_KeyDown(object objSender, KeyEventArgs objArgs)
		{
			saveButton_Click(saveButton, System.EventArgs.Empty);

		}
	}
}
