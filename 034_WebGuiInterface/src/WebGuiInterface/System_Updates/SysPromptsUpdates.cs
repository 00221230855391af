/*
 * Lists the prompt sets offered on an updates server beside the version installed on this system,
 * then downloads and installs the rows the user checks. MakeRequest reads a pipe-separated list
 * from the server, adds one list row per valid line through the caller's Invoke, and keeps each
 * line's fields with its row in the row's Tag. The download button gathers the checked rows and
 * hands them to a background thread, which stops two services, unpacks each set's zip under the
 * application's prompt folder, records the set and its prompts through PhoneSystem, and starts the
 * services again. Work off the UI thread reaches the controls only through Invoke, either to
 * update a row or to show a message box.
 */
using System;
using System.Collections;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Drawing;
using SOLLAVEX.Configuration;
using System.Net;
using System.Threading;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Xml;

namespace WebGuiInterface.System_Updates
{
    public class SysPromptsUpdates : Updates
    {
        /// <summary>
        /// Holds the fields of one list line together with the row built for it; it is stored boxed
        /// in the row's Tag, so casting it back out gives a copy.
        /// </summary>
        struct SysPromptObj
        {
            private string promptId;
            private string promptName;
            private string promptVersion;
            private string promptPath;
            private ListViewItem item;

            public string PromptID
            {
                get { return promptId; }
                set { promptId = value; }
            }
            public string PromptName
            {
                get { return promptName; }
                set { promptName = value; }
            }
            public string PromptVersion
            {
                get { return promptVersion; }
                set { promptVersion = value; }
            }
            public string PromptPath
            {
                get { return promptPath; }
                set { promptPath = value; }
            }
            public ListViewItem Item
            {
                get { return item; }
                set { item = value; }
            }
        }

        /// <summary>
        /// Lets MakeRequest create rows through the control passed to it, so that the list is
        /// changed by the thread that owns it.
        /// </summary>
        public delegate ListViewItem AddItemsDlg(string name, string status);
        private delegate void StopStartDlg(ServiceController srv);
        private delegate void UpdateItemDlg(ListViewItem item);

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.CheckBox checkAllCheckBox;
        private Gizmox.WebGUI.Forms.ColumnHeader nameColumn;
        private Gizmox.WebGUI.Forms.ColumnHeader statusColumn;
        private Gizmox.WebGUI.Forms.ListView promptsListView;
        private Gizmox.WebGUI.Forms.ToolBarButton downloadToolButton;
        private Gizmox.WebGUI.Forms.ToolBar promptsToolBar;

        /// <summary>
        /// Base address of the prompt-set folder on the update server, built once in the
        /// constructor.
        /// </summary>
        private string _promptsPath;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then leaves the rest to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the toolbar with its download button, the list view with name and status columns,
        /// and the select-all check box, and wires the button's Click here; the check box handler
        /// and the extra first column are added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.nameColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.promptsListView = new Gizmox.WebGUI.Forms.ListView();
            this.downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.promptsToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.SuspendLayout();
            // 
            // checkAllCheckBox
            // 
            this.checkAllCheckBox.Checked = false;
            this.checkAllCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.checkAllCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.checkAllCheckBox.Location = new System.Drawing.Point(8, 29);
            this.checkAllCheckBox.Name = "checkAllCheckBox";
            this.checkAllCheckBox.Size = new System.Drawing.Size(14, 14);
            this.checkAllCheckBox.TabIndex = 2;
            this.checkAllCheckBox.ThreeState = false;
            // 
            // nameColumn
            // 
            this.nameColumn.Image = null;
            this.nameColumn.Text = "sysupdates.grid.name";
            this.nameColumn.Width = 250;
            // 
            // statusColumn
            // 
            this.statusColumn.Image = null;
            this.statusColumn.Text = "sysupdates.grid.status";
            this.statusColumn.Width = 110;
            // 
            // promptsListView
            // 
            this.promptsListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.promptsListView.CheckBoxes = true;
            this.promptsListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.nameColumn,
            this.statusColumn});
            this.promptsListView.DataMember = null;
            this.promptsListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.promptsListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.promptsListView.ItemsPerPage = 20;
            this.promptsListView.Location = new System.Drawing.Point(0, 0);
            this.promptsListView.Name = "promptsListView";
            this.promptsListView.Size = new System.Drawing.Size(835, 387);
            this.promptsListView.TabIndex = 0;
            // 
            // downloadToolButton
            // 
            this.downloadToolButton.CustomStyle = "";
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("download.png");
            this.downloadToolButton.Image = ((System.Drawing.Image)(iconResourceHandle1));
            this.downloadToolButton.ImageKey = null;
            this.downloadToolButton.Name = "downloadToolButton";
            this.downloadToolButton.Pushed = true;
            this.downloadToolButton.Size = 24;
            this.downloadToolButton.Text = "versup.dwnselbtn";
            this.downloadToolButton.ToolTipText = "";
            this.downloadToolButton.Click += new System.EventHandler(this.downloadToolButton_Click);
            // 
            // promptsToolBar
            // 
            this.promptsToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.promptsToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.promptsToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.promptsToolBar.BorderWidth = 2;
            this.promptsToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.downloadToolButton});
            this.promptsToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.promptsToolBar.DragHandle = false;
            this.promptsToolBar.DropDownArrows = false;
            this.promptsToolBar.ImageList = null;
            this.promptsToolBar.Location = new System.Drawing.Point(0, 0);
            this.promptsToolBar.MenuHandle = false;
            this.promptsToolBar.Name = "promptsToolBar";
            this.promptsToolBar.RightToLeft = false;
            this.promptsToolBar.ShowToolTips = true;
            this.promptsToolBar.TabIndex = 1;
            // 
            // SysPromptsUpdates
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.checkAllCheckBox);
            this.Controls.Add(this.promptsListView);
            this.Controls.Add(this.promptsToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(835, 387);
            this.Text = "SystemPrompts";
            this.ResumeLayout(false);

        }
        
        public SysPromptsUpdates()
        {
            InitializeComponent();

            // Trailing slashes or backslashes are trimmed first so that exactly one '/' joins the
            // parts, e.g. "base/" or "base\" both give "base/promptsets".
            _promptsPath = Utilities.UpdatesPath.TrimEnd(new char[] { '/', '\\' }) + "/promptsets";

            promptsListView.InitImageList();

            // Inserted at index 0, this narrow blank column holds the row check boxes and pushes
            // name and status to columns 1 and 2, which is why the status sub-item is read at
            // index 2 elsewhere.
            ColumnHeader colHeader = new ColumnHeader();
            colHeader.Text = " ";
            colHeader.Width = 27;
            promptsListView.Columns.Insert(0, colHeader);

            // Subscribed here rather than in InitializeComponent; the download handler removes and
            // re-adds this same handler when it clears the box.
            checkAllCheckBox.CheckedChanged += new EventHandler(HeaderCellEx_CheckBoxValueChanged);
        }

        /// <summary>
        /// Copies the header check box state onto every row, so checking it selects all rows for
        /// download and clearing it deselects them.
        /// </summary>
        private void HeaderCellEx_CheckBoxValueChanged(object sender, EventArgs e)
        {
            bool b = (( CheckBox ) sender).Checked;
            foreach ( ListViewItem item in promptsListView.Items )
            {
                item.Checked = b;
            }
        }

        /// <summary>
        /// Runs with ctrl as the control whose Invoke creates the rows; nothing is read unless the
        /// response reports a positive ContentLength, so a reply with no length adds no rows.
        /// </summary>
        public override void MakeRequest(Base_Controls.BaseControl ctrl)
        {
            string line = string.Empty;
            StreamReader strmResponse;

            HttpWebRequest httpWReq = null;
            HttpWebResponse httpWResp = null;

            try
            {
                // The list file sits at the fixed name promptsets.lst directly under the
                // prompt-set folder.
                httpWReq = ( HttpWebRequest ) WebRequest.Create(_promptsPath + "/promptsets.lst");

                using ( httpWResp = ( HttpWebResponse ) httpWReq.GetResponse() )
                {
                    if ( httpWResp.ContentLength > 0 )
                    {
                        strmResponse = new StreamReader(httpWResp.GetResponseStream());

                        while ( ( line = strmResponse.ReadLine() ) != null )
                        {
                            // Fields are id|name|version|path, e.g. "en|English|1.3|sets/en.zip"
                            // splits into 4 values and gives one row; lines with fewer than 4 or
                            // more than 6 fields are skipped silently, and fields beyond the
                            // fourth are ignored.
                            string[] vals = line.Split(new char[] { '|' });
                            if ( vals.Length >= 4 && vals.Length <= 6)
                            {
                                // The new row gets the name and an empty status; the status text
                                // is filled in by SetVersionStatus straight after.
                                ListViewItem item = ( ListViewItem ) ctrl.Invoke(new AddItemsDlg(AddItems), new object[] { vals[1], string.Empty });
                                SysPromptObj obj = new SysPromptObj();
                                obj.PromptID = vals[0];
                                obj.PromptName = vals[1];
                                obj.PromptVersion = vals[2];
                                obj.PromptPath = vals[3];
                                obj.Item = item;

                                // Compares the server's version with the one recorded for the set
                                // whose folder equals the id; an empty installed version marks the
                                // row as new.
                                SetVersionStatus(item, vals[2], GetPromptVersion(vals[0]).Trim());

                                // The Tag is what the download handler reads back; rows without it
                                // are never downloaded.
                                item.Tag = obj;
                            }

                        }//end read loop
                    }
                }//end using
            }//end try
            catch ( Exception exn )
            {
                // The request is aborted before deciding what to do, so the connection is released
                // on every error path.
                AbortRequest(httpWReq);

                // A ThreadAbortException ends the method quietly; every other error is passed on
                // to the caller.
                if ( exn is ThreadAbortException )
                    return;//the thread was killed, no need to continue

                throw exn;
            }
        }

        /// <summary>
        /// Adds an item to a ListView
        /// </summary>
        /// <param name="name">the name of the item</param>
        /// <param name="status">item status</param>
        /// <returns>the created item</returns>
        public ListViewItem AddItems(string name, string status)
        {
            // The status sub-item added here ends up at index 2, after the item's own first
            // sub-item and the name, matching the index used in SetVersionStatus and ItemUpdated.
            ListViewItem listItem = new ListViewItem();
            listItem.SubItems.Add(name);
            listItem.SubItems.Add(status);

            promptsListView.Items.Add(listItem);
            
            return listItem;
        }

        /// <summary>
        /// Returns the Version of the first installed prompt set whose trimmed Folder equals id
        /// exactly (case-sensitive), or an empty string when none matches.
        /// </summary>
        private string GetPromptVersion(string id)
        {
            PhoneSystem root;
            PromptSet[] prmtSets;

            try
            {
                root = PhoneSystem.Root;
                prmtSets = root.GetPromptSets();

                foreach ( PromptSet set in prmtSets )
                {
                    if ( set.Folder.Trim().Equals(id) )
                        return set.Version;
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }

            return string.Empty;
        }

        /// <summary>
        /// Any error from Abort is swallowed so that it cannot replace the exception that led here.
        /// </summary>
        private void AbortRequest(HttpWebRequest req)
        {
            try
            {
                if ( req != null )
                    req.Abort();
            }
            catch 
            {
                //do nothing
            }
        }

        /// <summary>
        /// Chooses one of three styled labels for the status column from avVers, the server
        /// version, and instVers, the installed version.
        /// </summary>
        private void SetVersionStatus(ListViewItem item, string avVers, string instVers)
        {
            int idxOffset = 2; //two columns idx (1st and 0th) + offset (1) = 2

            // Versions are ordered as strings, not as numbers: installed "1.3" against available
            // "1.3" gives up to date in green, installed "1.2" against "1.3" gives out of date in
            // red.
            if ( instVers != string.Empty && instVers.Trim().CompareTo(avVers) >= 0 )
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[idxOffset].Text = Base_Controls.Language.GetTranslation("up to date");
                item.SubItems[idxOffset].ForeColor = System.Drawing.Color.Green;
                item.SubItems[idxOffset].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            }
            else if ( instVers != string.Empty && instVers.Trim().CompareTo(avVers) < 0 )
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[idxOffset].Text = Base_Controls.Language.GetTranslation("out of date");
                item.SubItems[idxOffset].ForeColor = System.Drawing.Color.Red;
                item.SubItems[idxOffset].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            }
            else
            {
                // Reached only when nothing is installed for this id, shown as new in blue.
                item.UseItemStyleForSubItems = false;
                item.SubItems[idxOffset].Text = Base_Controls.Language.GetTranslation("new");
                item.SubItems[idxOffset].ForeColor = System.Drawing.Color.Blue;
                item.SubItems[idxOffset].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            }
        }

        #region Tool bar event handlers
        /// <summary>
        /// Puts the files to the appropriate folders
        /// </summary>
        /// <param name="sender">the object that invokes the event</param>
        /// <param name="e">the event arguments</param>
        private void downloadToolButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only checked rows that carry a Tag are collected; each entry is a copy of the
                // struct taken from the Tag, which still refers to the row.
                List<SysPromptObj> itvers = new List<SysPromptObj>();

                foreach (ListViewItem item in promptsListView.CheckedItems)
                {
                    if (item.Tag != null)
                        itvers.Add((SysPromptObj)item.Tag);
                }

                if (itvers.Count > 0)
                {
                    // AsyncOp passes a single object to the thread start, so the list is wrapped
                    // in an ArrayList and DownloadFiles reads it back from index 0.
                    ArrayList args = new ArrayList();
                    args.Add(itvers);
                    AsyncOp(args, new ParameterizedThreadStart(DownloadFiles), Base_Controls.Language.GetTranslation("sysupdates.downloading"), false, false);

                    // The handler is detached while the header box is cleared, so clearing it
                    // leaves the rows checked; each row is unchecked later by ItemUpdated once its
                    // set is installed.
                    if ( checkAllCheckBox.Checked )
                    {
                        checkAllCheckBox.CheckedChanged -= new EventHandler(HeaderCellEx_CheckBoxValueChanged);
                        checkAllCheckBox.Checked = false;
                        checkAllCheckBox.Tag = 1; //to avoid bubbling
                        checkAllCheckBox.CheckedChanged += new EventHandler(HeaderCellEx_CheckBoxValueChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Network errors get the server error text, anything else the generic message with
                // this class's name.
                if (ex is WebException)
                {
                    MessageBox.Show(string.Format("{0}: {1}",
                        Base_Controls.Language.GetTranslation("update.checker.httpservererr"),
                            ex.Message),
                                Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(
                        Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                            " Error: " + ex.Message,
                                Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        private void DownloadFiles(object arg)
        {
            // These two services are stopped for the whole download and started again afterwards.
            List<ServiceController> srvs = new List<ServiceController>(2);
            srvs.Add(new ServiceController("dalvaTra"));
            srvs.Add(new ServiceController("BRIVOLIAQueueManager"));

            // A failure to stop one service is reported and the loop goes on, so the download
            // still runs even if a service is still running.
            foreach (ServiceController srv in srvs)
            {
                try
                {
                    StopSrv(srv);
                }
                catch (Exception ex)
                {
                    ShowSrvError(ex);
                }
            }

            // Reads back the list wrapped by the download button handler.
            List<SysPromptObj> promptsLst = ( arg as ArrayList )[0] as List<SysPromptObj>;

            // DownloadPrompt reports its own errors, so one failed set does not stop the others or
            // prevent the services from being restarted.
            foreach ( SysPromptObj promptObj in promptsLst )
            {
                DownloadPrompt(promptObj);
            }

            foreach (ServiceController srv in srvs)
            {
                try
                {
                    StartSrv(srv);
                }
                catch (Exception ex)
                {
                    ShowSrvError(ex);
                }
            }
        }

        /// <summary>
        /// Called from the background thread, so the message box is raised through Invoke.
        /// </summary>
        private void ShowSrvError(Exception ex)
        {
            this.Invoke(new ShowMessageBoxDel(ShowMessageBox),
                Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                    " Error: " + ex.Message,
                        Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Refresh reloads the service's status before it is tested; a service is stopped only if
        /// it accepts a stop and is running or paused.
        /// </summary>
        public void StopSrv(ServiceController srv)
        {
            srv.Refresh();

            if (srv.CanStop)
                if ( srv.Status == ServiceControllerStatus.Running || srv.Status == ServiceControllerStatus.Paused )
                {
                    srv.Stop();
                    // Blocks up to 30 seconds; if the service has not stopped by then,
                    // WaitForStatus throws a timeout exception, which DownloadFiles shows.
                    srv.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
        }

        /// <summary>
        /// Starts the service when it is stopped or paused and returns at once without waiting for
        /// it to reach Running.
        /// </summary>
        public void StartSrv(ServiceController srv)
        {
            srv.Refresh();

            if (srv.Status == ServiceControllerStatus.Stopped || srv.Status == ServiceControllerStatus.Paused)
                srv.Start();
        }

        /// <summary>
        /// Downloads one set's zip from its PromptPath and unpacks it entry by entry straight from
        /// the response stream, without a temporary file.
        /// </summary>
        private void DownloadPrompt(SysPromptObj promptObj)
        {
            HttpWebRequest httpWReq = ( HttpWebRequest ) WebRequest.Create(promptObj.PromptPath);
            HttpWebResponse httpWResp = null;
            ZipInputStream zipStrm;
            ZipEntry znptEntry = null;
            
            try
            {
                string path;
                string promptXmlPath = string.Empty;
                httpWResp = ( HttpWebResponse ) httpWReq.GetResponse();
                
                // As with the list, a response without a positive length is skipped, so nothing is
                // written and the row keeps its old status.
                if ( httpWResp.ContentLength > 0 )
                {
                    //open the input zip stream
                    zipStrm = new ZipInputStream(httpWResp.GetResponseStream());

                    while ( ( znptEntry = zipStrm.GetNextEntry() ) != null )
                    {
                        // Directory entries are skipped; the folders a file needs are created from
                        // its own path below.
                        if ( znptEntry.IsFile )
                        {
                            try
                            {
                                string baseDir = Path.Combine(Utilities.AppPath, Utilities.PromptsSet);
                                // Each entry keeps its relative folder under the prompt-set root,
                                // e.g. an entry "en/welcome.wav" goes to baseDir/en/welcome.wav.
                                path = Path.Combine(baseDir, Path.GetDirectoryName(znptEntry.Name));

                                // Entries whose folder resolves outside the prompt-set root, e.g.
                                // "../other/x.wav", are skipped without being written.
                                if ( !IsInsideFolder(baseDir, path) )
                                    continue;

                                if ( !Directory.Exists(path) )
                                    Directory.CreateDirectory(path);

                                path = Path.Combine(path, Path.GetFileName(znptEntry.Name));
                                // Writes the current entry's data from the zip stream to path,
                                // which must happen before the next GetNextEntry call moves the
                                // stream on.
                                Utilities.WriteFile(ref zipStrm, path);

                                // The path of the set's description file is kept; if the archive
                                // holds more than one, the last one found is used.
                                if ( znptEntry.Name.ToLower().EndsWith("setinfo.xml") )
                                {
                                    promptXmlPath = path;
                                }
                            }
                            catch ( Exception exn )
                            {
                                throw exn;
                            }
                        }
                    }

                    //let's update the database the version installed
                    if ( promptXmlPath != string.Empty )
                        WritePromptsToDB(promptXmlPath);

                    // The database is updated before the zip stream is closed and before the row
                    // is marked up to date.
                    zipStrm.Close();

                    //update status of item
                    this.Invoke(new UpdateItemDlg(ItemUpdated), new object[] { promptObj.Item });
                }
            }
            catch ( Exception ex )
            {
                if ( ex is WebException )
                {
                    this.Invoke(new ShowMessageBoxDel(ShowMessageBox),
                        string.Format("{0}: {1}",
                            Base_Controls.Language.GetTranslation("update.checker.httpservererr"),
                                ex.Message),
                                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                    this.Invoke(new ShowMessageBoxDel(ShowMessageBox),
                        Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                            " Error: " + ex.Message,
                                Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // The response is closed whether the download succeeded or failed.
                if ( httpWResp != null )
                    httpWResp.Close();
            }
        }

        /// <summary>
        /// Returns true when path is baseDir itself or lies below it, comparing full paths without
        /// regard to case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            // Both paths are made absolute and lose trailing separators, so "..\" segments are
            // resolved before comparing and "base\" equals "base".
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // The separator appended to the base stops sibling folders from matching, e.g. base
            // "C:\App\Prompts" does not contain "C:\App\PromptsOld".
            return fullPath.Equals(fullBase, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the set's description file and creates or updates the matching prompt set,
        /// replacing its prompt list; any error, such as a missing name attribute, ends in a
        /// message box instead of being thrown.
        /// </summary>
        private void WritePromptsToDB(string path)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver the loader fetches no external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);

                PhoneSystem root = PhoneSystem.Root;
                PromptSet promptSet = null;

                XmlNode nd = xmlDoc.DocumentElement.SelectSingleNode("/set/info");

                // The info element needs at least five attributes; otherwise nothing is written to
                // the database.
                if ( nd != null && nd.Attributes != null && nd.Attributes.Count > 4 )
                {
                    Dictionary<string, string> prmtAttrbs = new Dictionary<string, string>();

                    foreach ( XmlAttribute infoAttrib in nd.Attributes )
                    {
                        prmtAttrbs.Add(infoAttrib.Name, infoAttrib.Value);
                    }

                    // An existing set is matched by its name, so reinstalling a set updates it in
                    // place; with no match a new one is created.
                    PromptSet[] prmtSets = root.GetPromptSets();

                    foreach ( PromptSet set in prmtSets )
                    {
                        if  ( set.PromptSetName.Equals(prmtAttrbs["name"]) )
                        {
                            promptSet = set;
                            break;
                        }
                    }

                    if ( promptSet == null )
                        promptSet = root.CreatePromptSet();

                    // The language value, lower-cased, is used as both the language code and the
                    // culture code, e.g. "EN-US" becomes "en-us".
                    if( prmtAttrbs.ContainsKey("language") )
                    {
                        promptSet.LanguageCode = prmtAttrbs["language"].ToLower();
                        promptSet.CultureCode = prmtAttrbs["language"].ToLower();
                    }
                    if ( prmtAttrbs.ContainsKey("system") )
                    {
                        // Only the exact value "1" makes a system prompt set; any other value
                        // makes it local.
                        promptSet.PromptSetType = ( prmtAttrbs["system"].Equals("1") ) ?
                                PromptSetType.SystemPromptSet : PromptSetType.LocalPromptSet;
                    }

                    if (prmtAttrbs.ContainsKey("id"))
                        promptSet.Folder = prmtAttrbs["id"];

                    if (prmtAttrbs.ContainsKey("name"))
                        promptSet.PromptSetName = prmtAttrbs["name"];

                    if (prmtAttrbs.ContainsKey("version"))
                        promptSet.Version = prmtAttrbs["version"];

                    XmlNode node = nd.SelectSingleNode("langopts");

                    // Only the first attribute of langopts is read, and only the value "1" turns
                    // on alternate number pronunciation.
                    if ( node != null  && node.Attributes != null && node.Attributes.Count > 0 )
                    {
                        promptSet.UseAlternateNumberPronunciation = ( node.Attributes[0].Value.Equals("1") ) ? true : false;
                    }

                    node = nd.SelectSingleNode("description");

                    if ( node != null && node.InnerText != null )
                        promptSet.Description = node.InnerText;

                    // Each child of the prompts element becomes one prompt, in document order.
                    XmlNode prmtNds = xmlDoc.DocumentElement.SelectSingleNode("/set/prompts");
                    XmlNodeList nodeLst = prmtNds.ChildNodes;
                    Prompt[] prmts = new Prompt[nodeLst.Count];
                    
                    XmlAttribute attrib;
                    for ( int k = 0; k < nodeLst.Count; k++ )
                    {
                        prmts[k] = promptSet.CreatePrompt();

                        // With two or more attributes, the id and file are read by name, falling
                        // back to the first and second attribute; with fewer, the prompt keeps no
                        // id or file name.
                        if ( nodeLst[k].Attributes.Count > 1 ) // if equals to 1 then there is not attr id and file
                        {
                            attrib = nodeLst[k].Attributes["id"];

                            if ( attrib != null )
                                prmts[k].ID = attrib.Value;
                            else
                                prmts[k].ID = nodeLst[k].Attributes[0].Value; // no attrib named id, take the first

                            attrib = nodeLst[k].Attributes["file"];

                            if ( attrib != null )
                                prmts[k].Filename = attrib.Value;
                            else
                                prmts[k].Filename = nodeLst[k].Attributes[1].Value; // no attrib named file, take the second
                        }
                        if ( nodeLst[k].InnerText != null )
                        {
                            // The transcription is cut to its first 500 characters, e.g. text of
                            // 620 characters keeps only characters 0 to 499.
                            if ( nodeLst[k].InnerText.Length > 500 ) // check for big values
                                prmts[k].Transcription = nodeLst[k].InnerText.Substring(0, 500);
                            else
                                prmts[k].Transcription = nodeLst[k].InnerText;
                        }
                    }
                    //store all the prompts to the database
                    promptSet.Prompts = prmts;
                    // The new array replaces the set's prompts before the set is saved.
                    promptSet.Save(); // save changes for the prompt set
                }
            }
            catch ( Exception ex )
            {
                this.Invoke(new ShowMessageBoxDel(ShowMessageBox),
                Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name +
                    " Error: " + ex.Message,
                        Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Run through Invoke after a set is installed; it unchecks the row and shows it as up to
        /// date in the same green bold style used by SetVersionStatus.
        /// </summary>
        private void ItemUpdated(ListViewItem item)
        {
            int idxOffset = 2; //two columns idx (1st and 0th) + offset (1) = 2
            item.Checked = false;
            item.UseItemStyleForSubItems = false;
            item.SubItems[idxOffset].Text = Base_Controls.Language.GetTranslation("up to date");
            item.SubItems[idxOffset].ForeColor = System.Drawing.Color.Green;
            item.SubItems[idxOffset].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
        }
    }
}
