/*
 * Runs the main window of a web administration console for a phone system. It builds a navigation
 * tree of the configuration, swaps the right-hand page when a tree node, menu item or toolbar
 * button is chosen, and keeps the tree and the open page in step with change notifications. The
 * notification handlers on PhoneSystem.Root only enqueue events, under two semaphores with
 * per-object counters, and a 4000 ms timer tick drains those queues so only the last queued change
 * for a DN or group is applied. Five dictionaries map configuration objects to their tree nodes so
 * that updates and deletes can find them. DisplayControls must run first, since it creates the
 * queues, maps, semaphores, tree and timer.
 */
using System;
using System.Data;
using System.Drawing;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.Collections;
using SOLLAVEX.Configuration;
using System.Threading;
using WebGuiInterface.Base_Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Queue = SOLLAVEX.Configuration.Queue;
using Gateway = SOLLAVEX.Configuration.Gateway;

namespace WebGuiInterface
{
    public partial class MainForm : BaseForm, IGatewayComponent
    {
        #region Delegates

        /// <summary>
        /// Custom accessors combine subscribers into the q field. _timer_Tick invokes q once per
        /// tick before any queued notification is drained, unless StopTimer is set.
        /// </summary>
        public event TimerDelegate TimerEvent
        {
            add { q += value; }
            remove { q -= value; }
        }

        #endregion //End Of Delegates

        #region Members

        /// <summary>
        /// Milliseconds the timer tick waits for a queue semaphore before re-testing its loop
        /// condition and trying again. The tree stays inside BeginUpdate for the whole wait.
        /// </summary>
        private const int  SemTimeOut = 2000;
        /// <summary>
        /// Milliseconds a notification handler waits for a queue semaphore. On timeout the handler
        /// sleeps Utilities.SempTimeOut and calls itself again with the same event.
        /// </summary>
        private const int TimeOutForNotif = 60000;
        /// <summary>
        /// Does all UI-side processing of queued notifications. DisplayControls creates it and
        /// hooks Tick, Application_ApplicationExit stops and disposes it, and MainTimer exposes it.
        /// </summary>
        private Gizmox.WebGUI.Forms.Timer _timer;
        /// <summary>
        /// Backing delegate for TimerEvent. The constructor sets it to null, so a tick with no
        /// subscribers skips the call.
        /// </summary>
        private TimerDelegate q;
        /// <summary>
        /// Inserted and updated configuration objects that are not registration, device-info or
        /// active-connection events. Guarded by _upMessQueueSem and drained into AsyncUpdate with
        /// update=true.
        /// </summary>
        private Queue<NotificationEventArgs> updatedObj;
        /// <summary>
        /// Deleted configuration objects. Guarded by _delMessQueueSem and drained into AsyncUpdate
        /// with update=false.
        /// </summary>
        private Queue<NotificationEventArgs> delObj;
        /// <summary>
        /// REGISTRATION and DEVINFO inserts and updates. They never change the tree and only
        /// refresh the page when it is ExtStatus or PhonesStatus.
        /// </summary>
        private Queue<NotificationEventArgs> _updatedReg;
        /// <summary>
        /// REGISTRATION and DEVINFO deletes, handled like _updatedReg but under the delete
        /// semaphore and passed to the page with false.
        /// </summary>
        private Queue<NotificationEventArgs> _delReg;
        /// <summary>
        /// Active connection changes from all three handlers, each tagged true for insert/update or
        /// false for delete. Guarded by _delMessQueueSem even for inserts and updates.
        /// </summary>
        private Queue<ActiveConnObj> _activeConnQueue;
        /// <summary>
        /// OnLoad sets this to null. Logout and application exit call into it only when it is
        /// non-null.
        /// </summary>
        private SessionTimeOut sessionTimeOut;
        /// <summary>
        /// Created with an initial and maximum count of 1, so it works as a lock over updatedObj,
        /// _updatedReg, _updatedDns and _updatedGrps.
        /// </summary>
        private Semaphore _upMessQueueSem;
        /// <summary>
        /// Lock, also created with a count of 1 of 1, over delObj, _delReg, _delDns and
        /// _activeConnQueue.
        /// </summary>
        private Semaphore _delMessQueueSem;
        /// <summary>
        /// LoadTree assigns it and OnLoad selects it, so through AfterSelect the extension status
        /// page is the first page shown.
        /// </summary>
        private TreeNode extStatNode = null;
        /// <summary>
        /// Parent of extension and group nodes. Extensions dropped from a group, or left behind by
        /// a deleted group, are moved back here.
        /// </summary>
        private TreeNode _mainExtNode;
        private TreeNode _mainGateawayNode;
        private TreeNode _mainVoipProvNode;
        /// <summary>
        /// The DIDs of all external lines hang directly under this node in one flat list, capped at
        /// Utilities.MaxDidsInTree plus one '...' node.
        /// </summary>
        private TreeNode _mainDidNode;
        private TreeNode _mainBridgeNode;
        private TreeNode _mainOutbRuleNode;
        private TreeNode _mainIvrNode;
        private TreeNode _mainRingGrpNode;
        private TreeNode _mainQueueNode;
        private TreeNode _mainFaxNode;
        /// <summary>
        /// UpdateSysUpNode turns its red children black and turns this node black once none of them
        /// is red.
        /// </summary>
        private TreeNode _mainUpdatesNode;
        /// <summary>
        /// Maps each extension DN to its node, whether that node sits under _mainExtNode or under a
        /// group node. Keys are compared with IEqDNComparer.
        /// </summary>
        private Dictionary<DN, TreeNode> _extToNodeDict;
        /// <summary>
        /// Maps IVR, ring group, queue, fax and external line DNs to their nodes. External line
        /// nodes sit under their gateway or provider node.
        /// </summary>
        private Dictionary<DN, TreeNode> _otherDnToNodeDict;
        /// <summary>
        /// Maps each extension group to its node under _mainExtNode. Keys are compared with
        /// IEqGroupComparer.
        /// </summary>
        private Dictionary<Group, TreeNode> _groupNodesDict;
        /// <summary>
        /// Plain gateways, VoIP providers and bridges all share this map, though their nodes sit
        /// under three different categories.
        /// </summary>
        private Dictionary<Gateway, TreeNode> _gatewayToNodeDict;
        /// <summary>
        /// Maps each outbound rule of the current tenant to its node under _mainOutbRuleNode.
        /// </summary>
        private Dictionary<OutboundRule, TreeNode> _outbRuleToNodeDict;
        /// <summary>
        /// Per-DN count of insert/update notifications still waiting in updatedObj. The tick drops
        /// a queued entry while its count is above 1, so only the last one is applied. Example:
        /// three updates for extension 101 leave a count of 3. The first two dequeues lower it to 2
        /// and 1 and are dropped, and the third lowers it to 0 and runs AsyncUpdate.
        /// </summary>
        private Dictionary<DN, int> _updatedDns;
        /// <summary>
        /// Per-DN count of delete notifications waiting in delObj, used the same way so only the
        /// last queued delete of a DN is applied.
        /// </summary>
        private Dictionary<DN, int> _delDns;
        /// <summary>
        /// Per-group count of insert/update notifications waiting in updatedObj, with the same
        /// last-entry-wins rule as _updatedDns.
        /// </summary>
        private Dictionary<Group, int> _updatedGrps;
        /// <summary>
        /// True while an error dialog opened through DisplDlgAsync is showing. Further failures in
        /// the tick or LoadDids then show nothing until EndDlgAsync clears it.
        /// </summary>
        private bool _modalDlgVis = false;
        /// <summary>
        /// When true, each tick returns before calling subscribers or draining queues. The handlers
        /// keep filling the queues in the meantime.
        /// </summary>
        private bool stopTimer = false;

        #endregion //End Of Members

        #region Init

        // Main form constructor.
        public MainForm()
        {
            // Required for Designer support.
            InitializeComponent();
            q = null;
            // Cleanup on application exit is hooked here, and Dispose removes the same handler
            // again.
            Gizmox.WebGUI.Forms.Application.ApplicationExit += new EventHandler( Application_ApplicationExit );
            // TreeComparer becomes the tree's node sorter; it is the only ordering source set on
            // the tree.
            mainTreeView.TreeViewNodeSorter = new TreeComparer();
            // Exceptions reported through the Windows Forms thread-exception event are shown by
            // Application_ThreadException as a message box.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler( Application_ThreadException );
        }

        // Clean Resources on logout.
        private void Application_ApplicationExit( object sender, EventArgs e )
        {
            // Every step sits inside one try with an empty catch, so a failing step ends the
            // cleanup without any message.
            try
            {
                // The Tick handler is detached before the timer is disposed, and the field is
                // nulled so MainTimer returns null afterwards.
                if( _timer != null )
                {
                    _timer.Stop();
                    _timer.Tick -= new EventHandler( _timer_Tick );
                    _timer.Dispose();
                    _timer = null;
                }

                // The queues are only emptied and stay non-null.
                if( updatedObj != null )
                    updatedObj.Clear();
                if( delObj != null )
                    delObj.Clear();
                if( _updatedReg != null )
                    _updatedReg.Clear();
                if( _delReg != null )
                    _delReg.Clear();
                if( _activeConnQueue != null )
                    _activeConnQueue.Clear();

                // Exit only unregisters the session timeout, while the logout menu item calls
                // LogOut instead.
                if( sessionTimeOut != null )
                    sessionTimeOut.Unregister();
                
                // The semaphores are closed here, and only InitDictAndSem creates new ones.
                if( _upMessQueueSem != null )
                    _upMessQueueSem.Close();
                if( _delMessQueueSem != null )
                    _delMessQueueSem.Close();

                // Removes the three handlers that DisplayControls attached to PhoneSystem.Root.
                PhoneSystem ps = PhoneSystem.Root;
                ps.Updated -= new NotificationEventHandler( ps_Updated );
                ps.Inserted -= new NotificationEventHandler( ps_Inserted );
                ps.Deleted -= new NotificationEventHandler( ps_Deleted );
            }
            catch( Exception ) { }
        }

        // Sets the title and selects the extension status node on load.
        protected override void OnLoad( EventArgs e )
        {
            try
            {
                // Runs before the early return below, so the current extension number is reset to
                // -1 on every load.
                Utilities.CurrentExtNo = -1;

                // With exactly one control on the form, the method returns from inside the try, so
                // the title, the first selection and base.OnLoad are all skipped.
                if( Controls.Count == 1 )
                    return;

                sessionTimeOut = null;
                // SetTitle also runs in DisplayControls, and it swallows its own errors.
                SetTitle();
                // Selecting extStatNode raises AfterSelect, which puts the extension status page
                // into mainPanel. This only works after LoadTree has assigned the node.
                mainTreeView.SelectedNode = extStatNode;
                // The designer set the raw key as the tooltip, and it is replaced here with its
                // translation.
                toolTip1.SetToolTip( Link3CXPictureBox, Language.GetTranslation( "tree.logo" ) );
            }
            catch( Exception ex )
            {
                // Errors are shown in a message box instead of propagating out of OnLoad;
                // base.OnLoad still runs afterwards.
                Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("An exception occurred in MainForm Error: ") + ex.Message,
                    Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error );
            }
            base.OnLoad( e );
        }

        // Sets the form title
        private void SetTitle()
        {
            try
            {
                // Defaults apply when a parameter is missing: an empty version string, and 'SP.'
                // as the prefix of the service pack value.
                string version = string.Empty;
                string osVersion = "SP.";
                PhoneSystem ps = PhoneSystem.Root;
                
                Parameter p;
                string tenantName = GenericUtilsNet.GlobalProperties.TenantName;
                string title = Language.GetTranslation("phone_sys_mangementconsole");

                // The VERSION parameter fills the version part of the title.
                p = ps.GetParameterByName( "VERSION" );
                if( p != null)
                    version = p.Value;
                // Example: no tenant name, VERSION '9.1', no SPVersionDescr and SP '2' give
                // '<translated console title> v9.1 SP.2'. With tenant name 'T1' the middle part
                // becomes ' T1 v9.1'.
                if( tenantName != null && tenantName != string.Empty )
                    title += string.Format( " {0} v{1}", tenantName, version );
                else
                    title += string.Format( " v{0}", version );

                // The description parameter only replaces the 'SP.' prefix. Nothing is appended
                // unless the SP parameter below exists.
                p = ps.GetParameterByName( ParameterDefinitions.SPVersionDescr.Name );
                if( p != null )
                    osVersion = p.Value;

                p = ps.GetParameterByName( ParameterDefinitions.SP.Name );
                if( p != null )
                    title += string.Format( " {0}{1}", osVersion, p.Value );

                // Any exception above is swallowed and leaves the previous title in place.
                Text = title;
            }
            catch { }
        }

        // Initializes dictionaries and semaphores.
        public void InitDictAndSem()
        {
            // First Initialize the dictionaries
            if( _extToNodeDict == null )
                _extToNodeDict = new Dictionary<DN, TreeNode>( new IEqDNComparer() );
            else
                _extToNodeDict.Clear();

            // Each map is created once with a comparer that decides key equality for its object
            // type. Later calls clear it instead, so the map object itself stays the same.
            if( _otherDnToNodeDict == null )
                _otherDnToNodeDict = new Dictionary<DN, TreeNode>( new IEqDNComparer() );
            else
                _otherDnToNodeDict.Clear();

            if( _groupNodesDict == null )
                _groupNodesDict = new Dictionary<Group, TreeNode>( new IEqGroupComparer() );
            else
                _groupNodesDict.Clear();

            if( _gatewayToNodeDict == null )
                _gatewayToNodeDict = new Dictionary<Gateway, TreeNode>( new IEqGatewayComparer() );
            else
                _gatewayToNodeDict.Clear();

            if( _outbRuleToNodeDict == null )
                _outbRuleToNodeDict = new Dictionary<OutboundRule, TreeNode>( new IEqOutbRuleComparer() );
            else
                _outbRuleToNodeDict.Clear();

            // The pending-notification counters restart from empty. Events still queued then hit
            // the missing-key path in the tick and are applied without the skip check.
            if( _updatedDns == null )
                _updatedDns = new Dictionary<DN, int>( new IEqDNComparer() );
            else
                _updatedDns.Clear();

            if( _delDns == null )
                _delDns = new Dictionary<DN, int>( new IEqDNComparer() );
            else
                _delDns.Clear();

            if( _updatedGrps == null )
                _updatedGrps = new Dictionary<Group, int>( new IEqGroupComparer() );
            else
                _updatedGrps.Clear();

            // Initialize Semaphores
            _upMessQueueSem = new Semaphore( 1, 1 );
            // Both semaphores are recreated on every call with a count of 1 of 1, so each starts
            // unlocked.
            _delMessQueueSem = new Semaphore( 1, 1 );
        }

        #endregion //End Of Init

        #region Main Timer

        /// <summary>
        /// Each tick calls the TimerEvent subscribers and then drains five queues in a fixed order:
        /// object updates, object deletes, registration deletes, registration updates and active
        /// connections. Each dequeue happens under the matching semaphore, which is released before
        /// the tree or page is touched, so handlers can keep enqueuing while the UI work runs.
        /// </summary>
        private void _timer_Tick( object sender, EventArgs e )
        {
            // The tree's rows are laid out again once, after all the changes (one node a row).
            mainTreeView.BeginUpdate();
            try
            {
                // Returning here still reaches the finally, so the BeginUpdate above is always
                // matched by EndUpdate.
                if( stopTimer )
                    return;

                if( q != null )
                    q();

                // Count is read without the semaphore. When WaitOne times out, the loop simply
                // tests Count again and retries.
                while( updatedObj.Count != 0 )
                {
                    if( _upMessQueueSem.WaitOne( SemTimeOut, false ) )
                    {
                        NotificationEventArgs obj = updatedObj.Dequeue();

                        // A DN missing from _updatedDns makes the indexer throw. The empty catch
                        // swallows that, and the entry is applied without the counter check.
                        if( obj.ConfObject is DN )
                        {
                            try
                            {
                                if( ( _updatedDns[obj.ConfObject as DN] ) != 1 )
                                {
                                    // Not the last pending entry for this DN, so the counter is
                                    // lowered, the lock is freed and the entry is dropped. A later
                                    // entry for the same object is still queued.
                                    _updatedDns[obj.ConfObject as DN] = _updatedDns[obj.ConfObject as DN] - 1;
                                    _upMessQueueSem.Release();
                                    continue;
                                }
                                else
                                    _updatedDns[obj.ConfObject as DN] = _updatedDns[obj.ConfObject as DN] - 1;
                            }
                            catch { }
                        }

                        // Groups follow the same last-entry-wins counting through _updatedGrps.
                        // Notifications that are neither DN nor Group skip both checks and are
                        // always applied.
                        if( obj.ConfObject is Group )
                        {
                            try
                            {
                                if( ( _updatedGrps[obj.ConfObject as Group] ) != 1 )
                                {
                                    _updatedGrps[obj.ConfObject as Group] = _updatedGrps[obj.ConfObject as Group] - 1;
                                    _upMessQueueSem.Release();
                                    continue;
                                }
                                else
                                    _updatedGrps[obj.ConfObject as Group] = _updatedGrps[obj.ConfObject as Group] - 1;
                            }
                            catch { }
                        }
                        // Released before AsyncUpdate, so no tree or page work is done while the
                        // lock is held.
                        _upMessQueueSem.Release();
                        AsyncUpdate( obj, true );
                    }
                }

                while( delObj.Count != 0 )
                {
                    if( _delMessQueueSem.WaitOne( SemTimeOut, false ) )
                    {
                        NotificationEventArgs obj = delObj.Dequeue();

                        // Deletes are counted per DN in _delDns in the same way. Deleted groups
                        // and other objects are not counted, so every queued delete for them is
                        // applied.
                        if( obj.ConfObject is DN )
                        {
                            try
                            {
                                // Example: two deletes of the same queue DN before a tick give a
                                // count of 2. The first is dropped with the count going to 1, and
                                // the second is applied.
                                if( ( _delDns[obj.ConfObject as DN] ) != 1 )
                                {
                                    _delDns[obj.ConfObject as DN] = _delDns[obj.ConfObject as DN] - 1;
                                    _delMessQueueSem.Release();
                                    continue;
                                }
                                else
                                    _delDns[obj.ConfObject as DN] = _delDns[obj.ConfObject as DN] - 1;
                            }
                            catch { }
                        }

                        _delMessQueueSem.Release();
                        AsyncUpdate( obj, false );
                    }
                }

                // Registration events are not counted. Each one refreshes the page when it is
                // ExtStatus or PhonesStatus, with false marking a delete.
                while( _delReg.Count != 0 )
                {
                    if( _delMessQueueSem.WaitOne( SemTimeOut, false ) )
                    {
                        NotificationEventArgs obj = _delReg.Dequeue();
                        _delMessQueueSem.Release();

                        // Only the first control of mainPanel is checked, and pages other than the
                        // two status views ignore registration events.
                        if( mainPanel.Controls[0] is ExtStatus || mainPanel.Controls[0] is PhonesStatus )
                            ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( obj.ConfObject, false, obj.EntityName );
                    }
                }

                while( _updatedReg.Count != 0 )
                {
                    if( _upMessQueueSem.WaitOne( SemTimeOut, false ) )
                    {
                        NotificationEventArgs obj = _updatedReg.Dequeue();
                        _upMessQueueSem.Release();

                        // Registration inserts and updates reach the same two status pages with
                        // true.
                        if( mainPanel.Controls[0] is ExtStatus || mainPanel.Controls[0] is PhonesStatus )
                            ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( obj.ConfObject, true, obj.EntityName );
                    }
                }

                // Active connections use the delete lock because all three handlers enqueue them
                // under it.
                while( _activeConnQueue.Count > 0 )
                {
                    if( _delMessQueueSem.WaitOne( SemTimeOut, false ) )
                    {
                        ActiveConnObj obj = _activeConnQueue.Dequeue();
                        _delMessQueueSem.Release();

                        // An entry is skipped while an equal ActiveConnObj, by its Equals, is
                        // still queued, so only the latest state of a connection reaches the
                        // ExtStatus page.
                        if( !_activeConnQueue.Contains( obj ) && mainPanel.Controls[0] is ExtStatus )
                            ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( obj.Conn, obj.Updated, "ActiveConnection" );
                    }
                }

            }
            catch( Exception ex )
            {
                // The message carries the exception text and stack trace. A second failure while
                // the dialog is open is dropped without a message.
                if( !_modalDlgVis )
                {
                    _modalDlgVis = true;
                    DisplDlgAsync( Language.GetTranslation( "An exception occurred in MainForm Error: " ) + ex.Message + " Stack + " + ex.StackTrace );
                }
            }
            finally
            {
                // Matches the BeginUpdate taken before the try on every path out of the tick,
                // including the StopTimer return.
                mainTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Called when the dialog from DisplDlgAsync ends. Clearing the flag lets the next tick or
        /// LoadDids failure show a new dialog.
        /// </summary>
        protected override void EndDlgAsync()
        {
            _modalDlgVis = false;
        }

        // Updates treestructure on timer update.
        private void AsyncUpdate( object obj, bool update )
        {
            // The argument is the NotificationEventArgs itself. From here on obj is rebound to the
            // configuration object it carries.
            NotificationEventArgs args = obj as NotificationEventArgs;
            obj = args.ConfObject;

            // For updates and active connections the open page is refreshed before the tree. For
            // deletes, the refresh happens further down, once the object stored on the node is
            // known.
            if( mainPanel.Controls.Count > 0 )
                if( update || obj is ActiveConnection )
                    ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( obj, update, args.EntityName );

            // A deleted DN is looked up among extensions first, then among the other DNs. A DN
            // found in neither map leaves the tree untouched.
            if( obj is DN )
            {
                DN dn = obj as DN;
                if( update )
                {
                    // UpdateDNNode both renames known DN nodes and adds new ones, because inserts
                    // also arrive here with update=true.
                    UpdateDNNode( dn );
                }
                else
                {
                    TreeNode MyNode = null;
                    if( _extToNodeDict.ContainsKey( dn ) )
                    {
                        MyNode = _extToNodeDict[dn];
                        _extToNodeDict.Remove( dn );

                    }
                    else if( _otherDnToNodeDict.ContainsKey( dn ) )
                    {
                        // For an external line, its DID nodes in the flat DID list are removed
                        // before its own node.
                        MyNode = _otherDnToNodeDict[dn];
                        //If the node is an external line remove the rules and dids of this extline
                        if( ( MyNode.Tag as NodeTag ).NodeValue is ExternalLine )
                            DeleteLineDids( ( MyNode.Tag as NodeTag ).NodeValue as DN );

                        _otherDnToNodeDict.Remove( dn );
                    }

                    if( MyNode == null )
                        return;

                    // The page receives the object stored on the node rather than the one in the
                    // notification.
                    if( !update && mainPanel.Controls.Count > 0 )
                        ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( ( MyNode.Tag as NodeTag ).NodeValue, update, args.EntityName );

                    // Removal goes through Parent.Nodes. Every DN node is created under a
                    // category, group or gateway node.
                    if( MyNode != null )
                        MyNode.Parent.Nodes.Remove( MyNode );
                }

            }
            else if( obj is Gateway )
            {
                Gateway gateway = obj as Gateway;
                if( update )
                {
                   // Known gateways are renamed in place, and unknown ones are added under the
                   // bridge, provider or gateway category by type.
                   UpdateGatewayNode( gateway );
                }
                else
                {
                    // Deletes of gateways that have no node are ignored.
                    if( !_gatewayToNodeDict.ContainsKey( gateway ) ) return;
                    TreeNode MyNode = _gatewayToNodeDict[gateway];
                    _gatewayToNodeDict.Remove( gateway );

                    // The page gets the stored gateway before the node goes. The node's external
                    // line children go with it, while their _otherDnToNodeDict entries are left as
                    // they are.
                    if( mainPanel.Controls.Count > 0 )
                        ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( ( MyNode.Tag as NodeTag ).NodeValue, update, args.EntityName );

                    MyNode.Parent.Nodes.Remove( MyNode );
                }
            }
            else if( obj is OutboundRule )
            {
                OutboundRule outboundRule = obj as OutboundRule;
                if( update )
                {
                   // Inserts and updates of outbound rules share this path, which adds a node when
                   // none exists.
                   UpdateOutBoundRule( outboundRule );
                }
                else
                {
                    // Deletes of outbound rules that have no node are ignored.
                    if( !_outbRuleToNodeDict.ContainsKey( outboundRule ) ) return;
                    TreeNode MyNode = _outbRuleToNodeDict[outboundRule];
                    _outbRuleToNodeDict.Remove( outboundRule );

                    if( mainPanel.Controls.Count > 0 )
                        ( mainPanel.Controls[0] as BaseControl ).RefreshUserControl( ( MyNode.Tag as NodeTag ).NodeValue, update, args.EntityName );
                    MyNode.Parent.Nodes.Remove( MyNode );
                }

            }
            else if( obj is Group )
            {
                // Groups handle both the update and the delete case inside UpdateGroup.
                UpdateGroup( obj as Group, update );
            }
            else if( obj is Parameter )
            {
                // Among parameters, only the fax-over-email gateway changes the tree, by marking
                // which fax node is labelled as the default.
                if( ( obj as Parameter ).Name.Equals( ParameterDefinitions.FaxOverEmailGateway.Name ) )
                {
                    UpdateFaxExt( obj );
                }
            }
        }

        // Update node for fax extension. 
        private void UpdateFaxExt( object obj )
        {
            // Rewrites every fax node label from its FaxExtension: first the plain number, then
            // the default suffix for the fax whose number equals the parameter. Example: parameter
            // '200' with faxes 200 and 201 gives '200 - <translated default label>' and '201'.
            string parameterValue = ( obj as Parameter ).Value;
            // Any failure, such as a fax node without a NodeTag, ends the loop without a message.
            try
            {
                foreach( TreeNode faxNode in _mainFaxNode.Nodes )
                {
                    FaxExtension fax = ( faxNode.Tag as NodeTag ).NodeValue as FaxExtension;
                    if( fax.Number != faxNode.Text )
                        faxNode.Text = fax.Number;

                    if( fax.Number == parameterValue )
                        faxNode.Text = string.Format( "{0} - {1}", fax.Number, Language.GetTranslation( "fax.view.defaultfax" ) );
                }
            }
            catch { }
        }
        #endregion //End Of Main Timer

        #region Notification

        // Method is called when object is deleted on the database.
        private void ps_Deleted( object sender, NotificationEventArgs e )
        {
            // Only records the event under a semaphore. All tree and page work waits for
            // _timer_Tick.
            try
            {
                // Registration and device-info deletes go to _delReg, whatever their ConfObject
                // is.
                if( e.EntityName == "REGISTRATION" || e.EntityName == "DEVINFO" )
                {
                    if( _delMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _delReg.Enqueue( e );
                        _delMessQueueSem.Release();
                    }
                    else
                    {
                        // On timeout the handler sleeps Utilities.SempTimeOut and calls itself
                        // with the same event, so it keeps trying until the lock is free.
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Deleted( sender, e );
                    }
                }
                else if( e.ConfObject is ActiveConnection )
                {
                    // Active connection deletes are queued with Updated=false under the delete
                    // lock.
                    if( _delMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _activeConnQueue.Enqueue( new ActiveConnObj( e.ConfObject as ActiveConnection, false ) );
                        _delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Deleted( sender, e );
                    }
                }
                else if( e.ConfObject != null )
                {
                    // Events with a null ConfObject and no registration entity name are dropped.
                    if( _delMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        if( e.ConfObject is DN )
                        {
                            DN dn = e.ConfObject as DN;
                            // Counting happens under the same lock as the enqueue, so the counter
                            // matches the entries in delObj. Example: a first delete for a DN sets
                            // 1, and a second delete before the next tick sets 2.
                            if( _delDns.ContainsKey( dn ) )
                                _delDns[dn] = _delDns[dn] + 1;
                            else
                                _delDns[dn] = 1;
                        }
                        delObj.Enqueue( e );
                        _delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Deleted( sender, e );
                    }
                }
            }
            catch { }
        }

        // Method is called when object is inserted into the database.
        private void ps_Inserted( object sender, NotificationEventArgs e )
        {
            // Inserts are handled exactly like updates. Both land in updatedObj or _updatedReg,
            // and AsyncUpdate adds a node when none exists yet.
            try
            {
                if( e.EntityName == "REGISTRATION" || e.EntityName == "DEVINFO" )
                {
                    if( _upMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _updatedReg.Enqueue( e );
                        _upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Inserted( sender, e );
                    }

                }
                else if( e.ConfObject is ActiveConnection )
                {
                    // Active connection inserts use the delete lock and queue, tagged
                    // Updated=true.
                    if( _delMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _activeConnQueue.Enqueue( new ActiveConnObj( e.ConfObject as ActiveConnection, true ) );
                        _delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Inserted( sender, e );
                    }
                }
                else if( e.ConfObject != null )
                {
                    // DN and group counters are raised under the same lock as the enqueue,
                    // matching the decrements in the tick.
                    if( _upMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        if( e.ConfObject is DN )
                        {
                            DN dn = e.ConfObject as DN;
                            if( _updatedDns.ContainsKey( dn ) )
                                _updatedDns[dn] = _updatedDns[dn] + 1;
                            else
                                _updatedDns[dn] = 1;
                        }

                        // Group counters feed the same last-entry check as DN counters in the
                        // tick.
                        if( e.ConfObject is Group )
                        {
                            Group dn = e.ConfObject as Group;
                            if( _updatedGrps.ContainsKey( dn ) )
                                _updatedGrps[dn] = _updatedGrps[dn] + 1;
                            else
                                _updatedGrps[dn] = 1;
                        }
                        updatedObj.Enqueue( e );
                        _upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Inserted( sender, e );
                    }
                }
            }
            catch { }
        }

        // Method is called when object is updated into the database.
        private void ps_Updated( object sender, NotificationEventArgs e )
        {
            // Mirrors ps_Inserted line for line, so a change to one handler needs the same change
            // in the other.
            try
            {
                if( e.EntityName == "REGISTRATION" || e.EntityName == "DEVINFO" )
                {
                    if( _upMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _updatedReg.Enqueue( e );
                        _upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Updated( sender, e );
                    }

                }
                else if( e.ConfObject is ActiveConnection )
                {
                    if( _delMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        _activeConnQueue.Enqueue( new ActiveConnObj( e.ConfObject as ActiveConnection, true ) );
                        _delMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Updated( sender, e );
                    }
                }
                else if( e.ConfObject != null )
                {
                    if( _upMessQueueSem.WaitOne( TimeOutForNotif, false ) )
                    {
                        if( e.ConfObject is DN )
                        {
                            DN dn = e.ConfObject as DN;
                            if( _updatedDns.ContainsKey( dn ) )
                                _updatedDns[dn] = _updatedDns[dn] + 1;
                            else
                                _updatedDns[dn] = 1;
                        }

                        if( e.ConfObject is Group )
                        {
                            Group dn = e.ConfObject as Group;
                            if( _updatedGrps.ContainsKey( dn ) )
                                _updatedGrps[dn] = _updatedGrps[dn] + 1;
                            else
                                _updatedGrps[dn] = 1;
                        }
                        updatedObj.Enqueue( e );
                        _upMessQueueSem.Release();
                    }
                    else
                    {
                        Thread.Sleep( Utilities.SempTimeOut );
                        ps_Updated( sender, e );
                    }
                }
            }
            catch { }
        }
        #endregion //End Of Notification

        #region Tree Building

        /* Tree building functions */

        // Builds the main tree.
        private void LoadTree()
        {
            // Must run after InitDictAndSem, because the Add* helpers write into the node maps and
            // several clear them first.
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                // Utilities.CurrentTenant indexes the tenant array directly. Extensions, outbound
                // rules, IVRs, ring groups, queues, faxes and DIDs come from that tenant, while
                // gateways, providers and bridges come from the whole phone system.
                Tenant currentTenant = ps.GetTenants()[Utilities.CurrentTenant];

                // creation of main treenode root, with default root which contains "systext" node
                TreeNode mainNode = CreateNode("tree.main", "BRIVOLIA.png", "", null, true);
                // The root's tag is null, so selecting it makes AfterSelect return without
                // changing the page.
                mainTreeView.Nodes.Add( mainNode );

                mainNode.Nodes.Add( CreateNode( "tree.lineTrunk", "Line-16x16.png", "", new NodeTag( NodeType.lineTrunkStatus, null ), false ) );
                // extStatNode is captured here for the first selection made in OnLoad.
                mainNode.Nodes.Add( extStatNode = CreateNode( "tree.extstat", "users.png", "", new NodeTag( NodeType.LineStatus, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.systext", "extension16.png", "", new NodeTag( NodeType.SystemStatus, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.registrationinfo", "office.png", "", new NodeTag( NodeType.RegistrationInfo, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.phones", "extension16.png", "", new NodeTag( NodeType.PhonesStatus, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.svactlog", "Server_Activity_Log-16x16.png", "", new NodeTag( NodeType.ServerStatus, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.srveventlog", "Server_Activity_Log-16x16.png", "", new NodeTag( NodeType.ServerEventLog, null ), false ) );
                mainNode.Nodes.Add( CreateNode( "tree.services", "serviceIco.png", "", new NodeTag( NodeType.Services, null ), false ) );

                // Category nodes carry a NodeTag with a null value. AfterSelect reads null as
                // 'show the list view' and a non-null value as 'edit this object'.
                _mainExtNode = CreateNode( "tree.exts", "extension16.png", "", new NodeTag( NodeType.ExtNode, null ), false );

                mainNode.Nodes.Add( _mainExtNode );
                // AddExtensions clears the extension and group maps before filling them.
                AddExtensions( _mainExtNode, currentTenant );

                _mainGateawayNode = CreateNode( "tree.pstndevs", "VOIP_Gateway-16x16.png", "", new NodeTag( NodeType.PstnDevices, null ), false );
                mainNode.Nodes.Add( _mainGateawayNode );
                // AddGateways clears _gatewayToNodeDict, so it must run before AddVoipProviders
                // and AddBridges, which add to the same map.
                AddGateways( _mainGateawayNode, ps );

                _mainVoipProvNode = CreateNode( "tree.voipprovs", "VOIP_Provider-16x16.png", "", new NodeTag( NodeType.VoipProviders, null ), false );
                mainNode.Nodes.Add( _mainVoipProvNode );
                AddVoipProviders( _mainVoipProvNode, ps );

                _mainDidNode = CreateNode( "tree.inboundrule", "DIDnumber_16x16.png", "", new NodeTag( NodeType.DdiNumber, null ), false );
                mainNode.Nodes.Add( _mainDidNode );
                // LoadDids empties this node and lists the DIDs of all lines directly under it, up
                // to Utilities.MaxDidsInTree.
                LoadDids( _mainDidNode );

                _mainBridgeNode = CreateNode( "tree.bridge", "Bridge-16x16.png", "", new NodeTag( NodeType.Bridges, null ), false );
                mainNode.Nodes.Add( _mainBridgeNode );
                AddBridges( _mainBridgeNode, ps );

                _mainOutbRuleNode = CreateNode( "tree.outboundrule", "DIDnumber_16x16.png", "", new NodeTag( NodeType.OutBoundRules, null ), false );
                mainNode.Nodes.Add( _mainOutbRuleNode );
                AddOutboundRules( _mainOutbRuleNode, currentTenant );

                _mainIvrNode = CreateNode( "tree.ivr", "Digital_Receptionist-16x16.png", "", new NodeTag( NodeType.DigitalReceptionist, null ), false );
                mainNode.Nodes.Add( _mainIvrNode );
                AddIVRs( _mainIvrNode, currentTenant );

                _mainRingGrpNode = CreateNode( "tree.ringgroup", "Ring_Group-16x16.png", "", new NodeTag( NodeType.RingGroups, null ), false );
                mainNode.Nodes.Add( _mainRingGrpNode );
                AddRingGroups( _mainRingGrpNode, currentTenant );

                _mainQueueNode = CreateNode( "tree.queue", "Call_Queue-16x16.png", "", new NodeTag( NodeType.CallQueues, null ), false );
                mainNode.Nodes.Add ( _mainQueueNode );
                AddQueues( _mainQueueNode, currentTenant );

                // From here on the selected image is passed as null, and CreateNode then reuses
                // the normal image for the selected state.
                _mainFaxNode = CreateNode( "tree.fax", "Fax1.png", null, new NodeTag( NodeType.Fax, null ), false );
                mainNode.Nodes.Add( _mainFaxNode );
                AddFaxes( _mainFaxNode, currentTenant );

                TreeNode setConf = CreateNode( "tree.setts", "GeneralConfiguration-16x16.png", "", new NodeTag( NodeType.Setting, null ), false );
                mainNode.Nodes.Add( setConf );
                setConf.Nodes.Add( CreateNode( "tree.firewall", "Firewall-16x16.png", null, new NodeTag( NodeType.FireWallChecker, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.phonebook", "phone_imp.png", null, new NodeTag( NodeType.PhoneBook, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.phoneprov", "extension16.png", null, new NodeTag( NodeType.PhoneProvisioning, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.metwork", "Network.png", null, new NodeTag( NodeType.Network, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.general", "General-16x16.png", null, new NodeTag( NodeType.SettingsGeneral, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.advances", "Advanced.png", null, new NodeTag( NodeType.Advance, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.sysprompts", "Systems_promts-16x16.png", null, new NodeTag( NodeType.SystemPrompts, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.actlic", "Activate_License-16x16.png", null, new NodeTag( NodeType.ActivateLicense, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.templedit", "Edits.png", null, new NodeTag( NodeType.TemplateEditor, null ), false ) );
                setConf.Nodes.Add( CreateNode( "tree.blacklist", "GeneralConfiguration-16x16.png", null, new NodeTag( NodeType.BlackList, null ), false ) );

                _mainUpdatesNode = CreateNode( "tree.updates", "Update.png", "", new NodeTag( NodeType.SystemUpdates, null ), false );
                mainNode.Nodes.Add( _mainUpdatesNode );
                TreeNode updCheckerNode = CreateNode( "tree.updateschecker", "Update.png", null, new NodeTag( NodeType.UpdateCheck, null ), false );
                _mainUpdatesNode.Nodes.Add( updCheckerNode );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.gatewaytemplates", "Update.png", null, new NodeTag( NodeType.GatewayTemplates, null ), false ) );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.providertemplates", "Update.png", null, new NodeTag( NodeType.ProviderTemplates, null ), false ) );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.phonestemplates", "Update.png", null, new NodeTag( NodeType.PhonesTemplates, null ), false ) );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.prompts", "Update.png", null, new NodeTag( NodeType.SysPrompts, null ), false ) );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.languages", "Update.png", null, new NodeTag( NodeType.LanguageUpdates, null ), false ) );
                _mainUpdatesNode.Nodes.Add( CreateNode( "sysupdates.otherupdates", "Update.png", null, new NodeTag( NodeType.OtherUpdates, null ), false ) );

                // UpdatesChecker receives the updates category and the checker node.
                // UpdateSysUpNode later resets red children of this category.
                UpdatesChecker.CheckForUpdates( this, _mainUpdatesNode, updCheckerNode );

                TreeNode linksConf = CreateNode( "tree.linksN", "Weblink-16x16.png", null, new NodeTag( NodeType.General, null ), false );
                mainNode.Nodes.Add( linksConf );
                linksConf.Nodes.Add( CreateNode( "tree.get3cxclient", "Weblink-16x16.png", null, new NodeTag( NodeType.Get3cxVoipClient, null ), false ) );
                linksConf.Nodes.Add( CreateNode( "tree.outboundFax", "Weblink-16x16.png", null, new NodeTag( NodeType.OutBoundFax, null ), false ) );
                linksConf.Nodes.Add( CreateNode( "tree.howtobuy", "Weblink-16x16.png", null, new NodeTag( NodeType.HowToBuy, null ), false ) );
                linksConf.Nodes.Add( CreateNode( "tree.callassist", "Weblink-16x16.png", null, new NodeTag( NodeType.CallAssist, null ), false ) );

                TreeNode hSupConf = CreateNode( "tree.helpSupport", "Support_page-16x16.png", null, new NodeTag( NodeType.HelpSupport, null), false );
                mainNode.Nodes.Add( hSupConf );
                hSupConf.Nodes.Add( CreateNode( "tree.helpmanual", "Weblink-16x16.png", null, new NodeTag( NodeType.phoneManual, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.supportfaqs", "Weblink-16x16.png", null, new NodeTag( NodeType.supportfaqs, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.3cxblog", "Weblink-16x16.png", null, new NodeTag( NodeType.cxblog, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.onlineForums", "Weblink-16x16.png", null, new NodeTag( NodeType.onlineForums, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.gatewayConfig", "Weblink-16x16.png", null, new NodeTag( NodeType.gatewayConfig, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.ipphoneConfig", "Weblink-16x16.png", null, new NodeTag( NodeType.ipphoneConfig, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.buySupport", "Weblink-16x16.png", null, new NodeTag( NodeType.buySupport, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.findReseller", "Weblink-16x16.png", null, new NodeTag( NodeType.findReseller, null ), false ) );
                hSupConf.Nodes.Add( CreateNode( "tree.compContact", "Weblink-16x16.png", null, new NodeTag( NodeType.comContact, null ), false ) );
                                
                // Only the root is expanded. Every other node was created collapsed.
                mainNode.Expand();
            }
            catch ( Exception ex )
            {
                // A failure part-way through leaves the nodes that were already added in the tree.
                Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error );
            }
        }

        // Creates new node for tree.
        private TreeNode CreateNode( string displText, string displayImg, string selImg, object tag, bool expanded )
        {
            // The display text is a translation key and is translated here. Images are kept in
            // Utilities.ImgDict, so each file name gets one IconResourceHandle that later nodes
            // reuse.
            TreeNode newNode = new TreeNode( Language.GetTranslation( displText ) );

            if( displayImg != null && displayImg != string.Empty )
            {
                if( Utilities.ImgDict.ContainsKey( displayImg ) )
                    newNode.Image = Utilities.ImgDict[displayImg];
                else
                    newNode.Image = Utilities.ImgDict[displayImg] = new IconResourceHandle( displayImg );
            }

            if( selImg != null && selImg != string.Empty )
            {
                if( Utilities.ImgDict.ContainsKey( selImg ) )
                    newNode.SelectedImage = Utilities.ImgDict[selImg];
                else
                    newNode.SelectedImage = Utilities.ImgDict[selImg] = new IconResourceHandle( selImg );
            }
            else if( displayImg != null || displayImg != string.Empty )
            {
                if( Utilities.ImgDict.ContainsKey( displayImg ) )
                    newNode.SelectedImage = Utilities.ImgDict[displayImg];
                else
                    newNode.SelectedImage = Utilities.ImgDict[displayImg] = new IconResourceHandle( displayImg );
            }

            // tag is null only for the root. Every other caller passes a NodeTag.
            newNode.Tag = tag;
            newNode.IsExpanded = expanded;
            return newNode;
        }

        // Gets called when node is selected, builds appropriate page afterwards.
        private void mainTreeView_AfterSelect( object sender, TreeViewEventArgs e )
        {
            // Nodes without a tag, which is only the root, leave the current page in place.
            if( mainTreeView.SelectedNode.Tag == null )
                return;

            UserControl UserControl = null;
            try
            {
                PhoneSystem ps = PhoneSystem.Root;

                // TypeOfNode selects the page, and NodeValue, when non-null, is the object that
                // page edits.
                NodeTag nt = mainTreeView.SelectedNode.Tag as NodeTag;
                object nodeVal = nt.NodeValue;

                switch( nt.TypeOfNode )
                {
                    // The three status entries open the same ExtStatus control in different modes.
                    case NodeType.LineStatus:
                        UserControl = new ExtStatus( ActivaPageType.ExtStat );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.extstat" );
                        break;
                    case NodeType.lineTrunkStatus:
                        UserControl = new ExtStatus( ActivaPageType.PortStat );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.lineTrunk" );
                        break;
                    case NodeType.SystemStatus:
                        UserControl = new ExtStatus( ActivaPageType.SysStat );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.systext" );
                        break;
                    case NodeType.RegistrationInfo:
                        UserControl = new RegistrationInfo();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.registrationinfo" );
                        break;
                    case NodeType.PhonesStatus:
                        UserControl = new PhonesStatus();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.phones" );
                        break;
                    case NodeType.ServerStatus:
                        UserControl = new ServerStatus();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.svactlog" );
                        break;
                    case NodeType.ServerEventLog:
                        // The event log and update pages are wrapped in ProgressBarUpdates, which
                        // takes the actual page as its argument.
                        UserControl = new System_Updates.ProgressBarUpdates(new ServerEventsLog());
                        MainTitleLabel.Text = Language.GetTranslation("tree.srveventlog");
                        break;
                    case NodeType.Services:
                        UserControl = new RestartServices();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.services" );
                        break;
                    case NodeType.ExtNode:
                        // The extension category shows the list. An extension node opens the
                        // editor for that one extension, with its number in the title.
                        if( nt.NodeValue == null )
                            UserControl = new ExtensionsView(0);
                        else
                        {
                            MainTitleLabel.Text = Language.GetTranslation( "extview.toolbar.editext" ) + "-" + nodeVal.ToString( );
                            UserControl = new EditExtension( 0, new Extension[] { nodeVal as Extension } );
                        }
                        break;
                    case NodeType.GrpNode:
                        // Group nodes open the group editor and leave the title as it was.
                        UserControl = new EditGroups( Utilities.CurrentTenant, nodeVal as Group, new List<Extension>[0] );
                        break;
                    case NodeType.PstnDevices:
                        if( nodeVal != null )
                        {
                            UserControl = new EditVoipGateway( nodeVal as Gateway );
                            MainTitleLabel.Text = Language.GetTranslation( "gateview.toolbar.edtgate" );
                        }
                        else
                        {
                            UserControl = new GatewayView( 0, false );
                            MainTitleLabel.Text = Language.GetTranslation( "tree.pstndevs" );
                        }
                        break;
                    case NodeType.VoipProviders:
                        if( nodeVal != null )
                        {
                            UserControl = new EditVoipProvider( nodeVal as VoipProvider );
                            MainTitleLabel.Text = Language.GetTranslation( "editvoipprov.maintitle" );
                        }
                        else
                        {
                            UserControl = new GatewayView( 0, true );
                            MainTitleLabel.Text = Language.GetTranslation( "tree.voipprovs" );
                        }
                        break;
                    case NodeType.DdiNumber:
                        // For a DID node the node text is the DID, and BuildDidPair picks that
                        // line's rules whose data equals it. The '...' overflow node has no line,
                        // so it takes the else branch and shows the full inbound rule list.
                        if( nodeVal != null )
                            UserControl = new InboundRules( Utilities.CurrentTenant, BuildDidPair( nodeVal as ExternalLine, mainTreeView.SelectedNode.Text ), true, true );
                        else
                        {
                            UserControl = new WebGuiInterface.ItemsView.InboundRuleView( Utilities.CurrentTenant );
                            MainTitleLabel.Text = Language.GetTranslation( "tree.inboundrule" );
                        }
                        break;
                    case NodeType.Bridges:
                        if( nodeVal == null )
                        {
                            UserControl = new WebGuiInterface.ItemsView.BridgeView(0);
                            MainTitleLabel.Text = Language.GetTranslation( "tree.bridge" );
                        }
                        else
                        {
                            // Bridge nodes hold a Gateway, and the bridge editor receives it.
                            UserControl = new EditBridge( 0, nodeVal as Gateway );
                            MainTitleLabel.Text = Language.GetTranslation( "bridge.toolbar.editbridge" );
                        }
                        break;
                    case NodeType.OutBoundRules:
                        if( nodeVal == null )
                        {
                            UserControl = new WebGuiInterface.ItemsView.OutboundRuleView();
                            MainTitleLabel.Text = Language.GetTranslation( "tree.outboundrule" );
                        }
                        else
                        {
                            UserControl = new wizards.CreateOutboundRule( nodeVal as OutboundRule, null, OutboundRuleType.Outbound );
                            MainTitleLabel.Text = Language.GetTranslation( "outbound.toolbar.edit" );
                        }
                        break;
                    case NodeType.DigitalReceptionist:
                        if( nodeVal == null )
                        {
                            UserControl = new DigitalReceptionistView( Utilities.CurrentTenant );
                            MainTitleLabel.Text = Language.GetTranslation( "tree.ivr" );
                        }
                        else
                            UserControl = new DigitalReceptionistUC( Utilities.CurrentTenant, nodeVal as IVR );
                        break;
                    case NodeType.RingGroups:
                        if( nodeVal == null )
                        {
                            UserControl = new WebGuiInterface.ItemsView.RingGroupsView(0);
                            MainTitleLabel.Text = Language.GetTranslation( "tree.ringgroup" );
                        }
                        else
                            UserControl = new RingGroupUI( 0, nodeVal as RingGroup );
                        break;
                    case NodeType.CallQueues:
                        if( nodeVal == null )
                        {
                            UserControl = new WebGuiInterface.ItemsView.QueueView(0);
                            MainTitleLabel.Text = Language.GetTranslation( "tree.queue" );
                        }
                        else
                            UserControl = new CallQueueUC( 0, nodeVal as Queue );
                        break;
                    case NodeType.Fax:
                        if( nodeVal == null )
                        {
                            UserControl = new WebGuiInterface.ItemsView.FaxView(Utilities.CurrentTenant);
                            MainTitleLabel.Text = Language.GetTranslation( "tree.fax" );
                        }
                        else
                            UserControl = new Fax( Utilities.CurrentTenant, nodeVal as FaxExtension );
                        break;
                    case NodeType.ExternalLine:
                        UserControl = new EditExternalLine( 0, nodeVal as ExternalLine, mainTreeView.SelectedNode.Text );
                        // External line nodes sit under either a VoIP provider node or a gateway
                        // node, and the parent's node type chooses the title.
                        if( ( mainTreeView.SelectedNode.Parent.Tag as NodeTag ).TypeOfNode == NodeType.VoipProviders )
                            MainTitleLabel.Text = Language.GetTranslation( "editvoipprov.maintitle" );
                        else
                            MainTitleLabel.Text = Language.GetTranslation( "gateview.toolbar.edtgate" );
                        break;
                    case NodeType.Setting:
                        UserControl = new SettingsView( 0 );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.setts" );
                        break;
                    case NodeType.FireWallChecker:
                        UserControl = new FirewallChecker();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.firewall" );
                        break;
                    case NodeType.PhoneBook:
                        UserControl = new Phonebook();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.phonebook" );
                        break;
                    case NodeType.PhoneProvisioning:
                        UserControl = new PhoneProvisioning();
                        MainTitleLabel.Text = Language.GetTranslation( "phoneprov.pagetitle" );
                        break;
                    case NodeType.Network:
                        UserControl = new NetworkSettings();
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_networksett" );
                        break;
                    case NodeType.SettingsGeneral:
                        UserControl = new GenSettings( Utilities.CurrentTenant, false );
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_gensett" );
                        break;
                    case NodeType.SystemPrompts:
                        UserControl = new SysPrompts();
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_sysprmtsett" );
                        break;
                    case NodeType.Advance:
                        UserControl = new AdvancedOptions( 0, new int[0] );
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_advsett" );
                        break;
                    case NodeType.TemplateEditor:
                        UserControl = new TemplateEditor();
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_templedit" );
                        break;
                    case NodeType.BlackList:
                        UserControl = new BlackList();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.blacklist" );
                        break;
                    case NodeType.General:
                        UserControl = new LinksView(0);
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_links" );
                        break;
                    case NodeType.SystemUpdates:
                        UserControl = new System_Updates.SystemUpdatesView();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.updates" );
                        break;
                    case NodeType.UpdateCheck:
                        UserControl = new System_Updates.ProgressBarUpdates( new UpdatesChecker() );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.updateschecker" );
                        break;
                    case NodeType.GatewayTemplates:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.Templates( System_Updates.Templates.TemplatesPages.Gateway ) );
                        MainTitleLabel.Text = Language.GetTranslation( "sysupdates.gatewaytemplates" );
                        break;
                    case NodeType.ProviderTemplates:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.Templates( System_Updates.Templates.TemplatesPages.Provider ) );
                        MainTitleLabel.Text = Language.GetTranslation( "sysupdates.providertemplates" );
                        break;
                    case NodeType.PhonesTemplates:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.Templates( System_Updates.Templates.TemplatesPages.Phones ) );
                        MainTitleLabel.Text = Language.GetTranslation( "sysupdates.phonestemplates" );
                        break;
                    case NodeType.LanguageUpdates:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.LanguageUpdates() );
                        MainTitleLabel.Text = Language.GetTranslation( "sysupdates.languages" );
                        break;
                    case NodeType.SysPrompts:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.SysPromptsUpdates() );
                        MainTitleLabel.Text = Language.GetTranslation( "sysupdates.prompts" );
                        break;
                    case NodeType.OtherUpdates:
                        UserControl = new System_Updates.ProgressBarUpdates( new System_Updates.OtherUpdates() );
                        MainTitleLabel.Text = Language.GetTranslation("sysupdates.otherupdates");
                        break;
                    case NodeType.Get3cxVoipClient:
                        // The client download and the ordering link return without touching the
                        // page. The other link entries break out but also leave it, since
                        // UserControl stays null.
                        DownloadFile( Language.GetTranslation( "tcxphoneurl" ) );
                        return;
                    case NodeType.ActivateLicense:
                        UserControl = new Activate3Cx();
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_activ3cx" );
                        break;
                    case NodeType.HelpSupport:
                        UserControl = new HelpView( 0 );
                        MainTitleLabel.Text = Language.GetTranslation( "phone_sys_help" );
                        break;
                    case NodeType.OutBoundFax:
                        OpenLinkNewTab( Language.GetTranslation( "faxsrvurl" ) );
                        break;
                    case NodeType.HowToBuy:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_ordering" ) );
                        return;
                    case NodeType.CallAssist:
                        OpenLinkNewTab( Language.GetTranslation( "assistanturl" ) );
                        break;
                    case NodeType.SupportedVOIP:
                        OpenLinkNewTab( Language.GetTranslation( "voip_gateway" ) );
                        break;
                    case NodeType.SupportedIPPhone:
                        OpenLinkNewTab( Language.GetTranslation( "sip_phones" ) );
                        break;
                    case NodeType.phoneManual:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_manual" ) );
                        break;
                    case NodeType.supportfaqs:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_support" ) );
                        break;
                    case NodeType.cxblog:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_blog" ) );
                        break;
                    case NodeType.onlineForums:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_forum" ) );
                        break;
                    case NodeType.gatewayConfig:
                        OpenLinkNewTab( Language.GetTranslation( "voip_gateway" ) );
                        break;
                    case NodeType.ipphoneConfig:
                        OpenLinkNewTab( Language.GetTranslation( "sip_phones" ) );
                        break;
                    case NodeType.buySupport:
                        OpenLinkNewTab( Language.GetTranslation( "buy_support" ) );
                        break;
                    case NodeType.findReseller:
                        OpenLinkNewTab( Language.GetTranslation( "find-reseller" ) );
                        break;
                    case NodeType.comContact:
                        OpenLinkNewTab( Language.GetTranslation( "sollavex_contact" ) );
                        break;
                }

                // The page is swapped only when one of the cases built one.
                if( UserControl != null )
                    Utilities.ControlToPanel( mainPanel, UserControl );
            }
            catch ( Exception ex )
            {
                Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error );
            }

        }

        #endregion //End Of Tree Building

        #region Events

        /* Main Toolbar and Main Menu Events for onClick, OnMouseOver etc */

        // Event for every main menu item click
        public void OnMenuItemClick( object sender, EventArgs e )
        {
            UserControl UserControl = null;
            // Menu items are matched by reference against the designer fields. Unlike the tree
            // handler, ControlToPanel runs at the end even when UserControl is still null, as in
            // the link, logout and support branches.
            if( ( sender as MenuItem ) == admCredMenuItem )
            {
                // The same settings page as the General menu item, but created with true as its
                // second argument.
                UserControl = new GenSettings( Utilities.CurrentTenant, true );
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_gensett" );
            }
            else if( ( sender as MenuItem ) == logoutMenuItem )
            {
                // Logout ends session timeout tracking first, then redirects to the forms login
                // page.
                if( sessionTimeOut != null )
                    sessionTimeOut.LogOut();
                Context.Redirect( FormsAuthentication.LoginUrl );
            }
            else if( ( sender as MenuItem ) == addExtensionItem )
            {
                UserControl = new EditExtension( 0, null );
                MainTitleLabel.Text = Language.GetTranslation( "tree.exts" );
            }
            else if( ( sender as MenuItem ) == addVoipProvmenuItem )
            {
                UserControl = new wizards.AddVoipProvider();
                MainTitleLabel.Text = Language.GetTranslation( "tree.voipprovs" );
            }
            else if( ( sender as MenuItem ) == addVoipGateWMenuItem )
            {
                UserControl = new wizards.AddPstnLine();
                MainTitleLabel.Text = Language.GetTranslation( "tree.pstndevs" );
            }
            else if( ( sender as MenuItem ) == addBridgeMenuItem )
            {
                UserControl = new wizards.AddBridge(0);
                MainTitleLabel.Text = Language.GetTranslation( "tree.bridge" );
            }
            else if( ( sender as MenuItem ) == addDidMenuItem )
            {
                // A DID needs an external line, so the current tenant must have at least one.
                // Otherwise a message is shown and the page stays as it is.
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                if( tenants.Length > 0 && tenants[Utilities.CurrentTenant].GetExternalLines().Length > 0 )
                {
                    UserControl = new InboundRules(0, null, true, true);
                    MainTitleLabel.Text = Language.GetTranslation( "tree.inboundrule" );
                }
                else
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("Please create a gateway or a VOIP Provider before creating a DID"),
                        Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information );
                    return;
                }
            }
            else if( ( sender as MenuItem ) == addOutRuleMenuItem )
            {
                UserControl = new wizards.CreateOutboundRule( null, null, OutboundRuleType.Outbound );
                MainTitleLabel.Text = Language.GetTranslation( "tree.outboundrule" );

            }
            else if( ( sender as MenuItem ) == addDigRecMenuItem )
            {
                UserControl = new DigitalReceptionistUC( Utilities.CurrentTenant, null );
                MainTitleLabel.Text = Language.GetTranslation( "tree.ivr" );
            }
            else if( ( sender as MenuItem ) == addCallQMenuItem )
            {
                UserControl = new CallQueueUC( 0, null );
                MainTitleLabel.Text = Language.GetTranslation( "tree.queue" );
            }
            else if( ( sender as MenuItem ) == addRingGrMenuItem )
            {
                UserControl = new RingGroupUI( 0, null );
                MainTitleLabel.Text = Language.GetTranslation( "tree.ringgroup" );
            }
            else if( ( sender as MenuItem ) == extStatMenuItem )
            {
                UserControl = new ExtStatus( ActivaPageType.ExtStat );
                MainTitleLabel.Text = Language.GetTranslation( "tree.extstat" );
            }
            else if( ( sender as MenuItem ) == servActMenuItem )
            {
                UserControl = new ServerStatus();
                MainTitleLabel.Text = Language.GetTranslation( "tree.svactlog" );
            }
            else if( ( sender as MenuItem ) == menuItem1 )
            {
                UserControl = new RestartServices();
                MainTitleLabel.Text = Language.GetTranslation( "tree.services" );
            }
            else if( ( sender as MenuItem ) == billMenuItem )
            {
                // Billing is reachable only from this menu item, since no tree node or toolbar
                // button leads to it.
                UserControl = new BillingInf();
                MainTitleLabel.Text = Language.GetTranslation( "bill.title" );
            }
            else if( ( sender as MenuItem ) == firewallMenuItem )
            {
                UserControl = new FirewallChecker();
                MainTitleLabel.Text = Language.GetTranslation( "tree.firewall" );
            }
            else if( ( sender as MenuItem ) == phonebookMenuItem )
            {
                UserControl = new Phonebook();
                MainTitleLabel.Text = Language.GetTranslation( "tree.phonebook" );
            }
            else if( ( sender as MenuItem ) == phoneProvMenuItem )
            {
                UserControl = new PhoneProvisioning();
                MainTitleLabel.Text = Language.GetTranslation( "tree.phoneprov" );
            }
            else if( ( sender as MenuItem ) == networkMenuItem )
            {
                UserControl = new NetworkSettings();
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_networksett" );
            }
            else if( ( sender as MenuItem ) == generalMenuItem )
            {
                UserControl = new GenSettings( Utilities.CurrentTenant, false );
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_gensett" );
            }
            else if( ( sender as MenuItem ) == advancedMenuItem )
            {
                UserControl = new AdvancedOptions( 0, new int[0] );
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_advsett" );
            }
            else if( ( sender as MenuItem ) == sysPromptsMenuItem )
            {
                UserControl = new SysPrompts();
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_sysprmtsett" );
            }
            else if( ( sender as MenuItem ) == activMenuItem )
            {
                UserControl = new Activate3Cx();
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_activ3cx" );
            }
            else if( ( sender as MenuItem ) == editTemplateMenuItem )
            {
                UserControl = new TemplateEditor();
                MainTitleLabel.Text = Language.GetTranslation( "phone_sys_templedit" );
            }
            else if( ( sender as MenuItem ) == blackListMenuItem )
            {
                UserControl = new BlackList();
                MainTitleLabel.Text = Language.GetTranslation( "tree.blacklist" );
            }
            else if( ( sender as MenuItem ) == get3CXClientMenu )
            {
                DownloadFile( Language.GetTranslation( "tcxphoneurl" ) );
            }
            else if( ( sender as MenuItem ) == outBoundFaxMenu )
            {
                OpenLinkNewTab( Language.GetTranslation("faxsrvurl") ); 
            }
            else if( ( sender as MenuItem ) == howtoBuyMenu )
            {
                OpenLinkNewTab( Language.GetTranslation("sollavex_ordering") );
            }
            else if( ( sender as MenuItem ) == callAssistMenu )
            {
                OpenLinkNewTab( Language.GetTranslation("assistanturl") ); 
            }
            else if( ( sender as MenuItem ) == hlpGenSupportInf )
            {
                // The log level is read from the General section of the log ini file under the
                // application path.
                string logIniPath = System.IO.Path.Combine( Utilities.AppPath, Utilities.LogIni );

                // read the log level in log.ini
                string logLvl = IniFiles.GetPrivateProfileSectString( "General", ParameterDefinitions.LoggingLevel.Name, logIniPath, String.Empty );
                // A missing entry, or any value other than '3' after trimming, first asks a Yes/No
                // question, and GenerateSupportInfo receives the dialog as sender. At level 3 it
                // runs at once with a null sender.
                if( logLvl == String.Empty || !logLvl.Trim().Equals( "3" ) )
                {
                    string mess = Language.GetTranslation( "mainform.gensuppwarn.mess1" ) + "\n\n" + 
                        Language.GetTranslation( "mainform.gensuppwarn.mess2" ) + "\n" + 
                        Language.GetTranslation( "mainform.gensuppwarn.mess3" ) + "\n\n" +
                        Language.GetTranslation( "mainform.gensuppwarn.mess4" );
                    MessageBox.Show( mess, Language.GetTranslation( "mainform.gensuppwarn.title" ), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                        new EventHandler( GenerateSupportInfo ) ); 
                }
                else
                    GenerateSupportInfo( null, EventArgs.Empty );
            }
            else if( ( sender as MenuItem ) == hlpDownManMenuItem )
            {
                OpenLinkNewTab( Language.GetTranslation( "sollavex_manual" ) );
            }
            else if( ( sender as MenuItem ) == hlpBuyLicMenuItem )
            {
                OpenLinkNewTab( Language.GetTranslation( "sollavex_support" ) );
            }
            else if( ( sender as MenuItem ) == updateCheckerMenuItem )
            {
                UserControl = new WebGuiInterface.System_Updates.ProgressBarUpdates( new UpdatesChecker() );
                MainTitleLabel.Text = Language.GetTranslation( "tree.updateschecker" );
            }
            else if( ( sender as MenuItem ) == hlpBuySuppMenuItem )
            {
                OpenLinkNewTab(Language.GetTranslation( "sollavex_blog" ) );
            }
            else if( ( sender as MenuItem ) == hlpSupVoipGMenuItem )
            {
                OpenLinkNewTab( Language.GetTranslation( "sollavex_forum" ) );
            }
            else if( ( sender as MenuItem ) == hlpSupIpPMenuItem )
            {
                OpenLinkNewTab( Language.GetTranslation( "voip_gateway" ) );
            }
            else if( ( sender as MenuItem ) == hlpSupFaqMenuItem )
            {
                OpenLinkNewTab( Language.GetTranslation( "sip_phones" ) );
            }
            else if( ( sender as MenuItem ) == hlpAboutMenuItem )
            {
                OpenLinkNewTab(Language.GetTranslation( "buy_support" ) );
            }
            else if( ( sender as MenuItem ) == menuItem6 )
            {
                OpenLinkNewTab( Language.GetTranslation( "find-reseller" ) );
            }
            else if( ( sender as MenuItem ) == menuItem7 )
            {
                OpenLinkNewTab( Language.GetTranslation( "sollavex_contact" ) );
            }
            
            Utilities.ControlToPanel( mainPanel, UserControl );
        }

        // Event for every toolbar item click
        public void OnToolButtonClick( object sender, EventArgs e )
        {
            UserControl UserControl = null;
            
            try
            {
                // Toolbar buttons are matched by their designer Name, not by reference.
                switch( ( sender as ToolBarButton ).Name )
                {
                    case "extStatusToolButton":
                        UserControl = new ExtStatus( ActivaPageType.ExtStat );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.extstat" );
                        break;
                    case "servActStatToolButton":
                        MainTitleLabel.Text = Language.GetTranslation( "tree.svactlog" );
                        UserControl = new ServerStatus();
                        break;
                    case "addExtToolButton":                        
                        MainTitleLabel.Text = Language.GetTranslation( "tree.exts" );
                        UserControl = new EditExtension( 0, null );
                        break;
                    case "addVoipGToolButton":
                        // Adding a gateway or provider requires at least one extension on the
                        // current tenant. Otherwise a message is shown and the method returns
                        // before the tree selection is cleared.
                        Tenant[] tenants = PhoneSystem.Root.GetTenants();
                        if( tenants.Length == 0 || tenants[Utilities.CurrentTenant].GetExtensions().Length == 0 )
                        {
                            Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("Please create an extension before proceeding with gateways"),
                                Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information );
                            return;
                        }
                        UserControl = new wizards.AddPstnLine();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.pstndevs" );
                        break;
                    case "addVoipPToolButton":
                        Tenant[] tenants2 = PhoneSystem.Root.GetTenants();
                        if( tenants2.Length == 0 || tenants2[Utilities.CurrentTenant].GetExtensions().Length == 0)
                        {
                            Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("Please create an extension before proceeding with voip Provider"),
                                Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information );
                            return;
                        }
                        UserControl = new wizards.AddVoipProvider();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.voipprovs" );
                        break;
                    case "outRuleToolButton":
                        UserControl = new wizards.CreateOutboundRule( null, null, OutboundRuleType.Outbound );
                        MainTitleLabel.Text = Language.GetTranslation( "tree.outboundrule" );
                        break;
                    case "didToolButton":
                        // As in the menu handler, a DID requires an external line on the current
                        // tenant.
                        if( PhoneSystem.Root.GetTenants().Length > 0 && PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExternalLines().Length > 0 )
                        {
                            UserControl = new InboundRules(0, null, true, true);
                            MainTitleLabel.Text = Language.GetTranslation( "tree.inboundrule" );
                        }
                        else
                        {
                            Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("Please create a gateway or a VOIP Provider before creating a DID"),
                                Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information );
                            return;
                        }
                        break;
                    case "firewallToolButton":
                        UserControl = new FirewallChecker();
                        MainTitleLabel.Text = Language.GetTranslation( "tree.firewall" );
                        break;
                }
            }
            catch ( Exception ex )
            {
                Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error );
            }

            // The tree selection is cleared even when the switch threw, and ControlToPanel then
            // receives whatever page was built.
            mainTreeView.SelectedNode = null;
            Utilities.ControlToPanel( mainPanel, UserControl );
        }
        #endregion //End of Events

        #region Update Tree
        // Outbound rule node and dictionary updater
        public void UpdateOutBoundRule( OutboundRule outboundRule )
        {
            // Called for both inserts and updates. A known rule is removed and stored again, so
            // the map keeps the newest rule object as its key. Assigning through the indexer to an
            // existing key would keep the old key object. An unknown rule gets a new node under
            // the outbound rules category.
            if( _outbRuleToNodeDict.ContainsKey( outboundRule ) )
            {
                TreeNode MyNode = _outbRuleToNodeDict[outboundRule];
                _outbRuleToNodeDict.Remove( outboundRule );

                // The node is renamed and re-inserted only when the name changed. Its stored value
                // is replaced either way.
                if( MyNode.Text != outboundRule.Name )
                {
                    MyNode.Text = outboundRule.Name;
                    UpdateNode( MyNode );
                }
                ( MyNode.Tag as NodeTag ).NodeValue = outboundRule;
                _outbRuleToNodeDict[outboundRule] = MyNode;
            }
            else
                _outbRuleToNodeDict[outboundRule] = AddNodeToTree( _mainOutbRuleNode, NodeType.OutBoundRules, outboundRule.Name, "DIDnumber_16x16.png", outboundRule );
        }
        /// <summary>
        /// Keeps a group node and its extension children in step with group.Members. On update,
        /// children that are no longer members move back to the extensions category and members
        /// shown elsewhere move in. On delete, every child moves back and the group node is
        /// removed.
        /// </summary>
        private void UpdateGroup( Group group, bool update )
        {
            if( update )
            {
                if( _groupNodesDict.ContainsKey( group ) )
                {
                    TreeNode node = _groupNodesDict[group];
                    _groupNodesDict.Remove( group );

                    // The management group keeps the 'MANAGEMENT' label that AddExtensionGroup
                    // gave it.
                    if( node.Text != group.Name && !group.Name.Equals( "__MANAGEMENT__" ) )
                    {
                        node.Text = group.Name;
                        UpdateNode( node );
                    }
                    _groupNodesDict[group] = node;

                    // Membership is compared with List.Contains, which uses Equals, not the
                    // IEqDNComparer of the maps.
                    List<DN> extnByConf = new List<DN>( group.Members );
                    List<DN> extnByGUI = new List<DN>();
                    for( int i = 0 ; i < node.Nodes.Count ; i++ )
                    {
                        TreeNode childNode = (TreeNode)node.Nodes[i];
                        DN dn = ( childNode.Tag as NodeTag ).NodeValue as DN;
                        extnByGUI.Add( dn );
                        if( !extnByConf.Contains( dn ) && _extToNodeDict.ContainsKey( dn ) )
                        {
                            TreeNode n = _extToNodeDict[dn];
                            n.Parent.Nodes.Remove( n );
                            _mainExtNode.Nodes.Add( n );
                            // Moving a child out shifts the later children down, so i-- makes the
                            // loop read the same index again. Example: with children 101, 102 and
                            // 103, where 102 was dropped, 102 moves out at i=1, i goes back to 0
                            // and then to 1, and that index now holds 103.
                            i--;
                        }
                    }

                    // Members not shown under the group are taken from wherever their node sits,
                    // which may be the category or another group.
                    for( int i = 0 ; i < extnByConf.Count ; i++ )
                    {
                        DN dn = extnByConf[i];
                        if( !extnByGUI.Contains( dn ) && _extToNodeDict.ContainsKey( dn ) )
                        {
                            TreeNode n = _extToNodeDict[dn];
                            n.Parent.Nodes.Remove( n );
                            node.Nodes.Add( n );
                        }
                    }
                }
                else
                {
                    // A new group is added under the extensions category, and the existing nodes
                    // of its members are moved into it.
                    TreeNode node = AddExtensionGroup( _mainExtNode, group );
                    for( int i = 0 ; i < group.Members.Length ; i++ )
                    {
                        DN dn = group.Members[i];
                        if( _extToNodeDict.ContainsKey( dn ) )
                        {
                            TreeNode n = _extToNodeDict[dn];
                            n.Parent.Nodes.Remove( n );
                            node.Nodes.Add( n );
                        }
                    }
                    _groupNodesDict[group] = node;
                }
            }
            else
            {
                if( _groupNodesDict.ContainsKey( group ) )
                {
                    TreeNode MyNode = _groupNodesDict[group];
                    // Delete moves each child back to the category with the same i-- step.
                    for( int i = 0 ; i < MyNode.Nodes.Count ; i++ )
                    {
                        TreeNode childNode = (TreeNode)MyNode.Nodes[i];
                        DN dn = ( childNode.Tag as NodeTag ).NodeValue as DN;
                        if( _extToNodeDict.ContainsKey( dn ) )
                        {
                            TreeNode n = _extToNodeDict[dn];
                            n.Parent.Nodes.Remove( n );
                            _mainExtNode.Nodes.Add( n );
                            i--;
                        }
                    }
                    // The group node and its map entry are removed only after all children have
                    // moved out.
                    MyNode.Parent.Nodes.Remove( MyNode );
                    _groupNodesDict.Remove( group );
                }
            }
        }

        // Gateway node and dictionary updater
        private void UpdateGatewayNode( Gateway gateway )
        {
            // Known gateways are renamed in place and stored again under the new key. New ones are
            // placed by type, with the bridge types checked before the VoipProvider test, and
            // anything else goes under the gateway category.
            if( _gatewayToNodeDict.ContainsKey( gateway ) )
            {
                TreeNode MyNode = _gatewayToNodeDict[gateway];
                _gatewayToNodeDict.Remove( gateway );

                if( MyNode.Text != gateway.Name )
                {
                    MyNode.Text = gateway.Name;
                    UpdateNode( MyNode );
                }

                ( MyNode.Tag as NodeTag ).NodeValue = gateway;
                _gatewayToNodeDict[gateway] = MyNode;
            }
            else if( gateway.Type == GatewayType.BRIDGE_FXO || gateway.Type == GatewayType.BRIDGE_FXS || gateway.Type == GatewayType.BRIDGE_ANALOG_ONLY )
                _gatewayToNodeDict[gateway] = AddNodeToTree( _mainBridgeNode, NodeType.Bridges, gateway.Name, "Bridge-16x16.png", gateway );
            else if( gateway is VoipProvider )
                _gatewayToNodeDict[gateway] = AddVoipProviderToTree( _mainVoipProvNode, gateway as VoipProvider );
            else
                _gatewayToNodeDict[gateway] = AddGatewayToTree( _mainGateawayNode, gateway );       
        }

        // DN node and dictionary updater
        private void UpdateDNNode( DN dn )
        {
            // Chooses map, category node, label, node type and icon from the DN's runtime class
            // name. Class names not listed in the switch return without any change.
            Dictionary<DN, TreeNode> dict = null;
            TreeNode rootNode = null;
            string displText = string.Empty;
            string img = string.Empty;

            NodeType nodeType = NodeType.ExtNode;
            switch( dn.GetType().Name )
            {
                case "Extension":
                    dict = _extToNodeDict;
                    rootNode = _mainExtNode;
                    displText = dn.Number;
                    nodeType = NodeType.ExtNode;
                    img = "extension16.png";
                    break;
                // The IVR case leaves img empty, because new IVR nodes are built by AddIVRToTree,
                // which sets its own icon.
                case "IVR":
                    dict = _otherDnToNodeDict;
                    rootNode = _mainIvrNode;
                    displText = ( dn as IVR ).Name;
                    nodeType = NodeType.IVR;
                    break;
                case "RingGroup":
                    dict = _otherDnToNodeDict;
                    rootNode = _mainRingGrpNode;
                    displText = ( dn as RingGroup ).Name;
                    nodeType = NodeType.RingGroups;
                    img = "Ring_Group-16x16.png";
                    break;
                case "Queue":
                    dict = _otherDnToNodeDict;
                    rootNode = _mainQueueNode;
                    displText = ( dn as Queue ).Name;
                    nodeType = NodeType.CallQueues;
                    img = "Call_Queue-16x16.png";
                    break;
                case "FaxExtension":
                    dict = _otherDnToNodeDict;
                    rootNode = _mainFaxNode;
                    Parameter p = PhoneSystem.Root.GetParameterByName( ParameterDefinitions.FaxOverEmailGateway.Name );
                    FaxExtension fax = dn as FaxExtension;
                    // The fax label gets the default suffix when the fax number equals the
                    // fax-over-email gateway parameter, the same rule AddFaxes uses.
                    if( p != null && p.Value == fax.Number )
                        displText = string.Format( "{0} - {1}", fax.Number, Language.GetTranslation( "fax.view.defaultfax" ) );
                    else
                        displText = fax.Number;
                    nodeType = NodeType.Fax;
                    img = "Fax1.png";
                    break;
                case "ExternalLine":
                    dict = _otherDnToNodeDict;
                    rootNode = _mainQueueNode;
                    displText = ( dn as ExternalLine ).ExternalNumber;
                    nodeType = NodeType.ExternalLine;
                    // For an external line already in the tree, its DID children are rebuilt from
                    // its rules and the flat DID list is refreshed before the shared rename step
                    // below.
                    if( dict.ContainsKey( dn ) )
                    {
                        TreeNode extLineNode = dict[dn];
                        ReloadLineDids( dn as ExternalLine, extLineNode, Utilities.GetDidDict( extLineNode, dn ) );
                        UpdateInboundRules( dn );
                    }
                    break;
                default: return;
            }

            // The entry is removed first so that it can be stored again below under the newer DN
            // object as key.
            if( dict.ContainsKey( dn ) )
            {
                TreeNode MyNode = dict[dn];
                dict.Remove( dn );

                // An IVR that now has an EXTERNALLINK property loses its node. Its map entry was
                // already removed above and is not put back.
                if( nodeType == NodeType.IVR && dn.GetPropertyByName( "EXTERNALLINK" ) != null ) //for extended IVR as queues
                {
                    try
                    {
                        if( MyNode != null )
                            MyNode.Parent.Nodes.Remove( MyNode );
                    }
                    catch { }
                }    
                else if( MyNode != null )
                {
                    ( MyNode.Tag as NodeTag ).NodeValue = dn;

                    // For a known DN the stored value is replaced, the node is renamed and
                    // re-inserted only if the label changed, and then the map gets the new object
                    // as key.
                    if( MyNode.Text != displText )
                    {
                        MyNode.Text = displText;
                        UpdateNode( MyNode );
                    }
                    dict[dn] = MyNode;
                    return;
                }
            }
            else if( nodeType != NodeType.ExternalLine )
                dict[dn] = nodeType == NodeType.IVR ? AddIVRToTree( rootNode, dn as IVR ) : AddNodeToTree( rootNode, nodeType, displText, img, dn );
            else
            {
                // A new external line is shown only under a known gateway or provider node that is
                // not a bridge, and only then is it also added to the flat DID list.
                ExternalLine extLine = dn as ExternalLine;
                if( extLine.Gateway.Type != GatewayType.BRIDGE_FXO
                    && extLine.Gateway.Type != GatewayType.BRIDGE_FXS
                    && extLine.Gateway.Type != GatewayType.BRIDGE_ANALOG_ONLY
                    && _gatewayToNodeDict.ContainsKey( extLine.Gateway ) )
                {
                    dict[dn] = AddExternalLineToTree( extLine, _gatewayToNodeDict[extLine.Gateway] );
                    UpdateInboundRules( dn );
                }
            }
        }

        // Reloads the dids of an external line under the inbound rules node.
        private void UpdateInboundRules(DN dn)
        {
            // The node count is taken before the reload, so a shrinking DID list can be detected
            // afterwards.
            int nodesCount = _mainDidNode.Nodes.Count;
            ExternalLine changesExtline = dn as ExternalLine;
            // The existing DID nodes of this line in the flat list, keyed by DID text, which is
            // how ReloadLineDids looks them up.
            Dictionary<string, TreeNode> existdidNodes = Utilities.GetDidDict( _mainDidNode, dn );

            // When other lines' nodes already fill Utilities.MaxDidsInTree, this line's DIDs are
            // left as they are.
            if( _mainDidNode.Nodes.Count - existdidNodes.Count >= Utilities.MaxDidsInTree )
                return;

            //After updating if this did is not included in the tree then the user might need to get the rest of the rules of lines in increasing order
            if( !ReloadLineDids( changesExtline, _mainDidNode, existdidNodes ) && nodesCount > _mainDidNode.Nodes.Count )
            {
                // Reached when the reload did not hit the limit and the list got shorter. Lines
                // after the changed one, in DNComparer order, are reloaded into the freed places
                // until one of them reaches the limit.
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                if( tenants.Length == 0 ) return;
                ExternalLine[] lines = tenants[Utilities.CurrentTenant].GetExternalLines();
                Array.Sort( lines, new DNComparer() );
                bool isOverUpdated = false;
                foreach( ExternalLine line in lines )
                {
                    // Lines up to and including the changed one are passed over. The match uses
                    // the == operator.
                    if( line == changesExtline )
                        isOverUpdated = true;
                    else if( isOverUpdated && ReloadLineDids( line, _mainDidNode, Utilities.GetDidDict( _mainDidNode, line ) ) )
                        break;
                }
            }
        }

        // Deletes external line and all it's dids from tree.
        private void DeleteLineDids( DN extLine )
        {
            try
            {
                // Removes every flat DID node whose value is this line. The tag is cleared before
                // removal, and i-- rereads the index that the next node moves into.
                for( int i = 0 ; i < _mainDidNode.Nodes.Count ; i++ )
                    if( ( _mainDidNode.Nodes[i].Tag as NodeTag ).NodeValue is DN && ( _mainDidNode.Nodes[i].Tag as NodeTag ).NodeValue as DN == extLine )
                    {
                        _mainDidNode.Nodes[i].Tag = null;
                        _mainDidNode.Nodes.Remove( _mainDidNode.Nodes[i] );
                        i--;
                    }
            }
            catch( Exception ex ) { throw ex; }
        }

        // Adds external line and it's dids to tree.
        private TreeNode AddExternalLineToTree( ExternalLine extLine, TreeNode rootNode )
        {
            // DIDs are loaded under the new line node with no map of existing nodes, so each
            // qualifying rule gets a fresh node up to the limit. The caller records the node in
            // _otherDnToNodeDict.
            TreeNode node = new TreeNode();
            node.Tag = new NodeTag( NodeType.ExternalLine, extLine );
            node.Text = extLine.ExternalNumber;

            ReloadLineDids( extLine, node, null );
            rootNode.Nodes.Add( node );

            return node;
        }

        // Updates tree node on tree update.
        private void UpdateNode( TreeNode node )
        {
            TreeNode parent;

            // A renamed node is removed and added back under the same parent, so it is placed
            // afresh among its siblings. If it was selected, AfterSelect is detached during the
            // move so that reselecting it does not rebuild the open page.
            bool oldSelection = node.IsSelected;

            try
            {
                if( oldSelection )
                    mainTreeView.AfterSelect -= new TreeViewEventHandler( mainTreeView_AfterSelect );

                parent = (TreeNode)node.Parent;

                parent.Nodes.Remove( node );
                parent.Nodes.Add( node );
            }
            finally
            {
                // The finally restores the selection and the handler even if the move throws.
                if( oldSelection )
                {
                    mainTreeView.SelectedNode = node;
                    mainTreeView.AfterSelect += new TreeViewEventHandler( mainTreeView_AfterSelect );
                }
            }
        }

        // Adds extension to tree.
        private TreeNode AddExtensionToTree( TreeNode rootNode, Extension ext )
        {
            TreeNode newNode = new TreeNode();

            // Extension nodes show the number and carry ExtNode with the extension, so AfterSelect
            // opens that extension's editor.
            newNode.Tag = new NodeTag( NodeType.ExtNode, ext );
            newNode.Text = ext.Number;

            if( Utilities.ImgDict.ContainsKey( "extension16.png" ) )
                newNode.Image = Utilities.ImgDict["extension16.png"];
            else
                newNode.Image = Utilities.ImgDict["extension16.png"] = new IconResourceHandle( "extension16.png" );

            rootNode.Nodes.Add( newNode );

            return newNode;
        }

        // Adds extension group to tree.
        private TreeNode AddExtensionGroup( TreeNode rootNode, Group grp )
        {
            TreeNode newNode = new TreeNode();

            newNode.Tag = new NodeTag( NodeType.GrpNode, grp );
            // '__MANAGEMENT__' is shown as 'MANAGEMENT'.
            newNode.Text = grp.Name == "__MANAGEMENT__" ? "MANAGEMENT" : grp.Name;

            if( Utilities.ImgDict.ContainsKey( "Ring_Group-16x16.png" ) )
                newNode.Image = Utilities.ImgDict["Ring_Group-16x16.png"];
            else
                newNode.Image = Utilities.ImgDict["Ring_Group-16x16.png"] = new IconResourceHandle( "Ring_Group-16x16.png" );

            rootNode.Nodes.Add( newNode );

            return newNode;
        }

        // Adds IVR to tree.
        private TreeNode AddIVRToTree( TreeNode rootNode, IVR ivr )
        {
            // IVRs with an EXTERNALLINK property get no node and null is returned. AddIVRs skips
            // those, and UpdateDNNode removes the node of an IVR that gains the property.
            if( ivr.GetPropertyByName( "EXTERNALLINK" ) != null ) return null;

            TreeNode newNode = new TreeNode();

            newNode.Tag = new NodeTag( NodeType.DigitalReceptionist, ivr );
            newNode.Text = ivr.Name;

            if( Utilities.ImgDict.ContainsKey( "extension16.png" ) )
                newNode.Image = Utilities.ImgDict["extension16.png"];
            else
                newNode.Image = Utilities.ImgDict["extension16.png"] = new IconResourceHandle( "extension16.png" );

            rootNode.Nodes.Add( newNode );

            return newNode;
        }

        // Adds voip provider and it's external lines to tree.
        private TreeNode AddVoipProviderToTree( TreeNode rootNode, VoipProvider voipProvider )
        {
            TreeNode newNode = new TreeNode();

            newNode.Tag = new NodeTag( NodeType.VoipProviders, voipProvider );
            newNode.Text = voipProvider.Name;

            if( Utilities.ImgDict.ContainsKey( "VOIP_Provider-16x16.png" ) )
                newNode.Image = Utilities.ImgDict["VOIP_Provider-16x16.png"];
            else
                newNode.Image = Utilities.ImgDict["VOIP_Provider-16x16.png"] = new IconResourceHandle( "VOIP_Provider-16x16.png" );
            rootNode.Nodes.Add( newNode );

            ExternalLine extLine = null;

            // Only the provider's first external line is shown and mapped, with its DIDs loaded
            // beneath it.
            if( voipProvider.GetExternalLines().Length > 0 )
            {
                extLine = voipProvider.GetExternalLines()[0];
                TreeNode node = new TreeNode();
                node.Tag = new NodeTag( NodeType.ExternalLine, extLine );
                node.Text = extLine.ExternalNumber;
                ReloadLineDids( extLine, node, null );
                newNode.Nodes.Add( node );
                _otherDnToNodeDict[extLine as DN] = node;
            }

            return newNode;
        }

        // Adds gateway and it's external lines to tree.
        private TreeNode AddGatewayToTree( TreeNode rootNode, Gateway gateway )
        {
            TreeNode newNode = new TreeNode();

            newNode.Tag = new NodeTag( NodeType.PstnDevices, gateway );
            newNode.Text = gateway.Name;

            if( Utilities.ImgDict.ContainsKey( "VOIP_Gateway-16x16.png" ) )
                newNode.Image = Utilities.ImgDict["VOIP_Gateway-16x16.png"];
            else
                newNode.Image = Utilities.ImgDict["VOIP_Gateway-16x16.png"] = new IconResourceHandle( "VOIP_Gateway-16x16.png" );
            rootNode.Nodes.Add( newNode );
            // rootNode now holds the gateway node, which the method returns. Each external line
            // becomes a child with its DIDs and gets an entry in _otherDnToNodeDict.
            rootNode = newNode;

            ExternalLine[] externalLines = gateway.GetExternalLines();
            foreach( ExternalLine extLine in externalLines )
            {
                newNode = new TreeNode();
                newNode.Tag = new NodeTag( NodeType.ExternalLine, extLine );
                newNode.Text = extLine.ExternalNumber;
                ReloadLineDids( extLine, newNode, null );
                rootNode.Nodes.Add( newNode );
                _otherDnToNodeDict[extLine as DN] = newNode;
            }

            return rootNode;
        }

        // Creates new node and adds it to the tree.
        private TreeNode AddNodeToTree( TreeNode rootNode, NodeType nodeType, string displText, string img, object value )
        {
            TreeNode newNode = new TreeNode();
            // value may be null, as for the '...' overflow node.
            newNode.Tag = new NodeTag( nodeType, value );
            newNode.Text = displText;

            if( Utilities.ImgDict.ContainsKey( img ) )
                newNode.Image = Utilities.ImgDict[img];
            else
                newNode.Image = Utilities.ImgDict[img] = new IconResourceHandle( img );

            rootNode.Nodes.Add( newNode );

            return newNode;
        }

        // Returns true if we have set maxDids else false, reloads lines did on tree with large number of nodes.
        private bool ReloadLineDids( ExternalLine extLine, TreeNode extLineNode, Dictionary<string, TreeNode> existdidNodes )
        {
            // Sorting works on a copy, so the line's RoutingRules array keeps its own order.
            ExternalLineRule[] rules = new ExternalLineRule[extLine.RoutingRules.Length];
            Array.Copy( extLine.RoutingRules, rules, rules.Length );

            // The starting count is every node already under extLineNode minus the reusable nodes
            // of this line, because those are counted again as their rules are met. Example: 10
            // nodes, 4 of them this line's DIDs, give a starting count of 6.
            int nodesCount = existdidNodes != null ? extLineNode.Nodes.Count - existdidNodes.Count : extLineNode.Nodes.Count;

            try
            {
                // When this runs from a notification it nests inside the tick's BeginUpdate, and
                // the finally ends only this level.
                mainTreeView.BeginUpdate();
                Array.Sort( rules, new DidComparer() );

                for( int j = 0 ; j < rules.Length ; j++ )
                {
                    // A rule becomes a DID node only with non-empty data, a dialed-number or
                    // dialed-prefix condition, and one of the four listed hour types. Rules with
                    // any other hour type appear only through BuildDidPair, as the second rule of
                    // a pair.
                    if( rules[j].Data != string.Empty
                        && ( rules[j].Conditions.Condition.Type == RuleConditionType.RuleCondition_DIALED_NUMBER || rules[j].Conditions.Condition.Type == RuleConditionType.RuleCondition_DIALED_PREFIX )
                        && ( rules[j].Conditions.Hours.Type == RuleHoursType.RuleHours_ALWAYS || rules[j].Conditions.Hours.Type == RuleHoursType.RuleHours_IN_TIME_GROUP
                        || rules[j].Conditions.Hours.Type == RuleHoursType.RuleHours_NEVER || rules[j].Conditions.Hours.Type == RuleHoursType.RuleHours_OUT_TIME_GROUP ) )
                    {
                        // At the limit a '...' node with no value is appended, and true tells the
                        // caller to stop adding more lines. Example: a count of 6 with a limit of
                        // 7 adds one DID and the count becomes 7; the next qualifying rule adds
                        // '...'.
                        if( nodesCount >= Utilities.MaxDidsInTree )
                        {
                            AddNodeToTree( extLineNode, NodeType.DdiNumber, "...", "DIDnumber_16x16.png", null );
                            return true;
                        }
                        nodesCount++;
                        // A node with the same DID text is reused. Its value is set to this line
                        // and it leaves the map, so the finally does not delete it.
                        if( existdidNodes != null && existdidNodes.ContainsKey( rules[j].Data ) )
                        {
                            ( existdidNodes[rules[j].Data].Tag as NodeTag ).NodeValue = extLine;
                            existdidNodes.Remove( rules[j].Data );
                        }
                        else
                        {
                            // Dialed numbers get the DID icon and dialed prefixes get the arrow
                            // icon.
                            string imgName = rules[j].Conditions.Condition.Type == RuleConditionType.RuleCondition_DIALED_NUMBER ? "DIDnumber_16x16.png" : "arr_up.png";
                            AddNodeToTree( extLineNode, NodeType.DdiNumber, rules[j].Data, imgName, extLine );
                        }
                    }
                }
            }
            finally
            {
                mainTreeView.EndUpdate();

                // Nodes still left in the map had no matching rule and are removed, also after an
                // early return at the limit.
                if( existdidNodes != null )
                {
                    foreach( KeyValuePair<string, TreeNode> pair in existdidNodes )
                        extLineNode.Nodes.Remove( pair.Value );
                    existdidNodes = null;
                }
            }

            return false;
        }

        // Builds dictionary for Did/rule pair.
        private Dictionary<DN, List<ExternalLineRulesPair>> BuildDidPair( ExternalLine extline, string didNo )
        {
            // Pairs the rule for didNo whose hour type is one of the four listed (OffRule) with
            // any other rule for that DID (OutOfOffRule). The loop stops once both are set, and
            // until then a later match of the same kind replaces an earlier one.
            ExternalLineRulesPair extPair = new ExternalLineRulesPair();
            foreach( ExternalLineRule rule in extline.RoutingRules )
            {
                if( ( rule.Conditions.Condition.Type == RuleConditionType.RuleCondition_DIALED_NUMBER
                    || rule.Conditions.Condition.Type == RuleConditionType.RuleCondition_DIALED_PREFIX )
                    && rule.Data.Equals( didNo ) )
                {
                    if( rule.Conditions.Hours.Type == RuleHoursType.RuleHours_ALWAYS
                        || rule.Conditions.Hours.Type == RuleHoursType.RuleHours_IN_TIME_GROUP
                        || rule.Conditions.Hours.Type == RuleHoursType.RuleHours_NEVER
                        || rule.Conditions.Hours.Type == RuleHoursType.RuleHours_OUT_TIME_GROUP )
                        extPair.OffRule = rule;
                    else
                        extPair.OutOfOffRule = rule;

                    if( extPair.OffRule != null && extPair.OutOfOffRule != null )
                        break;
                }
            }
            // The result holds a single entry, the line mapped to a one-item list, which is the
            // shape InboundRules takes.
            Dictionary<DN, List<ExternalLineRulesPair>> didDict = new Dictionary<DN, List<ExternalLineRulesPair>>( new IEqDNComparer() );
            didDict[extline] = new List<ExternalLineRulesPair>();
            didDict[extline].Add( extPair );

            return didDict;
        }

        // Loads extlines and didrules for everyone of them and adds it under maindidNode.
        private void LoadDids( TreeNode rootNode )
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                Tenant[] tenants = ps.GetTenants();
                // With no tenants it returns before clearing the node.
                if( tenants.Length == 0 ) return;
                ExternalLine[] extLines = tenants[Utilities.CurrentTenant].GetExternalLines();
                rootNode.Nodes.Clear();

                // The DIDs of all lines go directly under rootNode, not under per-line nodes,
                // stopping at the first line that reaches Utilities.MaxDidsInTree.
                foreach( ExternalLine extLine in extLines )
                    if( ReloadLineDids( extLine, rootNode, null ) )
                        return;
            }
            catch( Exception ex )
            {
                // Errors go through the same one-dialog-at-a-time path as the timer tick.
                if( !_modalDlgVis )
                {
                    _modalDlgVis = true;
                    DisplDlgAsync( Language.GetTranslation( "An exception occurred in MainForm Error: " ) + ex.Message + " Stack + " + ex.StackTrace );
                }
            }
        }

        // Adds extensions to root node and creates dictionary for every node.
        private void AddExtensions( TreeNode rootNode, Tenant tenant )
        {
            _extToNodeDict.Clear();
            _groupNodesDict.Clear();

            TreeNode treeNode;
            // Numbers already placed under a group. Extensions not in this list go under the
            // category node. Example: a group holding 101 and 102, with extensions 101, 102 and
            // 103, leaves 103 directly under the category.
            List<string> coppiedExtGrp = new List<string>();
            Group[] groups = tenant.GetExtensionGroups();
            foreach( Group grp in groups )
            {
                treeNode = AddExtensionGroup( rootNode, grp );
                _groupNodesDict[grp] = treeNode;
                DN[] groupMembers = grp.Members;
                foreach( DN member in groupMembers )
                {
                    coppiedExtGrp.Add( member.Number );
                    // A DN in two groups gets a node in each, and the map keeps the node from the
                    // later group.
                    _extToNodeDict[member] = AddExtensionToTree( treeNode, member as Extension );
                }
            }

            Extension[] availExt = tenant.GetExtensions();
            foreach( Extension member in availExt )
                if( !coppiedExtGrp.Contains( member.Number ) )
                    _extToNodeDict[( member as DN )] = AddExtensionToTree( rootNode, member );
        }

        // Adds gateways to root node and creates dictionary for every node.
        private void AddGateways( TreeNode rootNode, PhoneSystem ps )
        {
            Gateway[] gateways = ps.GetGateways();
            _gatewayToNodeDict.Clear();
            // Only plain gateways are added here. Providers and the three bridge types are added
            // by AddVoipProviders and AddBridges.
            foreach( Gateway gate in gateways )
                if( !( gate is VoipProvider ) && gate.Type != GatewayType.BRIDGE_FXO
                    && gate.Type != GatewayType.BRIDGE_FXS
                    && gate.Type != GatewayType.BRIDGE_ANALOG_ONLY )
                    _gatewayToNodeDict[gate] = AddGatewayToTree( rootNode, gate );
        }
        
        // Adds voip providers to root node and creates dictionary for every node.
        private void AddVoipProviders( TreeNode rootNode, PhoneSystem ps )
        {
            VoipProvider[] voipProviders = ps.GetVoipProviders();
            // Providers of type BRIDGE_FXS or BRIDGE_ANALOG_ONLY are left out here.
            foreach( VoipProvider voip in voipProviders )
                if( voip.Type != GatewayType.BRIDGE_FXS && voip.Type != GatewayType.BRIDGE_ANALOG_ONLY )
                {
                    TreeNode newNode = AddVoipProviderToTree( rootNode, voip );
                    if( newNode != null )
                        _gatewayToNodeDict[voip as Gateway] = newNode;
                }
        }

        // Adds bridges to root node and creates dictionary for every node.
        private void AddBridges( TreeNode rootNode, PhoneSystem ps )
        {
            Gateway[] gateways = ps.GetGateways();
            foreach( Gateway gate in gateways )
            {
                // Bridges are plain nodes without external line children, and they share the
                // gateway map.
                if( gate.Type == GatewayType.BRIDGE_FXO
                    || gate.Type == GatewayType.BRIDGE_FXS
                    || gate.Type == GatewayType.BRIDGE_ANALOG_ONLY )
                    _gatewayToNodeDict[gate] = AddNodeToTree( rootNode, NodeType.Bridges, gate.Name, "Bridge-16x16.png", gate );
            }
        }

        // Adds all outbound rules to root node and creates dictionary for every node.
        private void AddOutboundRules( TreeNode rootNode, Tenant tenant )
        {
            // The map is cleared here, so this method rebuilds all outbound rule nodes of the
            // tenant.
            _outbRuleToNodeDict.Clear();
            OutboundRule[] outboundRules = tenant.GetOutboundRules();
            foreach( OutboundRule outRule in outboundRules )
                _outbRuleToNodeDict[outRule] = AddNodeToTree( rootNode, NodeType.OutBoundRules, outRule.Name, "DIDnumber_16x16.png", outRule );
        }

        // Adds IVRs to root node and creates dictionary for every node.
        private void AddIVRs( TreeNode rootNode, Tenant tenant )
        {
            IVR[] ivrs = tenant.GetIVRs();

            TreeNode treeNodeIVR;
            foreach( IVR ivr in ivrs )
            {
                treeNodeIVR = AddIVRToTree( rootNode, ivr );
                // Only IVRs that received a node are mapped.
                if( treeNodeIVR != null )
                    _otherDnToNodeDict[ivr] = treeNodeIVR;
            }
        }

        // Adds Ringgroups to root node and creates dictionary for every node.
        private void AddRingGroups( TreeNode rootNode, Tenant tenant )
        {
            RingGroup[] rgs = tenant.GetRingGroups();
            foreach( RingGroup rg in rgs )
                _otherDnToNodeDict[rg] = AddNodeToTree( rootNode, NodeType.RingGroups, rg.Name, "Ring_Group-16x16.png", rg );
        }

        // Adds Queues to root node and creates dictionary for every node.
        private void AddQueues( TreeNode rootNode, Tenant tenant )
        {
            Queue[] queues = tenant.GetQueues();
            foreach( Queue queue in queues )
                _otherDnToNodeDict[queue] = AddNodeToTree( rootNode, NodeType.CallQueues, queue.Name, "Call_Queue-16x16.png", queue );
        }

        // Adds Faxes to root node and creates dictionary for every node.
        private void AddFaxes( TreeNode rootNode, Tenant tenant )
        {
            FaxExtension[] faxes = tenant.GetFaxExtensions();
            // The fax-over-email gateway parameter is read once and compared with each fax number
            // to decide the default suffix.
            Parameter p = PhoneSystem.Root.GetParameterByName( ParameterDefinitions.FaxOverEmailGateway.Name );
            foreach( FaxExtension fax in faxes )
            {
                if( p != null && p.Value == fax.Number )
                    _otherDnToNodeDict[fax] = AddNodeToTree( rootNode, NodeType.Fax, string.Format( "{0} - {1}", fax.Number, Language.GetTranslation( "fax.view.defaultfax" ) ), "Fax1.png", fax );
                else
                    _otherDnToNodeDict[fax] = AddNodeToTree( rootNode, NodeType.Fax, fax.Number, "Fax1.png", fax );
            }
        }
        #endregion //End of Update Tree

        #region BeforeSelectionEvent
        private void mainTreeView_LostFocus( object sender, EventArgs e )
        {
            // On focus loss the selected node is remembered in the tree's Tag, shown grey and
            // deselected. BeforeSelect turns it white again on the next selection. DisplayControls
            // detaches both handlers.
            if( mainTreeView.SelectedNode != null )
            {
                mainTreeView.Tag = mainTreeView.SelectedNode;
                mainTreeView.SelectedNode.BackColor = SystemColors.Control;
                mainTreeView.SelectedNode = null;
            }
        }

        private void mainTreeView_BeforeSelect( object sender, TreeViewCancelEventArgs e )
        {
            // Clears the remembered node from the tree's Tag once it has been turned white again.
            if( mainTreeView.Tag != null )
            {
                TreeNode node = mainTreeView.Tag as TreeNode;
                node.BackColor = Color.White;
                mainTreeView.Tag = null;
            }
        }
        #endregion //ed of BeforeSelectionEvent

        #region Mainmenu tree updater

        /// <summary>
        /// Turns the red child of the given update type black and counts the other children that
        /// are still red. The updates category turns black only when none remain. Example: with two
        /// red children of which one matches, that child turns black, redCount is 1, and the
        /// category keeps its color.
        /// </summary>
        internal void UpdateSysUpNode( NodeType sysUpNodeType )
        {
            int redCount = 0;
            foreach( TreeNode node in this._mainUpdatesNode.Nodes )
            {
                if( node.ForeColor == Color.Red && node.Tag is NodeTag && ( node.Tag as NodeTag ).TypeOfNode == sysUpNodeType )
                    node.ForeColor = Color.Black;
                else if( node.ForeColor == Color.Red )
                    redCount++;
            }

            if( redCount == 0 )
                _mainUpdatesNode.ForeColor = Color.Black;
        }
        #endregion

        #region Buy New Licence

        private void Link3CXPictureBox_Click( object sender, EventArgs e )
        {
                // The logo opens the translated website link in a new tab.
                OpenLinkNewTab( Language.GetTranslation( "sollavex_website" ) );
        }
        #endregion

        #region Generate Support Information

        /// <summary>
        /// Called directly with a null sender, or as the Yes/No dialog callback with the dialog as
        /// sender, where No cancels. The work runs through AsyncOp with GenSupAsync and the
        /// translated 'saving' text, and EndAsyncUpdate then opens the result.
        /// </summary>
        private void GenerateSupportInfo( object sender, EventArgs e )
        {
            try
            {
                if( sender != null && ( sender as Gizmox.WebGUI.Forms.Form ).DialogResult == System.Windows.Forms.DialogResult.No )
                    return;

                AsyncOp( null, GenSupAsync, Language.GetTranslation( "saving" ), false, false );
            }
            catch( Exception ex )
            {
                Gizmox.WebGUI.Forms.MessageBox.Show( Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation( "BRIVOLIA Interface" ), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Builds the support zip in the system temp folder. It holds the log files (copied into a
        /// scratch folder first), a configuration XML, whatever BackupUtility writes into the
        /// stream, a few ini files and the extra logs. The zip path goes back to EndAsyncUpdate as
        /// a 'GenSupport|&lt;path&gt;' string encoded with Utilities.ToHexString and added to args,
        /// which must be an ArrayList.
        /// </summary>
        private void GenSupAsync( Object args )
        {
            string tempPath = System.IO.Path.Combine( System.IO.Path.GetTempPath(), System.DateTime.Now.ToString( "yymmddHHmmssttt" ) );
            Directory.CreateDirectory( tempPath );
            string timeSt = System.DateTime.Now.ToString( "yymmddHHmmss" );

            // The zip sits directly in the temp folder, with the fixed prefix and a .zip ending,
            // which is the form IsSupportBundlePath accepts when the file is requested.
            string zipFile = System.IO.Path.Combine( System.IO.Path.GetTempPath(), "BRIVOLIAInfo_" + timeSt + ".zip" );
            // The stream wraps the newly created file. Finish and Close below complete the archive
            // and close the file.
            ZipOutputStream zipStream = new ZipOutputStream( File.Create( zipFile ) );

            //set compression level
            zipStream.SetLevel( 9 );

                //also let's zip log files        
                DirectoryInfo directoryInfoLog = new DirectoryInfo( System.IO.Path.Combine( Utilities.AppPath, Utilities.LogsDir ) );
                // Thumbs.db and .svn entries are skipped, and a file that fails to copy or add is
                // left out without a message.
                FileInfo[] filesLog = directoryInfoLog.GetFiles( "*.*" );

                if( filesLog != null )
                {
                    foreach( FileInfo currFile in filesLog )
                    {
                        if( currFile.FullName.Contains( "Thumbs.db" ) || currFile.FullName.Contains( ".svn" ) )
                            continue;
                        try
                        {
                            File.Copy( currFile.FullName, System.IO.Path.Combine( tempPath, currFile.Name ), true );
                            string fPath = System.IO.Path.Combine( tempPath, currFile.Name );
                            AddEntry( zipStream, System.IO.Path.Combine( "LogFiles", currFile.Name ), fPath );
                        }
                        catch( Exception ) { }
                    }
                }
                //and confd file - only names
                string confdPath = System.IO.Path.Combine( tempPath, timeSt + "Db.xml" );

                // The configuration dump is written and its writer disposed before the file is
                // added to the zip.
                using (XmlTextWriter xmlTextWrtier = new XmlTextWriter( confdPath, Encoding.UTF8 ))
                {
                    xmlTextWrtier.Formatting = Formatting.Indented;
                    xmlTextWrtier.Indentation = 4;
                    ObjectModelToXml convObj = new ObjectModelToXml( xmlTextWrtier );
                    convObj.Save( true );
                }
                
                // BackupUtility receives the open zip stream before the XML entry is added.
                BackupUtility.UpdateBlfFilesOnBackup( zipStream );
                AddEntry( zipStream, System.IO.Path.GetFileName( confdPath ), confdPath );

                // add some configuration files for debugging
                AddEntry( zipStream, System.IO.Path.GetFileName( Utilities.TunnelIni ), System.IO.Path.Combine( Utilities.AppPath, Utilities.TunnelIni ) );
                // The two Bin ini files are added only when they exist. The tunnel ini above is
                // added unconditionally, and AddEntry rethrows if it fails.
                string tempPath_ = System.IO.Path.Combine( Utilities.AppPath, @"Bin\brivoliaLogger.ini" );
                if( File.Exists( tempPath_ ) )
                    AddEntry( zipStream, "brivoliaLogger.ini", tempPath_ );
                tempPath_ = System.IO.Path.Combine( Utilities.AppPath, @"Bin\brivolia.assistant.config.ini" );
                if( File.Exists( tempPath_ ) )
                    AddEntry( zipStream, "brivolia.assistant.config.ini", tempPath_ );

                // other loggings
                try
                {
                    // ExtraLogging.WriteOtherLogs returns a folder whose files go under
                    // 'ExtraLogging' in the zip. Any error here leaves them out.
                    string[] logFiles = Directory.GetFiles( WebGuiInterface.ExtraLogging.WriteOtherLogs() );
                    foreach( string logFile in logFiles )
                        AddEntry( zipStream, System.IO.Path.Combine( "ExtraLogging", System.IO.Path.GetFileName( logFile ) ), logFile );
                }
                catch { }


                // Finish writes the zip's central directory, and Close then releases the file.
                zipStream.Finish();
                zipStream.Close();

                // The scratch folder is deleted, while the zip itself stays in temp for the
                // download.
                if( Directory.Exists( tempPath ) )
                    Directory.Delete( tempPath, true );

                // return the download link
                string msgToSend;
                if( filesLog != null )
                {

                    // Example: a zip at C:\Temp\X.zip gives the string 'GenSupport|C:\Temp\X.zip'
                    // before encoding, and ProcessRequest splits it at the first '|'.
                    msgToSend = Utilities.ToHexString( Encoding.UTF8.GetBytes( String.Format( "GenSupport|{0}", zipFile ) ) );
                    (args as ArrayList).Add( msgToSend );
                }

                return;
        }

        protected override void EndAsyncUpdate( bool abort, object args )
        {
            // Opens a gateway link to this form in the same window, with args.ToString() as the
            // action. The request arrives in ProcessRequest, which serves the file.
            LinkParameters options = new LinkParameters();
            options.Target = "_self";
            GatewayReference refEc = new GatewayReference( this, args.ToString() );
            Link.Open( refEc , options );
        }

        #region Zip

        /// <summary>
        /// dir is the entry name inside the zip and may include a folder part. IsUnicodeText stores
        /// the name as UTF-8, and after PutNextEntry opens the entry, Utilities.WriteToZipFile
        /// writes the file contents.
        /// </summary>
        public static void AddEntry( ZipOutputStream zipStream, string dir, string filePath )
        {
            try
            {
                ZipEntry z = new ZipEntry( dir );
                z.IsUnicodeText = true;
                zipStream.PutNextEntry( z );

                Utilities.WriteToZipFile( zipStream, filePath );
            }
            catch( Exception ex ) { throw ex; }
        }

        #endregion
        #endregion

        #region IGatewayComponent Members

        void IGatewayComponent.ProcessRequest( IContext objContext, string strAction )
        {
            // The action is turned back into bytes with Utilities.FromHexString and decoded as
            // UTF-8, then split once at '|' into a command and a value. Example:
            // 'GenSupport|C:\Temp\a|b.zip' gives 'GenSupport' and 'C:\Temp\a|b.zip'.
            string msg = System.Text.Encoding.UTF8.GetString( Utilities.FromHexString( strAction ) );
            string[] words = msg.Split( "|".ToCharArray(), 2 ); // 2nd parameter is the maximum number of results
            // An action without '|' yields one part and a 400 response.
            if( words.Length != 2 )
            {
                objContext.HttpContext.Response.StatusCode = 400;
                objContext.HttpContext.Response.Status = "Bad Request";
                return;
            }

            // The attachment name is the value's file name with spaces turned into underscores.
            // The header is set before the command is checked.
            string origFile = System.IO.Path.GetFileName( words[1] ).Replace( " ", "_" );
            objContext.HttpContext.Response.AddHeader( "content-disposition", "attachment; filename=" + origFile );

            if( words[0].Equals( "GenSupport" ) )
            {
                // GenSupport writes the file only when IsSupportBundlePath accepts the value.
                if( !IsSupportBundlePath( words[1] ) )
                {
                    objContext.HttpContext.Response.StatusCode = 400;
                    objContext.HttpContext.Response.Status = "Bad Request";
                    return;
                }
                objContext.HttpContext.Response.ContentType = "zip";
                objContext.HttpContext.Response.WriteFile( words[1] );
            }
            else if( words[0].Equals( "link" ) )
            {
                // link only redirects to the translated client download address, and any other
                // value gets 400.
                if( !words[1].Equals( Language.GetTranslation( "tcxphoneurl" ) ) )
                {
                    objContext.HttpContext.Response.StatusCode = 400;
                    objContext.HttpContext.Response.Status = "Bad Request";
                    return;
                }
                objContext.HttpContext.Response.ContentType = "msi";
                objContext.HttpContext.Response.Redirect( words[1] );
            }

            // Expires of -1 marks the response as already expired. A command other than the two
            // known ones leaves the body empty.
            objContext.HttpContext.Response.Expires = -1;
        }

        // Only support bundles created by GenSupAsync in the temp folder can be downloaded.
        private static bool IsSupportBundlePath( string path )
        {
            try
            {
                // Both paths are made absolute and stripped of trailing separators before
                // comparison, so relative parts such as '..' are resolved first. Example with temp
                // C:\Temp\: a file name with the prefix under C:\Temp\sub\..\ resolves into
                // C:\Temp and passes, while the same name under C:\Temp\sub\ fails the folder
                // check.
                string fullPath = System.IO.Path.GetFullPath( path );
                string tempDir = System.IO.Path.GetFullPath( System.IO.Path.GetTempPath() ).TrimEnd( System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar );
                string fileDir = System.IO.Path.GetDirectoryName( fullPath );
                if( fileDir == null )
                    return false;
                fileDir = fileDir.TrimEnd( System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar );
                string fileName = System.IO.Path.GetFileName( fullPath );
                // The folder, prefix and extension checks all ignore case.
                return string.Equals( fileDir, tempDir, StringComparison.OrdinalIgnoreCase )
                    && fileName.StartsWith( "BRIVOLIAInfo_", StringComparison.OrdinalIgnoreCase )
                    && fileName.EndsWith( ".zip", StringComparison.OrdinalIgnoreCase );
            }
            catch( Exception )
            {
                // Any path error, such as illegal characters, counts as a path that is not
                // allowed.
                return false;
            }
        }
        #endregion

        #region Other Methods and Properties

        /// <summary>
        /// Null before DisplayControls and after application exit.
        /// </summary>
        public Gizmox.WebGUI.Forms.Timer MainTimer
        {
            get
            {
                return _timer;
            }
        }

        /// <summary>
        /// Read at the start of each tick.
        /// </summary>
        public bool StopTimer
        {
            get
            {
                return this.stopTimer;
            }
            set
            {
                stopTimer = value;
            }
        }

        public void DisplayControls()
        {
            // Sets up the console for a session. It clears the tree, loads the licence once, sets
            // the language, subscribes to PhoneSystem.Root, creates queues, maps and semaphores,
            // builds the tree and title, adds the main controls, prepares translations, creates
            // the timer and finally runs OnLoad.
            SuspendLayout();
            mainTreeView.Nodes.Clear();
            // Utilities.LicenceLoaded records a successful load, so later calls skip reading the
            // licence file.
            if (!Utilities.LicenceLoaded)
                Utilities.LicenceLoaded = Utilities.sLicence.LoadLicenceFile(System.IO.Path.Combine(Utilities.AppPath, Utilities.LicPath));
            // The language comes from the session's 'lang' value.
            Language.Initialize( this.Session[ "lang" ].ToString() );
            // Fixing Panel1 keeps the tree pane's width when the window is resized.
            splitContainer1.FixedPanel = Gizmox.WebGUI.Forms.FixedPanel.Panel1;

            PhoneSystem ps = PhoneSystem.Root;
            ps.Updated += new NotificationEventHandler(ps_Updated);
            ps.Inserted += new NotificationEventHandler(ps_Inserted);
            ps.Deleted += new NotificationEventHandler(ps_Deleted);

            updatedObj = new Queue<NotificationEventArgs>();
            delObj = new Queue<NotificationEventArgs>();
            _updatedReg = new Queue<NotificationEventArgs>();
            _delReg = new Queue<NotificationEventArgs>();
            _activeConnQueue = new Queue<ActiveConnObj>();

            // Maps and semaphores must exist before LoadTree fills the maps and before the first
            // tick locks the semaphores.
            InitDictAndSem();
            LoadTree();
            SetTitle();

            // The designer hooked BeforeSelect and LostFocus, and removing them switches off the
            // grey-out of the last selection. HideSelection=false keeps the selected node
            // highlighted when the tree loses focus.
            mainTreeView.BeforeSelect -= new Gizmox.WebGUI.Forms.TreeViewCancelEventHandler( this.mainTreeView_BeforeSelect );
            mainTreeView.LostFocus -= new EventHandler( this.mainTreeView_LostFocus );
            mainTreeView.HideSelection = false;


            this.Controls.Add( splitContainer1 );
            this.Controls.Add( mainToolBar );
            this.Controls.Add( mainMenu );

            //Get original toolbar translations
            if( mainToolBar.Tag == null )
            {
                // On the first call each button's designer text (its key) is saved in its Tag, and
                // the toolbar's Tag records that this was done. Later calls copy the keys back, so
                // every call starts from the keys.
                foreach( ToolBarButton tb in mainToolBar.Buttons )
                    tb.Tag = tb.Text;

                mainToolBar.Tag = 1;
            }
            else
            {
                foreach( ToolBarButton tb in mainToolBar.Buttons )
                    tb.Text = tb.Tag.ToString();
            }
            TranslateMenu( mainMenu.MenuItems );
            // The timer is created with a 4000 ms interval and Tick hooked, and MainTimer exposes
            // it.
            _timer = new Gizmox.WebGUI.Forms.Timer();
            _timer.Interval = 4000;
            _timer.Tick += new EventHandler( _timer_Tick );
            // OnLoad runs from here, after the tree exists, so it can select the extension status
            // node.
            OnLoad( EventArgs.Empty );

            mainTreeView.Focus();
            ResumeLayout();
        }

        private void Application_ThreadException( object sender, System.Threading.ThreadExceptionEventArgs e )
        {
            // Shows the message and stack trace of any exception raised through the Windows Forms
            // thread-exception event.
            Gizmox.WebGUI.Forms.MessageBox.Show( string.Format( "Error: {0} \r\n Stack Trace: {1}", e.Exception.Message, e.Exception.StackTrace ) );
        }

        protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
        {
            Gizmox.WebGUI.Forms.Application.CAllEvent();
            base.OnClosing( e );
        }

        #endregion
    }
}
