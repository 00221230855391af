/*
 * A WebGUI dialog collects a template file name, and in XML mode also a template name, then passes
 * them to a caller-supplied save callback once they pass validation. The XML constructor stores
 * the original name and file name (without ".xml") in the text boxes' Tag, so OK can compare edits
 * against them. The other constructor disables the name field. On OK, an unchanged file name leads
 * to an overwrite question answered later in OverrideFctHandler, while an existing target file is
 * refused. GetTemplateFilePath builds the path and throws when it resolves outside the root
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	public class SaveTemplateFile : BaseForm
	{
		private IContainer components;

		private Label templateNameLabel;

		private Label templateFileLabel;

		private TextBox templateNameTextBox;

		private TextBox templateFileTextBox;

		private Button okButton;

		private Button cancelButton;

		private Panel panel1;

		private Label helpLabel;

		private string _rootPath;

		private List<string> _currNameList;

		private SaveTemplateFile.SaveDelegate _saveDelegate;

		private bool _isXml;

		protected override void Dispose(bool disposing)
		{
			this._saveDelegate = null;
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.templateNameLabel = new Label();
			this.templateFileLabel = new Label();
			this.templateNameTextBox = new TextBox();
			this.templateFileTextBox = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.panel1 = new Panel();
			this.helpLabel = new Label();
			base.SuspendLayout();
			this.templateNameLabel.Location = new System.Drawing.Point(13, 39);
			this.templateNameLabel.Name = "templateNameLabel";
			this.templateNameLabel.Size = new System.Drawing.Size(217, 16);
			this.templateNameLabel.TabIndex = 0;
			this.templateNameLabel.Text = "savefiletempl.templatename";
			this.templateFileLabel.Location = new System.Drawing.Point(13, 64);
			this.templateFileLabel.Name = "templateFileLabel";
			this.templateFileLabel.Size = new System.Drawing.Size(217, 17);
			this.templateFileLabel.TabIndex = 1;
			this.templateFileLabel.Text = "savefiletempl.templatefile";
			this.templateNameTextBox.Location = new System.Drawing.Point(236, 39);
			this.templateNameTextBox.Name = "templateNameTextBox";
			this.templateNameTextBox.Size = new System.Drawing.Size(241, 20);
			this.templateNameTextBox.TabIndex = 2;
			this.templateFileTextBox.Location = new System.Drawing.Point(236, 61);
			this.templateFileTextBox.Name = "templateFileTextBox";
			this.templateFileTextBox.Size = new System.Drawing.Size(241, 20);
			this.templateFileTextBox.TabIndex = 3;
			this.okButton.Location = new System.Drawing.Point(3, 3);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "okbtn";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Location = new System.Drawing.Point(84, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "cncbtn";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			this.panel1.BorderStyle = BorderStyle.Clear;
			this.panel1.Controls.Add(this.okButton);
			this.panel1.Controls.Add(this.cancelButton);
			this.panel1.Location = new System.Drawing.Point(315, 87);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(162, 29);
			this.panel1.TabIndex = 6;
			this.helpLabel.Location = new System.Drawing.Point(13, 13);
			this.helpLabel.Name = "helpLabel";
			this.helpLabel.Size = new System.Drawing.Size(460, 26);
			this.helpLabel.TabIndex = 7;
			this.helpLabel.Text = "savefiletempl.hlplbl";
			base.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.SystemColors.Window;
			base.CancelButton = this.cancelButton;
			base.Controls.Add(this.helpLabel);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.templateFileTextBox);
			base.Controls.Add(this.templateNameTextBox);
			base.Controls.Add(this.templateFileLabel);
			base.Controls.Add(this.templateNameLabel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.Size = new System.Drawing.Size(488, 122);
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "savefiletempl.formtitle";
			base.ResumeLayout(false);
		}

		public SaveTemplateFile(string rootPath, string fileName, string modifiedName, string templateName, List<string> currNameList, SaveTemplateFile.SaveDelegate saveDelegate)
		{
			this.InitializeComponent();
			this._rootPath = rootPath;
			this._currNameList = currNameList;
			this._saveDelegate = saveDelegate;
			// The Tag keeps the original name for the comparison in okButton_Click, while the box
			// shows modifiedName unless it is empty.
			this.templateNameTextBox.Tag = templateName;
			this.templateNameTextBox.Text = (modifiedName != string.Empty ? modifiedName : templateName);
			// Replace strips every ".xml" occurrence, not only a trailing one, so "a.xml" becomes
			// "a". GetTemplateFilePath appends the extension again in XML mode.
			string str = fileName.Replace(".xml", string.Empty);
			this.templateFileTextBox.Text = str;
			this.templateFileTextBox.Tag = str;
			this._isXml = true;
		}

		public SaveTemplateFile(string rootPath, string fileName, SaveTemplateFile.SaveDelegate saveDelegate)
		{
			this.InitializeComponent();
			this._rootPath = rootPath;
			this._saveDelegate = saveDelegate;
			string str = fileName;
			this.templateFileTextBox.Text = str;
			this.templateFileTextBox.Tag = str;
			this._isXml = false;
			// _currNameList stays unset here, which is harmless because only the XML branch of
			// okButton_Click reads it.
			Utilities.DisableControl(this.templateNameTextBox, new bool[] { true });
			Utilities.DisableControl(this.templateNameLabel, new bool[] { true });
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this._isXml)
				{
					// This rejects a name changed to one already in _currNameList, and also a kept
					// name paired with a changed file. For example, with Tag "A", keeping "A" and
					// changing the file "f" to "g" is refused.
					if (this.templateNameTextBox.Tag.ToString() != this.templateNameTextBox.Text.Trim() && this._currNameList.Contains(this.templateNameTextBox.Text.Trim()) || this.templateNameTextBox.Tag.ToString() == this.templateNameTextBox.Text.Trim() && this.templateFileTextBox.Text.Trim() != this.templateFileTextBox.Tag.ToString())
					{
						MessageBox.Show(Language.GetTranslation("savefiletempl.nameerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						Utilities.SetError(this.templateNameTextBox, this.templateNameLabel);
						return;
					}
					Utilities.ClearError(this.templateNameTextBox, this.templateNameLabel);
				}
				// An unchanged file name means overwriting the original. The Yes/No box does not
				// block, so the save happens in OverrideFctHandler while the error marker stays
				// set.
				if (this.templateFileTextBox.Text.Trim() == this.templateFileTextBox.Tag.ToString())
				{
					MessageBox.Show(Language.GetTranslation("savefiletempl.fileerror"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, new EventHandler(this.OverrideFctHandler));
					Utilities.SetError(this.templateFileTextBox, this.templateFileLabel);
				}
				else
				{
					Utilities.ClearError(this.templateFileTextBox, this.templateFileLabel);
					// This call can throw UnauthorizedAccessException for paths outside the root,
					// which lands in the catch below.
					string filePath = this.GetTemplateFilePath();
					if (File.Exists(filePath))
					{
						MessageBox.Show(Language.GetTranslation("savefiletempl.fileexistserr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						Utilities.SetError(this.templateFileTextBox, this.templateFileLabel);
					}
					else
					{
						Utilities.ClearError(this.templateFileTextBox, this.templateFileLabel);
						this._saveDelegate(filePath, this.templateNameTextBox.Text.Trim());
						base.Close();
					}
				}
			}
			catch (Exception exception)
			{
				// Every failure, including the path check, is only reported here; the dialog stays
				// open.
				MessageBox.Show(string.Concat(Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private string GetTemplateFilePath()
		{
			string filePath = string.Concat(Path.Combine(this._rootPath, this.templateFileTextBox.Text.Trim()), (this._isXml ? ".xml" : ""));
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(this._rootPath) ? "." : this._rootPath);
			// The trailing separator stops a sibling such as "T2" from passing the prefix test for
			// root "T".
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basePath = string.Concat(basePath, Path.DirectorySeparatorChar.ToString());
			}
			string fullPath = Path.GetFullPath(filePath);
			// For root "T" and input "..\x", the full path leaves "T\", so the save is refused.
			if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new UnauthorizedAccessException("The file name must refer to a file inside the template folder.");
			}
			return filePath;
		}

		private void OverrideFctHandler(object sender, EventArgs e)
		{
			// The sender is the message box. Only Yes saves, and the path is rebuilt from the
			// current text.
			if ((sender as Form).DialogResult == Gizmox.WebGUI.Forms.DialogResult.Yes)
			{
				this._saveDelegate(this.GetTemplateFilePath(), this.templateNameTextBox.Text.Trim());
				base.Close();
			}
		}

		/// <summary>
		/// The callback receives the built file path and the trimmed template name.
		/// </summary>
		public delegate void SaveDelegate(string filePath, string name);
	}
}
