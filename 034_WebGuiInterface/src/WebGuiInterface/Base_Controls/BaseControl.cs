/*
 * Base for the interface's user controls. It translates child controls on load, runs long
 * operations on a background thread behind a progress dialog, and repoints rules that forward to
 * DNs being deleted. AsyncOp packs the arguments into an ArrayList with the worker delegate last.
 * AsyncThHandler runs that worker and posts StopProgress to the main form, which closes the
 * dialog, reports errors and calls the EndAsyncUpdate hooks that subclasses override. The dialog
 * and the worker thread sit in two fields shared by these steps. DeleteDnsFromList uses this path
 * and runs UpdateDependentDn before any DN is deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using System.Threading;
using Gizmox.WebGUI.Common;
using Control = System.Windows.Forms.Control;
using ListView = Gizmox.WebGUI.Forms.ListView;
using ListViewItem = Gizmox.WebGUI.Forms.ListViewItem;
using DataGridView = Gizmox.WebGUI.Forms.DataGridView;
using MessageBox = Gizmox.WebGUI.Forms.MessageBox;
using MessageBoxButtons = Gizmox.WebGUI.Forms.MessageBoxButtons;
using MessageBoxIcon = Gizmox.WebGUI.Forms.MessageBoxIcon;
using Queue = SOLLAVEX.Configuration.Queue;
using ColumnHeader = Gizmox.WebGUI.Forms.ColumnHeader;
using DataGridViewColumn = Gizmox.WebGUI.Forms.DataGridViewColumn;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;



namespace WebGuiInterface.Base_Controls
{
    /// <summary>
    /// Subclasses get the async-operation path below and override its hooks (EndAsyncUpdate,
    /// EndDlgAsync, RefreshUserControl, HasChanges), whose defaults do nothing or return false.
    /// </summary>
    public class BaseControl : Gizmox.WebGUI.Forms.UserControl
    {
        /// <summary>
        /// Matches StartProgres so it can be queued with BeginInvoke when AsyncOp runs in
        /// async-progress mode.
        /// </summary>
        public delegate void StartPrgrsDelg(string title, bool displCloseBtn, bool asyncProgress);
        /// <summary>
        /// Matches StopProgress, which the worker thread posts to the main form when it ends.
        /// </summary>
        public delegate void StopPrgrsDelg(Exception ex, object retObj);

        /// <summary>
        /// Progress dialog of the current operation; StartProgres creates it, and StopProgress
        /// closes it and may store the worker's exception in its Tag for the synchronous caller.
        /// </summary>
        private ProgressBarForm _pb;
        /// <summary>
        /// Worker thread of the most recent AsyncOp call, aborted by the dialog's close handler;
        /// each AsyncOp call replaces it, so only one operation is tracked at a time.
        /// </summary>
        private Thread _currentTh;

        public BaseControl()
            : base()
        {
        }

        #region Overriden Props / Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the base load so the children exist; each direct child is passed to
            // BaseForm.TranslateControl with this control as owner.
            foreach (Control c in this.Controls)
            {
                BaseForm.TranslateControl(c, this);
            }
        }

        #endregion

        #region Common funcs

        /// <summary>
        /// Deletes the DNs behind the selected rows on a worker behind the progress dialog, then
        /// removes from the list only the DNs the worker reports as deleted and moves the selection
        /// near the removed rows. Rows are found through dnToItem, whose entries are removed
        /// together with them.
        /// </summary>
        protected void DeleteDnsFromList<TItem>(ListView srcListView, Dictionary<DN, TItem> dnToItem) where TItem : System.Windows.Forms.ListViewItem
        {
            try
            {
                // With nothing selected there is no dialog, no worker and no change.
                if (srcListView.SelectedItems.Count == 0)
                    return;
                List<DN> selectDns = new List<DN>();
                List<DN> deletedDns = new List<DN>();
                foreach (ListViewItem item in srcListView.SelectedItems)
                {
                    selectDns.Add(item.Tag as DN);
                }
                // Worker arguments by position: [0] the DNs to delete, [1] the list the worker
                // appends each deleted DN to; AsyncOp then adds the worker delegate as [2].
                ArrayList parm = new ArrayList();
                parm.Add(selectDns);
                parm.Add(deletedDns);
                // Synchronous mode: AsyncOp returns after the dialog's ShowDialog call, and a
                // worker exception stored by StopProgress is rethrown by StartProgres into the
                // catch below, skipping the list update.
                AsyncOp(parm, new ParameterizedThreadStart(DeleteDNObjs), Language.GetTranslation("deleting"), false, false);

                int idx = -1;
                System.Windows.Forms.ListViewItem li;
                // Redraw is suspended only when more than five rows go: six deleted DNs use
                // BeginUpdate/EndUpdate, five do not.
                bool callBeginUpdate = (deletedDns.Count > 5);
                if (callBeginUpdate)
                {
                    srcListView.BeginUpdate();
                }

                // DNs missing from dnToItem are skipped; idx ends as the index the last removed
                // row had just before its removal.
                foreach (DN dn in deletedDns)
                {
                    if (dnToItem.ContainsKey(dn))
                    {
                        li = dnToItem[dn];
                        idx = li.Index;
                        srcListView.Items.Remove(li);
                        // Tag is cleared so the removed row no longer holds the deleted DN.
                        li.Tag = null;
                        dnToItem.Remove(dn);
                    }
                }
                if (callBeginUpdate)
                {
                    srcListView.EndUpdate();
                }

                // Selection goes to the row that slid into idx, else the one before it, else the
                // first. Example: five rows and the last (idx 4) removed leaves Count 4, which is
                // not above 4 but is above 3, so row 3 is selected; with no rows left nothing is
                // selected.
                if (idx != (-1))
                {
                    if (srcListView.Items.Count > idx)
                        srcListView.SelectedIndex = idx;
                    else if (srcListView.Items.Count > (idx - 1))
                        srcListView.SelectedIndex = idx - 1;
                    else if (srcListView.Items.Count > 0)
                        srcListView.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Also reached by worker errors rethrown from StartProgres.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Worker body, run on the background thread by AsyncThHandler with the list built in
        /// DeleteDnsFromList.
        /// </summary>
        private void DeleteDNObjs(Object args)
        {
            List<DN> selectDns = (args as ArrayList)[0] as List<DN>;
            List<DN> deletedDns = (args as ArrayList)[1] as List<DN>;
            // References are repointed while the DNs still exist, before any Delete call; a Delete
            // that throws ends the loop, leaving deletedDns with only the DNs deleted before it.
            UpdateDependentDn(selectDns.ToArray());

            foreach (DN dn in selectDns)
            {
                dn.Delete();
                // Added only after Delete returns, so the list view removes just the DNs that were
                // actually deleted.
                deletedDns.Add(dn);
            }
        }

        /// <summary>
        /// Points every reference to the given DNs in the current tenant at the operator extension
        /// as an Extension destination, and saves each changed object. It covers extension
        /// forwarding rules, IVR menu and timeout forwards, ring group and queue no-answer forwards
        /// and external line routing rules. Each group has its own try, so an error shown for one
        /// still lets the later groups run.
        /// </summary>
        protected void UpdateDependentDn(DN[] delDnArr)
        {
            // Keyed by IEqDNComparer, so matching follows that comparer; a DN passed twice is kept
            // once.
            Dictionary<DN, DN> delDnSet = new Dictionary<DN, DN>(new IEqDNComparer());
            foreach (DN d in delDnArr)
            {
                delDnSet[d] = d;
            }

            Tenant utilTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
            Extension[] extensions = utilTenant.GetExtensions();
            Extension opExt = null;

            // The operator extension is found by number; without it there is no target, so the
            // method returns before changing anything.
            string oppDNNumber = Utilities.GetOperatorExtension();
            foreach (Extension ext in extensions)
            {
                if (ext.Number.Equals(oppDNNumber))
                {
                    opExt = ext;
                    break;
                }
            }
            if (opExt == null)
                return;

            Extension ext1;
            ExtensionRule[] rules;
            bool updateExtRule;
            try
            {
                foreach (Extension ext in extensions)
                {
                    // Objects that are themselves being deleted are skipped, here and in every
                    // later group.
                    ext1 = ext;
                    if (!delDnSet.ContainsKey(ext1))
                    {
                        updateExtRule = false;
                        rules = ext1.ForwardingRules;
                        foreach (ExtensionRule extR in rules)
                        {
                            // Only these internal destination types are checked for a deleted
                            // Forward.Internal; rules of other types are left as they are.
                            if ((extR.Forward.To == DestinationType.Extension) ||
                                (extR.Forward.To == DestinationType.Voicemail) ||
                                (extR.Forward.To == DestinationType.Queue) ||
                                (extR.Forward.To == DestinationType.Conference) ||
                                (extR.Forward.To == DestinationType.RingGroup) || 
                                (extR.Forward.To == DestinationType.Disa))
                            {
                                if ((extR.Forward.Internal != null) && (delDnSet.ContainsKey(extR.Forward.Internal)))
                                {
                                    updateExtRule = true;
                                    extR.Forward.Internal = opExt;
                                    extR.Forward.To = DestinationType.Extension;
                                }
                            }
                        }
                        if (updateExtRule)
                        {
                            // The changed rules array is assigned back before Save.
                            ext1.ForwardingRules = rules;
                            ext1.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                //Update the IVRs
                IVR[] ivrs = utilTenant.GetIVRs();
                foreach (IVR ivr in ivrs)
                {
                    if (!delDnSet.ContainsKey(ivr))
                    {
                        updateExtRule = false;
                        IVRForward[] ivrFwRules = ivr.Forwards;
                        // Built on the first matching forward; it stays null when no menu entry
                        // changes, and Forwards is then left alone even if the timeout changes.
                        IVRForward[] ivrFwArr = null;

                        for (int i = 0; i < ivrFwRules.Length; i++)
                        {
                            IVRForward fw = ivrFwRules[i];
                            // Once a replacement exists, each later entry is copied into the new
                            // array first; a later match then overwrites its copy.
                            if (updateExtRule)
                            {
                                ivrFwArr[i] = CopyIvrFWRule(fw, ivr);
                            }

                            if ((((IVRForwardType)fw.ForwardType == IVRForwardType.Extension) ||
                                 ((IVRForwardType)fw.ForwardType == IVRForwardType.RingGroup) ||
                                 ((IVRForwardType)fw.ForwardType == IVRForwardType.Voicemail) ||
                                 ((IVRForwardType)fw.ForwardType == IVRForwardType.Queue) ||
                                 ((IVRForwardType)fw.ForwardType == IVRForwardType.Conference)) &&
                                fw.ForwardDN != null && delDnSet.ContainsKey(fw.ForwardDN))
                            {
                                if (ivrFwArr == null)
                                {
                                    ivrFwArr = new IVRForward[ivrFwRules.Length];
                                }

                                IVRForward newForman = ivr.CreateIVRForward();
                                newForman.ForwardDN = opExt;
                                newForman.ForwardType = IVRForwardType.Extension;
                                newForman.Number = fw.Number;
                                ivrFwArr[i] = newForman;
                                updateExtRule = true;
                            }
                        }
                        // Fills the entries before the first match, stopping at the first filled
                        // slot. Example: four forwards with only index 2 matching: the loop gives
                        // [null, null, new, copy of 3], and this loop copies 0 and 1 and stops at
                        // 2.
                        if (updateExtRule)
                        {
                            for (int i = 0; i < ivrFwRules.Length; i++)
                            {
                                if (ivrFwArr[i] != null)
                                    break;
                                ivrFwArr[i] = CopyIvrFWRule(ivrFwRules[i], ivr);
                            }
                        }

                        // The timeout forward is checked on its own and alone is enough to mark
                        // the IVR for saving.
                        if (((ivr.TimeoutForwardType == IVRForwardType.Extension) ||
                             (ivr.TimeoutForwardType == IVRForwardType.RingGroup) ||
                             (ivr.TimeoutForwardType == IVRForwardType.Voicemail) ||
                             (ivr.TimeoutForwardType == IVRForwardType.Queue) ||
                             (ivr.TimeoutForwardType == IVRForwardType.Conference)) &&
                            ivr.TimeoutForwardDN != null && delDnSet.ContainsKey(ivr.TimeoutForwardDN))
                        {
                            ivr.TimeoutForwardDN = opExt;
                            ivr.TimeoutForwardType = IVRForwardType.Extension;
                            updateExtRule = true;
                        }

                        if (updateExtRule)
                        {
                            if (ivrFwArr != null)
                                ivr.Forwards = ivrFwArr;
                            ivr.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //update ringroup forwards
            updateExtRule = false;
            try
            {
                // Ring groups, like queues below, have one no-answer forward each, saved as soon
                // as it is repointed.
                RingGroup[] rgs = utilTenant.GetRingGroups();
                foreach (RingGroup ringGroup in rgs)
                {
                    if (!delDnSet.ContainsKey(ringGroup))
                    {
                        if ((ringGroup.ForwardNoAnswer.To == DestinationType.Extension) ||
                            (ringGroup.ForwardNoAnswer.To == DestinationType.Voicemail) ||
                            (ringGroup.ForwardNoAnswer.To == DestinationType.Queue) ||
                            (ringGroup.ForwardNoAnswer.To == DestinationType.Conference) ||
                            (ringGroup.ForwardNoAnswer.To == DestinationType.RingGroup) ||
                            (ringGroup.ForwardNoAnswer.To == DestinationType.Disa))
                        {
                            if ((ringGroup.ForwardNoAnswer.Internal != null) && (delDnSet.ContainsKey(ringGroup.ForwardNoAnswer.Internal)))
                            {
                                ringGroup.ForwardNoAnswer.Internal = opExt;
                                ringGroup.ForwardNoAnswer.To = DestinationType.Extension;
                                ringGroup.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                //update queue forwards
                Queue[] queues = utilTenant.GetQueues();
                foreach (Queue queue in queues)
                {
                    if (!delDnSet.ContainsKey(queue))
                    {
                        if ((queue.ForwardNoAnswer.To == DestinationType.Extension) ||
                            (queue.ForwardNoAnswer.To == DestinationType.Voicemail) ||
                            (queue.ForwardNoAnswer.To == DestinationType.Queue) ||
                            (queue.ForwardNoAnswer.To == DestinationType.Conference) ||
                            (queue.ForwardNoAnswer.To == DestinationType.RingGroup) ||
                            (queue.ForwardNoAnswer.To == DestinationType.Disa))
                        {
                            if ((queue.ForwardNoAnswer.Internal != null) && (delDnSet.ContainsKey(queue.ForwardNoAnswer.Internal)))
                            {
                                queue.ForwardNoAnswer.Internal = opExt;
                                queue.ForwardNoAnswer.To = DestinationType.Extension;
                                queue.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            try
            {
                //Update the Ext Lines
                ExternalLine[] exls = utilTenant.GetExternalLines();
                updateExtRule = false;
                foreach (ExternalLine extLine in exls)
                {
                    if (!delDnSet.ContainsKey(extLine))
                    {
                        updateExtRule = false;
                        ExternalLineRule[] rls = extLine.RoutingRules;
                        foreach (ExternalLineRule extR in rls)
                        {
                            if ((extR.Forward.To == DestinationType.Extension) ||
                                (extR.Forward.To == DestinationType.Fax) ||
                                (extR.Forward.To == DestinationType.Disa) ||
                                (extR.Forward.To == DestinationType.Voicemail) ||
                                (extR.Forward.To == DestinationType.Queue) ||
                                (extR.Forward.To == DestinationType.Conference) ||
                                (extR.Forward.To == DestinationType.RingGroup))
                            {
                                // In this group a rule whose internal target is null is also
                                // pointed at the operator extension.
                                if ((extR.Forward.Internal == null) || (delDnSet.ContainsKey(extR.Forward.Internal)))
                                {
                                    updateExtRule = true;
                                    extR.Forward.To = DestinationType.Extension;
                                    extR.Forward.Internal = opExt;
                                }
                            }
                        }
                        if (updateExtRule)
                        {
                            extLine.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a new forward from the IVR's own factory with the same DN, type and number, for
        /// entries kept unchanged in the rebuilt Forwards array.
        /// </summary>
        private IVRForward CopyIvrFWRule(IVRForward ivrFW, IVR ivr)
        {
            IVRForward nw = ivr.CreateIVRForward();
            nw.ForwardDN = ivrFW.ForwardDN;
            nw.ForwardType = ivrFW.ForwardType;
            nw.Number = ivrFW.Number;
            return nw;
        }

        /// <summary>
        /// Runs thFct on a background thread behind a progress dialog and returns that thread. The
        /// worker receives the argument list with thFct as its last element; it can hand back a
        /// value by appending one more item, which reaches EndAsyncUpdate(abort, retObj).
        /// </summary>
        protected Thread AsyncOp(Object args, ParameterizedThreadStart thFct, string action, bool asyncProgress = false, bool displCloseBtn = false)
        {
            _currentTh = new Thread(new ParameterizedThreadStart(AsyncThHandler));
            _currentTh.IsBackground = true;
            // Any argument that is not an ArrayList is replaced by an empty list, so its value
            // never reaches the worker.
            if (!(args is ArrayList))
            {
                args = new ArrayList();
            }
            (args as ArrayList).Add(thFct);
            if (asyncProgress)
            {
                // The dialog start is queued before the worker starts, so it runs before the
                // worker's StopProgress.
                this.BeginInvoke(new StartPrgrsDelg(StartProgres), new object[] { action, displCloseBtn, true });
                _currentTh.Start(args);
            }
            else
            {
                // Synchronous mode: the thread starts first, then the dialog is shown from this
                // thread, and this call returns only after StartProgres does, rethrowing any
                // worker exception.
                _currentTh.Start(args);
                StartProgres(action, displCloseBtn, false);
            }
            return _currentTh;
        }

        /// <summary>
        /// Thread entry: takes the worker from the last slot, passes it the whole list, and treats
        /// a list that grew during the call as carrying a return value in its new last slot.
        /// Example: ReprovisionExts passes [flag, worker]; the count stays 2, so retObj is null.
        /// </summary>
        private void AsyncThHandler(Object args)
        {
            Exception ex = null;
            int argsCountAfterInvoke;
            Object retObj = null;

            try
            {
                ArrayList argsList = args as ArrayList;
                argsCountAfterInvoke = argsList.Count;
                ((argsList[argsList.Count - 1]) as ParameterizedThreadStart).Invoke(args);
                if (argsCountAfterInvoke != argsList.Count)
                {
                    retObj = argsList[argsList.Count - 1];
                }
            }
            catch (Exception pex)
            {
                // An abort from closing the dialog is recognised by its exception type, and
                // StopProgress is then skipped.
                if (pex is ThreadAbortException)
                {
                    return;
                }
                ex = pex;
            }
            finally
            {
                // Runs on every exit, including the return after an abort, and posts StopProgress
                // to the main form's thread with the exception (null on success) and the return
                // object.
                Context.MainForm.BeginInvoke(new StopPrgrsDelg(StopProgress), new object[] { ex, retObj });
            }
        }

        /// <summary>
        /// Shows the dialog for one operation. In async mode the Tag holds true, which tells
        /// StopProgress to report errors itself; in sync mode the Tag stays null until StopProgress
        /// stores the worker's exception, which is rethrown here once ShowDialog returns.
        /// </summary>
        private void StartProgres(string action, bool displCloseBtn, bool asyncProgress)
        {
            _pb = new ProgressBarForm(action);
            if (asyncProgress) _pb.Tag = asyncProgress;
            if (displCloseBtn)
            {
                _pb.ControlBox = true;
                // Only a dialog with a close button can abort the worker.
                _pb.FormClosed += new FormClosedEventHandler(_pb_FormClosed);
            }
            _pb.ShowDialog();
            _pb.Dispose();
            if ((!asyncProgress) && (_pb.Tag is Exception))
            {
                throw (_pb.Tag as Exception);
            }
        }

        /// <summary>
        /// Closing the dialog aborts the worker if it is still running.
        /// </summary>
        private void _pb_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((_currentTh != null) && (_currentTh.IsAlive))
            {
                _currentTh.Abort();
            }
        }

        /// <summary>
        /// Runs on the main form's thread after every worker. displayDlg is read before the Tag is
        /// overwritten with the exception, so it still reflects the mode set by StartProgres, and
        /// errors get a message box here only in async mode. Exceptions from the hooks are
        /// swallowed.
        /// </summary>
        private void StopProgress(Exception ex, object retObj)
        {
            try
            {
                bool delayedDecision = false;
                Boolean displayDlg = (_pb != null) && !(_pb.Tag == null);
                if (_pb != null)
                {
                    if (_pb.Visible)
                    {
                        _pb.Tag = ex;
                        _pb.Close();
                    }
                    else
                    {
                        // A hidden dialog means the user closed it; the hooks are told so
                        // through the abort flag.
                        delayedDecision = true;
                    }
                }
                if ((displayDlg) && (ex != null))
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Subclasses refresh their views here; abort is true when the dialog was no longer
                // visible. The second overload is called only with a non-null return object.
                EndAsyncUpdate(delayedDecision);
                if (retObj != null)
                {
                    EndAsyncUpdate(delayedDecision, retObj);
                }
            }
            catch
            {
            }
        }

        public delegate void AsyncQuestMessDel(String mess, EventHandler evHandler);

        /// <summary>
        /// Queues a message onto this control's thread, so a worker can call it. With no handler it
        /// shows an error box with OK and then calls EndDlgAsync; otherwise it asks a Yes/No
        /// question whose answer goes to handler.
        /// </summary>
        protected void DisplDlgAsync(String mess, EventHandler handler)
        {
            this.BeginInvoke(new AsyncQuestMessDel(AsyncQuestDlgHandler), new object[] { mess, handler });
        }

        private void AsyncQuestDlgHandler(String mess, EventHandler handler)
        {
            if (handler == null)
            {
                MessageBox.Show(mess, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndDlgAsync();
                return;
            }
            MessageBox.Show(mess, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, handler);
        }

        /// <summary>
        /// Called after the OK-only error box from DisplDlgAsync; empty by default.
        /// </summary>
        protected virtual void EndDlgAsync()
        {

        }

        protected virtual void EndAsyncUpdate(bool abort)
        {

        }

        protected virtual void EndAsyncUpdate(bool abort, object retObj)
        {

        }

        /// <summary>
        /// Empty default; subclasses decide what obj, update and EntryName mean.
        /// </summary>
        public virtual void RefreshUserControl(Object obj, bool update, string EntryName)
        {

        }

        /// <summary>
        /// Default reports no unsaved changes and ignores nextReqControl.
        /// </summary>
        public virtual bool HasChanges(Control nextReqControl)
        {
            return false;
        }
        #endregion

        #region Dispose helpers for ListView

        /// <summary>
        /// Clears references held by direct ListView children before the base dispose; grids are
        /// cleared only when a subclass calls DisposeGrid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (Control c in this.Controls)
            {
                if (c is ListView)
                {
                    DiposeListView(c as ListView);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Item tags and the list's tag are cleared and columns disposed; the items themselves stay
        /// in the list.
        /// </summary>
        private void DiposeListView(ListView listView)
        {
            // Views fill their lists with WinForms or adapter items and columns alike.
            foreach (System.Windows.Forms.ListViewItem lvi in listView.Items)
            {
                lvi.Tag = null;
            }

            foreach (System.Windows.Forms.ColumnHeader ch in listView.Columns)
            {
                ch.Dispose();
            }

            listView.Tag = null;
        }

        /// <summary>
        /// For subclasses: clears the tag of each cell, row and column and disposes it, then clears
        /// the grid's tag.
        /// </summary>
        protected void DisposeGrid(DataGridView grid)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Tag = null;
                    cell.Dispose();
                }

                row.Tag = null;
                row.Dispose();
            }

            foreach (System.Windows.Forms.DataGridViewColumn col in grid.Columns)
            {
                col.Dispose();
            }

            grid.Tag = null;
        }

        #endregion

        /// <summary>
        /// Runs Utilities.ReprovisionExts on a worker behind the synchronous progress dialog; the
        /// list starts as [flag] and AsyncOp appends the worker as [1].
        /// </summary>
        protected void ReprovisionExts(bool provSollavexPhone)
        {
            ArrayList parms = new ArrayList();
            parms.Add(provSollavexPhone);

            AsyncOp(parms, new ParameterizedThreadStart(ReprovisionExts), Language.GetTranslation("provisioning.string"), false, false);
        }

        /// <summary>
        /// args[0] is the provSollavexPhone flag that the overload above put in.
        /// </summary>
        private void ReprovisionExts(Object args)
        {
            Utilities.ReprovisionExts((bool)(args as ArrayList)[0]);
        }

        /// <summary>
        /// Any error while opening is swallowed, so a failed open shows nothing to the user.
        /// </summary>
        internal void OpenLinkNewTab(string link)
        {
            try
            {
               // Opens the link in a new window of the user's browser.
               LinkParameters linkParameters = new LinkParameters();
               linkParameters.Target = "_top";
               Link.Open("javascript:void(window.open('" + link + "'))", linkParameters);
            }
            catch
            {
            }
        }
    }
}
