/*
 * Builds a WebGUI panel that asks for a virtual extension number, a bridge name and one of three
 * registration modes, with the receive mode chosen at start. On OK it checks the extension text
 * against a numeric pattern and turns that field's label red when the check fails.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System;
using System.Text.RegularExpressions;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.wizards
{

    public class Add3cxBridge : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private PictureBox phonePictureBox;
        private Label label6;
        private Label label2;
        private Label label13;
        private TextBox bridgeNameTextBox;
        private TextBox extNoTextBox;
        private Label virtualExtLabel;
        private GroupBox groupBox1;
        private RadioButton receiveRegRadioButton;
        private Label label1;
        private RadioButton sendRegTunRadioButton;
        private RadioButton sendRegRadioButton;
        private Button cancelButton;
        private Button okButton;

        public Add3cxBridge()
        {
            InitializeComponent();
        }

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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Add3cxBridge));
            phonePictureBox = new PictureBox();
            label6 = new Label();
            label2 = new Label();
            label13 = new Label();
            bridgeNameTextBox = new TextBox();
            extNoTextBox = new TextBox();
            virtualExtLabel = new Label();
            groupBox1 = new GroupBox();
            sendRegTunRadioButton = new RadioButton();
            sendRegRadioButton = new RadioButton();
            receiveRegRadioButton = new RadioButton();
            label1 = new Label();
            cancelButton = new Button();
            okButton = new Button();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            iconResourceHandle1.File = "General.png";
            phonePictureBox.Image = iconResourceHandle1;
            phonePictureBox.Location = new System.Drawing.Point(3, 14);
            phonePictureBox.Name = "phonePictureBox";
            phonePictureBox.Size = new System.Drawing.Size(31, 28);
            phonePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            phonePictureBox.TabIndex = 0;
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.Location = new System.Drawing.Point(49, 25);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(269, 17);
            label6.TabIndex = 1;
            label6.Text = "BRIVOLIA - ADD BRIVOLIA-to-BRIVOLIA bridge";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(19, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(627, 38);
            label2.TabIndex = 1;
            label2.Text = resources.GetString("label2.Text");
            // 
            // label13
            // 
            label13.Location = new System.Drawing.Point(19, 121);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(287, 18);
            label13.TabIndex = 0;
            label13.Text = "Name of Bridge";
            // 
            // bridgeNameTextBox
            // 
            bridgeNameTextBox.Location = new System.Drawing.Point(312, 119);
            bridgeNameTextBox.Name = "bridgeNameTextBox";
            bridgeNameTextBox.Size = new System.Drawing.Size(262, 20);
            bridgeNameTextBox.TabIndex = 1;
            // 
            // extNoTextBox
            // 
            extNoTextBox.Location = new System.Drawing.Point(312, 96);
            extNoTextBox.Name = "extNoTextBox";
            extNoTextBox.Size = new System.Drawing.Size(262, 20);
            extNoTextBox.TabIndex = 1;
            // 
            // virtualExtLabel
            // 
            virtualExtLabel.Location = new System.Drawing.Point(19, 98);
            virtualExtLabel.Name = "virtualExtLabel";
            virtualExtLabel.Size = new System.Drawing.Size(287, 18);
            virtualExtLabel.TabIndex = 0;
            virtualExtLabel.Text = "Virtual Extension Number";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(sendRegTunRadioButton);
            groupBox1.Controls.Add(sendRegRadioButton);
            groupBox1.Controls.Add(receiveRegRadioButton);
            groupBox1.Controls.Add(label1);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new System.Drawing.Point(22, 142);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(650, 132);
            groupBox1.TabIndex = 2;
            groupBox1.Text = "Bridge type";
            // 
            // sendRegTunRadioButton
            // 
            sendRegTunRadioButton.Location = new System.Drawing.Point(9, 103);
            sendRegTunRadioButton.Name = "sendRegTunRadioButton";
            sendRegTunRadioButton.Size = new System.Drawing.Size(597, 20);
            sendRegTunRadioButton.TabIndex = 2;
            sendRegTunRadioButton.Text = "Send registration requests using TUNNEL (Act as slave)";
            // 
            // sendRegRadioButton
            // 
            sendRegRadioButton.Location = new System.Drawing.Point(9, 80);
            sendRegRadioButton.Name = "sendRegRadioButton";
            sendRegRadioButton.Size = new System.Drawing.Size(597, 20);
            sendRegRadioButton.TabIndex = 2;
            sendRegRadioButton.Text = "Send Registration requests (Act as slave)";
            // 
            // receiveRegRadioButton
            // 
            receiveRegRadioButton.Checked = true;
            receiveRegRadioButton.Location = new System.Drawing.Point(9, 57);
            receiveRegRadioButton.Name = "receiveRegRadioButton";
            receiveRegRadioButton.Size = new System.Drawing.Size(597, 20);
            receiveRegRadioButton.TabIndex = 2;
            receiveRegRadioButton.Text = "Receive registration request (Act as 'master)";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(618, 38);
            label1.TabIndex = 1;
            label1.Text = "You need to decide whether this PBX will act as a master or a slave, i.e who will register with whom. If this PBX is to be slave,you can choose to use the BRIVOLIA Tunnel, Which tunnels over a single port.";
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(392, 280);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "cncbtn";
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // okButton
            // 
            okButton.Location = new System.Drawing.Point(312, 280);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "okbtn";
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // Add3cxBridge
            // 
            this.AutoScroll = true;
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.Controls.Add(groupBox1);
            this.Controls.Add(virtualExtLabel);
            this.Controls.Add(extNoTextBox);
            this.Controls.Add(bridgeNameTextBox);
            this.Controls.Add(label13);
            this.Controls.Add(label2);
            this.Controls.Add(label6);
            this.Controls.Add(phonePictureBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(692, 324);
            this.Text = "Add3cxBridge";
            this.ResumeLayout(false);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
         
        }

       /// <summary>
       /// Allows an optional leading minus, one or more digits, then optionally a dot and exactly
       /// one digit: "101" and "-10.5" match, "10.55" and "1a" do not.
       /// </summary>
       private static readonly string RegexNumeric = "^(-)?\\d+(\\.\\d)?$";

        private void okButton_Click(object sender, EventArgs e)
        {

          var defaultColor =  System.Drawing.Color.Black;
          System.Drawing.Color errorColor = System.Drawing.Color.Red;

          // Resetting to black first clears any red left by an earlier failed click, so the label
          // shows only the result for the current text.
          virtualExtLabel.ForeColor = defaultColor;
            

            Regex reNum = new Regex(RegexNumeric);

            // Empty text is never flagged; only non-empty text that fails the pattern turns the
            // label red.
            if ((extNoTextBox.Text != string.Empty) && ! reNum.IsMatch(extNoTextBox.Text))
            {
                virtualExtLabel.ForeColor = errorColor;
            }
        


        }

    }
}
