/*
 * Shows the prompts of one prompt set in a grid and lets the user play, download, replace, record
 * or filter the sound file behind each prompt. OnLoad picks the set whose folder matches a stored
 * parameter and passes it to LoadPrompts. LoadPrompts fills the grid, tags each row with its
 * Prompt, stores the set's Prompt array on the grid and snapshots the rows for filtering. Toolbar
 * clicks read the selected row's Prompt and join its filename onto _currentDirectory, so that
 * field must follow the loaded set. Playing stores a path in _filePath and then opens this
 * component's gateway, whose ProcessRequest streams that file.
 */
using System;
using System.IO;
using SOLLAVEX.Configuration;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Resources;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.System_Prompts;

namespace WebGuiInterface
{
    public partial class SysPrompts : BaseControl, IGatewayComponent
    {
        // Gateway
        private string _filePath;

        // Selected prompt
        private PromptSet _currentPrompt;

        // The current selected directory
        private string _currentDirectory;

        // For the grid filter (search)
        private List<System.Windows.Forms.DataGridViewRow> _promptsFilterList;

        // Only for the allowed version
        private SelectRecordExt _recordPrompt;

        #region Functions

        #region [Constructor]

        public SysPrompts()
        {
            // Initialize stuff
            InitializeComponent();

            // The filter snapshot starts empty and is refilled by each LoadPrompts call.
            _promptsFilterList = new List<System.Windows.Forms.DataGridViewRow>();
            _filePath = string.Empty;
            // Until OnLoad or SetCurrentPrompt picks a set, file paths resolve against the root
            // prompts folder with no set subfolder.
            _currentDirectory = System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsSet);

            // Set the active prompt label (not selected prompt set, because prompt choices are different from promptsets)
            labelToolBarButton.Pushed = false;
        }

        #endregion

        #region [OnLoad]

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The stored parameter names the folder of the active prompt set, and the loop
                // below takes the first set whose Folder equals that value.
                Parameter CurrPromptIdParam = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.CurrPromptName.Name);
                PromptSet[] Prompts = PhoneSystem.Root.GetPromptSets();

                // Set current prompt corresponding to the "CurrPromptCoice"
                foreach (PromptSet Prompt in Prompts)
                {
                    // If the parameter is missing or no set matches, nothing loads: the grid stays
                    // empty and _currentPrompt stays null.
                    if (CurrPromptIdParam != null && CurrPromptIdParam.Value.Equals(Prompt.Folder))
                    {
                        _currentPrompt = Prompt;
                        // Example: a set with Folder "X" gives AppPath, then PromptsSet, then X,
                        // the directory its prompt files are read from and saved to.
                        _currentDirectory = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsSet), Prompt.Folder);
                        LoadPrompts(_currentPrompt);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported in a message box instead of propagating, so the base
                // load below still runs.
                MessageBox.Show(Language.GetTranslation("An exception occurred in function OnLoad") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        #endregion

        #region [On Toolbar button clicked]

        /// <summary>
        /// One handler serves every toolbar button with a Click subscription and branches on which
        /// button raised the event.
        /// </summary>
        public void OnToolButtonClick(object sender, EventArgs e)
        {
            if (sender == playToolButton)
            {
                // Play, record and play-by-phone all need a selected row, whose Tag holds the
                // Prompt set in LoadPrompts; without one the click does nothing.
                if (sysPromptsDataGridView.SelectedRows.Count <= 0) return;

                // _filePath must be set before the gateway link opens, because ProcessRequest
                // serves whatever path this field holds when the request arrives.
                _filePath = System.IO.Path.Combine(_currentDirectory, ((Prompt)sysPromptsDataGridView.SelectedRows[0].Tag).Filename);

                LinkParameters linkTarget = new LinkParameters();
                linkTarget.Target = "_self";
                // The reference targets this component as a gateway, so the browser request is
                // answered by ProcessRequest; "_self" opens it in the current window.
                Link.Open(new GatewayReference(this, "MusicFile"), linkTarget);
            }

            // Filter list 
            else if (sender == showFilterToolButton)
            {
                // The toggle's pushed state after the click decides whether the filter bar is
                // shown.
                filterPanel.Visible = showFilterToolButton.Pushed;
                if (!showFilterToolButton.Pushed)
                {
                    // Clearing the text fires TextChanged, which calls CheckFilterText with an
                    // empty string and so puts every snapshotted row back in the grid.
                    filterTextBox.Text = string.Empty;
                }
                Update();
            }

            else if (sender == browseToolButton)
            {
                // The upload itself is handled in browseDlg_FileOk; MaxFileSize caps the accepted
                // size.
                OpenFileDialog browseDlg = new OpenFileDialog();
                browseDlg.Multiselect = false;
                browseDlg.MaxFileSize = Utilities.MaxFileSize;
                browseDlg.Title = Language.GetTranslation("Choose a file");
                browseDlg.FileOk += new System.ComponentModel.CancelEventHandler(browseDlg_FileOk);
                browseDlg.ShowDialog();
            }

            else if (sender == recordToolButton)
            {
                if (sysPromptsDataGridView.SelectedRows.Count <= 0) return;

                string fileName = System.IO.Path.Combine(_currentDirectory, ((Prompt)sysPromptsDataGridView.SelectedRows[0].Tag).Filename);

                // Only one record dialog is kept: the previous one is disposed before a new one
                // replaces it.
                if (_recordPrompt != null) _recordPrompt.Dispose();
                _recordPrompt = new SelectRecordExt(fileName, true, true);
                _recordPrompt.ShowDialog();
            }

            else if (sender == playByPhoneToolButton)
            {
                if (sysPromptsDataGridView.SelectedRows.Count <= 0) return;

                string fileName = System.IO.Path.Combine(_currentDirectory, ((Prompt)sysPromptsDataGridView.SelectedRows[0].Tag).Filename);

                if (_recordPrompt != null) _recordPrompt.Dispose();
                // Same as the record branch except that the second constructor argument is false.
                _recordPrompt = new SelectRecordExt(fileName, false, true);
                _recordPrompt.ShowDialog();
            }
            
            else
            {
                // Any other subscribed sender, which is the manage button, opens the manage dialog
                // with the current set; its delegate reports the chosen set through
                // SetCurrentPrompt.
                SysPromptManageDlg ManagePromptsDlg = new SysPromptManageDlg(_currentPrompt, new ManagePromptDelegate(SetCurrentPrompt));
                ManagePromptsDlg.ShowDialog();
            }
        }

        #region [browseDlg_FileOk] Browse file

        /// <summary>
        /// Saves the uploaded file into the current set's folder under its own file name, points
        /// the selected prompt at that name and saves the set.
        /// </summary>
        private void browseDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = ((OpenFileDialog)sender);
                // Nothing is written or saved unless a file came back with a nonzero length; the
                // dialog is disposed once this is handled.
                if (dlg.Files.Count > 0)
                {
                    HttpPostedFileHandle saveFile = dlg.Files[0];
                    if (saveFile.ContentLength > 0)
                    {
                        // GetFileName drops any client-side path, so an upload posted as
                        // "C:\a\hello.wav" is stored as hello.wav in _currentDirectory.
                        string fileName = System.IO.Path.GetFileName(saveFile.PostedFileName);

                        saveFile.SaveAs(System.IO.Path.Combine(_currentDirectory, fileName));

                        if (sysPromptsDataGridView.SelectedRows.Count > 0)
                        {
                            // Column 1 holds the filename, so the row shows the new name at once.
                            sysPromptsDataGridView.SelectedRows[0].Cells[1].Value = fileName;

                            // Check if surted file name could be different from prompt object in grid tag.
                            if (((Prompt[])sysPromptsDataGridView.Tag)[sysPromptsDataGridView.SelectedRows[0].Index].ID
                                 != ((Prompt)sysPromptsDataGridView.SelectedRows[0].Tag).ID)
                            {
                                // Reached when the Prompt at the row's index has a different ID
                                // from the row's own Prompt, as after filtering re-adds rows in
                                // another order; the loop then finds the array entry by ID.
                                Prompt[] prompts = sysPromptsDataGridView.Tag as Prompt[];
                                Prompt selectedPrompt = (Prompt)sysPromptsDataGridView.SelectedRows[0].Tag;
                                for (int i = 0; i < prompts.Length; i++)
                                {
                                    if (prompts[i].ID == selectedPrompt.ID)
                                    {
                                        prompts[i].Filename = fileName;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                ((Prompt[])sysPromptsDataGridView.Tag)[sysPromptsDataGridView.SelectedRows[0].Index].Filename = fileName;
                            }
                        }

                        // The grid's Tag array, now holding the new filename, is written back into
                        // the set before it is saved.
                        _currentPrompt.Prompts = sysPromptsDataGridView.Tag as Prompt[];
                        _currentPrompt.Save();
                    }
                }
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred in function browseDlg_FileOk") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #region [SetCurrentPrompt]

        /// <summary>
        /// Callback for the manage dialog: switches to the chosen set, moves _currentDirectory to
        /// its folder, because the toolbar handlers build file paths from it, and reloads the grid.
        /// </summary>
        private void SetCurrentPrompt(PromptSet promptSet)
        {
            _currentPrompt = promptSet;
            _currentDirectory = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsSet), promptSet.Folder);
            LoadPrompts(_currentPrompt);
        }

        #endregion

        #region [LoadPrompts]

        // Initializes the datagrid
        private void LoadPrompts(PromptSet promptSet)
        {
            // Example: for a set named "Main" the label reads the translated heading followed by
            // ":   Main   ".
            labelToolBarButton.Text = Language.GetTranslation("sysprompt.toolbar.activprompt") + ":   " + promptSet.PromptSetName + "   ";

            // Only custom sets accept uploaded files.
            browseToolButton.Enabled = (promptSet.PromptSetType == PromptSetType.Custom);

            // Disable the record prompt feature for default prompts
            recordToolButton.Enabled = (promptSet.Folder != "8210986B-9412-497f-AD77-3A554F4A9BDB");

            string transcription = string.Empty;

            // Strip formatting tags and whitespace characters from the transcription
            sysPromptsDataGridView.Rows.Clear();
            // Each row gets a cleaned transcription in column 0 and the filename in column 1, and
            // carries its Prompt in Tag for the toolbar handlers.
            foreach (SOLLAVEX.Configuration.Prompt record in promptSet.Prompts)
            {
                transcription = record.Transcription;
                if (transcription.Contains("<I>"))
                {
                    transcription = transcription.Replace("<I>", "");
                    transcription = transcription.Replace("</I>", "");
                }
                
                if (transcription.Contains("<B>"))
                {
                    transcription = transcription.Replace("<B>", "");
                    transcription = transcription.Replace("</B>", "");
                }

                if (transcription.Contains("\r") || transcription.Contains("\n") || transcription.Contains("\t"))
                {
                    transcription = transcription.Replace("\r", "");
                    transcription = transcription.Replace("\n", "");
                    transcription = transcription.Replace("\t", "");
                }

                // Example: "<B>Hello</B>\r\n" becomes "Hello" after the replacements and "  Hello"
                // after this two-space indent.
                transcription = transcription.Insert(0, "  ");

                int index = sysPromptsDataGridView.Rows.Add(new object[] { transcription, record.Filename });
                System.Windows.Forms.DataGridViewRow row = sysPromptsDataGridView.Rows[index];
                row.Tag = record;
            }

            // browseDlg_FileOk reads this array by row index and writes it back into the set.
            sysPromptsDataGridView.Tag = promptSet.Prompts;
            if (sysPromptsDataGridView.Rows.Count > 0)
            {
                sysPromptsDataGridView.Rows[0].Selected = true;
            }
            else
            {
                // With no prompts nothing can be selected, so the file actions are switched off.
                browseToolButton.Enabled    = false;
                playToolButton.Enabled      = false;

                // Only for allowed version
                playByPhoneToolButton.Enabled   = false;
                recordToolButton.Enabled        = false;
            }

            // Only for allowed version
            if (Utilities.IsFreeVersion)
            {
                // These two stay off in the free version even when the set has prompts.
                playByPhoneToolButton.Enabled   = false;
                recordToolButton.Enabled        = false;
            }

            // For the grid filter (function CheckFilterText(..)) copy grid rows
            _promptsFilterList.Clear();
            // Holds the full row set so CheckFilterText can remove rows and add them back later.
            foreach (System.Windows.Forms.DataGridViewRow row in sysPromptsDataGridView.Rows)
            {
                if (row != null)
                {
                    _promptsFilterList.Add(row);
                }
            }
        }

        #endregion

        #region [ProcessRequest] Gateway

        /// <summary>
        /// Answers the gateway request opened by the play button by sending the file at _filePath
        /// as an attachment download.
        /// </summary>
        void IGatewayComponent.ProcessRequest(IContext objContext, String strAction)
        {
            objContext.HttpContext.Response.ContentType = "music/wav";
            // Spaces in the name become underscores in the header only, e.g. "my prompt.wav" is
            // sent as my_prompt.wav while the file is read from its real path.
            string filename = System.IO.Path.GetFileName(_filePath).Replace(" ", "_");
            objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + filename);

            // Writes a file, preceded with a download dialog, to the client's browser
            objContext.HttpContext.Response.WriteFile(_filePath);

            // Patch for IE 6 not showing expired pages
            objContext.HttpContext.Response.Expires = -1;
        }

        #endregion

        #region [WebGui events]

        /// <summary>
        /// Keeps column 1 at its fixed width and gives column 0 the rest minus 20, but only once
        /// the grid is wider than 600.
        /// </summary>
        private void SysPrompts_Resize(object sender, EventArgs e)
        {
            if (sysPromptsDataGridView.Width > 600)
            {
                // Example: a grid 925 wide with column 1 at 300 gives column 0 a width of 605.
                sysPromptsDataGridView.Columns[0].Width = sysPromptsDataGridView.Width - sysPromptsDataGridView.Columns[1].Width - 20;
                sysPromptsDataGridView.Update();
            }
        }       

        #endregion

        #region [CheckFilterText] The filter function

        // For the GRID FILTER (it's here to show suggestions and search)
        public void CheckFilterText(string text)
        {
            // An empty filter rebuilds the grid from the snapshot in its original order.
            if (text == string.Empty)
            {
                sysPromptsDataGridView.Rows.Clear();
                foreach (System.Windows.Forms.DataGridViewRow row in _promptsFilterList)
                {
                    sysPromptsDataGridView.Rows.Add(row);
                }
            }
            else
            {
                // Otherwise each snapshotted row is kept or removed in place by whether its
                // filename in column 1 starts with the text, and rows that now match are appended
                // at the end.
                foreach (System.Windows.Forms.DataGridViewRow row in _promptsFilterList)
                {
                    if (sysPromptsDataGridView.Rows.Contains(row))
                    {
                        // The filename is lowercased while the text is only trimmed here, since
                        // the callers lowercase it first; typing "We" keeps "welcome.wav" and
                        // drops "bye.wav".
                        if (!row.Cells[1].Value.ToString().ToLower().StartsWith(text.Trim()))
                        {
                            sysPromptsDataGridView.Rows.Remove(row);
                        }
                    }
                    else
                    {
                        if (row.Cells[1].Value.ToString().ToLower().StartsWith(text.Trim()))
                        {
                            sysPromptsDataGridView.Rows.Add(row);
                        }
                    }
                }
            }
            sysPromptsDataGridView.Update();
        }

        /// <summary>
        /// Filtering runs on every text change; the search button, hidden in the designer, calls
        /// the same function.
        /// </summary>
        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckFilterText(filterTextBox.Text.ToLower());
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            CheckFilterText(filterTextBox.Text.ToLower());
        }

        #endregion

        #region [Dispose]

        /// <summary>
        /// The grid is handed to DisposeGrid before the designer container is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeGrid(sysPromptsDataGridView);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
