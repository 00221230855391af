/*
 * Collects a name for a copied prompt set and an alternate-pronunciation flag, then passes both to
 * the caller's delegate. Clicking OK, pressing Enter in the text box and a key on the OK button
 * all run the same checks. The name must be non-empty and, once trimmed, must not equal the name
 * of any prompt set from PhoneSystem.Root. On failure the dialog shows a message, marks the field
 * and stays open. Otherwise it clears the mark, closes and calls the delegate.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Gateways;
using System.IO;
using SOLLAVEX.Configuration;

using WebGuiInterface.Base_Controls;
namespace WebGuiInterface
{
	public class SysPromptCopyDlg : BaseForm 
	{
		/// <summary>
		/// Caller-supplied callback that performs the copy; it runs only after both checks pass.
		/// </summary>
		private CreateCopyDelegate _copyDelegate = null;

		#region Constructor

		public SysPromptCopyDlg( CreateCopyDelegate copyDelegate )
		{
			InitializeComponent();
			_copyDelegate = copyDelegate;
			this.Tag = toolTip;
		}
		#endregion

		#region Event Handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// validate form for duplicate errors
			if( copyPromptTextBox.Text == String.Empty )
			{
				MessageBox.Show( Language.GetTranslation( "sysprcpy.please_eneter_a_value_for_copy" ), Language.GetTranslation( "BRIVOLIA Interface" ), MessageBoxButtons.OK , MessageBoxIcon.Error );
				Utilities.SetError( copyPromptTextBox, copyPromptLabel );
				return;
			}

			PromptSet[] promptSets = PhoneSystem.Root.GetPromptSets();

			foreach (PromptSet set in promptSets)
			{
				// Only this lookup uses the trimmed text; the delegate gets the text as typed,
				// e.g. " Main " is checked as "Main" but passed on with its spaces.
				if (set.PromptSetName.Equals( copyPromptTextBox.Text.Trim() ) )
				{
					MessageBox.Show(Language.GetTranslation("sysprompt.errcopy"), Language.GetTranslation("BRIVOLIA Interface" ), MessageBoxButtons.OK , MessageBoxIcon.Error);
					Utilities.SetError( copyPromptTextBox, copyPromptLabel );
					return;
				}
			}

			Utilities.ClearError( copyPromptTextBox, copyPromptLabel );
			// The form closes before the delegate is invoked, so the copy runs after the dialog is
			// gone.
			this.Close();
			_copyDelegate.Invoke( copyPromptTextBox.Text, useAltPronCheckBox.Checked );
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void copyPromptTextBox_EnterKeyDown( object objSender, System.Windows.Forms.KeyEventArgs objArgs )
		{
			// Passes a null sender, which okButton_Click never reads.
			okButton_Click( null, EventArgs.Empty );
		}

		private void okButton_KeyDown( object objSender, System.Windows.Forms.KeyEventArgs objArgs )
		{
			okButton_Click( null, EventArgs.Empty );
		}
		#endregion
	
		#region Class Cleanup

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Code
		private Gizmox.WebGUI.Forms.Label copyPromptLabel;
		private Gizmox.WebGUI.Forms.TextBox copyPromptTextBox;
		private Gizmox.WebGUI.Forms.Label label2;
		private Gizmox.WebGUI.Forms.CheckBox useAltPronCheckBox;
		private Gizmox.WebGUI.Forms.PictureBox FirstNameIButton;
		private Gizmox.WebGUI.Forms.PictureBox ExttensionNumberIButton;

		private Gizmox.WebGUI.Forms.Button okButton;
		private Gizmox.WebGUI.Forms.Button cancelButton;

		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.ToolTip toolTip;
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle firstNameIcon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle extensionNumberIcon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			copyPromptLabel = new Gizmox.WebGUI.Forms.Label();
			copyPromptTextBox = new Gizmox.WebGUI.Forms.TextBox();
			label2 = new Gizmox.WebGUI.Forms.Label();
			useAltPronCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			FirstNameIButton = new Gizmox.WebGUI.Forms.PictureBox();
			ExttensionNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();

			okButton = new Gizmox.WebGUI.Forms.Button();
			cancelButton = new Gizmox.WebGUI.Forms.Button();
			toolTip = new Gizmox.WebGUI.Forms.ToolTip(components);

			SuspendLayout();

			// 
			// copyPromptLabel
			//
			copyPromptLabel.Location = new System.Drawing.Point(12, 16);
			copyPromptLabel.Name = "copyPromptLabel";
			copyPromptLabel.Size = new System.Drawing.Size(216, 16);
			copyPromptLabel.TabIndex = 0;
			copyPromptLabel.Text = "sysprcpy.promptnamelb";
			// 
			// copyPromptTextBox
			//
			copyPromptTextBox.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
			copyPromptTextBox.Location = new System.Drawing.Point(234, 12);
			copyPromptTextBox.Name = "copyPromptTextBox";
			copyPromptTextBox.Size = new System.Drawing.Size(185, 20);
			copyPromptTextBox.TabIndex = 1;
			copyPromptTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.copyPromptTextBox_EnterKeyDown);
			// 
			// label2
			//
			label2.Location = new System.Drawing.Point(12, 43);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(216, 16);
			label2.TabIndex = 0;
			label2.Text = "sysprcpy.alternatepron";
			// 
			// checkBox
			//
			useAltPronCheckBox.Checked = false;
			useAltPronCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			useAltPronCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			useAltPronCheckBox.Location = new System.Drawing.Point(234, 38);
			useAltPronCheckBox.Name = "useAltPronCheckBox";
			useAltPronCheckBox.Size = new System.Drawing.Size(17, 24);
			useAltPronCheckBox.TabIndex = 2;
			useAltPronCheckBox.ThreeState = false;
			// 
			// FirstNameIButton
			//
			firstNameIcon.File = "help3.png";
			FirstNameIButton.Image = firstNameIcon;
			FirstNameIButton.Location = new System.Drawing.Point(425, 39);
			FirstNameIButton.Name = "FirstNameIButton";
			FirstNameIButton.Size = new System.Drawing.Size(22, 17);
			FirstNameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			FirstNameIButton.TabIndex = 4;
			FirstNameIButton.Text = "sysprcpy.alternatepronIB";
			// 
			// ExttensionNumberIButton
			//
			extensionNumberIcon.File = "help3.png";
			ExttensionNumberIButton.Image = extensionNumberIcon;
			ExttensionNumberIButton.Location = new System.Drawing.Point(425, 14);
			ExttensionNumberIButton.Name = "ExttensionNumberIButton";
			ExttensionNumberIButton.Size = new System.Drawing.Size(22, 17);
			ExttensionNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			ExttensionNumberIButton.TabIndex = 4;
			ExttensionNumberIButton.Text = "sysprcpy.promptnameIB";
			// 
			// okButton
			// 
			okButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
			okButton.Location = new System.Drawing.Point(291, 64);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 4;
			okButton.Text = "okbtn";
			okButton.Click += new System.EventHandler(this.okButton_Click);
			okButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.okButton_KeyDown);
			// 
			// cancelButton
			// 
			cancelButton.Location = new System.Drawing.Point(372, 64);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 5;
			cancelButton.Text = "cncbtn";
			cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			CancelButton = cancelButton;
			// 
			// SysPromptCopyDlg
			//
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(ExttensionNumberIButton);
			Controls.Add(FirstNameIButton);
			Controls.Add(useAltPronCheckBox);
			Controls.Add(label2);
			Controls.Add(copyPromptTextBox);
			Controls.Add(copyPromptLabel);
			FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
			KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Escape;
			MaximizeBox = false;
			MinimizeBox = false;
			Size = new System.Drawing.Size(456, 102);
			StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
			Text = "sysprcpy.title";
			ResumeLayout(false);
		}
		#endregion
	}
}
