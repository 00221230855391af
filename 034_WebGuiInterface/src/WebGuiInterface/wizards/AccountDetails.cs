/*
 * Second page of a wizard that collects the account details of a VoIP provider line: external
 * number, auth ID and password, an optional separate auth ID, and the maximum number of
 * simultaneous calls. The constructor copies the values from the shared
 * VoipProviderData.LineConfig into the text boxes. Next validates the inputs and checks them
 * against the current tenant's external lines. Next and Back both write the inputs back through
 * FillProviderData and then swap the neighbouring page onto the parent panel, so one data object
 * carries the values between pages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.IO;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;

namespace WebGuiInterface.wizards
{
    public class AccountDetails : BaseControl
    {
        /// <summary>
        /// Shared with the previous and next pages; edits made here are written into its
        /// LineConfig, where those pages see them.
        /// </summary>
        private VoipProviderData _providerData;
        /// <summary>
        /// Supplies the separate auth ID default and is passed unchanged to the neighbouring pages.
        /// </summary>
        private SOLLAVEX.Configuration.Templates.VoipProviderTemplate _voipProvTempl;

        #region GUI

        #region components

        private IContainer components;
        private GroupBox groupBox1;
        private TextBox separateAuthIDTextBox;
        private Label authIDLabel;
        private TextBox authIDTextBox;
        private TextBox extNoTextBox;
        private Label extNoLabel;
        private Label label6;
        private Label label2;
        private PictureBox phonePictureBox;
        private Button backButton;
        private Button nextButton;
        private Label maxSimultaneousLabel;
        private TextBox maxSimultaneousTextBox;
        private GroupBox groupBox2;
        private Panel panel1;
        private PictureBox sepAuthIDIButton;
        private PictureBox pictureBox1;
        private PictureBox VirtualExtIButton;
        private PictureBox pictureBox3;
        private ToolTip toolTip1;
        private Label label1;
        private TextBox authPassTextBox;
        private PictureBox pictureBox4;
        private Label separateAuthIDLabel;
        private CheckBox separateAuthCheckBox;

        #endregion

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
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.separateAuthCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.separateAuthIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.authPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.sepAuthIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.separateAuthIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.authIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.authIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.maxSimultaneousLabel = new Gizmox.WebGUI.Forms.Label();
            this.maxSimultaneousTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.separateAuthCheckBox);
            this.groupBox1.Controls.Add(this.separateAuthIDLabel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.authPassTextBox);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.sepAuthIDIButton);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.VirtualExtIButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.separateAuthIDTextBox);
            this.groupBox1.Controls.Add(this.authIDLabel);
            this.groupBox1.Controls.Add(this.authIDTextBox);
            this.groupBox1.Controls.Add(this.extNoTextBox);
            this.groupBox1.Controls.Add(this.extNoLabel);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(6, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(697, 148);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "voipaccdet.gb1.title";
            // 
            // separateAuthCheckBox
            // 
            this.separateAuthCheckBox.Checked = false;
            this.separateAuthCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.separateAuthCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.separateAuthCheckBox.Location = new System.Drawing.Point(297, 119);
            this.separateAuthCheckBox.Name = "separateAuthCheckBox";
            this.separateAuthCheckBox.Size = new System.Drawing.Size(14, 16);
            this.separateAuthCheckBox.TabIndex = 5;
            this.separateAuthCheckBox.ThreeState = false;
            this.separateAuthCheckBox.CheckedChanged += new System.EventHandler(this.separateAuthCheckBox_CheckedChanged);
            // 
            // separateAuthIDLabel
            // 
            this.separateAuthIDLabel.Location = new System.Drawing.Point(24, 120);
            this.separateAuthIDLabel.Name = "separateAuthIDLabel";
            this.separateAuthIDLabel.Size = new System.Drawing.Size(267, 18);
            this.separateAuthIDLabel.TabIndex = 0;
            this.separateAuthIDLabel.Text = "voipaccdet.gb1.sepauthid";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "voipaccdet.gb1.authpss";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new System.Drawing.Point(317, 94);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(142, 20);
            this.authPassTextBox.TabIndex = 4;
            // 
            // pictureBox4
            // 
            iconResourceHandle1.File = "help3.png";
            this.pictureBox4.Image = (System.Drawing.Image)(iconResourceHandle1);
            this.pictureBox4.Location = new System.Drawing.Point(465, 94);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "voipprov.account.authPassword";
            // 
            // sepAuthIDIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.sepAuthIDIButton.Image = (System.Drawing.Image)(iconResourceHandle2);
            this.sepAuthIDIButton.Location = new System.Drawing.Point(465, 117);
            this.sepAuthIDIButton.Name = "sepAuthIDIButton";
            this.sepAuthIDIButton.Size = new System.Drawing.Size(22, 17);
            this.sepAuthIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.sepAuthIDIButton.TabIndex = 4;
            this.sepAuthIDIButton.Text = "voipaccdet.gb1.sepauthidIButton";
            // 
            // pictureBox1
            // 
            iconResourceHandle3.File = "help3.png";
            this.pictureBox1.Image = (System.Drawing.Image)(iconResourceHandle3);
            this.pictureBox1.Location = new System.Drawing.Point(465, 71);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "voipprov.account.authID";
            // 
            // VirtualExtIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.VirtualExtIButton.Image = (System.Drawing.Image)(iconResourceHandle4);
            this.VirtualExtIButton.Location = new System.Drawing.Point(465, 48);
            this.VirtualExtIButton.Name = "VirtualExtIButton";
            this.VirtualExtIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualExtIButton.TabIndex = 4;
            this.VirtualExtIButton.Text = "voipprov.account.externalNumber";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(623, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "voipaccdet.hlplb";
            // 
            // separateAuthIDTextBox
            // 
            this.separateAuthIDTextBox.Location = new System.Drawing.Point(317, 117);
            this.separateAuthIDTextBox.Name = "separateAuthIDTextBox";
            this.separateAuthIDTextBox.Size = new System.Drawing.Size(142, 20);
            this.separateAuthIDTextBox.TabIndex = 6;
            // 
            // authIDLabel
            // 
            this.authIDLabel.Location = new System.Drawing.Point(24, 74);
            this.authIDLabel.Name = "authIDLabel";
            this.authIDLabel.Size = new System.Drawing.Size(287, 18);
            this.authIDLabel.TabIndex = 0;
            this.authIDLabel.Text = "voipaccdet.gb1.authid";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new System.Drawing.Point(317, 71);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new System.Drawing.Size(142, 20);
            this.authIDTextBox.TabIndex = 3;
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new System.Drawing.Point(317, 48);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(142, 20);
            this.extNoTextBox.TabIndex = 2;
            // 
            // extNoLabel
            // 
            this.extNoLabel.Location = new System.Drawing.Point(24, 51);
            this.extNoLabel.Name = "extNoLabel";
            this.extNoLabel.Size = new System.Drawing.Size(287, 18);
            this.extNoLabel.TabIndex = 0;
            this.extNoLabel.Text = "voipaccdet.gb1.extno";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label6.Location = new System.Drawing.Point(27, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(697, 18);
            this.label6.TabIndex = 1;
            this.label6.Text = "voipprov.2screen.title";
            // 
            // phonePictureBox
            // 
            iconResourceHandle5.File = "VOIP_Provider-16x16.png";
            this.phonePictureBox.Image = (System.Drawing.Image)(iconResourceHandle5);
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(3, 3);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 10;
            this.backButton.Text = "wizard..backbtn";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(85, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 11;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // maxSimultaneousLabel
            // 
            this.maxSimultaneousLabel.Location = new System.Drawing.Point(24, 22);
            this.maxSimultaneousLabel.Name = "maxSimultaneousLabel";
            this.maxSimultaneousLabel.Size = new System.Drawing.Size(287, 18);
            this.maxSimultaneousLabel.TabIndex = 0;
            this.maxSimultaneousLabel.Text = "voipaccdet.gb2.mxsimcall";
            // 
            // maxSimultaneousTextBox
            // 
            this.maxSimultaneousTextBox.Location = new System.Drawing.Point(317, 19);
            this.maxSimultaneousTextBox.Name = "maxSimultaneousTextBox";
            this.maxSimultaneousTextBox.Size = new System.Drawing.Size(142, 20);
            this.maxSimultaneousTextBox.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Controls.Add(this.maxSimultaneousLabel);
            this.groupBox2.Controls.Add(this.maxSimultaneousTextBox);
            this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(6, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(697, 51);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.Text = "voipaccdet.gb2.tittle";
            // 
            // pictureBox3
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox3.Image = (System.Drawing.Image)(iconResourceHandle6);
            this.pictureBox3.Location = new System.Drawing.Point(465, 19);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "voipprov.account.simcalls";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.backButton);
            this.panel1.Controls.Add(this.nextButton);
            this.panel1.Location = new System.Drawing.Point(544, 241);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 29);
            this.panel1.TabIndex = 9;
            // 
            // AccountDetails
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(724, 287);
            this.Text = "LineConfiguration";
            this.ResumeLayout(false);

        }

        #endregion

        #region c'tor d'tor

        public AccountDetails(VoipProviderData providerData, SOLLAVEX.Configuration.Templates.VoipProviderTemplate provTempl)
        {
            InitializeComponent();

            // Stores the tooltip component in Tag, where anything holding this control can reach
            // it.
            Tag = toolTip1;

            _voipProvTempl = provTempl;
            _providerData = providerData;
            
            // LineConfig is dereferenced without a check, so the caller must pass provider data
            // whose LineConfig is already set.
            extNoTextBox.Text = _providerData.LineConfig.ExtNumber;
            authIDTextBox.Text = _providerData.LineConfig.AuthID;
            authPassTextBox.Text = _providerData.LineConfig.AuthPass;
            maxSimultaneousTextBox.Text = _providerData.LineConfig.MaxSimultCalls;

            // default separate auth ID text box value is taken from the provider template
            if (_providerData.LineConfig.SeparateAuthID == null && _voipProvTempl.ThirdAuthFieldStatus ==
                SOLLAVEX.Configuration.Templates.FieldStatusType.Optional && _voipProvTempl.ThirdAuth != string.Empty)
            {
                // This branch covers a line with no saved value whose template marks the third
                // auth field optional and gives it a value. For example, a ThirdAuth of "x" ticks
                // the box and prefills "x". If the field is not optional or ThirdAuth is empty,
                // neither branch runs, and the box stays unchecked as set in the designer.
                separateAuthCheckBox.Checked = true;
                separateAuthIDTextBox.Text = _voipProvTempl.ThirdAuth;
            }
            else if (_providerData.LineConfig.SeparateAuthID != null)
            {
                // After any Next or Back, FillProviderData has set SeparateAuthID to the text
                // box's text, which may be empty. It is then no longer null, so on return the
                // saved state wins over the template default, and the box is ticked only when
                // UseSeparateAuthID is "1".
                separateAuthIDTextBox.Text = _providerData.LineConfig.SeparateAuthID;
                separateAuthCheckBox.Checked = (_providerData.LineConfig.UseSeparateAuthID == "1");
            }

            // Called directly because no CheckedChanged fires when the box stays unchecked, and
            // the text box would otherwise stay enabled. The handler ignores its null arguments.
            separateAuthCheckBox_CheckedChanged(null, null);
        }

        #endregion

        #region buttons events

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, which shows a warning and
        /// marks that field. Fields that passed before it have had their marks cleared. Only when
        /// every check passes are the values saved and the rules page shown. Any exception is
        /// reported in a message box, and the page stays.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                #region check inputs

                if (!Utilities.NumericRegExp.IsMatch(extNoTextBox.Text))
                {
                    MessageBox.Show(Language.GetTranslation("accdetails.invalidextno"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(extNoTextBox, extNoLabel);
                    return;
                }
                Utilities.ClearError(extNoTextBox, extNoLabel);

                if (authIDTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("accdetails.emptyauthid"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(authIDTextBox, authIDLabel);
                    return;
                }
                Utilities.ClearError(authIDTextBox, authIDLabel);

                if (!Utilities.NumericRegExp.IsMatch(maxSimultaneousTextBox.Text))
                {
                    MessageBox.Show(Language.GetTranslation("accdetails.invalidsimcalls"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(maxSimultaneousTextBox, maxSimultaneousLabel);
                    return;
                }
                Utilities.ClearError(maxSimultaneousTextBox, maxSimultaneousLabel);

                // check uniqueness
                ExternalLine[] externalLines = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExternalLines();
                // Scans every external line of the current tenant using case-sensitive string
                // Equals. For each line the external number is tested before the auth ID, so the
                // first matching line decides which error appears.
                foreach (ExternalLine xl in externalLines)
                {
                    if (xl.ExternalNumber.Equals(extNoTextBox.Text))
                    {
                        MessageBox.Show(Language.GetTranslation("accdetails.duplicateextno"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Utilities.SetError(extNoTextBox, extNoLabel);
                        return;
                    }
                    if (xl.AuthID.Equals(authIDTextBox.Text))
                    {
                        MessageBox.Show(Language.GetTranslation("accdetails.duplicateauthid"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Utilities.SetError(authIDTextBox, authIDLabel);
                        return;
                    }
                }

                // Cleared up front so that a mark left by an earlier attempt disappears once the
                // box is unticked, because the ID is required only while the box is ticked.
                Utilities.ClearError(separateAuthIDTextBox, separateAuthIDLabel);

                if (separateAuthCheckBox.Checked && separateAuthIDTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("accdetails.emptysepauth"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(separateAuthIDTextBox, separateAuthIDLabel);
                    return;
                }

                #endregion

                // Saves the inputs into the shared data before the next page is built, since that
                // page receives the same objects.
                FillProviderData();

                VoipProviderRules wizard = new VoipProviderRules(_providerData, _voipProvTempl);
                Utilities.ControlToPanel(Parent as Panel, wizard);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the inputs without validation so they reappear when this page is rebuilt from the
        /// data. The previous page takes the template and the data in reverse argument order.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            FillProviderData();

            EditVoipProperties wizard = new EditVoipProperties(_voipProvTempl, _providerData);
            Utilities.ControlToPanel(this.Parent as Panel, wizard);
        }

        /// <summary>
        /// Copies every field, including the separate auth ID text even when the box is unticked.
        /// UseSeparateAuthID records the box as "1" or "0", which the constructor reads back.
        /// </summary>
        private void FillProviderData()
        {
            _providerData.LineConfig.ExtNumber = extNoTextBox.Text;
            _providerData.LineConfig.AuthID = authIDTextBox.Text;
            _providerData.LineConfig.SeparateAuthID = separateAuthIDTextBox.Text;
            _providerData.LineConfig.UseSeparateAuthID = separateAuthCheckBox.Checked ? "1" : "0";
            _providerData.LineConfig.AuthPass = authPassTextBox.Text;
            _providerData.LineConfig.MaxSimultCalls = maxSimultaneousTextBox.Text;
        }

        #endregion

        /// <summary>
        /// Passes true to Utilities.DisableControl when the box is unticked and false when it is
        /// ticked.
        /// </summary>
        private void separateAuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!separateAuthCheckBox.Checked)
            {
                Utilities.DisableControl(separateAuthIDTextBox, true);
            }
            else
            {
                Utilities.DisableControl(separateAuthIDTextBox, false);
            }
        }
    }
}
