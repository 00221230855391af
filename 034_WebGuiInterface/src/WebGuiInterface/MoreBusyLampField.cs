/*
 * Shows an editable grid where each row carries three consecutive BLF numbers, starting at 17,
 * each beside a drop-down of extension and park-extension labels. The chosen pairs are written
 * back into the list the caller passed in. OnLoad reads the first tenant's extensions, builds the
 * label-to-DN lookup that okButton_Click also uses, adds up to 15 numbered rows through UpdateRow,
 * and then places each existing CustomBLF in the cell its number maps to. UpdateRow numbers a row
 * from the last number of the row above it and locks slots that reach maxBlfNo. RowDeleted
 * renumbers the rows after a removed one so the numbers stay contiguous.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic.FileIO;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;

namespace WebGuiInterface
{
    public class MoreBusyLampField : BaseForm
    {
        /// <summary>
        /// Exclusive upper bound for BLF numbers: any slot at or above it is locked. It is static,
        /// so a value read from the parameter in OnLoad stays for later instances; the starting 129
        /// allows numbers up to 128.
        /// </summary>
        private static int maxBlfNo = 129;

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private Label hlpLabel;
        private DataGridView blfDataGridView;
        private DataGridViewTextBoxColumn blfIndexer1Column;
        private DataGridViewComboBoxColumn extensionBlf1;
        private DataGridViewTextBoxColumn blfIndexer2Column;
        private DataGridViewComboBoxColumn extensionBlf2;
        private Button okButton;
        private Button cancelButton;
        private Panel buttonsPanel;
        private DataGridViewTextBoxColumn blfIndexer3Column;
        private DataGridViewComboBoxColumn extensionBlf3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.hlpLabel = new Label();
            this.blfDataGridView = new DataGridView();
            this.blfIndexer1Column = new DataGridViewTextBoxColumn();
            this.extensionBlf1 = new DataGridViewComboBoxColumn();
            this.blfIndexer2Column = new DataGridViewTextBoxColumn();
            this.extensionBlf2 = new DataGridViewComboBoxColumn();
            this.blfIndexer3Column = new DataGridViewTextBoxColumn();
            this.extensionBlf3 = new DataGridViewComboBoxColumn();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.buttonsPanel = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.blfDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // hlpLabel
            // 
            this.hlpLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.hlpLabel.Location = new System.Drawing.Point(13, 13);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(727, 35);
            this.hlpLabel.TabIndex = 0;
            this.hlpLabel.Text = "editext.addmoreblf.hlplabel";
            // 
            // blfDataGridView
            // 
            this.blfDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.blfDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.blfDataGridView.BorderStyle = BorderStyle.FixedSingle;
            this.blfDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.blfIndexer1Column,
                this.extensionBlf1,
                this.blfIndexer2Column,
                this.extensionBlf2,
                this.blfIndexer3Column,
                this.extensionBlf3});
            this.blfDataGridView.Location = new System.Drawing.Point(13, 51);
            this.blfDataGridView.MultiSelect = false;
            this.blfDataGridView.Name = "blfDataGridView";
            this.blfDataGridView.RowHeadersWidth = 50;
            this.blfDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.blfDataGridView.Size = new System.Drawing.Size(731, 385);
            this.blfDataGridView.TabIndex = 1;
            this.blfDataGridView.TotalItems = 1;
            this.blfDataGridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.blfDataGridView_UserDeletingRow);
            // 
            // blfIndexer1Column
            // 
            this.blfIndexer1Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.blfIndexer1Column.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.blfIndexer1Column.HeaderText = "editext.addmoreblf.numberindexer";
            this.blfIndexer1Column.MaxInputLength = -1;
            this.blfIndexer1Column.Name = "blfIndexer1Column";
            this.blfIndexer1Column.Resizable = DataGridViewTriState.False;
            this.blfIndexer1Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.blfIndexer1Column.Width = 55;
            // 
            // extensionBlf1
            // 
            this.extensionBlf1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.extensionBlf1.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.extensionBlf1.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.extensionBlf1.FlatStyle = FlatStyle.Standard;
            this.extensionBlf1.HeaderText = "editext.addmoreblf.extension";
            this.extensionBlf1.Name = "extensionBlf1";
            this.extensionBlf1.Resizable = DataGridViewTriState.True;
            this.extensionBlf1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.extensionBlf1.Width = 170;
            // 
            // blfIndexer2Column
            // 
            this.blfIndexer2Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.blfIndexer2Column.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.blfIndexer2Column.HeaderText = "editext.addmoreblf.numberindexer";
            this.blfIndexer2Column.MaxInputLength = -1;
            this.blfIndexer2Column.Name = "blfIndexer2Column";
            this.blfIndexer2Column.Resizable = DataGridViewTriState.False;
            this.blfIndexer2Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.blfIndexer2Column.Width = 55;
            // 
            // extensionBlf2
            // 
            this.extensionBlf2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.extensionBlf2.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.extensionBlf2.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.extensionBlf2.FlatStyle = FlatStyle.Standard;
            this.extensionBlf2.HeaderText = "editext.addmoreblf.extension";
            this.extensionBlf2.Name = "extensionBlf2";
            this.extensionBlf2.Resizable = DataGridViewTriState.True;
            this.extensionBlf2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.extensionBlf2.Width = 170;
            // 
            // blfIndexer3Column
            // 
            this.blfIndexer3Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.blfIndexer3Column.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.blfIndexer3Column.HeaderText = "editext.addmoreblf.numberindexer";
            this.blfIndexer3Column.MaxInputLength = -1;
            this.blfIndexer3Column.Name = "blfIndexer3Column";
            this.blfIndexer3Column.Resizable = DataGridViewTriState.False;
            this.blfIndexer3Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.blfIndexer3Column.Width = 55;
            // 
            // extensionBlf3
            // 
            this.extensionBlf3.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            this.extensionBlf3.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.extensionBlf3.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.extensionBlf3.FlatStyle = FlatStyle.Standard;
            this.extensionBlf3.HeaderText = "editext.addmoreblf.extension";
            this.extensionBlf3.Name = "extensionBlf3";
            this.extensionBlf3.Resizable = DataGridViewTriState.True;
            this.extensionBlf3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.extensionBlf3.Width = 170;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(6, 4);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(88, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(582, 442);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(166, 30);
            this.buttonsPanel.TabIndex = 4;
            // 
            // MoreBusyLampField
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.blfDataGridView);
            this.Controls.Add(this.hlpLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(539, 100);
            this.Size = new System.Drawing.Size(756, 477);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "editext.addmoreblf.formtitle";
            ((System.ComponentModel.ISupportInitialize)(this.blfDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Placeholder that is the first item of every extension drop-down; okButton_Click skips
        /// cells still holding it.
        /// </summary>
        private string dummyEntry = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.addmoreblf.select");
        private string maxBlfErr1 = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.addmoreblf.blfmaxnoerr");
        private string maxBlfErr2 = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.addmoreblf.maxnoerr");
        ///<summary>
        ///Constructor
        ///</summary>
        public MoreBusyLampField(List<CustomBLF> customBlf)
        {
            InitializeComponent();
            Icon = ((System.Drawing.Icon)((new System.ComponentModel.ComponentResourceManager(typeof(MainForm)).GetObject("BRIVOLIA"))));
            // Shrinks the grid, moves the button panel to 2 pixels under the grid's new bottom
            // edge, then widens the form by 10 pixels.
            blfDataGridView.Size = new System.Drawing.Size(blfDataGridView.Width - 10, blfDataGridView.Height - 25);
            buttonsPanel.Location = new System.Drawing.Point(buttonsPanel.Location.X - 10, blfDataGridView.Location.Y + blfDataGridView.Height + 2);
            Size = new System.Drawing.Size(Width + 10, Height);
            // Numbers every row the grid adds from the row above it; loading is false there, so
            // the limit message can appear.
            this.blfDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.blfDataGridView_RowsAdded);
            buttonsPanel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            _comboExtDict = new Dictionary<string, SOLLAVEX.Configuration.DN>();
            // Keeps the caller's list itself: OK clears and refills it in place, which is how the
            // result reaches the caller.
            _customBlfLst = customBlf;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Maps each drop-down label to its DN; when two labels repeat, only the last DN is kept.
        /// </summary>
        Dictionary<string, SOLLAVEX.Configuration.DN> _comboExtDict = null;
        /// <summary>
        /// Drop-down items: dummyEntry first, then every label in _comboExtDict.
        /// </summary>
        string[] _extArr = null;
        List<CustomBLF> _customBlfLst = null;
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
            // Only the first tenant's extensions and park extensions are offered.
            SOLLAVEX.Configuration.Tenant tenant = ps.GetTenants()[0];
            SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
            SOLLAVEX.Configuration.ParkExtension[] parkExtensions = tenant.GetParkExtensions();
            // Reverse lookup from DN to label, compared through IEqDNComparer, used to show
            // existing CustomBLF entries.
            Dictionary<SOLLAVEX.Configuration.DN, String> extDN = new Dictionary<SOLLAVEX.Configuration.DN, string>(new IEqDNComparer());
            string extText;
            // Get Max BLF Number from parameter
            SOLLAVEX.Configuration.Parameter maxBlfNoParameter = ps.GetParameterByName(ParameterDefinitions.MaxBLFNumber.Name);
            if (maxBlfNoParameter != null)
            {
                // Stores the parameter plus one so checks can use >=; a parameter of 100 gives
                // 101, allowing numbers up to 100.
                maxBlfNo = Utilities.StringToInt(maxBlfNoParameter.Value) + 1; // increase for comparison
            }
            foreach (SOLLAVEX.Configuration.Extension ext in extensions)
            {
                // Trim removes the trailing spaces left when a name part is empty.
                extText = string.Format("{0} {1} {2}", ext.Number, ext.FirstName, ext.LastName).Trim();
                _comboExtDict[extText] = ext;
                extDN[ext] = extText;
            }
            foreach (SOLLAVEX.Configuration.ParkExtension parkExt in parkExtensions)
            {
                // Only park extensions whose number starts with SP are offered, labelled with the
                // translated park text and the number without SP.
                if (parkExt.Number.StartsWith("SP"))
                {
                    extText = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.phonprov.grp1.parkext") + " " + parkExt.Number.Replace("SP", String.Empty);
                    _comboExtDict[extText] = parkExt;
                    extDN[parkExt] = extText;
                }
            }
            // One slot larger than the dictionary so index 0 can hold the placeholder.
            _extArr = new string[_comboExtDict.Count + 1];
            _extArr[0] = dummyEntry;
            _comboExtDict.Keys.CopyTo(_extArr, 1);
            if (blfDataGridView.Rows.Count > 0)
            {
                UpdateRow(0, 0, true);
            }
            try
            {
                // Each added row is numbered from the one before, and adding stops as soon as a
                // row reaches maxBlfNo.
                for (int i = 1; i < 16; i++)
                {
                    blfDataGridView.Rows.Add(new object[] { string.Empty, null, string.Empty, null, string.Empty, null });
                    if (UpdateRow(blfDataGridView.Rows.Count - 1, blfDataGridView.Rows.Count - 2, true) >= maxBlfNo)
                    {
                        break;
                    }
                }
                // Calculate the row needed for each item and fill in its extension
                int row = 0;
                int numbers = 0;
                double counter = 0;
                bool dgvRowsAddOver = false;
                int dgvExtColNo;
                foreach (CustomBLF cblf in _customBlfLst)
                {
                    // row ends as ceil((n - 16) / 3) + 1, and the target grid row is row - 2. BLF
                    // 17 gives 0.33 → 1 → 2 → grid row 0; 19 gives exactly 1 → 2 → row 0; 20 gives
                    // 1.33 → 2 → 3 → row 1.
                    counter = (cblf.BlfNumber - 16) / (double)3;
                    if (counter > (int)counter)
                    {
                        row = (int)counter + 1;
                    }
                    else
                    {
                        row = (int)counter;
                    }
                    row += 1;
                    // pridat dostatok potrebnych riadkov blfDataGridView tak aby sa mohol vkladat
                    if (!dgvRowsAddOver && blfDataGridView.Rows.Count <= row)
                    {
                        // Adds rows until the count reaches row; once a row hits the limit,
                        // dgvRowsAddOver stops any further adding for later entries.
                        numbers = row - blfDataGridView.Rows.Count;
                        for (int i = 0; i < numbers; i++)
                        {
                            blfDataGridView.Rows.Add(new object[] { string.Empty, null, string.Empty, null, string.Empty, null });
                            if (UpdateRow(blfDataGridView.Rows.Count - 1, blfDataGridView.Rows.Count - 2, true) >= maxBlfNo)
                            {
                                dgvRowsAddOver = true;
                                break;
                            }
                        }
                    }
                    // Drop-down column of the entry's slot within its row: 1, 3 or 5.
                    dgvExtColNo = GetIndex(cblf.BlfNumber);
                    // Sets the label only when its DN is still offered, the target row exists and
                    // the drop-down has items. Slots locked at the limit have empty item lists, so
                    // entries beyond it are dropped.
                    if (extDN.ContainsKey(cblf.Dn) &&
                        blfDataGridView.Rows.Count > row - 2 &&
                        blfDataGridView.Rows[row - 2].Cells[dgvExtColNo] != null &&
                        (blfDataGridView.Rows[row - 2].Cells[dgvExtColNo] as System.Windows.Forms.DataGridViewComboBoxCell).Items.Count > 0)
                    {
                        blfDataGridView.Rows[row - 2].Cells[dgvExtColNo].Value = extDN[cblf.Dn];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            base.OnLoad(e);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Cleared first, so the list ends up holding only what the grid shows now.
            _customBlfLst.Clear();
            // Commits an edit still open in a cell so its value is read below.
            blfDataGridView.EndEdit();
            foreach (System.Windows.Forms.DataGridViewRow row in blfDataGridView.Rows)
            {
                // i takes 0, 2 and 4: the number column of each pair, with its drop-down at i + 1.
                for (int i = 0; i < 6; i++, i++)
                {
                    // Only pairs with a number and a label known to _comboExtDict become entries;
                    // placeholder, empty or unknown labels are skipped.
                    if (row.Cells[i + 1].Value != null &&
                        row.Cells[i + 1].Value.ToString() != dummyEntry &&
                        row.Cells[i].Value != null &&
                        !string.IsNullOrEmpty(row.Cells[i + 1].Value.ToString()) &&
                        _comboExtDict.ContainsKey(row.Cells[i + 1].Value.ToString()))
                    {
                        _customBlfLst.Add(new CustomBLF(Utilities.StringToInt(row.Cells[i].Value.ToString()), _comboExtDict[row.Cells[i + 1].Value.ToString()]));
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Closes without touching the caller's list.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void blfDataGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            UpdateRow(e.RowIndex, e.RowIndex - 1, false);
        }

        /// <summary>
        /// Fills the number cells of rowIndex, continuing from the last number in prevRowIndex, or
        /// from 17 for row 0. Returns the number after the row's last slot, or the first number
        /// that reached the limit.
        /// </summary>
        private int UpdateRow(int rowIndex, int prevRowIndex, bool loading)
        {
            int blidx = 17;
            if (rowIndex > 0)
            {
                // Scans the previous row from the right: i = 4, 2, 0 with j = 1, 2, 3, the
                // distance to the next number. Cells 20, 21, 22 give 22 + 1 = 23; if only cell 0
                // held 20, the result is 20 + 3 = 23.
                for (int i = 4, j = 1; i >= 0; i -= 2, j++)
                {
                    if (blfDataGridView.Rows[prevRowIndex].Cells[i] != null && blfDataGridView.Rows[prevRowIndex].Cells[i].Value != null)
                    {
                        blidx = Utilities.StringToInt(blfDataGridView.Rows[prevRowIndex].Cells[i].Value.ToString()) + j;
                        break;
                    }
                }
            }
            for (int i = 0; i < 6; i++)
            {
                // At the limit, the row's remaining slots still get numbers but are locked, greyed
                // and emptied of extensions.
                if (blidx >= maxBlfNo)
                {
                    if (!loading)
                    {
                        MessageBox.Show(String.Format("{0} {1}\r\n{2} {3}", maxBlfErr1, maxBlfNo - 1, maxBlfErr2, "MAXBLFNUMBER"),
                                        Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information
                                        );
                    }
                    int blfNo = blidx;
                    // GetIndex(blidx) - 1 is the number column of the first slot at the limit.
                    // With maxBlfNo 129, a row starting at 128 keeps 128 open and locks 129 and
                    // 130 in columns 2 and 4.
                    for (int j = GetIndex(blidx) - 1; j < 6; j++, j++, blfNo++)
                    {
                        blfDataGridView.Rows[rowIndex].Cells[j].Value = blfNo;
                        blfDataGridView.Rows[rowIndex].Cells[j].ReadOnly = true;
                        blfDataGridView.Rows[rowIndex].Cells[j].Style.BackColor = System.Drawing.SystemColors.Control;
                        (blfDataGridView.Rows[rowIndex].Cells[j + 1] as System.Windows.Forms.DataGridViewComboBoxCell).Items.Clear();
                    }
                    // A result of at least maxBlfNo is what makes OnLoad stop adding rows.
                    return blidx;
                }
                // Normal slot: the number is stored as text, every drop-down item is added and the
                // cell is made read-only; i and blidx then move to the next pair.
                blfDataGridView.Rows[rowIndex].Cells[i].Value = blidx.ToString();
                (blfDataGridView.Rows[rowIndex].Cells[i + 1] as System.Windows.Forms.DataGridViewComboBoxCell).Items.AddRange(_extArr);
                blfDataGridView.Rows[rowIndex].Cells[i].ReadOnly = true;
                blfDataGridView.Rows[rowIndex].Cells[i].Style.BackColor = System.Drawing.SystemColors.Control;
                i++;
                blidx++;
            }
            return blidx;
        }

        /// <summary>
        /// Maps a BLF number to the drop-down column of its slot: 17 → 1, 18 → 3, 19 → 5, 20 → 1
        /// again. Any other remainder, including negative ones, gives 5.
        /// </summary>
        private int GetIndex(int blfNo)
        {
            switch ((blfNo - 16) % 3)
            {
                case 1:
                    return 1;
                case 2:
                    return 3;
                default:
                    return 5;
            }
        }

        private void blfDataGridView_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            // Runs before removal, so the row and its numbers are still in the grid while
            // RowDeleted works.
            RowDeleted(e.Row);
        }

        private void RowDeleted(System.Windows.Forms.DataGridViewRow row)
        {
            int index = row.Index;
            // The rows after the removed one are renumbered starting from its first number.
            int blfNo = Utilities.StringToInt(row.Cells[0].Value.ToString());
            if (index == -1) index = 0;
            if (index > 0)
            {
                blfDataGridView.Rows[index - 1].Selected = true;
            }
            else if (blfDataGridView.Rows.Count > 1)
            {
                blfDataGridView.Rows[1].Selected = true;
            }
            // Removing the last row needs no renumbering.
            if (row.Index != blfDataGridView.Rows.Count - 1)
            {
                // Shifts each later row down by three. Removing 20–22 from 17–19, 20–22, 23–25
                // turns the last row into 20, 21, 22.
                for (int i = row.Index + 1; i < blfDataGridView.Rows.Count; i++)
                {
                    blfDataGridView.Rows[i].Cells[0].Value = blfNo;
                    blfNo++;
                    blfDataGridView.Rows[i].Cells[2].Value = blfNo;
                    blfNo++;
                    blfDataGridView.Rows[i].Cells[4].Value = blfNo;
                    blfNo++;
                }
                // True when a slot in the last row is not at maxBlfNo yet has no items, meaning it
                // was locked at the limit and may fall below it after renumbering.
                if ((blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[0].Value.ToString() != maxBlfNo.ToString() &&
                    (blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[1] as System.Windows.Forms.DataGridViewComboBoxCell).Items.Count == 0) ||
                    (blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[2].Value.ToString() != maxBlfNo.ToString() &&
                    (blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[3] as System.Windows.Forms.DataGridViewComboBoxCell).Items.Count == 0) ||
                    (blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[4].Value.ToString() != maxBlfNo.ToString() &&
                    (blfDataGridView.Rows[blfDataGridView.Rows.Count - 1].Cells[5] as System.Windows.Forms.DataGridViewComboBoxCell).Items.Count == 0))
                {
                    // The removed row still counts, so when it sits directly above the last row,
                    // the last row's real predecessor is two rows up.
                    if (row.Index == blfDataGridView.Rows.Count - 2)
                    {
                        UpdateRow(blfDataGridView.Rows.Count - 1, blfDataGridView.Rows.Count - 3, true);
                    }
                    else
                    {
                        UpdateRow(blfDataGridView.Rows.Count - 1, blfDataGridView.Rows.Count - 2, true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pairs a BLF number with its chosen DN; the caller passes a list of these in and reads the
    /// updated list after OK.
    /// </summary>
    public class CustomBLF
    {
        public int BlfNumber;
        public SOLLAVEX.Configuration.DN Dn;
        public CustomBLF(int blfNumber, SOLLAVEX.Configuration.DN dn)
        {
            BlfNumber = blfNumber;
            Dn = dn;
        }
    }
}
