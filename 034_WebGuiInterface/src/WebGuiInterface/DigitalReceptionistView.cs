/*
 * Shows the current tenant's IVRs in a list view, one row each: a hidden empty first column, then
 * number, name, prompt file and a yes/no for the MS Exchange flag. Each row's Tag holds its IVR,
 * and a dictionary maps each IVR back to its row so RefreshUserControl can update, add or remove
 * rows in place without reloading. Toolbar clicks go to delete, to edit (the same path as a
 * double-click), or to add; edit and add swap a DigitalReceptionistUC into the parent panel.
 * Selecting an IVR that has an EXTERNALLINK property disables editing, and _modalDlgVis, cleared
 * in EndDlgAsync, allows only one error dialog at a time.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Windows.Forms;
using ListViewItem = System.Windows.Forms.ListViewItem;

namespace WebGuiInterface
{
    public partial class DigitalReceptionistView : WebGuiInterface.Base_Controls.BaseControl
    {

        /// <summary>
        /// Translated once per instance and reused for the Exchange column by both LoadItems and
        /// RefreshUserControl.
        /// </summary>
        private string yesStr = Language.GetTranslation("yes");
        private string noStr = Language.GetTranslation("no");
        /// <summary>
        /// Only the edit path uses this index; loading and adding read Utilities.CurrentTenant.
        /// </summary>
        private int _tenantIndex;
        private bool _modalDlgVis;
        //This dictionary maps each IVR to the list item representing it
        private Dictionary<SOLLAVEX.Configuration.DN, System.Windows.Forms.ListViewItem> _objToItemDict;

        public DigitalReceptionistView(int tenantIndex)
        {
            InitializeComponent();
            _tenantIndex = tenantIndex;
            _modalDlgVis = false;
            // Keys are compared with IEqDNComparer instead of default equality, and
            // RefreshUserControl looks up the IVR objects it receives through it.
            _objToItemDict = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // A load failure is shown in a message box instead of propagating, and base.OnLoad
                // still runs afterwards.
                LoadItems();
            }
            catch (Exception ex)
            {
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                    Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }
        private void LoadItems()
        {
            ListViewItem itm;
            try
            {
                IVR[] allIVRs = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetIVRs();
                extListView.BeginUpdate();
                foreach (IVR ivr in allIVRs)
                {
                    // The empty first cell fills the hidden column, so number, name, prompt and
                    // Exchange land at sub-item indexes 1 to 4, which RefreshUserControl writes by
                    // position.
                    itm = new ListViewItem("");
                    itm.SubItems.Add((ivr as DN).Number);
                    itm.SubItems.Add(ivr.Name);
                    itm.SubItems.Add(ivr.PromptFilename);
                    if (ivr.UseMSExchange)
                        itm.SubItems.Add(yesStr);
                    else
                        itm.SubItems.Add(noStr);
                    // Edit and selection handlers read the IVR back from Tag.
                    itm.Tag = ivr;

                    extListView.Items.Add(itm);
                    // Dictionary.Add throws on a key already present; the catch below ends the
                    // update and rethrows to OnLoad.
                    _objToItemDict.Add(ivr, itm);
                }
                extListView.EndUpdate();
                // The sorter is set after the rows are in, and the later Sort calls in
                // RefreshUserControl use it.
                extListView.ListViewItemSorter = new ListViewComparer();
            }
            catch (Exception ex)
            {
                // Ends the update before rethrowing so the list is not left suspended.
                extListView.EndUpdate();
                throw ex;
            }
        }
        /// <summary>
        /// Called when '+' or Edit buttons clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnToolButtonClick(object sender, EventArgs e)
        {
            // Compared by reference; any sender that is neither delete nor edit, including the add
            // button, takes the add branch.
            if (sender as Gizmox.WebGUI.Forms.ToolBarButton == deleteExtToolBtn)        //'-' button
            {
                DeleteDnsFromList(extListView, _objToItemDict);

            }
            else if (sender as Gizmox.WebGUI.Forms.ToolBarButton == editToolBarButton)
            {
                // Reusing the double-click handler gives edit the same enabled and selection
                // checks.
                this.extListView_DoubleClick(null, EventArgs.Empty);
            }
            else                                                                      //'+' button
            {
                // A null IVR asks the control to create a new one.
                DigitalReceptionistUC drUC = new DigitalReceptionistUC(Utilities.CurrentTenant, null);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, drUC);
            }
        }
        private void extListView_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndexChanged turns edit off for linked IVRs, and this check blocks
            // double-clicks on them too.
            if (!this.editToolBarButton.Enabled)
                return;

            if (this.extListView.SelectedItems.Count > 0)
            {
                // Walks five Parent levels up to the main form so its tree selection can be
                // cleared after the panel swap.
                MainForm m = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                DigitalReceptionistUC drUC = new DigitalReceptionistUC(_tenantIndex,
                    extListView.SelectedItem.Tag as SOLLAVEX.Configuration.IVR);
                Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, drUC);
                m.mainTreeView.SelectedNode = null;
            }
        }
        /// <summary>
        /// Called when an existing IVR is added, updated or removed.
        /// </summary>
        /// <param name="obj">The object to refresh. Expected object: an IVR</param>
        /// <param name="updated">Indicator for added/removed object (true=added, false removed)</param>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            // Objects that are not IVRs are ignored.
            if (obj is SOLLAVEX.Configuration.IVR)
            {
                try
                {
                    ListViewItem itm;
                    DN ivr = obj as DN;
                    if (updated == true)//refresh or add new
                    {
                        if (_objToItemDict.ContainsKey(ivr) == true)//IVR exists in dictionary, refresh this IVR
                        {
                            itm = _objToItemDict[ivr];
                            bool refreshSort = false;
                            // Only a change in the number column triggers a re-sort; name, prompt
                            // or Exchange changes update the row in place.
                            if (itm.SubItems[1].Text != ivr.Number)
                                refreshSort = true;
                            itm.SubItems[1].Text = ivr.Number;
                            itm.SubItems[2].Text = ivr.Name;
                            itm.SubItems[3].Text = (ivr as IVR).PromptFilename;

                            itm.SubItems[4].Text = (ivr as IVR).UseMSExchange ? yesStr : noStr;

                            itm.Tag = ivr;
                            // Removing first and then assigning makes the stored key the new
                            // object, since the indexer setter on an existing key replaces only
                            // the value.
                            _objToItemDict.Remove(ivr);
                            _objToItemDict[ivr] = itm;

                            if (refreshSort)
                                extListView.Sort();

                            this.extListView.SelectedItem = itm;
                        }
                        else//add new IVR
                        {
                            // A new row follows the same layout as LoadItems; it is appended
                            // without calling Sort.
                            itm = new ListViewItem("");
                            itm.SubItems.Add(ivr.Number);
                            itm.SubItems.Add(ivr.Name);
                            itm.SubItems.Add((ivr as IVR).PromptFilename);
                            itm.SubItems.Add((ivr as IVR).UseMSExchange ? yesStr : noStr);
                            itm.Tag = ivr;
                            this.extListView.Items.Add(itm);
                            _objToItemDict.Add(ivr, itm);
                        }
                    }
                    else//remove
                    {
                        // Removing an IVR that has no row does nothing.
                        if (_objToItemDict.ContainsKey(ivr) == true)//IVR exists in dictionary
                        {
                            itm = _objToItemDict[ivr];
                            extListView.Items.Remove(itm);
                            // Clearing Tag makes the null check in SelectedIndexChanged skip the
                            // detached row.
                            itm.Tag = null;
                            _objToItemDict.Remove(ivr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Repeated failures while a dialog is open are dropped until EndDlgAsync
                    // clears the flag.
                    if (!_modalDlgVis)//this flag prevents multiple modal dialogs to be raised if an exception occures
                    {
                        _modalDlgVis = true;
                        DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                            " Error: " + ex.Message, null);
                    }
                }



            }
        }
        protected override void EndDlgAsync()
        {
            // Runs when the async dialog closes, so the next error can show a dialog again.
            _modalDlgVis = false;
        }
        /// <summary>
        /// Called whenever the selected item changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void extListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection or an empty Tag the else branch runs and edit is enabled again.
            if ((this.extListView.SelectedItem != null) &&
                (this.extListView.SelectedItem.Tag != null) &&
                ((this.extListView.SelectedItem.Tag as IVR).GetPropertyByName("EXTERNALLINK") != null)
                )//if it's a link then do not allow editing
            {	//edit button
                this.editToolBarButton.Enabled = false;

            }
            else
            {
                if (this.editToolBarButton.Enabled == false)
                    this.editToolBarButton.Enabled = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Release all resources
            this._objToItemDict = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
