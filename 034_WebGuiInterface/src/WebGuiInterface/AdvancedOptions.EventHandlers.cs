/*
 * Handles the events of an advanced options control: filtering and sorting a parameters grid,
 * toggling PIN visibility, saving a tenant's park extension number, and recording, playing or
 * choosing music-on-hold prompt files. Filtering relies on _parametersRowsList, a master list that
 * collects every row seen in the grid; rows are then removed from or re-added to the grid by
 * prefix. The Sorted handler re-sorts that list with the grid's current column and order, so a
 * cleared filter shows rows in the sorted order. Each dialog field is disposed and replaced
 * whenever its dialog is reopened.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using System.IO;
using SOLLAVEX.Configuration;
using WebGuiInterface.user_controls;
using WebGuiInterface.Base_Controls;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;

namespace WebGuiInterface
{
    public partial class AdvancedOptions : BaseControl
    {
        /// <summary>
        /// Both the filter box and the search button lowercase the text, and row values are
        /// lowercased too, so matching ignores case.
        /// </summary>
        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckEnteredText(filterTextBox.Text.ToLower());
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            CheckEnteredText(filterTextBox.Text.ToLower());
        }

        public void CheckEnteredText(String text)
        {
            // first, ensure that we've saved all the filtered rows in the parameters list
            foreach (DataGridViewRow row in prmDataGridView.Rows)
            {
                // Rows with two or fewer cells are never added to the master list.
                if (row.Cells.Count > 2)
                {
                    // The marker set on the first cell's Tag records that the row is already in
                    // the master list; without it, each keystroke would add the same row again.
                    if ((row.Cells[0].Value != null &&
                         row.Tag == null &&
                         row.Cells[0].Tag == null))
                    {
                        // save this row since it isn't saved for sure
                        _parametersRowsList.Add(row);
                        row.Cells[0].Tag = 1;
                    }
                }
            }

            // redisplay all the rows
            if (text == String.Empty)
            {
                // An empty filter rebuilds the grid from the master list, so row order follows
                // that list, which the Sorted handler keeps in the grid's sort order.
                prmDataGridView.Rows.Clear();
                foreach (DataGridViewRow row in _parametersRowsList)
                {
                    prmDataGridView.Rows.Add(row);
                }
            }
            else
            {
                foreach (DataGridViewRow row in _parametersRowsList)
                {
                    // With a non-empty filter, rows whose first cell is null are never shown.
                    if (row.Cells[0].Value == null)
                    {
                        if (prmDataGridView.Rows.Contains(row))
                        {
                            prmDataGridView.Rows.Remove(row);
                        }
                    }
                    else
                    {
                        // remove existing rows that shouldn't be in the filtered set
                        if (prmDataGridView.Rows.Contains(row))
                        {
                            // Prefix match on the lowercased first cell: filter "re" keeps
                            // "Recording" and removes "prefix".
                            if (!row.Cells[0].Value.ToString().ToLower().StartsWith(text))
                            {
                                prmDataGridView.Rows.Remove(row);
                            }
                        }
                        else
                            // add rows that should be in the filtered set 
                        {
                            // Rows hidden by an earlier filter are appended to the end of the grid
                            // when they match again.
                            if (row.Cells[0].Value.ToString().ToLower().StartsWith(text))
                            {
                                prmDataGridView.Rows.Add(row);
                            }
                        }
                    }
                }
            }

            prmDataGridView.Update();
        }

        private void prmDataGridView_Sorted(object sender, EventArgs e)
        {
            try
            {
                // Keeps the master list in the grid's sort order; any failure is reported in a
                // message box rather than thrown.
                _parametersRowsList.Sort(Comparison);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares rows by the grid's sorted column, with the sign flipped to -1 for descending. A
        /// null cell sorts before a non-null one when ascending and after it when descending.
        /// </summary>
        public int Comparison(DataGridViewRow row1, DataGridViewRow row2)
        {
            // all that is equal, is unchanged
            if (row1 == row2) return 0;

            //first check the null cases
            if (row1.Cells[prmDataGridView.SortedColumn.Index].Value == null)
            {
                // Checked before row2; two null cells are reported as equal.
                if (row2.Cells[prmDataGridView.SortedColumn.Index].Value == null) return 0;
                // Row1 null, row2 non-null: ascending gives -1 * 1 = -1, descending gives -1 * -1
                // = 1.
                return -1 * (prmDataGridView.SortOrder == SortOrder.Ascending ? 1 : -1);
            }
            // Row1 non-null, row2 null: ascending gives 1, descending gives -1.
            if (row2.Cells[prmDataGridView.SortedColumn.Index].Value == null)
            {
                return (prmDataGridView.SortOrder == SortOrder.Ascending ? 1 : -1);
            }

            //then check the actual string compare...
            return (prmDataGridView.SortOrder == SortOrder.Ascending ? 1 : -1) *
                   string.Compare(row1.Cells[prmDataGridView.SortedColumn.Index].Value.ToString(),
                                  row2.Cells[prmDataGridView.SortedColumn.Index].Value.ToString());

        }

        private void showPassButton_Click(object sender, EventArgs e)
        {
            // A null Tag counts as hidden, so the first click reveals the PIN.
            if ((showPassButton.Tag == null) || (false == (bool) showPassButton.Tag))
            {
                // The null character turns masking off, so the PIN is shown as plain text.
                pinTextBox.PasswordChar = '\0';
                showPassButton.Tag = true;            
            }
            else
            {
                pinTextBox.PasswordChar = '*';
                showPassButton.Tag = false;
            }
        }

        private void pinCheckBox_Click(object sender, EventArgs e)
        {
            // Panel controls are disabled while the checkbox is unchecked.
            Utilities.DisableControls(pinPanel.Controls, !pinCheckBox.Checked);
        }

        /// <summary>
        /// Picks the park extension to overwrite in three steps: the one whose number equals
        /// oldValue; otherwise the first whose number is not "*0" or "*1" and does not start with
        /// "SP"; otherwise a newly created one. The chosen extension gets newVal and is saved. Any
        /// exception is caught and ignored, so callers get no signal of failure.
        /// </summary>
        public static void SaveEchoParkExt(string oldValue, string newVal, Tenant tenant)
        {
            try
            {
                ParkExtension[] parkExts = tenant.GetParkExtensions();
                ParkExtension parkExt = null;
                // An empty oldValue skips the lookup and goes straight to the fallback search.
                if (oldValue != string.Empty)
                {
                    foreach (ParkExtension p in parkExts)
                    {
                        if (p.Number.Equals(oldValue))
                        {
                            parkExt = p;
                            break;
                        }
                    }
                }
                if (parkExt == null)
                {
                    foreach (ParkExtension p in parkExts)
                    {
                        if (!p.Number.Equals("*0") && !p.Number.Equals("*1") && !p.Number.StartsWith("SP"))
                        {
                            parkExt = p;
                            break;
                        }
                    }
                }
                if (parkExt == null)
                {
                    parkExt = tenant.CreateParkExtension();
                }

                parkExt.Number = newVal;
                parkExt.Save();
            }
            catch
            {

            }
        }

        private void recordButton_Click(object sender, EventArgs e)
        {
            // Free versions only get an information message.
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The previous dialog is disposed before a new one is created, so only the latest
                // instance is kept.
                if (_recordPrompt != null)
                {
                    _recordPrompt.Dispose();
                }
                _recordPrompt = new RecordPromptDlg();
                _recordPrompt.ShowDialog();
            }
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // An empty name is rejected before any path is built.
                if (musicOnHoldTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("Please specify a file"), Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string promptsDir = Path.Combine(Utilities.AppPath,
                                                 Utilities.PromptsDir);
                string path = Path.Combine(promptsDir,
                                           musicOnHoldTextBox.Text);
                // Files outside the prompts directory are refused; for example "..\x.wav" resolves
                // to the directory above the prompts directory and gets the same message as a
                // missing file.
                if (!IsInsideFolder(promptsDir, path) || !File.Exists(path))
                {
                    MessageBox.Show(Language.GetTranslation("This file doesn't exists"), Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (_playMediaPrompt != null)
                {
                    _playMediaPrompt.Dispose();
                }
                _playMediaPrompt = new System_Prompts.SelectRecordExt(path, false, false);
                _playMediaPrompt.ShowDialog();
            }
        }

        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                // The trailing separator stops a sibling such as "prompts2" from passing as inside
                // "prompts". An empty baseDir falls back to the current directory.
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                                  .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                              + Path.DirectorySeparatorChar;
                // The comparison ignores case. Any exception from path resolution, such as invalid
                // characters, returns false.
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            ShowChooseDialog(musicOnHoldTextBox, musicOnHoldLabel);
        }

        private void ShowChooseDialog(TextBox txtBox, Label label)
        {
            if (_chooseFileDlg != null)
            {
                _chooseFileDlg.Dispose();
            }
            // The list dialog is rooted at the prompts directory and receives the text box and
            // label it was opened for.
            _chooseFileDlg = new MusicOnHoldList(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), txtBox, label);
            _chooseFileDlg.ShowDialog();
        }

        private void deleteMohButton_Click(object sender, EventArgs e)
        {
            // Clearing the text fires the TextChanged handler, which hides this button.
            musicOnHoldTextBox.Text = string.Empty;
        }

        private void musicOnHoldTextBox_TextChanged(object sender, EventArgs e)
        {
            if (musicOnHoldTextBox.Text == string.Empty)
            {
                deleteMohButton.Visible = false;
                // When the text is empty, the info button moves left into the hidden delete
                // button's X position; otherwise it goes back to _iButtonX.
                musicOnHoldIButton.Location = new System.Drawing.Point(deleteMohButton.Location.X,
                                                                       musicOnHoldIButton.Location.Y);
            }
            else
            {
                deleteMohButton.Visible = true;
                musicOnHoldIButton.Location = new System.Drawing.Point(_iButtonX, musicOnHoldIButton.Location.Y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The grid is disposed first, before the components and the base control.
            DisposeGrid(prmDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
