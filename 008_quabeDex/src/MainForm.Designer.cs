namespace _quabeDex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label RegistryCheckLabel;
        private System.Windows.Forms.Label MainFolderCheckLabel;
        private System.Windows.Forms.Label ServiceCheckLabel;
        private System.Windows.Forms.PictureBox RegistryErrImage;
        private System.Windows.Forms.PictureBox RegistryGoodImage;
        private System.Windows.Forms.PictureBox FolderGoodImage;
        private System.Windows.Forms.PictureBox FolderErrImage;
        private System.Windows.Forms.PictureBox ServiceGoodImage;
        private System.Windows.Forms.PictureBox ServiceErrImage;
        private System.Windows.Forms.Label AssemblyCheckLabel;
        private System.Windows.Forms.PictureBox AssemblyGoodImage;
        private System.Windows.Forms.PictureBox AssemblyErrorImage;
        private System.Windows.Forms.Button ScanButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.GroupBox ScanGroupBox;
        private System.Windows.Forms.LinkLabel AssemblyFaq;
        private System.Windows.Forms.LinkLabel ServiceFAQ;
        private System.Windows.Forms.LinkLabel FolderFAQ;
        private System.Windows.Forms.LinkLabel RegistryFaq;
        private System.Windows.Forms.PictureBox InstallGoodImage;
        private System.Windows.Forms.Label InstallCheckLabel;
        private System.Windows.Forms.LinkLabel InstallFaq;
        private System.Windows.Forms.PictureBox InstallErrImage;
        private System.Windows.Forms.Label InstallMessageLabel;
        private System.Windows.Forms.PictureBox AppDataGoodImage;
        private System.Windows.Forms.LinkLabel AppDataFaq;
        private System.Windows.Forms.PictureBox AppDataErrorImage;
        private System.Windows.Forms.Label DataCheckLabel;
        private System.Windows.Forms.PictureBox ShortcutGoodImage;
        private System.Windows.Forms.LinkLabel ShortcustFaq;
        private System.Windows.Forms.PictureBox ShortcutErrorImage;
        private System.Windows.Forms.Label ShortcutCheckLabel;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            RegistryCheckLabel = new System.Windows.Forms.Label();
            MainFolderCheckLabel = new System.Windows.Forms.Label();
            ServiceCheckLabel = new System.Windows.Forms.Label();
            RegistryGoodImage = new System.Windows.Forms.PictureBox();
            RegistryErrImage = new System.Windows.Forms.PictureBox();
            FolderGoodImage = new System.Windows.Forms.PictureBox();
            FolderErrImage = new System.Windows.Forms.PictureBox();
            ServiceGoodImage = new System.Windows.Forms.PictureBox();
            ServiceErrImage = new System.Windows.Forms.PictureBox();
            AssemblyCheckLabel = new System.Windows.Forms.Label();
            AssemblyGoodImage = new System.Windows.Forms.PictureBox();
            AssemblyErrorImage = new System.Windows.Forms.PictureBox();
            ScanButton = new System.Windows.Forms.Button();
            CloseButton = new System.Windows.Forms.Button();
            ScanGroupBox = new System.Windows.Forms.GroupBox();
            InstallGoodImage = new System.Windows.Forms.PictureBox();
            InstallCheckLabel = new System.Windows.Forms.Label();
            InstallFaq = new System.Windows.Forms.LinkLabel();
            InstallErrImage = new System.Windows.Forms.PictureBox();
            AssemblyFaq = new System.Windows.Forms.LinkLabel();
            ServiceFAQ = new System.Windows.Forms.LinkLabel();
            FolderFAQ = new System.Windows.Forms.LinkLabel();
            RegistryFaq = new System.Windows.Forms.LinkLabel();
            InstallMessageLabel = new System.Windows.Forms.Label();
            AppDataGoodImage = new System.Windows.Forms.PictureBox();
            AppDataFaq = new System.Windows.Forms.LinkLabel();
            AppDataErrorImage = new System.Windows.Forms.PictureBox();
            DataCheckLabel = new System.Windows.Forms.Label();
            ShortcutGoodImage = new System.Windows.Forms.PictureBox();
            ShortcustFaq = new System.Windows.Forms.LinkLabel();
            ShortcutErrorImage = new System.Windows.Forms.PictureBox();
            ShortcutCheckLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(RegistryGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RegistryErrImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FolderGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FolderErrImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ServiceGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ServiceErrImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AssemblyGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AssemblyErrorImage)).BeginInit();
            ScanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(InstallGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InstallErrImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AppDataGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AppDataErrorImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ShortcutGoodImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ShortcutErrorImage)).BeginInit();
            SuspendLayout();
            // 
            // RegistryCheckLabel
            // 
            RegistryCheckLabel.AutoSize = true;
            RegistryCheckLabel.Location = new System.Drawing.Point(10, 57);
            RegistryCheckLabel.Name = "RegistryCheckLabel";
            RegistryCheckLabel.Size = new System.Drawing.Size(166, 13);
            RegistryCheckLabel.TabIndex = 0;
            RegistryCheckLabel.Text = "Checking for existing registry keys";
            RegistryCheckLabel.Visible = false;
            // 
            // MainFolderCheckLabel
            // 
            MainFolderCheckLabel.AutoSize = true;
            MainFolderCheckLabel.Location = new System.Drawing.Point(10, 80);
            MainFolderCheckLabel.Name = "MainFolderCheckLabel";
            MainFolderCheckLabel.Size = new System.Drawing.Size(193, 13);
            MainFolderCheckLabel.TabIndex = 1;
            MainFolderCheckLabel.Text = "Checking for BRIVOLIA Phone System Folder";
            MainFolderCheckLabel.Visible = false;
            // 
            // ServiceCheckLabel
            // 
            ServiceCheckLabel.AutoSize = true;
            ServiceCheckLabel.Location = new System.Drawing.Point(10, 103);
            ServiceCheckLabel.Name = "ServiceCheckLabel";
            ServiceCheckLabel.Size = new System.Drawing.Size(134, 13);
            ServiceCheckLabel.TabIndex = 2;
            ServiceCheckLabel.Text = "Checking for BRIVOLIA Services";
            ServiceCheckLabel.Visible = false;
            // 
            // RegistryGoodImage
            // 
            RegistryGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            RegistryGoodImage.Location = new System.Drawing.Point(285, 59);
            RegistryGoodImage.Name = "RegistryGoodImage";
            RegistryGoodImage.Size = new System.Drawing.Size(20, 16);
            RegistryGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            RegistryGoodImage.TabIndex = 4;
            RegistryGoodImage.TabStop = false;
            RegistryGoodImage.Visible = false;
            // 
            // RegistryErrImage
            // 
            RegistryErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
            RegistryErrImage.Location = new System.Drawing.Point(285, 59);
            RegistryErrImage.Name = "RegistryErrImage";
            RegistryErrImage.Size = new System.Drawing.Size(16, 16);
            RegistryErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            RegistryErrImage.TabIndex = 3;
            RegistryErrImage.TabStop = false;
            RegistryErrImage.Visible = false;
            // 
            // FolderGoodImage
            // 
            FolderGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            FolderGoodImage.Location = new System.Drawing.Point(285, 83);
            FolderGoodImage.Name = "FolderGoodImage";
            FolderGoodImage.Size = new System.Drawing.Size(20, 16);
            FolderGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            FolderGoodImage.TabIndex = 6;
            FolderGoodImage.TabStop = false;
            FolderGoodImage.Visible = false;
            // 
            // FolderErrImage
            // 
            FolderErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
            FolderErrImage.Location = new System.Drawing.Point(285, 83);
            FolderErrImage.Name = "FolderErrImage";
            FolderErrImage.Size = new System.Drawing.Size(16, 16);
            FolderErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            FolderErrImage.TabIndex = 5;
            FolderErrImage.TabStop = false;
            FolderErrImage.Visible = false;
            // 
            // ServiceGoodImage
            // 
            ServiceGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            ServiceGoodImage.Location = new System.Drawing.Point(285, 107);
            ServiceGoodImage.Name = "ServiceGoodImage";
            ServiceGoodImage.Size = new System.Drawing.Size(20, 16);
            ServiceGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            ServiceGoodImage.TabIndex = 8;
            ServiceGoodImage.TabStop = false;
            ServiceGoodImage.Visible = false;
            // 
            // ServiceErrImage
            // 
            ServiceErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
            ServiceErrImage.Location = new System.Drawing.Point(285, 107);
            ServiceErrImage.Name = "ServiceErrImage";
            ServiceErrImage.Size = new System.Drawing.Size(16, 16);
            ServiceErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            ServiceErrImage.TabIndex = 7;
            ServiceErrImage.TabStop = false;
            ServiceErrImage.Visible = false;
            // 
            // AssemblyCheckLabel
            // 
            AssemblyCheckLabel.AutoSize = true;
            AssemblyCheckLabel.Location = new System.Drawing.Point(11, 126);
            AssemblyCheckLabel.Name = "AssemblyCheckLabel";
            AssemblyCheckLabel.Size = new System.Drawing.Size(161, 13);
            AssemblyCheckLabel.TabIndex = 9;
            AssemblyCheckLabel.Text = "Checking for BRIVOLIA Assembly Files";
            AssemblyCheckLabel.Visible = false;
            // 
            // AssemblyGoodImage
            // 
            AssemblyGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            AssemblyGoodImage.Location = new System.Drawing.Point(285, 129);
            AssemblyGoodImage.Name = "AssemblyGoodImage";
            AssemblyGoodImage.Size = new System.Drawing.Size(20, 16);
            AssemblyGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            AssemblyGoodImage.TabIndex = 11;
            AssemblyGoodImage.TabStop = false;
            AssemblyGoodImage.Visible = false;
            // 
            // AssemblyErrorImage
            // 
            AssemblyErrorImage.Image = global::InstallUtil.Properties.Resources.Delete;
            AssemblyErrorImage.Location = new System.Drawing.Point(285, 129);
            AssemblyErrorImage.Name = "AssemblyErrorImage";
            AssemblyErrorImage.Size = new System.Drawing.Size(16, 16);
            AssemblyErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            AssemblyErrorImage.TabIndex = 10;
            AssemblyErrorImage.TabStop = false;
            AssemblyErrorImage.Visible = false;
            // 
            // ScanButton
            // 
            ScanButton.Location = new System.Drawing.Point(13, 247);
            ScanButton.Name = "ScanButton";
            ScanButton.Size = new System.Drawing.Size(158, 23);
            ScanButton.TabIndex = 12;
            ScanButton.Text = "&Scan for BRIVOLIA Phone System";
            ScanButton.UseVisualStyleBackColor = true;
            ScanButton.Click += new System.EventHandler(ScanButton_Click);
            // 
            // CloseButton
            // 
            CloseButton.Location = new System.Drawing.Point(177, 247);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(75, 23);
            CloseButton.TabIndex = 13;
            CloseButton.Text = "&Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // ScanGroupBox
            // 
            ScanGroupBox.Controls.Add(ShortcutGoodImage);
            ScanGroupBox.Controls.Add(ShortcustFaq);
            ScanGroupBox.Controls.Add(ShortcutErrorImage);
            ScanGroupBox.Controls.Add(ShortcutCheckLabel);
            ScanGroupBox.Controls.Add(AppDataGoodImage);
            ScanGroupBox.Controls.Add(AppDataFaq);
            ScanGroupBox.Controls.Add(AppDataErrorImage);
            ScanGroupBox.Controls.Add(DataCheckLabel);
            ScanGroupBox.Controls.Add(InstallGoodImage);
            ScanGroupBox.Controls.Add(InstallCheckLabel);
            ScanGroupBox.Controls.Add(InstallFaq);
            ScanGroupBox.Controls.Add(InstallErrImage);
            ScanGroupBox.Controls.Add(AssemblyGoodImage);
            ScanGroupBox.Controls.Add(RegistryGoodImage);
            ScanGroupBox.Controls.Add(ServiceGoodImage);
            ScanGroupBox.Controls.Add(FolderGoodImage);
            ScanGroupBox.Controls.Add(AssemblyFaq);
            ScanGroupBox.Controls.Add(RegistryCheckLabel);
            ScanGroupBox.Controls.Add(ServiceFAQ);
            ScanGroupBox.Controls.Add(MainFolderCheckLabel);
            ScanGroupBox.Controls.Add(FolderFAQ);
            ScanGroupBox.Controls.Add(ServiceCheckLabel);
            ScanGroupBox.Controls.Add(RegistryFaq);
            ScanGroupBox.Controls.Add(RegistryErrImage);
            ScanGroupBox.Controls.Add(AssemblyErrorImage);
            ScanGroupBox.Controls.Add(AssemblyCheckLabel);
            ScanGroupBox.Controls.Add(FolderErrImage);
            ScanGroupBox.Controls.Add(ServiceErrImage);
            ScanGroupBox.Location = new System.Drawing.Point(12, 12);
            ScanGroupBox.Name = "ScanGroupBox";
            ScanGroupBox.Size = new System.Drawing.Size(437, 203);
            ScanGroupBox.TabIndex = 14;
            ScanGroupBox.TabStop = false;
            ScanGroupBox.Text = "Current Progress:";
            // 
            // InstallGoodImage
            // 
            InstallGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            InstallGoodImage.Location = new System.Drawing.Point(285, 34);
            InstallGoodImage.Name = "InstallGoodImage";
            InstallGoodImage.Size = new System.Drawing.Size(20, 16);
            InstallGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            InstallGoodImage.TabIndex = 16;
            InstallGoodImage.TabStop = false;
            InstallGoodImage.Visible = false;
            // 
            // InstallCheckLabel
            // 
            InstallCheckLabel.AutoSize = true;
            InstallCheckLabel.Location = new System.Drawing.Point(10, 34);
            InstallCheckLabel.Name = "InstallCheckLabel";
            InstallCheckLabel.Size = new System.Drawing.Size(183, 13);
            InstallCheckLabel.TabIndex = 14;
            InstallCheckLabel.Text = "Checking for BRIVOLIA Product Installation";
            InstallCheckLabel.Visible = false;
            // 
            // InstallFaq
            // 
            InstallFaq.AutoSize = true;
            InstallFaq.Location = new System.Drawing.Point(323, 34);
            InstallFaq.Name = "InstallFaq";
            InstallFaq.Size = new System.Drawing.Size(62, 13);
            InstallFaq.TabIndex = 17;
            InstallFaq.TabStop = true;
            InstallFaq.Text = "Read FAQs";
            InstallFaq.Visible = false;
            InstallFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(InstallFaq_LinkClicked);
            // 
            // InstallErrImage
            // 
            InstallErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
            InstallErrImage.Location = new System.Drawing.Point(285, 34);
            InstallErrImage.Name = "InstallErrImage";
            InstallErrImage.Size = new System.Drawing.Size(16, 16);
            InstallErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            InstallErrImage.TabIndex = 15;
            InstallErrImage.TabStop = false;
            InstallErrImage.Visible = false;
            // 
            // AssemblyFaq
            // 
            AssemblyFaq.AutoSize = true;
            AssemblyFaq.Location = new System.Drawing.Point(323, 131);
            AssemblyFaq.Name = "AssemblyFaq";
            AssemblyFaq.Size = new System.Drawing.Size(62, 13);
            AssemblyFaq.TabIndex = 13;
            AssemblyFaq.TabStop = true;
            AssemblyFaq.Text = "Read FAQs";
            AssemblyFaq.Visible = false;
            AssemblyFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(AssemblyFaq_LinkClicked);
            // 
            // ServiceFAQ
            // 
            ServiceFAQ.AutoSize = true;
            ServiceFAQ.Location = new System.Drawing.Point(323, 107);
            ServiceFAQ.Name = "ServiceFAQ";
            ServiceFAQ.Size = new System.Drawing.Size(62, 13);
            ServiceFAQ.TabIndex = 12;
            ServiceFAQ.TabStop = true;
            ServiceFAQ.Text = "Read FAQs";
            ServiceFAQ.Visible = false;
            ServiceFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ServiceFAQ_LinkClicked);
            // 
            // FolderFAQ
            // 
            FolderFAQ.AutoSize = true;
            FolderFAQ.Location = new System.Drawing.Point(323, 83);
            FolderFAQ.Name = "FolderFAQ";
            FolderFAQ.Size = new System.Drawing.Size(62, 13);
            FolderFAQ.TabIndex = 11;
            FolderFAQ.TabStop = true;
            FolderFAQ.Text = "Read FAQs";
            FolderFAQ.Visible = false;
            FolderFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(FolderFAQ_LinkClicked);
            // 
            // RegistryFaq
            // 
            RegistryFaq.AutoSize = true;
            RegistryFaq.Location = new System.Drawing.Point(323, 59);
            RegistryFaq.Name = "RegistryFaq";
            RegistryFaq.Size = new System.Drawing.Size(62, 13);
            RegistryFaq.TabIndex = 10;
            RegistryFaq.TabStop = true;
            RegistryFaq.Text = "Read FAQs";
            RegistryFaq.Visible = false;
            RegistryFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(RegistryFaq_LinkClicked);
            // 
            // InstallMessageLabel
            // 
            InstallMessageLabel.AutoSize = true;
            InstallMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            InstallMessageLabel.Location = new System.Drawing.Point(13, 226);
            InstallMessageLabel.Name = "InstallMessageLabel";
            InstallMessageLabel.Size = new System.Drawing.Size(63, 13);
            InstallMessageLabel.TabIndex = 15;
            InstallMessageLabel.Text = "XXXXXXXX";
            InstallMessageLabel.Visible = false;
            // 
            // AppDataGoodImage
            // 
            AppDataGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            AppDataGoodImage.Location = new System.Drawing.Point(285, 153);
            AppDataGoodImage.Name = "AppDataGoodImage";
            AppDataGoodImage.Size = new System.Drawing.Size(20, 16);
            AppDataGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            AppDataGoodImage.TabIndex = 20;
            AppDataGoodImage.TabStop = false;
            AppDataGoodImage.Visible = false;
            // 
            // AppDataFaq
            // 
            AppDataFaq.AutoSize = true;
            AppDataFaq.Location = new System.Drawing.Point(323, 155);
            AppDataFaq.Name = "AppDataFaq";
            AppDataFaq.Size = new System.Drawing.Size(62, 13);
            AppDataFaq.TabIndex = 21;
            AppDataFaq.TabStop = true;
            AppDataFaq.Text = "Read FAQs";
            AppDataFaq.Visible = false;
            AppDataFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(AppDataFaq_LinkClicked);
            // 
            // AppDataErrorImage
            // 
            AppDataErrorImage.Image = global::InstallUtil.Properties.Resources.Delete;
            AppDataErrorImage.Location = new System.Drawing.Point(285, 153);
            AppDataErrorImage.Name = "AppDataErrorImage";
            AppDataErrorImage.Size = new System.Drawing.Size(16, 16);
            AppDataErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            AppDataErrorImage.TabIndex = 19;
            AppDataErrorImage.TabStop = false;
            AppDataErrorImage.Visible = false;
            // 
            // DataCheckLabel
            // 
            DataCheckLabel.AutoSize = true;
            DataCheckLabel.Location = new System.Drawing.Point(11, 149);
            DataCheckLabel.Name = "DataCheckLabel";
            DataCheckLabel.Size = new System.Drawing.Size(148, 13);
            DataCheckLabel.TabIndex = 18;
            DataCheckLabel.Text = "Checking for Application Data";
            DataCheckLabel.Visible = false;
            // 
            // ShortcutGoodImage
            // 
            ShortcutGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
            ShortcutGoodImage.Location = new System.Drawing.Point(285, 176);
            ShortcutGoodImage.Name = "ShortcutGoodImage";
            ShortcutGoodImage.Size = new System.Drawing.Size(20, 16);
            ShortcutGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            ShortcutGoodImage.TabIndex = 24;
            ShortcutGoodImage.TabStop = false;
            ShortcutGoodImage.Visible = false;
            // 
            // ShortcustFaq
            // 
            ShortcustFaq.AutoSize = true;
            ShortcustFaq.Location = new System.Drawing.Point(323, 178);
            ShortcustFaq.Name = "ShortcustFaq";
            ShortcustFaq.Size = new System.Drawing.Size(62, 13);
            ShortcustFaq.TabIndex = 25;
            ShortcustFaq.TabStop = true;
            ShortcustFaq.Text = "Read FAQs";
            ShortcustFaq.Visible = false;
            ShortcustFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ShortcustFaq_LinkClicked);
            // 
            // ShortcutErrorImage
            // 
            ShortcutErrorImage.Image = global::InstallUtil.Properties.Resources.Delete;
            ShortcutErrorImage.Location = new System.Drawing.Point(285, 176);
            ShortcutErrorImage.Name = "ShortcutErrorImage";
            ShortcutErrorImage.Size = new System.Drawing.Size(16, 16);
            ShortcutErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            ShortcutErrorImage.TabIndex = 23;
            ShortcutErrorImage.TabStop = false;
            ShortcutErrorImage.Visible = false;
            // 
            // ShortcutCheckLabel
            // 
            ShortcutCheckLabel.AutoSize = true;
            ShortcutCheckLabel.Location = new System.Drawing.Point(11, 172);
            ShortcutCheckLabel.Name = "ShortcutCheckLabel";
            ShortcutCheckLabel.Size = new System.Drawing.Size(115, 13);
            ShortcutCheckLabel.TabIndex = 22;
            ShortcutCheckLabel.Text = "Checking for Shortcuts";
            ShortcutCheckLabel.Visible = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(469, 282);
            Controls.Add(InstallMessageLabel);
            Controls.Add(ScanGroupBox);
            Controls.Add(CloseButton);
            Controls.Add(ScanButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "BRIVOLIA Installation Checker";
            ((System.ComponentModel.ISupportInitialize)(RegistryGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RegistryErrImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FolderGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FolderErrImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ServiceGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ServiceErrImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AssemblyGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AssemblyErrorImage)).EndInit();
            ScanGroupBox.ResumeLayout(false);
            ScanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(InstallGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InstallErrImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AppDataGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AppDataErrorImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ShortcutGoodImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ShortcutErrorImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
