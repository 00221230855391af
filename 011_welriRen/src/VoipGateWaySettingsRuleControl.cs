/*
 * Wizard page that collects a basic outbound call rule for a VoIP provider: a rule name, a number
 * prefix, the extensions calls come from, and a number length. On Load the rule name defaults to
 * "Rule for " followed by Main.VoIPProviderName. ValidatePage hands off to
 * ValidateVoIPProviderSettings. That method checks each field's length and parses it with
 * Program.CheckRanges, then ProcessPrefixList expands the parsed prefix ranges and writes them
 * back into the prefix box as a comma list. The Skip button sets Program.VoIPCallRuleSkip and
 * advances the wizard through Main.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

namespace _welriRen{
	
	public class VoipGateWaySettingsRuleControl : WizardControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox callsToNoLengthTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox callsFromExtTextBox;
        private System.Windows.Forms.Label calFromExtLabel;
        private System.Windows.Forms.TextBox callsToNoStartTextBox;
        private System.Windows.Forms.Label callToNoLabel;
        private System.Windows.Forms.TextBox ruleNameTextBox;
        private System.Windows.Forms.Label label2;
        private Button VoIPSkipButton;
        /// <summary>
        /// Main supplies the provider name, the extension digit count and the wizard navigation.
        /// </summary>
        private MainForm Main;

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
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.VoIPSkipButton = new System.Windows.Forms.Button();
            this.callsToNoLengthTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.callsFromExtTextBox = new System.Windows.Forms.TextBox();
            this.calFromExtLabel = new System.Windows.Forms.Label();
            this.callsToNoStartTextBox = new System.Windows.Forms.TextBox();
            this.callToNoLabel = new System.Windows.Forms.Label();
            this.ruleNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.groupBox9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.VoIPSkipButton);
            this.groupBox9.Controls.Add(this.callsToNoLengthTextBox);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.callsFromExtTextBox);
            this.groupBox9.Controls.Add(this.calFromExtLabel);
            this.groupBox9.Controls.Add(this.callsToNoStartTextBox);
            this.groupBox9.Controls.Add(this.callToNoLabel);
            this.groupBox9.Controls.Add(this.ruleNameTextBox);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Location = new System.Drawing.Point(11, 42);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(399, 238);
            this.groupBox9.TabIndex = 8;
            this.groupBox9.TabStop = false;
            // 
            // VoIPSkipButton
            // 
            this.VoIPSkipButton.Location = new System.Drawing.Point(304, 187);
            this.VoIPSkipButton.Name = "VoIPSkipButton";
            this.VoIPSkipButton.Size = new System.Drawing.Size(75, 23);
            this.VoIPSkipButton.TabIndex = 13;
            this.VoIPSkipButton.Tag = "voipgateways.skipbutton";
            this.VoIPSkipButton.Text = "Skip >>";
            this.VoIPSkipButton.UseVisualStyleBackColor = true;
            this.VoIPSkipButton.Click += new System.EventHandler(this.VoIPSkipButton_Click);
            // 
            // callsToNoLengthTextBox
            // 
            this.callsToNoLengthTextBox.Location = new System.Drawing.Point(220, 148);
            this.callsToNoLengthTextBox.Name = "callsToNoLengthTextBox";
            this.callsToNoLengthTextBox.Size = new System.Drawing.Size(159, 20);
            this.callsToNoLengthTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(25, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(189, 29);
            this.label5.TabIndex = 7;
            this.label5.Tag = "voipgateways.numberlength";
            this.label5.Text = "Calls to Numbers with a length of";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // callsFromExtTextBox
            // 
            this.callsFromExtTextBox.Location = new System.Drawing.Point(220, 122);
            this.callsFromExtTextBox.Name = "callsFromExtTextBox";
            this.callsFromExtTextBox.Size = new System.Drawing.Size(159, 20);
            this.callsFromExtTextBox.TabIndex = 2;
            // 
            // calFromExtLabel
            // 
            this.calFromExtLabel.Location = new System.Drawing.Point(25, 118);
            this.calFromExtLabel.Name = "calFromExtLabel";
            this.calFromExtLabel.Size = new System.Drawing.Size(189, 26);
            this.calFromExtLabel.TabIndex = 5;
            this.calFromExtLabel.Tag = "voipgateways.callsextension";
            this.calFromExtLabel.Text = "Calls from extension(s)";
            this.calFromExtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // callsToNoStartTextBox
            // 
            this.callsToNoStartTextBox.Location = new System.Drawing.Point(220, 96);
            this.callsToNoStartTextBox.Name = "callsToNoStartTextBox";
            this.callsToNoStartTextBox.Size = new System.Drawing.Size(159, 20);
            this.callsToNoStartTextBox.TabIndex = 1;
            // 
            // callToNoLabel
            // 
            this.callToNoLabel.Location = new System.Drawing.Point(25, 90);
            this.callToNoLabel.Name = "callToNoLabel";
            this.callToNoLabel.Size = new System.Drawing.Size(181, 28);
            this.callToNoLabel.TabIndex = 3;
            this.callToNoLabel.Tag = "voipgateways.callsstarting";
            this.callToNoLabel.Text = "Calls to numbers starting with (Prefix) ";
            this.callToNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ruleNameTextBox
            // 
            this.ruleNameTextBox.Location = new System.Drawing.Point(220, 70);
            this.ruleNameTextBox.Name = "ruleNameTextBox";
            this.ruleNameTextBox.Size = new System.Drawing.Size(159, 20);
            this.ruleNameTextBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 1;
            this.label2.Tag = "voipgateways.rulename";
            this.label2.Text = "Rule Name";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 35);
            this.label1.TabIndex = 0;
            this.label1.Tag = "voipgateways.RuleTitle";
            this.label1.Text = "Create a basic Outbound Call Rule to configure this VOIP Provider account. You ca" +
                "n later modify advanced settings after BRIVOLIA PhoneSystem is installed. ";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(5, 7);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(203, 13);
            this.label29.TabIndex = 0;
            this.label29.Tag = "voipgateways.label.title";
            this.label29.Text = "VoIP Gateways / Providers Details";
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
            // VoipGateWaySettingsRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.panel8);
            this.Name = "VoipGateWaySettingsRuleControl";
            this.Size = new System.Drawing.Size(420, 298);
            this.Load += new System.EventHandler(this.VoipGateWaySettingsRuleControl_Load);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);
        }
		
		public VoipGateWaySettingsRuleControl(Control parent, MainForm mainform)
		{
			InitializeComponent();

			this.Parent = parent;
			this.Main = mainform;
			this.Dock = DockStyle.Fill;
		}
        //VoIPGateWay RuleName
        public string GetVoIPRuleName
        {
            // The getters return trimmed text, or an empty string when the box is empty.
            get { return ruleNameTextBox.Text != String.Empty ? ruleNameTextBox.Text.Trim() : string.Empty; }
        }
        //VoIPGateWay Outbound call prefix
        public string GetRulePrefix
        {
            get { return callsToNoStartTextBox.Text != String.Empty ? callsToNoStartTextBox.Text.Trim() : string.Empty; }
        }

        //VoIPGateWay extensions
        public string GetCallsExtensions
        {
            get { return callsFromExtTextBox.Text != String.Empty ? callsFromExtTextBox.Text.Trim() : string.Empty; }
        }

        //VoIPGateWay length
        public string GetCallLength
        {
            get { return callsToNoLengthTextBox.Text != String.Empty ? callsToNoLengthTextBox.Text.Trim() : string.Empty; }
        }
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Any exception from opening the translated link is swallowed, so the cursor is always
			// restored.
			Cursor = Cursors.AppStarting;
			try { System.Diagnostics.Process.Start(LangDict.GetTranslation("voipgateways.hyperlink.link")); }
			catch{}
			Cursor = Cursors.Arrow;		
		}

        public override bool ValidatePage()
        {
            if (ValidateVoIPProviderSettings())
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// A rule name is required. The prefix, extension and length fields are optional, and each
        /// is checked only when it is not empty: first for more than 255 characters, then by
        /// parsing with Program.CheckRanges.
        /// </summary>
        private bool ValidateVoIPProviderSettings()
        {
            //RuleName
            if (ruleNameTextBox.Text == string.Empty)
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.rulename"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ruleNameTextBox.Focus();
                return false;
            }

            //VoIP Provider Prefix
            if (callsToNoStartTextBox.Text != string.Empty && callsToNoStartTextBox.Text.Length > 255)
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.callprefix"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsToNoStartTextBox.Focus();
                return false;
            }

            System.Collections.Generic.List<System.Web.UI.Pair> prefixList = new System.Collections.Generic.List<System.Web.UI.Pair>();

            // CheckRanges fills prefixList with Pair entries that ProcessPrefixList reads. The
            // extension check passes Main.ExtensionDigits as the last argument, while the prefix
            // and length checks pass 0.
            if (callsToNoStartTextBox.Text != string.Empty && !Program.CheckRanges(callsToNoStartTextBox.Text, "", prefixList, "", 0))
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.callprefix"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsToNoStartTextBox.Focus();
                return false;
            }
            else if (callsToNoStartTextBox.Text != string.Empty && !ProcessPrefixList(prefixList))
                return false;

            //VoIP Gateway Extension
            if (callsFromExtTextBox.Text != string.Empty && callsFromExtTextBox.Text.Length > 255)
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.callsextension"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsFromExtTextBox.Focus();
                return false;
            }

            System.Collections.Generic.List<System.Web.UI.Pair> ExtensionList = new System.Collections.Generic.List<System.Web.UI.Pair>();

            if (callsFromExtTextBox.Text != string.Empty && !Program.CheckRanges(callsFromExtTextBox.Text, "", ExtensionList, "", Main.ExtensionDigits))
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.callsextension"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsFromExtTextBox.Focus();
                return false;
            }

            //VoIP Gateway Length
            if (callsToNoLengthTextBox.Text != string.Empty && callsToNoLengthTextBox.Text.Length > 255)
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.calllength"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsToNoLengthTextBox.Focus();
                return false;
            }

            System.Collections.Generic.List<System.Web.UI.Pair> LengthList = new System.Collections.Generic.List<System.Web.UI.Pair>();

            if (callsToNoLengthTextBox.Text != string.Empty && !Program.CheckRanges(callsToNoLengthTextBox.Text, "", LengthList, "", 0))
            {
                MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.calllength"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                callsToNoLengthTextBox.Focus();
                return false;
            }
            return true;
        }

        private void VoIPSkipButton_Click(object sender, EventArgs e)
        {
            // The flag is set before navigating, so it is already in place when Main.MoveNext
            // runs.
            Program.VoIPCallRuleSkip = true;
            Main.EnableNextBack(true);
            Main.MoveNext(false, false);
        }

        private void VoipGateWaySettingsRuleControl_Load(object sender, EventArgs e)
        {
            //Put default RuleName
            this.ruleNameTextBox.Text = "Rule for " + Main.VoIPProviderName;
        }
        /// <summary>
        /// A pair with a null Second is a single prefix and is copied as it is. Otherwise every
        /// number from First to Second is listed, each zero-padded to First's length, so "08"-"10"
        /// becomes "08,09,10". Bounds are parsed with Utility.StringToInt.
        /// </summary>
        private bool ProcessPrefixList(System.Collections.Generic.List<System.Web.UI.Pair> prefixList)
        {
            string newprefix = string.Empty;
            foreach (System.Web.UI.Pair prefix in prefixList)
            {
                if (prefix.Second == null)
                {
                    newprefix = newprefix + prefix.First + ",";
                    continue;
                }
                string lowpref = prefix.First.ToString();
                for (int i = Utility.StringToInt(prefix.First.ToString()); i <= Utility.StringToInt(prefix.Second.ToString()); i++)
                {
                    newprefix += String.Format("{0},", i.ToString().PadLeft(lowpref.Length, '0'));
                }
            }
            if (newprefix != string.Empty)
            {
                // The limit is measured while the trailing comma is still present. On overflow,
                // the error is flagged on the box and its label, and the box text is left
                // unchanged.
                if (newprefix.Length > 255)//Crude safety
                {
                    Utility.SetError(this.callsToNoStartTextBox, this.callToNoLabel);
                    MessageBox.Show(LangDict.GetTranslation("voipprovider.msg.callprefix"), Program.AppName,
                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Removes the trailing comma left by the loop.
                newprefix = newprefix.Remove(newprefix.Length - 1, 1);
            }
            // When the list yields nothing, the box is set to an empty string.
            this.callsToNoStartTextBox.Text = newprefix;
            return true;
        }
	}
}
