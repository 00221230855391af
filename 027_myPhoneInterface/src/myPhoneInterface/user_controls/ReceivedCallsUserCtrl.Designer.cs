using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace myPhoneInterface.user_controls
{
	public class ReceivedCallsUserCtrl : Base_Controls.BaseControl
	{
		private Dictionary<int, string[]> rowNeededDict;
		private SOLLAVEX.Configuration.Extension _extension;

		private string _call = Base_Controls.Language.GetTranslation("myPhone.column.receivedCall");
		private string _answered = Base_Controls.Language.GetTranslation("myphone.calls.answered");
		public ReceivedCallsUserCtrl(SOLLAVEX.Configuration.Extension extension)
		{
			InitializeComponent();
			_extension = extension;
			rowNeededDict = new Dictionary<int, string[]>();
		}

		#region "Events"
		protected override void OnLoad(EventArgs e)
		{
			LoadData();
			base.OnLoad(e);

		}
		#endregion
		#region "Subs"
		private void LoadData()
		{
			try
			{
				int i = 0;

				string pass = Utilities.getDBPassword();
				string connectstr = "Server=127.0.0.1;Port=" + Utilities.getDBPort() + ";User Id=logsreader;";
				connectstr += "Password=" + pass;
				connectstr += ";Database=phonesystem;";

			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(connectstr))
				{
                    conn.Open();
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    using (Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand("select starttime, callerid, is_answ, to_char((callhistory3.duration), 'HH24:MI:SS') from callhistory3 where is_answ = true  and (to_no = :value2 or (lastdialednumber LIKE :value2)) order by starttime DESC", conn))
					{
						string dtString = string.Empty;
						string sourceCaller = string.Empty;
						string talkTime = string.Empty;
						comm.Parameters.Add(new Npgsql.NpgsqlParameter("value2", System.Data.DbType.String));

						comm.Prepare();
						comm.Parameters[0].Value = _extension.Number;
						using (Npgsql.NpgsqlDataReader readerOne = comm.ExecuteReader())
						{
							while (readerOne.Read())
							{
								for (int j = 0; j < readerOne.FieldCount; j++)
								{
									dtString = readerOne.GetValue(0).ToString();
									sourceCaller = readerOne.GetValue(1).ToString();
									talkTime = readerOne.GetValue(3).ToString();
								}
								rowNeededDict.Add(i, new string[] { _call, dtString, sourceCaller, _answered, talkTime });
								i++;
							}
						}
					}
				}

				dgrReceivedcalls.Columns[1].Width = 135; //Changes the Width to Date. 
				if (i > 0)
				{
					dgrReceivedcalls.Rows.AddCopies(0, i);
				}
                dgrReceivedcalls.AllowUserToAddRows = false;
			}
			catch (Exception err)
			{
				MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + err.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Events

		private void dgrReceivedcalls_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			CallLinkFunc(dgrReceivedcalls, e, _extension);
		}

		private void dgrReceivedcalls_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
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

		private void dgrReceivedcalls_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.ColumnIndex == 2)
			{
				if (rowNeededDict.ContainsKey(e.RowIndex))
				{
					rowNeededDict[e.RowIndex][e.ColumnIndex] = e.Value.ToString();
				}
			}

		}
		#endregion

		#region Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support -
		/// do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			Gizmox.WebGUI.Common.Resources.ResourceHandle resourceHandle1 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
			this.receivedCallsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.dgrReceivedcalls = new Gizmox.WebGUI.Forms.DataGridView();
			this.recCallsGridLinkColumn = new Gizmox.WebGUI.Forms.DataGridViewLinkColumn();
			this.dateTimeColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.sourceCallerColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.statusColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.durationColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.receivedBannerPanel = new Gizmox.WebGUI.Forms.Panel();
			this.pictureBox18 = new Gizmox.WebGUI.Forms.PictureBox();
			this.label29 = new Gizmox.WebGUI.Forms.Label();
			this.label31 = new Gizmox.WebGUI.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgrReceivedcalls)).BeginInit();
			this.SuspendLayout();
			// 
			// receivedCallsGroupBox
			// 
			this.receivedCallsGroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.receivedCallsGroupBox.Controls.Add(this.dgrReceivedcalls);
			this.receivedCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.receivedCallsGroupBox.Location = new System.Drawing.Point(3, 81);
			this.receivedCallsGroupBox.Name = "receivedCallsGroupBox";
			this.receivedCallsGroupBox.Size = new System.Drawing.Size(988, 346);
			this.receivedCallsGroupBox.TabIndex = 9;
			// 
			// dgrReceivedcalls
			// 
			this.dgrReceivedcalls.AllowUserToDeleteRows = false;
			this.dgrReceivedcalls.AllowUserToResizeColumns = false;
			this.dgrReceivedcalls.AllowUserToResizeRows = false;
			this.dgrReceivedcalls.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.dgrReceivedcalls.BackgroundColor = System.Drawing.Color.White;
			this.dgrReceivedcalls.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.dgrReceivedcalls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.recCallsGridLinkColumn,
            this.dateTimeColumn,
            this.sourceCallerColumn,
            this.statusColumn,
            this.durationColumn});
			dataGridViewCellStyle1.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("en-US");
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
			this.dgrReceivedcalls.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgrReceivedcalls.ItemsPerPage = 50;
			this.dgrReceivedcalls.Location = new System.Drawing.Point(15, 20);
			this.dgrReceivedcalls.Name = "dgrReceivedcalls";
			this.dgrReceivedcalls.RowHeadersWidth = 50;
			this.dgrReceivedcalls.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
			this.dgrReceivedcalls.Size = new System.Drawing.Size(958, 310);
			this.dgrReceivedcalls.TabIndex = 0;
			this.dgrReceivedcalls.TotalItems = 1;
			this.dgrReceivedcalls.VirtualMode = true;
			this.dgrReceivedcalls.CellValueNeeded += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrReceivedcalls_CellValueNeeded);
			this.dgrReceivedcalls.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgrReceivedcalls_CellContentClick);
			this.dgrReceivedcalls.CellValuePushed += new Gizmox.WebGUI.Forms.DataGridViewCellValueEventHandler(this.dgrReceivedcalls_CellValuePushed);
			// 
			// recCallsGridLinkColumn
			// 
			this.recCallsGridLinkColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.recCallsGridLinkColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.recCallsGridLinkColumn.HeaderText = "myPhone.column.receivedCall";
			this.recCallsGridLinkColumn.LinkBehavior = Gizmox.WebGUI.Forms.LinkBehavior.SystemDefault;
			this.recCallsGridLinkColumn.Name = "recCallsGridLinkColumn";
			this.recCallsGridLinkColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
			this.recCallsGridLinkColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.recCallsGridLinkColumn.Width = 50;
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
			// sourceCallerColumn
			// 
			this.sourceCallerColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			this.sourceCallerColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
			this.sourceCallerColumn.HeaderText = "myphone.calls.sourcecaller";
			this.sourceCallerColumn.MaxInputLength = -1;
			this.sourceCallerColumn.Name = "sourceCallerColumn";
			this.sourceCallerColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
			this.sourceCallerColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
			this.sourceCallerColumn.Width = 100;
			// 
			// statusColumn
			// 
			this.statusColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Green;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("en-US");
			this.statusColumn.DefaultCellStyle = dataGridViewCellStyle2;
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
			// receivedBannerPanel
			// 
			this.receivedBannerPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.receivedBannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.receivedBannerPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.receivedBannerPanel.Controls.Add(this.pictureBox18);
			this.receivedBannerPanel.Controls.Add(this.label29);
			this.receivedBannerPanel.Controls.Add(this.label31);
			this.receivedBannerPanel.Location = new System.Drawing.Point(3, 3);
			this.receivedBannerPanel.Name = "receivedBannerPanel";
			this.receivedBannerPanel.Size = new System.Drawing.Size(988, 72);
			this.receivedBannerPanel.TabIndex = 7;
			// 
			// pictureBox18
			// 
			resourceHandle1.File = "arrow.gif";
			this.pictureBox18.Image = resourceHandle1;
			this.pictureBox18.Location = new System.Drawing.Point(13, 15);
			this.pictureBox18.Name = "pictureBox18";
			this.pictureBox18.Size = new System.Drawing.Size(13, 15);
			this.pictureBox18.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox18.TabIndex = 1;
			// 
			// label29
			// 
			this.label29.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label29.Location = new System.Drawing.Point(28, 14);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(697, 19);
			this.label29.TabIndex = 0;
			this.label29.Text = "myPhone.calls.PageTitle";
			// 
			// label31
			// 
			this.label31.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right));
			this.label31.Location = new System.Drawing.Point(28, 34);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(933, 33);
			this.label31.TabIndex = 0;
			this.label31.Text = "myphone.calls.title.received";
			// 
			// ReceivedCallsUserCtrl
			// 
			this.Controls.Add(this.receivedBannerPanel);
			this.Controls.Add(this.receivedCallsGroupBox);
			this.Size = new System.Drawing.Size(994, 461);
			this.Text = "ReceivedCallsUserCtrl";
			((System.ComponentModel.ISupportInitialize)(this.dgrReceivedcalls)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private GroupBox receivedCallsGroupBox;
		private DataGridView dgrReceivedcalls;
		private DataGridViewLinkColumn recCallsGridLinkColumn;
		private DataGridViewTextBoxColumn dateTimeColumn;
		private DataGridViewTextBoxColumn sourceCallerColumn;
		private DataGridViewTextBoxColumn statusColumn;
		private DataGridViewTextBoxColumn durationColumn;
		private Panel receivedBannerPanel;
		private PictureBox pictureBox18;
		private Label label29;
		private Label label31;
		#endregion
	}
}
