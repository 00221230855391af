/*
 * Shows one tenant's fax extensions in a list and lets the user add, edit, delete them or pick one
 * as the default fax-over-email gateway. LoadItems fills the list from the phone system at load
 * time, and RefreshUserControl keeps it in step with later change notifications. Every row carries
 * its FaxExtension in Tag and is also kept in _objToItemDict, so notifications and deletion can
 * find a row from its extension. The default is kept as the FaxOverEmailGateway parameter, whose
 * value is compared with each extension's number to label rows and to enable the set-default
 * button.
 */
using System;
using System.Collections.Generic;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Gateways;
using WebGuiInterface.Base_Controls;

using SOLLAVEX.Configuration;

namespace WebGuiInterface.ItemsView
{
    public partial class FaxView : BaseControl
    {
        /// <summary>
        /// Position in the array returned by PhoneSystem.Root.GetTenants(); each phone system
        /// lookup here indexes that array with it.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// True while an error dialog from RefreshUserControl is open, so repeated failing
        /// notifications show only one dialog; EndDlgAsync clears it.
        /// </summary>
        private bool _modalDlgVis;

        /// <summary>
        /// Maps each shown extension to its row, using IEqDNComparer for key equality, so a
        /// notification carrying a different instance of the same extension still finds its row.
        /// </summary>
        private Dictionary<DN, ListViewItem> _objToItemDict;

        public FaxView(int tenantIndex)
            : base()
        {
            this.InitializeComponent();
            this._tenantIndex = tenantIndex;
            this._modalDlgVis = false;
            this._objToItemDict = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
        }

        /// <summary>
        /// A failure in LoadItems is shown to the user instead of propagating, and base.OnLoad
        /// still runs afterwards.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            try
            {
                LoadItems();
                MainForm mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                    " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Builds one row per fax extension; sub-item 0 is the empty text of the hidden first
        /// column, so number, auth ID, email and type land at indexes 1 to 4, which the other
        /// methods rely on.
        /// </summary>
        private void LoadItems()
        {
            try
            {

                // load the list of all fax extensions

                var pbx = PhoneSystem.Root;

                // Indexes the tenant array directly, so an out-of-range index throws and is
                // reported by OnLoad.
                Tenant tenant = pbx.GetTenants()[this._tenantIndex];
                FaxExtension[] allFax = tenant.GetFaxExtensions();

                // Read once before the loop; its value is the number of the default fax extension,
                // or the parameter is absent.
                Parameter faxParam = pbx.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);

                // Batches the row additions; each path out of the try ends the update, including
                // the catch below.
                faxListView.BeginUpdate();

                // add all ext
                foreach (FaxExtension fax in allFax)
                {
                    ListViewItem li = new ListViewItem("");

                    // add values for each column
                    li.SubItems.Add(fax.Number);
                    li.SubItems.Add(fax.AuthID);
                    li.SubItems.Add(fax.FaxEmailAddress);

                    // A row is labelled default only when the parameter exists, is not empty and
                    // equals this number; for example a value of "801" marks only the extension
                    // numbered "801".
                    if (faxParam != null && faxParam.Value.Equals(string.Empty) == false && faxParam.Value.Equals(fax.Number))
                    {
                        li.SubItems.Add(Language.GetTranslation("fax.view.defaultfax"));
                    }
                    else
                    {

                        li.SubItems.Add(Language.GetTranslation("fax.view.fax"));
                    }


                    // store the object's reference
                    li.Tag = fax;

                    // add the row into the list view
                    this.faxListView.Items.Add(li);

                    // store the ext and the list item
                    this._objToItemDict.Add(fax, li);



                }

                faxListView.EndUpdate();
            }
            catch (System.Exception exc)
            {
                faxListView.EndUpdate();

                // Rethrows to OnLoad, which shows the message box.
                throw exc;
            }

        }


        /// <summary>
        /// Delete, edit and set-default are matched by reference; any other button, meaning the add
        /// button, opens an empty Fax editor for the current tenant.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {

            if ((sender as ToolBarButton) == this.deleteFaxToolBtn)
            {
                DeleteFaxExt();
                return;
            }

            if ((sender as ToolBarButton) == this.editFaxToolBarButton)
            {
                // Edit reuses the double-click handler, which ignores its sender and acts on the
                // selection.
                faxListView_DoubleClick(null, System.EventArgs.Empty);
                return;
            }

            if ((sender as ToolBarButton) == this.faxExtToolBarButton)
            {
                SetFaxExtension();
                return;
            }

            Fax fax = new Fax(Utilities.CurrentTenant, null);
            Utilities.ControlToPanel(this.Parent as Panel, fax);
        }

        private void DeleteFaxExt()
        {
            var pbx = PhoneSystem.Root;
            Tenant tenant = pbx.GetTenants()[this._tenantIndex];
            // Refuses when every row is selected, so at least one fax extension always remains;
            // with 3 rows and 3 selected nothing is deleted, and an empty list with no selection
            // also gets this error.
            if (this.faxListView.Items.Count == this.faxListView.SelectedItems.Count)
            {
                MessageBox.Show(Language.GetTranslation("fax.view.deleteerr"), Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Parameter faxParam = pbx.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
            FaxExtension dn;
            // If any selected extension is the current default, the whole deletion is cancelled,
            // not just that item.
            foreach (ListViewItem li in this.faxListView.SelectedItems)
            {
                dn = li.Tag as FaxExtension;
                if (faxParam != null && faxParam.Value.Equals(dn.Number))
                {
                    MessageBox.Show(Language.GetTranslation("fax.view.deletebulkerr"), Language.GetTranslation("BRIVOLIA Interface"),
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Removal of rows and dictionary entries is left to the shared base helper, which gets
            // both the list and the map.
            DeleteDnsFromList(this.faxListView, this._objToItemDict);
        }

        /// <summary>
        /// Makes the selected extension the default gateway, updating the labels in place rather
        /// than reloading the list.
        /// </summary>
        private void SetFaxExtension()
        {
            if (faxListView.SelectedItem == null)
            {
                return;
            }

            try
            {
                var pbx = PhoneSystem.Root;
                Parameter faxParam = pbx.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
                // When the parameter does not exist yet it is created here and only stored by the
                // Save call below.
                if (faxParam == null)
                {
                    faxParam = pbx.CreateParameter();
                    faxParam.Name = ParameterDefinitions.FaxOverEmailGateway.Name;
                    faxParam.Type = ParameterType.Integer;
                    faxParam.Description = ParameterDefinitions.FaxOverEmailGateway.Description;
                }

                // set back to fax 
                foreach (ListViewItem li in faxListView.Items)
                {
                    // Clears the default label from the row that held the old value, matching on
                    // the number column.
                    if (li.SubItems[1].Text == faxParam.Value)
                    {
                        li.SubItems[4].Text = Language.GetTranslation("fax.view.fax");
                    }
                }

                // The number column text becomes the parameter value, the same value LoadItems and
                // the selection handler compare against.
                faxParam.Value = faxListView.SelectedItem.SubItems[1].Text;
                faxParam.Save();
                faxListView.SelectedItem.SubItems[4].Text = Language.GetTranslation("fax.view.defaultfax");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                    " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs even after a caught failure: the button is disabled because the selection is
            // now the default, and the user is asked whether to restart, with Utilities.RestartFax
            // handling the answer.
            faxExtToolBarButton.Enabled = false;
            MessageBox.Show(Language.GetTranslation("fax.gr1.needsrestart"), Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                    new EventHandler (Utilities.RestartFax));
        }

        /// <summary>
        /// Opens the selected fax extension for editing
        /// </summary>
        private void faxListView_DoubleClick(object sender, System.EventArgs e)
        {
            // With nothing selected, double-click and the edit button do nothing.
            if (this.faxListView.SelectedItems.Count > 0)
            {

                MainForm mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                // Passes the extension stored in the row's Tag so the editor opens that existing
                // item.
                Fax fax = new Fax(this._tenantIndex, this.faxListView.SelectedItem.Tag as FaxExtension);
                Utilities.ControlToPanel(this.Parent as Panel, fax);
                // Clearing the tree selection leaves no tree node highlighted while the editor
                // panel is shown.
                mainForm.mainTreeView.SelectedNode = null;

            }
        }

        /// <summary>
        /// Item notify callback
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            // When updated is true the extension is changed or added; when false it was deleted,
            // and the row is removed if shown.
            try
            {
                if (obj is FaxExtension)
                {
                    FaxExtension fax = obj as FaxExtension;

                    if (updated)
                    {
                        // if item already exists in the view we just update the data field row
                        if (_objToItemDict.ContainsKey(fax))
                        {
                            ListViewItem li = _objToItemDict[fax];

                            bool needResort = false;

                            // A resort is only needed when the number, the first visible column,
                            // changed.
                            if (li.SubItems[1].Text != fax.Number)
                            {
                                needResort = true;
                            }

                            // change list item fields
                            li.SubItems[1].Text = fax.Number; // number
                            li.SubItems[2].Text = fax.AuthID; // auth id
                            li.SubItems[3].Text = fax.FaxEmailAddress; // fax email

                            // update the reference in case notification is triggered by someone else
                            li.Tag = fax;

                            // remove the old key
                            _objToItemDict.Remove(fax);
                            // assign new Ext object as dictionary key
                            _objToItemDict[fax] = li;

                            // Remove then re-add swaps the stored key for the newer instance; the
                            // comparer treats both as equal, so the same row stays mapped.
                            if (needResort == true)
                            {
                                faxListView.Sort();
                            }

                            faxListView.SelectedItem = li;

                        }
                        else
                        {
                            // inserted a new Ext, not modified existing one. Add a new row in the list

                            ListViewItem li = new ListViewItem("");

                            // add values for each column
                            li.SubItems.Add(fax.Number);
                            li.SubItems.Add(fax.AuthID);
                            li.SubItems.Add(fax.FaxEmailAddress);
                            // New rows always get the plain fax label even when their number
                            // equals the default parameter; the label is corrected by LoadItems or
                            // SetFaxExtension.
                            li.SubItems.Add(Language.GetTranslation("fax.view.fax"));

                            // store the object's reference
                            li.Tag = fax;


                            // add the row into the list view
                            this.faxListView.Items.Add(li);

                            // add the reference in check list
                            this._objToItemDict.Add(fax, li);
                        }
                    }
                    else
                    {
                        // delete item notification received. If item is displayed in the list, remove the row
                        if (_objToItemDict.ContainsKey(fax))
                        {
                            ListViewItem li = _objToItemDict[fax];
                            // Tag is cleared after removal so the detached row no longer holds the
                            // extension.
                            faxListView.Items.Remove(li);

                            // break the reference to saved object
                            li.Tag = null;

                            // remove from references list
                            _objToItemDict.Remove(fax);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the first failure opens a dialog; later ones are dropped until EndDlgAsync
                // runs.
                if (!_modalDlgVis)
                {
                    _modalDlgVis = true;
                    DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                        " Error: " + ex.Message, null);
                }
            }

        }


        /// <summary>
        /// Called when the async dialog closes, allowing the next error to be shown.
        /// </summary>
        protected override void EndDlgAsync()
        {
            _modalDlgVis = false;
        }

        /// <summary>
        /// Enables set-default only for a non-default selection; if no default parameter exists any
        /// selection can become the default.
        /// </summary>
        private void faxListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {


            if(faxListView.SelectedItem == null)
            {
                return;
            }

            try
            {
                var pbx = PhoneSystem.Root;
                Parameter faxParam = pbx.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
                if (faxParam != null)
                {
                    this.faxExtToolBarButton.Enabled = (faxListView.SelectedItem.Tag as FaxExtension).Number != faxParam.Value;
                }
                else
                {
                    this.faxExtToolBarButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                    " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
    }
}
