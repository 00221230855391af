/*
 * Fills two vertical panels with clickable links built from RSS items: preferred phones first,
 * tested phones second. Each list uses the XmlDocument passed to the constructor. When that
 * document is null, the list is fetched from a URL held in a translation key, with an embedded
 * resource file as the fallback. OnLoad fills the first panel, restacks the middle help row and
 * the second panel under its new height, and then fills the second panel.
 */
using System;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.Net;
using System.Xml;
using System.Drawing;

using WebGuiInterface.Base_Controls;
using System.Reflection;

namespace WebGuiInterface {
  public class ExtensionCreatedRss : BaseControl {

    private XmlDocument _prefPhones;
    private XmlDocument _suppPhones;

    /// <summary>
    /// Either document may be null, in which case GetRss loads that feed itself.
    /// </summary>
    public ExtensionCreatedRss(XmlDocument prefPhones, XmlDocument supPhones) {
      InitializeComponent();
      _prefPhones = prefPhones;
      _suppPhones = supPhones;
    }

    protected override void OnLoad(EventArgs e) {
      GetRss("preferred_phones_rss.xml", Language.GetTranslation("extinfo.phoneslink"), preffPhonesPanel, _prefPhones);
      // Must follow the first GetRss because it uses the height set there: a panel at Y 29 with
      // height H puts this row at 29 + H + DistBtCtrls.
      suppHlpPanel.Location = new Point(suppHlpPanel.Location.X, preffPhonesPanel.Location.Y + preffPhonesPanel.Height + Utilities.DistBtCtrls);
      suppPhonesPanel.Location = new Point(suppPhonesPanel.Location.X, suppHlpPanel.Location.Y + suppHlpPanel.Height + Utilities.DistBtCtrls);
      GetRss("tested_phones_rss.xml", Language.GetTranslation("extinfo.suppphoneslink"), suppPhonesPanel, _suppPhones);
      base.OnLoad(e);
    }

    private void GetRss(string fileName, string rssLink, FlowLayoutPanel panel, XmlDocument xmlDoc) {
      try {
        if (xmlDoc == null) {
          xmlDoc = new XmlDocument();
          // A null resolver keeps the loader from fetching external resources such as DTDs.
          xmlDoc.XmlResolver = null;
          try {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(rssLink);
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse()) {
              xmlDoc.Load(res.GetResponseStream());
            }
          }
          catch {
            // Any failure of the request or of parsing its response falls back to the embedded
            // copy; a failure here reaches the outer handler.
            xmlDoc.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}{1}", "WebGuiInterface.Utilities.", fileName)));
          }
        }
        XmlNodeList xnList = xmlDoc.SelectNodes("rss/channel/item");
        // Height starts at DistBtCtrls and grows by each label's height plus its 5-pixel top
        // margin, so two 13-pixel labels give DistBtCtrls + 36.
        int lflwPanHeight = Utilities.DistBtCtrls;
        foreach (XmlNode xn in xnList) {
          XmlNode titleNode = xn.SelectSingleNode("title");
          XmlNode linkNode = xn.SelectSingleNode("link");
          // Items lacking a title or a link are skipped and add no height.
          if (titleNode != null && linkNode != null) {
            LinkLabel lab = new LinkLabel();
            lab.AutoSize = true;
            lab.Text = titleNode.InnerText;
            lab.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            lab.RegisterClientAction("open", new string[] { linkNode.InnerText });
            panel.Controls.Add(lab);
            lflwPanHeight += lab.Height;
            lflwPanHeight += 5;
          }

        }
        // Keeps the width and sets the height to cover only the added labels.
        panel.Size = new Size(panel.Width, lflwPanHeight);
      }
      catch (Exception ex) {
        // Errors are shown in a message box instead of propagating, and links added before the
        // error stay in the panel.
        MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message.ToString(), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void prefPhonesIcon_Click(object sender, EventArgs e) {
      try {
        OpenLinkNewTab(Language.GetTranslation("extinfo.phoneslink").Trim());
      }
      catch { }
    }

    private void suppPhonesIcon_Click(object sender, EventArgs e) {
      try {
        OpenLinkNewTab(Language.GetTranslation("extinfo.suppphoneslink").Trim());
      }
      catch { }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private IContainer components;
    private FlowLayoutPanel helpFlowLayoutPanel;
    private Label helpLabel;
    private PictureBox prefPhonesIcon;
    private FlowLayoutPanel flowLayoutPanel1;
    private Label label1;
    private FlowLayoutPanel preffPhonesPanel;
    private FlowLayoutPanel suppHlpPanel;
    private Label suppPhonesHlpLabel;
    private PictureBox suppPhonesIcon;
    private FlowLayoutPanel suppPhonesPanel;

    private void InitializeComponent() {
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      this.helpFlowLayoutPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
      this.helpLabel = new Gizmox.WebGUI.Forms.Label();
      this.prefPhonesIcon = new Gizmox.WebGUI.Forms.PictureBox();
      this.preffPhonesPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
      this.flowLayoutPanel1 = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
      this.label1 = new Gizmox.WebGUI.Forms.Label();
      this.suppHlpPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
      this.suppPhonesHlpLabel = new Gizmox.WebGUI.Forms.Label();
      this.suppPhonesIcon = new Gizmox.WebGUI.Forms.PictureBox();
      this.suppPhonesPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
      this.SuspendLayout();
      // 
      // helpFlowLayoutPanel
      // 
      this.helpFlowLayoutPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
      this.helpFlowLayoutPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
      this.helpFlowLayoutPanel.Controls.Add(this.helpLabel);
      this.helpFlowLayoutPanel.Controls.Add(this.prefPhonesIcon);
      this.helpFlowLayoutPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.LeftToRight;
      this.helpFlowLayoutPanel.Location = new System.Drawing.Point(0, 3);
      this.helpFlowLayoutPanel.Name = "helpFlowLayoutPanel";
      this.helpFlowLayoutPanel.Size = new System.Drawing.Size(512, 20);
      this.helpFlowLayoutPanel.TabIndex = 0;
      this.helpFlowLayoutPanel.WrapContents = false;
      // 
      // helpLabel
      // 
      this.helpLabel.AutoSize = true;
      this.helpLabel.Location = new System.Drawing.Point(3, 0);
      this.helpLabel.Name = "helpLabel";
      this.helpLabel.Size = new System.Drawing.Size(80, 13);
      this.helpLabel.TabIndex = 0;
      this.helpLabel.Text = "extinfo.phones";
      // 
      // prefPhonesIcon
      // 
      this.prefPhonesIcon.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
      resources.File = "live-bookmark.gif";
      this.prefPhonesIcon.Image = resources;
      this.prefPhonesIcon.Location = new System.Drawing.Point(89, 3);
      this.prefPhonesIcon.Name = "prefPhonesIcon";
      this.prefPhonesIcon.Size = new System.Drawing.Size(15, 15);
      this.prefPhonesIcon.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.prefPhonesIcon.TabIndex = 1;
      this.prefPhonesIcon.Click += new System.EventHandler(this.prefPhonesIcon_Click);
      // 
      // preffPhonesPanel
      // 
      this.preffPhonesPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
      this.preffPhonesPanel.AutoSizeMode = Gizmox.WebGUI.Forms.AutoSizeMode.GrowAndShrink;
      this.preffPhonesPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
      this.preffPhonesPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.TopDown;
      this.preffPhonesPanel.Location = new System.Drawing.Point(0, 29);
      this.preffPhonesPanel.Name = "preffPhonesPanel";
      this.preffPhonesPanel.Size = new System.Drawing.Size(512, 20);
      this.preffPhonesPanel.TabIndex = 4;
      this.preffPhonesPanel.WrapContents = false;
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
      this.flowLayoutPanel1.Controls.Add(this.label1);
      this.flowLayoutPanel1.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.LeftToRight;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 29);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(564, 74);
      this.flowLayoutPanel1.TabIndex = 0;
      this.flowLayoutPanel1.WrapContents = false;
      // 
      // label1
      // 
      this.label1.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "extinfo.hlpinfo";
      // 
      // suppHlpPanel
      // 
      this.suppHlpPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
      this.suppHlpPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
      this.suppHlpPanel.Controls.Add(this.suppPhonesHlpLabel);
      this.suppHlpPanel.Controls.Add(this.suppPhonesIcon);
      this.suppHlpPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.LeftToRight;
      this.suppHlpPanel.Location = new System.Drawing.Point(0, 55);
      this.suppHlpPanel.Name = "suppHlpPanel";
      this.suppHlpPanel.Size = new System.Drawing.Size(512, 20);
      this.suppHlpPanel.TabIndex = 0;
      this.suppHlpPanel.WrapContents = false;
      // 
      // suppPhonesHlpLabel
      // 
      this.suppPhonesHlpLabel.AutoSize = true;
      this.suppPhonesHlpLabel.Location = new System.Drawing.Point(3, 0);
      this.suppPhonesHlpLabel.Name = "suppPhonesHlpLabel";
      this.suppPhonesHlpLabel.Size = new System.Drawing.Size(97, 13);
      this.suppPhonesHlpLabel.TabIndex = 0;
      this.suppPhonesHlpLabel.Text = "extinfo.supphones";
      // 
      // suppPhonesIcon
      // 
      this.suppPhonesIcon.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
      resources1.File = "live-bookmark.gif";
      this.suppPhonesIcon.Image = resources1;
      this.suppPhonesIcon.Location = new System.Drawing.Point(106, 3);
      this.suppPhonesIcon.Name = "suppPhonesIcon";
      this.suppPhonesIcon.Size = new System.Drawing.Size(15, 15);
      this.suppPhonesIcon.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.suppPhonesIcon.TabIndex = 1;
      this.suppPhonesIcon.Click += new System.EventHandler(this.suppPhonesIcon_Click);
      // 
      // suppPhonesPanel
      // 
      this.suppPhonesPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
      this.suppPhonesPanel.AutoSizeMode = Gizmox.WebGUI.Forms.AutoSizeMode.GrowAndShrink;
      this.suppPhonesPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
      this.suppPhonesPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.TopDown;
      this.suppPhonesPanel.Location = new System.Drawing.Point(0, 81);
      this.suppPhonesPanel.Name = "suppPhonesPanel";
      this.suppPhonesPanel.Size = new System.Drawing.Size(512, 22);
      this.suppPhonesPanel.TabIndex = 4;
      this.suppPhonesPanel.WrapContents = false;
      // 
      // ExtensionCreatedRss
      // 
      this.Controls.Add(this.suppPhonesPanel);
      this.Controls.Add(this.suppHlpPanel);
      this.Controls.Add(this.helpFlowLayoutPanel);
      this.Controls.Add(this.preffPhonesPanel);
      this.Size = new System.Drawing.Size(526, 518);
      this.Text = "ExtensionCreatedRss";
      this.ResumeLayout(false);

    }
  }
}
