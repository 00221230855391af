/*
 * Lists the service-pack updates offered by an update server, lets the user tick one, downloads
 * it, and then hands the archive to an external updater process before exiting the application.
 * MakeRequest reads servicepackupdate.xml from BaseLink and adds one grid row per complete product
 * entry, storing an UpdaterObj in each row's Tag. It then leaves selectable only the rows whose
 * spversion equals the smallest version above the installed one. The download button runs
 * AsyncRequest, which chains RespCallback and ReadCallback on background threads, and
 * FinishDownload either starts the next queued resource or launches the updater. A WebRequestState
 * carries the request, output file, buffer, progress dialog and queue of resource names through
 * that chain, and every UI change is routed through Invoke or BeginInvoke. The static
 * CheckForUpdates path repeats the version comparison on a thread-pool thread, only to colour two
 * tree nodes red and optionally send a notification mail.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Windows.Forms;


namespace WebGuiInterface
{
    /// <summary>
    /// MakeRequest overrides the base Updates member; it receives a control whose Invoke is used to
    /// add grid rows on that control's thread.
    /// </summary>
    public class UpdatesChecker : System_Updates.Updates
    {
        /// <summary>
        /// These delegates exist so that background callbacks can marshal progress-dialog and grid
        /// work onto the UI thread through Invoke or BeginInvoke.
        /// </summary>
        public delegate void StartPogressDlg(string title, WebRequestState req);
        public delegate void SetProgressMaxValDel(int pos, PrgrDialog prgrDialog);
        public delegate void SetProgressVal(int pos, int max, PrgrDialog prgrDialog);
        internal delegate void StopProgressDlg(WebRequestState reqState);
        public delegate DataGridViewRow AddItemsDlg(string product, string description, string linkTitle, string version, string status);
        /// <summary>
        /// Each BeginRead asks for up to this many bytes, and the same constant sizes the buffer
        /// created in WebRequestState, so the two uses must stay equal.
        /// </summary>
        const int BUFFER_SIZE = 1448;
        
        /// <summary>
        /// Per-row data kept in DataGridViewRow.Tag and read back by the download click, the link
        /// click and the enabling pass at the end of MakeRequest.
        /// </summary>
        private class UpdaterObj
        {
            private string resourceName;
            /// <summary>
            /// Raw spversion text; the enabling pass in MakeRequest compares it as a string with
            /// arhinstVers.ToString(), so it must match that integer formatting exactly.
            /// </summary>
            private string spSvnVersion;
            private string spVersion;
            /// <summary>
            /// Text of the description_link node; an empty string when the entry has none. It is
            /// opened when the link cell in column 3 is clicked.
            /// </summary>
            private string _descrLink;
            private bool enabled;
            /// <summary>
            /// Points back to the grid row whose Tag holds this object.
            /// </summary>
            private DataGridViewRow _row;

            public string ResourceName
            {
                get { return resourceName; }
                set { resourceName = value; }
            }

            public string SpSvnVersion
            {
                get { return spSvnVersion; }
                set { spSvnVersion = value; }
            }

            public string SpVersion
            {
                get { return spVersion; }
                set { spVersion = value; }
            }

            public string DescrLink
            {
                get { return _descrLink; }
                set { _descrLink = value; }
            }

            public bool Enabled
            {
                get { return enabled; }
                set { enabled = value; }
            }

            public DataGridViewRow Row
            {
                get { return _row; }
                set { _row = value; }
            }
        }

        //State object for receiving data from remote host  
        public class WebRequestState
        {
            /// <summary>
            /// Running total of bytes written so far, passed to the progress dialog after each
            /// read.
            /// </summary>
            public int bytesRead;
            /// <summary>
            /// Taken from ContentLength, which is -1 when the server sends no length;
            /// SetProgressMaxValue ignores negative values.
            /// </summary>
            public long totalBytes;            
            /// <summary>
            /// Set in RespCallback and used by each ReadCallback both to finish the current read
            /// and to start the next one.
            /// </summary>
            public Stream streamResponse;
            /// <summary>
            /// Reused for every read; StopRequest sets it to null once the download ends.
            /// </summary>
            public byte[] bufferRead;
            private string spSvnVers;
            private string spVersion;
            /// <summary>
            /// Opened by the constructor with FileMode.Create, which truncates any existing file;
            /// StopRequest closes it.
            /// </summary>
            public FileStream _outStream;
            private PrgrDialog _prgrDialog;
            private string _reqBaseLink;
            private string _folderBasePath;
            /// <summary>
            /// Set by the progress dialog's FormClosed handler; HandleWebExc checks it first, so
            /// the exception caused by the user's abort produces no message.
            /// </summary>
            private bool _canceledByuser;
            /// <summary>
            /// Queue of resource names: index 0 is the current download, StopRequest removes it,
            /// and FinishDownload continues while any names remain.
            /// </summary>
            private System.Collections.Generic.List<string> _subDirsArr;
            /// <summary>
            /// Name of the resource this state downloads; FinishDownload joins it to FolderBasePath
            /// to pass the archive path to the updater.
            /// </summary>
            private string zipFileName;
            private HttpWebRequest _request;
            private HttpWebResponse _response;

            public string SpSvnVersion
            {
                get { return spSvnVers; }
                set { spSvnVers = value; }
            }

            public string SpVersion
            {
                get { return spVersion; }
                set { spVersion = value; }
            }

            public HttpWebRequest Request
            {
                get { return _request; }
                set { _request = value; }
            }
            public HttpWebResponse Response
            {
                get { return _response; }
                set { _response = value; }
            }

            public FileStream OutStream
            {
                get { return _outStream; }
            }

            /// <summary>
            /// Creates any missing parent folders and then opens the output file; an IOException
            /// here, such as a locked file, is caught by AsyncRequest.
            /// </summary>
            public WebRequestState(int buffSize, string streamPath, string zipFileName)
            {                
                this.bytesRead = 0;
                _canceledByuser = false;
                this.bufferRead = new byte[buffSize];
                this.streamResponse = null;
                // FileMode.Create does not create missing directories, so the parent folder chain
                // must exist before the FileStream is opened.
                CheckAndCrDir(Directory.GetParent(streamPath).FullName);
                _outStream = new FileStream(streamPath, FileMode.Create);
                this.zipFileName = zipFileName;
            }

            public bool CanceledByUser
            {
                get { return _canceledByuser; }
                set { _canceledByuser = value; }
            }

            public PrgrDialog ProgressDlg
            {
                get { return _prgrDialog; }
                set { _prgrDialog = value; }
            }

            public string ReqBaseLink
            {
                get { return _reqBaseLink; }
                set { _reqBaseLink = value; }
            }
            public string FolderBasePath
            {
                get { return _folderBasePath; }
                set { _folderBasePath = value; }
            }

            public System.Collections.Generic.List<string> SubDirsArr
            {
                get { return _subDirsArr; }
                set { _subDirsArr = value; }
            }

            public string ZipFileName
            {
                get { return zipFileName; }
            }
        }  

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ToolBarButton downloadToolButton;
        private Gizmox.WebGUI.Forms.ToolBar checkerUpdatesToolBar;
        private Gizmox.WebGUI.Forms.DataGridView checkUpdatesDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn productColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn versionColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn statusColumn;
        private Gizmox.WebGUI.Forms.DataGridViewLinkColumn descriptionLinkColumn;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn descriptionColumn;
        /// <summary>
        /// Static cache filled lazily by BaseLink and shared by every instance and by the static
        /// CheckForUpdates path.
        /// </summary>
        static string sBaseLink;

        /// <summary>
        /// Disposes the designer container, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and grid. The column order fixes the cell indexes used everywhere
        /// else: 0 checkbox, 1 product, 2 description, 3 link title, 4 version, 5 status. The
        /// download button starts disabled and only the checkbox handler enables it.
        /// </summary>
        private void InitializeComponent()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            checkerUpdatesToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            checkUpdatesDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            dataGridViewCheckBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn();
            productColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            descriptionColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            descriptionLinkColumn = new Gizmox.WebGUI.Forms.DataGridViewLinkColumn();
            versionColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            statusColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.checkUpdatesDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // downloadToolButton
            // 
            downloadToolButton.CustomStyle = "";
            iconResourceHandle1.File = "download.png";
            downloadToolButton.Image = (System.Drawing.Image)(iconResourceHandle1);
            downloadToolButton.ImageKey = null;
            downloadToolButton.Name = "downloadToolButton";
            downloadToolButton.Pushed = true;
            downloadToolButton.Size = 24;
            downloadToolButton.Text = "versup.dwnselbtn";
            downloadToolButton.Enabled = false;
            downloadToolButton.ToolTipText = "";
            downloadToolButton.Click += new System.EventHandler(downloadToolButton_Click);
            // 
            // checkerUpdatesToolBar
            // 
            checkerUpdatesToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            checkerUpdatesToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            checkerUpdatesToolBar.BackColor = System.Drawing.Color.Gainsboro;
            checkerUpdatesToolBar.BorderWidth = 2;
            checkerUpdatesToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            downloadToolButton});
            checkerUpdatesToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            checkerUpdatesToolBar.DragHandle = false;
            checkerUpdatesToolBar.DropDownArrows = false;
            checkerUpdatesToolBar.ImageList = null;
            checkerUpdatesToolBar.Location = new System.Drawing.Point(0, 0);
            checkerUpdatesToolBar.MenuHandle = false;

            checkerUpdatesToolBar.Name = "checkerUpdatesToolBar";
            checkerUpdatesToolBar.RightToLeft = false;
            checkerUpdatesToolBar.ShowToolTips = true;
            checkerUpdatesToolBar.TabIndex = 1;

            //checkUpdatesDataGridView
            checkUpdatesDataGridView.AllowUserToAddRows = false;
            checkUpdatesDataGridView.AllowUserToDeleteRows = false;
            checkUpdatesDataGridView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            checkUpdatesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            checkUpdatesDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            checkUpdatesDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            checkUpdatesDataGridView.CellBorderStyle = Gizmox.WebGUI.Forms.DataGridViewCellBorderStyle.None;
            checkUpdatesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewCheckBoxColumn1,
            productColumn,
            descriptionColumn,
            descriptionLinkColumn,
            versionColumn,
            statusColumn});
            checkUpdatesDataGridView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            checkUpdatesDataGridView.ItemsPerPage = 300;
            checkUpdatesDataGridView.Location = new System.Drawing.Point(0, 28);
            checkUpdatesDataGridView.MultiSelect = false;
            checkUpdatesDataGridView.Name = "checkUpdatesDataGridView";
            checkUpdatesDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            checkUpdatesDataGridView.RowHeadersVisible = false;
            checkUpdatesDataGridView.RowHeadersWidth = 50;
            checkUpdatesDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.CellSelect;
            checkUpdatesDataGridView.Size = new System.Drawing.Size(835, 359);
            checkUpdatesDataGridView.TabIndex = 10;
            checkUpdatesDataGridView.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(checkUpdatesDataGridView_CellContentClick);
            dataGridViewCheckBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;            
            dataGridViewCheckBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            dataGridViewCheckBoxColumn1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            dataGridViewCheckBoxColumn1.HeaderText = " ";
            dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            dataGridViewCheckBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            dataGridViewCheckBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewCheckBoxColumn1.Width = 40;
            productColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            productColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            productColumn.HeaderText = "update.checker.product";
            productColumn.MaxInputLength = -1;
            productColumn.Name = "productColumn";
            productColumn.ReadOnly = true;
            productColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            productColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            productColumn.Width = 200;

            descriptionColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            descriptionColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            descriptionColumn.HeaderText = "update.checker.description";
            descriptionColumn.MaxInputLength = -1;
            descriptionColumn.Name = "descriptionColumn";
            descriptionColumn.ReadOnly = true;
            descriptionColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            descriptionColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            descriptionColumn.Width = 250;

            descriptionLinkColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            descriptionLinkColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            descriptionLinkColumn.HeaderText = "update.checker.descriptionlnk";
            descriptionLinkColumn.LinkBehavior = Gizmox.WebGUI.Forms.LinkBehavior.SystemDefault;
            descriptionLinkColumn.Name = "descriptionLinkColumn";
            descriptionLinkColumn.ReadOnly = true;
            descriptionLinkColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            descriptionLinkColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            descriptionLinkColumn.Width = 100;

            versionColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            versionColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            versionColumn.HeaderText = "update.checker.spversion";
            versionColumn.MaxInputLength = -1;
            versionColumn.Name = "versionColumn";
            versionColumn.ReadOnly = true;
            versionColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            versionColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            versionColumn.Width = 100;
            statusColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            statusColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            statusColumn.HeaderText = "sysupdates.grid.status";
            statusColumn.MaxInputLength = -1;
            statusColumn.Name = "statusColumn";
            statusColumn.ReadOnly = true;
            statusColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            statusColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.NotSortable;
            statusColumn.Width = 110;
            // 
            // UpdatesChecker
            // 
            this.AutoScroll = true;
            this.Controls.Add(checkUpdatesDataGridView);
            this.Controls.Add(this.checkerUpdatesToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(835, 387);
            this.Text = "VoiceMailFax";
            ((System.ComponentModel.ISupportInitialize)(this.checkUpdatesDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The dirty-state handler commits checkbox edits at once, which makes CellValueChanged
        /// fire on the click itself and keeps the download button in step with the tick.
        /// </summary>
        public UpdatesChecker()
        {
            this.InitializeComponent();            
            
            checkUpdatesDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;            
            checkUpdatesDataGridView.CurrentCellDirtyStateChanged += new EventHandler(checkUpdatesDataGridView_CurrentCellDirtyStateChanged);
            checkUpdatesDataGridView.CellValueChanged += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(checkUpdatesDataGridView_CellValueChanged);
            checkUpdatesDataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            
        }

        /// <summary>
        /// Reads the UpdateServer key from the General section of the application ini file, falling
        /// back to a default URL built from BigVersionNumber. The result is cached, and an empty
        /// result makes the next access read again.
        /// </summary>
        private static string BaseLink
        {
            get
            {
                if (string.IsNullOrEmpty(sBaseLink))
                {
                    sBaseLink = IniFiles.GetPrivateProfileSectString("General", "UpdateServer", Path.Combine(Utilities.AppRootPath, Utilities.AppIniFile), "https://www.updates.example/downloads/v" + Utilities.BigVersionNumber + "/sp");
                }
                return sBaseLink;
            }
        }
             
        /// <summary>
        /// Runs synchronously: it downloads the XML, determines the installed version, adds and
        /// tags the rows, then disables every row except those at the nearest newer version. Errors
        /// abort the request and are rethrown to the caller, except ThreadAbortException.
        /// </summary>
        public override void MakeRequest(Base_Controls.BaseControl ctrl)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                // TrimEnd removes trailing slashes so the join yields one separator, e.g. a base
                // ending in "/sp/" becomes ".../sp/servicepackupdate.xml".
                request = (HttpWebRequest)WebRequest.Create(BaseLink.TrimEnd('/', '\\') + "/servicepackupdate.xml");
                
                using(response = (HttpWebResponse)request.GetResponse())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(response.GetResponseStream());

                    // The installed number comes from the SPSvn parameter when it exists,
                    // otherwise from the third dotted part of VERSION via GetSVNNumber. With
                    // neither, it stays int.MinValue, and SetVersionStatus shows "new".
                    SOLLAVEX.Configuration.Parameter ruleSetPar = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(ParameterDefinitions.SPSvn.Name);
                    XmlNode productUpdates = doc.SelectSingleNode("updates");
                    // Smallest offered spversion above the installed one; int.MaxValue means no
                    // newer entry was found.
                    int arhinstVers = int.MaxValue;
                    int instSPSvn = int.MinValue;
                    if (ruleSetPar != null)
                    {
                        instSPSvn = Utilities.StringToInt(ruleSetPar.Value.Trim());
                    }
                    else
                    {
                        ruleSetPar = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("VERSION");
                        if (ruleSetPar != null)
                        {    
                            instSPSvn = GetSVNNumber(ruleSetPar.Value.Trim());
                        }
                    }

                    // An entry gets a row only if it has the resource name for this bitness,
                    // spname, version and spversion; an entry missing any of these is skipped
                    // silently.
                    foreach (XmlNode curProd in productUpdates.ChildNodes)
                    {
                        XmlNode curProdName, prodVersDW, prodDescription;

                        // IntPtr.Size is 4 in a 32-bit process, so the resource built for the
                        // running process's bitness is chosen.
                        if (IntPtr.Size == 4)
                        {
                            prodVersDW = curProd.SelectSingleNode("resource_name32");
                        }
                        else
                        {
                            prodVersDW = curProd.SelectSingleNode("resource_name64");
                        }
                        

                        if (prodVersDW != null)
                        {
                            string verDW = prodVersDW.InnerText.Trim();
                            curProdName = curProd.SelectSingleNode("spname");
                            
                            if (curProdName != null)
                            {
                                string productName = curProdName.InnerText.Trim();
                                // prodVersDW is reused as a scratch variable for each child node
                                // looked up in turn.
                                prodVersDW = curProd.SelectSingleNode("version");
                                if (prodVersDW != null)
                                {
                                    string versionStr = prodVersDW.InnerText.Trim();
                                    string spVer = String.Empty;
                                    string descr, descrLinkStr, descrLinkTitle;
                                    prodVersDW = curProd.SelectSingleNode("description_link");
                                    if (prodVersDW != null)
                                    {
                                        descrLinkStr = prodVersDW.InnerText.Trim();
                                        // The title attribute is used as the link text when
                                        // present; otherwise the URL itself is shown.
                                        descrLinkTitle = prodVersDW.Attributes["title"] != null ? prodVersDW.Attributes["title"].Value : descrLinkStr;
                                    }
                                    else
                                    {
                                        descrLinkStr = String.Empty;
                                        descrLinkTitle = String.Empty;
                                    }

                                    prodVersDW = curProd.SelectSingleNode("spversion");
                                    if (prodVersDW != null)
                                    {
                                        spVer = prodVersDW.InnerText.Trim();

                                        prodDescription = curProd.SelectSingleNode("description");
                                        descr = prodDescription == null ? String.Empty : prodDescription.InnerText.Trim();
                                        int spSvn = Utilities.StringToInt(spVer.Trim());

                                        // Invoke runs AddItems on ctrl's thread and returns the
                                        // new row; the status cell starts empty and
                                        // SetVersionStatus fills it right after.
                                        DataGridViewRow row = (DataGridViewRow)ctrl.Invoke(new AddItemsDlg(this.AddItems), productName, descr, descrLinkTitle, versionStr, string.Empty);

                                        UpdaterObj ud = new UpdaterObj();
                                        ud.ResourceName = verDW;
                                        ud.SpSvnVersion = spVer;
                                        ud.SpVersion = versionStr;
                                        ud.Row = row;
                                        ud.DescrLink = descrLinkStr;
                                        
                                        this.SetVersionStatus(row, spSvn, instSPSvn);

                                        // Example: installed 120, offered 118, 125 and 130. Row
                                        // 118 is disabled here, and arhinstVers ends at 125,
                                        // because 125 is less than 130.
                                        if (spSvn <= instSPSvn)
                                        {
                                            this.DisableRow(row);
                                            ud.Enabled = false;
                                        }
                                        else
                                        {
                                            if (arhinstVers > spSvn)
                                                arhinstVers = spSvn;
                                        }

                                        row.Tag = ud;
                                    }
                                }
                            }
                        }
                    }                    
                    
                    // Second pass: only rows whose spversion text equals arhinstVers stay enabled.
                    // In the example only 125 remains, so 130 cannot be ticked, and when nothing
                    // is newer every row is disabled.
                    foreach (DataGridViewRow row in this.checkUpdatesDataGridView.Rows)
                    {
                        if (((UpdaterObj)row.Tag).SpSvnVersion != arhinstVers.ToString())
                        {
                            this.DisableRow(row);
                            ((UpdaterObj)row.Tag).Enabled = false;
                        }
                        else
                            ((UpdaterObj)row.Tag).Enabled = true;
                    }
                }                                
            }
            catch(Exception ex)
            {
                // The request is aborted on any failure, and errors from the abort itself are
                // ignored.
                try
                {
                    if (request != null) request.Abort();
                }
                catch { }

                // A thread abort ends the method quietly instead of being rethrown.
                if (ex is System.Threading.ThreadAbortException)
                    return;

                throw ex;            
            }
        }

        /// <summary>
        /// Greys all six cells and makes the checkbox read-only so the row cannot be ticked; any
        /// exception, such as a row with fewer cells, is ignored.
        /// </summary>
        private void DisableRow(DataGridViewRow row)
        {
            try
            {
                row.Cells[0].ReadOnly = true;
                row.Cells[0].Style.BackColor = System.Drawing.Color.LightGray;
                row.Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                row.Cells[2].Style.BackColor = System.Drawing.Color.LightGray;
                row.Cells[3].Style.BackColor = System.Drawing.Color.LightGray;
                row.Cells[4].Style.BackColor = System.Drawing.Color.LightGray;
                row.Cells[5].Style.BackColor = System.Drawing.Color.LightGray;
            }
            catch { }
        }

        /// <summary>
        /// The first value, false, leaves the checkbox unticked, and CRLF pairs are stripped from
        /// the description. The row is looked up by the index that Rows.Add returns.
        /// </summary>
        public DataGridViewRow AddItems(string product, string description, string linkTitle, string version, string status)
        {
            int index = this.checkUpdatesDataGridView.Rows.Add(false, product, description.Replace("\r\n", String.Empty), linkTitle, version, status);
            return this.checkUpdatesDataGridView.Rows[index];            
        }
           
        /// <summary>
        /// Example: "3.2.1450.0" gives 1450, because the third part is used when there are at least
        /// three parts. With fewer parts the first part is used, and text that cannot be parsed
        /// yields 0, since TryParse sets its output to 0 on failure.
        /// </summary>
        private static int GetSVNNumber(string version)
        {
            string[] vers = version.Split('.');
            int svn = 0;
            
            if (vers.Length >= 3)
            {
                int.TryParse(vers[2].Trim(), out svn);
                return svn;
            }
            else
            {
                int.TryParse(vers[0].Trim(), out svn);
                return svn;
            }
        }

        /// <summary>
        /// Writes column 5: "new" in blue when no installed version is known, "out of date" in red
        /// when the offered version is higher, and otherwise "up to date" in green, all in bold.
        /// </summary>
        private void SetVersionStatus(DataGridViewRow row, int avVers, int instVers)
        {
            const int statusCol = 5;
            if (instVers == int.MinValue)
            {
                row.Cells[statusCol].Value = Base_Controls.Language.GetTranslation("new");
                row.Cells[statusCol].Style.ForeColor = System.Drawing.Color.Blue;
                row.Cells[statusCol].Style.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            }
            else
            {
                if (avVers > instVers)
                {
                    row.Cells[statusCol].Value = Base_Controls.Language.GetTranslation("out of date");
                    row.Cells[statusCol].Style.ForeColor = System.Drawing.Color.Red;
                    row.Cells[statusCol].Style.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    row.Cells[statusCol].Value = Base_Controls.Language.GetTranslation("up to date");
                    row.Cells[statusCol].Style.ForeColor = System.Drawing.Color.Green;
                    row.Cells[statusCol].Style.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Recurses to the parent first, so missing ancestors are created from the top down before
        /// this folder.
        /// </summary>
        private static void CheckAndCrDir(string dirPath)
        {
            if (!Directory.Exists(dirPath))
            {
                CheckAndCrDir(Directory.GetParent(dirPath).FullName);
                Directory.CreateDirectory(dirPath);
            }
        }

        /// <summary>
        /// Returns true when the exception has been dealt with: a user cancel is silent, and web
        /// errors show a message. It returns false for any other exception, and the caller then
        /// shows a generic error. Exceptions raised while reporting also give false.
        /// </summary>
        private bool HandleWebExc(Exception ex, WebRequestState reqState)
        {
            try
            {
                if (reqState != null && reqState.CanceledByUser)
                    return true;

                if (ex is WebException)
                {

                    // A 404 from the server is reported as "no updates" with an information icon,
                    // not as an error.
                    if ((ex as WebException).Response is HttpWebResponse && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound)
                    {
                        this.Invoke(new ShowMessageBoxDel(ShowMessageBox),
                            Base_Controls.Language.GetTranslation("update.checker.noupdates"),
                            Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return true;
                    }
                    
                    // With no response at all, the server could not be reached, unless the request
                    // was cancelled.
                    if ((ex as WebException).Response == null)
                    {
                        // A cancelled request whose dialog Tag is already cleared only disposes
                        // that dialog, without showing a message.
                        if ((ex as WebException).Status == WebExceptionStatus.RequestCanceled && reqState != null && reqState.ProgressDlg != null && reqState.ProgressDlg.Tag == null)
                        {
                            reqState.ProgressDlg.Dispose();
                            reqState.ProgressDlg = null;
                            return true;
                        }

                        this.Invoke(new ShowMessageBoxDel(ShowMessageBox), Base_Controls.Language.GetTranslation("update.checker.servernotreached"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return true;
                    }
                    
                    // Any other HTTP response is shown with the exception text appended.
                    this.Invoke(new ShowMessageBoxDel(ShowMessageBox), String.Format("{0}: {1}", Base_Controls.Language.GetTranslation("update.checker.httpservererr"), ex.Message), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    return true;
                }                
            }
            catch { }
            
            return false;
        }
        
        /// <summary>
        /// Takes the first ticked row and queues its resource name. It clears the download folder
        /// and asks for confirmation before starting the asynchronous download. Any exception is
        /// shown in a message box.
        /// </summary>
        private void downloadToolButton_Click(object sender, EventArgs e)
        {
            try 
            {
                // Nothing happens when no row is ticked.
                DataGridViewRow row = GetCheckedRow();
                if (row == null)
                    return;
                
                System.Collections.Generic.List<string> subDirsArr = new System.Collections.Generic.List<string>();

                string spSvnVers = String.Empty;
                string version = String.Empty;

                UpdaterObj ud = row.Tag as UpdaterObj;
                subDirsArr.Add(ud.ResourceName);
                spSvnVers = ud.SpSvnVersion;
                version = ud.SpVersion;
                
                if (subDirsArr.Count == 0)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("update.checker.selectforupdate"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The folder lives under the system temp path, with TenantName appended, so each
                // tenant uses its own download folder.
                string folderBasePath = Path.Combine(Path.GetTempPath(), String.Format("brivoliaUpdates{0}", GenericUtilsNet.GlobalProperties.TenantName));

                // The folder is removed recursively before the confirmation prompt, so answering
                // No still leaves it deleted.
                if (Directory.Exists(folderBasePath))
                    Directory.Delete(folderBasePath, true);

                if (MessageBox.Show(Base_Controls.Language.GetTranslation("update.checker.interfaceinfo"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    return;

                AsyncRequest(BaseLink, folderBasePath, spSvnVers, version, subDirsArr.ToArray());            
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the first row whose checkbox is ticked, or null if none is. Each first cell must
        /// hold a bool, because the value is cast directly.
        /// </summary>
        private DataGridViewRow GetCheckedRow()
        {
            
            foreach (DataGridViewRow row in this.checkUpdatesDataGridView.Rows)
            {
                if ((bool)row.Cells[0].Value)
                {
                    return row;                    
                }
            }
            return null;
        }
 
        /// <summary>
        /// Downloads subDirsArr[0] from the base link, and backslashes in the URL become slashes.
        /// Example: base "b" and name "x64\p.zip" give "b/x64/p.zip", saved at
        /// folderBasePath\x64\p.zip.
        /// </summary>
        private void AsyncRequest(string reqBaseLink, string folderBasePath, string spSvnVers, string version, params string[] subDirsArr)
        {
            if (subDirsArr.Length == 0)
                return;

            WebRequestState reqState = null;
            try
            {
                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create(String.Format("{0}/{1}", reqBaseLink, subDirsArr[0]).Replace("\\", "/"));
                try
                {
                    // When the local file cannot be opened, for example because it is locked, a
                    // warning is shown and the download is not started.
                    reqState = new WebRequestState(BUFFER_SIZE, Path.Combine(folderBasePath, subDirsArr[0]), subDirsArr[0]);
                }
                catch (IOException)
                {
                    System.Collections.Generic.List<string> closedList = new System.Collections.Generic.List<string>(subDirsArr);
                    closedList.RemoveAt(0);

                    MessageBox.Show(Base_Controls.Language.GetTranslation("update.checker.filelocked"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                
                reqState.Request = request;
                reqState.ReqBaseLink = reqBaseLink;
                reqState.FolderBasePath = folderBasePath;
                // The whole list is copied, and the current name stays at index 0 until
                // StopRequest removes it.
                reqState.SubDirsArr = new System.Collections.Generic.List<string>(subDirsArr);
                reqState.SpVersion = version;
                reqState.SpSvnVersion = spSvnVers;

                // BeginInvoke posts StartProgress without waiting for it, so the request below
                // starts right away; the dialog's Tag and the state's ProgressDlg are set only
                // when StartProgress runs.
                this.BeginInvoke(new StartPogressDlg(StartProgress), subDirsArr[0], reqState);

                // The response is handled in RespCallback on another thread, with reqState as the
                // async state.
                request.BeginGetResponse(new AsyncCallback(RespCallback), reqState);                
            }
            catch (Exception ex)
            {
                // StopRequest closes the file and dialog and drops the first name before the error
                // is reported.
                StopRequest(reqState);
                if (HandleWebExc(ex, reqState))
                    return;

                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Completes the response, sets the dialog maximum from ContentLength and starts the first
        /// read. HTTP errors such as 404 surface here as a WebException from EndGetResponse.
        /// </summary>
        private void RespCallback(IAsyncResult asyncResult)
        {
            WebRequestState reqState = null;
            try
            {
                reqState = (WebRequestState)asyncResult.AsyncState;
                WebRequest request = reqState.Request;
    
                HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asyncResult);
                reqState.Response = response;
                reqState.totalBytes = reqState.Response.ContentLength;

                // ContentLength is cast to int for the dialog; an unknown length of -1 is ignored
                // by SetProgressMaxValue.
                this.Invoke(new SetProgressMaxValDel(SetProgressMaxValue), (int)reqState.totalBytes, reqState.ProgressDlg);

                Stream streamResponse = reqState.Response.GetResponseStream();
                reqState.streamResponse = streamResponse;

                streamResponse.BeginRead(reqState.bufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallback), reqState);

            }
            catch (Exception ex)
            {
                StopRequest(reqState);
                if (HandleWebExc(ex, reqState))
                    return;
                
                this.Invoke(new ShowMessageBoxDel(ShowMessageBox), Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Each completed read is appended to the file, flushed and reported, and then the next
        /// read is started, so only one read is outstanding at a time. A zero-byte read marks the
        /// end of the stream and leads to FinishDownload.
        /// </summary>
        private void ReadCallback(IAsyncResult asyncResult)
        {
            WebRequestState reqState = null;                       
            try
            {          
                reqState = (WebRequestState)asyncResult.AsyncState;

                Stream responseStream = reqState.streamResponse;
                // When the user closes the dialog, the aborted request makes this call throw, and
                // HandleWebExc then sees CanceledByUser and stays silent.
                int read = responseStream.EndRead(asyncResult);

                if (read > 0)
                {
                    reqState.bytesRead += read;
                    reqState.OutStream.Write(reqState.bufferRead, 0, read);
                    reqState.OutStream.Flush();
                    // Progress is reported with the cumulative byte count, not the size of this
                    // read.
                    this.Invoke(new SetProgressVal(SetProgressValue), reqState.bytesRead, (int)reqState.totalBytes, reqState.ProgressDlg);

                    responseStream.BeginRead(reqState.bufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallback), reqState);
                }
                else
                {
                    responseStream.Close();
                    reqState.Response.Close();                    
                    FinishDownload(reqState);                    
                }
            }
            catch (Exception ex)
            {
                StopRequest(reqState);
                if (HandleWebExc(ex, reqState))
                    return;

                // An IOException that is not a web error is reported as a closed connection.
                if (ex is System.IO.IOException)
                {
                    this.Invoke(new ShowMessageBoxDel(ShowMessageBox), Base_Controls.Language.GetTranslation("update.checker.connclosed"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                this.Invoke(new ShowMessageBoxDel(ShowMessageBox), Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// StopRequest first removes the finished name. If names remain, the next download starts.
        /// Otherwise, the updater and its two libraries are copied into the download folder and
        /// started from there, and the application exits.
        /// </summary>
        private void FinishDownload(WebRequestState reqState)
        {            
            StopRequest(reqState);            

            if (reqState.SubDirsArr.Count > 0)
            {
                AsyncRequest(reqState.ReqBaseLink, reqState.FolderBasePath, reqState.SpSvnVersion, reqState.SpVersion, reqState.SubDirsArr.ToArray());
                reqState = null;
            }
            else
            {
                try 
                {
                    string updPath = Path.Combine(Utilities.AppRootPath, "bin\\PhoneSystemUpdater.exe");
                    string loggerPath = Path.Combine(Utilities.AppRootPath, "bin\\LoggerNet.dll");
                    string compPath = Path.Combine(Utilities.AppRootPath, "bin\\ICSharpCode.SharpZipLib.dll");


                    // All three files must exist in the bin folder; if any is missing, a message
                    // is shown and nothing is launched.
                    if (!File.Exists(updPath) || !File.Exists(loggerPath) || !File.Exists(compPath))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("update.checker.updaternotfound"));
                        return;
                    }

                    // Copies overwrite existing files of the same name in the download folder.
                    File.Copy(updPath, Path.Combine(reqState.FolderBasePath, Path.GetFileName(updPath)), true);
                    File.Copy(loggerPath, Path.Combine(reqState.FolderBasePath, Path.GetFileName(loggerPath)), true);
                    File.Copy(compPath, Path.Combine(reqState.FolderBasePath, Path.GetFileName(compPath)), true);

                    try
                    {
                        // Six quoted arguments, in order: the root path with trailing slashes
                        // trimmed, the application path, the downloaded archive, this executable,
                        // the spversion and the version text.
                        System.Diagnostics.Process.Start(Path.Combine(reqState.FolderBasePath, Path.GetFileName(updPath)), String.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"",
                                Utilities.AppRootPath.TrimEnd('\\', '/'),
                                Utilities.AppPath,
                                Path.Combine(reqState.FolderBasePath, reqState.ZipFileName),
                                Application.ExecutablePath,
                                reqState.SpSvnVersion,
                                reqState.SpVersion));

                        // The application exits only after Process.Start returns without throwing.
                        Application.Exit();
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // If the updater cannot be started, the method returns without a message
                        // and the application keeps running.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Closes the output file, drops the buffer, closes the dialog on the UI thread and removes
        /// the current name from the queue; each step's exceptions are ignored. A null state
        /// returns from the method at once.
        /// </summary>
        private void StopRequest(WebRequestState reqState)
        {
            try
            {
                if (reqState == null)
                    return;

                reqState.OutStream.Close();
                reqState.OutStream.Dispose();
            }
            catch { }

            try
            {
                reqState.bufferRead = null;

                this.Invoke(new StopProgressDlg(StopProgress), reqState);
                // The queue advances here, so each download must pass through StopRequest exactly
                // once; a second call would drop the next name unseen.
                reqState.SubDirsArr.RemoveAt(0);                
            }
            catch { }
        }

        /// <summary>
        /// Creates a dialog titled with the resource name and takes its icon from the MainForm
        /// resources, ignoring any failure. The Tag links the dialog to the state so that closing
        /// it can cancel the download.
        /// </summary>
        private void StartProgress(string title, WebRequestState req)
        {
            PrgrDialog prgrDlg = new PrgrDialog(title);
            try
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));                
                prgrDlg.Icon = ((System.Drawing.Icon)(resources.GetObject("BRIVOLIA")));
            }
            catch { }
            prgrDlg.Tag = req;
            req.ProgressDlg = prgrDlg;
            prgrDlg.FormClosed += new FormClosedEventHandler(prgrDlg_FormClosed);
            prgrDlg.ShowDialog();
        }
        
        /// <summary>
        /// If the Tag still holds a state, the dialog was closed by the user rather than by
        /// StopProgress. The state is then marked cancelled and its request aborted, which makes
        /// the pending callback throw.
        /// </summary>
        void prgrDlg_FormClosed(object sender, FormClosedEventArgs e)
        {            
            if (sender is PrgrDialog && (sender as PrgrDialog).Tag is WebRequestState)
            {
                ((sender as PrgrDialog).Tag as WebRequestState).CanceledByUser = true;
                ((sender as PrgrDialog).Tag as WebRequestState).Request.Abort();
                (sender as PrgrDialog).Tag = null;
            }
        }
               
        /// <summary>
        /// The Tag is cleared before Close, so the FormClosed handler does not treat this
        /// programmatic close as a user cancel.
        /// </summary>
        private void StopProgress(WebRequestState reqState)
        {
            if(reqState != null && reqState.ProgressDlg != null)
            {
                reqState.ProgressDlg.Tag = null;
                reqState.ProgressDlg.Close();
                reqState.ProgressDlg.Dispose();
                reqState.ProgressDlg = null;
            }
        }
        
        /// <summary>
        /// A negative maximum, from an unknown content length, leaves the dialog's maximum
        /// unchanged.
        /// </summary>
        private void SetProgressMaxValue(int maxVal, PrgrDialog prgrDlg)
        {
            if (prgrDlg != null && maxVal >= 0)
                prgrDlg.SetMaxValue(maxVal);
        }

        /// <summary>
        /// A null dialog, for example after StopProgress has run, is skipped.
        /// </summary>
        private void SetProgressValue(int pos, int max, PrgrDialog prgrDlg)
        {                        
            if (prgrDlg != null)
                prgrDlg.SetValue(pos, max);
        }

        /// <summary>
        /// Reacts only to the checkbox column on data rows; the button follows whichever checkbox
        /// changed last, ticked or unticked.
        /// </summary>
        private void checkUpdatesDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex == -1)
                return;
         
            if(checkUpdatesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                downloadToolButton.Enabled = (bool)checkUpdatesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        /// <summary>
        /// Committing at once makes a checkbox click raise CellValueChanged immediately, instead of
        /// waiting until the cell loses focus.
        /// </summary>
        private void checkUpdatesDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (checkUpdatesDataGridView.IsCurrentCellDirty)
            {
                checkUpdatesDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        
        /// <summary>
        /// Header clicks carry index -1 and are ignored. Column 3 is the link column, whose target
        /// is read from the row's UpdaterObj.
        /// </summary>
        private void checkUpdatesDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {            
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            
            if (e.ColumnIndex == 3)
            {
                OpenLinkNewTab(((UpdaterObj)this.checkUpdatesDataGridView.Rows[e.RowIndex].Tag).DescrLink);
                checkUpdatesDataGridView.InvalidateCell(e.ColumnIndex, e.RowIndex);
            }
        }

        #region Check for Updates

        /// <summary>
        /// Lets the worker thread recolour the tree nodes through the form's Invoke.
        /// </summary>
        private delegate void UpdateTreeNodesDlg(TreeNode mainUpdatesNode, TreeNode phSysUpNode);

        /// <summary>
        /// Packs the form and both nodes into an ArrayList in that order, which the worker reads
        /// back by index, and queues the check on the thread pool; the call returns immediately.
        /// </summary>
        public static void CheckForUpdates(Form mainFrm, TreeNode mainUpdatesNode, TreeNode phSysUpNode)
        {
            System.Collections.ArrayList args = new System.Collections.ArrayList();
            args.Add(mainFrm);
            args.Add(mainUpdatesNode);
            args.Add(phSysUpNode);
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(CheckForUpdates), args);
        }

        /// <summary>
        /// Fetches the same XML and works out the installed number as MakeRequest does. For each
        /// entry newer than the installed version, it may send a mail and marks the nodes; every
        /// exception is swallowed.
        /// </summary>
        private static void CheckForUpdates(object args)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;

                request = (HttpWebRequest)WebRequest.Create(BaseLink.TrimEnd('/', '\\') + "/servicepackupdate.xml");

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(response.GetResponseStream());

                    SOLLAVEX.Configuration.Parameter ruleSetPar = ps.GetParameterByName(ParameterDefinitions.SPSvn.Name);
                    XmlNode productUpdates = doc.SelectSingleNode("updates");
                    int instSPSvn = int.MinValue;
                    if (ruleSetPar == null)
                    {
                        ruleSetPar = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("VERSION");
                        if (ruleSetPar != null)
                        {
                            instSPSvn = GetSVNNumber(ruleSetPar.Value.Trim());
                        }
                    }
                    else
                    {
                        instSPSvn = Utilities.StringToInt(ruleSetPar.Value.Trim());
                    }

                    foreach (XmlNode curProd in productUpdates.ChildNodes)
                    {
                        XmlNode prodVersDW = curProd.SelectSingleNode("spversion");
                        int spVersion;
                        if (prodVersDW != null)
                        {
                            spVersion = Utilities.StringToInt(prodVersDW.InnerText.Trim());

                            // An unknown installed version never triggers a notification here,
                            // while the grid shows such entries as "new".
                            if (instSPSvn != int.MinValue && instSPSvn < spVersion)    
                            {
                                ruleSetPar = ps.GetParameterByName(ParameterDefinitions.SPUpdateNotification.Name);
                                // The mail is sent only when the notification parameter is exactly
                                // "1", once for each newer entry found.
                                if (ruleSetPar != null && ruleSetPar.Value.Equals("1"))
                                {
                                    SendEmailOnNewUpdates(ps);
                                }

                                System.Collections.ArrayList argsLst = args as System.Collections.ArrayList;
                                Form mainFrm = argsLst[0] as Form;
                                // The tree nodes belong to the UI thread, so they are recoloured
                                // through the main form's Invoke.
                                mainFrm.Invoke(new UpdateTreeNodesDlg(UpdateTreeNodes), argsLst[1], argsLst[2]);
                            }
                        }
                    }
                }
            }
            catch 
            {                
            }            
        }

        /// <summary>
        /// Turns both nodes red; the check on the main node only skips a redundant assignment.
        /// </summary>
        static void UpdateTreeNodes(TreeNode mainUpdatesNode, TreeNode phSysUpNode)
        {
            if (mainUpdatesNode.ForeColor != System.Drawing.Color.Red)
            {
                mainUpdatesNode.ForeColor = System.Drawing.Color.Red;                
            }
            phSysUpNode.ForeColor = System.Drawing.Color.Red;
        }


        /// <summary>
        /// Reads the mail server, user, password, CC list and port from configuration, leaving
        /// missing values empty, and sends the notification to a fixed recipient. Any failure is
        /// ignored.
        /// </summary>
        private static void SendEmailOnNewUpdates(SOLLAVEX.Configuration.PhoneSystem ps)
        {
            try
            {
                SOLLAVEX.Configuration.Parameter par;

                string mailServer = String.Empty;
                string mailSvUser = String.Empty;
                string mailSvPass = String.Empty;
                string mailToAddr = "no-reply@updates.example";
                string mailCCAddrs = String.Empty;

                string eMailBody = String.Format("{0} {1}", Base_Controls.Language.GetTranslation("gensett.event.spupdate.mailbody"), Base_Controls.Language.GetTranslation("gensett.event.spupdate.mailbody1"));
                string eMailSubj = Base_Controls.Language.GetTranslation("gensett.event.spupdate.mailsubject");

                //get necessary parameters
                par = ps.GetParameterByName(ParameterDefinitions.MailServer.Name);

                if (par != null)
                {
                    mailServer = par.Value;
                }

                par = ps.GetParameterByName(ParameterDefinitions.MailSvUser.Name);
                if (par != null)
                {
                    mailSvUser = par.Value;
                }

                par = ps.GetParameterByName(ParameterDefinitions.MailSvPass.Name);
                if (par != null)
                {
                    mailSvPass = par.Value;
                }

                // The CC list is taken from the EmailErrorCodes parameter.
                par = ps.GetParameterByName(ParameterDefinitions.EmailErrorCodes.Name);

                if (par != null && par.Value != null)
                {
                    mailCCAddrs = par.Value;
                }

                par = ps.GetParameterByName(ParameterDefinitions.MailPort.Name);

                // The port passed here is replaced just below by the MailPort parameter when it is
                // present and not blank, and by 25 otherwise.
                GenericUtilsNet.Mail mail = new GenericUtilsNet.Mail(mailToAddr, mailCCAddrs, eMailBody, eMailSubj, mailServer, 25, mailSvUser, mailSvPass);
                if (par != null && !par.Value.Trim().Equals(String.Empty))
                    mail.SMTPPort = Utilities.StringToInt(par.Value);
                else
                    mail.SMTPPort = 25;

                mail.Send();

            }
            catch 
            {
                return;
            }
        }

        #endregion Check for Updates
    }
}
