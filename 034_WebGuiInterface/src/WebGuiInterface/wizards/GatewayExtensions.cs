/*
 * A wizard page that maps each extension slot of a gateway template to a tenant extension or fax
 * extension. OnLoad fills a number-to-object lookup and adds one combo row per slot, preselecting
 * choices kept in the wizard data; picking a number fills that row's auth and name cells. Next
 * writes every row into the template placeholder values and moves on, and Back keeps only the
 * chosen numbers.
 */
using GenericUtilsNet;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using System;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;

namespace WebGuiInterface.wizards
{

	public class GatewayExtensions
		: BaseControl
	{
		/// <summary>
		/// nextButton_Click appends the two-digit slot number and a closing %%, so slot one's
		/// number goes under %%ext_int_num_01%%.
		/// </summary>
		private static string extNoStr = "%%ext_int_num_";
		private static string extAuthIdStr = "%%ext_auth_id_";
		private static string extAuthPass = "%%ext_auth_pw_";
		private static string extFirstName = "%%ext_first_name_";
		private static string extLastName = "%%ext_last_name_";

		private System.ComponentModel.IContainer components = null; // Required designer variable.
		private DataGridView gatewayExtDataGridView;
		private PictureBox pictureBox1;
		private Label gatewayExtLabel;
		private Button backButton;
		private Button nextButton;
		private Panel btnPanel;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private GroupBox mainGroupBox;
		/// <summary>
		/// Number to Extension or FaxExtension; filled in OnLoad and read whenever a combo value
		/// changes.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DN> _extDict = new System.Collections.Generic.Dictionary<string, DN>();
		private VoipGateWayData _gwData;
		private SOLLAVEX.Configuration.Templates.GatewayTemplate _gwTemplate;
		/// <summary>
		/// The designer's X for the button panel, so OnLoad can move the panel down without
		/// shifting it sideways.
		/// </summary>
		private int btnPanelXPos;

		public GatewayExtensions(VoipGateWayData gwData, SOLLAVEX.Configuration.Templates.GatewayTemplate gwTemplate)
		{
			_gwData = gwData;
			_gwTemplate = gwTemplate;
			InitializeComponent();
			// Read only after InitializeComponent, since btnPanel is created there.
			btnPanelXPos = btnPanel.Location.X;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];

				// This parameter's value names the one fax extension to leave out of the list.
				Parameter parameter = PhoneSystem.Root.GetParameterByName(
					ParameterDefinitions.FaxOverEmailGateway.Name);

				FaxExtension[] faxExtensions = tenant.GetFaxExtensions();
				Extension[] extensions = tenant.GetExtensions();
				// Sized for the combined count, then trimmed to the entries actually written once
				// both loops finish.
				string[] extNumberArray = new string[extensions.Length + faxExtensions.Length]; // + fax ext

				int secCount = 0;

				for (int c = 0; c < extensions.Length; c++)
				{
					_extDict.Add(extensions[c].Number, extensions[c]);
					extNumberArray[secCount++] = extensions[c].Number;
				}

				// A fax extension is listed only if the parameter exists and its number differs
				// from the parameter value, so with no parameter no fax extensions appear. A
				// number already in _extDict makes Add throw, which ends loading and shows the
				// error.
				for (int c = 0; c < faxExtensions.Length; c++)
				{
					if ((null != parameter) && (faxExtensions[c].Number != parameter.Value))
					{					
						_extDict.Add(faxExtensions[c].Number, faxExtensions[c]);
						extNumberArray[secCount++] = faxExtensions[c].Number; 
					}
				}

				// Trims unused slots: 3 extensions plus 2 fax extensions with one left out gives a
				// 5-slot array cut to 4.
				Array.Resize(ref extNumberArray, secCount);

				int rowHeight;
				int rowsHeight = gatewayExtDataGridView.ColumnHeadersHeight;
				string firstOpExt = Utilities.GetOperatorExtension();
				// Every combo offers the same list. A row starts with the number saved for its
				// slot on an earlier visit, else the tenant extension at the same index, else the
				// operator extension: with 4 slots and 2 extensions, rows 2 and 3 get the
				// operator's.
				for (int i = 0; i < _gwTemplate.NumberOfExtensions; i++)
				{
					// Rows.Add returns the new row's index, so rowHeight holds an index here, not
					// a height.
					rowHeight = gatewayExtDataGridView.Rows.Add(new Object[1]);

					((gatewayExtDataGridView.Rows[rowHeight].Cells[0] as DataGridViewComboBoxCell)).Items.AddRange(extNumberArray);

					if(_gwData.GwExtValues.ContainsKey(i))
					{
						(gatewayExtDataGridView.Rows[rowHeight].Cells[0] as DataGridViewComboBoxCell).Value =
							_gwData.GwExtValues[i];
					}
					else
					{
						(gatewayExtDataGridView.Rows[rowHeight].Cells[0] as DataGridViewComboBoxCell).Value =
							extensions.Length > i ? extensions[i].Number : firstOpExt;
					}

					rowsHeight += gatewayExtDataGridView.Rows[rowHeight].Height;
				}

				// Grid height is the header plus all row heights plus 25; the group box then
				// encloses it with two gaps, and the button panel sits directly below.
				gatewayExtDataGridView.Size = new System.Drawing.Size(gatewayExtDataGridView.Width, 
					rowsHeight + 25); // 25 is for "scrollbar" size
				gatewayExtDataGridView.Update();

				mainGroupBox.Height = gatewayExtDataGridView.Location.Y + gatewayExtDataGridView.Size.Height + (2 * Utilities.DistBtCtrls);
				btnPanel.Location = new System.Drawing.Point(btnPanelXPos, mainGroupBox.Location.Y + mainGroupBox.Height);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
					Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			_extDict = null;
			DisposeGrid(gatewayExtDataGridView);
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			this.gatewayExtDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
			this.dataGridViewComboBoxColumn6 = new Gizmox.WebGUI.Forms.DataGridViewComboBoxColumn();
			this.dataGridViewTextBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
			this.gatewayExtLabel = new Gizmox.WebGUI.Forms.Label();
			this.backButton = new Gizmox.WebGUI.Forms.Button();
			this.nextButton = new Gizmox.WebGUI.Forms.Button();
			this.btnPanel = new Gizmox.WebGUI.Forms.Panel();
			this.mainGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.gatewayExtDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// gatewayExtDataGridView
			// 
			this.gatewayExtDataGridView.AllowUserToAddRows = false;
			this.gatewayExtDataGridView.AllowUserToDeleteRows = false;
			this.gatewayExtDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.gatewayExtDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.gatewayExtDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.gatewayExtDataGridView.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			this.gatewayExtDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewComboBoxColumn6,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
			this.gatewayExtDataGridView.ItemsPerPage = 100;
			this.gatewayExtDataGridView.Location = new System.Drawing.Point(13, 23);
			this.gatewayExtDataGridView.MultiSelect = false;
			this.gatewayExtDataGridView.Name = "gatewayExtDataGridView";
			this.gatewayExtDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
			this.gatewayExtDataGridView.RowHeadersVisible = false;
			this.gatewayExtDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.CellSelect;
			this.gatewayExtDataGridView.Size = new System.Drawing.Size(812, 152);
			this.gatewayExtDataGridView.TabIndex = 0;
			this.gatewayExtDataGridView.CellValueChanged += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.gatewayExtDataGridView_CellValueChanged);
			// 
			// dataGridViewComboBoxColumn6
			// 
			this.dataGridViewComboBoxColumn6.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewComboBoxColumn6.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewComboBoxColumn6.DisplayStyle = Gizmox.WebGUI.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
			this.dataGridViewComboBoxColumn6.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dataGridViewComboBoxColumn6.HeaderText = "gatewayext.extno";
			this.dataGridViewComboBoxColumn6.Name = "dataGridViewComboBoxColumn6";
			this.dataGridViewComboBoxColumn6.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewComboBoxColumn6.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewComboBoxColumn6.Width = 130;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn1.HeaderText = "gatewayext.authid";
			this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewTextBoxColumn1.Width = 130;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn2.HeaderText = "gatewayext.authpass";
			this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn2.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn2.Width = 150;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn3.HeaderText = "gatewayext.fname";
			this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn3.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn3.Width = 200;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewTextBoxColumn4.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.dataGridViewTextBoxColumn4.HeaderText = "gatewayext.lname";
			this.dataGridViewTextBoxColumn4.MaxInputLength = -1;
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn4.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn4.Width = 190;
			// 
			// pictureBox1
			// 
			iconResourceHandle1.File = "VOIP_Gateway-16x16.png";
			this.pictureBox1.Image = ((System.Drawing.Image)(iconResourceHandle1));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 1;
			// 
			// gatewayExtLabel
			// 
			this.gatewayExtLabel.Location = new System.Drawing.Point(28, 5);
			this.gatewayExtLabel.Name = "gatewayExtLabel";
			this.gatewayExtLabel.Size = new System.Drawing.Size(554, 16);
			this.gatewayExtLabel.TabIndex = 2;
			this.gatewayExtLabel.Text = "gatewayext.title";
			// 
			// backButton
			// 
			this.backButton.Location = new System.Drawing.Point(3, 3);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(75, 23);
			this.backButton.TabIndex = 4;
			this.backButton.Text = "wizard..backbtn";
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.Location = new System.Drawing.Point(84, 3);
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = new System.Drawing.Size(75, 23);
			this.nextButton.TabIndex = 5;
			this.nextButton.Text = "wizard.nextbtn";
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// btnPanel
			// 
			this.btnPanel.Controls.Add(this.backButton);
			this.btnPanel.Controls.Add(this.nextButton);
			this.btnPanel.Location = new System.Drawing.Point(683, 236);
			this.btnPanel.Name = "btnPanel";
			this.btnPanel.Size = new System.Drawing.Size(163, 28);
			this.btnPanel.TabIndex = 6;
			// 
			// mainGroupBox
			// 
			this.mainGroupBox.Controls.Add(this.gatewayExtDataGridView);
			this.mainGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.mainGroupBox.Location = new System.Drawing.Point(5, 36);
			this.mainGroupBox.Name = "mainGroupBox";
			this.mainGroupBox.Size = new System.Drawing.Size(841, 194);
			this.mainGroupBox.TabIndex = 7;
			this.mainGroupBox.Text = "gatewayext.grptitle";
			// 
			// GatewayExtensions
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.mainGroupBox);
			this.Controls.Add(this.btnPanel);
			this.Controls.Add(this.gatewayExtLabel);
			this.Controls.Add(this.pictureBox1);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(862, 285);
			this.Text = "GatewayExtensions";
			((System.ComponentModel.ISupportInitialize)(this.gatewayExtDataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handle cell value change to reflect values changes on rows with &lt;selected&gt; option
		/// </summary>
		private void gatewayExtDataGridView_CellValueChanged(object sender, Gizmox.WebGUI.Forms.DataGridViewCellEventArgs e)
		{
			// Acts only on the number column of data rows; the four other cells are read-only and
			// are filled from the object looked up in _extDict.
			if (e.ColumnIndex == 0 && e.RowIndex >= 0)
			{
				DataGridViewRow gridRow = this.gatewayExtDataGridView.Rows[e.RowIndex];
				DN selectedExt = _extDict[gridRow.Cells[0].Value.ToString()];

				if (null == selectedExt)
				{
					return;
				}

				if (selectedExt is Extension)
				{
					Extension selecteddExt = (selectedExt as Extension);

					gridRow.Cells[1].Value = selecteddExt.AuthID;
					gridRow.Cells[2].Value = selecteddExt.AuthPassword;
					gridRow.Cells[3].Value = selecteddExt.FirstName;
					gridRow.Cells[4].Value = selecteddExt.LastName;
				}
				else //Fax Extension
				{
					FaxExtension selecteddExt = (selectedExt as FaxExtension);

					gridRow.Cells[1].Value = selecteddExt.AuthID;
					gridRow.Cells[2].Value = selecteddExt.AuthPassword;
					gridRow.Cells[3].Value = string.Empty;
					gridRow.Cells[4].Value = string.Empty;
				}
			}
		}

		private Extension GetSelectedExt(DataGridViewComboBoxCell gridCombo, string value)
		{
			foreach (object comboItem in gridCombo.Items)
			{
				if (comboItem.ToString().Equals(value))
				{
					return ((GenericComboItem)comboItem).value as Extension;
				}
			}

			return null;
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			// Each of the five cells is read with ToString, so all must hold values. Row i writes
			// keys ending in i+1 padded to two digits, so row 9 gives _10%%. The number is also
			// saved by slot for a later return.
			for (int i = 0; i < gatewayExtDataGridView.Rows.Count; i++)
			{
				_gwData.GwTemplValues[extNoStr + (i + 1).ToString().PadLeft(2, '0') + "%%"] = gatewayExtDataGridView.Rows[i].Cells[0].Value.ToString();
				_gwData.GwTemplValues[extAuthIdStr + (i + 1).ToString().PadLeft(2, '0') + "%%"] = gatewayExtDataGridView.Rows[i].Cells[1].Value.ToString();
				_gwData.GwTemplValues[extAuthPass + (i + 1).ToString().PadLeft(2, '0') + "%%"] = gatewayExtDataGridView.Rows[i].Cells[2].Value.ToString();
				_gwData.GwTemplValues[extFirstName + (i + 1).ToString().PadLeft(2, '0') + "%%"] = gatewayExtDataGridView.Rows[i].Cells[3].Value.ToString();
				_gwData.GwTemplValues[extLastName + (i + 1).ToString().PadLeft(2, '0') + "%%"] = gatewayExtDataGridView.Rows[i].Cells[4].Value.ToString();
				_gwData.GwExtValues[i] = gatewayExtDataGridView.Rows[i].Cells[0].Value.ToString();
			}

			BaseControl panelCtrl;
			// Templates with lines go on to line creation; otherwise the gateway is built here
			// from the wizard properties, with port and line count converted by
			// Utilities.StringToInt.
			if (_gwTemplate.Lines > 0)
			{
				panelCtrl = new CreateLines(_gwData, _gwTemplate);
			}
			else
			{
				SOLLAVEX.Configuration.Gateway gateway = PhoneSystem.Root.CreateGateway();

				gateway.Name = _gwData.Name;
				gateway.Host = _gwData.GwProperties.Host;
				gateway.Port = Utilities.StringToInt(_gwData.GwProperties.Port);
				gateway.Lines = Utilities.StringToInt(_gwData.GwProperties.NoOfPorts);
				gateway.Type = _gwData.GwProperties.Type;
				gateway.TemplateFilename = _gwTemplate.TemplateFilename;

				panelCtrl = new GatewayInfoPage(gateway, _gwData.GwTemplValues);
			}

			Utilities.ControlToPanel(Parent as Panel, panelCtrl);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			// Going back keeps only the chosen numbers, which OnLoad preselects on return;
			// placeholder values are written only by Next.
			for (int i = 0; i < gatewayExtDataGridView.Rows.Count; i++)
			{
				_gwData.GwExtValues[i] = gatewayExtDataGridView.Rows[i].Cells[0].Value.ToString();
			}

			EditVoipGateway editVoipGWCtrl = new EditVoipGateway(_gwData, _gwTemplate);
			Utilities.ControlToPanel(Parent as Panel, editVoipGWCtrl);
		}
	}
}
