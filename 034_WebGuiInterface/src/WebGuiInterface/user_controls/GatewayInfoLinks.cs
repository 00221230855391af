/*
 * A WebGUI control that lists translated gateway help links and can produce a configuration file
 * for one gateway. The constructor decides whether the generate button is shown and whether it
 * carries a URL in its Tag. A click on the button either opens that URL in a new tab or opens a
 * SubnetMask dialog. The dialog's OK handler writes the generated file's path into the control's
 * own Tag and then opens a gateway reference back to this control. ProcessRequest then streams the
 * file at that path, so it relies on GenerateConfigFile having stored a path first.
 */
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System;
using SOLLAVEX.Configuration.Templates;
using Gizmox.WebGUI.Common;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Common.Resources;

namespace WebGuiInterface.user_controls
{
    public class GatewayInfoLinks : BaseControl, IGatewayComponent
    {
        /// <summary>
        /// Optional variable dictionary for template processing; when null, the overload of
        /// ProcessConfiguration without it is used.
        /// </summary>
        private Dictionary<string, string> _varDict;
        private SOLLAVEX.Configuration.Gateway _gateway;

        public GatewayInfoLinks(SOLLAVEX.Configuration.Gateway gateway)
        {
            Init(gateway, null);
        }

        public GatewayInfoLinks(SOLLAVEX.Configuration.Gateway gateway, Dictionary<string, string> varDict)
        {
            Init(gateway, varDict);
        }

        /// <summary>
        /// Shared by both constructors. InitializeComponent must run first because every later step
        /// touches controls it creates.
        /// </summary>
        private void Init(SOLLAVEX.Configuration.Gateway gateway, Dictionary<string, string> varDict)
        {
            InitializeComponent();

            _gateway = gateway;
            _varDict = varDict;

            // Builds AppPath/TemplatesPath/gateway/TemplateFilename, and shows the button only
            // when that template has configuration for this gateway.
            if (Template.HasConfiguraion(Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")), gateway.TemplateFilename), gateway))
            {
                genConfidButton.Show();
            }

            // Special case: Beronet (handled by setting a different generator link)
            if (_gateway.VariableChoices.ContainsKey("name") && _gateway.VariableChoices["name"].ToLower().StartsWith("beronet"))
            {
                // A name starting with "beronet" in any letter case shows the button even without
                // a template. A non-null button Tag makes the click handler open this host-based
                // URL instead of the dialog.
                genConfidButton.Show();
                genConfidButton.Text = "gwinfolinks.configberonet";
                genConfidButton.Tag = string.Format("http://{0}/app/api/BRIVOLIA.php", _gateway.Host);
            }

            // Each link's client-side "open" argument comes from a translation lookup, so the
            // targets are taken from the translation resources rather than fixed here.
            linkLabel1.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_snagoma2gw") });
            linkLabel2.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_patton4554gw") });
            linkLabel3.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_snagomagw") });
            linkLabel4.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_patton4960") });
            linkLabel5.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_granstream") });
            linkLabel6.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_audioCodec") });
            linkLabel7.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_smartnode") });
            linkLabel8.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_skype") });
            linkLabel9.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_grandstreamgxw") });
            linkLabel10.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_linksys") });
            linkLabel11.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_pattonsmart") });
            linkLabel12.RegisterClientAction("open", new[] { WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_beronet") });
        }

        private void genConfidButton_Click(object sender, EventArgs e)
        {
            // A Tag set in Init takes priority, and no dialog is shown in that case.
            if (genConfidButton.Tag != null)
            {
                OpenLinkNewTab(genConfidButton.Tag.ToString());
                return;
            }

            var mask = new SubnetMask();
            // The dialog's OK button calls GenerateConfigFile, which reads the mask and IP back
            // from the dialog.
            mask.OkBtnClick += GenerateConfigFile;
            mask.ShowDialog();
        }

        private void GenerateConfigFile(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is Button)
                {
                    // The OK button's parent is cast to SubnetMask to reach the Mask and IP the
                    // user entered.
                    var subnetMask = (sender as Button).Parent as SubnetMask;
                    var lp = new LinkParameters();
                    lp.Target = "_self";

                    // The result goes into the control's Tag, not the button's, and ProcessRequest
                    // later reads it from there as the file path.
                    Tag = _varDict == null ? Template.ProcessConfiguration(Utilities.AppPath, _gateway, subnetMask.Mask, subnetMask.IP) : Template.ProcessConfiguration(Utilities.AppPath, _gateway, subnetMask.Mask, subnetMask.IP, _varDict);
                    // An empty result is treated as a failed generation, and no download is
                    // started.
                    if (Tag.ToString() == string.Empty)
                    {
                        MessageBox.Show(Language.GetTranslation("An error appeared when generating the config file."), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Targeting "_self" with a gateway reference to this control makes the browser
                    // request "genConfig" back to this control, which serves it through
                    // ProcessRequest.
                    Link.Open(new GatewayReference(this, "genConfig"), lp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message + "\r\n Stack: " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GenerateSangomaConfigFile(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is Button)
                {
                    var subnetMask = (sender as Button).Parent as SubnetMask;
                    // Detaches itself from the dialog before processing, so the dialog triggers
                    // this handler at most once.
                    subnetMask.OkBtnClick -= GenerateSangomaConfigFile;

                    string stringConfig = Template.ProcessConfiguration(Utilities.AppPath, _gateway, subnetMask.Mask, subnetMask.IP);
                    // Generates the configuration without the variable dictionary and hands the
                    // text to Utilities for the gateway's host.
                    Utilities.SendSangomaConfFile(stringConfig, _gateway.Host);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region IGatewayComponent Members

        /// <summary>
        /// Ignores strAction and serves whatever path the Tag holds. The download name is the bare
        /// file name with spaces turned into underscores, e.g. "C:\cfg\my gw.cfg" becomes
        /// "my_gw.cfg".
        /// </summary>
        void IGatewayComponent.ProcessRequest(IContext objContext, string strAction)
        {
            string filename = Tag.ToString();

            objContext.HttpContext.Response.ContentType = "config file";
            string fileToDownload = Path.GetFileName(filename);
            fileToDownload = fileToDownload.Replace(" ", "_");
            objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileToDownload);
            objContext.HttpContext.Response.WriteFile(filename);
            // Expires of -1 marks the response as already expired, so a browser cache should not
            // reuse it.
            objContext.HttpContext.Response.Expires = -1;
        }

        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The icon beside the help label opens a link whose target also comes from the
            // translation resources.
            OpenLinkNewTab(WebGuiInterface.Base_Controls.Language.GetTranslation("sollavex_gwrss"));
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Drops the dictionary reference before the designer components are disposed.
            _varDict = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.linkLabel2 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel7 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel6 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel4 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel10 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel11 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel9 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel5 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.genConfidButton = new Gizmox.WebGUI.Forms.Button();
            this.flowLayoutPanel1 = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.linkLabel1 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel3 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel8 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.linkLabel12 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "gwinfolinks.hlplb";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            iconResourceHandle1.File = "live-bookmark.gif";
            this.pictureBox1.Image = iconResourceHandle1;
            this.pictureBox1.Location = new System.Drawing.Point(94, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // linkLabel2
            // 
            this.linkLabel2.Location = new System.Drawing.Point(22, 134);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(515, 14);
            this.linkLabel2.TabIndex = 2;
            this.linkLabel2.Text = "Patton SmartNode 4554 (Recommended)";
            // 
            // linkLabel7
            // 
            this.linkLabel7.Location = new System.Drawing.Point(21, 174);
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.Size = new System.Drawing.Size(533, 13);
            this.linkLabel7.TabIndex = 7;
            this.linkLabel7.Text = "Patton SmartNode 4638 (Recommended)";
            // 
            // linkLabel6
            // 
            this.linkLabel6.Location = new System.Drawing.Point(21, 34);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(534, 13);
            this.linkLabel6.TabIndex = 6;
            this.linkLabel6.Text = "Audiocodes MP-114  MP-118 (Supported)";
            // 
            // linkLabel4
            // 
            this.linkLabel4.Location = new System.Drawing.Point(21, 154);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(533, 13);
            this.linkLabel4.TabIndex = 4;
            this.linkLabel4.Text = "Patton SmartNode 4960 (Recommended)";
            // 
            // linkLabel10
            // 
            this.linkLabel10.Location = new System.Drawing.Point(21, 114);
            this.linkLabel10.Name = "linkLabel10";
            this.linkLabel10.Size = new System.Drawing.Size(533, 14);
            this.linkLabel10.TabIndex = 10;
            this.linkLabel10.Text = "LinkSys SPA-3102";
            // 
            // linkLabel11
            // 
            this.linkLabel11.Location = new System.Drawing.Point(21, 194);
            this.linkLabel11.Name = "linkLabel11";
            this.linkLabel11.Size = new System.Drawing.Size(533, 14);
            this.linkLabel11.TabIndex = 11;
            this.linkLabel11.Text = "Patton SmartNode 4112/4114 (Recommended)";
            // 
            // linkLabel9
            // 
            this.linkLabel9.Location = new System.Drawing.Point(21, 94);
            this.linkLabel9.Name = "linkLabel9";
            this.linkLabel9.Size = new System.Drawing.Size(515, 14);
            this.linkLabel9.TabIndex = 9;
            this.linkLabel9.Text = "GrandStream GXW-4104 (Supported)";
            // 
            // linkLabel5
            // 
            this.linkLabel5.Location = new System.Drawing.Point(21, 74);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(534, 18);
            this.linkLabel5.TabIndex = 5;
            this.linkLabel5.Text = "GrandStream HandyTone 488 (Not supported)";
            // 
            // genConfidButton
            // 
            this.genConfidButton.Location = new System.Drawing.Point(21, 280);
            this.genConfidButton.Name = "genConfidButton";
            this.genConfidButton.Size = new System.Drawing.Size(232, 23);
            this.genConfidButton.TabIndex = 14;
            this.genConfidButton.Text = "gwinfolinks.genbtn";
            this.genConfidButton.Visible = false;
            this.genConfidButton.Click += new System.EventHandler(this.genConfidButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel1.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.LeftToRight;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(641, 20);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(21, 214);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(533, 14);
            this.linkLabel1.TabIndex = 15;
            this.linkLabel1.Text = "Sangoma A200 (4 x FXO, 8 x FXO) (Supported) ";
            // 
            // linkLabel3
            // 
            this.linkLabel3.Location = new System.Drawing.Point(21, 234);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(533, 14);
            this.linkLabel3.TabIndex = 16;
            this.linkLabel3.Text = "Sangoma A101 (T1/E1) (Supported) ";
            // 
            // linkLabel8
            // 
            this.linkLabel8.Location = new System.Drawing.Point(21, 254);
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.Size = new System.Drawing.Size(533, 14);
            this.linkLabel8.TabIndex = 17;
            this.linkLabel8.Text = "Sip to Skype gateway - BRIVOLIA Gateway for Skype";
            // 
            // linkLabel12
            // 
            this.linkLabel12.Location = new System.Drawing.Point(21, 54);
            this.linkLabel12.Name = "linkLabel12";
            this.linkLabel12.Size = new System.Drawing.Size(515, 14);
            this.linkLabel12.TabIndex = 18;
            this.linkLabel12.Text = "Beronet beroFix (BRI/E1/T1)";
            // 
            // GatewayInfoLinks
            // 
            this.Controls.Add(this.linkLabel12);
            this.Controls.Add(this.linkLabel8);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.genConfidButton);
            this.Controls.Add(this.linkLabel5);
            this.Controls.Add(this.linkLabel9);
            this.Controls.Add(this.linkLabel11);
            this.Controls.Add(this.linkLabel10);
            this.Controls.Add(this.linkLabel4);
            this.Controls.Add(this.linkLabel6);
            this.Controls.Add(this.linkLabel7);
            this.Controls.Add(this.linkLabel2);
            this.Size = new System.Drawing.Size(659, 323);
            this.Text = "GatewayInfoLinks";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer container for components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer behavior

        private Label label1;
        private PictureBox pictureBox1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel7;
        private LinkLabel linkLabel6;
        private LinkLabel linkLabel4;
        private LinkLabel linkLabel10;
        private LinkLabel linkLabel11;
        private LinkLabel linkLabel9;
        private LinkLabel linkLabel5;
        private Button genConfidButton;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel3;
        private LinkLabel linkLabel8;
        private LinkLabel linkLabel12;

        #endregion
    }
}
