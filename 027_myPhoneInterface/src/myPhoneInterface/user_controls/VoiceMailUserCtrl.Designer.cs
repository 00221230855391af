namespace myPhoneInterface.user_controls
{
    partial class VoiceMailUserCtrl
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
            this.voiceMailGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.m_datagridVoiceMail = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn9 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.panel53 = new Gizmox.WebGUI.Forms.Panel();
            this.m_btnVoiceMailMarkAsUnheard = new Gizmox.WebGUI.Forms.Button();
            this.m_btnVoiceMailMarkAsHeard = new Gizmox.WebGUI.Forms.Button();
            this.m_btnVoiceMailRefresh = new Gizmox.WebGUI.Forms.Button();
            this.m_btnVoiceMailPlay = new Gizmox.WebGUI.Forms.Button();
            this.m_btnVoiceMailDelete = new Gizmox.WebGUI.Forms.Button();
            this.panel58 = new Gizmox.WebGUI.Forms.Panel();
            this.panel59 = new Gizmox.WebGUI.Forms.Panel();
            this.button1 = new Gizmox.WebGUI.Forms.Button();
            this.button3 = new Gizmox.WebGUI.Forms.Button();
            this.button4 = new Gizmox.WebGUI.Forms.Button();
            this.voiceMailBannerPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox14 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label52 = new Gizmox.WebGUI.Forms.Label();
            this.label53 = new Gizmox.WebGUI.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_datagridVoiceMail)).BeginInit();
            this.SuspendLayout();
            // 
            // voiceMailGroupBox
            // 
            this.voiceMailGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.voiceMailGroupBox.Controls.Add(this.m_datagridVoiceMail);
            this.voiceMailGroupBox.Controls.Add(this.panel53);
            this.voiceMailGroupBox.Controls.Add(this.panel58);
            this.voiceMailGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.voiceMailGroupBox.Location = new System.Drawing.Point(3, 81);
            this.voiceMailGroupBox.Name = "voiceMailGroupBox";
            this.voiceMailGroupBox.Size = new System.Drawing.Size(988, 346);
            this.voiceMailGroupBox.TabIndex = 11;
            // 
            // m_datagridVoiceMail
            // 
            this.m_datagridVoiceMail.AllowUserToAddRows = false;
            this.m_datagridVoiceMail.AllowUserToDeleteRows = false;
            this.m_datagridVoiceMail.AllowUserToResizeRows = false;
            this.m_datagridVoiceMail.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.m_datagridVoiceMail.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_datagridVoiceMail.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_datagridVoiceMail.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_datagridVoiceMail.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.m_datagridVoiceMail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn10});
            this.m_datagridVoiceMail.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.m_datagridVoiceMail.AllowUserToAddRows = false;
            this.m_datagridVoiceMail.ItemsPerPage = 500;
            this.m_datagridVoiceMail.Location = new System.Drawing.Point(13, 65);
            this.m_datagridVoiceMail.Name = "m_datagridVoiceMail";
            this.m_datagridVoiceMail.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.m_datagridVoiceMail.RowHeadersWidth = 50;
            this.m_datagridVoiceMail.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_datagridVoiceMail.Size = new System.Drawing.Size(961, 265);
            this.m_datagridVoiceMail.TabIndex = 14;
            this.m_datagridVoiceMail.SelectionChanged += new System.EventHandler(this.m_datagridVoiceMail_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn9.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn9.HeaderText = "myPhone.voicemail.mailbox.Date";
            this.dataGridViewTextBoxColumn9.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn9.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn9.Width = 200;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn8.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn8.HeaderText = "myPhone.voicemail.mailbox.CallerID";
            this.dataGridViewTextBoxColumn8.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn8.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn8.Width = 200;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn10.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn10.FillWeight = ((float)(200));
            this.dataGridViewTextBoxColumn10.HeaderText = "myPhone.voicemail.mailbox.Duration";
            this.dataGridViewTextBoxColumn10.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn10.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn10.Width = 1100;
            // 
            // panel53
            // 
            this.panel53.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top)));
            this.panel53.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel53.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.panel53.Controls.Add(this.m_btnVoiceMailMarkAsUnheard);
            this.panel53.Controls.Add(this.m_btnVoiceMailMarkAsHeard);
            this.panel53.Controls.Add(this.m_btnVoiceMailRefresh);
            this.panel53.Controls.Add(this.m_btnVoiceMailPlay);
            this.panel53.Controls.Add(this.m_btnVoiceMailDelete);
            this.panel53.Location = new System.Drawing.Point(13, 19);
            this.panel53.Name = "panel53";
            this.panel53.Size = new System.Drawing.Size(961, 29);
            this.panel53.TabIndex = 8;
            // 
            // m_btnVoiceMailMarkAsUnheard
            // 
            this.m_btnVoiceMailMarkAsUnheard.Location = new System.Drawing.Point(511, 3);
            this.m_btnVoiceMailMarkAsUnheard.Name = "m_btnVoiceMailMarkAsUnheard";
            this.m_btnVoiceMailMarkAsUnheard.Size = new System.Drawing.Size(226, 23);
            this.m_btnVoiceMailMarkAsUnheard.TabIndex = 14;
            this.m_btnVoiceMailMarkAsUnheard.Text = "myPhone.voicemail.mailbox.markasunheard";
            this.m_btnVoiceMailMarkAsUnheard.Click += new System.EventHandler(this.m_btnVoiceMailMarkAsUnheard_Click);
            // 
            // m_btnVoiceMailMarkAsHeard
            // 
            this.m_btnVoiceMailMarkAsHeard.Location = new System.Drawing.Point(274, 3);
            this.m_btnVoiceMailMarkAsHeard.Name = "m_btnVoiceMailMarkAsHeard";
            this.m_btnVoiceMailMarkAsHeard.Size = new System.Drawing.Size(226, 23);
            this.m_btnVoiceMailMarkAsHeard.TabIndex = 13;
            this.m_btnVoiceMailMarkAsHeard.Text = "myPhone.voicemail.mailbox.markasheard";
            this.m_btnVoiceMailMarkAsHeard.Click += new System.EventHandler(this.m_btnVoiceMailMarkAsHeard_Click);
            // 
            // m_btnVoiceMailRefresh
            // 
            this.m_btnVoiceMailRefresh.Location = new System.Drawing.Point(15, 3);
            this.m_btnVoiceMailRefresh.Name = "m_btnVoiceMailRefresh";
            this.m_btnVoiceMailRefresh.Size = new System.Drawing.Size(75, 23);
            this.m_btnVoiceMailRefresh.TabIndex = 12;
            this.m_btnVoiceMailRefresh.Text = "myPhone.voicemail.mailbox.refresh";
            this.m_btnVoiceMailRefresh.Click += new System.EventHandler(this.m_btnVoiceMailRefresh_Click);
            // 
            // m_btnVoiceMailPlay
            // 
            this.m_btnVoiceMailPlay.Location = new System.Drawing.Point(186, 3);
            this.m_btnVoiceMailPlay.Name = "m_btnVoiceMailPlay";
            this.m_btnVoiceMailPlay.Size = new System.Drawing.Size(73, 23);
            this.m_btnVoiceMailPlay.TabIndex = 11;
            this.m_btnVoiceMailPlay.Text = "myPhone.voicemail.mailbox.play";
            this.m_btnVoiceMailPlay.Click += new System.EventHandler(this.m_btnVoiceMailPlay_Click);
            // 
            // m_btnVoiceMailDelete
            // 
            this.m_btnVoiceMailDelete.Location = new System.Drawing.Point(107, 3);
            this.m_btnVoiceMailDelete.Name = "m_btnVoiceMailDelete";
            this.m_btnVoiceMailDelete.Size = new System.Drawing.Size(73, 23);
            this.m_btnVoiceMailDelete.TabIndex = 11;
            this.m_btnVoiceMailDelete.Text = "myPhone.voicemail.mailbox.delete";
            this.m_btnVoiceMailDelete.Click += new System.EventHandler(this.m_btnVoiceMailDelete_Click);
            // 
            // panel58
            // 
            this.panel58.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top)));
            this.panel58.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel58.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.panel58.Controls.Add(this.panel59);
            this.panel58.Location = new System.Drawing.Point(13, 412);
            this.panel58.Name = "panel58";
            this.panel58.Size = new System.Drawing.Size(961, 29);
            this.panel58.TabIndex = 8;
            this.panel58.Visible = false;
            // 
            // panel59
            // 
            this.panel59.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel59.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.panel59.Controls.Add(this.button1);
            this.panel59.Controls.Add(this.button3);
            this.panel59.Controls.Add(this.button4);
            this.panel59.Location = new System.Drawing.Point(658, 3);
            this.panel59.Name = "panel59";
            this.panel59.Size = new System.Drawing.Size(300, 22);
            this.panel59.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(222, -1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "myPhone.voicemail.listen.CancelButton";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(60, -1);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 7;
            this.button3.Text = "myPhone.voicemail.listen.OKButton";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(141, -1);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 7;
            this.button4.Text = "myPhone.voicemail.listen.ApplyButton";
            // 
            // voiceMailBannerPanel
            // 
            this.voiceMailBannerPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top)));
            this.voiceMailBannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.voiceMailBannerPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.voiceMailBannerPanel.Controls.Add(this.pictureBox14);
            this.voiceMailBannerPanel.Controls.Add(this.label52);
            this.voiceMailBannerPanel.Controls.Add(this.label53);
            this.voiceMailBannerPanel.Location = new System.Drawing.Point(3, 3);
            this.voiceMailBannerPanel.Name = "voiceMailBannerPanel";
            this.voiceMailBannerPanel.Size = new System.Drawing.Size(988, 72);
            this.voiceMailBannerPanel.TabIndex = 7;
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle("arrow.gif");
            this.pictureBox14.Location = new System.Drawing.Point(13, 15);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(13, 15);
            this.pictureBox14.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox14.TabIndex = 1;
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(28, 14);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(551, 19);
            this.label52.TabIndex = 0;
            this.label52.Text = "myPhone.voicemail.Title";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(28, 34);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(945, 33);
            this.label53.TabIndex = 0;
            this.label53.Text = "myPhone.voicemail.Description";
            // 
            // VoiceMailUserCtrl
            // 
            this.Controls.Add(this.voiceMailBannerPanel);
            this.Controls.Add(this.voiceMailGroupBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(994, 461);
            this.Text = "VoiceMailUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_datagridVoiceMail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Gizmox.WebGUI.Forms.GroupBox voiceMailGroupBox;
        private Gizmox.WebGUI.Forms.DataGridView m_datagridVoiceMail;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Gizmox.WebGUI.Forms.Panel panel53;
        private Gizmox.WebGUI.Forms.Button m_btnVoiceMailMarkAsUnheard;
        private Gizmox.WebGUI.Forms.Button m_btnVoiceMailMarkAsHeard;
        private Gizmox.WebGUI.Forms.Button m_btnVoiceMailRefresh;
        private Gizmox.WebGUI.Forms.Button m_btnVoiceMailPlay;
        private Gizmox.WebGUI.Forms.Button m_btnVoiceMailDelete;
        private Gizmox.WebGUI.Forms.Panel panel58;
        private Gizmox.WebGUI.Forms.Panel panel59;
        private Gizmox.WebGUI.Forms.Button button1;
        private Gizmox.WebGUI.Forms.Button button3;
        private Gizmox.WebGUI.Forms.Button button4;
        private Gizmox.WebGUI.Forms.Panel voiceMailBannerPanel;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox14;
        private Gizmox.WebGUI.Forms.Label label52;
        private Gizmox.WebGUI.Forms.Label label53;
    }
}
