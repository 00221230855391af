/*
 * A wizard page that lets the user choose the default local IP address from Utility.LocalIps. The
 * constructor fills a drop-down list and preselects the first address if any exist. ValidatePage
 * always accepts, and FinalizeNext copies the chosen address into _main.LocalIP.
 */
using System.ComponentModel;
using System.Windows.Forms;
using _welriRen;

namespace _welriRen
{
    public class NetworkSettingsLocalIP : WizardControl
    {
        MainForm _main;

        private IContainer components;
        private GroupBox groupBox6;
        private Label label1;
        private ComboBox LocalIpComboBox;
        private Label label13;
        private Panel panel6;
        private Label label2;

        public NetworkSettingsLocalIP(Control parent, MainForm mainform)
        {
            this.InitializeComponent();
            this.Parent = parent;
            _main = mainform;
            this.Dock = DockStyle.Fill;

            // The drop-down list accepts only these entries, so the chosen value is always one of
            // the detected addresses.
            LocalIpComboBox.Items.AddRange(Utility.LocalIps);
            if (LocalIpComboBox.Items.Count > 0)
                LocalIpComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Falls back from the selected item to the first entry, then to an empty string when the
        /// list is empty or reading it throws.
        /// </summary>
        private string LocalIp
        {
            get
            {
                try
                {
                    if (LocalIpComboBox.SelectedItem != null)
                        return LocalIpComboBox.SelectedItem.ToString();
                    if (LocalIpComboBox.Items.Count > 0)
                        return LocalIpComboBox.Items[0].ToString();
                }
                catch
                {
                }
                return string.Empty;
            }
        }

        public override bool ValidatePage()
        {
            // Nothing to check: the list can only hold detected addresses and LocalIp never
            // returns null.
            return true;
        }

        public override void SetFocus()
        {
            LocalIpComboBox.Focus();
        }


        public override bool FinalizeNext()
        {
            Utility.Log("written local IP");
            // An empty string is stored when no local address was found.
            _main.LocalIP = LocalIp;

            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LocalIpComboBox = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox6.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.LocalIpComboBox);
            this.groupBox6.Location = new System.Drawing.Point(11, 42);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(399, 238);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(386, 58);
            this.label2.TabIndex = 3;
            this.label2.Tag = "networklocal.label.text";
            this.label2.Text = "Specify the Local IP address that the Voxa Phone System will use as the Default IP" +
    " address from the dropdown list selected. ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 2;
            this.label1.Tag = "networklocal.labeltitle.text";
            this.label1.Text = "Local IP Address";
            // 
            // LocalIpComboBox
            // 
            this.LocalIpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LocalIpComboBox.FormattingEnabled = true;
            this.LocalIpComboBox.Location = new System.Drawing.Point(144, 89);
            this.LocalIpComboBox.Name = "LocalIpComboBox";
            this.LocalIpComboBox.Size = new System.Drawing.Size(183, 21);
            this.LocalIpComboBox.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(5, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(148, 13);
            this.label13.TabIndex = 0;
            this.label13.Tag = "networklocal.label.title";
            this.label13.Text = "Default Local IP Address";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label13);
            this.panel6.Location = new System.Drawing.Point(11, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(398, 28);
            this.panel6.TabIndex = 9;
            // 
            // NetworkSettingsLocalIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.panel6);
            this.Name = "NetworkSettingsLocalIP";
            this.Size = new System.Drawing.Size(559, 443);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
