/*
 * Shows recent entries from the local Application event log whose source is in a fixed set of
 * names, plus System log entries with one event ID. The entries appear in a list, and the selected
 * row's message fills a text box below it. MakeRequest fills the list through ctrl.Invoke, newest
 * first, and attaches EntryWritten handlers to both logs. Those handlers only queue matching
 * entries in _eventsLst under _lockObj; the main form's timer event, hooked in OnLoad, drains that
 * queue into the top of the list. AddEntry builds every row and trims the list back to
 * maxItemsinLst when inserting at the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using Microsoft.Win32;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;

using WebGuiInterface.Base_Controls;
using WebGuiInterface.System_Updates;

namespace WebGuiInterface
{
    public class ServerEventsLog : Updates
    {
        private System.ComponentModel.IContainer components;
        private ListView eventsListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader timeColumn;
        private ColumnHeader typeColumn;
        private ColumnHeader eventIdColumn;
        private SplitContainer splitContainer1;
        private TextBox messageTextBox;
        private ColumnHeader descriptionColumn;
        /// <summary>
        /// Guards _eventsLst between the EntryWritten handler, which EventLog raises on a worker
        /// thread, and the timer drain; MakeRequest also holds it while loading.
        /// </summary>
        private object _lockObj;
        private List<EventLogEntry> _eventsLst;
        /// <summary>
        /// Upper bound on rows in the list: the initial Application scan stops after this many
        /// matches, and top insertions remove the last row once the count exceeds it.
        /// </summary>
        private static int maxItemsinLst= 400;
        /// <summary>
        /// Source names accepted by IsSOLLAVEXEventType; the constructor appends the tenant name to
        /// this one and the next five when a tenant is set.
        /// </summary>
        private String sollavexAppName = "BRIVOLIAPhoneSystem";
        private String sollavexQueue = "BRIVOLIAQueueManager";
        private String sollavexMediaServ = "BRIVOLIA PhoneSystem Media Server";
        private String sollavexManagCons = "BRIVOLIA Phone System Management Console";
        private String sollavexIVR = "dalvaTra";
        private String sollavexFaxSrv = "3CXFAXSrv";
        /// <summary>
        /// Never tenant-suffixed, so it matches the same source name for every tenant.
        /// </summary>
        private String abbyss = "AbyssWebServer";
        /// <summary>
        /// Source name matched for System log entries, and also passed as the source argument when
        /// MakeRequest opens the System log.
        /// </summary>
        private String srvEventHddFull = "Srv";
        /// <summary>
        /// Accepted only together with source srvEventHddFull, and the only ID GetHardWareFullEvent
        /// lists.
        /// </summary>
        private int _hddFullEventID = 2013;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eventsListView = new Gizmox.WebGUI.Forms.ListView();
            this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.timeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.typeColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.eventIdColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.descriptionColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.splitContainer1 = new Gizmox.WebGUI.Forms.SplitContainer();
            this.messageTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.SuspendLayout();
            // 
            // eventsListView
            // 
            this.eventsListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.eventsListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.timeColumn,
            this.typeColumn,
            this.eventIdColumn,
            this.descriptionColumn});
            this.eventsListView.DataMember = null;
            this.eventsListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.eventsListView.ItemsPerPage = 20;
            this.eventsListView.Location = new System.Drawing.Point(0, 0);
            this.eventsListView.MultiSelect = false;
            this.eventsListView.Name = "eventsListView";
            this.eventsListView.Size = new System.Drawing.Size(1221, 500);
            this.eventsListView.TabIndex = 0;
            this.eventsListView.SelectedIndexChanged += new System.EventHandler(this.eventsListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Image = null;
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 2;
            // 
            // timeColumn
            // 
            this.timeColumn.Image = null;
            this.timeColumn.Text = "srvevent.log.evtime";
            this.timeColumn.Width = 150;
            // 
            // typeColumn
            // 
            this.typeColumn.Image = null;
            this.typeColumn.Text = "srvevent.log.evtype";
            this.typeColumn.Width = 100;
            // 
            // eventIdColumn
            // 
            this.eventIdColumn.Image = null;
            this.eventIdColumn.Text = "srvevent.log.eventid";
            this.eventIdColumn.Width = 80;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Image = null;
            this.descriptionColumn.Text = "srvevent.log.eventdescr";
            this.descriptionColumn.Width = 1000;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.splitContainer1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.splitContainer1.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = Gizmox.WebGUI.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Gizmox.WebGUI.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.eventsListView);
            this.splitContainer1.Panel2.Controls.Add(this.messageTextBox);
            this.splitContainer1.Size = new System.Drawing.Size(1221, 600);
            this.splitContainer1.SplitterDistance = 500;
            this.splitContainer1.TabIndex = 1;
            // 
            // messageTextBox
            // 
            this.messageTextBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.messageTextBox.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.messageTextBox.Location = new System.Drawing.Point(0, 0);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(1221, 96);
            this.messageTextBox.TabIndex = 0;
            // 
            // ServerEventsLog
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = Gizmox.WebGUI.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.splitContainer1);
            this.Size = new System.Drawing.Size(1221, 600);
            this.Text = "ServerEventsLog";
            this.ResumeLayout(false);

        }
        #endregion
        
        public ServerEventsLog()
        {
            InitializeComponent();
            _lockObj = new object();
            _eventsLst = new List<EventLogEntry>();
            // With tenant "T1", each name "X" below becomes "X T1", so entries of other tenants
            // stop matching; abbyss and srvEventHddFull stay unchanged.
            string tenantName = GenericUtilsNet.GlobalProperties.TenantName;
            if (!String.IsNullOrEmpty(tenantName))
            {
                sollavexAppName = String.Format("{0} {1}", "BRIVOLIAPhoneSystem", tenantName);
                sollavexQueue = String.Format("{0} {1}", "BRIVOLIAQueueManager", tenantName);
                sollavexMediaServ = String.Format("{0} {1}", "BRIVOLIA PhoneSystem Media Server", tenantName);
                sollavexManagCons = String.Format("{0} {1}", "BRIVOLIA Phone System Management Console", tenantName);
                sollavexIVR = String.Format("{0} {1}", "dalvaTra", tenantName);
                sollavexFaxSrv = String.Format("{0} {1}", "3CXFAXSrv", tenantName);
            }
        }
      
        protected override void OnLoad(EventArgs e)
        {
            // The control must be nested exactly five parents below a MainForm; otherwise the cast
            // gives null and the subscription on the next line throws.
            MainForm mainFrm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
            // Without this subscription, live entries would still be queued in _eventsLst but
            // never shown.
            mainFrm.TimerEvent += new TimerDelegate(mainFrm_TimerEvent);
            base.OnLoad(e);
        }

        /// <summary>
        /// Scans only the newest 500 System log entries, newest first, and merges the tracked-ID
        /// ones into the list already filled by MakeRequest, keeping it ordered newest first. A
        /// match goes before the first row, from posInListView on, whose time is not newer than its
        /// own. posInListView only moves forward, which works because both sequences run in
        /// descending time. Matches older than every row are appended, and appending stops once the
        /// list holds maxItemsinLst rows.
        /// </summary>
        private void GetHardWareFullEvent(EventLog sysEventLogObject, BaseControl ctrl)
        {
            DateTime lastDateEvent = DateTime.MinValue;
            // When the list is already full, entries older than its last row are skipped because
            // they would fall off the end; otherwise lastDateEvent stays MinValue and every match
            // passes.
            if (eventsListView.Items.Count == maxItemsinLst)
            {
                lastDateEvent = (eventsListView.Items[eventsListView.Items.Count - 1].Tag as EventLogEntry).TimeGenerated;
            }
            int intEnd = sysEventLogObject.Entries.Count;
            int posInListView = 0;         

            // Example: with 1200 entries the loop visits indexes 1199 down to 700; with 300 it
            // visits 299 down to 0.
            int firstIteration = intEnd - 500;
            if (firstIteration < 0)
                firstIteration = 0;

            for (int i = intEnd - 1; i >= firstIteration; i--)
            {
                try
                {
                    // The Count check covers a log that shrinks during the scan; any error reading
                    // an entry lands in the empty catch and the scan goes on.
                    if (sysEventLogObject.Entries.Count > i && sysEventLogObject.Entries[i].EventID == _hddFullEventID && sysEventLogObject.Entries[i].TimeGenerated >= lastDateEvent)
                    {
                        bool added = false;
                        for (int k = posInListView; k < eventsListView.Items.Count; k++)
                        {
                            if (sysEventLogObject.Entries[i].TimeGenerated >= (eventsListView.Items[k].Tag as EventLogEntry).TimeGenerated)
                            {
                                // removeLast is true here, so AddEntry drops the bottom row if
                                // this insertion pushes the count past maxItemsinLst.
                                ctrl.Invoke(new AddEntryDlg(AddEntry), new object[] { sysEventLogObject.Entries[i], true, k });
                                // The inserted row now sits at k and the row it displaced at k+1;
                                // the next match is no newer, so the search resumes at k+1.
                                posInListView = k + 1;
                                added = true;
                                break;
                            }
                        }
                        if (!added)
                        {
                            // Appending never trims, so the count check below is what ends the
                            // scan.
                            ctrl.Invoke(new AddEntryDlg(AddEntry), new object[] { sysEventLogObject.Entries[i], false, -1 });

                            if (eventsListView.Items.Count >= maxItemsinLst)
                                break;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs on each main form timer tick. Each queued entry goes to index 0, so the last one
        /// queued ends up on top, and every insertion trims the list to maxItemsinLst. The unlocked
        /// Count test only skips empty ticks; the drain and Clear happen under the lock that
        /// EntryWritten also takes.
        /// </summary>
        private void mainFrm_TimerEvent()
        {
            if (_eventsLst.Count > 0)
            {
                lock (_lockObj)
                {
                    try
                    {
                        foreach (EventLogEntry entry in _eventsLst)
                        {
                            AddEntry(entry, true, -1);
                        }
                        _eventsLst.Clear();
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + err.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every write to either watched log; only entries passing IsSOLLAVEXEventType are
        /// queued, and the list itself is changed later by the timer.
        /// </summary>
        private void eventLogObject_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            if (!IsSOLLAVEXEventType(e.Entry.Source, e.Entry.EventID))
                return;

            lock(_lockObj)
            {
                _eventsLst.Add(e.Entry);
            }
        }

        /// <summary>
        /// value is passed as AddEntry's removeLast: true inserts at pos (index 0 when pos is -1)
        /// and trims to the cap, while false appends without trimming.
        /// </summary>
        public delegate void AddEntryDlg(EventLogEntry entry, bool value, int pos);

        /// <summary>
        /// Builds a row with an empty first cell for the 2-pixel leading column, then time, type,
        /// ID and message. The EventLogEntry is kept in Tag, which the time merge in
        /// GetHardWareFullEvent and the selection handler both read.
        /// </summary>
        private void AddEntry(EventLogEntry eventEntry, bool removeLast, int pos)
        {
            ListViewItem item = new ListViewItem("");
            item.SubItems.Add(eventEntry.TimeGenerated.ToString());
            item.SubItems.Add(eventEntry.EntryType.ToString());
            item.SubItems.Add(eventEntry.EventID.ToString());
            item.SubItems.Add(eventEntry.Message.ToString());
            item.Tag = eventEntry;
            if (removeLast)
            {
                if (pos != -1)
                    eventsListView.Items.Insert(pos, item);
                else
                    eventsListView.Items.Insert(0, item);
            }
            else
                eventsListView.Items.Add(item);
            // Example: with 400 rows, a top insertion makes 401, and the bottom row is removed to
            // return to 400.
            if (removeLast && eventsListView.Items.Count > maxItemsinLst)
            {
                eventsListView.Items.RemoveAt(eventsListView.Items.Count - 1);
            }
        }

        private void eventsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventsListView.SelectedItems.Count == 0)
                return;
            
            this.messageTextBox.Text = string.Empty;
            this.messageTextBox.Text = (eventsListView.SelectedItem.Tag as EventLogEntry).Message.ToString();
        }

        /// <summary>
        /// eventLog holds an entry's source name, not a log name. Any entry whose source exactly
        /// equals one of the seven source fields is accepted, whatever its ID; source
        /// srvEventHddFull is accepted only with ID _hddFullEventID.
        /// </summary>
        private bool IsSOLLAVEXEventType(String eventLog, int evID)
        {
            bool retVal = false;
            if (eventLog.Equals(sollavexAppName))
                retVal = true;
            else if (eventLog.Equals(sollavexQueue))
                retVal = true;
            else if (eventLog.Equals(sollavexMediaServ))
                retVal = true;
            else if (eventLog.Equals(sollavexManagCons))
                retVal = true;
            else if (eventLog.Equals(sollavexIVR))
                retVal = true;
            else if (eventLog.Equals(sollavexFaxSrv))
                retVal = true;
            else if (eventLog.Equals(abbyss))
                retVal = true;
            
            if (evID == _hddFullEventID && eventLog.Equals(srvEventHddFull))
                    retVal = true;
            return retVal;
        }

        /// <summary>
        /// Opens the local Application and System logs with event raising on, so new entries reach
        /// the queue from then on. It then appends up to maxItemsinLst matching Application
        /// entries, newest first, and finally merges System entries by time; list changes go
        /// through ctrl.Invoke.
        /// </summary>
        public override void MakeRequest(BaseControl ctrl)
        {
            try
            {
                lock (_lockObj)
                {
                    // "." names the local machine.
                    EventLog eventLogObject = new EventLog("Application", ".");
                    eventLogObject.EnableRaisingEvents = true;
                    eventLogObject.EntryWritten += new EntryWrittenEventHandler(eventLogObject_EntryWritten);

                    EventLog sysEventLogObject = new EventLog("System", ".", srvEventHddFull);
                    sysEventLogObject.EnableRaisingEvents = true;
                    sysEventLogObject.EntryWritten += new EntryWrittenEventHandler(eventLogObject_EntryWritten);

                    int intEnd = eventLogObject.Entries.Count;

                    int j = 0;
                    // Walks the whole Application log from newest down, unlike the 500-entry
                    // window used for System; j counts matches only.
                    for (int i = intEnd - 1; i >= 0; i--)
                    {
                        if (eventLogObject.Entries.Count > i)
                        {
                            try
                            {
                                if (IsSOLLAVEXEventType(eventLogObject.Entries[i].Source, eventLogObject.Entries[i].EventID))
                                {
                                    ctrl.Invoke(new AddEntryDlg(AddEntry), new object[] { eventLogObject.Entries[i], false, -1 });

                                    j++;
                                    if (j == maxItemsinLst)
                                        break;
                                }
                            }
                            catch { }
                        }
                    }
                    GetHardWareFullEvent(sysEventLogObject, ctrl);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
