/*
 * Builds a wizard page from a gateway XML template, with one generated row per template variable
 * that has an option element. Each row shows either a combo box or a text box. The constructor
 * reads the template file, creates and stacks the rows, and preloads each row from the
 * _gwData.GwTemplValues dictionary. The Back and Next handlers call FillData to write the row
 * values back into that same dictionary before swapping this page for the previous or next page.
 * Next also validates MAC address fields and stays on this page if one is invalid.
 */
using Gizmox.WebGUI.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using System.IO;
using System.Xml;
using WebGuiInterface.Base_Controls;
using Control = System.Windows.Forms.Control;

namespace WebGuiInterface.wizards
{
    /// <summary>
    /// The page's rows are created in the constructor, so the template file must exist and load
    /// when the page is constructed.
    /// </summary>
    public class GenConfigPage : BaseControl
    {
        private IContainer components;
        private PictureBox phonePictureBox;
        private Label label2;
        private Panel buttonsPanel;
        private Button backButton;
        private Button nextButton;
        /// <summary>
        /// Hidden row used only as a layout template: generated rows take its X position, its width
        /// and its Y position as the starting offset. It carries no Tag, so FillData writes nothing
        /// for it.
        /// </summary>
        private user_controls.GenConfigCustCtrl dummyCtrl;
        /// <summary>
        /// Shared gateway data: its GwTemplValues dictionary, keyed by template variable, is read
        /// to preload rows and written by FillData. It is handed on to the previous and next pages.
        /// </summary>
        private VoipGateWayData _gwData;
        /// <summary>
        /// Used to find the template file and passed unchanged to the neighbouring pages.
        /// </summary>
        private GatewayTemplate _gwTemplate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.dummyCtrl = new WebGuiInterface.user_controls.GenConfigCustCtrl();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            this.phonePictureBox.ClientAction = null;
            this.phonePictureBox.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            iconResourceHandle1.File = "brivolia.png";
            this.phonePictureBox.Image = iconResourceHandle1;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.ClientAction = null;
            this.label2.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.Location = new System.Drawing.Point(27, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(269, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Edit PSTN Gateway";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.buttonsPanel.ClientAction = null;
            this.buttonsPanel.Controls.Add(this.backButton);
            this.buttonsPanel.Controls.Add(this.nextButton);
            this.buttonsPanel.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            this.buttonsPanel.Location = new System.Drawing.Point(554, 127);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(163, 27);
            this.buttonsPanel.TabIndex = 7;
            // 
            // backButton
            // 
            this.backButton.ClientAction = null;
            this.backButton.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            this.backButton.Location = new System.Drawing.Point(3, 2);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 5;
            this.backButton.Text = "< Back";
            this.backButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.ClientAction = null;
            this.nextButton.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            this.nextButton.Location = new System.Drawing.Point(84, 2);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 6;
            this.nextButton.Text = "Next >";
            this.nextButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // dummyCtrl
            // 
            this.dummyCtrl.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.dummyCtrl.ClientAction = null;
            this.dummyCtrl.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
            this.dummyCtrl.Location = new System.Drawing.Point(5, 37);
            this.dummyCtrl.Name = "dummyCtrl";
            this.dummyCtrl.Size = new System.Drawing.Size(716, 84);
            this.dummyCtrl.TabIndex = 8;
            this.dummyCtrl.Text = "GenConfigCustCtrl";
            this.dummyCtrl.Visible = false;
            // 
            // GenConfigPage
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.dummyCtrl);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.phonePictureBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(739, 175);
            this.Text = "GenConfigPage";
            this.ResumeLayout(false);
        }

        public GenConfigPage(VoipGateWayData gwData, GatewayTemplate gwTemplate)
        {
            InitializeComponent();
            _gwData = gwData;
            _gwTemplate = gwTemplate;

            // Builds the path AppPath / TemplatesPath / "gateway" / TemplateFilename.
            string templateFilePath = Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")), gwTemplate.TemplateFilename);
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources that the template references, such as DTDs, are
            // not fetched while it loads.
            doc.XmlResolver = null;
            doc.Load(templateFilePath);
            // Only variable elements that have a name attribute, found under data/device beneath
            // the root element, become candidates for rows.
            XmlNodeList gw_Varaiables = doc.DocumentElement.SelectNodes("data/device/variable[@name]");
            // Running Y offset for the next row, starting where the hidden template row sits.
            int basePadding = dummyCtrl.Location.Y;
            user_controls.GenConfigCustCtrl tempCtrl;
            XmlNode xNode;
            foreach (XmlNode gw_Variable in gw_Varaiables)
            {
                if (gw_Variable.Attributes != null && gw_Variable.Attributes.Count > 0)
                {
                    tempCtrl = new user_controls.GenConfigCustCtrl();
                    tempCtrl.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
                    // The dictionary key is the value of the variable element's first attribute.
                    // The combo or text box Tag carries this key back to FillData.
                    var DictKey = gw_Variable.Attributes[0].Value;
                    // This variable gets one extra combo item ahead of the template's options, so
                    // SetComboIndex's default of index 0 selects it.
                    if (gw_Variable.Attributes[0].Value.Equals("%%tone_set_data%%"))
                    {
                        tempCtrl.MainCombo.Items.Add(new GenericComboItem("", "ToneSet_AR"));
                    }
                    xNode = gw_Variable.SelectSingleNode("title");
                    if (xNode != null) tempCtrl.MainGroupBox.Text = xNode.InnerText;
                    xNode = gw_Variable.SelectSingleNode("info");
                    if (xNode != null) tempCtrl.InfoLabel.Text = xNode.InnerText;
                    // A variable with no option child is skipped entirely, so it gets no row and
                    // no stored value.
                    xNode = gw_Variable.SelectSingleNode("option");
                    if (xNode != null)
                    {
                        tempCtrl.ComboLabel.Text = xNode.Attributes[0].Value;
                        var popUpType = "combo"; // default
                        // The type attribute is read only when the option element has more than
                        // one attribute. Without it the row is a combo.
                        if (xNode.Attributes.Count > 1 && xNode.Attributes["type"] != null)
                        {
                            popUpType = xNode.Attributes["type"].Value;
                        }
                        switch (popUpType)
                        {
                            case "combo":
                                // Each child element with attributes becomes a combo item, built
                                // from the child's first attribute value and its inner text.
                                tempCtrl.MainCombo.Tag = DictKey;
                                tempCtrl.MainTextBox.Hide();
                                foreach (XmlNode item in xNode.ChildNodes)
                                {
                                    if (item.Attributes != null && item.Attributes.Count > 0)
                                    {
                                        tempCtrl.MainCombo.Items.Add(new GenericComboItem(item.Attributes[0].Value.ToString(), item.InnerText));
                                    }
                                }
                                break;
                            case "textbox":
                                tempCtrl.MainCombo.Hide();
                                tempCtrl.MainTextBox.Tag = DictKey;
                                // A validation name is read only when the option element has more
                                // than two attributes. It is stored on ComboLabel.Tag, where
                                // FillData looks for "mac_address".
                                if (xNode.Attributes.Count > 2 && xNode.Attributes["validation"] != null)
                                {
                                    tempCtrl.ComboLabel.Tag = xNode.Attributes["validation"].Value;
                                }
                                // Restores text entered earlier, for example after Back and then
                                // Next again.
                                if (_gwData.GwTemplValues.ContainsKey(DictKey)) tempCtrl.MainTextBox.Text = _gwData.GwTemplValues[DictKey];
                                break;
                        }
                        if (tempCtrl.MainCombo.Visible) SetComboIndex(tempCtrl.MainCombo); // reset the combo from value dictionary stuff

                        #region Calculation for infoLabel
                        // Estimates whether the info text wraps. For example, with 100 characters
                        // and a font size of 8: 100*8*10/16 + 300 = 800. Against a 400-pixel label
                        // that gives extraLines = 2, so the label, the group box and the row each
                        // grow by one label height, and the combo or text box moves down by that
                        // amount.
                        if (((tempCtrl.InfoLabel.Text.Length * this.Font.Size * 10) / 16) + 300 > tempCtrl.InfoLabel.Width)
                        {
                            var extraLines = (int)((((tempCtrl.InfoLabel.Text.Length * this.Font.Size * 10) / 16) + 300) / tempCtrl.InfoLabel.Width);
                            int extraHeight = tempCtrl.InfoLabel.Height * (extraLines - 1);
                            tempCtrl.MainGroupBox.Size = new Size(tempCtrl.MainGroupBox.Width, tempCtrl.MainGroupBox.Height + extraHeight);
                            tempCtrl.InfoLabel.Size = new Size(tempCtrl.InfoLabel.Width, tempCtrl.InfoLabel.Height + extraHeight);
                            tempCtrl.ComboLabel.Location = new Point(tempCtrl.ComboLabel.Location.X, tempCtrl.ComboLabel.Location.Y + extraHeight);
                            if (tempCtrl.MainCombo.Visible) { tempCtrl.MainCombo.Location = new Point(tempCtrl.MainCombo.Location.X, tempCtrl.MainCombo.Location.Y + extraHeight); }
                            else { tempCtrl.MainTextBox.Location = new Point(tempCtrl.MainTextBox.Location.X, tempCtrl.MainTextBox.Location.Y + extraHeight); }
                            // Rows are stretched to the template row's width, keeping the anchors
                            // set above.
                            tempCtrl.Size = new Size(dummyCtrl.Width, tempCtrl.Height + extraHeight);
                        }
                        else
                        {
                            tempCtrl.Size = new Size(dummyCtrl.Width, tempCtrl.Height);
                        }
                        #endregion

                        tempCtrl.Location = new Point(dummyCtrl.Location.X, basePadding);
                        // Rows stack with a 3-pixel gap. For example, two 84-pixel rows starting
                        // at 37 sit at 37 and 124, and basePadding ends at 211.
                        basePadding += tempCtrl.Height + 3;
                        this.Controls.Add(tempCtrl);
                    }
                }
            }
            // Places the buttons 3 pixels below the last row, at 214 in the example above.
            buttonsPanel.Location = new Point(buttonsPanel.Location.X, basePadding + 3); // resize
        }
        private void backButton_Click(object sender, EventArgs e)
        {
            // Values are stored without MAC validation, so entries survive in _gwData even when
            // they are invalid.
            FillData(false); // if any values entered
            AddPstnLine ctrl = new AddPstnLine(_gwData, _gwTemplate);
            Utilities.ControlToPanel(this.Parent as Panel, ctrl);
        }
        private void nextButton_Click(object sender, EventArgs e)
        {
            // The page is replaced only after every row has been validated and stored.
            if (FillData(true) == false) return; // if failed to validate - dont proceed

            EditVoipGateway ctrl = new EditVoipGateway(_gwData, _gwTemplate); // pstn config
            Utilities.ControlToPanel(this.Parent as Panel, ctrl);
        }
        /// <summary>
        /// Copies every visible row into _gwData.GwTemplValues. Combo rows go through
        /// SetDictionaryValue, and text boxes store their trimmed text under their Tag key. When
        /// showErr is true, text boxes tagged "mac_address" must have exactly
        /// PhoneDevice.MaxFieldLengthDeviceMAC characters and match Utilities.MacAddrRegEx.
        /// </summary>
        private bool FillData(bool showErr)
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is user_controls.GenConfigCustCtrl)
                {
                    if ((ctrl as user_controls.GenConfigCustCtrl).MainCombo.Visible) { SetDictionaryValue((ctrl as user_controls.GenConfigCustCtrl).MainCombo); }
                    else if ((ctrl as user_controls.GenConfigCustCtrl).MainTextBox.Visible)
                    {
                        var tempCtrl = (ctrl as user_controls.GenConfigCustCtrl);
                        if (tempCtrl.ComboLabel.Tag != null) // validate MAC ADDRESS only!
                        {
                            switch (tempCtrl.ComboLabel.Tag.ToString())
                            {
                                case "mac_address":
                                    if (showErr)
                                    {
                                        // Clears any error mark left by an earlier attempt before
                                        // this row is checked again.
                                        Utilities.ClearError(tempCtrl.MainTextBox, tempCtrl.ComboLabel);
                                        if (tempCtrl.MainTextBox.Text.Trim().Length != PhoneDevice.MaxFieldLengthDeviceMAC ||
                                            !Utilities.MacAddrRegEx.IsMatch(tempCtrl.MainTextBox.Text.Trim()))
                                        {
                                            Utilities.SetError(tempCtrl.MainTextBox, tempCtrl.ComboLabel);
                                            MessageBox.Show(Base_Controls.Language.GetTranslation("gatewayext.invalidMac"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            // Stops at the first invalid MAC. Rows handled earlier
                                            // in this loop have already been written to the
                                            // dictionary.
                                            return false;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        // A text box without a key (Tag) is validated but never stored.
                        if (tempCtrl.MainTextBox.Tag != null)
                        {
                            _gwData.GwTemplValues[tempCtrl.MainTextBox.Tag.ToString()] = tempCtrl.MainTextBox.Text.Trim();
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Adds or overwrites the value of the selected item under the combo's key. If nothing is
        /// selected, any existing value is left unchanged.
        /// </summary>
        private void SetDictionaryValue(ComboBox combo)
        {
            if (combo.Tag == null) return;
            var TagKey = combo.Tag.ToString();
            if (combo.SelectedItem != null && !_gwData.GwTemplValues.ContainsKey(TagKey))
                _gwData.GwTemplValues.Add(TagKey, ((GenericComboItem)combo.SelectedItem).value.ToString());
            else if (combo.SelectedItem != null)
                _gwData.GwTemplValues[TagKey] = ((GenericComboItem)combo.SelectedItem).value.ToString();
        }
        /// <summary>
        /// Selects the first item whose value equals the stored value and whose text is not empty.
        /// If the key is absent it selects the first item. If the key is present but nothing
        /// matches, the selection is left as it is.
        /// </summary>
        private void SetComboIndex(ComboBox combo)
        {
            if (combo.Tag == null || combo.Items.Count == 0) return;
            var TagKey = combo.Tag.ToString();
            if (_gwData.GwTemplValues.ContainsKey(TagKey))
            {
                foreach (var item in combo.Items)
                {
                    if (((GenericComboItem)item).value.ToString().Equals(_gwData.GwTemplValues[TagKey]) && (item.ToString() != string.Empty))
                    {
                        combo.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                combo.SelectedIndex = 0;
            }
        }
    }
}
