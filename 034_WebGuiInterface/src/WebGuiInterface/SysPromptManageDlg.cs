/*
 * Lists the prompt sets from PhoneSystem.Root and works on whichever one is selected in the list
 * box. Set active writes the set's folder into the current-prompt parameter and passes the set to
 * the owner's delegate. Copy opens SysPromptCopyDlg, which calls back into CreateCopy; Copy and
 * Delete both end with LoadSets. LoadSets rebuilds the list and reselects the set held in
 * _current, matching it by folder.
 */
using System;
using System.IO;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Manages the prompt sets: Set active stores the chosen set's folder as the active set
    /// (ACPRMSET) and shows it; Copy makes a custom set from it (name asked by SysPromptCopyDlg,
    /// prompt files copied); Delete removes a custom set that is not the active one.
    /// </summary>
    public class SysPromptManageDlg : BaseForm
    {
        /// <summary>
        /// Called only after the parameter has been saved, so the owner learns of the new active
        /// set once it is stored.
        /// </summary>
        private readonly ManagePromptDelegate _setCurrent;
        /// <summary>
        /// The set to reselect after each rebuild, and the one Delete refuses to remove; it starts
        /// as the set passed in and changes only when Set active is clicked.
        /// </summary>
        private PromptSet _current;
        private Gizmox.WebGUI.Forms.ListBox setsListBox;
        private Gizmox.WebGUI.Forms.Button activeButton;
        private Gizmox.WebGUI.Forms.Button copyButton;
        private Gizmox.WebGUI.Forms.Button deleteButton;
        private Gizmox.WebGUI.Forms.Button closeButton;

        public SysPromptManageDlg(PromptSet current, ManagePromptDelegate setCurrent)
        {
            InitializeComponent();
            _current = current;
            _setCurrent = setCurrent;
            LoadSets();
        }

        private void LoadSets()
        {
            setsListBox.Items.Clear();
            foreach (PromptSet set in PhoneSystem.Root.GetPromptSets())
            {
                setsListBox.Items.Add(new GenericComboItem(set.PromptSetName, set));
                // The set is matched by Folder rather than by reference or name, so the active set
                // is still found after the list is rebuilt. If no set matches, this loop selects
                // nothing.
                if (_current != null && set.Folder == _current.Folder)
                    setsListBox.SelectedIndex = setsListBox.Items.Count - 1;
            }
        }

        private PromptSet Selected
        {
            // Each item's value holds its PromptSet. This is null when nothing is selected, and
            // the button handlers return early in that case.
            get { return setsListBox.SelectedItem == null ? null : (setsListBox.SelectedItem as GenericComboItem).value as PromptSet; }
        }

        private void activeButton_Click(object sender, EventArgs e)
        {
            PromptSet set = Selected;
            if (set == null)
                return;
            // The parameter is created the first time Set active is used, with the name and
            // description from its definition; later clicks reuse it and overwrite its value.
            Parameter prm = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.CurrPromptName.Name);
            if (prm == null)
            {
                prm = PhoneSystem.Root.CreateParameter();
                prm.Name = ParameterDefinitions.CurrPromptName.Name;
                prm.Description = ParameterDefinitions.CurrPromptName.Description;
            }
            // The folder is stored rather than the name, the same key that LoadSets and Delete use
            // to compare sets.
            prm.Value = set.Folder;
            prm.Save();
            _current = set;
            _setCurrent(set);
        }

        private void copyButton_Click(object sender, EventArgs e)
        {
            if (Selected == null)
                return;
            new SysPromptCopyDlg(new CreateCopyDelegate(CreateCopy)).ShowDialog();
        }

        /// <summary>
        /// Reads the current selection as the source and does not check it for null; Copy only
        /// opens the dialog when a set is selected.
        /// </summary>
        private void CreateCopy(string copyName, bool useAlternate)
        {
            PromptSet src = Selected;
            PromptSet copy = PhoneSystem.Root.CreatePromptSet();
            copy.PromptSetName = copyName.Trim();
            // A new GUID names the folder, so the copy does not share a directory with its source
            // or with other copies that have the same display name.
            copy.Folder = Guid.NewGuid().ToString();
            copy.Description = src.Description;
            copy.CultureCode = src.CultureCode;
            copy.LanguageCode = src.LanguageCode;
            copy.Version = src.Version;
            copy.PromptSetType = PromptSetType.Custom;
            copy.UseAlternateNumberPronunciation = useAlternate;
            copy.Prompts = src.Prompts;
            string setsDir = Path.Combine(Utilities.AppPath, Utilities.PromptsSet);
            string srcDir = Path.Combine(setsDir, src.Folder);
            string destDir = Path.Combine(setsDir, copy.Folder);
            Directory.CreateDirectory(destDir);
            // Only the files directly in the source folder are copied, not its subfolders. If the
            // source has no folder, the copy gets an empty one.
            if (Directory.Exists(srcDir))
                foreach (string file in Directory.GetFiles(srcDir))
                    File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), true);
            // The record is saved after the files are copied; if a copy throws, no record is
            // saved, but the new folder may already exist.
            copy.Save();
            LoadSets();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            PromptSet set = Selected;
            if (set == null)
                return;
            // Only custom sets that are not active can be deleted; the active check compares
            // folders with _current.
            if (set.PromptSetType != PromptSetType.Custom || (_current != null && set.Folder == _current.Folder))
            {
                MessageBox.Show(Language.GetTranslation("sysprompt.errdelete"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The record is deleted first and then its folder, along with everything in it; the
            // list is rebuilt afterwards so the set disappears.
            set.Delete();
            string dir = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsSet), set.Folder);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            LoadSets();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The four buttons are stacked right of the list, 30 px apart: Set active at y 12, Copy at
        /// 42, Delete at 72 and Close at 102. Each button's text is passed through
        /// Language.GetTranslation.
        /// </summary>
        private void InitializeComponent()
        {
            this.setsListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.activeButton = new Gizmox.WebGUI.Forms.Button();
            this.copyButton = new Gizmox.WebGUI.Forms.Button();
            this.deleteButton = new Gizmox.WebGUI.Forms.Button();
            this.closeButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.setsListBox.Location = new System.Drawing.Point(12, 12);
            this.setsListBox.Size = new System.Drawing.Size(260, 200);
            Gizmox.WebGUI.Forms.Button[] buttons = { activeButton, copyButton, deleteButton, closeButton };
            string[] texts = { "Set active", "Copy", "Delete", "Close" };
            EventHandler[] handlers = { activeButton_Click, copyButton_Click, deleteButton_Click, closeButton_Click };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new System.Drawing.Point(280, 12 + i * 30);
                buttons[i].Size = new System.Drawing.Size(90, 23);
                buttons[i].Text = Language.GetTranslation(texts[i]);
                buttons[i].Click += handlers[i];
                this.Controls.Add(buttons[i]);
            }
            this.ClientSize = new System.Drawing.Size(384, 224);
            this.Controls.Add(this.setsListBox);
            this.Text = Language.GetTranslation("Manage prompt sets");
            this.ResumeLayout(false);
        }
    }
}
