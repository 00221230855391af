/*
 * Keeps a live status board of extensions, and of external lines for management members, as a
 * group tree beside one or two list views. LoadExtItems builds the tree and caches one
 * ListViewItem per DN in _itemsList, and each tree selection refills the views from that cache.
 * Change and delete notifications from the phone-system root arrive through ps_Updated and
 * ps_Deleted, which only enqueue the object and bump a per-object counter under one of two
 * semaphores. TimerTick later drains the queues and skips copies that a later event for the same
 * object supersedes. _pause holds notification handlers back until loading or a rebuild ends, and
 * every row method shares the sub-item layout of icon (1), status text (2), number (3) and name
 * (4).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using Timer = Gizmox.WebGUI.Forms.Timer;
using System.Collections.Generic;
using System.Threading;
using SOLLAVEX.PBXAPI;
using myPhoneInterface.Base_Controls;
using Gizmox.WebGUI.Common.Resources;



namespace myPhoneInterface
{
    /// <summary>
    /// Row objects are cached once per DN and moved between the main and second list views rather
    /// than rebuilt, so an edit to a cached row shows wherever that row currently sits.
    /// </summary>
    public class DnStatus : BaseControl
    {
        /// <summary>
        /// Orders rows by the number column through CompareStrings, so shorter numbers sort first:
        /// "99" comes before "100", and only equal-length numbers are compared as text.
        /// </summary>
        public class ExtStatusComparer : IComparer
        {
            #region IComparer Members

            int IComparer.Compare(object x, object y)
            {
                // Both arguments are cast with "as", so anything that is not a ListViewItem ends
                // in a null reference exception rather than a comparison result.
                return DnStatus.CompareStrings((x as ListViewItem).SubItems[3].Text,
                    (y as ListViewItem).SubItems[3].Text);
            }

            #endregion

        }

        /// <summary>
        /// One row per DN, keyed with IEqDNComparer so that DN objects from different notifications
        /// that the comparer treats as equal find the same row. Every tree selection rebuilds the
        /// visible lists from this dictionary.
        /// </summary>
        Dictionary<DN, ListViewItem> _itemsList;

        /// <summary>
        /// Lets group notifications find the tree node to rename, refresh or remove without
        /// searching the tree.
        /// </summary>
        Dictionary<SOLLAVEX.Configuration.Group, TreeNode> _groupsToNode;

        /// <summary>
        /// Drives TimerTick, which applies queued notifications on the control's side. Its interval
        /// comes from Utilities.TreeTimeOut.
        /// </summary>
        private Timer _extStatTimer;

        /// <summary>
        /// Created with initial and maximum count 1, so it acts as a lock over the three update
        /// queues and their counter dictionaries. ps_Updated and TimerTick both take it.
        /// </summary>
        private Semaphore _upMessQueueSem;

        /// <summary>
        /// Same role as _upMessQueueSem, but for the three delete queues and their counters, shared
        /// by ps_Deleted and TimerTick.
        /// </summary>
        private Semaphore _delMessQueueSem;

        private Queue<ActiveConnection> _updatedActivConns;

        private Queue<ActiveConnection> _delActivConns;

        private Queue<DN> _delExts;

        private Queue<DN> _upQueueDns;

        private Queue<SOLLAVEX.Configuration.Group> _upGroupsQueue;

        private Queue<SOLLAVEX.Configuration.Group> _delGroupsQueue;

        /// <summary>
        /// Counts how many copies of each DN are still waiting in _upQueueDns. TimerTick decrements
        /// on every dequeue and acts only when the count drops from 1. Example: three updates for
        /// one extension push the counter to 3; the first two dequeues leave 2 and 1 and are
        /// skipped, and the third sees 1 and runs AsyncUpdate.
        /// </summary>
        private Dictionary<DN, int> _updatedDns;

        /// <summary>
        /// Pending-copy counter for _delExts, handled the same way as _updatedDns.
        /// </summary>
        private Dictionary<DN, int> _delDns;

        /// <summary>
        /// Pending-copy counter for _updatedActivConns, keyed through ActivConnComparer.
        /// </summary>
        private Dictionary<ActiveConnection, int> _updatedConns;

        /// <summary>
        /// Pending-copy counter for _delActivConns.
        /// </summary>
        private Dictionary<ActiveConnection, int> _delConns;

        /// <summary>
        /// Pending-copy counters for _upGroupsQueue and _delGroupsQueue, keyed through
        /// IEqGroupComparer.
        /// </summary>
        private Dictionary<SOLLAVEX.Configuration.Group, int> _updatedGroups;

        private Dictionary<SOLLAVEX.Configuration.Group, int> _delGroups;

        private DNComparer _dnComparer;

        /// <summary>
        /// Set when an error dialog opens and cleared by EndDlgEventHandler when it closes, so a
        /// burst of failures shows one dialog at a time instead of stacking them.
        /// </summary>
        private bool _modalDlgVis;

        /// <summary>
        /// Decides whether the "lines" tree node and external-line rows exist. AsyncUpdate also
        /// reads it, to drop lines that would otherwise be added later.
        /// </summary>
        private bool _managMember;

        /// <summary>
        /// Starts unsignalled, so ps_Updated and ps_Deleted block until OnLoad has built the cache.
        /// StartTimer resets it while it rebuilds everything.
        /// </summary>
        private ManualResetEvent _pause;

        /// <summary>
        /// These strings are written into sub-item 1 and also compared against it. gImgStr marks a
        /// registered idle row, rImgStr an unregistered one and yImgStr a row with an active
        /// connection, so the icon text doubles as the row's state flag.
        /// </summary>
        private static string gImgStr = new IconResourceHandle("bullets_g.png").ToString();
        private static string rImgStr = new IconResourceHandle("bullets_r.png").ToString();
        private static string yImgStr = new IconResourceHandle("bullets_y.png").ToString();
        /// <summary>
        /// Icons for group nodes, the root node and the lines node of the tree.
        /// </summary>
        private static IconResourceHandle grpImg = new IconResourceHandle("Ring_Group-16x16.png");
        private static IconResourceHandle sollavexMainImg = new IconResourceHandle("BRIVOLIA.png");
        private static IconResourceHandle linesImg = new IconResourceHandle("Line-16x16.png");

        /// <summary>
        /// Translated status texts for sub-item 2, loaded once in OnLoad.
        /// </summary>
        private string registStr;
        private string notRegistStr;
        private string connStr;
        private string dialStr;
        private string ringStr;

        /// <summary>
        /// The signed-in user's extension. It supplies the tenant whose groups, extensions and
        /// lines are shown, and the caller number for MakeCall.
        /// </summary>
        private Extension _loggedExt;

        private IContainer components;
        private GroupBox dnStatGroupBox;
        private ListView mainListView;
        private ColumnHeader columnHeader2;
        private Panel dockPanel;
        private ColumnHeader iconColumnHeader;
        private ColumnHeader regStat;
        private ColumnHeader dnNoItem;
        private ColumnHeader nameItem;
        private SplitContainer extStatSplitter;
        private TreeView groupsTreeView;
        private SplitContainer listSplitContainer;

        private ToolBar extStatToolBar;
        private ToolBarButton makeCallToolBtn;
        private ToolBarButton additListToolBarButton;
        /// <summary>
        /// Stays null until CreateSecondListView runs on the first toggle of the split button. Code
        /// that touches it outside that path checks additListToolBarButton.Pushed first.
        /// </summary>
        private ListView secExtStatListView;
        private ColumnHeader secExtStatMainCol;
        private ColumnHeader secExtStatIconCol;
        private ColumnHeader secExtStatStatus;
        private ColumnHeader secExtStatExtNo;
        private ColumnHeader secExtStatName;
        /// <summary>
        /// Only builds controls and decides management membership. Collections, timer and
        /// subscriptions wait for OnLoad, and the pause event starts unsignalled, so a notification
        /// that arrives earlier waits.
        /// </summary>
        public DnStatus(Extension ext)
        {
            this.InitializeComponent();
            this._loggedExt = ext;
            // Only the first group is examined. An empty Groups array short-circuits to false
            // before it is indexed.
            this._managMember = this._loggedExt.Groups.Length > 0 && this._loggedExt.Groups[0].Name == "__MANAGEMENT__";
            this._pause = new ManualResetEvent(false);
        }

        #region Overiddeen Methods

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The cache and every queue and counter must exist before the notification
                // subscriptions below, because a handler can run as soon as _pause is set.
                this._itemsList = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
                this._groupsToNode = new Dictionary<SOLLAVEX.Configuration.Group, TreeNode>(new IEqGroupComparer());

                this._extStatTimer = new Timer();
                this._extStatTimer.Interval = Utilities.TreeTimeOut;
                this._extStatTimer.Tick += new EventHandler(this.TimerTick);

                // A count of 1 with a maximum of 1 makes each semaphore a mutex. A Release without
                // a matching WaitOne would exceed the maximum and throw SemaphoreFullException.
                this._upMessQueueSem = new Semaphore(1, 1);
                this._delMessQueueSem = new Semaphore(1, 1);
                this._updatedActivConns = new Queue<ActiveConnection>();
                this._delActivConns = new Queue<ActiveConnection>();
                this._upQueueDns = new Queue<DN>();
                this._delExts = new Queue<DN>();
                this._upGroupsQueue = new Queue<SOLLAVEX.Configuration.Group>();
                this._delGroupsQueue = new Queue<SOLLAVEX.Configuration.Group>();

                // Each counter dictionary uses the same comparer as the matching object kind, so a
                // counter is shared by objects the comparer treats as equal.
                this._updatedDns = new Dictionary<DN, int>(new IEqDNComparer());
                this._delDns = new Dictionary<DN, int>(new IEqDNComparer());
                this._updatedConns = new Dictionary<ActiveConnection, int>(new ActivConnComparer());
                this._delConns = new Dictionary<ActiveConnection, int>(new ActivConnComparer());
                this._updatedGroups = new Dictionary<SOLLAVEX.Configuration.Group, int>(new IEqGroupComparer());
                this._delGroups = new Dictionary<SOLLAVEX.Configuration.Group, int>(new IEqGroupComparer());

                this._dnComparer = new DNComparer();

                this.registStr = Language.GetTranslation("extStat.generictxtregist");
                this.notRegistStr = Language.GetTranslation("extStat.generictxtnotregist");
                this.connStr = Language.GetTranslation("extStat.connStr");
                this.dialStr = Language.GetTranslation("extStat.dialStr");
                this.ringStr = Language.GetTranslation("extStat.ringStr");

                PhoneSystem ps = PhoneSystem.Root;
                // Inserted is routed to ps_Updated, so new objects take the update path, where
                // AsyncUpdate and AsyncUpdateGroup create missing rows and nodes.
                ps.Updated += new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Updated);
                ps.Inserted += new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Updated);
                ps.Deleted += new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Deleted);

                // Overrides the designer's pushed state so the control opens with a single list.
                // Because Pushed is false, the selection that LoadExtItems triggers never touches
                // the still-null second list.
                this.additListToolBarButton.Pushed = false;

                // LoadExtItems ends by selecting the root node, which fills mainListView; the
                // sorter is installed after that.
                this.LoadExtItems();
                this.mainListView.ListViewItemSorter = new ExtStatusComparer();
                // Reached only when loading succeeded; from here the waiting notification handlers
                // may enqueue.
                this._pause.Set();
            }
            catch (Exception ex)
            {
                // Every catch that shows a dialog uses this guard and hands EndDlgEventHandler to
                // MessageBox.Show as the close callback, so the flag is cleared when the user
                // dismisses it.
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
            // Runs whether or not loading threw, since the catch above does not rethrow.
            base.OnLoad(e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// If more than ten events are waiting across all six queues, 11 for example, the queues
        /// and counters are discarded and the tree and rows are rebuilt from the configuration. At
        /// 10 or fewer the timer just resumes and TimerTick replays them.
        /// </summary>
        public void StartTimer()
        {
            if (this._updatedActivConns.Count +
                this._delActivConns.Count +
                this._upQueueDns.Count +
                this._delExts.Count +
                this._upGroupsQueue.Count +
                this._delGroupsQueue.Count > 10)
            {
                // Resetting _pause makes new notifications wait until the rebuild finishes, so
                // nothing is queued against rows that are about to be disposed.
                this._pause.Reset();
                DisposeQueue(this._updatedActivConns, true);
                DisposeQueue(this._delActivConns, true);
                DisposeQueue(this._upQueueDns, true);
                DisposeQueue(this._delExts, true);
                DisposeQueue(this._upGroupsQueue, true);
                DisposeQueue(this._delGroupsQueue, true);
                this._updatedDns.Clear();
                this._delDns.Clear();
                this._updatedConns.Clear();
                this._delConns.Clear();
                this._updatedGroups.Clear();
                this._delGroups.Clear();
                // Nodes and rows are disposed and their dictionaries emptied before LoadExtItems
                // runs again; AddDNItemToList uses Dictionary.Add, which throws on a DN that is
                // still cached.
                this.groupsTreeView.Nodes.Clear();

                DisposeItemsDict(this._groupsToNode, true);
                DisposeItemsDict(this._itemsList, true);
                this.LoadExtItems();

                // The rebuilt rows are re-sorted by number before the timer starts applying new
                // events.
                this.mainListView.Sort();
                this._pause.Set();
            }
            this._extStatTimer.Start();
        }

        /// <summary>
        /// Only stops draining. Handlers keep queueing in the meantime, and StartTimer later uses
        /// that backlog to choose between replay and rebuild.
        /// </summary>
        public void StopTimer()
        {
            this._extStatTimer.Stop();
        }

        /// <summary>
        /// Stops and unhooks the timer first, so TimerTick cannot run while the semaphores and
        /// pause event are being closed. Then it empties the queues, unsubscribes from the
        /// phone-system root and disposes the cached rows and nodes.
        /// </summary>
        public void ApplicationExit()
        {
            try
            {
                if (this._extStatTimer != null)
                {
                    this._extStatTimer.Stop();
                    this._extStatTimer.Tick -= new EventHandler(this.TimerTick);
                    this._extStatTimer.Dispose();
                }

                if (this._upMessQueueSem != null)
                {
                    this._upMessQueueSem.Close();
                }

                if (this._delMessQueueSem != null)
                {
                    this._delMessQueueSem.Close();
                }

                if (this._pause != null)
                {
                    this._pause.Close();
                }

                DisposeQueue(this._updatedActivConns, false);
                DisposeQueue(this._delActivConns, false);
                DisposeQueue(this._upQueueDns, false);
                DisposeQueue(this._delExts, false);
                DisposeQueue(this._upGroupsQueue, false);
                DisposeQueue(this._delGroupsQueue, false);

                PhoneSystem ps = PhoneSystem.Root;
                // Removing a freshly built delegate works because delegate equality compares
                // target and method, so this detaches the handlers added in OnLoad.
                ps.Updated -= new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Updated);
                ps.Inserted -= new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Updated);
                ps.Deleted -= new SOLLAVEX.Configuration.NotificationEventHandler(this.ps_Deleted);

                DisposeDict(this._updatedDns);
                DisposeDict(this._delDns);
                DisposeDict(this._updatedConns);
                DisposeDict(this._delConns);
                DisposeDict(this._updatedGroups);
                DisposeDict(this._delGroups);

                DisposeItemsDict(this._itemsList, false);
                DisposeItemsDict(this._groupsToNode, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Private Methods

        private static void DisposeDict<T>(Dictionary<T, int> dict)
            where T : IDisposable
        {
            dict = null;
        }


        /// <summary>
        /// Disposes every value, which is a row or a tree node; keys are left alone. With clear
        /// set, the dictionary is emptied so it can be filled again.
        /// </summary>
        private static void DisposeItemsDict<T, L>(Dictionary<T, L> dict, bool clear)
            where T : IDisposable
            where L : IDisposable
        {
            foreach (KeyValuePair<T, L> pair in dict)
            {
                pair.Value.Dispose();
            }

            if (clear)
            {
                dict.Clear();
            }
            else
            {
                dict = null;
            }
        }


        /// <summary>
        /// Empties the queue when it exists; the queued configuration objects themselves are not
        /// disposed.
        /// </summary>
        private static void DisposeQueue<T>(Queue<T> queue, bool clear)
            where T : IDisposable
        {
            if (queue != null)
            {
                queue.Clear();
            }
            if (clear)
            {
                queue.Clear();
            }
            else
            {
                queue = null;
            }
        }

        /// <summary>
        /// Builds the tree: a root "show all" node, a "groups" node under it with one child per
        /// tenant extension group, and a "lines" node for management members. It then creates one
        /// cached row per tenant extension and, for management members, per external line. Rows are
        /// not placed in a view here; the closing root selection does that through
        /// groupsTreeView_AfterSelect.
        /// </summary>
        private void LoadExtItems()
        {
            try
            {
                SOLLAVEX.Configuration.Group[] allGroups = this._loggedExt.GetTenant().GetExtensionGroups();

                groupsTreeView.BeginUpdate();

                TreeNode rootNode = new TreeNode(Language.GetTranslation("extStat.showall"));
                rootNode.Image = sollavexMainImg;
                rootNode.IsExpanded = true;
                // Each node carries a NodeTag whose type picks the row filter in
                // groupsTreeView_AfterSelect: ExtPorts shows every cached row.
                rootNode.Tag = new NodeTag(NodeTye.ExtPorts, null);
                this.groupsTreeView.Nodes.Add(rootNode);

                TreeNode extGroupsRoot = new TreeNode(Language.GetTranslation("extStat.groups"));
                extGroupsRoot.Image = grpImg;
                extGroupsRoot.IsExpanded = true;
                extGroupsRoot.Tag = new NodeTag(NodeTye.Extensions, null);
                rootNode.Nodes.Add(extGroupsRoot);

                foreach (SOLLAVEX.Configuration.Group grp in allGroups)
                {
                    this.AddExtensionGroup(extGroupsRoot, grp);
                }

                TreeNode lineGroup;
                if (this._managMember)
                {
                    lineGroup = new TreeNode(Language.GetTranslation("extStat.lines"));
                    // This string tag is replaced two lines down by a NodeTag. Only the NodeTag
                    // survives, and groupsTreeView_AfterSelect needs it because it reads Tag
                    // through "as NodeTag".
                    lineGroup.Tag = "lines";
                    lineGroup.Image = linesImg;
                    lineGroup.Tag = new NodeTag(NodeTye.Ports, null);
                    rootNode.Nodes.Add(lineGroup);
                }
                // The sorter is set after all nodes exist and before EndUpdate.
                this.groupsTreeView.TreeViewNodeSorter = new TreeComparer();
                this.groupsTreeView.EndUpdate();


                SOLLAVEX.Configuration.Tenant tenant = this._loggedExt.GetTenant();
                SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
                foreach (SOLLAVEX.Configuration.Extension ext in extensions)
                {
                    this.AddDNItemToList(ext);
                }

                if (this._managMember)
                {
                    ExternalLine[] lines = tenant.GetExternalLines();
                    foreach (ExternalLine line in lines)
                    {
                        this.AddDNItemToList(line);
                    }
                }

                // Setting the selection raises AfterSelect, which fills the list views. After a
                // StartTimer rebuild, this also restores a valid selection in the emptied tree.
                this.groupsTreeView.SelectedNode = rootNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the DNs for the selected node and copies their cached rows into the views. It
        /// reads SelectedNode rather than the event arguments, which lets AsyncUpdateGroup call it
        /// with null arguments. With the split on, the first half, rounded up, goes to the main
        /// list and the rest to the second.
        /// </summary>
        private void groupsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.mainListView.BeginUpdate();

                this.mainListView.Items.Clear();
                if (this.additListToolBarButton.Pushed)
                {
                    this.secExtStatListView.Items.Clear();
                }

                // ExtPorts takes every cached DN, Extensions keeps only extensions, Ports keeps
                // only external lines, and Group takes the group's members sorted with _dnComparer
                // before the halves are split.
                SOLLAVEX.Configuration.DN[] dnAr = null;
                switch ((this.groupsTreeView.SelectedNode.Tag as NodeTag).Type)
                {
                    case NodeTye.ExtPorts:
                        dnAr = new List<DN>(this._itemsList.Keys).ToArray();
                        break;
                    case NodeTye.Extensions:
                        List<DN> exts = new List<DN>();
                        foreach (KeyValuePair<DN, ListViewItem> pair in this._itemsList)
                        {
                            if (pair.Key is Extension)
                            {
                                exts.Add(pair.Key);
                            }
                        }
                        dnAr = exts.ToArray();
                        break;
                    case NodeTye.Group:
                        dnAr = ((this.groupsTreeView.SelectedNode.Tag as NodeTag).Value as SOLLAVEX.Configuration.Group).Members;
                        Array.Sort(dnAr, this._dnComparer);
                        break;
                    case NodeTye.Ports:
                        List<DN> lines = new List<DN>();
                        foreach (KeyValuePair<DN, ListViewItem> pair in this._itemsList)
                        {
                            if (pair.Key is SOLLAVEX.Configuration.ExternalLine)
                            {
                                lines.Add(pair.Key);
                            }
                        }
                        dnAr = lines.ToArray();
                        break;
                }
                DN dn;
                int length;
                if (!this.additListToolBarButton.Pushed)
                {
                    length = dnAr.Length;
                }
                else
                {
                    // Odd counts give the extra row to the main list. Example: 7 DNs give length
                    // 4, so indexes 0 to 3 go to the main list and 4 to 6 to the second.
                    length = dnAr.Length % 2 == 0 ? dnAr.Length / 2 : dnAr.Length / 2 + 1;
                }
                for (int i = 0; i < length; i++)
                {
                    dn = dnAr[i];
                    // Members without a cached row are skipped, for example external lines in a
                    // group when the user is not a management member and no line rows were loaded.
                    if (this._itemsList.ContainsKey(dn))
                    {
                        this.mainListView.Items.Add(this._itemsList[dn]);
                    }
                }
                // With the split off, length equals the array length, so this loop never runs and
                // the possibly null second list is not touched.
                for (int i = length; i < dnAr.Length; i++)
                {
                    dn = dnAr[i];
                    if (this._itemsList.ContainsKey(dn))
                    {
                        this.secExtStatListView.Items.Add(this._itemsList[dn]);
                    }
                }

                // Only the main list gets EndUpdate because only it had BeginUpdate in this
                // method.
                this.mainListView.EndUpdate();
            }
            catch (Exception ex)
            {
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
        }

        /// <summary>
        /// Calls the number in sub-item 3 of the selected row, preferring the main list; the second
        /// list is used only when the main list has no selection. The selection handlers clear the
        /// other list's selection, so normally at most one is set. Any failure in MakeCall ends in
        /// a generic call-failed dialog.
        /// </summary>
        public void MakeCallEvHndl(object sender, EventArgs e)
        {
            if (this.mainListView.SelectedItem != null ||
                (this.secExtStatListView != null && this.secExtStatListView.SelectedItem != null))
            {
                try
                {
                    this.MakeCall(this.mainListView.SelectedItem != null ?
                        this.mainListView.SelectedItem.SubItems[3].Text :
                        this.secExtStatListView.SelectedItem.SubItems[3].Text);
                }
                catch
                {
                    MessageBox.Show(
                        Language.GetTranslation("extStat.callfailed"),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Handles the split toggle, reading Pushed as the new state. Turning it on creates the
        /// second list if needed, shows its panel and moves the lower half of the rows across when
        /// there are at least two. Turning it off collapses the panel and moves every row back to
        /// the main list.
        /// </summary>
        public void ShowSecondList(object sender, EventArgs e)
        {
            try
            {
                if (this.secExtStatListView == null)
                {
                    this.CreateSecondListView();
                }

                if (this.additListToolBarButton.Pushed)
                {
                    this.listSplitContainer.Panel2.Controls.Add(this.secExtStatListView);
                    this.listSplitContainer.Panel2Collapsed = false;
                    this.listSplitContainer.SplitterWidth = 4;
                    this.listSplitContainer.FixedPanel = FixedPanel.None;

                    if (this.mainListView.Items.Count >= 2)
                    {
                        this.MoveExtenions(true);
                    }
                }
                else
                {
                    this.listSplitContainer.Panel2Collapsed = true;
                    this.listSplitContainer.SplitterWidth = 1;
                    this.listSplitContainer.FixedPanel = FixedPanel.Panel2;

                    if (this.secExtStatListView.Items.Count > 0)
                    {
                        this.MoveExtenions(false);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
        }

        /// <summary>
        /// Moving to the second list keeps the first half, rounded up, in the main list. Example: 5
        /// rows give half 3, and the loop runs for i = 5 and 4, each time taking the row at index
        /// 3, because removing it shifts the next row into place. Moving back drains the second
        /// list from its top and appends to the main list, so order is kept.
        /// </summary>
        private void MoveExtenions(bool moveToSecList)
        {
            try
            {
                this.mainListView.BeginUpdate();
                this.secExtStatListView.BeginUpdate();

                if (moveToSecList)
                {
                    int half = this.mainListView.Items.Count / 2;
                    if (this.mainListView.Items.Count % 2 != 0)
                    {
                        half++;
                    }

                    ListViewItem movItem;
                    for (int i = this.mainListView.Items.Count; i != half; i--)
                    {
                        movItem = (ListViewItem)this.mainListView.Items[half];
                        movItem.Remove();
                        this.secExtStatListView.Items.Add(movItem);
                    }
                }
                else
                {
                    ListViewItem movItem;
                    while (this.secExtStatListView.Items.Count != 0)
                    {
                        movItem = (ListViewItem)this.secExtStatListView.Items[0];
                        movItem.Remove();
                        this.mainListView.Items.Add(movItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // EndUpdate runs in finally, so both lists resume drawing even when a move throws.
                this.mainListView.EndUpdate();
                this.secExtStatListView.EndUpdate();
            }
        }

        /// <summary>
        /// Builds the second list with the same five columns as the main list, so the sub-item
        /// indexes that every row method uses line up. It shares the double-click handler and the
        /// sorter but has its own selection handler. ShowSecondList, not this method, puts it into
        /// the splitter panel.
        /// </summary>
        private void CreateSecondListView()
        {
            try
            {
                this.secExtStatMainCol = new ColumnHeader();
                this.secExtStatIconCol = new ColumnHeader();
                this.secExtStatStatus = new ColumnHeader();
                this.secExtStatExtNo = new ColumnHeader();
                this.secExtStatName = new ColumnHeader();

                this.secExtStatMainCol.Image = null;
                this.secExtStatMainCol.Text = string.Empty;
                this.secExtStatMainCol.TextAlign = HorizontalAlignment.Left;
                this.secExtStatMainCol.Type = ListViewColumnType.Custom;
                this.secExtStatMainCol.Visible = false;
                this.secExtStatMainCol.Width = 2;

                this.secExtStatIconCol.Image = null;
                this.secExtStatIconCol.Text = string.Empty;
                this.secExtStatIconCol.Type = ListViewColumnType.Custom;
                this.secExtStatIconCol.Width = 30;

                this.secExtStatStatus.Image = null;
                this.secExtStatStatus.Text = Language.GetTranslation("extStat.list.stat");
                this.secExtStatStatus.Width = 120;

                this.secExtStatExtNo.Image = null;
                this.secExtStatExtNo.Text = Language.GetTranslation("extStat.list.dnno");
                this.secExtStatExtNo.Width = 80;

                this.secExtStatName.Image = null;
                this.secExtStatName.Text = Language.GetTranslation("extStat.list.name");
                this.secExtStatName.Width = 200;

                this.secExtStatListView = new ListView();
                this.secExtStatListView.Anchor = AnchorStyles.None;
                this.secExtStatListView.Columns.AddRange(new ColumnHeader[] {
            this.secExtStatMainCol,
            this.secExtStatIconCol,
            this.secExtStatStatus,
            this.secExtStatExtNo,
            this.secExtStatName});
                this.secExtStatListView.DataMember = null;
                this.secExtStatListView.Dock = DockStyle.Left;
                this.secExtStatListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                this.secExtStatListView.ItemsPerPage = 500;
                this.secExtStatListView.Location = new Point(0, 0);
                this.secExtStatListView.MultiSelect = false;
                this.secExtStatListView.Name = "secExtStatListView";
                this.secExtStatListView.Size = new Size(400, 656);
                this.secExtStatListView.TabIndex = 1;
                this.secExtStatListView.DoubleClick += new EventHandler(this.extStatListView_DoubleClick);
                this.secExtStatListView.SelectedIndexChanged += new EventHandler(this.secExtStatListView_SelectedIndexChanged);
                this.secExtStatListView.ListViewItemSorter = new ExtStatusComparer();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Adds a Group node under the given parent and shows the management group as "MANAGEMENT".
        /// The indexer assignment into _groupsToNode replaces an existing mapping instead of
        /// throwing on a repeated group.
        /// </summary>
        private TreeNode AddExtensionGroup(TreeNode rootNode, SOLLAVEX.Configuration.Group grp)
        {
            TreeNode node = new TreeNode();
            node.Tag = new NodeTag(NodeTye.Group, grp);
            node.Text = (grp.Name == "__MANAGEMENT__" ? "MANAGEMENT" : grp.Name);
            node.Image = grpImg;
            rootNode.Nodes.Add(node);

            this._groupsToNode[grp] = node;

            return node;
        }

        /// <summary>
        /// Creates the cached row for a DN and returns it without placing it in any view. Sub-item
        /// 0 is empty, then the state icon, status text, number and name follow. Dictionary.Add
        /// throws when the DN is already cached, and the exception is rethrown to the caller.
        /// </summary>
        private ListViewItem AddDNItemToList(DN dn)
        {
            ListViewItem row = null;
            try
            {
                row = new ListViewItem(string.Empty);

                ActiveConnection[] conAr = dn.GetActiveConnections();
                // When a connection exists, only the first one sets the status. A status outside
                // the three handled cases adds an empty status sub-item, so the layout is kept.
                if (conAr.Length > 0)
                {
                    row.SubItems.Add(yImgStr);

                    switch (conAr[0].Status)
                    {
                        case ConnectionStatus.Connecting:
                            row.SubItems.Add(this.connStr);
                            break;
                        case ConnectionStatus.Dialing:
                            row.SubItems.Add(this.dialStr);
                            break;
                        case ConnectionStatus.Ringing:
                            row.SubItems.Add(this.ringStr);
                            break;
                        default:
                            row.SubItems.Add(string.Empty);
                            break;
                    }
                }
                else
                {
                    // With no active connection, the row shows registration state instead of call
                    // state.
                    if (dn.IsRegistered)
                    {
                        row.SubItems.Add(gImgStr);
                        row.SubItems.Add(this.registStr);
                    }
                    else
                    {
                        row.SubItems.Add(rImgStr);
                        row.SubItems.Add(this.notRegistStr);
                    }
                }

                // The number in sub-item 3 is both the sort key for ExtStatusComparer and the
                // target for MakeCall.
                row.SubItems.Add(dn.Number);

                if (dn is Extension)
                {
                    // Extensions show their first and last name; every caller passes only
                    // extensions or external lines, so the else branch is an external line.
                    row.SubItems.Add(string.Format("{0} {1}", (dn as Extension).FirstName, (dn as Extension).LastName));
                }
                else
                {
                    row.SubItems.Add((dn as ExternalLine).Gateway.Name);
                    // The "port" tag marks line rows; the call checks require a null Tag, so lines
                    // can never be dialled from the board.
                    row.Tag = "port";
                }
                this._itemsList.Add(dn, row);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return row;
        }

        /// <summary>
        /// Shared by both lists through the sender. A call starts only when the user is registered,
        /// the row is not a line, the row shows the registered-idle icon and the number is not the
        /// user's own, the same four checks that enable the toolbar button.
        /// </summary>
        private void extStatListView_DoubleClick(object sender, EventArgs e)
        {
            ListViewItem selectedItem = (ListViewItem)(sender as ListView).SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            if (this._loggedExt.IsRegistered &&
                selectedItem.Tag == null &&
                selectedItem.SubItems[1].Text == gImgStr &&
                this._loggedExt.Number != selectedItem.SubItems[3].Text)
            {
                try
                {
                    this.MakeCall(selectedItem.SubItems[3].Text);
                }
                catch
                {
                    MessageBox.Show(
                        Language.GetTranslation("extStat.callfailed"),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// Uses the parameterless PBXConnection when Utilities.ErrStaticCtor is true, and otherwise
        /// passes host, port, user and password from Utilities. The calling side is the paging
        /// prefix joined to the user's number, and exceptions propagate to the caller, which shows
        /// the call-failed dialog.
        /// </summary>
        private void MakeCall(string number)
        {
            PBXConnection con;
            if (Utilities.ErrStaticCtor)
            {
                con = new PBXConnection();
            }
            else
            {
                con = new PBXConnection(Utilities.PbxHost, Utilities.PbxPort, Utilities.PbxUser, Utilities.PbxPass);
            }
            con.MakeCall(string.Format("{0}{1}", Utilities.GetPagingNumber(), this._loggedExt.Number), number);
        }

        /// <summary>
        /// Returns early on deselection, which leaves the button state unchanged. Otherwise it
        /// clears the second list's selection so MakeCallEvHndl sees a single selection, and
        /// re-evaluates whether the selected row may be called.
        /// </summary>
        private void mainListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mainListView.SelectedItem == null)
            {
                return;
            }

            try
            {
                if (this.additListToolBarButton.Pushed)
                {
                    if (this.secExtStatListView.SelectedItem != null)
                    {
                        this.secExtStatListView.SelectedItem = null;
                    }
                }

                ListViewItem selectedItem = (ListViewItem)this.mainListView.SelectedItem;
                this.makeCallToolBtn.Enabled = this._loggedExt.IsRegistered &&
                    selectedItem.Tag == null &&
                    selectedItem.SubItems[1].Text == gImgStr &&
                    this._loggedExt.Number != selectedItem.SubItems[3].Text;
            }
            catch (Exception ex)
            {
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
        }

        /// <summary>
        /// Mirrors mainListView_SelectedIndexChanged. Here the main list's selection is cleared
        /// before the call check, outside the try.
        /// </summary>
        private void secExtStatListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.secExtStatListView.SelectedItem == null)
            {
                return;
            }

            if (this.mainListView.SelectedItem != null)
            {
                this.mainListView.SelectedItem = null;
            }

            try
            {
                ListViewItem selectedItem = (ListViewItem)this.secExtStatListView.SelectedItem;
                this.makeCallToolBtn.Enabled = this._loggedExt.IsRegistered &&
                    selectedItem.Tag == null &&
                    selectedItem.SubItems[1].Text == gImgStr &&
                    this._loggedExt.Number != selectedItem.SubItems[3].Text;
            }
            catch (Exception ex)
            {
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
        }

        /// <summary>
        /// Runs on the notification source's thread and only queues work; the rows are changed
        /// later by TimerTick. It blocks on _pause until loading finishes and ignores null and
        /// unrelated objects. Each accepted object is enqueued with its counter raised, under
        /// _upMessQueueSem. All exceptions are swallowed, so the notification source never sees a
        /// failure.
        /// </summary>
        private void ps_Updated(object sender, NotificationEventArgs e)
        {
            this._pause.WaitOne();
            try
            {
                if (e.ConfObject == null)
                {
                    return;
                }

                // Kept: extensions, external lines, groups, and active connections whose DN is an
                // extension or a line. A connection on any other DN type is dropped here, as is
                // every other object type.
                if ((!(e.ConfObject is Extension) &&
                    !(e.ConfObject is ExternalLine) &&
                    !(e.ConfObject is ActiveConnection) &&
                    !(e.ConfObject is SOLLAVEX.Configuration.Group))
                    ||
                    (e.ConfObject is ActiveConnection &&
                    !((e.ConfObject as ActiveConnection).DN is Extension) &&
                    !((e.ConfObject as ActiveConnection).DN is ExternalLine)))
                {
                    return;
                }

                if (e.ConfObject is ActiveConnection)
                {
                    // If the lock is not obtained within TimeOutForNotif, the handler sleeps
                    // SempTimeOut and calls itself again, which also waits on _pause again before
                    // retrying.
                    if (this._upMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        ActiveConnection con = e.ConfObject as ActiveConnection;
                        if (this._updatedConns.ContainsKey(con))
                        {
                            // Counts this copy so TimerTick can tell whether a later copy of the
                            // same connection is still queued.
                            this._updatedConns[con] += 1;
                        }
                        else
                        {
                            this._updatedConns[con] = 1;
                        }
                        // Enqueueing and counting happen under the same lock hold, so TimerTick
                        // never sees a queue entry without its count.
                        this._updatedActivConns.Enqueue(con);
                        this._upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Updated(sender, e);
                    }
                }
                else if (e.ConfObject is SOLLAVEX.Configuration.Group)
                {
                    if (this._upMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        SOLLAVEX.Configuration.Group grp = e.ConfObject as SOLLAVEX.Configuration.Group;
                        if (this._updatedGroups.ContainsKey(grp))
                        {
                            this._updatedGroups[grp] += 1;
                        }
                        else
                        {
                            this._updatedGroups[grp] = 1;
                        }
                        this._upGroupsQueue.Enqueue(grp);
                        this._upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Updated(sender, e);
                    }
                }
                else if (e.ConfObject is Extension || e.ConfObject is ExternalLine)
                {
                    if (this._upMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        DN dn = e.ConfObject as DN;
                        if (this._updatedDns.ContainsKey(dn))
                        {
                            this._updatedDns[dn] += 1;
                        }
                        else
                        {
                            this._updatedDns[dn] = 1;
                        }
                        this._upQueueDns.Enqueue(dn);
                        this._upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Updated(sender, e);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same scheme as ps_Updated, on the delete queues under _delMessQueueSem. Objects that are
        /// not connections, groups or DNs match none of the branches and are ignored.
        /// </summary>
        private void ps_Deleted(object sender, NotificationEventArgs e)
        {
            this._pause.WaitOne();
            try
            {
                if (e.ConfObject == null)
                {
                    return;
                }

                // A deleted connection is dropped when its DN is neither an extension nor a line;
                // other deletions pass to the type branches below.
                if (e.ConfObject is ActiveConnection &&
                    !((e.ConfObject as ActiveConnection).DN is Extension) &&
                    !((e.ConfObject as ActiveConnection).DN is ExternalLine))
                {
                    return;
                }

                if (e.ConfObject is ActiveConnection)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        ActiveConnection con = e.ConfObject as ActiveConnection;
                        if (this._delConns.ContainsKey(con))
                        {
                            this._delConns[con] += 1;
                        }
                        else
                        {
                            this._delConns[con] = 1;
                        }
                        this._delActivConns.Enqueue(con);
                        this._delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Deleted(sender, e);
                    }
                }
                else if (e.ConfObject is SOLLAVEX.Configuration.Group)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        SOLLAVEX.Configuration.Group grp = e.ConfObject as SOLLAVEX.Configuration.Group;
                        if (this._delGroups.ContainsKey(grp))
                        {
                            this._delGroups[grp] += 1;
                        }
                        else
                        {
                            this._delGroups[grp] = 1;
                        }
                        this._delGroupsQueue.Enqueue(grp);
                        this._delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Deleted(sender, e);
                    }
                }
                else if (e.ConfObject is DN)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.TimeOutForNotif, false))
                    {
                        DN dn = e.ConfObject as DN;
                        if (this._delDns.ContainsKey(dn))
                        {
                            this._delDns[dn] += 1;
                        }
                        else
                        {
                            this._delDns[dn] = 1;
                        }
                        this._delExts.Enqueue(dn);
                        this._delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep(Utilities.SempTimeOut);
                        this.ps_Deleted(sender, e);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Drains the six queues in a fixed order: DN updates, DN deletes, connection updates,
        /// connection deletes, group updates and group deletes. Each dequeue and counter check
        /// happens under the matching semaphore, and the lock is released before the row is
        /// changed, so handlers can keep enqueueing meanwhile. A timed-out WaitOne simply loops
        /// while the queue is not empty.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                while (_upQueueDns.Count != 0)
                {
                    if (this._upMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        DN dn = _upQueueDns.Dequeue();
                        try
                        {
                            // A count of 1 means this is the last queued copy: it drops to 0 and
                            // the update is applied. A higher count means a later copy is still
                            // waiting, so this one is skipped. A counter left at 0 is raised back
                            // to 1 by the next notification.
                            if (this._updatedDns[dn] == 1)
                            {
                                this._updatedDns[dn] -= 1;
                            }
                            else
                            {
                                this._updatedDns[dn] -= 1;
                                this._upMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._upMessQueueSem.Release();
                        // The lock is already released before the row is updated, so the UI work
                        // does not hold up ps_Updated.
                        this.AsyncUpdate(dn);
                    }
                }

                while (this._delExts.Count != 0)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        DN dn = this._delExts.Dequeue();
                        try
                        {
                            if (this._delDns[dn] == 1)
                            {
                                this._delDns[dn] -= 1;
                            }
                            else
                            {
                                this._delDns[dn] -= 1;
                                this._delMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._delMessQueueSem.Release();
                        this.AsyncDelete(dn);
                    }
                }

                while (this._updatedActivConns.Count != 0)
                {
                    if (this._upMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        ActiveConnection con = this._updatedActivConns.Dequeue();
                        try
                        {
                            if (this._updatedConns[con] == 1)
                            {
                                this._updatedConns[con] -= 1;
                            }
                            else
                            {
                                this._updatedConns[con] -= 1;
                                this._upMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._upMessQueueSem.Release();
                        // true marks the connection as updated, so AsyncUpdate shows call state
                        // from this connection.
                        this.AsyncUpdate(con, true);
                    }
                }

                while (this._delActivConns.Count != 0)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        ActiveConnection con = this._delActivConns.Dequeue();
                        try
                        {
                            if (this._delConns[con] == 1)
                            {
                                this._delConns[con] -= 1;
                            }
                            else
                            {
                                this._delConns[con] -= 1;
                                this._delMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._delMessQueueSem.Release();
                        // false marks the connection as gone, so AsyncUpdate shows the DN's
                        // remaining call state or its registration state.
                        this.AsyncUpdate(con, false);
                    }
                }


                while (this._upGroupsQueue.Count != 0)
                {
                    if (this._upMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        SOLLAVEX.Configuration.Group con = this._upGroupsQueue.Dequeue();
                        try
                        {
                            if (this._updatedGroups[con] == 1)
                            {
                                this._updatedGroups[con] -= 1;
                            }
                            else
                            {
                                this._updatedGroups[con] -= 1;
                                this._upMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._upMessQueueSem.Release();
                        // The same counter rule decides whether the group's tree node is
                        // refreshed; deletes below pass false to remove it.
                        this.AsyncUpdateGroup(con, true);
                    }
                }

                while (this._delGroupsQueue.Count != 0)
                {
                    if (this._delMessQueueSem.WaitOne(Utilities.SemTimeOut, false))
                    {
                        SOLLAVEX.Configuration.Group con = this._delGroupsQueue.Dequeue();
                        try
                        {
                            if (this._delGroups[con] == 1)
                            {
                                this._delGroups[con] -= 1;
                            }
                            else
                            {
                                this._delGroups[con] -= 1;
                                this._delMessQueueSem.Release();
                                continue;
                            }
                        }
                        catch { }
                        this._delMessQueueSem.Release();
                        this.AsyncUpdateGroup(con, false);
                    }
                }

            }
            catch (Exception ex)
            {
                if (!this._modalDlgVis)
                {
                    this._modalDlgVis = true;
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message +
                        " Stack + " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, EndDlgEventHandler);
                }
            }
        }

        /// <summary>
        /// Close callback given to every error dialog; it lets the next error show a dialog again.
        /// </summary>
        private void EndDlgEventHandler(object sender, EventArgs e)
        {
            this._modalDlgVis = false;
        }

        /// <summary>
        /// For a cached DN, refreshes number and name and, unless the row shows an active
        /// connection, its registration icon and text, so a registration change does not hide a
        /// call in progress. An uncached DN gets a new row placed in the visible lists, except
        /// external lines when the user is not a management member. Both lists are frozen for the
        /// duration and released in finally.
        /// </summary>
        private void AsyncUpdate(DN dn)
        {
            if (this.additListToolBarButton.Pushed)
            {
                this.secExtStatListView.BeginUpdate();
            }
            this.mainListView.BeginUpdate();
            try
            {
                if (this._itemsList.ContainsKey(dn))
                {
                    ListViewItem item = this._itemsList[dn];
                    // A row showing yImgStr keeps its call status; AsyncUpdate(ActiveConnection,
                    // bool) alone moves it back to registration state.
                    if (item.SubItems[1].Text != yImgStr)
                    {
                        item.SubItems[1].Text = dn.IsRegistered ? gImgStr : rImgStr;
                        item.SubItems[2].Text = dn.IsRegistered ? this.registStr : this.notRegistStr;
                    }
                    item.SubItems[3].Text = dn.Number;

                    if (dn is Extension)
                    {
                        item.SubItems[4].Text = string.Format("{0} {1}", (dn as Extension).FirstName, (dn as Extension).LastName);
                    }
                    else
                    {
                        item.SubItems[4].Text = (dn as ExternalLine).Gateway.Name;
                    }

                    // Removing and re-adding stores the incoming DN instance as the key. A plain
                    // indexer write on an existing key would keep the old key object.
                    this._itemsList.Remove(dn);
                    this._itemsList[dn] = item;
                }
                else
                {
                    if (!this._managMember && dn is ExternalLine)
                    {
                        return;
                    }

                    ListViewItem item = this.AddDNItemToList(dn);

                    if (this.additListToolBarButton.Pushed)
                    {
                        this.UpdateAndSynLists(item, dn);
                    }
                    else
                    {
                        this.mainListView.Items.Add(item);
                        // In single-list mode the new row is appended and the list re-sorted by
                        // number.
                        this.mainListView.Sort();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.mainListView.EndUpdate();
                if (this.additListToolBarButton.Pushed)
                {
                    this.secExtStatListView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Puts a new row in the second list when its number sorts after the main list's last row,
        /// otherwise in the main list, then rebalances by one row. Example: main ends with "105";
        /// "110" compares greater and goes to the second list, while "99" is shorter, compares less
        /// and goes to the main list. An empty main list always receives the row.
        /// </summary>
        private void UpdateAndSynLists(ListViewItem item, DN dn)
        {
            if (this.mainListView.Items.Count > 0 &&
                CompareStrings(this.mainListView.Items[this.mainListView.Items.Count - 1].SubItems[3].Text, dn.Number) < 0)
            {
                this.secExtStatListView.Items.Add(item);
                this.secExtStatListView.Sort();
            }
            else
            {
                this.mainListView.Items.Add(item);
                this.mainListView.Sort();
            }

            this.SysncLists();
        }

        /// <summary>
        /// Does nothing for an uncached DN. Extension and line rows stay in place and only show the
        /// DN's registration state. Other DN kinds lose their row: it leaves its view, the lists
        /// are rebalanced when split, and it is disposed and dropped from the cache.
        /// </summary>
        private void AsyncDelete(DN dn)
        {
            if (!this._itemsList.ContainsKey(dn))
            {
                return;
            }

            this.mainListView.BeginUpdate();
            if (this.additListToolBarButton.Pushed)
            {
                this.secExtStatListView.BeginUpdate();
            }

            try
            {
                ListViewItem item = this._itemsList[dn];
                if (dn is Extension || dn is ExternalLine)
                {
                    item.SubItems[1].Text = dn.IsRegistered ? gImgStr : rImgStr;
                    item.SubItems[2].Text = dn.IsRegistered ? this.registStr : this.notRegistStr;
                }
                else
                {
                    item.Remove();

                    if (this.additListToolBarButton.Pushed)
                    {
                        this.SysncLists();
                    }

                    item.Tag = null;
                    item.Dispose();
                    this._itemsList.Remove(dn);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.mainListView.EndUpdate();
                if (this.additListToolBarButton.Pushed)
                {
                    this.secExtStatListView.EndUpdate();
                }
            }
        }


        /// <summary>
        /// Keeps the main list equal to, or one row longer than, the second list, moving at most
        /// one boundary row per call so number order across the two lists holds. Example: main 6
        /// and second 4 means 6 &gt; 5, so the main list's last row moves to the top of the second,
        /// giving 5 and 5. If the second list is longer, its first row is appended to the main list
        /// instead.
        /// </summary>
        private void SysncLists()
        {
            ListViewItem item;

            if (this.secExtStatListView.Items.Count > this.mainListView.Items.Count)
            {
                item = (ListViewItem)this.secExtStatListView.Items[0];
                item.Remove();
                this.mainListView.Items.Add(item);
                return;
            }

            if (this.mainListView.Items.Count > this.secExtStatListView.Items.Count + 1)
            {
                item = (ListViewItem)this.mainListView.Items[this.mainListView.Items.Count - 1];
                item.Remove();
                this.secExtStatListView.Items.Insert(0, item);
            }
        }

        /// <summary>
        /// Refreshes a cached DN's row after a connection change. An updated connection, or a
        /// removed one while other connections remain, shows the yellow icon and that connection's
        /// status. A removed last connection puts the row back to registration state. Status values
        /// outside the three handled cases leave the previous status text.
        /// </summary>
        private void AsyncUpdate(ActiveConnection con, bool updated)
        {
            DN dn = con.DN;
            if (!this._itemsList.ContainsKey(dn))
            {
                return;
            }

            this.mainListView.BeginUpdate();
            if (this.additListToolBarButton.Pushed)
            {
                this.secExtStatListView.BeginUpdate();
            }

            try
            {
                ListViewItem item = this._itemsList[dn];
                if (updated || dn.GetActiveConnections().Length > 0)
                {
                    // After a removal the status comes from the first connection still on the DN,
                    // not from the removed one.
                    if (!updated && dn.GetActiveConnections().Length > 0)
                    {
                        con = dn.GetActiveConnections()[0];
                    }
                    item.SubItems[1].Text = yImgStr;
                    switch (con.Status)
                    {
                        case ConnectionStatus.Connecting:
                            item.SubItems[2].Text = this.connStr;
                            break;
                        case ConnectionStatus.Dialing:
                            item.SubItems[2].Text = this.dialStr;
                            break;
                        case ConnectionStatus.Ringing:
                            item.SubItems[2].Text = this.ringStr;
                            break;
                    }
                }
                else
                {
                    // Connections are read again here; if one is present now, the row keeps its
                    // current call state.
                    if (dn.GetActiveConnections().Length > 0)
                    {
                        return;
                    }

                    if (dn.IsRegistered)
                    {
                        item.SubItems[1].Text = gImgStr;
                        item.SubItems[2].Text = this.registStr;
                    }
                    else
                    {
                        item.SubItems[1].Text = rImgStr;
                        item.SubItems[2].Text = this.notRegistStr;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.mainListView.EndUpdate();
                if (this.additListToolBarButton.Pushed)
                {
                    this.secExtStatListView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// For updates, an existing node gets its new name unless it is the management group, which
        /// keeps its "MANAGEMENT" label. Its tag gets the new group object, and the lists refill if
        /// the node is selected; an unknown group is added under Nodes[0], the first root node. For
        /// deletes, a selected node hands the selection to the root first, which refills the lists,
        /// and then the node and its mapping are removed.
        /// </summary>
        private void AsyncUpdateGroup(SOLLAVEX.Configuration.Group grp, bool update)
        {
            try
            {
                if (update)
                {
                    if (this._groupsToNode.ContainsKey(grp))
                    {
                        TreeNode node = this._groupsToNode[grp];
                        if (grp.Name != "__MANAGEMENT__" && node.Text != grp.Name)
                        {
                            node.Text = grp.Name;
                        }
                        (node.Tag as NodeTag).Value = grp;
                        if (this.groupsTreeView.SelectedNode == node)
                        {
                            this.groupsTreeView_AfterSelect(null, null);
                        }
                    }
                    else
                    {
                        this.AddExtensionGroup((TreeNode)this.groupsTreeView.Nodes[0], grp);
                    }
                }
                else
                {
                    if (this._groupsToNode.ContainsKey(grp))
                    {
                        if (this.groupsTreeView.SelectedNode == this._groupsToNode[grp])
                        {
                            this.groupsTreeView.SelectedNode = this.groupsTreeView.Nodes[0];
                        }
                        this._groupsToNode[grp].Remove();
                        this._groupsToNode.Remove(grp);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Helper Methods

        /// <summary>
        /// Compares by length first and only then with String.Compare, which makes numeric strings
        /// of digits sort numerically: "99" comes before "100", and "105" before "110". A null
        /// argument throws on Length.
        /// </summary>
        internal static int CompareStrings(string str1, string str2)
        {
            if (str1.Length > str2.Length)
            {
                return 1;
            }
            else if (str1.Length < str2.Length)
            {
                return -1;
            }
            else
            {
                return String.Compare(str1, str2);
            }
        }

        #endregion

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Kinds of tree node: ExtPorts shows every cached row, Extensions only extensions, Group
        /// the group's members and Ports only external lines.
        /// </summary>
        public enum NodeTye
        {
            ExtPorts,
            Extensions,
            Group,
            Ports
        }

        /// <summary>
        /// Tag object on every tree node. Type selects the row filter in
        /// groupsTreeView_AfterSelect, and Value holds the Group for Group nodes and is null
        /// otherwise; AsyncUpdateGroup replaces Value when a group changes.
        /// </summary>
        public class NodeTag
        {
            private NodeTye _nodeType;
            private object _value;

            public NodeTag(NodeTye type, object val)
            {
                this._nodeType = type;
                this._value = val;
            }

            #region Props

            public NodeTye Type
            {
                get { return this._nodeType; }
                set { this._nodeType = value; }
            }

            public object Value
            {
                get { return this._value; }
                set { this._value = value; }
            }
            #endregion
        }

        #region Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            IconResourceHandle iconResourceHandle1 = new IconResourceHandle();
            this.dnStatGroupBox = new GroupBox();
            this.dockPanel = new Panel();
            this.extStatSplitter = new SplitContainer();
            this.groupsTreeView = new TreeView();
            this.listSplitContainer = new SplitContainer();
            this.mainListView = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.iconColumnHeader = new ColumnHeader();
            this.regStat = new ColumnHeader();
            this.dnNoItem = new ColumnHeader();
            this.nameItem = new ColumnHeader();
            this.extStatToolBar = new ToolBar();
            this.makeCallToolBtn = new ToolBarButton();
            this.additListToolBarButton = new ToolBarButton();

            this.SuspendLayout();

            // 
            // dnStatGroupBox 
            // 
            this.dnStatGroupBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dnStatGroupBox.Controls.Add(this.dockPanel);
            this.dnStatGroupBox.FlatStyle = FlatStyle.Flat;
            this.dnStatGroupBox.Location = new Point(3, 3);
            this.dnStatGroupBox.Name = "dnStatGroupBox";
            this.dnStatGroupBox.Size = new System.Drawing.Size(1121, 704);
            this.dnStatGroupBox.TabIndex = 8;
            // 
            // dockPanel 
            // 
            this.dockPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dockPanel.BorderStyle = BorderStyle.None;
            this.dockPanel.Controls.Add(this.extStatSplitter);
            this.dockPanel.Controls.Add(this.extStatToolBar);
            this.dockPanel.Location = new Point(15, 20);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(1089, 665);
            this.dockPanel.TabIndex = 2;
            // 
            // extStatSplitter 
            // 
            this.extStatSplitter.Anchor = AnchorStyles.None;
            this.extStatSplitter.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.extStatSplitter.Dock = DockStyle.Left;
            this.extStatSplitter.FixedPanel = FixedPanel.Panel1;
            this.extStatSplitter.Location = new System.Drawing.Point(0, 28);
            this.extStatSplitter.Name = "extStatSplitter";
            this.extStatSplitter.Orientation = Orientation.Vertical;
            this.extStatSplitter.Panel1.Controls.Add(this.groupsTreeView);
            this.extStatSplitter.Panel2.Controls.Add(this.listSplitContainer);
            this.extStatSplitter.Size = new System.Drawing.Size(1089, 637);
            this.extStatSplitter.SplitterDistance = 174;
            this.extStatSplitter.TabIndex = 1;
            // 
            // groupsTreeView 
            // 
            this.groupsTreeView.Anchor = AnchorStyles.None;
            this.groupsTreeView.Dock = DockStyle.Left;
            this.groupsTreeView.Location = new Point(0, 0);
            this.groupsTreeView.Name = "groupsTreeView";
            this.groupsTreeView.Size = new System.Drawing.Size(174, 637);
            this.groupsTreeView.TabIndex = 2;
            this.groupsTreeView.AfterSelect += new TreeViewEventHandler(this.groupsTreeView_AfterSelect);

            // 
            // listSplitContainer 
            // 
            this.listSplitContainer.Anchor = AnchorStyles.None;
            this.listSplitContainer.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.listSplitContainer.Dock = DockStyle.Left;
            this.listSplitContainer.FixedPanel = FixedPanel.Panel2;
            this.listSplitContainer.Location = new Point(0, 0);
            this.listSplitContainer.Name = "listSplitContainer";
            this.listSplitContainer.Orientation = Orientation.Vertical;
            this.listSplitContainer.Panel1.Controls.Add(this.mainListView);
            this.listSplitContainer.Panel2Collapsed = true;
            this.listSplitContainer.Panel2MinSize = 0;
            this.listSplitContainer.Size = new System.Drawing.Size(911, 637);
            this.listSplitContainer.SplitterDistance = 455;
            this.listSplitContainer.SplitterWidth = 1;
            this.listSplitContainer.TabIndex = 0;
            // 
            // mainListView 
            // 
            this.mainListView.Anchor = AnchorStyles.None;
            this.mainListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2,
            this.iconColumnHeader,
            this.regStat,
            this.dnNoItem,
            this.nameItem});
            this.mainListView.DataMember = null;
            this.mainListView.Dock = DockStyle.Left;
            this.mainListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.mainListView.ItemsPerPage = 500;
            this.mainListView.Location = new Point(0, 0);
            this.mainListView.MultiSelect = false;
            this.mainListView.Name = "mainListView";
            this.mainListView.Size = new System.Drawing.Size(911, 637);
            this.mainListView.TabIndex = 1;
            this.mainListView.DoubleClick += new EventHandler(this.extStatListView_DoubleClick);
            this.mainListView.SelectedIndexChanged += new EventHandler(this.mainListView_SelectedIndexChanged);
            // 
            // columnHeader2 
            // 
            this.columnHeader2.Image = null;
            this.columnHeader2.Text = string.Empty;
            this.columnHeader2.TextAlign = HorizontalAlignment.Left;
            this.columnHeader2.Type = ListViewColumnType.Custom;
            this.columnHeader2.Visible = false;
            this.columnHeader2.Width = 2;
            // 
            // iconColumnHeader 
            // 
            this.iconColumnHeader.Image = null;
            this.iconColumnHeader.Text = string.Empty;
            this.iconColumnHeader.Type = ListViewColumnType.Custom;
            this.iconColumnHeader.Width = 30;
            // 
            // regStat 
            // 
            this.regStat.Image = null;
            this.regStat.Text = "extStat.list.stat";
            this.regStat.Width = 120;
            // 
            // dnNoItem 
            // 
            this.dnNoItem.Image = null;
            this.dnNoItem.Text = "extStat.list.dnno";
            this.dnNoItem.Width = 80;
            // 
            // nameItem 
            // 
            this.nameItem.Image = null;
            this.nameItem.Text = "extStat.list.name";
            this.nameItem.Width = 200;
            // 
            // extStatToolBar 
            // 
            this.extStatToolBar.Anchor = AnchorStyles.None;
            this.extStatToolBar.Appearance = ToolBarAppearance.Flat;
            this.extStatToolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.extStatToolBar.BorderWidth = 2;
            this.extStatToolBar.Buttons.AddRange(new ToolBarButton[] {    
            this.makeCallToolBtn,
            this.additListToolBarButton});
            this.extStatToolBar.Dock = DockStyle.Top;
            this.extStatToolBar.DragHandle = false;
            this.extStatToolBar.DropDownArrows = false;
            this.extStatToolBar.ImageList = null;
            this.extStatToolBar.Location = new Point(0, 0);
            this.extStatToolBar.MenuHandle = false;
            this.extStatToolBar.Name = "extStatToolBar";
            this.extStatToolBar.RightToLeft = false;
            this.extStatToolBar.ShowToolTips = true;
            this.extStatToolBar.TabIndex = 0;
            // 
            // makeCallToolBtn 
            // 
            this.makeCallToolBtn.CustomStyle = string.Empty;
            this.makeCallToolBtn.Enabled = false;
            iconResourceHandle1.File = "MakeCall.png";
            this.makeCallToolBtn.Image = iconResourceHandle1;
            this.makeCallToolBtn.ImageKey = null;
            this.makeCallToolBtn.Name = "makeCallToolBtn";
            this.makeCallToolBtn.Size = 24;
            this.makeCallToolBtn.Style = ToolBarButtonStyle.PushButton;
            this.makeCallToolBtn.Text = "extStat.ShowReg";
            this.makeCallToolBtn.ToolTipText = string.Empty;
            this.makeCallToolBtn.Click += new EventHandler(this.MakeCallEvHndl);


            // 
            // additListToolBarButton 
            // 
            this.additListToolBarButton.CustomStyle = string.Empty;
            this.additListToolBarButton.Name = "additListToolBarButton";
            this.additListToolBarButton.Image = new IconResourceHandle("splitter.png");
            this.additListToolBarButton.Pushed = true;
            this.additListToolBarButton.Size = 24;
            this.additListToolBarButton.Style = ToolBarButtonStyle.ToggleButton;
            this.additListToolBarButton.Text = "extStat.split";
            this.additListToolBarButton.ToolTipText = string.Empty;
            this.additListToolBarButton.Click += new EventHandler(this.ShowSecondList);
            // 
            // DnStatus 
            // 
            this.Controls.Add(this.dnStatGroupBox);
            this.Size = new System.Drawing.Size(1142, 710);
            this.Text = "DnStatus";

            this.ResumeLayout(false);
        }
        #endregion
    }
}
