namespace _welriRen
{
    partial class CreateDatabaseControl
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
            this.label35 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.lblStatus5 = new System.Windows.Forms.Label();
            this.lblStatus4 = new System.Windows.Forms.Label();
            this.lblStatus3 = new System.Windows.Forms.Label();
            this.lblStatus2 = new System.Windows.Forms.Label();
            this.lblStatus1 = new System.Windows.Forms.Label();
            this.lblStatus0 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label0 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbrDB = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.groupBox12.SuspendLayout();
            this.panel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(5, 7);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(181, 13);
            this.label35.TabIndex = 0;
            this.label35.Tag = "createdb.label.title";
            this.label35.Text = "Create Configuration Database";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(5, 7);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(0, 13);
            this.label42.TabIndex = 0;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.lblStatus5);
            this.groupBox12.Controls.Add(this.lblStatus4);
            this.groupBox12.Controls.Add(this.lblStatus3);
            this.groupBox12.Controls.Add(this.lblStatus2);
            this.groupBox12.Controls.Add(this.lblStatus1);
            this.groupBox12.Controls.Add(this.lblStatus0);
            this.groupBox12.Controls.Add(this.label5);
            this.groupBox12.Controls.Add(this.label4);
            this.groupBox12.Controls.Add(this.label3);
            this.groupBox12.Controls.Add(this.label0);
            this.groupBox12.Controls.Add(this.label2);
            this.groupBox12.Controls.Add(this.label1);
            this.groupBox12.Controls.Add(this.pbrDB);
            this.groupBox12.Controls.Add(this.lblMsg);
            this.groupBox12.Location = new System.Drawing.Point(11, 42);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(398, 227);
            this.groupBox12.TabIndex = 1;
            this.groupBox12.TabStop = false;
            // 
            // lblStatus5
            // 
            this.lblStatus5.AutoSize = true;
            this.lblStatus5.Location = new System.Drawing.Point(319, 195);
            this.lblStatus5.Name = "lblStatus5";
            this.lblStatus5.Size = new System.Drawing.Size(68, 13);
            this.lblStatus5.TabIndex = 13;
            this.lblStatus5.Tag = "createdb.label.inprogress";
            this.lblStatus5.Text = "In progress...";
            this.lblStatus5.Visible = false;
            // 
            // lblStatus4
            // 
            this.lblStatus4.AutoSize = true;
            this.lblStatus4.Location = new System.Drawing.Point(319, 173);
            this.lblStatus4.Name = "lblStatus4";
            this.lblStatus4.Size = new System.Drawing.Size(68, 13);
            this.lblStatus4.TabIndex = 11;
            this.lblStatus4.Tag = "createdb.label.inprogress";
            this.lblStatus4.Text = "In progress...";
            this.lblStatus4.Visible = false;
            // 
            // lblStatus3
            // 
            this.lblStatus3.AutoSize = true;
            this.lblStatus3.Location = new System.Drawing.Point(319, 151);
            this.lblStatus3.Name = "lblStatus3";
            this.lblStatus3.Size = new System.Drawing.Size(68, 13);
            this.lblStatus3.TabIndex = 9;
            this.lblStatus3.Tag = "createdb.label.inprogress";
            this.lblStatus3.Text = "In progress...";
            this.lblStatus3.Visible = false;
            // 
            // lblStatus2
            // 
            this.lblStatus2.AutoSize = true;
            this.lblStatus2.Location = new System.Drawing.Point(319, 129);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(68, 13);
            this.lblStatus2.TabIndex = 7;
            this.lblStatus2.Tag = "createdb.label.inprogress";
            this.lblStatus2.Text = "In progress...";
            this.lblStatus2.Visible = false;
            // 
            // lblStatus1
            // 
            this.lblStatus1.AutoSize = true;
            this.lblStatus1.Location = new System.Drawing.Point(319, 107);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new System.Drawing.Size(68, 13);
            this.lblStatus1.TabIndex = 5;
            this.lblStatus1.Tag = "createdb.label.inprogress";
            this.lblStatus1.Text = "In progress...";
            this.lblStatus1.Visible = false;
            // 
            // lblStatus0
            // 
            this.lblStatus0.AutoSize = true;
            this.lblStatus0.Location = new System.Drawing.Point(319, 85);
            this.lblStatus0.Name = "lblStatus0";
            this.lblStatus0.Size = new System.Drawing.Size(68, 13);
            this.lblStatus0.TabIndex = 3;
            this.lblStatus0.Tag = "createdb.label.inprogress";
            this.lblStatus0.Text = "In progress...";
            this.lblStatus0.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 195);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 13);
            this.label5.TabIndex = 12;
            this.label5.Tag = "createdb.label.progress5";
            this.label5.Text = "Starting up core services";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 13);
            this.label4.TabIndex = 10;
            this.label4.Tag = "createdb.label.progress4";
            this.label4.Text = "Setting up initial environment";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 13);
            this.label3.TabIndex = 8;
            this.label3.Tag = "createdb.label.progress3";
            this.label3.Text = "Starting secondary database service";
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(6, 85);
            this.label0.Name = "label0";
            this.label0.Size = new System.Drawing.Size(163, 13);
            this.label0.TabIndex = 2;
            this.label0.Tag = "createdb.label.progress0";
            this.label0.Text = "Starting primary database service";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 6;
            this.label2.Tag = "createdb.label.progress2";
            this.label2.Text = "Importing prompt set information";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 4;
            this.label1.Tag = "createdb.label.progress1";
            this.label1.Text = "Creating configuration database";
            // 
            // pbrDB
            // 
            this.pbrDB.Location = new System.Drawing.Point(9, 48);
            this.pbrDB.Name = "pbrDB";
            this.pbrDB.Size = new System.Drawing.Size(363, 21);
            this.pbrDB.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbrDB.TabIndex = 1;
            this.pbrDB.Value = 20;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(6, 16);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(381, 32);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Tag = "createdb.label.progress";
            this.lblMsg.Text = "Please wait while BRIVOLIA Wizard creates configuration database, this task might take few minutes...";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.label35);
            this.panel12.Controls.Add(this.label42);
            this.panel12.Location = new System.Drawing.Point(11, 3);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(398, 28);
            this.panel12.TabIndex = 0;
            // 
            // CreateDatabaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.panel12);
            this.Name = "CreateDatabaseControl";
            this.Size = new System.Drawing.Size(461, 327);
            this.Load += new System.EventHandler(this.CreateDatabaseControl_Load);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.ProgressBar pbrDB;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.Label lblStatus4;
        private System.Windows.Forms.Label lblStatus3;
        private System.Windows.Forms.Label lblStatus2;
        private System.Windows.Forms.Label lblStatus1;
        private System.Windows.Forms.Label lblStatus0;
        private System.Windows.Forms.Label lblStatus5;
        private System.Windows.Forms.Label label5;
    }
}
