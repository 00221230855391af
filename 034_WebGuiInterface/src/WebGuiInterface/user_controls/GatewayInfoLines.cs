/*
 * Shows one gateway line as four stacked labels. The constructor only stores the four strings.
 * OnLoad then appends each value after the caption that InitializeComponent put on its label, so
 * the captions must already be set when the values are added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.user_controls
{
	public class GatewayInfoLines : BaseControl
	{
        #region Fields
        private string _lineNo;
        private string _internalNo;
        private string _authID;
        private string _authPass;

        private System.ComponentModel.IContainer components;
        private Label lineLabel;
        private Label intNoLabel;
        private Label authIDLabel;
        private Label authPassLabel;
        #endregion

        public GatewayInfoLines(string lineNo, string internalNo, string authID, string authPass)
		{
			InitializeComponent();

            _lineNo     = lineNo;
            _internalNo = internalNo;
            _authID     = authID;
            _authPass   = authPass;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The value is appended, not assigned, so the caption stays in front of it: a line
            // number 7 shows as the caption followed by ": 7". A null field adds only ": ",
            // because string concatenation treats null as empty.
            this.lineLabel.Text += ": "+_lineNo;
            this.intNoLabel.Text += ": " + _internalNo;
            this.authIDLabel.Text += ": " + _authID;
            this.authPassLabel.Text += ": " + _authPass;
        }

        protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, but the base class is
			// disposed on both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lineLabel = new Gizmox.WebGUI.Forms.Label();
            this.intNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.authIDLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassLabel = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // lineLabel
            // 
            this.lineLabel.Location = new System.Drawing.Point(5, 6);
            this.lineLabel.Name = "lineLabel";
            this.lineLabel.Size = new System.Drawing.Size(526, 13);
            this.lineLabel.TabIndex = 0;
            this.lineLabel.Text = "gatewinf.linelb";
            // 
            // intNoLabel
            // 
            this.intNoLabel.Location = new System.Drawing.Point(5, 23);
            this.intNoLabel.Name = "intNoLabel";
            this.intNoLabel.Size = new System.Drawing.Size(526, 13);
            this.intNoLabel.TabIndex = 0;
            this.intNoLabel.Text = "gatewinf.intno";
            // 
            // authIDLabel
            // 
            this.authIDLabel.Location = new System.Drawing.Point(5, 40);
            this.authIDLabel.Name = "authIDLabel";
            this.authIDLabel.Size = new System.Drawing.Size(526, 13);
            this.authIDLabel.TabIndex = 0;
            this.authIDLabel.Text = "gatewinf.authid";
            // 
            // authPassLabel
            // 
            this.authPassLabel.Location = new System.Drawing.Point(5, 57);
            this.authPassLabel.Name = "authPassLabel";
            this.authPassLabel.Size = new System.Drawing.Size(526, 13);
            this.authPassLabel.TabIndex = 0;
            this.authPassLabel.Text = "gatewinf.authpas";
            // 
            // GatewayInfoLines
            // 
            this.Controls.Add(this.authPassLabel);
            this.Controls.Add(this.authIDLabel);
            this.Controls.Add(this.intNoLabel);
            this.Controls.Add(this.lineLabel);
            this.Size = new System.Drawing.Size(534, 75);
            this.Text = "GatewayInfoLines";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
