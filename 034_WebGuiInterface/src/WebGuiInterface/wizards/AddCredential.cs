/*
 * Lays out a wizard-style WebGUI panel for the remote host and its port, both tunnel ends with
 * their ports, and an authentication ID and password. Back, Finish and Next buttons sit together
 * in a small panel below the fields. All setup runs in InitializeComponent from the constructor,
 * and the class attaches no event handlers.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Security;
using System.Net.Sockets;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.wizards 
{
    /// <summary>
	/// Something similar to windows Wizards
	/// </summary>
    public class AddCredential : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private Label label2;
        private GroupBox groupBox1;
        private Label label8;
        private TextBox authPassTextBox;
        private TextBox authIDTextBox;
        private Label label7;
        private Label label6;
        private TextBox endTunnelTextBox;
        private Label label5;
        private TextBox textBox4;
        private Label label4;
        private TextBox tunnelTextBox;
        private Label label3;
        private TextBox portTextBox2;
        private TextBox portTextBox1;
        private Label label1;
        private TextBox hostNameTextBox;
        private Label label14;
        private Button nextButton;
        private Button backButton;
        private Button finishButton;
        /// <summary>
        /// Holds the three navigation buttons, whose Location values are relative to this panel
        /// rather than the form.
        /// </summary>
        private Panel panel1;

        public AddCredential()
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
            label2 = new Label();
            groupBox1 = new GroupBox();
            label8 = new Label();
            authPassTextBox = new TextBox();
            authIDTextBox = new TextBox();
            label7 = new Label();
            label6 = new Label();
            endTunnelTextBox = new TextBox();
            label5 = new Label();
            textBox4 = new TextBox();
            label4 = new Label();
            tunnelTextBox = new TextBox();
            label3 = new Label();
            portTextBox2 = new TextBox();
            portTextBox1 = new TextBox();
            label1 = new Label();
            hostNameTextBox = new TextBox();
            label14 = new Label();
            nextButton = new Button();
            backButton = new Button();
            finishButton = new Button();
            panel1 = new Panel();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.ClientAction = null;
            label2.DragTargets = new Component[0];
            label2.Location = new System.Drawing.Point(12, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(627, 38);
            label2.TabIndex = 1;
            label2.Text = "Enter the credential that the slave and the bridge should use to authenticate. The same credentials will have to be entered when creating the bridge on the slave BRIVOLIA Phone System.";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.ClientAction = null;
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(authPassTextBox);
            groupBox1.Controls.Add(authIDTextBox);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(endTunnelTextBox);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(textBox4);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(tunnelTextBox);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(portTextBox2);
            groupBox1.Controls.Add(portTextBox1);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(hostNameTextBox);
            groupBox1.Controls.Add(label14);
            groupBox1.DragTargets = new Component[0];
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new System.Drawing.Point(15, 54);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(760, 159);
            groupBox1.TabIndex = 2;
            groupBox1.Text = "BRIVOLIA-to-BRIVOLIA bridge";
            // 
            // label8
            // 
            label8.ClientAction = null;
            label8.DragTargets = new Component[0];
            label8.Location = new System.Drawing.Point(6, 120);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(287, 18);
            label8.TabIndex = 0;
            label8.Text = "Authentication Password";
            // 
            // authPassTextBox
            // 
            authPassTextBox.CharacterCasing = CharacterCasing.Normal;
            authPassTextBox.ClientAction = null;
            authPassTextBox.DragTargets = new Component[0];
            authPassTextBox.Location = new System.Drawing.Point(299, 118);
            authPassTextBox.Name = "authPassTextBox";
            authPassTextBox.Size = new System.Drawing.Size(204, 20);
            authPassTextBox.TabIndex = 1;
            // 
            // authIDTextBox
            // 
            authIDTextBox.CharacterCasing = CharacterCasing.Normal;
            authIDTextBox.ClientAction = null;
            authIDTextBox.DragTargets = new Component[0];
            authIDTextBox.Location = new System.Drawing.Point(299, 92);
            authIDTextBox.Name = "authIDTextBox";
            authIDTextBox.Size = new System.Drawing.Size(204, 20);
            authIDTextBox.TabIndex = 1;
            // 
            // label7
            // 
            label7.ClientAction = null;
            label7.DragTargets = new Component[0];
            label7.Location = new System.Drawing.Point(6, 94);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(287, 18);
            label7.TabIndex = 0;
            label7.Text = "Authentication ID";
            // 
            // label6
            // 
            label6.ClientAction = null;
            label6.DragTargets = new Component[0];
            label6.Location = new System.Drawing.Point(6, 68);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(287, 18);
            label6.TabIndex = 0;
            label6.Text = "Local end of Tunnel";
            // 
            // endTunnelTextBox
            // 
            endTunnelTextBox.CharacterCasing = CharacterCasing.Normal;
            endTunnelTextBox.ClientAction = null;
            endTunnelTextBox.DragTargets = new Component[0];
            endTunnelTextBox.Location = new System.Drawing.Point(299, 66);
            endTunnelTextBox.Name = "endTunnelTextBox";
            endTunnelTextBox.Size = new System.Drawing.Size(204, 20);
            endTunnelTextBox.TabIndex = 1;
            // 
            // label5
            // 
            label5.ClientAction = null;
            label5.DragTargets = new Component[0];
            label5.Location = new System.Drawing.Point(529, 69);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(74, 18);
            label5.TabIndex = 0;
            label5.Text = "Port";
            // 
            // textBox4
            // 
            textBox4.CharacterCasing = CharacterCasing.Normal;
            textBox4.ClientAction = null;
            textBox4.DragTargets = new Component[0];
            textBox4.Location = new System.Drawing.Point(609, 66);
            textBox4.Name = "textBox4";
            textBox4.Size = new System.Drawing.Size(96, 20);
            textBox4.TabIndex = 1;
            // 
            // label4
            // 
            label4.ClientAction = null;
            label4.DragTargets = new Component[0];
            label4.Location = new System.Drawing.Point(6, 37);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(287, 27);
            label4.TabIndex = 0;
            label4.Text = "Remote end of tunnel (public IP of Remote BRIVOLIA Phone System)";
            // 
            // tunnelTextBox
            // 
            tunnelTextBox.CharacterCasing = CharacterCasing.Normal;
            tunnelTextBox.ClientAction = null;
            tunnelTextBox.DragTargets = new Component[0];
            tunnelTextBox.Location = new System.Drawing.Point(299, 40);
            tunnelTextBox.Name = "tunnelTextBox";
            tunnelTextBox.Size = new System.Drawing.Size(204, 20);
            tunnelTextBox.TabIndex = 1;
            // 
            // label3
            // 
            label3.ClientAction = null;
            label3.DragTargets = new Component[0];
            label3.Location = new System.Drawing.Point(529, 43);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 18);
            label3.TabIndex = 0;
            label3.Text = "Port";
            // 
            // portTextBox2
            // 
            portTextBox2.CharacterCasing = CharacterCasing.Normal;
            portTextBox2.ClientAction = null;
            portTextBox2.DragTargets = new Component[0];
            portTextBox2.Location = new System.Drawing.Point(609, 40);
            portTextBox2.Name = "portTextBox2";
            portTextBox2.Size = new System.Drawing.Size(96, 20);
            portTextBox2.TabIndex = 1;
            // 
            // portTextBox1
            // 
            portTextBox1.CharacterCasing = CharacterCasing.Normal;
            portTextBox1.ClientAction = null;
            portTextBox1.DragTargets = new Component[0];
            portTextBox1.Location = new System.Drawing.Point(609, 14);
            portTextBox1.Name = "portTextBox1";
            portTextBox1.Size = new System.Drawing.Size(96, 20);
            portTextBox1.TabIndex = 1;
            // 
            // label1
            // 
            label1.ClientAction = null;
            label1.DragTargets = new Component[0];
            label1.Location = new System.Drawing.Point(529, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 18);
            label1.TabIndex = 0;
            label1.Text = "Port";
            // 
            // hostNameTextBox
            // 
            hostNameTextBox.CharacterCasing = CharacterCasing.Normal;
            hostNameTextBox.ClientAction = null;
            hostNameTextBox.DragTargets = new Component[0];
            hostNameTextBox.Location = new System.Drawing.Point(299, 14);
            hostNameTextBox.Name = "hostNameTextBox";
            hostNameTextBox.Size = new System.Drawing.Size(204, 20);
            hostNameTextBox.TabIndex = 1;
            // 
            // label14
            // 
            label14.ClientAction = null;
            label14.DragTargets = new Component[0];
            label14.Location = new System.Drawing.Point(6, 16);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(287, 16);
            label14.TabIndex = 0;
            label14.Text = "Local IP or Hostname of remote BRIVOLIA Phone System";
            // 
            // nextButton
            // 
            nextButton.ClientAction = null;
            nextButton.DragTargets = new Component[0];
            nextButton.Location = new System.Drawing.Point(189, 2);
            nextButton.Name = "nextButton";
            nextButton.Size = new System.Drawing.Size(75, 23);
            nextButton.TabIndex = 4;
            nextButton.Text = "Next >";
            nextButton.TextImageRelation = TextImageRelation.Overlay;
            // 
            // backButton
            // 
            backButton.ClientAction = null;
            backButton.DragTargets = new Component[0];
            backButton.Location = new System.Drawing.Point(27, 3);
            backButton.Name = "backButton";
            backButton.Size = new System.Drawing.Size(75, 23);
            backButton.TabIndex = 3;
            backButton.Text = "< Back";
            backButton.TextImageRelation = TextImageRelation.Overlay;
            // 
            // finishButton
            // 
            finishButton.ClientAction = null;
            finishButton.DragTargets = new Component[0];
            finishButton.Location = new System.Drawing.Point(108, 3);
            finishButton.Name = "finishButton";
            finishButton.Size = new System.Drawing.Size(75, 23);
            finishButton.TabIndex = 4;
            finishButton.Text = "Finish";
            finishButton.TextImageRelation = TextImageRelation.Overlay;
            // 
            // panel1
            // 
            panel1.ClientAction = null;
            panel1.Controls.Add(nextButton);
            panel1.Controls.Add(finishButton);
            panel1.Controls.Add(backButton);
            panel1.DragTargets = new Component[0];
            panel1.Location = new System.Drawing.Point(511, 219);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(278, 28);
            panel1.TabIndex = 5;
            // 
            // AddCredential
            // 
            this.AutoScroll = true;
            this.Controls.Add(panel1);
            this.Controls.Add(groupBox1);
            this.Controls.Add(label2);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(800, 260);
            this.Text = "AddCredential";
            this.ResumeLayout(false);
        }

    }
}
