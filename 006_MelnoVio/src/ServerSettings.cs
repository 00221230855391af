/*
 * Fixed-size, centered Windows Forms dialog with a server IP box prefilled "localhost" and a port
 * box prefilled "5480"; both buttons just close it.
 */
namespace MelnoVio {
    using System.Windows.Forms;

    public class ServerSettings : Form {
        private GroupBox SettingsGroupBox;
        private TextBox dbServerPortTextBox;
        private TextBox dbServerIPTextBox;
        private Label label2;
        private Label label1;
        private Button Cancel2Buttom;
        private Button OKButton;
        private System.ComponentModel.IContainer components = null;

        public ServerSettings() {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
        }

        /// <summary>
        /// Frees the designer container only on an explicit dispose, then runs the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            SettingsGroupBox = new GroupBox();
            dbServerPortTextBox = new TextBox();
            dbServerIPTextBox = new TextBox();
            label2 = new Label();
            label1 = new Label();
            Cancel2Buttom = new Button();
            OKButton = new Button();
            SettingsGroupBox.SuspendLayout();
            SuspendLayout();
            //
            // SettingsGroupBox
            //
            SettingsGroupBox.Controls.Add(dbServerPortTextBox);
            SettingsGroupBox.Controls.Add(dbServerIPTextBox);
            SettingsGroupBox.Controls.Add(label2);
            SettingsGroupBox.Controls.Add(label1);
            SettingsGroupBox.Location = new System.Drawing.Point(12, 12);
            SettingsGroupBox.Name = "SettingsGroupBox";
            SettingsGroupBox.Size = new System.Drawing.Size(252, 103);
            SettingsGroupBox.TabIndex = 0;
            SettingsGroupBox.TabStop = false;
            SettingsGroupBox.Text = "Server Settings:";
            //
            // dbServerPortTextBox
            //
            dbServerPortTextBox.Location = new System.Drawing.Point(107, 57);
            dbServerPortTextBox.Name = "dbServerPortTextBox";
            dbServerPortTextBox.Size = new System.Drawing.Size(45, 20);
            dbServerPortTextBox.TabIndex = 1;
            dbServerPortTextBox.Text = "5480";
            //
            // dbServerIPTextBox
            //
            dbServerIPTextBox.Location = new System.Drawing.Point(107, 32);
            dbServerIPTextBox.Name = "dbServerIPTextBox";
            dbServerIPTextBox.Size = new System.Drawing.Size(109, 20);
            dbServerIPTextBox.TabIndex = 0;
            dbServerIPTextBox.Text = "localhost";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(23, 60);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(78, 13);
            label2.TabIndex = 1;
            label2.Text = "Database &Port:";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 35);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 13);
            label1.TabIndex = 0;
            label1.Text = "Server &IP:";
            //
            // Cancel2Buttom
            //
            Cancel2Buttom.Location = new System.Drawing.Point(188, 126);
            Cancel2Buttom.Name = "Cancel2Buttom";
            Cancel2Buttom.Size = new System.Drawing.Size(75, 23);
            Cancel2Buttom.TabIndex = 1;
            Cancel2Buttom.Text = "&Cancel";
            Cancel2Buttom.UseVisualStyleBackColor = true;
            Cancel2Buttom.Click += new System.EventHandler(Cancel2Buttom_Click);
            //
            // OKButton
            //
            OKButton.Location = new System.Drawing.Point(107, 126);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 2;
            OKButton.Text = "&OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new System.EventHandler(OKButton_Click);
            //
            // ServerSettings
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(276, 160);
            ControlBox = false;
            Controls.Add(OKButton);
            Controls.Add(Cancel2Buttom);
            Controls.Add(SettingsGroupBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServerSettings";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Server Settings";
            SettingsGroupBox.ResumeLayout(false);
            SettingsGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// With ControlBox turned off, these buttons are the dialog's own way to close, and OK
        /// behaves the same as Cancel.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void Cancel2Buttom_Click(object sender, System.EventArgs e) {
            Close();
        }
    }
}
