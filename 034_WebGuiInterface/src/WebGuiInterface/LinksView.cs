/*
 * Shows a scrollable panel with a subtitle and four link rows, each paired with a 16x16 icon.
 * InitializeComponent builds and places the controls. Three links handle their clicks on the
 * server, where each handler turns a translation key into an address and then either downloads it
 * or opens it in a new tab. The fourth link has no click handler; OnLoad gives it a client-side
 * open action instead.
 */
namespace WebGuiInterface
{
	using System;
	using System.ComponentModel;
	using WebGuiInterface.Base_Controls;

	#region Imports

	using Gizmox.WebGUI.Common;
	using Gizmox.WebGUI.Common.Resources;
	using Gizmox.WebGUI.Forms;

	using System.IO;

	#endregion

	/// <summary>
	/// LinksView class.
	/// </summary>
	public class LinksView : BaseControl
	{
		#region System Declarations
		private IContainer components;
		#endregion

		#region Constants



		#endregion

		#region Properties

		#endregion

		#region Fields



		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the LinksView class.
		/// </summary>
		public LinksView(int tenantIndex)
		{
			this.InitializeComponent();
		}
		#endregion

		#region Methods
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

		#region InitializeComponent
        private Gizmox.WebGUI.Forms.Label label1;
		private PictureBox phonePictureBox;
		private PictureBox pictureBox1;
		private PictureBox pictureBox3;
		private PictureBox pictureBox6;
		private LinkLabel linkLabel1;
		private LinkLabel linkLabel3;
		private LinkLabel linkLabel6;
		private LinkLabel linkLabel2;
		private PictureBox pictureBox2;

        /// <summary>
        /// Rows sit at y = 46, 70, 96 and 122, with icons at x = 41 and link text at x = 63, so
        /// each icon lines up with its link.
        /// </summary>
        private void InitializeComponent()
		{
			IconResourceHandle resources = new IconResourceHandle();
			IconResourceHandle resources1 = new IconResourceHandle();
			IconResourceHandle resources2 = new IconResourceHandle();
			IconResourceHandle resources3 = new IconResourceHandle();
			IconResourceHandle resources4 = new IconResourceHandle();
			this.label1 = new Gizmox.WebGUI.Forms.Label();
			this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
			this.linkLabel1 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel3 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel6 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel2 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();

			this.SuspendLayout();

			// label1
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label1.Location = new System.Drawing.Point(27, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(836, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "linksView.subTitle";
			
			// phonePictureBox
			resources.File = "Weblink-16x16.png";
			this.phonePictureBox.Image = ((System.Drawing.Image)(resources));
			this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
			this.phonePictureBox.Name = "phonePictureBox";
			this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
			this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.phonePictureBox.TabIndex = 0;
			
			// pictureBox1
			resources1.File = "Weblink-16x16.png";
			this.pictureBox1.Image = ((System.Drawing.Image)(resources1));
			this.pictureBox1.Location = new System.Drawing.Point(41, 46);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 0;
			
			// pictureBox3
			resources2.File = "Weblink-16x16.png";
			this.pictureBox3.Image = ((System.Drawing.Image)(resources2));
			this.pictureBox3.Location = new System.Drawing.Point(41, 70);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox3.TabIndex = 0;
		
			// pictureBox6
			resources3.File = "Weblink-16x16.png";
			this.pictureBox6.Image = ((System.Drawing.Image)(resources3));
			this.pictureBox6.Location = new System.Drawing.Point(41, 96);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox6.TabIndex = 0;

			// linkLabel1
			this.linkLabel1.Location = new System.Drawing.Point(63, 46);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(370, 19);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.Text = "linksView.VoIpPhone";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

			// linkLabel3
			this.linkLabel3.Location = new System.Drawing.Point(63, 70);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(370, 19);
			this.linkLabel3.TabIndex = 2;
			this.linkLabel3.Text = "tree.outboundFax";
			this.linkLabel3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);

			// linkLabel6
			this.linkLabel6.Location = new System.Drawing.Point(63, 96);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(370, 19);
			this.linkLabel6.TabIndex = 2;
			this.linkLabel6.Text = "linksView.BuyPhoneSystem";

			// linkLabel2
			this.linkLabel2.Location = new System.Drawing.Point(63, 122);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(370, 19);
			this.linkLabel2.TabIndex = 2;
			this.linkLabel2.Text = "linksView.CallAssist";
			this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);

			// pictureBox2
			resources4.File = "Weblink-16x16.png";
			this.pictureBox2.Image = ((System.Drawing.Image)(resources4));
			this.pictureBox2.Location = new System.Drawing.Point(41, 122);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox2.TabIndex = 0;


			// LinksView

			this.AutoScroll = true;
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.linkLabel6);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.phonePictureBox);
			this.Controls.Add(this.label1);

            this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(1016, 534);
			this.Text = "ExtensionsView";
			this.ResumeLayout(false);
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The ordering link gets no server-side click handler; it is registered as a client
			// action so the browser opens the translated "sollavex_ordering" address itself, with no
			// server round trip.
			linkLabel6.RegisterClientAction("open", new string[] { Language.GetTranslation("sollavex_ordering") });
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DownloadFile(Language.GetTranslation("tcxphoneurl"));
		}

		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenLinkNewTab(Language.GetTranslation("faxsrvurl"));
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenLinkNewTab(Language.GetTranslation("assistanturl"));
		}

		private void DownloadFile(string link)
		{
			// Any exception is caught and dropped, so a failed download gives the user no message.
			try
			{
				WGXContext.HttppResponse response = new WGXContext.HttppResponse();
				// The attachment header takes the name after the last slash, so a link ending in
				// "/files/setup.exe" gives "filename=setup.exe". The redirect then sends the
				// browser to the link itself.
				response.AddHeader("content-disposition", "attachment; filename=" + Path.GetFileName(link));
				response.Redirect(link);
			}
			catch{ }
		}
		#endregion
	}
}
