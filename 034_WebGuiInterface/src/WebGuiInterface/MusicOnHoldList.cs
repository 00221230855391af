/*
 * Lets the user pick a music-on-hold file for a text box, either from files already in a directory
 * or by uploading a new one. OnLoad fills the list from the directory. Browse saves each upload to
 * the temp folder and queues its path in _browsedList, asking first when the name is already
 * taken. OK copies every queued file into the prompts directory and only then writes the selected
 * name back to the caller's text box. The pending upload path travels between the upload handler
 * and AcceptFile through browseButton.Tag. The _isInList flag tells AcceptFile whether an existing
 * entry must be replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.IO;

namespace WebGuiInterface
{
    public class MusicOnHoldList : BaseForm
    {
        #region Fields
        /// <summary>
        /// Directory whose files are listed when the form loads.
        /// </summary>
        private string _dirPath;
        /// <summary>
        /// Caller's text box, which receives the chosen file name when OK succeeds; it and _label
        /// are passed to Utilities.SetError when a copy is blocked by a lock.
        /// </summary>
        private TextBox _textBox;
        private Label _label;
        private OpenFileDialog _browseDlg;
        /// <summary>
        /// Temp-folder paths of accepted uploads, waiting to be copied on OK; at most one entry per
        /// file name, because AcceptFile replaces a same-named entry.
        /// </summary>
        private List<string> _browsedList;
        /// <summary>
        /// Set when an upload's name clashes with an existing prompt or list entry, so AcceptFile
        /// replaces rather than just appends; AcceptFile always resets it.
        /// </summary>
        private bool _isInList;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.ListBox musicOnHoldListBox;
        private Gizmox.WebGUI.Forms.Label hlpLabel;
        private Gizmox.WebGUI.Forms.Button browseButton;

        #endregion

        /// <summary>
        /// The icon is read from MainForm's resources, not this form's.
        /// </summary>
        public MusicOnHoldList(string dirPath, TextBox txtBox, Label label)
        {
            InitializeComponent();
            _dirPath = dirPath;
            _textBox = txtBox;
            _label = label;
            _browsedList = new List<string>();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = (System.Drawing.Icon)resources.GetObject("BRIVOLIA");
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {


                // Only files directly in the directory are read; subfolders are not searched.
                string[] files = Directory.GetFiles(this._dirPath);
                foreach (string file in files)
                {
                    // Keeps names that do not end in ".mp3" and whose base name matches
                    // Utilities.UnicodeCharsRegex. For example, "hold.mp3" is skipped and
                    // "hold.wav" is kept if "hold" matches; the list shows names with their
                    // extension.
                    if (!file.EndsWith(".mp3") && Utilities.UnicodeCharsRegex.IsMatch(Path.GetFileNameWithoutExtension(file)))
                        this.musicOnHoldListBox.Items.Add(Path.GetFileName(file));
                }
                if (this.musicOnHoldListBox.Items.Count > 0)
                    this.musicOnHoldListBox.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                // Any failure while listing, such as a missing directory, is shown to the user,
                // and base.OnLoad still runs afterwards.
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }
        private void okButton_Click(object sender, EventArgs e)
        {


            // A false result leaves the form open, so the user can retry after a locked file is
            // released. The list's double-click is wired here too.
            if (!CopyFile())
                return;
            // Clears the pending upload path so that it does not carry over.
            this.browseButton.Tag = null;
            this.Close();
        }
        /// <summary>
        /// Returns true with no effect when nothing is selected. Otherwise it copies each queued
        /// upload, overwriting any existing file, and updates the text box only if no copy hit a
        /// lock.
        /// </summary>
        private bool CopyFile()
        {
            bool retVal = true;
            if (this.musicOnHoldListBox.SelectedItem != null)
            {
                if (this._browsedList != null && this._browsedList.Count > 0)
                {
                    foreach (string path in this._browsedList)
                    {
                        try
                        {
                            // The destination keeps the upload's file name inside
                            // AppPath/PromptsDir.
                            File.Copy(path, Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), Path.GetFileName(path)), true);
                        }
                        catch (Exception ex)
                        {
                            string completePath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), Path.GetFileName(path));
                            // A locked destination is reported and the loop continues with the
                            // remaining files. Any other copy error is rethrown to the caller of
                            // okButton_Click.
                            if (IsFileLocked(completePath))
                            {
                                Utilities.SetError(this._textBox, this._label);
                                MessageBox.Show(String.Format(Base_Controls.Language.GetTranslation("queue.lockedfile"), completePath), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                retVal = false;
                            }
                            else
                            {
                                throw ex;
                            }
                        }
                    }
                }
                if (retVal)
                    this._textBox.Text = this.musicOnHoldListBox.SelectedItem.ToString();
            }
            return retVal;
        }
        /// <summary>
        /// Treats a file as locked when it cannot be opened or its whole length cannot be locked;
        /// any exception counts, including a missing file. The finally block closes the stream even
        /// on the early return.
        /// </summary>
        private bool IsFileLocked(string path)
        {
            FileStream stream = null;
            try
            {
                stream = File.Open(path, FileMode.Open);
                stream.Lock(0, stream.Length);
                stream.Unlock(0, stream.Length);
            }
            catch
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return false;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void browseButton_Click(object sender, EventArgs e)
        {
            // Each click builds a fresh dialog, so only one FileOk subscription exists at a time.
            if (_browseDlg != null)
                _browseDlg.Dispose();

            this._browseDlg = new OpenFileDialog();
            this._browseDlg.Multiselect = false;
            this._browseDlg.MaxFileSize = Utilities.MaxFileSize;

            this._browseDlg.Title = Base_Controls.Language.GetTranslation("Choose a file");

            this._browseDlg.FileOk += new CancelEventHandler(browseDlg_FileOk);

            this._browseDlg.Multiselect = false;
            this._browseDlg.ShowDialog();
        }
        private void browseDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = (OpenFileDialog)sender;
                string destPath = String.Empty;
                // Only the first posted file is used; the dialog is single-select.
                if (dlg.Files.Count > 0)
                {
                    Gizmox.WebGUI.Common.Resources.HttpPostedFileHandle posted = dlg.Files[0];

                    string fileName = posted.PostedFileName;
                    string name = Path.GetFileName(fileName);

                    // Accepts a non-empty upload whose name does not end in ".mp3" and matches the
                    // regex. It is saved to the temp folder under its own name, and that path is
                    // stored in the button's Tag for AcceptFile.
                    if (posted.ContentLength > 0 && !fileName.EndsWith(".mp3") && Utilities.UnicodeCharsRegex.IsMatch(name))
                    {
                        destPath = Path.Combine(Path.GetTempPath(), name);
                        posted.SaveAs(destPath);
                        this.browseButton.Tag = destPath;
                        // A name already present in the prompts directory or in the list triggers
                        // a Yes/No question, with AcceptFile as the reply callback. A new name
                        // goes straight to AcceptFile with a null sender.
                        if (File.Exists(Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), name)))
                        {
                            this._isInList = true;
                            MessageBox.Show(Base_Controls.Language.GetTranslation("queue.promptwarning"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, new EventHandler(AcceptFile));
                            this.hlpLabel.Focus();
                        }
                        else
                        {
                            foreach (string item in this.musicOnHoldListBox.Items)
                            {
                                if (item == name)
                                {
                                    this._isInList = true;
                                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.promptwarning"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, new EventHandler(AcceptFile));
                                    break;
                                }
                            }
                            if (!this._isInList)
                                AcceptFile(null, EventArgs.Empty);

                            this._isInList = false;

                        }
                    }
                    else if (!fileName.EndsWith(".mp3") && !Utilities.UnicodeCharsRegex.IsMatch(name))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("record.dlg.fileerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.hlpLabel.Focus();
                    }
                    else
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("queue.mp3error"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.hlpLabel.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }
        /// <summary>
        /// A null sender means a direct call. Otherwise the sender is the message-box form, and
        /// nothing is added unless its result is Yes. On replacement, the first queued path with
        /// the same file name is dropped and the matching list entry is removed. The name is then
        /// appended, selected and its path queued.
        /// </summary>
        public void AcceptFile(object sender, EventArgs e)
        {
            // The flag is reset on every path, including a No answer.
            if ((sender == null) || (sender as Gizmox.WebGUI.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                string item = Path.GetFileName(this.browseButton.Tag.ToString());
                if (this._isInList)
                {
                    List<string> removalList = new List<string>();
                    if (this._browsedList.Count > 0)
                    {
                        for (int i = 0; i < this._browsedList.Count; i++)
                        {
                            if (Path.GetFileName(this._browsedList[i]) == item)
                            {
                                this._browsedList.Remove(this._browsedList[i]);
                                break;
                            }
                        }
                    }
                    foreach (string name in this.musicOnHoldListBox.Items)
                    {
                        if (name == item)
                        {
                            removalList.Add(name);
                            break;
                        }
                    }
                    if (removalList.Count > 0)
                    {
                        foreach (string name in removalList)
                        {
                            this.musicOnHoldListBox.Items.Remove(name);
                        }
                        this.musicOnHoldListBox.Update();
                    }
                    this.musicOnHoldListBox.SelectedIndex = this.musicOnHoldListBox.Items.Add(item);
                    this._browsedList.Add(this.browseButton.Tag.ToString());
                }
                else
                {
                    this.musicOnHoldListBox.SelectedIndex = this.musicOnHoldListBox.Items.Add(item);
                    this._browsedList.Add(this.browseButton.Tag.ToString());
                }
            }
            this._isInList = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed dialog: a list at the top, Browse, OK and Cancel along the bottom.
        /// Enter and Escape are bound to OK and Cancel, and a double-click on the list runs the OK
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.musicOnHoldListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.browseButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(197, 236);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(278, 236);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // musicOnHoldListBox
            // 
            this.musicOnHoldListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.musicOnHoldListBox.Location = new System.Drawing.Point(11, 31);
            this.musicOnHoldListBox.Name = "musicOnHoldListBox";
            this.musicOnHoldListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.One;
            this.musicOnHoldListBox.Size = new System.Drawing.Size(341, 199);
            this.musicOnHoldListBox.TabIndex = 2;
            this.musicOnHoldListBox.DoubleClick += new System.EventHandler(this.okButton_Click);
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(12, 9);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(302, 19);
            this.hlpLabel.TabIndex = 3;
            this.hlpLabel.Text = "gensett.music.hlplbl";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(104, 236);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(87, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "bwbtn";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);

            // 
            // MusicOnHoldList
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.hlpLabel);
            this.Controls.Add(this.musicOnHoldListBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(363, 268);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "gensett.music.formtitle";
            this.ResumeLayout(false);

        }


    }
}
