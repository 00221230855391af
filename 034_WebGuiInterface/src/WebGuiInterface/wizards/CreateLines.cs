/*
 * Shows a wizard step that proposes one external line per gateway port in an editable grid. When
 * Next is pressed, it checks the rows, builds and saves a gateway from the template and the wizard
 * data, and creates a routed external line for each unticked row. OnLoad fills both the grid and
 * the _dnDict map of routable numbers. The Next handler depends on that map to resolve the day and
 * night combo choices, so loading must come first. GetNextSuggestedNumber skips numbers already
 * owned by tenant DNs, and DNExists and AuthExists test grid values against tenant data. Back and
 * Next both replace this control in the parent panel with another wizard step.
 */
using System;
using System.Collections.Generic;

using Gizmox.WebGUI;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;

using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

namespace WebGuiInterface.wizards
{
    /// <summary>
    /// Wizard step control that holds the gateway data and template handed over by the previous
    /// step. Ticking a row's checkbox excludes that line from creation.
    /// </summary>
    public class CreateLines : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Designer container; it is disposed only when Dispose runs with disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox phonePictureBox;
        private Label mainLabel;
        private Button backButton;
        private Button nextButton;
        /// <summary>
        /// Grid columns in display order are: exclude checkbox, virtual number, auth ID, password,
        /// channel count, external (E.164) number, and the day and night destinations. Code reads
        /// cells 0 to 5 by index, so reordering the columns changes what OnLoad writes and what
        /// nextButton_Click validates.
        /// </summary>
        private DataGridView createLineDataGridView;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// The two combo columns are addressed by name in code. Their item lists are the keys of
        /// _dnDict, so every choice can be mapped back to a DN object.
        /// </summary>
        private DataGridViewComboBoxColumn extDurDay;
        private DataGridViewComboBoxColumn extDurNight;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private Label label1;
        private Panel panel1;
        /// <summary>
        /// Data gathered by earlier steps: name, host, port, port count, channel count, gateway
        /// type and the template variable choices.
        /// </summary>
        private VoipGateWayData _gwData;
        /// <summary>
        /// Template whose fields are copied onto the new gateway whenever their field status is not
        /// NotDefined. Its NumberOfExtensions value also decides which control Back returns to.
        /// </summary>
        private GatewayTemplate _gwTemplate;
        /// <summary>
        /// Maps each routable tenant number to its DN object. OnLoad fills it, and nextButton_Click
        /// reads it to turn the combo selections back into rule destinations.
        /// </summary>
        private Dictionary<string, DN> _dnDict; 

        /// <summary>
        /// Release allocated resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; False to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Drops the map's references to tenant DNs. The grid is then passed to DisposeGrid
            // before the base class disposes the rest.
            this._dnDict = null; 
            DisposeGrid(this.createLineDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.mainLabel = new Gizmox.WebGUI.Forms.Label();
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.createLineDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.extDurDay = new Gizmox.WebGUI.Forms.DataGridViewComboBoxColumn();
            this.extDurNight = new Gizmox.WebGUI.Forms.DataGridViewComboBoxColumn();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.createLineDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            iconResourceHandle1.File = "VOIP_Gateway-16x16.png";
            this.phonePictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle1));
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // mainLabel
            // 
            this.mainLabel.Location = new System.Drawing.Point(5, 31);
            this.mainLabel.Name = "mainLabel";
            this.mainLabel.Size = new System.Drawing.Size(877, 60);
            this.mainLabel.TabIndex = 1;
            this.mainLabel.Text = "crline.hlplb";
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(5, 4);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 2;
            this.backButton.Text = "wizard..backbtn";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(86, 4);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 3;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // createLineDataGridView
            // 
            this.createLineDataGridView.AllowUserToAddRows = false;
            this.createLineDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.createLineDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.createLineDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.createLineDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.createLineDataGridView.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.createLineDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.extDurDay,
            this.extDurNight});
            this.createLineDataGridView.ItemsPerPage = 31;
            this.createLineDataGridView.Location = new System.Drawing.Point(5, 97);
            this.createLineDataGridView.MultiSelect = false;
            this.createLineDataGridView.Name = "createLineDataGridView";
            this.createLineDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.createLineDataGridView.RowHeadersVisible = false;
            this.createLineDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.CellSelect;
            this.createLineDataGridView.Size = new System.Drawing.Size(878, 229);
            this.createLineDataGridView.TabIndex = 1;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewCheckBoxColumn1.FillWeight = 50F;
            this.dataGridViewCheckBoxColumn1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dataGridViewCheckBoxColumn1.HeaderText = "crline.grid.col1";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewCheckBoxColumn1.Width = 100;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn1.HeaderText = "crline.grid.col2";
            this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn1.Width = 100;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn2.HeaderText = "editvoipgtewy.gen.grp2.authenID";
            this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.Width = 100;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn5.HeaderText = "editvoipgtewy.gen.grp2.authenpass";
            this.dataGridViewTextBoxColumn5.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn5.Width = 135;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn3.HeaderText = "crline.grid.col5";
            this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn4.HeaderText = "editvoipgtewy.gen.grp2.portnum";
            this.dataGridViewTextBoxColumn4.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn4.Width = 130;
            // 
            // extDurDay
            // 
            this.extDurDay.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.extDurDay.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.extDurDay.DisplayStyle = Gizmox.WebGUI.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.extDurDay.FillWeight = 50F;
            this.extDurDay.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.extDurDay.HeaderText = "crline.grid.col7";
            this.extDurDay.Name = "extDurDay";
            this.extDurDay.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.extDurDay.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.extDurDay.Width = 120;
            // 
            // extDurNight
            // 
            this.extDurNight.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.extDurNight.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.extDurNight.DisplayStyle = Gizmox.WebGUI.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.extDurNight.FillWeight = 50F;
            this.extDurNight.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.extDurNight.HeaderText = "crline.grid.col8";
            this.extDurNight.Name = "extDurNight";
            this.extDurNight.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.extDurNight.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.extDurNight.Width = 120;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(25, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(860, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "crline.title";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.backButton);
            this.panel1.Controls.Add(this.nextButton);
            this.panel1.Location = new System.Drawing.Point(721, 332);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(164, 31);
            this.panel1.TabIndex = 4;
            // 
            // CreateLines
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.createLineDataGridView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mainLabel);
            this.Controls.Add(this.phonePictureBox);
            this.Size = new System.Drawing.Size(904, 371);
            this.Text = "CreateLines";
            ((System.ComponentModel.ISupportInitialize)(this.createLineDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        /// <summary>
        /// Keeps the wizard data and template and starts an empty number map. The grid stays empty
        /// until OnLoad populates it.
        /// </summary>
        public CreateLines(VoipGateWayData gwData, GatewayTemplate gwTemplate)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            _gwData = gwData;
            _gwTemplate = gwTemplate;
            _dnDict = new Dictionary<string, DN>();

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A failure anywhere while populating is reported in a message box, and the grid keeps
            // whatever rows were added up to that point. Examples are a duplicate number while
            // filling _dnDict, or an empty grid when the first row is accessed.
            try
            {

                PhoneSystem phoneSystem = PhoneSystem.Root;
                phoneSystem.CreateGateway();

                // The code treats int.MaxValue from StringToInt as "not a number". That case
                // becomes zero lines, so no rows are added.
                int gatewayLinesNo = Utilities.StringToInt(this._gwData.GwProperties.NoOfPorts);
                if (gatewayLinesNo == int.MaxValue)
                {
                    gatewayLinesNo = 0;
                }

                int channelNo = 0;
                // Simultaneous-call count placed on every row. The three PRI types and BRI use
                // fixed counts, and any other type uses the wizard's channel input. For example,
                // PRI_E1_PRA gives 30 on each row, and an empty channel input on a plain gateway
                // gives 1.
                switch (this._gwData.GwProperties.Type)
                {
                    case GatewayType.BRI:
                        channelNo = 1;
                        break;
                    case GatewayType.PRI_T1_US:
                        channelNo = 2;
                        break;
                    case GatewayType.PRI_E1_PRA:
                        channelNo = 30;
                        break;
                    case GatewayType.PRI_T1_NFAS:
                        channelNo = 23;
                        break;
                    default: //if simple sip gateway
                        channelNo = Utilities.StringToInt(this._gwData.GwProperties.NoOfChannels);
                        if (channelNo == int.MaxValue) //if no input, do not set value to 0 (disabled), keep default
                        {
                            channelNo = 1;
                        }
                        break;
                }

                // Utilities.CurrentTenant is used as an index into the tenant array; an index past
                // its end throws into the catch.
                Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];

                // Dictionary.Add throws ArgumentException for a key already present. Two DNs
                // sharing a number across these collections therefore stop the load and end in the
                // catch.
                Extension[] exts = tenant.GetExtensions();
                foreach (Extension ext in exts)
                {
                    this._dnDict.Add(ext.Number, ext);
                }
                RingGroup[] rgs = tenant.GetRingGroups();
                foreach (RingGroup rg in rgs)
                {
                    this._dnDict.Add(rg.Number, rg);
                }
                Queue[] qs = tenant.GetQueues();
                foreach (Queue q in qs)
                {
                    this._dnDict.Add(q.Number, q);
                }
                IVR[] ivrs = tenant.GetIVRs();
                foreach (IVR ivr in ivrs)
                {
                    this._dnDict.Add(ivr.Number, ivr);
                }
                SpecialMenu[] sms = tenant.GetSpecialMenus();
                foreach (SpecialMenu sm in sms)
                {
                    this._dnDict.Add(sm.Number, sm);
                }
                ConferencePlaceExtension[] cpes = tenant.GetConferencePlaceExtensions();
                // Only the first conference place extension flagged as a gateway is added, because
                // the break leaves the loop right after it.
                foreach (ConferencePlaceExtension cpe in cpes)
                {
                    if (cpe.IsGateway == true)
                    {
                        this._dnDict.Add(cpe.Number, cpe);
                        break;
                    }
                }
                // Snapshot of the map keys, used as the item list of both combo columns on every
                // row.
                string[] keys = new string[this._dnDict.Count];
                this._dnDict.Keys.CopyTo(keys, 0);


                // All tenant DNs. GetNextSuggestedNumber scans them so that no suggestion repeats
                // a number already in use.
                DN[] dnArr100 = tenant.GetDN();

                // Set gateway data grid view column header height
                int columnHeaderHeight = createLineDataGridView.ColumnHeadersHeight;

                // Setting suggested extension, auth, password value, E.164 no. and port no.
                int dataGridViewRowCollectionIndex;
                System.Windows.Forms.DataGridViewRow dgvR;

                // Get the operator extension (the extension of the user created)
                string operatorExt = Utilities.GetOperatorExtension();

                // Get the outbound external lines length. The length is used when adding 
                // gateway ports outbound external numbers. 
                Parameter param = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.ExtNoLength.Name);
                // When the parameter is missing, the length defaults to 3; any value other than 5
                // takes the else branch below.
                int extLen = (param != null) ? Utilities.StringToInt(param.Value) : 3;
                
                // Lowest suggested virtual number, and also the fallback whenever the computed
                // start is out of range.
                int NextSuggN = 10000; 
                // Get the next available number for OG ports virtual extensions 
                ExternalLine[] extLines = tenant.GetExternalLines();
                if (extLen == 5)
                {
                    Array.Sort(exts, new DNComparer());
                    Array.Sort(extLines, new DNComparer());
                    int lastExtNum = (exts.Length > 0) ? Utilities.StringToInt(exts[exts.Length - 1].Number) : 100;
                    int lastExtLineNum = (extLines.Length > 0) ? Utilities.StringToInt(extLines[extLines.Length - 1].Number) : NextSuggN - 1;
                    NextSuggN = (lastExtNum > lastExtLineNum) ? (lastExtNum + 1) : (lastExtLineNum + 1);
                }
                else
                {
                    // Otherwise only external lines count: the result is one past the last
                    // external line after sorting, or 10000 when the tenant has none.
                    Array.Sort(extLines, new DNComparer());
                    NextSuggN = (extLines.Length > 0) ? (Utilities.StringToInt(extLines[extLines.Length - 1].Number) + 1) : NextSuggN;
                }
                // Any start outside 10000..99000 resets to 10000. This includes a non-numeric last
                // number, which StringToInt turns into int.MaxValue, giving int.MinValue after the
                // +1. Example: a last line of 99500 would give 99501, which is reset.
                if (NextSuggN < 10000 || NextSuggN > 99000 || 
                    NextSuggN == int.MaxValue || NextSuggN == int.MinValue)
                {
                    NextSuggN = 10000;
                }
                // Need to replace th virtual extension number if the voip PBX template has a predefined set of numbers
                bool isStreamUsed = (this._gwTemplate.DeviceConfigDataStream.Length > 0 && 
                                    this._gwTemplate.DeviceConfigDataStream[0] != null);

                // Populate gateway lines data grid view
                for (int i = 0; i < gatewayLinesNo; i++)
                {
                    // Moves the candidate past every number a tenant DN already owns. The
                    // resulting value then fills the virtual number, auth ID and external number
                    // of the new row.
                    this.GetNextSuggestedNumber(ref NextSuggN, dnArr100);
                    // Row values in column order: unticked checkbox, virtual number, auth ID,
                    // random password of length Utilities.GenPassLen, channel count, external
                    // number.
                    dataGridViewRowCollectionIndex = createLineDataGridView.Rows.Add(
                        false, NextSuggN, NextSuggN, Utilities.GenerateRandomPassword(Utilities.GenPassLen), channelNo.ToString(), NextSuggN);
                    dgvR = createLineDataGridView.Rows[dataGridViewRowCollectionIndex];
                    // When the template carries a device config stream, each row's checkbox is
                    // made read-only and greyed, so no line can be excluded.
                    if (isStreamUsed)
                    {
                        dgvR.Cells[0].ReadOnly = isStreamUsed; // Checkbox read only 
                        dgvR.Cells[0].Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                    // Cell 3 is the generated password, shown in red.
                    dgvR.Cells[3].Style.ForeColor = System.Drawing.Color.Red; // This is password column                

                    ((System.Windows.Forms.DataGridViewComboBoxCell)dgvR.Cells["extDurDay"]).Items.AddRange(keys);
                    ((System.Windows.Forms.DataGridViewComboBoxCell)dgvR.Cells["extDurNight"]).Items.AddRange(keys);
                    // Both destinations default to the operator extension. If that number is not a
                    // key of _dnDict, the lookup in nextButton_Click throws later.
                    dgvR.Cells["extDurDay"].Value = operatorExt;
                    dgvR.Cells["extDurNight"].Value = operatorExt;
                    // An empty operator extension falls back to the first map key. Items[0] needs
                    // at least one key; with an empty map it throws into the catch.
                    if (operatorExt == String.Empty)
                    {
                        dgvR.Cells["extDurDay"].Value = ((System.Windows.Forms.DataGridViewComboBoxCell)dgvR.Cells["extDurDay"]).Items[0];
                        dgvR.Cells["extDurNight"].Value = ((System.Windows.Forms.DataGridViewComboBoxCell)dgvR.Cells["extDurNight"]).Items[0];
                    }
                    // The next row starts one above the number just used, and
                    // GetNextSuggestedNumber then skips any further taken numbers.
                    NextSuggN++;
                    // Running height of the header plus every row, used below so the grid is sized
                    // to show all rows.
                    columnHeaderHeight += dgvR.Height;
                }


                int dataGridWidth = 0, mesurementRet = 0;

                foreach (System.Windows.Forms.DataGridViewColumn dc in createLineDataGridView.Columns)
                {
                    // Each column narrower than its header text plus 20 pixels is widened to that
                    // size, and all widths are summed to give the grid width.
                    mesurementRet = CommonUtils.GetStringMeasurements(dc.HeaderText, createLineDataGridView.Font).Width + 20;

                    if (mesurementRet > dc.Width)
                        dc.Width = mesurementRet;

                    dataGridWidth += dc.Width;
                }

                // Set user gateway line table & panel size 
                createLineDataGridView.Size = new System.Drawing.Size(dataGridWidth + 3, columnHeaderHeight + 7);
                // The help label takes the grid's width. The button panel is right-aligned under
                // the grid, separated by Utilities.DistBtCtrls.
                mainLabel.Size = new System.Drawing.Size(createLineDataGridView.Width, this.mainLabel.Height);
                this.panel1.Location = new System.Drawing.Point(
                    createLineDataGridView.Location.X + createLineDataGridView.Width - this.panel1.Width, 
                    createLineDataGridView.Location.Y + createLineDataGridView.Size.Height + Utilities.DistBtCtrls);

                // Locks the first row's checkbox so at least that line is always created. With
                // zero rows this indexer throws into the catch.
                createLineDataGridView.Rows[0].Cells[0].ReadOnly = true;
                createLineDataGridView.Rows[0].Cells[0].Style.BackColor = System.Drawing.SystemColors.Control;

            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Raises suggNo until no DN in dnArr has that number, comparing the numbers as strings.
        /// Example: with 10000 and 10001 taken, 10000 becomes 10002. Each taken number in a run
        /// costs one recursion level and a full scan of dnArr.
        /// </summary>
        private void GetNextSuggestedNumber(ref int suggNo, DN[] dnArr) 
        {
            bool notEx = true;
            foreach (DN dn in dnArr) 
            {
                if (dn.Number == suggNo.ToString()) 
                {
                    notEx = false;
                    break;
                }
            }

            if (notEx == false) {
                suggNo++;
                GetNextSuggestedNumber(ref suggNo, dnArr);
            }
        }

        /// <summary>
        /// Validates rows in order and stops at the first error, painting that cell red and showing
        /// a message. It then creates and saves the gateway, creates an external line with day and
        /// night routing rules for every unticked row, and opens the outbound rule step for the
        /// last line created.
        /// </summary>
        private void nextButton_Click(object sender, System.EventArgs e)
        {
            // Declared outside the try so the catch can delete a gateway that was already created
            // when a later step fails.
            Gateway gwObj = null;
            try
            {

                // Current Tenant object
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                // With no tenants, the handler returns silently without creating anything.
                if (tenants.Length == 0) { return; }
                Tenant currentTenant = tenants[Utilities.CurrentTenant];
                // Get all external lines in the tenant
                ExternalLine[] externalLines = currentTenant.GetExternalLines();
                // authKeys and numberKeys are seeded with the auth IDs and external numbers of
                // existing lines, then extended row by row. A single lookup therefore catches
                // clashes with existing lines and within this batch. extKeys does the same for
                // virtual numbers, but within the batch only.
                Dictionary<string, int> authKeys = new Dictionary<string, int>();
                Dictionary<string, int> numberKeys = new Dictionary<string, int>();
                Dictionary<string, int> extKeys = new Dictionary<string, int>();
                // Populate the hash matrix with the existing auth IDs amd phone numbers
                foreach (ExternalLine extLine in externalLines)
                {
                    authKeys[extLine.AuthID] = 1;
                    numberKeys[extLine.ExternalNumber] = 1;
                }

                int tempExtNo;
                bool errorsExist = false;

                bool anyLineChecked = false;
                DN[] dnArr = currentTenant.GetDN();
                ExternalLine[] extLineArr = currentTenant.GetExternalLines();
                System.Windows.Forms.DataGridViewRow dgvR;
                // Alert the user if the data is not filled in correctly
                for (int i = 0; i < createLineDataGridView.Rows.Count; i++)
                {
                    dgvR = createLineDataGridView.Rows[i]; 

                    // Check for null values
                    for (int j = 0; j < createLineDataGridView.Columns.Count; j++)
                    {
                        // Null cells become empty strings so the ToString calls that follow cannot
                        // be made on null.
                        if (createLineDataGridView.Rows[i].Cells[j].Value == null)
                        {
                            createLineDataGridView.Rows[i].Cells[j].Value = string.Empty;
                        }
                    }

                    // Clear font color for all rows
                    if (createLineDataGridView.Rows[i].Cells[1].Style.ForeColor == System.Drawing.Color.Red)
                    {
                        // Clears red left by an earlier failed attempt on the virtual number, auth
                        // ID, channel and external number cells. The password cell (3) is not
                        // reset.
                        createLineDataGridView.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
                    }
                    if (createLineDataGridView.Rows[i].Cells[2].Style.ForeColor == System.Drawing.Color.Red)
                    {
                        createLineDataGridView.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.Black;
                    }
                    if (createLineDataGridView.Rows[i].Cells[4].Style.ForeColor == System.Drawing.Color.Red) 
                    {
                        createLineDataGridView.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.Black;
                    }
                    if (createLineDataGridView.Rows[i].Cells[5].Style.ForeColor == System.Drawing.Color.Red)
                    {
                        createLineDataGridView.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.Black;
                    }
                    // Despite its name, anyLineChecked becomes true once any row's checkbox is not
                    // ticked, meaning at least one line will be created.
                    if (dgvR.Cells[0].Value.ToString().ToLower().Equals("true") == false && anyLineChecked == false)
                    {
                        anyLineChecked = true;
                    }
                    // The virtual number must parse and lie within 10000..99999. Non-numeric text
                    // gives int.MaxValue and fails the same test.
                    tempExtNo = Utilities.StringToInt(createLineDataGridView.Rows[i].Cells[1].Value.ToString());
                    if (tempExtNo == int.MaxValue || 
                        tempExtNo < 10000 || 99999 < tempExtNo)
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[1].Selected = false;
                        MessageBox.Show(Base_Controls.Language.GetTranslation("crline.virtexterr"),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        errorsExist = true;
                        // break ends validation at the first bad row, so later rows are not
                        // checked in this pass.
                        break;
                    }

                    // Check the 2nd column (virtual ext no)
                    if (this.DNExists(dgvR.Cells[1].Value.ToString().Trim(), dnArr) ||
                        extKeys.ContainsKey(dgvR.Cells[1].Value.ToString().Trim()))
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[1].Selected = false;
                        MessageBox.Show(Base_Controls.Language.GetTranslation("crline.virtextexists").Replace("%%row%%", (dgvR.Index + 1).ToString()),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        errorsExist = true;
                        break;
                    }

                    // Recorded only after the row passes, so a later row repeating this virtual
                    // number fails the check above.
                    extKeys[dgvR.Cells[1].Value.ToString().Trim()] = 1;

                    // Check the 3rd column (authID) for uniqueness and exsistance
                    if (authKeys.ContainsKey(createLineDataGridView.Rows[i].Cells[2].Value.ToString().Trim()))
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[2].Selected = false;
                        MessageBox.Show(Base_Controls.Language.GetTranslation("accdetails.duplicateauthid"),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        errorsExist = true;
                        break;
                    }
                    // Compares the trimmed auth ID, using exact string equality, against every
                    // external line of the tenant.
                    if (this.AuthExists(dgvR.Cells[2].Value.ToString().Trim(), extLineArr))
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[2].Selected = false;
                        MessageBox.Show(Base_Controls.Language.GetTranslation("crline.authexists").Replace("%%row%%", (dgvR.Index + 1).ToString()),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        errorsExist = true;
                        break;
                    }

                    //Prevent duplicates within the batch
                    authKeys[createLineDataGridView.Rows[i].Cells[2].Value.ToString().Trim()] = 1;

                    // Check the 5th column (channel no.)
                    tempExtNo = Utilities.StringToInt(createLineDataGridView.Rows[i].Cells[4].Value.ToString());
                    // The channel count must parse and stay within
                    // ExternalLine.MinSimultaneousCalls..ExternalLine.MaxSimultaneousCalls.
                    if (tempExtNo == int.MaxValue || tempExtNo < ExternalLine.MinSimultaneousCalls || tempExtNo > ExternalLine.MaxSimultaneousCalls)
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[4].Selected = false;
                        MessageBox.Show(Base_Controls.Language.GetTranslation("crline.channelerr"),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        errorsExist = true;
                        break;
                    }

                    // Check the 6th column (E.164 No.)
                    if (Utilities.NumericRegExp.IsMatch(createLineDataGridView.Rows[i].Cells[5].Value.ToString()) == false || 
                        numberKeys.ContainsKey(createLineDataGridView.Rows[i].Cells[5].Value.ToString().Trim()))
                    {
                        // Exception handling
                        // Paint the row red
                        createLineDataGridView.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.Red;
                        createLineDataGridView.Rows[i].Cells[5].Selected = false;
                        // Which message appears depends on the duplicate test, so a value that is
                        // both non-numeric and duplicated gets the duplicate message.
                        if (numberKeys.ContainsKey(createLineDataGridView.Rows[i].Cells[5].Value.ToString().Trim()))
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("accdetails.duplicateextno"),
                                       Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("crline.porterr"),
                                       Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        errorsExist = true;
                        break;
                    }
                    // Prevent duplicates within the batch
                    numberKeys[createLineDataGridView.Rows[i].Cells[5].Value.ToString().Trim()] = 1;
                }

                // Quit if there were errors
                if (errorsExist == true)
                {
                    // Nothing has been created yet, so returning here leaves the tenant unchanged.
                    return;
                }

                // Check at least one external line has been checked
                if (anyLineChecked == false)
                {
                    // Reached only when every row is ticked; a read-only first-row checkbox
                    // normally prevents this.
                    MessageBox.Show(Base_Controls.Language.GetTranslation("You need to have at least one external line. Please uncheck at least one line."),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                PhoneSystem phoneSystem = PhoneSystem.Root;
                
                // Proceed to gateway created, sequrity issue.
                gwObj = phoneSystem.CreateGateway();

                // Codecs is copied unconditionally. Every other template value is copied only when
                // its field status is not NotDefined, so undefined fields keep the new gateway's
                // own values.
                gwObj.Codecs = this._gwTemplate.Codecs;
                if (this._gwTemplate.DeliverAudioFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.DeliverAudio = this._gwTemplate.DeliverAudio;
                if (this._gwTemplate.DestNumberInRemotePartyIDCalledFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.DestNumberInRemotePartyIDCalled = this._gwTemplate.DestNumberInRemotePartyIDCalled;
                if (this._gwTemplate.DestNumberInRequestLineURIFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.DestNumberInRequestLineURI = this._gwTemplate.DestNumberInRequestLineURI;
                if (this._gwTemplate.DestNumberInToFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.DestNumberInTo = this._gwTemplate.DestNumberInTo;

                GatewayParameterBinding gpb = null;
                List<GatewayParameterBinding> gpbArr = new List<GatewayParameterBinding>();

                //Copy all data not set yet
                foreach (GatewayTemplateParameterBinding _item in this._gwTemplate.InboundParams)
                {
                    // Each template binding is copied into a binding created by the new gateway,
                    // field by field, so the gateway gets its own objects.
                    gpb = gwObj.CreateGatewayParameterBinding();
                    gpb.Param = _item.Param;
                    gpb.Value = _item.Value;
                    gpb.Custom = _item.Custom;
                    gpbArr.Add(gpb);
                }                   
                gwObj.InboundParams = gpbArr.ToArray();
                if (this._gwTemplate.InternalFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.Internal = this._gwTemplate.Internal;
                if (this._gwTemplate.LinesFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.Lines = this._gwTemplate.Lines;
                if (this._gwTemplate.MatchingStrategyFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.MatchingStrategy = this._gwTemplate.MatchingStrategy;
                if (this._gwTemplate.OutboundCallerIDFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.OutboundCallerID = this._gwTemplate.OutboundCallerID;
                // A fresh list per collection keeps the inbound bindings out of the outbound ones.
                gpbArr = new List<GatewayParameterBinding>();
                foreach (GatewayTemplateParameterBinding _item in this._gwTemplate.OutboundParams)
                {
                    gpb = gwObj.CreateGatewayParameterBinding();
                    gpb.Param = _item.Param;
                    gpb.Value = _item.Value;
                    gpb.Custom = _item.Custom;
                    gpbArr.Add(gpb);
                }      
                gwObj.OutboundParams = gpbArr.ToArray();
                if (this._gwTemplate.RequireRegistrationForFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.RequireRegistrationFor = this._gwTemplate.RequireRegistrationFor;
                // Fresh list again, so source identification holds only its own bindings.
                gpbArr = new List<GatewayParameterBinding>();
                foreach (GatewayTemplateParameterBinding _item in this._gwTemplate.SourceIdentification)
                {
                    gpb = gwObj.CreateGatewayParameterBinding();
                    gpb.Param = _item.Param;
                    gpb.Value = _item.Value;
                    gpb.Custom = _item.Custom;
                    gpbArr.Add(gpb);
                }

                gwObj.SourceIdentification = gpbArr.ToArray();
                if (this._gwTemplate.SupportReinviteFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.SupportReinvite = this._gwTemplate.SupportReinvite;
                if (this._gwTemplate.SupportReplacesFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.SupportReplaces = this._gwTemplate.SupportReplaces;
                if (this._gwTemplate.UseContactFieldFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.UseIPInContact = this._gwTemplate.UseContactField;
                if (this._gwTemplate.TypeFieldStatus != FieldStatusType.NotDefined) 
                    gwObj.Type = this._gwTemplate.Type;
                gwObj.TemplateFilename = this._gwTemplate.TemplateFilename;

                // Set gateway name and hostname
                gwObj.Name = this._gwData.Name;
                gwObj.Host = this._gwData.GwProperties.Host;
                // Set port
                gwObj.Port = Utilities.StringToInt(this._gwData.GwProperties.Port);

                // Update gateway lines
                gwObj.Lines = Utilities.StringToInt(this._gwData.GwProperties.NoOfPorts);
                // The wizard's line count and type are set after the template copy, so they
                // override the template's Lines and Type.
                gwObj.Type = this._gwData.GwProperties.Type;
                // Update gateway template filename
                gwObj.TemplateFilename = this._gwTemplate.TemplateFilename;
                //update gateway config template
                this._gwData.GwTemplValues["name"] = this._gwTemplate.Name;
                // The variable choices passed to the gateway now also hold the template name under
                // the key "name".
                gwObj.VariableChoices = this._gwData.GwTemplValues;

                // The gateway is saved before any line references it. From here on, an exception
                // makes the catch delete it.
                gwObj.Save();
                
                ExternalLine externalLine = null;
                // Two-slot array reused for every line: slot 0 holds the daytime rule and slot 1
                // the nighttime rule.
                ExternalLineRule[] elRuleArr = new ExternalLineRule[2];

                // Rule conditions are fetched once and shared by every line: always, daytime,
                // nighttime, and calls from anywhere.
                RuleCondition always = phoneSystem.GetRuleConditionByType(RuleConditionType.Always);
                RuleHours daytime = phoneSystem.GetRuleHourTypeByType(RuleHoursType.Daytime);
                RuleHours nighttime = phoneSystem.GetRuleHourTypeByType(RuleHoursType.Nighttime);
                RuleCallType anywhere = phoneSystem.GetRuleCallTypeByType(RuleCallTypeType.Anywhere);
                DN dnDay, dnNight;

                // Create the external lines
                for (int i = 0; i < createLineDataGridView.Rows.Count; i++)
                {                
                    dgvR = createLineDataGridView.Rows[i];

                    // Ticked rows are skipped; only unticked rows become external lines.
                    if (dgvR.Cells[0].Value.ToString().ToLower().Equals("true") == false)
                    {
                        externalLine = currentTenant.CreateExternalLine(gwObj);
                        externalLine.Number = dgvR.Cells[1].Value.ToString();
                        externalLine.AuthID = dgvR.Cells[2].Value.ToString();
                        externalLine.AuthPassword = dgvR.Cells[3].Value.ToString();
                        // The channel cell passed validation, so StringToInt returns the entered
                        // count here.
                        externalLine.SimultaneousCalls = Utilities.StringToInt(dgvR.Cells[4].Value.ToString());
                        externalLine.ExternalNumber = dgvR.Cells[5].Value.ToString();
                        // Default direction both in and out for all lines when creating by wizard
                        externalLine.Direction = DirectionType.InOut;
                        
                        // Set default rules
                        // Default rule -> 1st rule external lines
                        // Destination Internal
                        // Conditions: 
                        //  Type of call: Anywhere
                        //  Hours: Daytime
                        //  Conditions: Always
                        // Source external lines: The selected line

                        elRuleArr[0] = externalLine.CreateRoutingRule();
                        elRuleArr[1] = externalLine.CreateRoutingRule();

                        elRuleArr[0].Conditions.Condition = always;
                        elRuleArr[1].Conditions.Condition = always;
                        elRuleArr[0].Conditions.Hours = daytime;
                        elRuleArr[1].Conditions.Hours = nighttime;
                        elRuleArr[0].Conditions.CallType = anywhere;
                        elRuleArr[1].Conditions.CallType = anywhere;

                        // Combo values are turned back into DN objects through _dnDict. A value
                        // that is not a key throws KeyNotFoundException, and the catch then
                        // deletes the gateway.
                        dnDay = this._dnDict[dgvR.Cells["extDurDay"].Value.ToString()];
                        dnNight = this._dnDict[dgvR.Cells["extDurNight"].Value.ToString()];

                        // Both GetDestinationType and SetRuleDestination set Forward.To from the
                        // DN's type. For a special menu or a conference place, the result is Null
                        // and no internal target is assigned.
                        elRuleArr[0].Forward.To = this.GetDestinationType(dnDay);
                        elRuleArr[1].Forward.To = this.GetDestinationType(dnNight);

                        SetRuleDestination(elRuleArr[0], dnDay);
                        SetRuleDestination(elRuleArr[1], dnNight);

                        externalLine.RoutingRules = elRuleArr;

                        // Set the gateway
                        externalLine.Gateway = gwObj;
                        // Each line is saved with its gateway and two rules before the next row is
                        // processed.
                        externalLine.Save();
                    }
                }
                // Create Outbound rule from wizard for all lines
                // Show create outbound rule pan
                CreateOutboundRule ctrl = new CreateOutboundRule(null, externalLine, OutboundRuleType.Gateway);
                // The outbound rule step receives the last line created. That line is never null
                // here, because the anyLineChecked check guarantees at least one unticked row.
                Utilities.ControlToPanel(Parent as Panel, ctrl);
            }
            catch (Exception ex)
            {
                if (gwObj != null) 
                {
                    // Removes the gateway saved earlier, so a failed run does not leave it without
                    // its lines.
                    gwObj.Delete();
                }
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }


        /// <summary>
        /// Exact, case-sensitive ordinal comparison with each DN's number. Nothing is trimmed here,
        /// so callers pass trimmed text.
        /// </summary>
        private bool DNExists(string number, DN[] dnArr)
        {
            foreach (DN dn in dnArr)
            {
                if (dn.Number.Equals(number))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with each line's AuthID; it returns on the first match.
        /// </summary>
        private bool AuthExists(string auth, ExternalLine[] extLineArr)
        {
            foreach (ExternalLine extLine in extLineArr)
            {
                if (extLine.AuthID.Equals(auth))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the DN through is-checks in order, so the first matching type wins and derived
        /// types match too. Any other type, such as SpecialMenu or ConferencePlaceExtension, gives
        /// DestinationType.Null.
        /// </summary>
        private DestinationType GetDestinationType(DN dn) 
        {
            if (dn is Extension)
            {
                return DestinationType.Extension;
            }
            if (dn is Queue)
            {
                return DestinationType.Queue;
            }
            if (dn is RingGroup)
            {
                return DestinationType.RingGroup;
            }
            if (dn is IVR)
            {
                return DestinationType.IVR;
            }
            return DestinationType.Null;
        }

        /// <summary>
        /// Matches the exact runtime type name, so a derived type leaves Forward.To as the caller
        /// set it. Forward.Internal is assigned only when Forward.To ends up other than Null.
        /// </summary>
        private void SetRuleDestination(ExternalLineRule rule, DN dnObj)
        {
            switch (dnObj.GetType().Name)
            {
                case "Extension":
                    rule.Forward.To = DestinationType.Extension;
                    break;
                case "RingGroup":
                    rule.Forward.To = DestinationType.RingGroup;
                    break;
                case "Queue":
                    rule.Forward.To = DestinationType.Queue;
                    break;
                case "IVR":
                    rule.Forward.To = DestinationType.IVR;
                    break;
            }
            if (rule.Forward.To != DestinationType.Null)
            {
                rule.Forward.Internal = dnObj;
            }
        }

        /// <summary>
        /// Returns to the previous step with the same data and template: GatewayExtensions when the
        /// template's NumberOfExtensions is not -1, otherwise EditVoipGateway. Values edited in
        /// this grid are not passed back.
        /// </summary>
        private void backButton_Click(object sender, System.EventArgs e)
        {
            UserControl ctrl;
            //Check number of extensions and then select the control to populate
            if (this._gwTemplate.NumberOfExtensions != -1)
            {
                ctrl = new GatewayExtensions(this._gwData, this._gwTemplate);
            }
            else
            {
                ctrl = new EditVoipGateway(this._gwData, this._gwTemplate);
            }
            Utilities.ControlToPanel(Parent as Panel, ctrl);
        }
    }
}
