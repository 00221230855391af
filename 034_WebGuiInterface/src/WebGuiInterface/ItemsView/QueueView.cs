/*
 * Lists the queues of one tenant and offers toolbar buttons to add, edit or delete them. On load,
 * LoadItems reads the tenant's queues from PhoneSystem.Root and adds one row per queue, with the
 * queue in the row's Tag. It also records each row in _objToItemDict so that RefreshUserControl
 * can later find, rewrite or remove it when a queue changes. Adding and editing both replace this
 * control in its parent panel with a CallQueueUC. Errors during a refresh go to an async dialog,
 * and _modalDlgVis stops a second dialog from opening over the first.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using ListView = Gizmox.WebGUI.Forms.ListView;
using ListViewItem = Gizmox.WebGUI.Forms.ListViewItem;
using ColumnHeader = Gizmox.WebGUI.Forms.ColumnHeader;
using ToolBar = Gizmox.WebGUI.Forms.ToolBar;
using ToolBarButton = Gizmox.WebGUI.Forms.ToolBarButton;
using MessageBox = Gizmox.WebGUI.Forms.MessageBox;
using MessageBoxButtons = Gizmox.WebGUI.Forms.MessageBoxButtons;
using MessageBoxIcon = Gizmox.WebGUI.Forms.MessageBoxIcon;
using Panel = Gizmox.WebGUI.Forms.Panel;

namespace WebGuiInterface.ItemsView
{
    public class QueueView : BaseControl
    {
        private ListView queueListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader queueNumber;
        private ColumnHeader queueName;
        private ToolBar queueToolBar;
        private ToolBarButton deleteQueueToolBtn;
        private ToolBarButton addToolBarButton;
        private ToolBarButton editToolBarButton;
        /// <summary>
        /// Index into PhoneSystem.Root.GetTenants(), used both to load the rows and to open the
        /// edit control.
        /// </summary>
        private int _tenantIndex;
	    /// <summary>
	    /// Set while an error dialog from RefreshUserControl is open and cleared in EndDlgAsync.
	    /// </summary>
	    private bool _modalDlgVis;
        /// <summary>
        /// Maps each shown queue to its row; keys are compared by IEqDNComparer, so updates find
        /// rows through that comparer's equality.
        /// </summary>
        private Dictionary<DN, ListViewItem> _objToItemDict;
        private System.ComponentModel.IContainer components;

        public QueueView(int tenantIndex)
        {
            InitializeComponent();
            _tenantIndex = tenantIndex;
	        _modalDlgVis = false;
	        _objToItemDict = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
        }

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // LoadItems rethrows its errors, so a failure lands in the catch below and the
                // page title is not set.
                LoadItems();
                // Set the page title for this page that is shown in the menu
                MainForm mainform = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                // MainForm is reached five Parent levels up; if the nesting differs, the cast
                // gives null, this line throws and the catch reports it.
                mainform.MainTitleLabel.Text = Language.GetTranslation("tree.queue");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Sits outside the try, so base loading runs even after an error.
            base.OnLoad(e);
        }

        #endregion

        /// <summary>
        /// Loads all nodes for the given tenant
        /// </summary>
        private void LoadItems()
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                // An index outside the tenant array throws here, and OnLoad reports it.
                Tenant t = ps.GetTenants()[_tenantIndex];
                Queue[] allQueues = t.GetQueues();

                // Batches the row inserts; the catch also calls EndUpdate so the list is not left
                // mid-update.
                queueListView.BeginUpdate();
                foreach (Queue queue in allQueues)
                {
                    // The first column is a hidden 2-pixel placeholder, so Number lands in
                    // SubItems[1] and Name in SubItems[2], the indices RefreshUserControl uses.
                    ListViewItem item = new ListViewItem("");
                    item.SubItems.Add(queue.Number);
                    item.SubItems.Add(queue.Name);
                    item.Tag = queue;
                    queueListView.Items.Add(item);
                    // Dictionary.Add throws when an equal queue is already a key; the catch below
                    // then ends the update and rethrows.
                    _objToItemDict.Add(queue, item);
                }
                queueListView.EndUpdate();
                // Set after all rows are in, so later Sort calls order rows through
                // ListViewComparer.
                queueListView.ListViewItemSorter = new ListViewComparer();
            }
            catch (Exception ex)
            {
                queueListView.EndUpdate();
                throw ex;
            }
        }


        private void OnToolButtonClick(object sender, EventArgs e)
        {
            // Buttons are matched by reference, and any button that is neither delete nor edit is
            // treated as add.
            if ((sender as ToolBarButton) == deleteQueueToolBtn)
            {
                // Both the list and the dictionary are passed, so the inherited delete can reach
                // the rows and their mapping.
                DeleteDnsFromList(queueListView, _objToItemDict);
            }
            else if ((sender as ToolBarButton) == editToolBarButton)
            {
                //Invoke an Edit
                queueListView_DoubleClick(null, System.EventArgs.Empty);
            }
            else
            {
                // Null stands for no existing queue; the tenant comes from
                // Utilities.CurrentTenant, not _tenantIndex.
                CallQueueUC ccUC = new CallQueueUC(Utilities.CurrentTenant, null);
                Utilities.ControlToPanel(this.Parent as Panel, ccUC); 
            }

        }

        private void queueListView_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected, both double-click and the Edit button do nothing.
            if (queueListView.SelectedItems.Count > 0)
            {
                 MainForm mainform = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                 CallQueueUC ccUC = new CallQueueUC(_tenantIndex, queueListView.SelectedItem.Tag as Queue);
                 Utilities.ControlToPanel(this.Parent as Panel, ccUC);
                 // Clears the tree selection once the edit control has replaced this view.
                 mainform.mainTreeView.SelectedNode = null;
            }

        }

        /// <summary>
        /// Refresh dialog
        /// </summary>
        /// <param name="obj">New or modified <see cref="DN"/></param>
        /// <param name="updated">true - new or modified object; false - deleted object</param>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            // Notifications about objects other than queues are ignored.
            if (obj is Queue)
            {
                try
                {
                    Queue queue = obj as Queue;
                    if (updated)
                    {
                        if (_objToItemDict.ContainsKey(queue))
                        {
                            // Existing object has been modified
                            ListViewItem item = _objToItemDict[queue];
                            bool recalcRequired = false;
                            // Only a changed number triggers a re-sort; a change to the name alone
                            // keeps the current order.
                            if (item.SubItems[1].Text != queue.Number) { recalcRequired = true; }
                            item.SubItems[1].Text = queue.Number;
                            item.SubItems[2].Text = queue.Name;
                            item.Tag = queue;
                            // Removing before re-adding makes the stored key the new queue
                            // instance; the indexer alone would keep the older equal key.
                            _objToItemDict.Remove(queue);                        
                            _objToItemDict[queue] = item;
                            if (recalcRequired)
                                queueListView.Sort();

                            queueListView.SelectedItem = item;
                        }
                        else
                        {
                            // New object has been added
                            ListViewItem item = new ListViewItem("");
                            item.SubItems.Add(queue.Number);
                            item.SubItems.Add(queue.Name);
                            item.Tag = queue;
                            // A new row is appended at the end and not sorted here.
                            queueListView.Items.Add(item);
                            _objToItemDict.Add(queue, item);
                        }
                    }
                    else
                    {
                        // Item has been removed
                        if (_objToItemDict.ContainsKey(queue))
                        {
                            ListViewItem item = _objToItemDict[queue];
                            queueListView.Items.Remove(item);
                            // Drops the row's reference to the deleted queue.
                            item.Tag = null;
                            _objToItemDict.Remove(queue);
                        }
                    }
                }

                catch (Exception ex)
                {
                    // While a dialog is open, further errors are dropped rather than stacked.
                    if (!_modalDlgVis)
                    {
                        _modalDlgVis = true;
                        DisplDlgAsync(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, null);
                    }
                }
            }
        }

	    protected override void EndDlgAsync()
	    {
		    // Clearing the flag lets the next refresh error show a dialog again.
		    _modalDlgVis = false;
	    }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The row map is released before components and the base are disposed.
            _objToItemDict = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region  Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.queueListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.queueNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.queueName = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.queueToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.addToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.editToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.deleteQueueToolBtn = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // queueListView
            // 
            this.queueListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.queueListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.queueNumber,
            this.queueName});
            this.queueListView.DataMember = null;
            this.queueListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.queueListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.queueListView.ItemsPerPage = 20;
            this.queueListView.Location = new System.Drawing.Point(0, 0);
            this.queueListView.MultiSelect = false;
            this.queueListView.Name = "queueListView";
            this.queueListView.Size = new System.Drawing.Size(814, 521);
            this.queueListView.TabIndex = 0;
            this.queueListView.DoubleClick += new System.EventHandler(this.queueListView_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Visible = false;
            this.columnHeader1.Width = 2;
            // 
            // queueNumber
            // 
            this.queueNumber.Image = null;
            this.queueNumber.Text = "queue.list.no";
            this.queueNumber.Width = 120;
            // 
            // queueName
            // 
            this.queueName.Image = null;
            this.queueName.Text = "queue.list.name";
            this.queueName.Width = 200;
            // 
            // queueToolBar
            // 
            this.queueToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.queueToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.queueToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.queueToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.addToolBarButton,
            this.editToolBarButton,
            this.deleteQueueToolBtn});
            this.queueToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.queueToolBar.DragHandle = false;
            this.queueToolBar.DropDownArrows = false;
            this.queueToolBar.ImageList = null;
            this.queueToolBar.Location = new System.Drawing.Point(0, 0);
            this.queueToolBar.MenuHandle = false;
            this.queueToolBar.Name = "queueToolBar";
            this.queueToolBar.RightToLeft = false;
            this.queueToolBar.ShowToolTips = true;
            this.queueToolBar.TabIndex = 1;
            // 
            // addToolBarButton
            // 
            this.addToolBarButton.CustomStyle = "";
            iconResourceHandle1.File = "Call_Queue-16x16.png";
            this.addToolBarButton.Image = iconResourceHandle1;
            this.addToolBarButton.ImageKey = null;
            this.addToolBarButton.Name = "addToolBarButton";
            this.addToolBarButton.Pushed = true;
            this.addToolBarButton.Size = 24;
            this.addToolBarButton.Text = "queue.toolbar.add";
            this.addToolBarButton.ToolTipText = "";
            this.addToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // editToolBarButton
            // 
            this.editToolBarButton.CustomStyle = "";
            iconResourceHandle2.File = "Edit.png";
            this.editToolBarButton.Image = iconResourceHandle2;
            this.editToolBarButton.ImageKey = null;
            this.editToolBarButton.Name = "editToolBarButton";
            this.editToolBarButton.Pushed = true;
            this.editToolBarButton.Size = 24;
            this.editToolBarButton.Text = "queue.toolbar.edit";
            this.editToolBarButton.ToolTipText = "";
            this.editToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // deleteQueueToolBtn
            // 
            this.deleteQueueToolBtn.CustomStyle = "";
            iconResourceHandle3.File = "Delete.png";
            this.deleteQueueToolBtn.Image = iconResourceHandle3;
            this.deleteQueueToolBtn.ImageKey = null;
            this.deleteQueueToolBtn.Name = "deleteQueueToolBtn";
            this.deleteQueueToolBtn.Pushed = true;
            this.deleteQueueToolBtn.Size = 24;
            this.deleteQueueToolBtn.Text = "queue.toolbar.del";
            this.deleteQueueToolBtn.ToolTipText = "";
            this.deleteQueueToolBtn.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // QueueView
            // 
            this.Controls.Add(this.queueListView);
            this.Controls.Add(this.queueToolBar);
            this.Size = new System.Drawing.Size(814, 521);
            this.Text = "QueueView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
