/*
 * Shows one row with a checkbox at the left, a plain left-aligned label and a bold centred label,
 * on a 498 x 17 surface. The children are created in InitializeComponent, which the constructor
 * calls, and the three read-only properties hand them out directly, so callers set the checked
 * state and texts on the returned controls themselves.
 */
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface
{
    /// <summary>
    /// CheckLabLabUserControl.
    /// </summary>
    public class CheckLabLabUserControl : UserControl
    {
        /// <summary>
        /// Gives back the same CheckBox instance each time, so callers can read or change its state
        /// or attach handlers to it.
        /// </summary>
        public CheckBox MainCheckBox
        {
            get
            {
                return checkBox;
            }
        }

        public Label FirstLabel
        {
            get
            {
                return firstLabel;
            }
        }

        public Label SecondLabel
        {
            get
            {
                return secondLabel;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The checkbox takes x 0–15, firstLabel takes x 28–324 and secondLabel takes x 332–489, so
        /// the three columns never overlap inside the 498-wide row.
        /// </summary>
        private Label secondLabel;
        private Label firstLabel;
        private CheckBox checkBox;

        public CheckLabLabUserControl()
        {
            // This call is required by the WebGUI Form Designer.
            InitializeComponent();
        }

        #region WebGUI Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            secondLabel = new Gizmox.WebGUI.Forms.Label();
            firstLabel = new Gizmox.WebGUI.Forms.Label();
            checkBox = new Gizmox.WebGUI.Forms.CheckBox();
            SuspendLayout();
            // 
            // secondLabel
            // 
            secondLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            secondLabel.Location = new Point(332, 2);
            secondLabel.Name = "secondLabel";
            secondLabel.Size = new Size(157, 14);
            secondLabel.TabIndex = 6;
            secondLabel.Text = "secondLabel";
            secondLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // firstLabel
            // 
            firstLabel.Location = new Point(28, 3);
            firstLabel.Name = "firstLabel";
            firstLabel.Size = new Size(296, 14);
            firstLabel.TabIndex = 6;
            firstLabel.Text = "firstLabel";
            firstLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBox
            // 
            checkBox.Checked = false;
            checkBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            checkBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            checkBox.Location = new Point(0, 1);
            checkBox.Name = "checkBox";
            checkBox.Size = new Size(15, 17);
            checkBox.TabIndex = 5;
            checkBox.ThreeState = false;
            // 
            // CheckLabLabUserControl
            // 
            Controls.Add(checkBox);
            Controls.Add(firstLabel);
            Controls.Add(secondLabel);
            Size = new Size(498, 17);
            Text = "CheckLabLabUserControl";
            ResumeLayout(false);
        }

        #endregion
    }
}
