/*
 * Dialog that shows a label and a progress bar while extensions are imported, then switches to a
 * result view. The caller advances the bar through Progress. When the import ends it calls
 * SetFinishStat or SetWarStat, which hide the label and bar, show the read-only text box in their
 * place and enable OK. Clicking OK closes and disposes the form.
 */
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.ComponentModel;
using Design = System.ComponentModel.Design;
using System.Data.Common;
using System.Drawing.Printing;
using L = WebGuiInterface.Base_Controls.Language;
using System;

namespace WebGuiInterface.user_controls
{
    /// <summary>
    /// Progress dialog shown while extensions are imported.
    /// </summary>
    public class ImportExtProgress : BaseForm
    {
        /// <summary>
        /// Step is set to 1, so each PerformStep on this bar moves it forward by one unit.
        /// </summary>
        public Gizmox.WebGUI.Forms.ProgressBar Progress
        {
            get
            {
                return extImpProgressBar;
            }
        }

        private System.ComponentModel.IContainer components;
        private Label impExtLabel;
        private ProgressBar extImpProgressBar;
        private TextBox statTextBox;
        private Button okButton;

        public ImportExtProgress()
        {
            InitializeComponent();
            // Grows the designer size of 301 x 90 by five pixels each way, to 306 x 95.
            Size = new System.Drawing.Size(Width + 5, Height + 5);

            // The icon is read from MainForm's resources by key, not from this form's own
            // resources.
            System.ComponentModel.ComponentResourceManager formResources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Icon = (System.Drawing.Icon)formResources.GetObject("BRIVOLIA");
        }

        private void InitializeComponent()
        {
            impExtLabel = new Label();
            extImpProgressBar = new ProgressBar();
            statTextBox = new TextBox();
            okButton = new Button();
            SuspendLayout();
            // 
            // impExtLabel
            // 
            impExtLabel.Location = new System.Drawing.Point(13, 12);
            impExtLabel.Name = "impExtLabel";
            impExtLabel.Size = new System.Drawing.Size(277, 23);
            impExtLabel.TabIndex = 0;
            impExtLabel.Text = "Importing Extensions. Please wait...";
            // 
            // extImpProgressBar
            // 
            extImpProgressBar.Location = new System.Drawing.Point(12, 35);
            extImpProgressBar.Name = "extImpProgressBar";
            extImpProgressBar.Size = new System.Drawing.Size(282, 23);
            extImpProgressBar.Step = 1;
            extImpProgressBar.TabIndex = 1;
            // 
            // statTextBox
            // 
            statTextBox.Location = new System.Drawing.Point(6, 6);
            statTextBox.Multiline = true;
            statTextBox.Name = "statTextBox";
            statTextBox.ReadOnly = true;
            statTextBox.ScrollBars = ScrollBars.Vertical;
            statTextBox.Size = new System.Drawing.Size(289, 53);
            statTextBox.TabIndex = 2;
            statTextBox.Visible = false;
            // 
            // okButton
            // 
            okButton.Enabled = false;
            okButton.Location = new System.Drawing.Point(220, 62);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            // 
            // ImportExtProgress
            // 
            BackColor = System.Drawing.SystemColors.ControlLightLight;
            Controls.Add(extImpProgressBar);
            Controls.Add(impExtLabel);
            Controls.Add(statTextBox);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Size = new System.Drawing.Size(301, 90);
            StartPosition = FormStartPosition.CenterParent;
            Text = "extview.impext.progress";
            ResumeLayout(false);
        }

        #region Clean up

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
            // Disposing right after Close releases the dialog, so the instance is not meant to be
            // shown again.
            base.Dispose();
        }

        public void SetFinishStat(string stat)
        {
            HideControls();
            statTextBox.Text = stat;
        }

        public void SetWarStat(string stat)
        {
            HideControls();
            statTextBox.Text = L.GetTranslation("The following lines are invalid: " + stat + "Please review the file and check these lines");
        }

        /// <summary>
        /// The text box sits at 6,6 with size 289 x 53, over the label and bar area, so those two
        /// are hidden before it is shown.
        /// </summary>
        private void HideControls()
        {
            impExtLabel.Hide();
            extImpProgressBar.Hide();
            statTextBox.Show();
            okButton.Show();
            okButton.Enabled = true;
        }
    }
}
