namespace WebGuiInterface.user_controls
{
    public partial class AddDIDMaskDlg
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.ResourceHandle resources_did_mask = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.maskLabel = new Gizmox.WebGUI.Forms.Label();
            this.maskTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.srcIdentIBtn = new Gizmox.WebGUI.Forms.PictureBox();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.okButton.Location = new System.Drawing.Point(129, 38);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.okButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.okButton_KeyDown);
            // 
            // cancelButton
            // 
            this.cancelButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.cancelButton.Location = new System.Drawing.Point(212, 38);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // maskLabel
            // 
            this.maskLabel.Location = new System.Drawing.Point(12, 13);
            this.maskLabel.Name = "maskLabel";
            this.maskLabel.Size = new System.Drawing.Size(111, 15);
            this.maskLabel.TabIndex = 0;
            this.maskLabel.Text = "editvoipprov.srcid.enterdid.didmask";
            // 
            // maskTextBox
            // 
            this.maskTextBox.Location = new System.Drawing.Point(129, 12);
            this.maskTextBox.Name = "maskTextBox";
            this.maskTextBox.Size = new System.Drawing.Size(146, 20);
            this.maskTextBox.TabIndex = 1;
            // 
            // srcIdentIBtn
            // 
            this.srcIdentIBtn.Image = resources_did_mask;
            this.srcIdentIBtn.Location = new System.Drawing.Point(279, 14);
            this.srcIdentIBtn.Name = "srcIdentIBtn";
            this.srcIdentIBtn.Size = new System.Drawing.Size(22, 17);
            this.srcIdentIBtn.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.srcIdentIBtn.TabIndex = 2;
            this.srcIdentIBtn.Text = "editvoipprov.srcid.srcidentibtn";
            // 
            // AddDIDMaskDlg
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.srcIdentIBtn);
            this.Controls.Add(this.maskTextBox);
            this.Controls.Add(this.maskLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(304, 75);
            this.Text = "editvoipprov.srcid.enterdid.title";
            this.ResumeLayout(false);
        }

        private Gizmox.WebGUI.Forms.Button okButton;
        public Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Label maskLabel;
        private Gizmox.WebGUI.Forms.TextBox maskTextBox;
        private Gizmox.WebGUI.Forms.PictureBox srcIdentIBtn;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
    }
}
