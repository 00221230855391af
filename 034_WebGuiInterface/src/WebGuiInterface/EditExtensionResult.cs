/*
 * Shows a summary panel for an extension that has just been created. The constructor stores the
 * extension and two phone XML documents. OnLoad adds an ExtensionCreatedRss control built from
 * those documents, then appends to the preset label texts the extension's number, owner name, SIP
 * ID, auth ID and password, plus a proxy address made from the local host's IPv4 address and the
 * SIP port parameter. Any exception in OnLoad is shown in a message box.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;


namespace WebGuiInterface
{
	public class EditExtensionResult : BaseControl
	{
		#region Controls

		private System.ComponentModel.IContainer components = null;


		private Label label1;
		private Label extNumberLabel;
		private Label label2;

		private Label proxyServerLabel;
		private Label userIDLabel;
		private Label authIDLabel;
		private Label passLabel;
		private Label hlpConfigLabel;

		#endregion

		private SOLLAVEX.Configuration.Extension _ext;
		private XmlDocument _prefPhones, _suppPhones;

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
			this.label1 = new Label();
			this.extNumberLabel = new Label();
			this.label2 = new Label();

			this.proxyServerLabel = new Label();
			this.userIDLabel = new Label();
			this.authIDLabel = new Label();
			this.passLabel = new Label();
			this.hlpConfigLabel = new Label();
			this.SuspendLayout();

			this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(15, 11);
			this.label1.Name = "label1";
			this.label1.Size = new Size(227, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "extinfo.title";
			
			this.extNumberLabel.Location = new Point(15, 39);
			this.extNumberLabel.Name = "extNumberLabel";
			this.extNumberLabel.Size = new Size(512, 18);
			this.extNumberLabel.TabIndex = 1;
			this.extNumberLabel.Text = "extinfo.extnumber";

			this.label2.Location = new Point(15, 65);
			this.label2.Name = "label2";
			this.label2.Size = new Size(512, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "extinfo.infotext";


			this.proxyServerLabel.Location = new Point(15, 93);
			this.proxyServerLabel.Name = "proxyServerLabel";
			this.proxyServerLabel.Size = new Size(512, 18);
			this.proxyServerLabel.TabIndex = 1;
			this.proxyServerLabel.Text = "extinfo.proxyserver";

			this.userIDLabel.Location = new Point(15, 111);
			this.userIDLabel.Name = "userIDLabel";
			this.userIDLabel.Size = new Size(512, 18);
			this.userIDLabel.TabIndex = 1;
			this.userIDLabel.Text = "extinfo.userid";

			this.authIDLabel.Location = new Point(15, 129);
			this.authIDLabel.Name = "authIDLabel";
			this.authIDLabel.Size = new Size(512, 18);
			this.authIDLabel.TabIndex = 1;
			this.authIDLabel.Text = "extinfo.authid";

			this.passLabel.Anchor = (((AnchorStyles.Top |
				AnchorStyles.Left) |
				AnchorStyles.Right));
			this.passLabel.Location = new Point(15, 147);
			this.passLabel.Name = "passLabel";
			this.passLabel.Size = new Size(512, 18);
			this.passLabel.TabIndex = 1;
			this.passLabel.Text = "extinfo.authpass";


			this.hlpConfigLabel.Anchor = (((AnchorStyles.Top |
				AnchorStyles.Left) |
				AnchorStyles.Right));
			this.hlpConfigLabel.AutoSize = true;
			this.hlpConfigLabel.Location = new Point(15, 176);
			this.hlpConfigLabel.Name = "hlpConfigLabel";
			this.hlpConfigLabel.Size = new Size(551, 23);
			this.hlpConfigLabel.TabIndex = 2;
			this.hlpConfigLabel.Text = "extinfo.hlpinfo";

			this.AutoScroll = true;
			this.Controls.Add( this.hlpConfigLabel);
			this.Controls.Add( this.passLabel);
			this.Controls.Add( this.authIDLabel);
			this.Controls.Add( this.userIDLabel);
			this.Controls.Add( this.proxyServerLabel);
			this.Controls.Add( this.label2);
			this.Controls.Add( this.extNumberLabel);
			this.Controls.Add( this.label1);
			this.Size = new Size(583, 269);
			this.Text = "EditExtensionResult";
			this.ResumeLayout(false);

		}
		#endregion

		public EditExtensionResult( Extension ext, XmlDocument prefPhones, XmlDocument supPhones )
		{
			InitializeComponent();
			_ext = ext;
			_prefPhones = prefPhones;
			_suppPhones = supPhones;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			try
			{
				ExtensionCreatedRss dlg = new ExtensionCreatedRss(_prefPhones, _suppPhones);
				// Places the added control just below hlpConfigLabel, separated by
				// Utilities.DistBtCtrls.
				dlg.Location = new Point(hlpConfigLabel.Location.X, hlpConfigLabel.Location.Y+hlpConfigLabel.Height+Utilities.DistBtCtrls);
				this.Controls.Add( dlg );

				// Walks five levels up the parent chain. A missing parent throws and is caught
				// below. A non-MainForm ancestor leaves parentForm null, so the SelectedNode
				// assignment throws instead.
				MainForm parentForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
				// Get port number
				string portStr = string.Empty;
				SOLLAVEX.Configuration.Parameter paramToFind = PhoneSystem.Root.GetParameterByName( ParameterDefinitions.SipPort.Name );
				// Without the SIP port parameter, portStr stays empty and the proxy text ends in a
				// bare colon.
				if (paramToFind != null)
					portStr = paramToFind.Value;
				
				// Get local IP address
				IPHostEntry serverIPs = Dns.GetHostEntry(string.Empty);
				
				string pbxIPAddresss = string.Empty;
				// Takes the first IPv4 address in the list; if there is none, the address part
				// stays empty.
				foreach (IPAddress serverIP in serverIPs.AddressList)
				{
					if (serverIP.AddressFamily == AddressFamily.InterNetwork)
					{
						pbxIPAddresss = serverIP.ToString();
						break;
					}
				}

				// Appends with += so the text set in InitializeComponent stays as the prefix.
				extNumberLabel.Text += " " + _ext.Number + 
					Language.GetTranslation( " was created for" ) + " " +
						_ext.FirstName + " " + _ext.LastName;
				proxyServerLabel.Text += " " + pbxIPAddresss + ":" + portStr ;
				userIDLabel.Text += ": " + _ext.SIPID;
				authIDLabel.Text += ": " + _ext.AuthID ;
				passLabel.Text += ": " + _ext.AuthPassword ;
				
				parentForm.mainTreeView.SelectedNode = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show( Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	}
}
