/*
 * A wizard page with four text boxes: the SIP server host and port, and the outbound proxy host
 * and port. The boxes are filled from the selected provider template in Program.voipProvTempl, or
 * from the provider being edited. setVoIPSettings fills them on Load and again from Paint, which
 * repeats the fill after the template changes or while no box has been edited; the shownTemplate
 * field tracks which template was last applied. ValidatePage checks the boxes in a fixed order and
 * stops at the first failure with a translated warning. The GetVoIP properties give callers the
 * trimmed box text.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

using System.Net.Sockets;
#endregion

namespace _welriRen
{
    public class VoipGatewaySettingsControl : WizardControl
    {
#pragma warning disable 414
        private IContainer components = null;
        private GroupBox groupBox9;
        private Label label29;
        private Panel panel8;
        private Label label1;
        public TextBox outboundPortTextBox;
        private Label label5;
        public TextBox outboundProxyHostTextBox;
        private Label label4;
        public TextBox registProxyPortTextBox;
        private Label label3;
        public TextBox hostTextBox;
        private Label label2;
        MainForm Main;
        // The template the four boxes were last filled from.
        VoipProviderTemplate shownTemplate;
#pragma warning restore 414
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts set here are only the first values shown, because Load calls setVoIPSettings,
        /// which overwrites all four boxes right away.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.outboundPortTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.outboundProxyHostTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.registProxyPortTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.hostTextBox = new System.Windows.Forms.TextBox();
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
            this.groupBox9.Controls.Add(this.outboundPortTextBox);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.outboundProxyHostTextBox);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.registProxyPortTextBox);
            this.groupBox9.Controls.Add(this.label3);
            this.groupBox9.Controls.Add(this.hostTextBox);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Location = new System.Drawing.Point(11, 42);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(399, 238);
            this.groupBox9.TabIndex = 8;
            this.groupBox9.TabStop = false;
            // 
            // outboundPortTextBox
            // 
            this.outboundPortTextBox.Location = new System.Drawing.Point(215, 142);
            this.outboundPortTextBox.Name = "outboundPortTextBox";
            this.outboundPortTextBox.Size = new System.Drawing.Size(152, 20);
            this.outboundPortTextBox.TabIndex = 8;
            this.outboundPortTextBox.Text = "5060";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(28, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 29);
            this.label5.TabIndex = 7;
            this.label5.Tag = "voipgateways.outboundproxyport";
            this.label5.Text = "Outbound proxy port (Default is 5060):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outboundProxyHostTextBox
            // 
            this.outboundProxyHostTextBox.Location = new System.Drawing.Point(215, 116);
            this.outboundProxyHostTextBox.Name = "outboundProxyHostTextBox";
            this.outboundProxyHostTextBox.Size = new System.Drawing.Size(152, 20);
            this.outboundProxyHostTextBox.TabIndex = 6;
            this.outboundProxyHostTextBox.Text = "cogentvoip.com";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(159, 13);
            this.label4.TabIndex = 5;
            this.label4.Tag = "voipgateways.outboundproxyip";
            this.label4.Text = "Outbound proxy hostname or IP:";
            // 
            // registProxyPortTextBox
            // 
            this.registProxyPortTextBox.Location = new System.Drawing.Point(215, 90);
            this.registProxyPortTextBox.Name = "registProxyPortTextBox";
            this.registProxyPortTextBox.Size = new System.Drawing.Size(152, 20);
            this.registProxyPortTextBox.TabIndex = 4;
            this.registProxyPortTextBox.Text = "5060";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 3;
            this.label3.Tag = "voipgateways.sipport";
            this.label3.Text = "SIP Server port:";
            // 
            // hostTextBox
            // 
            this.hostTextBox.Location = new System.Drawing.Point(215, 64);
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Size = new System.Drawing.Size(152, 20);
            this.hostTextBox.TabIndex = 2;
            this.hostTextBox.Text = "cogentvoip.com";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(28, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 26);
            this.label2.TabIndex = 1;
            this.label2.Tag = "voipgateways.hostnameip";
            this.label2.Text = "SIP server hostname or IP:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(313, 13);
            this.label1.TabIndex = 0;
            this.label1.Tag = "voipgateways.sipserver";
            this.label1.Text = "Enter the hostname and port for your VOIP Provider\'s SIP Server:";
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
            // VoipGatewaySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.panel8);
            this.Name = "VoipGatewaySettingsControl";
            this.Size = new System.Drawing.Size(420, 298);
            this.Load += new System.EventHandler(this.VoipGatewaySettingsControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VoipGatewaySettingsControl_Paint);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Parent is set before Dock, so DockStyle.Fill makes the page fill the given parent
        /// control.
        /// </summary>
        public VoipGatewaySettingsControl(Control parent, MainForm mainform)
        {
            InitializeComponent();
            Parent = parent;
            this.Main = mainform;

            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Returns the trimmed text, so text of only spaces comes back as String.Empty; for
        /// example, "  sip.host  " becomes "sip.host". The three properties below follow the same
        /// rule for their own boxes.
        /// </summary>
        public string GetVoIPHostname
        {
            get
            {
                if (hostTextBox.Text != String.Empty)
                    return hostTextBox.Text.Trim();
                else
                    return String.Empty;
            }
        }

        public string GetVoIPPortNumber
        {
            get
            {
                if (registProxyPortTextBox.Text != String.Empty)
                    return registProxyPortTextBox.Text.Trim();
                else
                    return String.Empty;
            }
        }

        public string GetVoIPOutboundIP
        {
            get
            {
                if (outboundProxyHostTextBox.Text != String.Empty)
                    return outboundProxyHostTextBox.Text.Trim();
                else
                    return String.Empty;
            }
        }
        public string GetVoIPOutboundPort
        {
            get
            {
                if (outboundPortTextBox.Text != String.Empty)
                    return outboundPortTextBox.Text.Trim();
                else
                    return String.Empty;
            }
        }

		/// <summary>
		/// Passes the result of ValidateVoIPProvider straight through; that method already showed
		/// any warning and moved focus before returning false.
		/// </summary>
		public override bool ValidatePage()
		{
			if (ValidateVoIPProvider())
			{
				return true;
			}
			else
				return false;
		}

        /// <summary>
        /// The checks run in screen order: host, server port, outbound host, outbound port. The
        /// empty checks here apply even to disabled boxes, but InvalidIP and InvalidPort treat a
        /// disabled box as valid. So a locked preset box can only fail by being empty.
        /// </summary>
        private bool ValidateVoIPProvider()
        {
            if (hostTextBox.Text == String.Empty)
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.HostName"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                hostTextBox.Focus();
                return false;
            }

            if (InvalidIP(hostTextBox, false))
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.HostName.invalid"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                hostTextBox.Focus();
                return false;
            }

            if (registProxyPortTextBox.Text == String.Empty)
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.HostPort"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                registProxyPortTextBox.Focus();
                return false;
            }

            if (InvalidPort(registProxyPortTextBox))
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.HostPort.invalid"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                registProxyPortTextBox.Focus();
                return false;
            }

            // There is no separate empty check before this one because the outbound proxy host is
            // optional: allowEmpty is true, so an empty box passes.
            if (InvalidIP(outboundProxyHostTextBox, true))
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.outboundIP"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                outboundProxyHostTextBox.Focus();
                return false;
            }

            if (outboundPortTextBox.Text == String.Empty)
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.outboundPort"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                outboundPortTextBox.Focus();
                return false;
            }

            if (InvalidPort(outboundPortTextBox))
            {
                MessageBox.Show(LangDict.GetTranslation("voip.msg.outboundPort.invalid"), Program.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                outboundPortTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// A failure in Process.Start is swallowed, so nothing is shown to the user, and the cursor
        /// is still set back to the arrow.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cursor = Cursors.AppStarting;
            try
            {
                Process.Start(LangDict.GetTranslation("voipgateways.hyperlink.link"));
            }
            catch
            {
            }
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Runs on every repaint as well as on load; a paint rewrites all four boxes from the
        /// template or from the provider being edited when another template has been chosen, or
        /// while none of them has been edited.
        /// </summary>
        private void VoipGatewaySettingsControl_Paint(object sender, EventArgs e)
        {
            // Typing in a box sets its Modified flag. After that, repaints leave the user's
            // entries alone until Program.voipProvTempl points to a different template object,
            // which forces a refill. shownTemplate is updated before the refill so that the next
            // paint compares against the new template.
            if (shownTemplate != Program.voipProvTempl ||
                (!hostTextBox.Modified && !registProxyPortTextBox.Modified &&
                !outboundProxyHostTextBox.Modified && !outboundPortTextBox.Modified))
            {
                shownTemplate = Program.voipProvTempl;
                setVoIPSettings();
            }
        }

        /// <summary>
        /// shownTemplate is still null when this runs, so the first Paint afterward also sees a
        /// changed template (as long as voipProvTempl is not null) and fills the boxes again.
        /// </summary>
        private void VoipGatewaySettingsControl_Load(object sender, EventArgs e)
        {
            setVoIPSettings();
        }
        #region set voip settings

        /// <summary>
        /// Each box is handled by its template field status. PreSet shows the template value and
        /// leaves the box editable. LockedPreset shows the template value and disables the box. Any
        /// other status loads the value from Program.voipProviderData.EditVoipProvider and leaves
        /// the box editable. Fields are handled in this order: proxy host, proxy port, host, port.
        /// </summary>
        private void setVoIPSettings()
        {
            // If any step throws, the exception is swallowed. Boxes already filled keep their new
            // values, and later boxes keep whatever they held before.
            try
            {
                if (Program.voipProvTempl.ProxyHostFieldStatus == FieldStatusType.PreSet)
                {
                    outboundProxyHostTextBox.Text = Program.voipProvTempl.ProxyHost;
                    outboundProxyHostTextBox.Enabled = true;

                }
                else if (Program.voipProvTempl.ProxyHostFieldStatus == FieldStatusType.LockedPreset)
                {
                    outboundProxyHostTextBox.Text = Program.voipProvTempl.ProxyHost;
                    outboundProxyHostTextBox.Enabled = false;
                }
                else
                {
                    outboundProxyHostTextBox.Text = Program.voipProviderData.EditVoipProvider.OutboundProxyHost;
                    outboundProxyHostTextBox.Enabled = true;
                }


                if (Program.voipProvTempl.ProxyPortFieldStatus == FieldStatusType.PreSet)
                {
                    outboundPortTextBox.Text = Program.voipProvTempl.ProxyPort.ToString();
                    outboundPortTextBox.Enabled = true;

                }
                else  if (Program.voipProvTempl.ProxyPortFieldStatus == FieldStatusType.LockedPreset)
                {
                    outboundPortTextBox.Text = Program.voipProvTempl.ProxyPort.ToString();
                    outboundPortTextBox.Enabled = false;
                }
                else
                {
                    outboundPortTextBox.Text = Program.voipProviderData.EditVoipProvider.OutboundProxyPort.ToString();
                    outboundPortTextBox.Enabled = true;
                }

                if (Program.voipProvTempl.HostFieldStatus == FieldStatusType.PreSet)
                {
                    hostTextBox.Text = Program.voipProvTempl.Host;
                    hostTextBox.Enabled = true;
                }

                else if (Program.voipProvTempl.HostFieldStatus == FieldStatusType.LockedPreset)
                {
                    hostTextBox.Text = Program.voipProvTempl.Host;
                    hostTextBox.Enabled = false;
                }
                else if (Program.voipProvTempl.HostFieldStatus == FieldStatusType.None)
                {
                    hostTextBox.Text = Program.voipProviderData.EditVoipProvider.GateWayHostName;
                    hostTextBox.Enabled = true;
                }


                if (Program.voipProvTempl.PortFieldStatus == FieldStatusType.PreSet)
                {
                    registProxyPortTextBox.Text = Program.voipProvTempl.Port.ToString();
                    registProxyPortTextBox.Enabled = true;

                }
                else if (Program.voipProvTempl.PortFieldStatus == FieldStatusType.LockedPreset)
                {
                    registProxyPortTextBox.Text = Program.voipProvTempl.Port.ToString();
                    registProxyPortTextBox.Enabled = false;
                }
                else
                {
                    registProxyPortTextBox.Text = Program.voipProviderData.EditVoipProvider.GateWayPort.ToString();
                    registProxyPortTextBox.Enabled = true;
                }
            }

            catch (Exception) { }

        }
        #endregion

        #region
        /// <summary>
        /// Returns true when the box is invalid. A disabled box always passes. An empty box passes
        /// only when allowEmpty is true. Other text must match Program.DomainRegex or
        /// Program.IPValidatorRegex. The text is not trimmed first, so the regexes see any
        /// surrounding spaces.
        /// </summary>
        private bool InvalidIP(TextBox textBox, bool allowEmpty)
        {
            if (!textBox.Enabled)
                return false;

            if (allowEmpty && textBox.Text == String.Empty)
                return false;

            if ((!allowEmpty) && (textBox.Text == String.Empty))
                return true;

            if ((!Program.DomainRegex.IsMatch(textBox.Text)) && (!Program.IPValidatorRegex.IsMatch(textBox.Text)))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true when the port is invalid. A disabled box passes. Otherwise the text must
        /// match Program.NumericRegExp, and Program.StringToInt of it must lie between 0 and 65535
        /// inclusive. For example, "5060" passes, while "70000" fails the upper bound.
        /// </summary>
        private bool InvalidPort(TextBox textBox)
        {
            if (!textBox.Enabled)
                return false;

            if ((textBox.Text == String.Empty) ||
                (!Program.NumericRegExp.IsMatch(textBox.Text)) ||
                (Program.StringToInt(textBox.Text) < 0) ||
                (Program.StringToInt(textBox.Text) > 65535))
                return true;

            return false;
        }
        #endregion
    }
}
