/*
 * A user control that lists the missed calls for one extension in a virtual-mode grid backed by
 * the PostgreSQL callhistory3 table. On load it counts the matching rows, reads the first page
 * into rowNeededDict and adds empty grid rows. The grid then asks for each cell through
 * CellValueNeeded. When a row is not cached, the page that contains it is read and replaces the
 * cache. _connOpened tells LoadDataToDict whether the connection it receives is already open.
 */
using System;
using System.Security.AccessControl;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Threading;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using myPhoneInterface.Base_Controls;
using SOLLAVEX.Configuration;
using BackupAndRestoreDb;
using System.Data;
using Npgsql;

namespace myPhoneInterface.user_controls
{
    public class MissedCallsUserCtrl : BaseControl
    {
        #region FormControls
        private System.ComponentModel.IContainer components = null;
        private GroupBox missedCallsGroupBox;
        private Panel missedBannerPanel;
        private PictureBox pictureBox13;
        private Label label1;
        private Label label6;
        private DataGridView dgrMissedCalls;
        private DataGridViewLinkColumn callLinkColumn;
        private DataGridViewTextBoxColumn dateTimeColumn;
        private DataGridViewTextBoxColumn callerIdColumn;
        private DataGridViewTextBoxColumn statusColumn;
        #endregion

        #region Variables
        /// <summary>
        /// Cache of one page, keyed by absolute grid row index. Each entry holds four strings in
        /// column order: link text, start time, caller id and missed status.
        /// </summary>
        private Dictionary<int, string[]> rowNeededDict;
        private string _call = Language.GetTranslation("myPhone.column.receivedCall");
        private string _missedStr = Language.GetTranslation("myphone.calls.missed");
        private Extension _extension;
        /// <summary>
        /// LoadData sets this to true before passing its open connection. CellValueNeeded sets it
        /// to false before passing null, so the connection that LoadDataToDict creates gets opened.
        /// </summary>
        private bool _connOpened;
        #endregion

        #region Method : Dispose (override) ...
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
        } // Dispose...
        #endregion

        private void InitializeComponent()
        {
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageResourceHandle13 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
            this.missedCallsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.dgrMissedCalls = new Gizmox.WebGUI.Forms.DataGridView();
            this.callLinkColumn = new Gizmox.WebGUI.Forms.DataGridViewLinkColumn();
            this.dateTimeColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.callerIdColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.missedBannerPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox13 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgrMissedCalls)).BeginInit();
            this.SuspendLayout();
            // 
            // missedCallsGroupBox
            // 
            this.missedCallsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.missedCallsGroupBox.Controls.Add(this.dgrMissedCalls);
            this.missedCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.missedCallsGroupBox.Location = new System.Drawing.Point(3, 81);
            this.missedCallsGroupBox.Name = "missedCallsGroupBox";
            this.missedCallsGroupBox.Size = new System.Drawing.Size(988, 346);
            this.missedCallsGroupBox.TabIndex = 9;
            // 
            // dgrMissedCalls
            // 
            this.dgrMissedCalls.AllowUserToDeleteRows = false;
            this.dgrMissedCalls.AllowUserToResizeColumns = false;
            this.dgrMissedCalls.AllowUserToResizeRows = false;
            this.dgrMissedCalls.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.dgrMissedCalls.BackgroundColor = System.Drawing.Color.White;
            this.dgrMissedCalls.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.dgrMissedCalls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.callLinkColumn,
            this.dateTimeColumn,
            this.callerIdColumn,
            this.statusColumn});
            dataGridViewCellStyle14.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("en-US");
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgrMissedCalls.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgrMissedCalls.ItemsPerPage = 50;
            this.dgrMissedCalls.Location = new System.Drawing.Point(15, 20);
            this.dgrMissedCalls.Name = "dgrMissedCalls";
            dataGridViewCellStyle15.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("en-US");
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgrMissedCalls.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgrMissedCalls.RowHeadersWidth = 50;
            this.dgrMissedCalls.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.dgrMissedCalls.Size = new System.Drawing.Size(958, 310);
            this.dgrMissedCalls.TabIndex = 0;
            this.dgrMissedCalls.TotalItems = 1;
            this.dgrMissedCalls.VirtualMode = true;
            this.dgrMissedCalls.CellValueNeeded += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrMissedCalls_CellValueNeeded);
            this.dgrMissedCalls.CellValuePushed += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrMissedCalls_CellValuePushed);
            this.dgrMissedCalls.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgrMissedCalls_CellContentClick);
            // 
            // callLinkColumn
            // 
            this.callLinkColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.callLinkColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.callLinkColumn.HeaderText = "myPhone.column.outboundCall";
            this.callLinkColumn.LinkBehavior = Gizmox.WebGUI.Forms.LinkBehavior.SystemDefault;
            this.callLinkColumn.Name = "callLinkColumn";
            this.callLinkColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.callLinkColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.callLinkColumn.Width = 100;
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
            // callerIdColumn
            // 
            this.callerIdColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.callerIdColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.callerIdColumn.HeaderText = "myphone.calls.sourcecaller";
            this.callerIdColumn.MaxInputLength = -1;
            this.callerIdColumn.Name = "callerIdColumn";
            this.callerIdColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.callerIdColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.callerIdColumn.Width = 100;
            // 
            // statusColumn
            // 
            this.statusColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("en-US");
            this.statusColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.statusColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.statusColumn.HeaderText = "myphone.calls.status";
            this.statusColumn.MaxInputLength = -1;
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.statusColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            this.statusColumn.Width = 1100;
            // 
            // missedBannerPanel
            // 
            this.missedBannerPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.missedBannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.missedBannerPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.missedBannerPanel.Controls.Add(this.pictureBox13);
            this.missedBannerPanel.Controls.Add(this.label1);
            this.missedBannerPanel.Controls.Add(this.label6);
            this.missedBannerPanel.Location = new System.Drawing.Point(3, 3);
            this.missedBannerPanel.Name = "missedBannerPanel";
            this.missedBannerPanel.Size = new System.Drawing.Size(988, 72);
            this.missedBannerPanel.TabIndex = 7;
            // 
            // pictureBox13
            // 
            imageResourceHandle13.File = "arrow.gif";
            this.pictureBox13.Image = imageResourceHandle13;
            this.pictureBox13.Location = new System.Drawing.Point(13, 15);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(13, 15);
            this.pictureBox13.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox13.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(28, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(697, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "myPhone.tab.missedcalls";
            // 
            // label6
            // 
            this.label6.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left)
                        | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(28, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(931, 33);
            this.label6.TabIndex = 0;
            this.label6.Text = "myphone.calls.title.missed";
            // 
            // MissedCallsUserCtrl
            // 
            this.Controls.Add(this.missedBannerPanel);
            this.Controls.Add(this.missedCallsGroupBox);
            this.Size = new System.Drawing.Size(994, 461);
            this.Text = "MissedCallsUserCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.dgrMissedCalls)).EndInit();
            this.ResumeLayout(false);
        }

 
        public MissedCallsUserCtrl(Extension extension)
            : base()
        {
            InitializeComponent();
            _extension = extension;
            rowNeededDict = new Dictionary<int, string[]>();
        }

        protected override void OnLoad(EventArgs e)
        {
            LoadData();
            base.OnLoad(e);
        }

        /// <summary>
        /// Grid size example: with 130 missed calls, 130 rows are added and only rows 0–49 are
        /// cached. With 12 calls, 12 rows are added. If GetRowsNo fails it returns -1, so the
        /// loaded count decides the size. If no rows are read, none are added.
        /// </summary>
        private void LoadData()
        {
            try
            {
                int loadedRows = 0;
                string dbPassword = Utilities.getDBPassword();
                string connectionString = "Server=127.0.0.1;Port=" + Utilities.getDBPort() + ";User Id=logsreader;";
                connectionString += "Password=" + dbPassword + ";" + "Database=phonesystem;";
                int rowsNo = 0;

                using (NpgsqlConnection connDB = new NpgsqlConnection(connectionString))
                {
                    connDB.Open();
                    _connOpened = true;
                    // The en-US culture fixes how starttime values are formatted when
                    // LoadDataToDict converts them with ToString.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    rowsNo = GetRowsNo();
                    // Because startPos is 0, the return value equals the number of rows read.
                    loadedRows = LoadDataToDict(0, maxLoadedRows, connDB);
                }

                if (loadedRows > 0)
                {
                    if (rowsNo > maxLoadedRows)
                    {
                        dgrMissedCalls.Rows.AddCopies(0, rowsNo);
                    }
                    else
                    {
                        dgrMissedCalls.Rows.AddCopies(0, loadedRows);
                    }
                }

                dgrMissedCalls.AllowUserToAddRows = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These widths are applied even after a failed load and override the designer's 100
            // for the first column.
            dgrMissedCalls.Columns[0].Width = 50;
            dgrMissedCalls.Columns[1].Width = 135;
        }

        /// <summary>
        /// The page size, matching the grid's ItemsPerPage of 50; CellValueNeeded also uses it to
        /// round row indexes down to a page start.
        /// </summary>
        private static int maxLoadedRows = 50;
        /// <summary>
        /// Returns startPos plus the number of rows read, which is the index just past the last
        /// cached row. The connection is closed at the end, including one received from LoadData.
        /// </summary>
        private int LoadDataToDict(int startPos, int endPos, NpgsqlConnection connDB)
        {
            string dbPassword;
            string connectionString;

            if (connDB == null)
            {
                dbPassword = Utilities.getDBPassword();
                connectionString = "Server=127.0.0.1;Port=" + Utilities.getDBPort() + ";User Id=logsreader;";
                connectionString += "Password=" + dbPassword + ";" + "Database=phonesystem;";
                connDB = new NpgsqlConnection(connectionString);
            }

            // The integers are formatted into the SQL text, while the extension number is bound
            // through :value1, used twice. Newest calls come first, so grid row 0 is the latest
            // missed call.
            string queryString = string.Format(@"select starttime, callerid, is_answ from callhistory3 where is_answ = false 
                                    and (to_no = :value1 or lastdialednumber = :value1)  order by starttime DESC LIMIT {0} OFFSET {1}", endPos, startPos);


            int addedRows = startPos;
            string timeStr = string.Empty;
            string callerId = string.Empty;

            using (NpgsqlCommand firstQuery = new NpgsqlCommand(queryString, connDB))
            {
                if (!_connOpened)
                {
                    connDB.Open();
                }

                firstQuery.Parameters.Add(new NpgsqlParameter("value1", DbType.String));
                firstQuery.Prepare();
                firstQuery.Parameters[0].Value = _extension.Number;

                using (NpgsqlDataReader result = firstQuery.ExecuteReader())
                {
                    // Clearing first means the cache holds only this page; rows from the previous
                    // page are dropped, and keys stay unique because they rise from startPos.
                    rowNeededDict.Clear();

                    while (result.Read())
                    {
                        for (int i = 0; i < result.FieldCount; i++)
                        {
                            timeStr = result.GetValue(0).ToString();
                            callerId = result.GetValue(1).ToString();
                        }
                        rowNeededDict.Add(addedRows, new[] {_call, timeStr, callerId, _missedStr});
                        addedRows++;
                    }
                }

                connDB.Close();
            }

            return addedRows;
        }

        /// <summary>
        /// Uses its own connection. CommandTimeout 0 lets the count run without a time limit.
        /// Returns -1 after showing an error message.
        /// </summary>
        private int GetRowsNo()
        {
            int retVal = 0;
            try
            {
                string dbPassword = Utilities.getDBPassword();
                string connectionString = "Server=127.0.0.1;Port=" + Utilities.getDBPort() + ";User Id=logsreader;";
                connectionString += "Password=" + dbPassword + ";" + "Database=phonesystem;";

                using (NpgsqlConnection connDB = new NpgsqlConnection(connectionString))
                {
                    connDB.Open();
                    const string queryString = "select count(*) from callhistory3 where is_answ = false and (to_no = :value1 or lastdialednumber = :value1)";

                    using (NpgsqlCommand firstQuery = new NpgsqlCommand(queryString, connDB))
                    {
                        firstQuery.Parameters.Add(new NpgsqlParameter("value1", DbType.String));
                        firstQuery.CommandTimeout = 0;
                        firstQuery.Prepare();
                        firstQuery.Parameters[0].Value = _extension.Number;

                        object result = firstQuery.ExecuteScalar();

                        retVal = Convert.ToInt32(result);
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = -1;
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retVal;
        }


        private void dgrMissedCalls_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CallLinkFunc(dgrMissedCalls, e, _extension);
        }

        private void dgrMissedCalls_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (rowNeededDict.ContainsKey(e.RowIndex))
            {
                e.Value = rowNeededDict[e.RowIndex][e.ColumnIndex];
            }
            else
            {
                // Integer division rounds down to the page start: row 137 gives 137 / 50 = 2,
                // times 50 = 100, so the page from row 100 is read.
                int roundedIndex = (e.RowIndex / maxLoadedRows) * maxLoadedRows;
                _connOpened = false;
                LoadDataToDict(roundedIndex, roundedIndex + maxLoadedRows, null);

                if (rowNeededDict.ContainsKey(e.RowIndex))
                {
                    e.Value = rowNeededDict[e.RowIndex][e.ColumnIndex];
                }
                else
                {
                    // The row lies beyond the rows the query returned, so the cell is shown empty.
                    e.Value = string.Empty;
                }
            }
        }

        private void dgrMissedCalls_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only caller id edits are written back, and only into the cache, so they are lost
            // once that page is reloaded.
            if ((e.ColumnIndex == 2) && (rowNeededDict.ContainsKey(e.RowIndex)))
            {

                rowNeededDict[e.RowIndex][e.ColumnIndex] = e.Value.ToString();
            }
        }


    }
}
