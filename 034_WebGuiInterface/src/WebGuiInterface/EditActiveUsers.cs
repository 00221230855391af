/*
 * Shows the accounts chosen on the LDAP screen in an editable grid, one row per entry of the
 * dictionary passed to the constructor. Each row's Tag holds that entry's key, which ties the row
 * back to its entry. When an entry updates an existing extension, cells whose values differ from
 * that extension are shown in red. Finish validates each row's email, PIN and SIP ID and stops at
 * the first bad one. It then copies the cells back into the dictionary and runs SaveExts through
 * AsyncOp, which records any failure in _savedExc and deletes the extensions created in that run.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

using SOLLAVEX.Configuration;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using WebGuiInterface.Base_Controls;
using WebGuiInterface.LDAP;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;

namespace WebGuiInterface
{
    public class EditActiveUsers : BaseControl
    {
        #region Private Vars
        /// <summary>
        /// The same dictionary instance handed to the constructor; grid rows find their entry
        /// through the key stored in row.Tag, and FillData writes the edited values back into this
        /// dictionary.
        /// </summary>
        Dictionary<string, LocalExtension> _selAccountsDict;
        
        Tenant _tenant;
        LDapAdvOpt _advOpts;
        /// <summary>
        /// Set by SaveExts when saving fails; finishButton_Click clears it before calling AsyncOp
        /// and reads it right after AsyncOp returns to decide between an error box and closing the
        /// form.
        /// </summary>
        Exception _savedExc;
        #endregion
        #region Public Methods
        /// <summary>
        /// Drops the dictionary reference and disposes the grid through DisposeGrid before the
        /// designer container and the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _selAccountsDict = null;
            DisposeGrid(editExtDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Button backButton;
        private Gizmox.WebGUI.Forms.Button finishButton;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.DataGridView editExtDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn extensionNumberClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn firstNameClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn lastNameClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn emailClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn idPasswClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn pinNoClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn outCallerIdClmn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn sipIdClmn;
        private Gizmox.WebGUI.Forms.Label hlpLabel;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn mobileClmn;

        /// <summary>
        /// Every lookup by name elsewhere, such as Cells["mobileClmn"], depends on the column Name
        /// values set here. The order of columns in AddRange must match the order of the values
        /// passed positionally to Rows.Add in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.finishButton = new Gizmox.WebGUI.Forms.Button();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.editExtDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.extensionNumberClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.firstNameClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.lastNameClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.emailClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.mobileClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.idPasswClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.pinNoClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.outCallerIdClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.sipIdClmn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.editExtDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(3, 3);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "backbtn";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Location = new System.Drawing.Point(84, 3);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "finishbtn";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Bottom | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.backButton);
            this.panel1.Controls.Add(this.finishButton);
            this.panel1.Location = new System.Drawing.Point(669, 232);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(161, 29);
            this.panel1.TabIndex = 3;
            // 
            // editExtDataGridView
            // 
            this.editExtDataGridView.AllowUserToAddRows = false;
            this.editExtDataGridView.AllowUserToDeleteRows = false;
            this.editExtDataGridView.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.editExtDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.editExtDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.editExtDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.editExtDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.editExtDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.extensionNumberClmn,
            this.firstNameClmn,
            this.lastNameClmn,
            this.emailClmn,
            this.mobileClmn,
            this.idPasswClmn,
            this.pinNoClmn,
            this.outCallerIdClmn,
            this.sipIdClmn});
            this.editExtDataGridView.ItemsPerPage = 500;
            this.editExtDataGridView.Location = new System.Drawing.Point(16, 36);
            this.editExtDataGridView.MultiSelect = false;
            this.editExtDataGridView.Name = "editExtDataGridView";
            this.editExtDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.editExtDataGridView.RowHeadersVisible = false;
            this.editExtDataGridView.RowHeadersWidth = 50;
            this.editExtDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.CellSelect;
            this.editExtDataGridView.Size = new System.Drawing.Size(814, 189);
            this.editExtDataGridView.TabIndex = 1;
            // 
            // extensionNumberClmn
            // 
            this.extensionNumberClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.extensionNumberClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.extensionNumberClmn.HeaderText = "editactiveusers.extno";
            this.extensionNumberClmn.MaxInputLength = -1;
            this.extensionNumberClmn.Name = "extensionNumberClmn";
            this.extensionNumberClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.extensionNumberClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.extensionNumberClmn.Width = 110;
            // 
            // firstNameClmn
            // 
            this.firstNameClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.firstNameClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.firstNameClmn.HeaderText = "editactiveusers.fname";
            this.firstNameClmn.MaxInputLength = -1;
            this.firstNameClmn.Name = "firstNameClmn";
            this.firstNameClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.firstNameClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.firstNameClmn.Width = 100;
            // 
            // lastNameClmn
            // 
            this.lastNameClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lastNameClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.lastNameClmn.HeaderText = "editactiveusers.lname";
            this.lastNameClmn.MaxInputLength = -1;
            this.lastNameClmn.Name = "lastNameClmn";
            this.lastNameClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.lastNameClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.lastNameClmn.Width = 135;
            // 
            // emailClmn
            // 
            this.emailClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.emailClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.emailClmn.HeaderText = "editactiveusers.email";
            this.emailClmn.MaxInputLength = -1;
            this.emailClmn.Name = "emailClmn";
            this.emailClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.emailClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.emailClmn.Width = 70;
            // 
            // mobileClmn
            // 
            this.mobileClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.mobileClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.mobileClmn.HeaderText = "activeusers.mobile";
            this.mobileClmn.MaxInputLength = -1;
            this.mobileClmn.Name = "mobileClmn";
            this.mobileClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.mobileClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.mobileClmn.Width = 100;
            // 
            // idPasswClmn
            // 
            this.idPasswClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.idPasswClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.idPasswClmn.HeaderText = "editactiveusers.idpassw";
            this.idPasswClmn.MaxInputLength = -1;
            this.idPasswClmn.Name = "idPasswClmn";
            this.idPasswClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.idPasswClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.idPasswClmn.Width = 130;
            //
            // pinNoClmn
            // 
            this.pinNoClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.pinNoClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.pinNoClmn.HeaderText = "editactiveusers.pinno";
            this.pinNoClmn.MaxInputLength = -1;
            this.pinNoClmn.Name = "pinNoClmn";
            this.pinNoClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.pinNoClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.pinNoClmn.Width = 100;
            // 
            // outCallerIdClmn
            // 
            this.outCallerIdClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.outCallerIdClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.outCallerIdClmn.HeaderText = "editactiveusers.outboundcallid";
            this.outCallerIdClmn.MaxInputLength = -1;
            this.outCallerIdClmn.Name = "outCallerIdClmn";
            this.outCallerIdClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.outCallerIdClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.outCallerIdClmn.Width = 100;
            // 
            // sipIdClmn
            // 
            this.sipIdClmn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sipIdClmn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.sipIdClmn.HeaderText = "editactiveusers.sipid";
            this.sipIdClmn.MaxInputLength = -1;
            this.sipIdClmn.Name = "sipIdClmn";
            this.sipIdClmn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.sipIdClmn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.sipIdClmn.Width = 100;
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(16, 8);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(814, 14);
            this.hlpLabel.TabIndex = 4;
            this.hlpLabel.Text = "editactiveusers.hlplbl";
            // 
            // EditActiveUsers
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.hlpLabel);
            this.Controls.Add(this.editExtDataGridView);
            this.Controls.Add(this.panel1);
            this.Size = new System.Drawing.Size(849, 263);
            this.Text = "EditActiveUsers";
            ((System.ComponentModel.ISupportInitialize)(this.editExtDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only stores the arguments; the grid stays empty until OnLoad fills it.
        /// </summary>
        public EditActiveUsers(Dictionary<string, LocalExtension> selAccountsDict, LDapAdvOpt advOpts, Tenant tenant)
        {
            InitializeComponent();
            _selAccountsDict = selAccountsDict;
            _advOpts = advOpts;
            _tenant = tenant;
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Builds the rows before base.OnLoad runs. Any exception is shown in a message box rather
        /// than thrown, so base.OnLoad still runs, possibly with only some rows added.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                int nr;
                DataGridViewRow newRow;
                DNProperty mobileProp;
                foreach (KeyValuePair<string, LocalExtension> item in _selAccountsDict)
                {
                    
                    // Values are positional and follow the column order set in
                    // InitializeComponent; the returned index locates the new row for highlighting
                    // and tagging.
                    nr = editExtDataGridView.Rows.Add(item.Value.Number, item.Value.FirstName,
                        item.Value.LastName, item.Value.EmailAddress, item.Value.MobileNo,
                        item.Value.AuthPassword, item.Value.VMPIN, item.Value.OutboundCallerID,
                        item.Value.SIPID);
                    newRow = editExtDataGridView.Rows[nr];
                    // Entries without ExtToUpdate are new extensions, so there is nothing to
                    // compare against and no cell is highlighted.
                    if (item.Value.ExtToUpdate != null)
                    {
                        // The mobile number is read from a named property of the extension, not
                        // from a field; if that property is missing, the mobile cell is not
                        // compared. Example: a stored value of "5551234" against a cell value of
                        // "5559999" turns the cell red.
                        mobileProp = item.Value.ExtToUpdate.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);

                        if (mobileProp != null && newRow.Cells["mobileClmn"].Value != null
                            && !mobileProp.Value.Equals(newRow.Cells["mobileClmn"].Value))
                        {
                            newRow.Cells["mobileClmn"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        // The password, PIN, caller ID and SIP ID cells are compared with the
                        // matching fields of the extension; a null cell skips its comparison.
                        if (newRow.Cells["idPasswClmn"].Value != null
                            && !item.Value.ExtToUpdate.AuthPassword.Equals(newRow.Cells["idPasswClmn"].Value))
                        {
                            newRow.Cells["idPasswClmn"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        if (newRow.Cells["pinNoClmn"].Value != null
                            && !item.Value.ExtToUpdate.VMPIN.Equals(newRow.Cells["pinNoClmn"].Value))
                        {
                            newRow.Cells["pinNoClmn"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        if (newRow.Cells["outCallerIdClmn"].Value != null
                            && !item.Value.ExtToUpdate.OutboundCallerID.Equals(newRow.Cells["outCallerIdClmn"].Value))
                        {
                            newRow.Cells["outCallerIdClmn"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        if (newRow.Cells["sipIdClmn"].Value != null
                            && !item.Value.ExtToUpdate.SIPID.Equals(newRow.Cells["sipIdClmn"].Value))
                        {
                            newRow.Cells["sipIdClmn"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                    // FillData and finishButton_Click call Tag.ToString() and use the result as
                    // the dictionary key, so every row needs this tag.
                    editExtDataGridView.Rows[nr].Tag = item.Key;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Swaps this control out of the parent panel for a new LdapOptions built from the saved
        /// advanced options.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            Utilities.ControlToPanel(this.Parent as Panel, new LdapOptions(_advOpts));
            // Calls the base OnLoad directly, which skips this class's override, so no rows are
            // added again.
            base.OnLoad(e);
        }

        /// <summary>
        /// Copies each row's cell text into its LocalExtension and stores a null cell as "". AuthID
        /// and LdapUniqueID have no column, so they keep the values already in the entry. Called
        /// only after every row has passed validation.
        /// </summary>
        private void FillData()
        {
            string rowKey;
            LocalExtension rowExt;

            foreach (DataGridViewRow row in editExtDataGridView.Rows)
            {
                // A key missing from the dictionary makes the indexer throw, and the caller's
                // catch reports it.
                rowKey = row.Tag.ToString();
                rowExt = _selAccountsDict[rowKey];
                rowExt.Number = row.Cells["extensionNumberClmn"].Value != null ? row.Cells["extensionNumberClmn"].Value.ToString() : "";
                rowExt.FirstName = row.Cells["firstNameClmn"].Value != null ? row.Cells["firstNameClmn"].Value.ToString() : "";
                rowExt.LastName = row.Cells["lastNameClmn"].Value != null ? row.Cells["lastNameClmn"].Value.ToString() : "";
                rowExt.EmailAddress = row.Cells["emailClmn"].Value != null ? row.Cells["emailClmn"].Value.ToString() : "";
                rowExt.MobileNo = row.Cells["mobileClmn"].Value != null ? row.Cells["mobileClmn"].Value.ToString() : "";
                rowExt.AuthPassword = row.Cells["idPasswClmn"].Value != null ? row.Cells["idPasswClmn"].Value.ToString() : "";
                rowExt.VMPIN = row.Cells["pinNoClmn"].Value != null ? row.Cells["pinNoClmn"].Value.ToString() : "";
                rowExt.OutboundCallerID = row.Cells["outCallerIdClmn"].Value != null ? row.Cells["outCallerIdClmn"].Value.ToString() : "";
                rowExt.SIPID = row.Cells["sipIdClmn"].Value != null ? row.Cells["sipIdClmn"].Value.ToString() : "";

                _selAccountsDict[rowKey] = rowExt;
            }
        }

        /// <summary>
        /// Validates the rows, then copies the edits back, saves, and closes the hosting BaseForm
        /// only if no save error was recorded. Any validation failure returns before the dictionary
        /// is touched.
        /// </summary>
        private void finishButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Tenant DNs and extensions are fetched once and reused for every row's SIP ID
                // uniqueness check.
                DN[] dnArr = _tenant.GetDN();
                Extension[] extArr = _tenant.GetExtensions();
                Dictionary<string, string> existSipIds = new Dictionary<string, string>();

                foreach (DataGridViewRow row in editExtDataGridView.Rows)
                {
                    // Collects the SIP IDs of all rows before checking any of them, so a row is
                    // tested against rows further down as well as those above it. The keys come
                    // from the dictionary, so they are distinct.
                    existSipIds.Add(row.Tag.ToString(), row.Cells["sipIdClmn"].Value != null ? row.Cells["sipIdClmn"].Value.ToString() : "");
                }
                LocalExtension rowExt;
                foreach (DataGridViewRow row in editExtDataGridView.Rows)
                {
                    rowExt = _selAccountsDict[row.Tag.ToString()];
                    // An empty email is accepted; only non-empty values must match
                    // Utilities.EmailRegEx.
                    if (row.Cells["emailClmn"].Value != null && row.Cells["emailClmn"].Value.ToString() != string.Empty
                        && !Utilities.EmailRegEx.IsMatch(row.Cells["emailClmn"].Value.ToString()))
                    {
                        //Mark the invalid row
                        row.Selected = true;
                        // Refreshes the grid so the selected bad row shows before the modal
                        // message.
                        editExtDataGridView.Update();
                        // The %%user%% placeholder in the translated text is replaced with the
                        // row's first name.
                        MessageBox.Show(Language.GetTranslation("activeusers.invalidmailaddr").Replace("%%user%%",
                            row.Cells["firstNameClmn"].Value.ToString()),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A null PIN cell is accepted; otherwise the PIN must be no longer than
                    // Extension.MaxFieldLengthVMPIN and must match Utilities.NumericRegExp.
                    if (row.Cells["pinNoClmn"].Value != null
                        && (row.Cells["pinNoClmn"].Value.ToString().Length > Extension.MaxFieldLengthVMPIN
                        || !Utilities.NumericRegExp.IsMatch(row.Cells["pinNoClmn"].Value.ToString())))
                    {
                        //Mark the invalid row
                        row.Selected = true;
                        editExtDataGridView.Update();
                        MessageBox.Show(Language.GetTranslation("activeusers.invalidpin"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (row.Cells["sipIdClmn"].Value != null
                        && !IsValidSipID(row.Cells["sipIdClmn"].Value.ToString(), row.Tag.ToString(), dnArr, extArr,
                                        existSipIds, rowExt.ExtToUpdate))
                    {
                        //Mark the invalid row
                        row.Selected = true;
                        editExtDataGridView.Update();
                        MessageBox.Show(Language.GetTranslation("activeusers.invalidsipid"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Edits reach the dictionary only here, after every row is valid, so SaveExts
                // reads the values shown in the grid.
                FillData();
                _savedExc = null;
                // Runs SaveExts with the translated "saving" text; _savedExc was reset just above
                // so that a stale error cannot block closing.
                AsyncOp(null, SaveExts, Language.GetTranslation("saving"), false, false);
                if (_savedExc != null)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + _savedExc.Message,
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //if everything saved well we can close this
                if (_savedExc == null && this.Parent.Parent != null)
                    ((Parent.Parent as BaseForm)).Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the edited fields onto either a new extension created under the row's number or
        /// the extension being updated, saves it, then writes the mobile number and LDAP ID as
        /// properties. The properties are written after Save, so a failure there deletes a newly
        /// created extension before rethrowing; SaveExts catches it and deletes the earlier created ones.
        /// </summary>
        private Extension SaveExtension(LocalExtension ext)
        {
            Extension newExt;
            if (ext.ExtToUpdate == null)
                newExt = _tenant.CreateExtension(ext.Number);
            else //update existing extension
                newExt = ext.ExtToUpdate;
            newExt.Number = ext.Number;
            newExt.FirstName = ext.FirstName;
            newExt.LastName = ext.LastName;
            newExt.EmailAddress = ext.EmailAddress;
            newExt.AuthID = ext.AuthID;
            newExt.AuthPassword = ext.AuthPassword;
            newExt.VMPIN = ext.VMPIN;
            newExt.SIPID = ext.SIPID;
            newExt.OutboundCallerID = ext.OutboundCallerID;
            newExt.Save();

            try
            {
                // Surrounding spaces and hyphens are removed before the mobile number is stored: "
                // 555-123-4567 " becomes "5551234567".
                Utilities.CreateOrUpdateProp(newExt, ext.MobileNo.Trim().Replace("-", string.Empty), ParameterDefinitions.MobileNumber);
                Utilities.CreateOrUpdateProp(newExt, ext.LdapUniqueID, ParameterDefinitions.LdapID);
            }
            catch (Exception)
            {
                if (ext.ExtToUpdate == null)
                {
                    try
                    {
                        newExt.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Rethrown so that SaveExts stops and rolls back the extensions it created
                // earlier.
                throw;
            }

            return newExt;
        }

        /// <summary>
        /// Saves each dictionary entry in turn. The first failure ends the loop, stores the
        /// exception in _savedExc and deletes the extensions created in this run. Existing
        /// extensions that were already updated keep their saved changes. Errors while deleting are
        /// ignored.
        /// </summary>
        private void SaveExts(object dummy)
        {

            List<Extension> createdExts = new List<Extension>();
            try
            {
                Extension newExt;
                foreach (KeyValuePair<string, LocalExtension> item in _selAccountsDict)
                {
                    newExt = SaveExtension(item.Value);
                    // Added only after SaveExtension returns, because an extension whose property
                    // write failed has already been deleted inside SaveExtension.
                    if (item.Value.ExtToUpdate == null)
                        createdExts.Add(newExt);
                    try
                    {
                        // Provisioning and default profile errors are swallowed, so they neither
                        // count as save failures nor trigger the rollback.
                        SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(Path.Combine(Utilities.AppPath, Utilities.ProvisioningPath), newExt);
                        if (item.Value.ExtToUpdate == null) //don't do it on extension update
                            Utilities.CreateDefProfiles(newExt, ExtProfileStatus.Available);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception saveEx)
            {
                _savedExc = saveEx;
                foreach (Extension createdExt in createdExts)
                {
                    try
                    {
                        createdExt.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a badly formed ID or for one already used by another row, another DN
        /// number or another extension's SIP ID. The tenant arrays are the snapshot taken before
        /// saving.
        /// </summary>
        private bool IsValidSipID(string sipID, string rowKey, DN[] dnArr, Extension[] extArr,
                                Dictionary<string, string> existSipIds, Extension updatedExt)
        {
            // Only the start is anchored, so the pattern checks that the ID begins with a letter
            // or digit; the EndsWith tests below reject a trailing "@" or ".".
            Regex regExp = new Regex("^[A-Za-z0-9](([_\\.\\-]?[a-zA-Z0-9]+)*)");
            if (sipID != string.Empty)
            {
                if (!regExp.IsMatch(sipID) || sipID.EndsWith("@") || sipID.EndsWith("."))
                {
                    return false;
                }
            }
            // An empty ID is valid and skips every uniqueness check.
            if (sipID.Trim().Equals(string.Empty))
            {
                return true;
            }
            // The row's own key is skipped so that an ID does not clash with itself; matching is
            // exact and case-sensitive.
            foreach (KeyValuePair<string, string> existSipId in existSipIds)
            {
                if (!existSipId.Key.Equals(rowKey)
                    && existSipId.Value.Equals(sipID))
                {
                    return false;
                }
            }

            // An ID equal to any DN number is rejected. The DN being updated is excluded by
            // reference; for a new extension updatedExt is null, so no DN is excluded.
            foreach (DN currDn in dnArr)
            {
                if (updatedExt != currDn && currDn.Number.Equals(sipID))
                {
                    return false;
                }
            }
            // Rejects an ID already used as the SIP ID of any other extension, again excluding the
            // extension being updated by reference.
            foreach (Extension currExt in extArr)
            {
                if (updatedExt != currExt && currExt.SIPID.Equals(sipID))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
