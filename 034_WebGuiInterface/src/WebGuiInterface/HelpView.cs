/*
 * Builds a help page: a subtitle label beside a small icon, then nine link labels, each with a
 * 16x16 link icon to its left. InitializeComponent creates and positions every control, and the
 * constructor calls it. OnLoad then gives each link a client-side "open" action. The argument for
 * each action is the string Language.GetTranslation returns for that link's key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;


using Gizmox.WebGUI;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;

using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	public class HelpView : BaseControl
	{
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.Label label1;
		private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox2;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox3;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox4;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox5;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox6;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel1;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel2;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel3;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel4;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel5;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel6;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel7;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel8;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel9;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox7;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox8;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox9;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The child container is released only when disposing is true. The base class is
			// disposed in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Icons sit at x=41 and links at x=63, in rows 28 pixels apart from y=46. That gives nine
		/// rows: 46, 74, 102, and so on up to 270. Layout is suspended while the controls are
		/// configured, then resumed without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Gizmox.WebGUI.Forms.Label();
			this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
			this.linkLabel1 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel2 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel3 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel4 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel5 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel6 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel7 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel8 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel9 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox8 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox9 = new Gizmox.WebGUI.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ClientAction = null;
			this.label1.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(27, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(836, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "helpView.subtitle";
			// 
			// phonePictureBox
			// 
			this.phonePictureBox.ClientAction = null;
			this.phonePictureBox.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.phonePictureBox.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Support_page-16x16.png");
			this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
			this.phonePictureBox.Name = "phonePictureBox";
			this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
			this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.phonePictureBox.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.ClientAction = null;
			this.pictureBox1.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox1.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox1.Location = new System.Drawing.Point(41, 46);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.ClientAction = null;
			this.pictureBox2.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox2.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox2.Location = new System.Drawing.Point(41, 74);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox2.TabIndex = 0;
			// 
			// pictureBox3
			// 
			this.pictureBox3.ClientAction = null;
			this.pictureBox3.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox3.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox3.Location = new System.Drawing.Point(41, 102);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox3.TabIndex = 0;
			// 
			// pictureBox4
			// 
			this.pictureBox4.ClientAction = null;
			this.pictureBox4.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox4.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox4.Location = new System.Drawing.Point(41, 130);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 16);
			this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox4.TabIndex = 0;
			// 
			// pictureBox5
			// 
			this.pictureBox5.ClientAction = null;
			this.pictureBox5.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox5.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox5.Location = new System.Drawing.Point(41, 158);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 16);
			this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox5.TabIndex = 0;
			// 
			// pictureBox6
			// 
			this.pictureBox6.ClientAction = null;
			this.pictureBox6.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox6.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox6.Location = new System.Drawing.Point(41, 186);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox6.TabIndex = 0;
			// 
			// linkLabel1
			// 
			this.linkLabel1.ClientAction = null;
			this.linkLabel1.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel1.Location = new System.Drawing.Point(63, 46);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(370, 19);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.Text = "helpview.PhoneManual";
			// 
			// linkLabel2
			// 
			this.linkLabel2.ClientAction = null;
			this.linkLabel2.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel2.Location = new System.Drawing.Point(63, 74);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(370, 19);
			this.linkLabel2.TabIndex = 2;
			this.linkLabel2.Text = "helpview.SupportFAQS";
			// 
			// linkLabel3
			// 
			this.linkLabel3.ClientAction = null;
			this.linkLabel3.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel3.Location = new System.Drawing.Point(63, 102);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(370, 19);
			this.linkLabel3.TabIndex = 2;
			this.linkLabel3.Text = "helpview.Blog";
			// 
			// linkLabel4
			// 
			this.linkLabel4.ClientAction = null;
			this.linkLabel4.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel4.Location = new System.Drawing.Point(63, 130);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(370, 19);
			this.linkLabel4.TabIndex = 2;
			this.linkLabel4.Text = "helpview.Forums";
			// 
			// linkLabel5
			// 
			this.linkLabel5.ClientAction = null;
			this.linkLabel5.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel5.Location = new System.Drawing.Point(63, 158);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.Size = new System.Drawing.Size(370, 19);
			this.linkLabel5.TabIndex = 2;
			this.linkLabel5.Text = "helpview.GatewayGuid";
			// 
			// linkLabel6
			// 
			this.linkLabel6.ClientAction = null;
			this.linkLabel6.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel6.Location = new System.Drawing.Point(63, 186);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(370, 19);
			this.linkLabel6.TabIndex = 2;
			this.linkLabel6.Text = "helpview.IPPhoneGuid";
			// 
			// linkLabel7
			// 
			this.linkLabel7.ClientAction = null;
			this.linkLabel7.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel7.Location = new System.Drawing.Point(63, 270);
			this.linkLabel7.Name = "linkLabel7";
			this.linkLabel7.Size = new System.Drawing.Size(370, 19);
			this.linkLabel7.TabIndex = 2;
			this.linkLabel7.Text = "helpview.ContactUS";
			// 
			// linkLabel8
			// 
			this.linkLabel8.ClientAction = null;
			this.linkLabel8.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel8.Location = new System.Drawing.Point(63, 242);
			this.linkLabel8.Name = "linkLabel8";
			this.linkLabel8.Size = new System.Drawing.Size(370, 19);
			this.linkLabel8.TabIndex = 2;
			this.linkLabel8.Text = "helpview.FindResaler";
			// 
			// linkLabel9
			// 
			this.linkLabel9.ClientAction = null;
			this.linkLabel9.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.linkLabel9.Location = new System.Drawing.Point(63, 214);
			this.linkLabel9.Name = "linkLabel9";
			this.linkLabel9.Size = new System.Drawing.Size(370, 19);
			this.linkLabel9.TabIndex = 2;
			this.linkLabel9.Text = "helpview.BuySupport";
			// 
			// pictureBox7
			// 
			this.pictureBox7.ClientAction = null;
			this.pictureBox7.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox7.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox7.Location = new System.Drawing.Point(41, 270);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 16);
			this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox7.TabIndex = 0;
			// 
			// pictureBox8
			// 
			this.pictureBox8.ClientAction = null;
			this.pictureBox8.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox8.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox8.Location = new System.Drawing.Point(41, 242);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(16, 16);
			this.pictureBox8.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox8.TabIndex = 0;
			// 
			// pictureBox9
			// 
			this.pictureBox9.ClientAction = null;
			this.pictureBox9.DragTargets = new Gizmox.WebGUI.Forms.Component[0];
			this.pictureBox9.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("Weblink-16x16.png");
			this.pictureBox9.Location = new System.Drawing.Point(41, 214);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 16);
			this.pictureBox9.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox9.TabIndex = 0;
			// 
			// HelpView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.linkLabel9);
			this.Controls.Add(this.linkLabel8);
			this.Controls.Add(this.linkLabel7);
			this.Controls.Add(this.linkLabel6);
			this.Controls.Add(this.linkLabel5);
			this.Controls.Add(this.linkLabel4);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.phonePictureBox);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(1016, 534);
			this.Text = "ExtensionsView";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Only builds the controls. The link actions are not attached until OnLoad runs.
		/// </summary>
		public HelpView(int tenantIndex)
		{
			InitializeComponent();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each action is tied to a link by field name, not by its row on screen. linkLabel9, 8
            // and 7 appear top to bottom at y=214, 242 and 270, so they open buy_support,
            // find-reseller and sollavex_contact in that order.
            this.linkLabel1.RegisterClientAction("open", Language.GetTranslation("sollavex_manual"));
            this.linkLabel2.RegisterClientAction("open", Language.GetTranslation("sollavex_support"));
            this.linkLabel3.RegisterClientAction("open", Language.GetTranslation("sollavex_blog"));
            this.linkLabel4.RegisterClientAction("open", Language.GetTranslation("sollavex_forum"));
            this.linkLabel5.RegisterClientAction("open", Language.GetTranslation("voip_gateway"));
            this.linkLabel6.RegisterClientAction("open", Language.GetTranslation("sip_phones"));
            this.linkLabel9.RegisterClientAction("open", Language.GetTranslation("buy_support"));
            this.linkLabel8.RegisterClientAction("open", Language.GetTranslation("find-reseller"));
            this.linkLabel7.RegisterClientAction("open", Language.GetTranslation("sollavex_contact"));
        }

	}
}
