/*
 * A wizard page that collects a list of user extensions, keeping the private Extension list and
 * the grid rows in step. Add asks GetNextExtensionNumber for a free number, opens ExtensionForm
 * with it, then appends the result to both the list and the grid. Delete finds the list entry by
 * matching the grid's first cell against ExtensionNumber, so the two stay paired by number rather
 * than by position. ValidatePage blocks moving on while the grid is empty, and ClearExtensions
 * empties both stores together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using _welriRen;

namespace _welriRen
{
    /// <summary>
    /// Wizard page hosted in a parent control and filling it; MainForm supplies the extension digit
    /// count.
    /// </summary>
    public class ExtensionsControl : WizardControl
    {
        private MainForm Main;
        private IContainer components;
        private GroupBox groupBox5;
        private Button DeleteExtensionBtn;
        private Button AddExtensionBtn;
        private DataGridView dgrUserExtension;
        private Label label14;
        private Label label15;
        private Panel panel5;
        private DataGridViewTextBoxColumn extNumber;
        private DataGridViewTextBoxColumn frName;
        private DataGridViewTextBoxColumn lsName;
        private DataGridViewTextBoxColumn EmailColumn;
        private DataGridViewTextBoxColumn MacColumn;
        private DataGridViewTextBoxColumn ModelColumn;
        private DataGridViewTextBoxColumn InterfaceColumn;

        /// <summary>
        /// Backing store for the Extensions property, which hands out this same instance, so
        /// callers see and can change the live list.
        /// </summary>
        private List<Extension> extensions = new List<Extension>();

        public ExtensionsControl(Control parent, MainForm mainform)
        {
            // Runs first so the grid and buttons exist before Parent and Dock are set.
            this.InitializeComponent();

            this.Parent = parent;
            this.Main = mainform;
            this.Dock = DockStyle.Fill;
        }

        public List<Extension> Extensions
        {
            get { return this.extensions; }
        }

        private void AddExtensionBtn_Click(object sender, EventArgs e)
        {
            // A null or empty result means every number of the configured length is taken.
            string nextExtensionNumber = this.GetNextExtensionNumber();
            if (!string.IsNullOrEmpty(nextExtensionNumber))
            {
                ExtensionForm extensionForm = new ExtensionForm(this.Main);
                // The suggested number's length is passed as the digit count, so the dialog works
                // with the same width as the suggestion.
                if (extensionForm.ExecuteDialog(this.extensions, nextExtensionNumber.Length, nextExtensionNumber) == DialogResult.OK)
                {
                    Extension extension = new Extension(extensionForm.Extension, extensionForm.FirstName, extensionForm.LastName, extensionForm.EmailAddress, extensionForm.MACaddress, extensionForm.PhoneModel, extensionForm.InterfaceIP, extensionForm.ExAuthID, extensionForm.ExAutPassword, extensionForm.ExVoicemPIN);
                    this.extensions.Add(extension);

                    // Clears every selection so that only the new row ends up selected, which also
                    // keeps the Delete button enabled through SelectionChanged.
                    foreach (DataGridViewRow row in this.dgrUserExtension.Rows)
                    {
                        row.Selected = false;
                    }

                    // The grid shows the first seven values; Mono refuses a row with more values than columns.
                    string[] cells = extension.ToArray();
                    Array.Resize(ref cells, this.dgrUserExtension.ColumnCount);
                    int index = this.dgrUserExtension.Rows.Add(cells);
                    this.dgrUserExtension.Rows[index].Selected = true;
                }
            }
            else
            {
                MessageBox.Show(LangDict.GetTranslation("extensions.msg.fullup"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void DeleteExtensionBtn_Click(object sender, EventArgs e)
        {
            if (this.dgrUserExtension.SelectedRows.Count > 0)
            {
                int index = this.dgrUserExtension.SelectedRows[0].Index;
                string selectedExt = this.dgrUserExtension.SelectedRows[0].Cells[0].Value.ToString();
                if (MessageBox.Show(LangDict.GetTranslation("extensions.msg.delete"), Program.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Walks the whole grid for the selected row; the grid allows only one selected
                    // row, so at most one entry is removed.
                    for (int i = 0; i < this.dgrUserExtension.Rows.Count; i++)
                    {
                        if (this.dgrUserExtension.Rows[i].Selected)
                        {
                            string selectedExtNumberToBeRemoved = this.dgrUserExtension.Rows[i].Cells[0].Value.ToString();
                            this.dgrUserExtension.Rows.RemoveAt(i);
                            int j;
                            // Linear search for the first list entry whose number equals the
                            // grid's first cell; if none matches, j ends at Count and the list is
                            // left unchanged.
                            for (j = 0; j < this.extensions.Count && this.extensions[j].ExtensionNumber != selectedExtNumberToBeRemoved; j++)
                            {
                            }
                            if (j < this.extensions.Count)
                            {
                                this.extensions.RemoveAt(j);
                            }
                        }
                    }
                }
            }
        }

        private void dgrUserExtension_SelectionChanged(object sender, EventArgs e)
        {
            // Delete is usable only while a row is selected; the designer starts it disabled.
            this.DeleteExtensionBtn.Enabled = this.dgrUserExtension.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Returns the lowest unused number with exactly ExtensionDigits digits, or null when the
        /// range is exhausted.
        /// </summary>
        private string GetNextExtensionNumber()
        {
            // With an empty grid the lowest number is returned straight away: for 3 digits this is
            // "1" plus two zeros, "100".
            if (this.dgrUserExtension.RowCount == 0)
                return "1" + Utility.RepeatChar('0', Main.ExtensionDigits - 1);

            int next = 1;
            // Builds 10^(digits-1) as the lower bound: for 3 digits, next = 100 and max = 1000, so
            // candidates run from 100 to 999.
            for (int i = 0; i < Main.ExtensionDigits - 1; i++)
                next *= 10;

            int max = next * 10;

            while (next < max)
            {
                bool alreadyused = false;
                // A candidate counts as used if an existing extension already has it.
                foreach (Extension ext in extensions)
                {
                    if (ext.ExtensionNumber == next.ToString())
                    {
                        alreadyused = true;
                        break;
                    }
                }

                // A candidate also counts as used if it appears in Program.reservExtensionList.
                foreach (string ss in Program.reservExtensionList)
                {
                    if (ss == next.ToString())
                    {
                        alreadyused = true;
                        break;
                    }
                }

                if (!alreadyused)
                    return next.ToString();

                next++;
            }

            // Every number in the range was used; the Add handler turns this into the "full"
            // message.
            return null;
        }

        public override bool ValidatePage()
        {
            // At least one extension must exist before the wizard can go on.
            if (this.dgrUserExtension.RowCount == 0)
            {
                MessageBox.Show(LangDict.GetTranslation("extensions.msg.toofew"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        public void ClearExtensions()
        {
            // Clears both stores together so the list and the grid never drift apart.
            this.extensions.Clear();
            this.dgrUserExtension.Rows.Clear();
        }

        private void ExtensionsControl_Load(object sender, EventArgs e)
        {
            //translations
            dgrUserExtension.Columns[0].Tag = "extensions.datagridcolumn.extension";
            dgrUserExtension.Columns[1].Tag = "extensions.datagridcolumn.firstname";
            dgrUserExtension.Columns[2].Tag = "extensions.datagridcolumn.lastname";
            dgrUserExtension.Columns[3].Tag = "extensions.datagridcolumn.email";
            dgrUserExtension.Columns[4].Tag = "extensions.datagridcolumn.macaddress";
            dgrUserExtension.Columns[5].Tag = "extensions.datagridcolumn.phonemodel";
            dgrUserExtension.Columns[6].Tag = "extensions.datagridcolumn.interface";

            BaseForm.TranslateControl(dgrUserExtension);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then defers to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.DeleteExtensionBtn = new System.Windows.Forms.Button();
            this.AddExtensionBtn = new System.Windows.Forms.Button();
            this.dgrUserExtension = new System.Windows.Forms.DataGridView();
            this.extNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.frName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MacColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterfaceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrUserExtension)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.DeleteExtensionBtn);
            this.groupBox5.Controls.Add(this.AddExtensionBtn);
            this.groupBox5.Controls.Add(this.dgrUserExtension);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Location = new System.Drawing.Point(11, 42);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(399, 238);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            // 
            // DeleteExtensionBtn
            // 
            this.DeleteExtensionBtn.Enabled = false;
            this.DeleteExtensionBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DeleteExtensionBtn.Location = new System.Drawing.Point(113, 209);
            this.DeleteExtensionBtn.Name = "DeleteExtensionBtn";
            this.DeleteExtensionBtn.Size = new System.Drawing.Size(100, 22);
            this.DeleteExtensionBtn.TabIndex = 2;
            this.DeleteExtensionBtn.Tag = "extensions.button.delete";
            this.DeleteExtensionBtn.Text = "&Delete ";
            this.DeleteExtensionBtn.UseVisualStyleBackColor = true;
            this.DeleteExtensionBtn.Click += new System.EventHandler(this.DeleteExtensionBtn_Click);
            // 
            // AddExtensionBtn
            // 
            this.AddExtensionBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AddExtensionBtn.Location = new System.Drawing.Point(7, 209);
            this.AddExtensionBtn.Name = "AddExtensionBtn";
            this.AddExtensionBtn.Size = new System.Drawing.Size(100, 22);
            this.AddExtensionBtn.TabIndex = 2;
            this.AddExtensionBtn.Tag = "extensions.button.add";
            this.AddExtensionBtn.Text = "&Add";
            this.AddExtensionBtn.UseVisualStyleBackColor = true;
            this.AddExtensionBtn.Click += new System.EventHandler(this.AddExtensionBtn_Click);
            // 
            // dgrUserExtension
            // 
            this.dgrUserExtension.AllowUserToAddRows = false;
            this.dgrUserExtension.AllowUserToDeleteRows = false;
            this.dgrUserExtension.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrUserExtension.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.extNumber,
            this.frName,
            this.lsName,
            this.EmailColumn,
            this.MacColumn,
            this.ModelColumn,
            this.InterfaceColumn});
            this.dgrUserExtension.Location = new System.Drawing.Point(7, 88);
            this.dgrUserExtension.MultiSelect = false;
            this.dgrUserExtension.Name = "dgrUserExtension";
            this.dgrUserExtension.ReadOnly = true;
            this.dgrUserExtension.RowHeadersVisible = false;
            this.dgrUserExtension.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgrUserExtension.ShowEditingIcon = false;
            this.dgrUserExtension.Size = new System.Drawing.Size(386, 117);
            this.dgrUserExtension.TabIndex = 1;
            this.dgrUserExtension.SelectionChanged += new System.EventHandler(this.dgrUserExtension_SelectionChanged);
            // 
            // extNumber
            // 
            this.extNumber.HeaderText = "Extension";
            this.extNumber.Name = "extNumber";
            this.extNumber.ReadOnly = true;
            // 
            // frName
            // 
            this.frName.HeaderText = "First Name";
            this.frName.Name = "frName";
            this.frName.ReadOnly = true;
            // 
            // lsName
            // 
            this.lsName.HeaderText = "Last Name";
            this.lsName.Name = "lsName";
            this.lsName.ReadOnly = true;
            // 
            // EmailColumn
            // 
            this.EmailColumn.HeaderText = "E-mail";
            this.EmailColumn.Name = "EmailColumn";
            this.EmailColumn.ReadOnly = true;
            // 
            // MacColumn
            // 
            this.MacColumn.HeaderText = "MAC Address";
            this.MacColumn.Name = "MacColumn";
            this.MacColumn.ReadOnly = true;
            // 
            // ModelColumn
            // 
            this.ModelColumn.HeaderText = "Model";
            this.ModelColumn.Name = "ModelColumn";
            this.ModelColumn.ReadOnly = true;
            // 
            // InterfaceColumn
            // 
            this.InterfaceColumn.HeaderText = "Interface";
            this.InterfaceColumn.Name = "InterfaceColumn";
            this.InterfaceColumn.ReadOnly = true;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(7, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(386, 46);
            this.label14.TabIndex = 0;
            this.label14.Tag = "extensions.label.text";
            this.label14.Text = "Now, create one or more internal extensions on Voxa Phone System. If you have suppo" +
    "rted IP Phones and follow the appropriate configuration guide the phones can be " +
    "provisioned automatically.";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(5, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(145, 13);
            this.label15.TabIndex = 0;
            this.label15.Tag = "extensions.label.title";
            this.label15.Text = "Create Users Extensions";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.label15);
            this.panel5.Location = new System.Drawing.Point(11, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(398, 28);
            this.panel5.TabIndex = 7;
            // 
            // ExtensionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.panel5);
            this.Name = "ExtensionsControl";
            this.Size = new System.Drawing.Size(802, 646);
            this.Load += new System.EventHandler(ExtensionsControl_Load);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrUserExtension)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
