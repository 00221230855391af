/*
 * Wizard page where the user picks an operator extension from the main form's extension list and
 * types a voicemail extension number. SetFocus rebuilds the drop-down from Main.Extensions each
 * time it runs, keeping any earlier choice, and resets the voicemail default when the digit count
 * changes. ValidatePage checks the voicemail number against the digit count, the reserved list and
 * existing extensions. The Extension and VoiceMail properties expose the results.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace _welriRen{
	public class OperatorExtensionControl : WizardControl
	{
		/// <summary>
		/// Main supplies ExtensionDigits and Extensions, which are read both when the list is
		/// rebuilt and when the page is validated.
		/// </summary>
		private MainForm Main;

		private IContainer components;
		private GroupBox groupBox6;
		private ComboBox OperatingExtComboBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label1;
        private TextBox VoicemailExtComboBox;

		public OperatorExtensionControl(Control parent, MainForm mainform)
		{
			InitializeComponent();

			this.Parent = parent;
			this.Main = mainform;
			this.Dock = DockStyle.Fill;
		}
       
        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a translated message and
        /// focuses the control at fault. The method returns true only when every check passes.
        /// </summary>
        public override bool ValidatePage()
        {
            if (OperatingExtComboBox.SelectedIndex == -1)
            {
                MessageBox.Show(LangDict.GetTranslation("operator.msg.select"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OperatingExtComboBox.Focus();
                return false;
            }

            if (VoicemailExtComboBox.Text == String.Empty)
            {
                MessageBox.Show(LangDict.GetTranslation("voicemail.msg.enter"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                VoicemailExtComboBox.Focus();
                return false;
            }

            // The length must equal the digit count exactly, so with 3 digits "99" fails here even
            // though it is numeric.
            if (VoicemailExtComboBox.Text.Length != Main.ExtensionDigits)
            {
                MessageBox.Show(LangDict.GetTranslation("voicemail.msg.digits"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                VoicemailExtComboBox.Focus();
                return false;
            }

            // Any character outside 0-9 fails, including spaces and signs.
            System.Text.RegularExpressions.Regex regexObj = new System.Text.RegularExpressions.Regex("[^0-9]");
            if (regexObj.IsMatch(VoicemailExtComboBox.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("voicemail.msg.numeric"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                VoicemailExtComboBox.Focus();
                return false;
            }

            // Builds the all-nines number for the digit count. For 3 digits: 9*100 + 9*10 + 9*1 =
            // 999. With 0 digits the loop does not run and the value stays 0.
            int maxExt = 0;
            for (int i = Main.ExtensionDigits - 1; i >= 0; i--)
            {
                maxExt = maxExt + 9 * (int)Math.Pow(10, i);
            }

            String variableExt = maxExt.ToString();
            String controlExt = VoicemailExtComboBox.Text.Trim();

            // A reserved entry equal to the all-nines value is exempt, so the default voicemail
            // number such as "999" passes even if it is listed. Any other reserved match is
            // rejected.
            foreach (String ext in Program.reservExtensionList)
            {
                if ((ext != variableExt) && (ext == controlExt))
                {
                    MessageBox.Show(LangDict.GetTranslation("msg.extreserved"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    VoicemailExtComboBox.Focus();
                    return false;
                }
            }

            // The voicemail number must also differ from every extension already defined on the
            // main form.
            foreach (Extension extn in Main.Extensions)
            {
                if (extn.ExtensionNumber.Equals(controlExt))
                {
                    MessageBox.Show(LangDict.GetTranslation("msg.extreserved"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    VoicemailExtComboBox.Focus();
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// The selected text is saved before Clear, so the same extension is reselected if it still
		/// exists. Otherwise the first item is chosen, as long as the list is not empty.
		/// </summary>
		public override void SetFocus()
		{
			OperatingExtComboBox.Focus();

			String SelectedExtension = null;
			if (OperatingExtComboBox.SelectedItem != null)
			{
				SelectedExtension = OperatingExtComboBox.SelectedItem.ToString();
			}
			OperatingExtComboBox.Items.Clear();

			foreach (Extension extension in Main.Extensions)
			{
				OperatingExtComboBox.Items.Add(extension.ExtensionNumber);
				if (extension.ExtensionNumber == SelectedExtension)
					OperatingExtComboBox.SelectedIndex = OperatingExtComboBox.Items.Count-1;
			}
			if ((OperatingExtComboBox.Items.Count > 0) && (OperatingExtComboBox.SelectedIndex < 0))
			{
				OperatingExtComboBox.SelectedIndex = 0;
			}  

            // MaxLength also records the digit count last applied. The text is reset to all nines
            // only when that count changes, so a typed value survives revisits. Digit counts
            // outside 2-5 update MaxLength but leave the text as it is.
            if (VoicemailExtComboBox.MaxLength != Main.ExtensionDigits)
            {
                VoicemailExtComboBox.MaxLength = Main.ExtensionDigits;
                switch (Main.ExtensionDigits)
                {
                    case 2: VoicemailExtComboBox.Text = "99"; break;
                    case 3: VoicemailExtComboBox.Text = "999"; break;
                    case 4: VoicemailExtComboBox.Text = "9999"; break;
                    case 5: VoicemailExtComboBox.Text = "99999"; break;
                    default: break;
                }
            }
		}

		public string Extension
		{
			// Returns the selected item's text, or an empty string when nothing is selected.
			get { return OperatingExtComboBox.SelectedIndex >= 0 ? OperatingExtComboBox.Items[OperatingExtComboBox.SelectedIndex].ToString() : string.Empty; }
		}

		public string VoiceMail
		{
			// Returns the raw text without trimming it.
			get { return VoicemailExtComboBox.Text != String.Empty ? VoicemailExtComboBox.Text : string.Empty;}
		}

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
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.VoicemailExtComboBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OperatingExtComboBox = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox6.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.VoicemailExtComboBox);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.OperatingExtComboBox);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Location = new System.Drawing.Point(11, 42);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(399, 238);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            // 
            // VoicemailExtComboBox
            // 
            this.VoicemailExtComboBox.Location = new System.Drawing.Point(182, 130);
            this.VoicemailExtComboBox.Name = "VoicemailExtComboBox";
            this.VoicemailExtComboBox.Size = new System.Drawing.Size(61, 20);
            this.VoicemailExtComboBox.TabIndex = 1;
            this.VoicemailExtComboBox.Text = "99";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 133);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 2;
            this.label1.Tag = "operator.label.voicemail";
            this.label1.Text = "&Voice mail extension:";
            // 
            // OperatingExtComboBox
            // 
            this.OperatingExtComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OperatingExtComboBox.FormattingEnabled = true;
            this.OperatingExtComboBox.Location = new System.Drawing.Point(182, 98);
            this.OperatingExtComboBox.Name = "OperatingExtComboBox";
            this.OperatingExtComboBox.Size = new System.Drawing.Size(183, 21);
            this.OperatingExtComboBox.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 100);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 13);
            this.label16.TabIndex = 1;
            this.label16.Tag = "operator.label.extension";
            this.label16.Text = "&Operator Extension:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(7, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(386, 56);
            this.label12.TabIndex = 0;
            this.label12.Tag = "operator.label.text";
            this.label12.Text = "Select the Operator Extension which will be the default destination for inbound c" +
                "alls.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(5, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(115, 13);
            this.label13.TabIndex = 0;
            this.label13.Tag = "operator.label.title";
            this.label13.Text = "Operator Extension";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label13);
            this.panel6.Location = new System.Drawing.Point(11, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(398, 28);
            this.panel6.TabIndex = 7;
            // 
            // OperatorExtensionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.panel6);
            this.Name = "OperatorExtensionControl";
            this.Size = new System.Drawing.Size(559, 443);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

		}	
	}
}
