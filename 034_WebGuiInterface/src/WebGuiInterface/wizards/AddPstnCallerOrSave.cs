/*
 * A wizard page that lets the user name a PSTN gateway and pick its brand and model from the
 * gateway templates found on disk, then moves on to the next configuration page. OnLoad reads the
 * templates, groups them into brand entries in brandComboBox and caches one image handle per
 * picture file. Choosing a brand refills modelComboBox, and choosing a model shows that template's
 * description, picture and URL. Next checks the name and swaps this page for GenConfigPage or
 * EditVoipGateway, passing along a VoipGateWayData that carries the gateway's entered values;
 * Cancel swaps in GatewayView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gizmox.WebGUI.Forms;
using System.IO;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

namespace WebGuiInterface.wizards
{
    public class AddPstnLine : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox gwNameTextBox;
        private Label gwNameLabel;
        private Label label1;

        /// <summary>
        /// Keyed by template picture file name, so templates that share a picture share one handle;
        /// filled in OnLoad and looked up by modelComboBox_SelectedIndexChanged.
        /// </summary>
        private Dictionary<string, Gizmox.WebGUI.Common.Resources.ImageResourceHandle> _iconsDict = new Dictionary<string, Gizmox.WebGUI.Common.Resources.ImageResourceHandle>();
        private Button nextButton;
        private PictureBox pictureBox1;
        private Button cancelButton;
        private GroupBox groupBox1;
        private PictureBox pstnGatewayIButton;
        private ToolTip toolTip1;
        private Label moreVendorLabel;
        private LinkLabel moreVendorLinkLabel;
        private FlowLayoutPanel moreVendorFlowLayoutPanel;
        private PictureBox modelIButton;
        private PictureBox brandIButton;
        private ComboBox modelComboBox;
        private ComboBox brandComboBox;
        private Label urlLabel;
        private Label descLabel;
        private Label descriptionLabel;
        private Label modelLabel;
        private Label brandLabel;
        private PictureBox brandPictureBox;
        private LinkLabel gatewayLinkLabel;
        private Panel buttonsPanel;

        /// <summary>
        /// _gwData holds the values carried between pages; a non-null _gwTemplate makes OnLoad
        /// restore an earlier brand and model choice instead of picking the first brand.
        /// </summary>
        private VoipGateWayData _gwData;
        private GatewayTemplate _gwTemplate;
        private PhoneSystem _ps;

        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("VOIP_Gateway-16x16.png");
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.gwNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.gwNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.brandPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.moreVendorFlowLayoutPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.moreVendorLabel = new Gizmox.WebGUI.Forms.Label();
            this.moreVendorLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            this.gatewayLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            this.modelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.brandIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.modelComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.brandComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.urlLabel = new Gizmox.WebGUI.Forms.Label();
            this.descLabel = new Gizmox.WebGUI.Forms.Label();
            this.descriptionLabel = new Gizmox.WebGUI.Forms.Label();
            this.modelLabel = new Gizmox.WebGUI.Forms.Label();
            this.brandLabel = new Gizmox.WebGUI.Forms.Label();
            this.pstnGatewayIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.SuspendLayout();
            // 
            // gwNameTextBox
            // 
            this.gwNameTextBox.Location = new System.Drawing.Point(214, 27);
            this.gwNameTextBox.Name = "gwNameTextBox";
            this.gwNameTextBox.Size = new System.Drawing.Size(185, 20);
            this.gwNameTextBox.TabIndex = 1;
            // 
            // gwNameLabel
            // 
            this.gwNameLabel.Location = new System.Drawing.Point(18, 31);
            this.gwNameLabel.Name = "gwNameLabel";
            this.gwNameLabel.Size = new System.Drawing.Size(190, 16);
            this.gwNameLabel.TabIndex = 2;
            this.gwNameLabel.Text = "addpstn.gr1.namelb";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(27, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(336, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "editvoipgtewy.hlplb";
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(84, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 7;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Gizmox.WebGUI.Common.Resources.ResourceHandle) resources1;
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 8;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.brandPictureBox);
            this.groupBox1.Controls.Add(this.moreVendorFlowLayoutPanel);
            this.groupBox1.Controls.Add(this.gatewayLinkLabel);
            this.groupBox1.Controls.Add(this.modelIButton);
            this.groupBox1.Controls.Add(this.brandIButton);
            this.groupBox1.Controls.Add(this.modelComboBox);
            this.groupBox1.Controls.Add(this.brandComboBox);
            this.groupBox1.Controls.Add(this.urlLabel);
            this.groupBox1.Controls.Add(this.descLabel);
            this.groupBox1.Controls.Add(this.descriptionLabel);
            this.groupBox1.Controls.Add(this.modelLabel);
            this.groupBox1.Controls.Add(this.brandLabel);
            this.groupBox1.Controls.Add(this.pstnGatewayIButton);
            this.groupBox1.Controls.Add(this.gwNameLabel);
            this.groupBox1.Controls.Add(this.gwNameTextBox);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(7, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(693, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "addpstn.gr1.title";
            // 
            // brandPictureBox
            // 
            this.brandPictureBox.Image = null;
            this.brandPictureBox.Location = new System.Drawing.Point(214, 123);
            this.brandPictureBox.Name = "brandPictureBox";
            this.brandPictureBox.Size = new System.Drawing.Size(22, 17);
            this.brandPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.brandPictureBox.TabIndex = 0;
            // 
            // moreVendorFlowLayoutPanel
            // 
            this.moreVendorFlowLayoutPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.moreVendorFlowLayoutPanel.Controls.Add(this.moreVendorLabel);
            this.moreVendorFlowLayoutPanel.Controls.Add(this.moreVendorLinkLabel);
            this.moreVendorFlowLayoutPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.LeftToRight;
            this.moreVendorFlowLayoutPanel.Location = new System.Drawing.Point(17, 146);
            this.moreVendorFlowLayoutPanel.Name = "moreVendorFlowLayoutPanel";
            this.moreVendorFlowLayoutPanel.Size = new System.Drawing.Size(660, 30);
            this.moreVendorFlowLayoutPanel.TabIndex = 11;
            this.moreVendorFlowLayoutPanel.WrapContents = false;
            // 
            // moreVendorLabel
            // 
            this.moreVendorLabel.AutoSize = true;
            this.moreVendorLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.moreVendorLabel.Location = new System.Drawing.Point(3, 0);
            this.moreVendorLabel.Name = "moreVendorLabel";
            this.moreVendorLabel.Size = new System.Drawing.Size(108, 13);
            this.moreVendorLabel.TabIndex = 1;
            this.moreVendorLabel.Text = "addpstn.moreVendor";
            // 
            // moreVendorLinkLabel
            // 
            this.moreVendorLinkLabel.AutoSize = true;
            this.moreVendorLinkLabel.Location = new System.Drawing.Point(117, 0);
            this.moreVendorLinkLabel.Name = "moreVendorLinkLabel";
            this.moreVendorLinkLabel.Size = new System.Drawing.Size(304, 13);
            this.moreVendorLinkLabel.TabIndex = 10;
            this.moreVendorLinkLabel.Text = "sollavex_suppgws";
            // 
            // gatewayLinkLabel
            // 
            this.gatewayLinkLabel.Location = new System.Drawing.Point(242, 123);
            this.gatewayLinkLabel.Name = "gatewayLinkLabel";
            this.gatewayLinkLabel.Size = new System.Drawing.Size(370, 17);
            this.gatewayLinkLabel.TabIndex = 4;
            this.gatewayLinkLabel.Text = "sdfsfddfgdf";
            this.gatewayLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // modelIButton
            // 
            this.modelIButton.Image = (Gizmox.WebGUI.Common.Resources.ResourceHandle) resources2;
            this.modelIButton.Location = new System.Drawing.Point(405, 74);
            this.modelIButton.Name = "modelIButton";
            this.modelIButton.Size = new System.Drawing.Size(22, 17);
            this.modelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.modelIButton.TabIndex = 4;
            this.modelIButton.Text = "addpstn.gr1.modelIButton";
            // 
            // brandIButton
            // 
            this.brandIButton.Image = (Gizmox.WebGUI.Common.Resources.ResourceHandle) resources3;
            this.brandIButton.Location = new System.Drawing.Point(405, 51);
            this.brandIButton.Name = "brandIButton";
            this.brandIButton.Size = new System.Drawing.Size(22, 17);
            this.brandIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.brandIButton.TabIndex = 4;
            this.brandIButton.Text = "addpstn.gr1.brandIButton";
            // 
            // modelComboBox
            // 
            this.modelComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.modelComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.modelComboBox.Location = new System.Drawing.Point(214, 74);
            this.modelComboBox.Name = "modelComboBox";
            this.modelComboBox.Size = new System.Drawing.Size(185, 21);
            this.modelComboBox.TabIndex = 3;
            this.modelComboBox.SelectedIndexChanged += new System.EventHandler(this.modelComboBox_SelectedIndexChanged);
            // 
            // brandComboBox
            // 
            this.brandComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.brandComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.brandComboBox.Location = new System.Drawing.Point(214, 50);
            this.brandComboBox.Name = "brandComboBox";
            this.brandComboBox.Size = new System.Drawing.Size(185, 21);
            this.brandComboBox.TabIndex = 2;
            this.brandComboBox.SelectedIndexChanged += new System.EventHandler(this.brandComboBox_SelectedIndexChanged);
            // 
            // urlLabel
            // 
            this.urlLabel.Location = new System.Drawing.Point(18, 127);
            this.urlLabel.Name = "urlLabel";
            this.urlLabel.Size = new System.Drawing.Size(188, 18);
            this.urlLabel.TabIndex = 9;
            this.urlLabel.Text = "addpstn.gr1.url";
            // 
            // descLabel
            // 
            this.descLabel.Location = new System.Drawing.Point(214, 103);
            this.descLabel.Name = "descLabel";
            this.descLabel.Size = new System.Drawing.Size(287, 17);
            this.descLabel.TabIndex = 8;
            this.descLabel.Text = "label6";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(18, 103);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(177, 16);
            this.descriptionLabel.TabIndex = 7;
            this.descriptionLabel.Text = "addpstn.gr1.description";
            // 
            // modelLabel
            // 
            this.modelLabel.Location = new System.Drawing.Point(18, 79);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(190, 17);
            this.modelLabel.TabIndex = 6;
            this.modelLabel.Text = "addpstn.gr1.model";
            // 
            // brandLabel
            // 
            this.brandLabel.Location = new System.Drawing.Point(18, 55);
            this.brandLabel.Name = "brandLabel";
            this.brandLabel.Size = new System.Drawing.Size(188, 16);
            this.brandLabel.TabIndex = 5;
            this.brandLabel.Text = "addpstn.gr1.brand";
            // 
            // pstnGatewayIButton
            // 
            this.pstnGatewayIButton.Image = (Gizmox.WebGUI.Common.Resources.ResourceHandle) resources4;
            this.pstnGatewayIButton.Location = new System.Drawing.Point(405, 27);
            this.pstnGatewayIButton.Name = "pstnGatewayIButton";
            this.pstnGatewayIButton.Size = new System.Drawing.Size(22, 17);
            this.pstnGatewayIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pstnGatewayIButton.TabIndex = 4;
            this.pstnGatewayIButton.Text = "addpstn.enterpsnname";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.nextButton);
            this.buttonsPanel.Location = new System.Drawing.Point(538, 224);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(162, 32);
            this.buttonsPanel.TabIndex = 5;
            // 
            // AddPstnLine
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(715, 263);
            this.Text = "AddPstnLine";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Starts with empty gateway data and no template, so OnLoad selects the first brand and
        /// its first model.
        /// </summary>
        public AddPstnLine()
        {
            InitializeComponent();
            _gwData = new VoipGateWayData();
            _gwTemplate = null;
            _ps = PhoneSystem.Root;
            this.Tag = toolTip1;
        }
        /// <summary>
        /// With a template given, OnLoad puts gwData's name in the text box and preselects the
        /// brand and model matching the template's name.
        /// </summary>
        public AddPstnLine(VoipGateWayData gwData, GatewayTemplate gwTemplate)
        {
            InitializeComponent();
            _gwData = gwData;
            _gwTemplate = gwTemplate;
            _ps = PhoneSystem.Root;
            this.Tag = toolTip1;
        }

        protected override void OnLoad(EventArgs e)
        {
            moreVendorLinkLabel.RegisterClientAction("open", Language.GetTranslation("sollavex_suppgws"));
            try
            {
                // If the gateway template folder is missing, both buttons are hidden and the
                // method returns before any template is read and before base.OnLoad runs.
                if (!Directory.Exists(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway"))))
                {
                    nextButton.Hide();
                    cancelButton.Hide();
                    MessageBox.Show(Language.GetTranslation("addpstn.gatewaypathmis"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                GatewayTemplate[] pstnGateways = Template.GetGatewayTemplates(_ps, Utilities.AppPath);

                Dictionary<string, int> brandNames = new Dictionary<string, int>();
                string tempBrandName;
                foreach (GatewayTemplate gw in pstnGateways)
                {
                    tempBrandName = gw.Name;
                    // The brand is the text before the first space of the template name, for
                    // example "Xyz FX4" gives "Xyz"; a name with no space is its own brand.
                    tempBrandName = (tempBrandName.IndexOf(" ") != -1) ? tempBrandName.Remove(tempBrandName.IndexOf(" ")) : tempBrandName;

                    if (!_iconsDict.ContainsKey(gw.Picture))
                    {
                        _iconsDict[gw.Picture] = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle("gateway/" + gw.Picture);
                    }

                    // Brands are grouped case-insensitively through the lowercased key, which maps
                    // to the combo item's index; the first spelling seen becomes the display text
                    // and later templates of that brand are appended to its list, so every brand
                    // item holds at least one template.
                    if (!brandNames.ContainsKey(tempBrandName.ToLower()))
                    {
                        brandComboBox.Items.Add(new PstnComboItem(tempBrandName, new List<GatewayTemplate>(new GatewayTemplate[] { gw })));
                        brandNames[tempBrandName.ToLower()] = brandComboBox.Items.Count - 1;
                    }
                    else
                    {
                        (brandComboBox.Items[brandNames[tempBrandName.ToLower()]] as PstnComboItem).value.Add(gw);
                    }
                    
                }

               

                if (_gwTemplate != null)
                {
                    gwNameTextBox.Text = _gwData.GatewayName;
                    tempBrandName = _gwTemplate.Name;
                    tempBrandName = (tempBrandName.IndexOf(" ") != -1) ? tempBrandName.Remove(tempBrandName.IndexOf(" ")) : tempBrandName;
                    foreach (object o in brandComboBox.Items)
                    {
                        // This match is exact and case-sensitive, unlike the grouping above, so a
                        // brand whose display spelling differs in case is not found here and index
                        // 0 is used instead.
                        if (o.ToString().Equals(tempBrandName))
                        {
                            brandComboBox.SelectedItem = o;
                            break;
                        }
                    }
                    if (brandComboBox.SelectedItem == null)
                    {
                        brandComboBox.SelectedIndex = 0;
                    }
                    // This loop finds items only because setting the brand selection has already
                    // run brandComboBox_SelectedIndexChanged, which refilled modelComboBox with
                    // that brand's templates; if no name matches, the first model chosen by that
                    // handler stays selected.
                    foreach (object o in modelComboBox.Items)
                    {
                        if (((o as GenericComboItem).value as GatewayTemplate).Name.Equals(_gwTemplate.Name))
                        {
                            modelComboBox.SelectedItem = o;
                            break;
                        }
                    }
                }
                else
                {
                    brandComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Checks run in order: name too long, name empty, then name already used; each failure
        /// marks the field and stops, and only a passing name clears the error mark before the next
        /// page is built.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (gwNameTextBox.Text.Length > Gateway.MaxFieldLengthName)
                {
                    MessageBox.Show(Language.GetTranslation("addpstn.longname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(gwNameTextBox, gwNameLabel);
                    return;

                }
                else if (gwNameTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("addpstn.emptyname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(gwNameTextBox, gwNameLabel);
                    return;
                }
                else
                {
                    Utilities.ClearError(gwNameTextBox, gwNameLabel);
                }

                // Only gateways that are not VoipProvider are compared, and the comparison is
                // exact and case-sensitive.
                foreach (Gateway gw in _ps.GetGateways())
                {
                    if (!(gw is VoipProvider) && gw.Name.Equals(gwNameTextBox.Text))
                    {
                        MessageBox.Show(Language.GetTranslation("addpstn.duplicatename"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Utilities.SetError(gwNameTextBox, gwNameLabel);
                        return;
                    }
                }
                GatewayTemplate tempTemp = (modelComboBox.SelectedItem as GenericComboItem).value as GatewayTemplate;
                // Choosing a different model than the one passed in discards the values entered
                // for the old template by starting fresh data; choosing the same model keeps them.
                // The name is copied into whichever object remains.
                if (_gwTemplate != null && _gwData != null && tempTemp.Name != _gwTemplate.Name)
                {
                    _gwData = new VoipGateWayData();
                }
                _gwTemplate = tempTemp;
                _gwData.GatewayName = gwNameTextBox.Text;
                BaseControl page;

                // GenConfigPage is used only when the template file has a configuration and the
                // template declares at least one variable; every other case goes to
                // EditVoipGateway.
                if (Template.HasConfiguraion(Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")), _gwTemplate.TemplateFilename), null))
                {
                    if(_gwTemplate.Variables.Length > 0)
                    {
                        page = new GenConfigPage(_gwData, _gwTemplate);
                    }
                    else
                    {
                        page = new EditVoipGateway(_gwData, _gwTemplate);
                    }

                }
                else
                {
                    page = new EditVoipGateway(_gwData, _gwTemplate);
                }

                // The next page replaces this one inside the parent panel, taking the same data
                // object with it.
                Utilities.ControlToPanel(Parent as Panel, page);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {

            GatewayView cPage = new GatewayView(0, false);
            Utilities.ControlToPanel(Parent as Panel, cPage);
        }

        /// <summary>
        /// Rebuilds the model list from the selected brand's templates and selects the first one,
        /// which in turn updates the description, picture and link.
        /// </summary>
        private void brandComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                modelComboBox.Items.Clear();
                List<GatewayTemplate> models = (brandComboBox.SelectedItem as PstnComboItem).value;
                string brandName = brandComboBox.SelectedItem.ToString();

                foreach (GatewayTemplate gw in models)
                {

                    // The model's display text is the template name with every occurrence of the
                    // brand removed, for example "Xyz FX4" under brand "Xyz" becomes "FX4"; the
                    // item keeps the full template as its value.
                    modelComboBox.Items.Add(new GenericComboItem(gw.Name.Replace(brandName, string.Empty).Trim(), gw));
                }
                modelComboBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void modelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows the selected template's description, its cached picture and its URL, both
                // as the link text and as the link's open action.
                GatewayTemplate gwTemplate = (modelComboBox.SelectedItem as GenericComboItem).value as GatewayTemplate;
                descLabel.Text = gwTemplate.Description;
                brandPictureBox.Image = _iconsDict[gwTemplate.Picture];
                gatewayLinkLabel.Text = gwTemplate.URL;
                gatewayLinkLabel.RegisterClientAction("open", gwTemplate.URL);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// One brand entry in brandComboBox; ToString returns the display text, which the combo shows
    /// and OnLoad compares against when restoring a brand.
    /// </summary>
    public class PstnComboItem
    {
        public string displayText;
        public List<GatewayTemplate> value;

        public PstnComboItem(string displText, List<GatewayTemplate> val)
        {
            displayText = displText;
            value = val;
        }

        public override string ToString()
        {
            return displayText;
        }
    }

    /// <summary>
    /// Carries a gateway's name and the values entered for it from one wizard page to the next.
    /// </summary>
    public class VoipGateWayData
    {
        private string _gwName;
        private GatewayPropData _gatewayProperties;

        private Dictionary<string, string> _gwTemplateVals;
        private Dictionary<int, string> _gwExtValues;

        public VoipGateWayData()
        {
            _gatewayProperties = new GatewayPropData();
            _gwTemplateVals = new Dictionary<string, string>();
        }

        /// <summary>
        /// Name and GatewayName read and write the same field.
        /// </summary>
        public string Name
        {
            get { return _gwName; }
            set { _gwName = value; }
        }
        public string GatewayName
        {
            get { return _gwName; }
            set { _gwName = value; }
        }

        public GatewayPropData GwProperties
        {
            get { return _gatewayProperties; }
            set { _gatewayProperties = value; }
        }

        /// <summary>
        /// Created in the constructor and has no setter, so callers fill the same dictionary rather
        /// than replacing it.
        /// </summary>
        public Dictionary<string, string> GwTemplValues
        {
            get { return _gwTemplateVals; }
        }

        /// <summary>
        /// Created on first read, so callers never receive null even though the constructor does
        /// not create it.
        /// </summary>
        public Dictionary<int, string> GwExtValues
        {
            get
            {
                if (_gwExtValues == null)
                {
                    _gwExtValues = new Dictionary<int, string>();
                }
                return _gwExtValues;
            }
        }
    }
}
