/*
 * Lists one tenant's ring groups in a list view and keeps that list current as groups change
 * elsewhere. Rows are built on load, and each group is mapped to its row in a dictionary so that
 * RefreshUserControl can update, add or remove the right row later. Toolbar clicks either delete
 * through the base class, reuse the double-click handler to edit, or swap a RingGroupUI into the
 * parent panel. A flag lets only one error dialog show at a time and is cleared when the dialog
 * ends.
 */
using System;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Collections.Generic;

namespace WebGuiInterface.ItemsView
{
    public partial class RingGroupsView : BaseControl
    {
        private int _tenantIndex;
        private bool _modalDlgVis;
        /// <summary>
        /// Maps each group to its row; built with IEqDNComparer, so key matching follows that
        /// comparer rather than plain reference equality.
        /// </summary>
        private Dictionary<DN, ListViewItem> _objToItemDict;

        // Constructor
        public RingGroupsView(int tenantIndex)
        {
            InitializeComponent();
            _tenantIndex = tenantIndex;
            _modalDlgVis = false;
            _objToItemDict = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
        }

        // Events
        protected override void OnLoad(EventArgs e)
        {
            // Any failure while loading, such as a tenant index outside the tenants array, is
            // reported in a message box and the view still finishes loading.
            try
            {
                LoadItems();
            }
            catch (Exception exception)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exception.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
        }

        private void LoadItems()
        {
            try
            {
                PhoneSystem root = PhoneSystem.Root;
                Tenant tenant = root.GetTenants()[_tenantIndex];
                RingGroup[] arrGroups = tenant.GetRingGroups();

                // Batches the row additions; the catch block also calls EndUpdate so a failure
                // does not leave the list suspended.
                ringGroupListView.BeginUpdate();
                foreach (RingGroup rggr in arrGroups)
                {
                    // The blank first cell fills the hidden 2-pixel column, which puts the number
                    // at SubItems[1], the name at [2] and the strategy at [3].
                    ListViewItem li = new ListViewItem("");
                    li.SubItems.Add(rggr.Number);
                    li.SubItems.Add(rggr.Name);
                    li.SubItems.Add(Language.GetTranslation(rggr.RingStrategy.ToString()));
                    li.Tag = rggr;
                    ringGroupListView.Items.Add(li);
                    // Dictionary.Add throws if the comparer sees a group as a duplicate; that goes
                    // to the catch block below and then on to OnLoad.
                    _objToItemDict.Add(rggr, li);
                }

                ringGroupListView.EndUpdate();

                // Change lvw sorter to custom one (support for DNs Sorting)
                ringGroupListView.ListViewItemSorter = new ListViewComparer();
            }
            catch (Exception exc)
            {
                ringGroupListView.EndUpdate();
                throw exc;
            }
        }

        private void OnToolButtonClick(object sender, EventArgs e)
        {
            if ((sender as ToolBarButton) == deleteRingGroupToolBtn)    // Delete Entry
                DeleteDnsFromList(ringGroupListView, _objToItemDict);
            else if ((sender as ToolBarButton) == editToolBarButton)    // Edit Entry
                ringGroupListView_DoubleClick(null, EventArgs.Empty);
            else                                                        // Add New Entry
            {
                // A new group is opened with this view's tenant index and no group, as editing
                // also passes this view's tenant index.
                RingGroupUI ringGroupUI = new RingGroupUI(_tenantIndex, null);
                // The new editor takes this view's place inside the parent panel.
                Panel panel = this.Parent as Panel;
                Utilities.ControlToPanel(panel, ringGroupUI);
            }
        }

        private void ringGroupListView_DoubleClick(object sender, EventArgs e)
        {
            if (ringGroupListView.SelectedItems.Count > 0)
            {
                // The main form is reached by walking five parents up, so this depends on how
                // deeply the view is nested.
                MainForm mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                RingGroupUI rggrUI = new RingGroupUI(_tenantIndex, ringGroupListView.SelectedItem.Tag as RingGroup);
                Panel panel = this.Parent as Panel;
                Utilities.ControlToPanel(panel, rggrUI);

                // Clears the tree selection once the editor replaces the list.
                mainForm.mainTreeView.SelectedNode = null;
            }
        }

        // Called when an object is changed in another manager(session) and we need also here to be refreshed
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (obj is RingGroup)
            {
                try
                {
                    RingGroup rggr = obj as RingGroup;
                    if (updated)
                    {
                        if (_objToItemDict.ContainsKey(rggr))
                        {
                            ListViewItem li = _objToItemDict[rggr];
                            
                            bool resort = false;
                            // Only a changed number triggers a re-sort: for example, "100"
                            // becoming "205" calls Sort, while a name change alone does not.
                            if (li.SubItems[1].Text != rggr.Number)
                                resort = true;

                            li.SubItems[1].Text = rggr.Number;
                            li.SubItems[2].Text = rggr.Name;
                            li.SubItems[3].Text = Language.GetTranslation(rggr.RingStrategy.ToString());
                            li.Tag = rggr;

                            // Removing before re-adding makes the dictionary keep the new group
                            // object as its key, because setting the indexer on an existing key
                            // keeps the old key object.
                            _objToItemDict.Remove(rggr);
                            _objToItemDict[rggr] = li;

                            if (resort)
                                ringGroupListView.Sort();
                            ringGroupListView.SelectedItem = li;
                        }
                        else
                        {
                            // A group not yet listed, but reported as updated, is appended without
                            // a sort call.
                            ListViewItem li = new ListViewItem("");
                            li.SubItems.Add(rggr.Number);
                            li.SubItems.Add(rggr.Name);
                            li.SubItems.Add(Language.GetTranslation(rggr.RingStrategy.ToString()));
                            li.Tag = rggr;
                            ringGroupListView.Items.Add(li);
                            _objToItemDict.Add(rggr, li);
                        }
                    }
                    else
                    {
                        if (_objToItemDict.ContainsKey(rggr))
                        {
                            ListViewItem li = _objToItemDict[rggr];
                            
                            ringGroupListView.Items.Remove(li);
                            li.Tag = null;
                            _objToItemDict.Remove(rggr);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Further failures are ignored while a dialog is open, so errors do not stack
                    // dialogs.
                    if (!_modalDlgVis)
                    {
                        _modalDlgVis = true;
                        DisplDlgAsync(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, null);
                    }
                }
            }
        }

        protected override void EndDlgAsync()
        {
            // Called when the async dialog ends, which allows the next error to be shown.
            _modalDlgVis = false;
        }


        // Dispose()
        protected override void Dispose(bool disposing)
        {
            _objToItemDict = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
