/*
 * Fills its list in the constructor from LangDict.GetLanguages. Every change of selection,
 * including those made while filling, sets LangDict.CurrentLanguage and asks MainForm to refresh
 * its strings. LanguageCode reads the chosen code from the selected _Language item. ValidatePage
 * requires only that some item is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// First wizard page: the language of the wizard and of the phone system (@LANGUAGE@). The
    /// list holds the languages LangDict found beside the program; choosing one translates the
    /// wizard at once.
    /// </summary>
    public class LanguageControl : WizardControl
    {
        MainForm _main;

        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private ListBox LanguageListBox;
        private Panel panel1;
        private Label label13;

        public LanguageControl(Control parent, MainForm mainform)
        {
            this.InitializeComponent();
            this.Parent = parent;
            // Must be set before the list is filled. Selecting an item there fires the change
            // handler wired in InitializeComponent, and that handler calls _main.UpdateStrings.
            _main = mainform;
            this.Dock = DockStyle.Fill;

            // English is preselected when it is in the list, else the first language.
            foreach (LangDict lang in LangDict.GetLanguages())
            {
                int i = LanguageListBox.Items.Add(new _Language(lang.Code, lang.LocalName, lang.Name));
                // The first language is taken at once while SelectedIndex is still -1, and a later
                // "en" then replaces it. For de, en, fr the selection goes to de, then to en, and
                // fr leaves it alone.
                if (lang.Code == "en" || LanguageListBox.SelectedIndex < 0)
                    LanguageListBox.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The code of the chosen language, lower case; "en" when nothing is chosen.
        /// </summary>
        public string LanguageCode
        {
            get
            {
                // The as cast gives null for an empty selection instead of throwing.
                _Language lang = LanguageListBox.SelectedItem as _Language;
                return lang == null ? "en" : lang.Code;
            }
        }

        public override bool ValidatePage()
        {
            // No item is selected when GetLanguages found no languages, leaving the list empty.
            if (LanguageListBox.SelectedIndex == -1)
            {
                MessageBox.Show(LangDict.GetTranslation("language.msg.select"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                LanguageListBox.Focus();
                return false;
            }
            return true;
        }

        public override void SetFocus()
        {
            LanguageListBox.Focus();
        }

        private void LanguageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set before UpdateStrings so the refresh uses the new language.
            LangDict.CurrentLanguage = LanguageCode;
            _main.UpdateStrings();
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LanguageListBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.LanguageListBox);
            this.groupBox1.Location = new System.Drawing.Point(11, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 238);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(386, 40);
            this.label1.TabIndex = 1;
            this.label1.Tag = "language.label.text";
            this.label1.Text = "Select the language of the wizard and of the phone system.";
            // 
            // LanguageListBox
            // 
            this.LanguageListBox.FormattingEnabled = true;
            this.LanguageListBox.Location = new System.Drawing.Point(10, 70);
            this.LanguageListBox.Name = "LanguageListBox";
            this.LanguageListBox.Size = new System.Drawing.Size(240, 147);
            this.LanguageListBox.TabIndex = 0;
            this.LanguageListBox.SelectedIndexChanged += new System.EventHandler(this.LanguageListBox_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(5, 7);
            this.label13.Name = "label13";
            this.label13.TabIndex = 0;
            this.label13.Tag = "language.label.title";
            this.label13.Text = "Language";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label13);
            this.panel1.Location = new System.Drawing.Point(11, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 28);
            this.panel1.TabIndex = 9;
            // 
            // LanguageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "LanguageControl";
            this.Size = new System.Drawing.Size(559, 443);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
