/*
 * Builds one row per phone device rather than per extension. An extension with two devices gives
 * two rows sharing its number and name, and one with no device gives no row. Rows come from the
 * current tenant only, and each row's Tag holds its Extension. A refresh clears and rebuilds the
 * whole list from the configuration instead of updating single rows.
 */
using System;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// The phones of the extensions: extension, name, MAC address, model (template), interface and
    /// whether the extension is registered; refreshed on registration and device notifications.
    /// </summary>
    public class PhonesStatus : BaseControl
    {
        private Gizmox.WebGUI.Forms.ListView phonesListView;

        public PhonesStatus()
        {
            this.phonesListView = new Gizmox.WebGUI.Forms.ListView();
            this.phonesListView.View = System.Windows.Forms.View.Details;
            this.phonesListView.FullRowSelect = true;
            // The column order must match the order in which LoadPhones adds sub-items.
            foreach (string col in new string[] { "Extension", "Name", "MAC address", "Model", "Interface", "Registered" })
                this.phonesListView.Columns.Add(new Gizmox.WebGUI.Forms.ColumnHeader { Text = col, Width = 120 });
            this.phonesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.phonesListView);
            LoadPhones();
        }

        private void LoadPhones()
        {
            // Updates are suspended around the clear-and-fill, so the list is not redrawn for each
            // added item.
            phonesListView.BeginUpdate();
            phonesListView.Items.Clear();
            // The tenant is picked by indexing the tenant list with Utilities.CurrentTenant.
            foreach (Extension ext in PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExtensions())
            {
                foreach (PhoneDevice device in ext.PhoneDevices)
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(ext.Number);
                    item.SubItems.Add((ext.FirstName + " " + ext.LastName).Trim());
                    item.SubItems.Add(device.MAC);
                    item.SubItems.Add(device.TemplateFilename);
                    item.SubItems.Add(device.Interface);
                    // Registration belongs to the extension, so every device row of one extension
                    // shows the same value.
                    item.SubItems.Add(Language.GetTranslation(ext.IsRegistered ? "Yes" : "No"));
                    item.Tag = ext;
                    phonesListView.Items.Add(item);
                }
            }
            phonesListView.EndUpdate();
        }

        public override void RefreshUserControl(Object obj, bool update, string EntryName)
        {
            // Rebuilds on either entry name, or on any change to an Extension object, whatever the
            // update flag says.
            if (EntryName == "REGISTRATION" || EntryName == "DEVINFO" || obj is Extension)
                LoadPhones();
        }
    }
}
