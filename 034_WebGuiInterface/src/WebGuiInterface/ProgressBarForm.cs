/*
 * Provides a small fixed "please wait" dialog: a text label above a marquee progress bar, with no
 * control box, icon or taskbar entry. The title comes from the caller. The text is either the
 * translated "pleasewait" key or a caller string, and the second constructor widens the layout for
 * long text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Gizmox.WebGUI.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace WebGuiInterface
{
    public class ProgressBarForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;

        public ProgressBarForm(string title)
        {
            InitializeComponent();
            this.Text = title;
			// Replaces the designer's placeholder text with the translated wait message plus
			// "...".
			this.label1.Text = Base_Controls.Language.GetTranslation("pleasewait") + "...";
        }
        public ProgressBarForm(string title, string text, int WidthInc)
        {
            InitializeComponent();
            this.Text = title;
            this.label1.Text = text;

            // Widens the form, label and bar by the same amount and adds 30 pixels of height; for
            // example, WidthInc 100 turns the label width 159 into 259 and the bar width 137 into
            // 237.
            this.Size = new System.Drawing.Size(this.Width + WidthInc, this.Height + 30);
            this.label1.Size = new System.Drawing.Size(this.label1.Width + WidthInc, this.label1.Height);
            this.progressBar1.Size = new System.Drawing.Size(this.progressBar1.Width + WidthInc, this.progressBar1.Height);

        }
		/// <summary>
		/// Exposes the bar so callers can change its style or value.
		/// </summary>
		public System.Windows.Forms.ProgressBar ProgresBar
		{
			get { return this.progressBar1; }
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
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please wait ...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(21, 37);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(137, 19);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(176, 59);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
    }
}
