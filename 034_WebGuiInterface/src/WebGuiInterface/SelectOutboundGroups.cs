/*
 * Lists every extension group of the current tenant and checks those found in the array passed in.
 * On OK the result is rebuilt from the checked items alone, so unchecking a group drops it from
 * the returned array. Cancel closes without raising OkPressed.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.user_controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Chooses the extension groups an outbound rule applies to: the tenant's groups with the
    /// rule's current ones checked; OK hands the checked groups to OkPressed.
    /// </summary>
    public class SelectOutboundGroups : BaseForm
    {
        public event OkBtnPressedDlg OkPressed;
        private Gizmox.WebGUI.Forms.CheckedListBox groupsListBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;

        public SelectOutboundGroups(Group[] selected)
        {
            InitializeComponent();
            // A null array is treated as empty, so every group starts unchecked.
            List<Group> current = new List<Group>(selected ?? new Group[0]);
            foreach (Group grp in PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExtensionGroups())
                groupsListBox.Items.Add(new GenericComboItem(grp.Name, grp), current.Exists(g => g.Equals(grp)));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<Group> groups = new List<Group>();
            foreach (object item in groupsListBox.CheckedItems)
                groups.Add((item as GenericComboItem).value as Group);
            // The dialog closes before OkPressed is raised; handlers get an array that may be
            // empty when nothing is checked.
            this.Close();
            if (OkPressed != null)
                OkPressed(groups.ToArray());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.groupsListBox = new Gizmox.WebGUI.Forms.CheckedListBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.groupsListBox.Location = new System.Drawing.Point(12, 12);
            this.groupsListBox.Size = new System.Drawing.Size(260, 180);
            this.groupsListBox.CheckOnClick = true;
            this.okButton.Location = new System.Drawing.Point(116, 200);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = Language.GetTranslation("OK");
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(197, 200);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = Language.GetTranslation("Cancel");
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new System.Drawing.Size(284, 232);
            this.Controls.Add(this.groupsListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Text = Language.GetTranslation("Select groups");
            this.ResumeLayout(false);
        }
    }
}
