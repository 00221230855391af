/*
 * Wizard page where the user names a new VoIP provider and picks one provider template. OnLoad
 * reads the templates from the phone system and stacks one GatewayUserCtrl per template where the
 * hidden designer placeholder stood. It then checks the radio of the current template. The radio
 * handler keeps a single selection by unchecking the previous row and swapping in the chosen
 * template with fresh provider data. Next validates the name, stores it in the shared
 * VoipProviderData and passes template and data on to the EditVoipProperties page, while Cancel
 * returns to the default page.
 */
using System;
using System.IO;
using WebGuiInterface.user_controls;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using System.Drawing;
using System.Data.OleDb;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.wizards
{
    public class AddVoipProvider : BaseControl
    {
        #region Data

        /// <summary>
        /// Currently selected template. It stays null until OnLoad picks the first template, unless
        /// the second constructor supplied one.
        /// </summary>
        private VoipProviderTemplate _voipProviderTempl;
        /// <summary>
        /// Data collected across the wizard pages. It is handed on to the next page and replaced
        /// with a new instance whenever another template is chosen.
        /// </summary>
        private VoipProviderData _providerData;
        private PhoneSystem _ps;

        #endregion  

        #region Controls

        private System.ComponentModel.IContainer components;
        private Button nextButton;
        private Label label1;
        private PictureBox phonePictureBox;
        private Label providerLabel;
        private TextBox providerNameTextBox;
        private Label label3;
        /// <summary>
        /// Placeholder laid out in the designer. OnLoad hides it and copies its position and size
        /// for each real provider row.
        /// </summary>
        private GatewayUserCtrl dummyUserCtrl;
        private Button cancelButton;
        private GroupBox groupBox1;
        private PictureBox pstnGatewayIButton;
        private ToolTip toolTip;
        private FlowLayoutPanel moreVendorFlowLayoutPanel;
        private Label moreVendorLabel;
        private LinkLabel moreVendorLinkLabel;

        #endregion

        #region Constructor

        public AddVoipProvider()
        {
            InitializeComponent();
            // With no template yet, OnLoad will select the first one found.
            _voipProviderTempl = null;
            _providerData = new VoipProviderData();
            _ps = PhoneSystem.Root;
            Tag = toolTip;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            SuspendLayout();

            base.OnLoad(e);

            moreVendorLinkLabel.RegisterClientAction("open", new[] { Language.GetTranslation("sollavex_supproviders") });

            GatewayUserCtrl control;

            // Rows start at the placeholder's Y (149 in the designer), and each row advances yPos
            // by its height. For example, three 23-pixel rows sit at 149, 172 and 195, leaving
            // yPos at 218.
            int yPos = dummyUserCtrl.Location.Y;
            dummyUserCtrl.Hide();
            try
            {
                // Without the provider template folder, the page hides both buttons, reports the
                // error and stops before building any rows.
                if (!Directory.Exists(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "provider"))))
                {
                    nextButton.Hide();
                    cancelButton.Hide();
                    MessageBox.Show(Language.GetTranslation("addpstn.providerpathmis"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                VoipProviderTemplate[] templates = Template.GetVoipProviderTemplates(_ps, Utilities.AppPath);

                int localTab = 1;

                foreach (VoipProviderTemplate template in templates)
                {

                    control = new GatewayUserCtrl();

                    control.Location = new Point(dummyUserCtrl.Location.X, yPos);
                    control.Size = dummyUserCtrl.Size;

                    // Each provider image is loaded as a resource from the provider folder, using
                    // the file name the template gives.
                    ImageResourceHandle ir = new ImageResourceHandle("provider/" + template.Picture);

                    control.VoipPicture.Image = ir;
                    control.VoipLink.RegisterClientAction("open", new[] { template.URL });
                    control.VoipLink.Text = template.Name;
                    control.VoipCountryInitials.Text = template.Description;
                    // The template travels in Tag so the radio handler can recover it from the
                    // row.
                    control.Tag = template;
                    control.VoipRadiobtn.CheckedChanged += new EventHandler(VoipRadiobtn_CheckedChanged);
                    
                    Controls.Add(control);
                    yPos += control.Size.Height;

                    // Tab order starts at 1 with two stops per row (radio, then link). With three
                    // rows those take 1 to 6, the vendor panel and link take 7 and 8, Cancel 9 and
                    // Next 10.
                    control.VoipRadiobtn.TabIndex = localTab++;
                    control.VoipLink.TabIndex = localTab++;
                }

                // The vendor panel sits 10 pixels below the last row and the buttons 20 pixels
                // below the panel. With yPos 218, the panel goes to 228 and the buttons to 218 +
                // 33 + 20 = 271.
                this.moreVendorFlowLayoutPanel.Location = new System.Drawing.Point(this.moreVendorFlowLayoutPanel.Location.X, yPos + 10);

                yPos += moreVendorFlowLayoutPanel.Height;


                nextButton.Location = new Point(nextButton.Location.X, yPos + 20);
                cancelButton.Location = new Point(cancelButton.Location.X, yPos + 20);

                moreVendorFlowLayoutPanel.TabIndex = localTab++;
                moreVendorLinkLabel.TabIndex = localTab++;
                
                cancelButton.TabIndex = localTab++;
                nextButton.TabIndex = localTab++;

                // A template passed in by the second constructor is kept; otherwise the first
                // template becomes the default.
                if (templates.Length > 0 && _voipProviderTempl == null)
                {
                    _voipProviderTempl = templates[0];
                }

                // Checking the matching row's radio raises CheckedChanged, but the handler ignores
                // it because the row's name equals the current template's.
                foreach (System.Windows.Forms.Control ctrl in this.Controls)
                {
                    if (ctrl is GatewayUserCtrl && (ctrl as GatewayUserCtrl).VoipLink.Text.Equals(_voipProviderTempl.Name))
                    {
                        (ctrl as GatewayUserCtrl).VoipRadiobtn.Checked = true;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ResumeLayout();
        }

        #region Event Handler

        /// <summary>
        /// Each radio sits inside its own GatewayUserCtrl, so this handler unchecks the previous
        /// selection itself.
        /// </summary>
        void VoipRadiobtn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender is RadioButton)
                {
                    // The handler acts only when the raised radio belongs to a different template.
                    // The event raised by unchecking the old row falls through here, because that
                    // row still matches the current template.
                    if (!_voipProviderTempl.Name.Equals(((sender as RadioButton).Parent as GatewayUserCtrl).VoipLink.Text))
                    {
                        foreach (System.Windows.Forms.Control ctrl in this.Controls)
                        {
                            if (ctrl is GatewayUserCtrl && (ctrl as GatewayUserCtrl).VoipLink.Text.Equals(_voipProviderTempl.Name))
                            {
                                (ctrl as GatewayUserCtrl).VoipRadiobtn.Checked = false;
                                break;
                            }
                        }

                        // Switching provider discards data entered for the previous one by
                        // starting a new VoipProviderData.
                        _voipProviderTempl = ((sender as RadioButton).Parent as GatewayUserCtrl).Tag as VoipProviderTemplate;
                        _providerData = new VoipProviderData();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Used when coming back to this page: it restores the chosen template and the earlier
        /// data, and refills the name box from that data.
        /// </summary>
        public AddVoipProvider(VoipProviderTemplate voipProvTempl, VoipProviderData provData)
        {
            InitializeComponent();
            _voipProviderTempl = voipProvTempl;
            _providerData = provData;
            providerNameTextBox.Text = _providerData.ProviderName;
            _ps = PhoneSystem.Root;
        }

        #endregion

        #region Event Handler
        //Next event handler
        private void nextButton_Click(object sender, EventArgs e)
        {
            //check errors
            if (providerNameTextBox.Text.Length > Gateway.MaxFieldLengthName)
            {
                // The name is checked for length against Gateway.MaxFieldLengthName first, then
                // for emptiness, then for uniqueness. Each failure shows a message, marks the
                // field and stays on the page.
                MessageBox.Show(Language.GetTranslation("addpstn.longname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utilities.SetError(providerNameTextBox, providerLabel);
                return;
            }

            //Check for an empty provider name
            if (providerNameTextBox.Text == string.Empty)
            {
                MessageBox.Show(Language.GetTranslation("voipprovider.emptyprov"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Utilities.SetError(providerNameTextBox, providerLabel);
                return;
            }

            // Names are compared with case-sensitive Equals, so a name differing only in case from
            // an existing provider passes.
            foreach (VoipProvider provider in _ps.GetVoipProviders())
            {
                if (provider.Name.Equals(providerNameTextBox.Text))
                {
                    MessageBox.Show(Language.GetTranslation("voipprovider.duplicateprov"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Utilities.SetError(providerNameTextBox, providerLabel);
                    return;
                }
            }

            // Only a name that passed every check clears the error marking and is written into the
            // shared data before moving on.
            Utilities.ClearError(providerNameTextBox, providerLabel);
            _providerData.ProviderName = providerNameTextBox.Text;

            // The next page receives the same data object, so values it fills in stay attached to
            // this wizard's VoipProviderData.
            EditVoipProperties control = new EditVoipProperties(_voipProviderTempl, _providerData);
            Utilities.ControlToPanel(Parent as Panel, control);
        }

        //Cancel event handler
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Utilities.GoToTheDefPage(this);
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The button positions and tab indexes set here are recalculated in
        /// OnLoad once the provider rows are built.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            IconResourceHandle phoneIcon = new IconResourceHandle();
            IconResourceHandle helpIcon = new IconResourceHandle();
            nextButton = new Button();
            label1 = new Label();
            phonePictureBox = new PictureBox();
            providerLabel = new Label();
            providerNameTextBox = new TextBox();
            label3 = new Label();
            dummyUserCtrl = new GatewayUserCtrl();
            cancelButton = new Button();
            groupBox1 = new GroupBox();
            pstnGatewayIButton = new PictureBox();
            toolTip = new ToolTip(components);
            moreVendorFlowLayoutPanel = new FlowLayoutPanel();
            moreVendorLabel = new Label();
            moreVendorLinkLabel = new LinkLabel();
            SuspendLayout();
            // 
            // nextButton
            // 
            nextButton.Location = new Point(419, 250);
            nextButton.Name = "nextButton";
            nextButton.Size = new Size(75, 23);
            nextButton.TabIndex = 6;
            nextButton.Text = "wizard.nextbtn";
            nextButton.Click += new EventHandler(nextButton_Click);
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 8F);
            label1.Location = new Point(27, 5);
            label1.Name = "label1";
            label1.Size = new Size(791, 19);
            label1.TabIndex = 1;
            label1.Text = "voipprov.2screen.title";
            // 
            // phonePictureBox
            // 
            phoneIcon.File = "VOIP_Provider-16x16.png";
            phonePictureBox.Image = phoneIcon;
            phonePictureBox.Location = new Point(5, 5);
            phonePictureBox.Name = "phonePictureBox";
            phonePictureBox.Size = new Size(16, 16);
            phonePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            phonePictureBox.TabIndex = 0;
            // 
            // providerLabel
            // 
            providerLabel.Location = new Point(27, 27);
            providerLabel.Name = "providerLabel";
            providerLabel.Size = new Size(149, 16);
            providerLabel.TabIndex = 2;
            providerLabel.Text = "addvoip.gb1.lb1";
            // 
            // providerNameTextBox
            // 
            providerNameTextBox.Location = new Point(182, 26);
            providerNameTextBox.Name = "providerNameTextBox";
            providerNameTextBox.Size = new Size(157, 20);
            providerNameTextBox.TabIndex = 1;
            // 
            // label3
            // 
            label3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            label3.Location = new Point(27, 115);
            label3.Name = "label3";
            label3.Size = new Size(270, 17);
            label3.TabIndex = 2;
            label3.Text = "addvoip.chpov";
            // 
            // dummyUserCtrl
            // 
            dummyUserCtrl.Location = new Point(183, 149);
            dummyUserCtrl.Name = "dummyUserCtrl";
            dummyUserCtrl.Size = new Size(503, 23);
            dummyUserCtrl.TabIndex = 7;
            dummyUserCtrl.Text = "VoipProviderUserCtrl";
            // 
            // cancelButton
            // 
            cancelButton.Location = new Point(338, 250);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 6;
            cancelButton.Text = "cncbtn";
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(pstnGatewayIButton);
            groupBox1.Controls.Add(providerLabel);
            groupBox1.Controls.Add(providerNameTextBox);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new Point(7, 29);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(809, 65);
            groupBox1.TabIndex = 8;
            groupBox1.Text = "toolbar.addvoipprov";
            // 
            // pstnGatewayIButton
            // 
            helpIcon.File = "help3.png";
            pstnGatewayIButton.Image = helpIcon;
            pstnGatewayIButton.Location = new Point(345, 26);
            pstnGatewayIButton.Name = "pstnGatewayIButton";
            pstnGatewayIButton.Size = new Size(22, 17);
            pstnGatewayIButton.SizeMode = PictureBoxSizeMode.Normal;
            pstnGatewayIButton.TabIndex = 4;
            pstnGatewayIButton.Text = "addvoip.gb1.IB";
            // 
            // moreVendorFlowLayoutPanel
            // 
            moreVendorFlowLayoutPanel.Controls.Add(moreVendorLabel);
            moreVendorFlowLayoutPanel.Controls.Add(moreVendorLinkLabel);
            moreVendorFlowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            moreVendorFlowLayoutPanel.Location = new Point(190, 202);
            moreVendorFlowLayoutPanel.Name = "moreVendorFlowLayoutPanel";
            moreVendorFlowLayoutPanel.Size = new Size(621, 33);
            moreVendorFlowLayoutPanel.TabIndex = 11;
            moreVendorFlowLayoutPanel.WrapContents = false;
            // 
            // moreVendorLabel
            // 
            moreVendorLabel.AutoSize = true;
            moreVendorLabel.Font = new Font("Tahoma", 8F);
            moreVendorLabel.Location = new Point(3, 0);
            moreVendorLabel.Name = "moreVendorLabel";
            moreVendorLabel.Size = new Size(107, 13);
            moreVendorLabel.TabIndex = 1;
            moreVendorLabel.Text = "addvoip.moreVendor";
            // 
            // moreVendorLinkLabel
            // 
            moreVendorLinkLabel.AutoSize = true;
            moreVendorLinkLabel.Location = new Point(116, 0);
            moreVendorLinkLabel.Name = "moreVendorLinkLabel";
            moreVendorLinkLabel.Size = new Size(271, 13);
            moreVendorLinkLabel.TabIndex = 10;
            moreVendorLinkLabel.Text = "sollavex_supproviders";
            // 
            // AddVoipProvider
            // 
            AutoScroll = true;
            Controls.Add(moreVendorFlowLayoutPanel);
            Controls.Add(groupBox1);
            Controls.Add(cancelButton);
            Controls.Add(dummyUserCtrl);
            Controls.Add(label3);
            Controls.Add(phonePictureBox);
            Controls.Add(label1);
            Controls.Add(nextButton);
            Location = new Point(5, 5);
            Size = new Size(836, 332);
            Text = "AddVoipProvider";
            ResumeLayout(false);
        }

        #endregion
    }
}
