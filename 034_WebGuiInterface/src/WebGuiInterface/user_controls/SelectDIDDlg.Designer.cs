namespace WebGuiInterface.user_controls
{
    partial class SelectDIDDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.selAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.availbDIDListBox = new Gizmox.WebGUI.Forms.CheckedListBox();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            // 
            // selAllCheckBox
            // 
            this.selAllCheckBox.Checked = false;
            this.selAllCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.selAllCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.selAllCheckBox.Location = new System.Drawing.Point(14, 12);
            this.selAllCheckBox.Name = "selAllCheckBox";
            this.selAllCheckBox.Size = new System.Drawing.Size(225, 18);
            this.selAllCheckBox.TabIndex = 0;
            this.selAllCheckBox.Text = "editGrp.selectdlg.selall";
            this.selAllCheckBox.ThreeState = false;
            this.selAllCheckBox.CheckedChanged += new System.EventHandler(this.selAllCheckBox_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.okButton.Location = new System.Drawing.Point(82, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.okButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.okButton_KeyDown);
            // 
            // availbDIDListBox
            // 
            this.availbDIDListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.availbDIDListBox.Location = new System.Drawing.Point(12, 34);
            this.availbDIDListBox.Name = "availbDIDListBox";
            this.availbDIDListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.One;
            this.availbDIDListBox.Size = new System.Drawing.Size(226, 160);
            this.availbDIDListBox.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.cancelButton.Location = new System.Drawing.Point(163, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SelectDIDDlg
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.availbDIDListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.selAllCheckBox);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(251, 233);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "editvoipprov.srcid.seldidtitle";
            this.ResumeLayout(false);

        }

        #endregion

        private Gizmox.WebGUI.Forms.CheckBox selAllCheckBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.CheckedListBox availbDIDListBox;
        public Gizmox.WebGUI.Forms.Button cancelButton;
    }
}
