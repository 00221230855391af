/*
 * Shows information about a gateway. With no dictionary, it fills placeholder tokens in the labels
 * with the first and last external line numbers, the gateway name and the host, then stacks one
 * GatewayInfoLines row per external line below the host label. With a dictionary, it hides those
 * labels instead. In both cases a GatewayInfoLinks control goes at the next free vertical
 * position. All of this happens in OnLoad, after the constructor's InitializeComponent has created
 * the labels, and any exception is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using SOLLAVEX.Configuration;
using WebGuiInterface.user_controls;

namespace WebGuiInterface.wizards
{
	public class GatewayInfoPage : WebGuiInterface.Base_Controls.BaseControl
	{
		private Gateway _gateway;
		private Dictionary<string, string> _varDict;
		private System.ComponentModel.IContainer components;
		public GatewayInfoPage(Gateway gateway)
		{
			InitializeComponent();
			_gateway = gateway;
			_varDict = null;
		}
		
		/// <summary>
		/// A non-null dictionary makes OnLoad hide the line and host labels and pass the dictionary
		/// to the links control.
		/// </summary>
		public GatewayInfoPage(Gateway gateway, Dictionary<string, string> varDict)
		{
			InitializeComponent();
			_gateway = gateway;
			_varDict = varDict;
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				int pos = 0;
				if (_varDict == null)
				{
					// for gateways
					ExternalLine[] lines = _gateway.GetExternalLines();
					// With one line, first and last are the same number; with none, the
					// placeholders stay in the text.
					if (lines.Length > 0)
					{
						linesLabel.Text = linesLabel.Text.Replace("%%firstline%%", lines[0].Number);
						linesLabel.Text = linesLabel.Text.Replace("%%secondline%%", lines[lines.Length - 1].Number);
						linesLabel.Text = linesLabel.Text.Replace("%%gatewayname%%", _gateway.Name);
					}
					hostLabel.Text = hostLabel.Text.Replace("%%host%%", _gateway.Host);

					// Rows stack just under hostLabel: with hostLabel at Y 86 and height 13, the
					// first row sits at 99 plus Utilities.DistBtCtrls, and each row moves pos down
					// by its own height plus that gap.
					pos = hostLabel.Location.Y + hostLabel.Height + Utilities.DistBtCtrls;

					foreach (ExternalLine line in lines)
					{
						GatewayInfoLines infoLines = new GatewayInfoLines(line.ExternalNumber, line.Number, line.AuthID, line.AuthPassword);
						infoLines.Location = new Point(0, pos);
						pos += infoLines.Height + Utilities.DistBtCtrls;
						this.Controls.Add(infoLines);
					}
				}
				else
				{
					// for variables
					pos = linesLabel.Location.Y;
					linesLabel.Hide();
					secLabel.Hide();
					hostLabel.Hide();
				}
				
				// pos is below the last line row with no dictionary, or linesLabel's Y (37), where
				// the hidden labels were, with a dictionary.
				GatewayInfoLinks links = new GatewayInfoLinks(_gateway, _varDict);
				links.Location = new Point(0, pos);
				this.Controls.Add(links);
			}
			catch (Exception e1)
			{
				// The error is shown and not rethrown, so a failed load leaves whatever controls
				// were already added.
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e1.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Cleared on every call, whether disposing or not.
			_varDict = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.linesLabel = new Gizmox.WebGUI.Forms.Label();
            this.secLabel = new Gizmox.WebGUI.Forms.Label();
            this.hostLabel = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            resources.File = "brivolia.png";
            this.phonePictureBox.Image = resources;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(27, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(327, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "gwinf.hlplb";
            // 
            // linesLabel
            // 
            this.linesLabel.Location = new System.Drawing.Point(5, 37);
            this.linesLabel.Name = "linesLabel";
            this.linesLabel.Size = new System.Drawing.Size(617, 13);
            this.linesLabel.TabIndex = 2;
            this.linesLabel.Text = "gwinf.fslb";
            // 
            // secLabel
            // 
            this.secLabel.Location = new System.Drawing.Point(5, 61);
            this.secLabel.Name = "secLabel";
            this.secLabel.Size = new System.Drawing.Size(617, 13);
            this.secLabel.TabIndex = 2;
            this.secLabel.Text = "gwinf.seclb";
            // 
            // hostLabel
            // 
            this.hostLabel.Location = new System.Drawing.Point(5, 86);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(617, 13);
            this.hostLabel.TabIndex = 2;
            this.hostLabel.Text = "gwinf.thirdlb";
            // 
            // GatewayInfoPage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.hostLabel);
            this.Controls.Add(this.secLabel);
            this.Controls.Add(this.linesLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.phonePictureBox);
            this.Size = new System.Drawing.Size(803, 306);
            this.Text = "GatewayInfoPage";
            this.ResumeLayout(false);

		}
		private PictureBox phonePictureBox;
		private Label label1;
		private Label linesLabel;
		private Label secLabel;
		private Label hostLabel;
		#endregion

	}
}
