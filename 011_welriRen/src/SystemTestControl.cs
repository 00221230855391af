/*
 * A wizard page for a system test step that fills its parent and keeps the main form so its
 * buttons can drive the wizard. The skip button advances the wizard through the main form. The
 * start button logs the start of the test. The link label passes its own text to Process.Start.
 */
namespace _welriRen
{
    using System;
    using System.Windows.Forms;

    public class SystemTestControl : WizardControl
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button SkipSysButton;
        private System.Windows.Forms.LinkLabel SystemTestLink;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button SystemTestButton;
        /// <summary>
        /// Set by the constructor. The skip handler calls into it, so it must be non-null before
        /// any click arrives.
        /// </summary>
        private MainForm Main;
        #region "Window Controls"

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemTestControl));
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.SystemTestButton = new System.Windows.Forms.Button();
            this.SkipSysButton = new System.Windows.Forms.Button();
            this.SystemTestLink = new System.Windows.Forms.LinkLabel();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupBox11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.SuspendLayout();
            this.groupBox11.Controls.Add(this.SystemTestButton);
            this.groupBox11.Controls.Add(this.SkipSysButton);
            this.groupBox11.Controls.Add(this.SystemTestLink);
            this.groupBox11.Controls.Add(this.label38);
            this.groupBox11.Location = new System.Drawing.Point(11, 42);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(399, 238);
            this.groupBox11.TabIndex = 8;
            this.groupBox11.TabStop = false;
            this.SystemTestButton.Location = new System.Drawing.Point(162, 199);
            this.SystemTestButton.Name = "SystemTestButton";
            this.SystemTestButton.Size = new System.Drawing.Size(108, 24);
            this.SystemTestButton.TabIndex = 2;
            this.SystemTestButton.Text = "Start Test...";
            this.SystemTestButton.UseVisualStyleBackColor = true;
            this.SystemTestButton.Click += new System.EventHandler(this.SystemTestButton_Click);
            // 
            // SkipSysButton
            // 
            this.SkipSysButton.Location = new System.Drawing.Point(276, 199);
            this.SkipSysButton.Name = "SkipSysButton";
            this.SkipSysButton.Size = new System.Drawing.Size(108, 24);
            this.SkipSysButton.TabIndex = 1;
            this.SkipSysButton.Tag = "systemtest.button.skip";
            this.SkipSysButton.Text = "Skip this step >>";
            this.SkipSysButton.UseVisualStyleBackColor = true;
            this.SkipSysButton.Click += new System.EventHandler(this.SkipSysButton_Click);
            // 
            // SystemTestLink
            // 
            this.SystemTestLink.AutoSize = true;
            this.SystemTestLink.Location = new System.Drawing.Point(7, 138);
            this.SystemTestLink.Name = "SystemTestLink";
            this.SystemTestLink.Size = new System.Drawing.Size(228, 13);
            this.SystemTestLink.TabIndex = 1;
            this.SystemTestLink.TabStop = true;
            this.SystemTestLink.Tag = "systemtest.hyperlink.text";
            this.SystemTestLink.Text = "http://www.pbx-vendor.example/PBX/voip-telephone.html";
            this.SystemTestLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SystemTestLink_LinkClicked);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(7, 22);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(386, 116);
            this.label38.TabIndex = 0;
            this.label38.Tag = "systemtest.label.text";
            this.label38.Text = resources.GetString("label38.Text");
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(5, 7);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(76, 13);
            this.label39.TabIndex = 0;
            this.label39.Tag = "systemtest.label.title";
            this.label39.Text = "System Test";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.label39);
            this.panel10.Location = new System.Drawing.Point(11, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(398, 28);
            this.panel10.TabIndex = 7;
            // 
            // SystemTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.panel10);
            this.Name = "SystemTestControl";
            this.Size = new System.Drawing.Size(420, 293);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        public SystemTestControl(System.Windows.Forms.Control parent, MainForm mainform)
        {
            InitializeComponent();

            // Parenting and docking happen after InitializeComponent, so the page fills its host
            // container.
            this.Parent = parent;
            this.Main = mainform;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void SystemTestLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            // Any failure to start the link target is swallowed, so the cursor below is still
            // restored.
            try
            {
                System.Diagnostics.Process.Start(this.SystemTestLink.Text);
            }
            catch
            {
            }
            this.Cursor = Cursors.Arrow;
        }

        private void SkipSysButton_Click(object sender, EventArgs e)
        {
            Main.MoveNext(false, false);
        }

        private void StartSys()
        {
            this.Cursor = Cursors.AppStarting;
            Utility.Log("Start VoIP Phone Test");
            this.Cursor = Cursors.Arrow;
        }

        private void SystemTestButton_Click(object sender, EventArgs e)
        {
            StartSys();
        }
    }

}
