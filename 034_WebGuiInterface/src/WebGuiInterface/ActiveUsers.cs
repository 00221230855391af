/*
 * Shows a fixed-size window whose whole client area is one docked panel. When the form loads, an
 * LdapOptions control built with a null argument is placed into that panel through
 * Utilities.ControlToPanel, so everything the window shows comes from that control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Xml.XPath;
using System.Resources;


using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;

using SOLLAVEX.Configuration;

using System.Data.SqlClient;

using GenericUtilsNet;


using WebGuiInterface.Base_Controls;
using WebGuiInterface.LDAP;

namespace WebGuiInterface
{
	public class ActiveUsers : BaseForm
	{
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Panel mainPanel;

		#region Form Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.mainPanel = new Gizmox.WebGUI.Forms.Panel();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(342, 424);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 25;
            this.cancelButton.Visible = false;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.mainPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.mainPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(585, 430);
            this.mainPanel.TabIndex = 26;
            // 
            // ActiveUsers
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.cancelButton);
            this.Location = new System.Drawing.Point(15, 15);
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(585, 430);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterScreen;
            this.Text = "activeusers.formtitle";
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Constructor
		public ActiveUsers()
		{
			InitializeComponent();

			// The icon is read from MainForm's resource set, not this form's, so both windows
			// share it; the cast throws if the stored object is not an Icon.
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = (System.Drawing.Icon)resources.GetObject("BRIVOLIA");

		}
		#endregion

		#region -- Form load event

        protected override void OnLoad(EventArgs e)
        {
            // Filling the panel before base.OnLoad puts the hosted control in place before any
            // Load event handlers run.
            Utilities.ControlToPanel(mainPanel, new LdapOptions(null));
            base.OnLoad(e);
        }

		#endregion

    }
}
