/*
 * Lists one extension's outgoing calls in a virtual-mode grid. On load it reads matching rows from
 * the callhistory3 table of a local PostgreSQL database, newest first, and caches each row as five
 * strings keyed by row index. The grid stores no values of its own. CellValueNeeded reads every
 * cell from that cache, CellValuePushed writes edits in the number column back into it, and cell
 * clicks go to CallLinkFunc with the extension. The cache must be filled before the grid rows are
 * created.
 */
using System;
using System.IO;
using System.Data;
using Gizmox.WebGUI.Common;
using System.Threading;
using Gizmox.WebGUI.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Npgsql;
using System.Globalization;

//custom
using SOLLAVEX.Configuration;
using myPhoneInterface.Base_Controls;

using ICSharpCode.SharpZipLib.Zip;
using VBMutils;

namespace myPhoneInterface.user_controls
{
    public class OutboundCallsUserCtrl : BaseControl
    {
        /// <summary>
        /// Text placed in column 0 of every row.
        /// </summary>
        private string _call = Language.GetTranslation("myPhone.column.receivedCall");
        /// <summary>
        /// Status texts for column 3; the colouring step compares against _answered to pick green
        /// or red.
        /// </summary>
        private string _answered = Language.GetTranslation("myphone.calls.answered");
        private string _notAnswered = Language.GetTranslation("myphone.calls.notanswered");

        /// <summary>
        /// Cache of grid contents: key is the grid row index, value holds the five column strings
        /// in grid column order.
        /// </summary>
        private Dictionary<int, string[]> rowNeededDict;
        private Extension _extension;

        /// <summary>
        /// The extension whose number filters the query; the grid is filled later, in OnLoad.
        /// </summary>
        public OutboundCallsUserCtrl(Extension extension)
        {
            InitializeComponent();
            this._extension = extension;

            rowNeededDict = new Dictionary<int, string[]>();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the rows and cache exist when the base load logic runs.
            LoadData();
            base.OnLoad(e);
        }

        private void LoadData()
        {
            try
            {
                // Counts fetched rows and doubles as the next cache key, so keys run 0 to n-1 in
                // query order.
                int rowsToAdd = 0;
                //
                //get password
                string oPassword = Utilities.getDBPassword();

                string conn_string = "Server=127.0.0.1;Port=" + Utilities.getDBPort() + ";User Id=logsreader;";
                conn_string += @"Password=" + oPassword;
                conn_string += ";Database=phonesystem;";

                using (NpgsqlConnection conn = new NpgsqlConnection(conn_string))
                {
                    conn.Open();
                    // Sets en-US on the current thread, so starttime values become month/day
                    // strings with an AM/PM marker when ToString runs below; the setting stays on
                    // the thread afterwards.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                    // Selects calls whose source number is the extension, plus calls where the
                    // extension is the destination, the last dialed number is another number, and
                    // lastcallerid is 'MakeCall'. Duration is formatted as HH24:MI:SS by the
                    // database.
                    using (NpgsqlCommand command = new NpgsqlCommand
                        ("select starttime, dialednumber, is_answ, to_char((callhistory3.duration), 'HH24:MI:SS'), lastdialednumber, lastcallerid from callhistory3 where (from_no = :value3 OR \r\n                                                            (to_no = :value3 AND lastdialednumber <> :value3 AND lastcallerid = 'MakeCall')) order by starttime DESC", conn))
                    {
                        string conf_i_string = string.Empty;
                        string conf_j_string = string.Empty;
                        string conf_l_string = string.Empty;
                        string conf_e_string = string.Empty;

                        command.Parameters.Add(new NpgsqlParameter("value3", DbType.String));

                        // Prepared with the parameter declared but unset; the one value is bound
                        // afterwards and fills all three :value3 places.
                        command.Prepare();

                        command.Parameters[0].Value = _extension.Number;

                        using (NpgsqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int counter;
                                for (counter = 0; counter < reader.FieldCount; counter++)
                                {
                                    conf_i_string = reader.GetValue(0).ToString();

                                    // For MakeCall rows, the shown number is lastdialednumber
                                    // rather than dialednumber.
                                    if (reader.GetValue(5).ToString().Equals("MakeCall"))
                                    {
                                        conf_j_string = reader.GetValue(4).ToString();
                                    }
                                    else
                                    {
                                        conf_j_string = reader.GetValue(1).ToString();
                                    }

                                    conf_e_string = reader.GetValue(3).ToString();

                                    reader.GetValue(2).ToString();
                                    // Only the text "False" counts as not answered; any other
                                    // is_answ value, including a database null (empty text), is
                                    // shown as answered.
                                    if (reader.GetValue(2).ToString() == "False")
                                    {
                                        conf_l_string = "0";
                                    }
                                    else
                                    {
                                        conf_l_string = "1";
                                    }
                                }

                                // Row layout matches grid columns: label, start time, number,
                                // status text, duration.
                                rowNeededDict.Add(rowsToAdd, new[] { _call, conf_i_string, conf_j_string, conf_l_string.Equals("1") ? _answered : _notAnswered, conf_e_string });
                                rowsToAdd++;
                            }
                        }
                    }
                }

                if (rowsToAdd > 0)
                {
                    // Creates rowsToAdd grid rows; their cell values come from CellValueNeeded by
                    // row index, not from these copies.
                    dgrOutboundCalls.Rows.AddCopies(0, rowsToAdd);
                    dgrOutboundCalls.AllowUserToAddRows = false;

                    foreach (DataGridViewRow row in dgrOutboundCalls.Rows)
                    {
                        // Colours column 3 of each row green when its cached status equals the
                        // answered text, red otherwise.
                        row.Cells[3].Style.ForeColor = rowNeededDict[row.Index][3].Equals(_answered) ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                    }

                }
                else
                {
                    dgrOutboundCalls.AllowUserToAddRows = false;
                }

            }
            catch (Exception ex)
            {
                // Any failure in the query or grid setup is shown to the user and not rethrown;
                // rows cached before the failure stay in the dictionary.
                MessageBox.Show(Language.GetTranslation("An exception occurred ")+this.GetType().Name + " Error: " + ex.Message
                    , Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs whether or not loading succeeded.
            dgrOutboundCalls.Columns[1].Width = 135;
        }

        /// <summary>
        /// Passes the grid, the clicked cell and the extension to the base control's CallLinkFunc.
        /// </summary>
        private void dgrOutboundCalls_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CallLinkFunc(dgrOutboundCalls, e, _extension);
        }

        /// <summary>
        /// Rows without a cache entry show empty cells.
        /// </summary>
        private void dgrOutboundCalls_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (rowNeededDict.ContainsKey(e.RowIndex))
            {
                e.Value = rowNeededDict[e.RowIndex][e.ColumnIndex];
            }
            else
            {
                e.Value = string.Empty;
            }
        }

        private void dgrOutboundCalls_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only edits in column 2 (number) are stored, so they survive a redraw. Edits in other
            // columns are not kept, and the next CellValueNeeded shows the cached value again.
            if (e.ColumnIndex == 2 && rowNeededDict.ContainsKey(e.RowIndex))
            {
                rowNeededDict[e.RowIndex][e.ColumnIndex] = e.Value.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageResourceHandle1 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
            this.outboundCallsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.dgrOutboundCalls = new Gizmox.WebGUI.Forms.DataGridView();
            this.outboundCallsGridLinkColumn = new Gizmox.WebGUI.Forms.DataGridViewLinkColumn();
            this.dateTimeColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dialedNoColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.durationColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.outboundBannerPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox15 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label13 = new Gizmox.WebGUI.Forms.Label();
            this.label19 = new Gizmox.WebGUI.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgrOutboundCalls)).BeginInit();
            this.SuspendLayout();
            // 
            // outboundCallsGroupBox
            // 
            this.outboundCallsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom)
            | Gizmox.WebGUI.Forms.AnchorStyles.Left)
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.outboundCallsGroupBox.Controls.Add(this.dgrOutboundCalls);
            this.outboundCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.outboundCallsGroupBox.Location = new System.Drawing.Point(3, 81);
            this.outboundCallsGroupBox.Name = "outboundCallsGroupBox";
            this.outboundCallsGroupBox.Size = new System.Drawing.Size(988, 346);
            this.outboundCallsGroupBox.TabIndex = 9;
            // 
            // dgrOutboundCalls
            // 
            this.dgrOutboundCalls.AllowUserToDeleteRows = false;
            this.dgrOutboundCalls.AllowUserToResizeColumns = false;
            this.dgrOutboundCalls.AllowUserToResizeRows = false;
            this.dgrOutboundCalls.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom)
            | Gizmox.WebGUI.Forms.AnchorStyles.Left)
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.dgrOutboundCalls.BackgroundColor = System.Drawing.Color.White;
            this.dgrOutboundCalls.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.dgrOutboundCalls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.outboundCallsGridLinkColumn,
            this.dateTimeColumn,
            this.dialedNoColumn,
            this.statusColumn,
            this.durationColumn});
            dataGridViewCellStyle1.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.FormatProvider = ((System.IFormatProvider)(new System.Globalization.CultureInfo("en-US")));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgrOutboundCalls.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgrOutboundCalls.ItemsPerPage = 50;
            this.dgrOutboundCalls.Location = new System.Drawing.Point(15, 20);
            this.dgrOutboundCalls.Name = "dgrOutboundCalls";
            this.dgrOutboundCalls.RowHeadersWidth = 50;
            this.dgrOutboundCalls.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.dgrOutboundCalls.Size = new System.Drawing.Size(958, 310);
            this.dgrOutboundCalls.TabIndex = 0;
            this.dgrOutboundCalls.TotalItems = 1;
            this.dgrOutboundCalls.VirtualMode = true;
            this.dgrOutboundCalls.CellValueNeeded += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrOutboundCalls_CellValueNeeded);
            this.dgrOutboundCalls.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgrOutboundCalls_CellContentClick);
            this.dgrOutboundCalls.CellValuePushed += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrOutboundCalls_CellValuePushed);
            // 
            // outboundCallsGridLinkColumn
            // 
            this.outboundCallsGridLinkColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.outboundCallsGridLinkColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.outboundCallsGridLinkColumn.HeaderText = "myPhone.column.outboundCall";
            this.outboundCallsGridLinkColumn.LinkBehavior = Gizmox.WebGUI.Forms.LinkBehavior.SystemDefault;
            this.outboundCallsGridLinkColumn.Name = "outboundCallsGridLinkColumn";
            this.outboundCallsGridLinkColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.outboundCallsGridLinkColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.outboundCallsGridLinkColumn.Width = 50;
            // 
            // dateTimeColumn
            // 
            this.dateTimeColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.dateTimeColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dateTimeColumn.HeaderText = "myphone.calls.datetime";
            this.dateTimeColumn.MaxInputLength = -1;
            this.dateTimeColumn.Name = "dateTimeColumn";
            this.dateTimeColumn.ReadOnly = true;
            this.dateTimeColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dateTimeColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dateTimeColumn.Width = 135;
            // 
            // dialedNoColumn
            // 
            this.dialedNoColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.dialedNoColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dialedNoColumn.HeaderText = "myphone.calls.diallednr";
            this.dialedNoColumn.MaxInputLength = -1;
            this.dialedNoColumn.Name = "dialedNoColumn";
            this.dialedNoColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dialedNoColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dialedNoColumn.Width = 100;
            // 
            // statusColumn
            // 
            this.statusColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.statusColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.statusColumn.HeaderText = "myphone.calls.status";
            this.statusColumn.MaxInputLength = -1;
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.statusColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.statusColumn.Width = 100;
            // 
            // durationColumn
            // 
            this.durationColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.durationColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.durationColumn.HeaderText = "myphone.calls.duration";
            this.durationColumn.MaxInputLength = -1;
            this.durationColumn.Name = "durationColumn";
            this.durationColumn.ReadOnly = true;
            this.durationColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.durationColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.durationColumn.Width = 1100;
            // 
            // outboundBannerPanel
            // 
            this.outboundBannerPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.outboundBannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outboundBannerPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.outboundBannerPanel.Controls.Add(this.pictureBox15);
            this.outboundBannerPanel.Controls.Add(this.label13);
            this.outboundBannerPanel.Controls.Add(this.label19);
            this.outboundBannerPanel.Location = new System.Drawing.Point(3, 3);
            this.outboundBannerPanel.Name = "outboundBannerPanel";
            this.outboundBannerPanel.Size = new System.Drawing.Size(988, 72);
            this.outboundBannerPanel.TabIndex = 7;
            // 
            // pictureBox15
            // 
            imageResourceHandle1.File = "arrow.gif";
            this.pictureBox15.Image = imageResourceHandle1;
            this.pictureBox15.Location = new System.Drawing.Point(13, 15);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(13, 15);
            this.pictureBox15.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox15.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(28, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(697, 19);
            this.label13.TabIndex = 0;
            this.label13.Text = "myPhone.tab.outboundcalls";
            // 
            // label19
            // 
            this.label19.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label19.Location = new System.Drawing.Point(28, 34);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(933, 34);
            this.label19.TabIndex = 0;
            this.label19.Text = "myphone.calls.title.outbound";
            // 
            // OutboundCallsUserCtrl
            // 
            this.Controls.Add(this.outboundBannerPanel);
            this.Controls.Add(this.outboundCallsGroupBox);
            this.Size = new System.Drawing.Size(994, 461);
            this.Text = "OutboundCallsUserCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.dgrOutboundCalls)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.GroupBox outboundCallsGroupBox;
        private Gizmox.WebGUI.Forms.DataGridView dgrOutboundCalls;
        private Gizmox.WebGUI.Forms.DataGridViewLinkColumn outboundCallsGridLinkColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dateTimeColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dialedNoColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn statusColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn durationColumn;
        private Gizmox.WebGUI.Forms.Panel outboundBannerPanel;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox15;
        private Gizmox.WebGUI.Forms.Label label13;
        private Gizmox.WebGUI.Forms.Label label19;

    }

}
