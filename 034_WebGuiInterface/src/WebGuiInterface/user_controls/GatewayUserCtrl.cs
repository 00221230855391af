/*
 * Fixed-layout row control holding a radio button, picture box, link label and plain label. Each
 * of these is exposed through a read-only property. The properties return the same instances built
 * in InitializeComponent, so callers set selection, image, link text, URL and label text directly
 * on them.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Label = Gizmox.WebGUI.Forms.Label;

namespace WebGuiInterface.user_controls
{
    public class GatewayUserCtrl : Base_Controls.BaseControl
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Label countryLabel;
        private Gizmox.WebGUI.Forms.LinkLabel linkLabel;
        private Gizmox.WebGUI.Forms.PictureBox pictBox;
        private Gizmox.WebGUI.Forms.RadioButton radioButton;

        public GatewayUserCtrl()
        {
            InitializeComponent();
        }

        public RadioButton VoipRadiobtn
        {
            get { return radioButton; }
        }

        public LinkLabel VoipLink
        {
            get { return linkLabel; }
        }

        public Gizmox.WebGUI.Forms.PictureBox VoipPicture
        {
            get { return pictBox; }
        }

        public Label VoipCountryInitials
        {
            get { return countryLabel; }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Children sit left to right by x position: radio button at 4, picture at 34, link at 66
        /// and country label at 276, inside a 592 by 27 control.
        /// </summary>
        private void InitializeComponent()
        {
            countryLabel = new Gizmox.WebGUI.Forms.Label();
            linkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            pictBox = new Gizmox.WebGUI.Forms.PictureBox();
            radioButton = new Gizmox.WebGUI.Forms.RadioButton();
            SuspendLayout();
            // 
            // countryLabel
            // 
            countryLabel.DragTargets = new Component[0];
            countryLabel.Location = new System.Drawing.Point(276, 5);
            countryLabel.Name = "countryLabel";
            countryLabel.Size = new System.Drawing.Size(264, 16);
            countryLabel.TabIndex = 2;
            // 
            // linkLabel
            // 
            linkLabel.DragTargets = new Component[0];
            linkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel.Location = new System.Drawing.Point(66, 5);
            linkLabel.Name = "linkLabel";
            linkLabel.Size = new System.Drawing.Size(204, 16);
            linkLabel.TabIndex = 5;
            linkLabel.Text = "linkLabel";
            linkLabel.Url = "";
            // 
            // pictBox
            // 
            pictBox.DragTargets = new Component[0];
            pictBox.Image = null;
            pictBox.Location = new System.Drawing.Point(34, 4);
            pictBox.Name = "pictBox";
            pictBox.Size = new System.Drawing.Size(26, 18);
            pictBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            pictBox.TabIndex = 0;
            // 
            // radioButton
            // 
            radioButton.DragTargets = new Component[0];
            radioButton.Location = new System.Drawing.Point(4, 5);
            radioButton.Name = "radioButton";
            radioButton.Size = new System.Drawing.Size(24, 17);
            radioButton.TabIndex = 4;
            // 
            // GatewayUserCtrl
            // 
            Controls.Add(radioButton);
            Controls.Add(pictBox);
            Controls.Add(linkLabel);
            Controls.Add(countryLabel);
            Size = new System.Drawing.Size(592, 27);
            Text = "VoipProviderUserCtrl";
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
