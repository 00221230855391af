/*
 * Lists the names of the phone templates found for the phone system under the application path.
 * The list is filled once, in the constructor, and is not refreshed afterwards. Reprovisioning
 * runs directly in the click handler, so the success box appears only after the call returns.
 */
using System;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Phone provisioning: the phone models there are templates for, and Reprovision, which writes
    /// every extension's phone files and the phonebook again.
    /// </summary>
    public class PhoneProvisioning : BaseControl
    {
        private Gizmox.WebGUI.Forms.ListBox modelsListBox;
        private Gizmox.WebGUI.Forms.Button reprovisionButton;

        public PhoneProvisioning()
        {
            this.modelsListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.reprovisionButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.modelsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reprovisionButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.reprovisionButton.Text = Language.GetTranslation("Reprovision phones");
            this.reprovisionButton.Click += new EventHandler(this.reprovisionButton_Click);
            this.Controls.Add(this.modelsListBox);
            this.Controls.Add(this.reprovisionButton);
            this.ResumeLayout(false);
            // Only each template's Name is added, so the list holds text and keeps no reference to
            // the template objects.
            foreach (PhoneTemplate template in Template.GetPhoneTemplates(PhoneSystem.Root, Utilities.AppPath))
                modelsListBox.Items.Add(template.Name);
        }

        private void reprovisionButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The success message is reached only when the call returns without throwing.
                Utilities.ReprovisionExts(true);
                MessageBox.Show(Language.GetTranslation("The phones were reprovisioned"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception is caught and shown with this control's type name, so a failure
                // does not propagate out of the handler.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
