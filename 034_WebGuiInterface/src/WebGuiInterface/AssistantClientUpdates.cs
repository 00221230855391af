/*
 * Lists the update entries from an XML manifest on the update server as checkable rows, lets the
 * user download one, and records the installed version. The constructor flag chooses between
 * "update" and "packageupdate" entries and which half of the CALLASSISTANTVERSION pair is read and
 * written. MakeRequest compares each entry's svnversion with the installed number, greys out
 * entries that are not newer, and leaves only the lowest newer entry enabled. The download button
 * passes that row's AssistantObj to DownloadCallAssistUpdates through AsyncOp, then
 * UpdateItemStatus enables the next higher row. A static CheckForUpdates runs on the thread pool
 * and paints tree nodes red when the manifest holds newer entries.
 */
using System;
using System.Xml;
using Gizmox.WebGUI.Forms;
using System.ComponentModel;

using Gizmox.WebGUI.Common;
using System.Net;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.IO;
using Gizmox.WebGUI.Common.Resources;
using SOLLAVEX.Configuration;

using WebGuiInterface.Base_Controls;
using ListViewItem = System.Windows.Forms.ListViewItem;

namespace WebGuiInterface
{
	public partial class AssistantClientUpdates : WebGuiInterface.System_Updates.Updates
	{
        /// <summary>
        /// Per-row record kept in each list item's Tag. ResourceName is appended to BaseLink to
        /// download the file, SvnVersion is the version text compared as an integer, and Enabled
        /// decides whether the row may be checked.
        /// </summary>
        private class AssistantObj
        {
            #region Class data

            private string resourceName;
            private string svnVersion;
            private bool enabled;
            /// <summary>
            /// Back-reference to the row this record is attached to.
            /// </summary>
            private ListViewItem item;
            #endregion

            #region Public properties

            public string ResourceName
            {
                get { return this.resourceName; }
                set { resourceName = value; }
            }

            public string SvnVersion
            {
                get { return this.svnVersion; }
                set { svnVersion = value; }
            }

            public bool Enabled
            {
                get { return this.enabled; }
                set { enabled = value; }
            }

            public ListViewItem Item
            {
                get { return this.item; }
                set { item = value; }
            }

            #endregion
        }

		/// <summary>
		/// Matches AddItems so MakeRequest can create rows on the control's UI thread through
		/// ctrl.Invoke.
		/// </summary>
		public delegate ListViewItem AddItemsDlg(string product, string description, string version, string status);
        /// <summary>
        /// Lets the static background check recolour tree nodes on the form's thread through
        /// Form.Invoke.
        /// </summary>
        private delegate void UpdateTreeNodesDlg(TreeNode mainUpdatesNode, TreeNode assUpNode);
		
		#region Class Data

        /// <summary>
        /// Static cache shared by every instance and by the static CheckForUpdates; it is filled
        /// lazily by BaseLink.
        /// </summary>
        private static string sBaseLink;
        //we need a boolean for call assistant update because call assistant package and call assitant update will take place in the same trial
        private bool _isAssistUpdate;

        #endregion   

        /// <summary>
        /// Disposed only when non-null.
        /// </summary>
        private IContainer components = null;
        private ListView assistantUpdatesListView;
        private ColumnHeader productColumn;
        private ColumnHeader descriptionColumn;
        private ColumnHeader versionColumn;
        private ColumnHeader statusColumn;
        private ToolBarButton downloadToolButton;
        private ToolBar downloadUpdatesToolBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.assistantUpdatesListView = new Gizmox.WebGUI.Forms.ListView();
            this.productColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.descriptionColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.versionColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.downloadUpdatesToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.SuspendLayout();
            // 
            // assistantUpdatesListView
            // 
            this.assistantUpdatesListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.assistantUpdatesListView.CheckBoxes = true;
            this.assistantUpdatesListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.productColumn,
            this.descriptionColumn,
            this.versionColumn,
            this.statusColumn});
            this.assistantUpdatesListView.DataMember = null;
            this.assistantUpdatesListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.assistantUpdatesListView.FullRowSelect = false;
            this.assistantUpdatesListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.assistantUpdatesListView.ItemsPerPage = 20;
            this.assistantUpdatesListView.Location = new System.Drawing.Point(0, 0);
            this.assistantUpdatesListView.Name = "assistantUpdatesListView";
            this.assistantUpdatesListView.Size = new System.Drawing.Size(817, 306);
            this.assistantUpdatesListView.TabIndex = 0;
            // 
            // productColumn
            // 
            this.productColumn.Image = null;
            this.productColumn.Text = "update.checker.product";
            this.productColumn.Width = 300;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Image = null;
            this.descriptionColumn.Text = "update.checker.description";
            this.descriptionColumn.Width = 400;
            // 
            // versionColumn
            // 
            this.versionColumn.Image = null;
            this.versionColumn.Text = "update.checker.version";
            this.versionColumn.Width = 100;
            // 
            // statusColumn
            // 
            this.statusColumn.Image = null;
            this.statusColumn.Text = "sysupdates.grid.status";
            this.statusColumn.Width = 200;
            // 
            // downloadToolButton
            // 
            this.downloadToolButton.CustomStyle = "";
            this.downloadToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("download.png");
            this.downloadToolButton.ImageKey = null; 
            this.downloadToolButton.Name = "downloadToolButton";
            this.downloadToolButton.Pushed = true;
            this.downloadToolButton.Size = 24;
            this.downloadToolButton.Text = "versup.dwnselbtn";
            this.downloadToolButton.ToolTipText = "";
            this.downloadToolButton.Click += new System.EventHandler(this.downloadToolButton_Click);
            // 
            // downloadUpdatesToolBar
            // 
            this.downloadUpdatesToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.downloadUpdatesToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.downloadUpdatesToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.downloadUpdatesToolBar.BorderWidth = 2;
            this.downloadUpdatesToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.downloadToolButton});
            this.downloadUpdatesToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.downloadUpdatesToolBar.DragHandle = false;
            this.downloadUpdatesToolBar.DropDownArrows = false;
            this.downloadUpdatesToolBar.ImageList = null;
            this.downloadUpdatesToolBar.Location = new System.Drawing.Point(0, 0);
            this.downloadUpdatesToolBar.MenuHandle = false;
            this.downloadUpdatesToolBar.Name = "downloadUpdatesToolBar";
            this.downloadUpdatesToolBar.RightToLeft = false;
            this.downloadUpdatesToolBar.ShowToolTips = true;
            this.downloadUpdatesToolBar.TabIndex = 1;
            // 
            // AssistantClientUpdates
            // 
            this.Controls.Add(this.assistantUpdatesListView);
            this.Controls.Add(this.downloadUpdatesToolBar); 
            this.Size = new System.Drawing.Size(817, 306);
            this.Text = "AssistantClientUpdates";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// isAssistUpdate picks the manifest element read ("update" or "packageupdate"), the half
        /// of the version pair used, whether info.txt is written, and which tree node is refreshed
        /// after a download.
        /// </summary>
        public AssistantClientUpdates(bool isAssistUpdate)
        {
            InitializeComponent();
            this.assistantUpdatesListView.InitImageList();
            //the column to contain the check buttons is just 
            //some width added to the buttons' width
            ColumnHeader checkBoxesWidth = new ColumnHeader();
            // The blank header at index 0 sits over each item's own text, which AddItems leaves
            // empty. The four added sub-items therefore fall under product, description, version
            // and status at indices 1 to 4, which is why the status column index is 4.
            checkBoxesWidth.Text = " ";
            checkBoxesWidth.Width = 27;
            this.assistantUpdatesListView.Columns.Insert(0, checkBoxesWidth);
            // The checkbox handler is attached only after the designer setup.
            assistantUpdatesListView.ItemCheck += new ItemCheckEventHandler(assistantUpdatesListView_ItemCheck);
            _isAssistUpdate = isAssistUpdate;
        }


        #region Public Properties
        /// <summary>
        /// Reads UpdateServerAssist from the General section of the application ini file, with a
        /// built-in default that includes Utilities.BigVersionNumber. The result is cached for the
        /// whole process.
        /// </summary>
        private static string BaseLink
        {
            get
            {
                // An empty result is not cached, so the ini file is read again on the next access.
                if (String.IsNullOrEmpty(sBaseLink)){
                    sBaseLink = IniFiles.GetPrivateProfileSectString("General", "UpdateServerAssist", System.IO.Path.Combine(Utilities.AppRootPath, Utilities.AppIniFile),
                        "https://" + "downloads.example" + "/downloads/v" + Utilities.BigVersionNumber + "/assistantupdates");                                                                  
                }

                return sBaseLink;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Rows whose AssistantObj has Enabled false can't become checked; unchecking is always
        /// allowed. The Tag cast assumes MakeRequest has already attached the record to the row.
        /// </summary>
        private void assistantUpdatesListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //here we imitate the behaviour of the radio button group
            //if the new value is checked and the item is disabled 
            //then this is the case where we have to revert the item back to it's previous state
            if (e.NewValue == CheckState.Checked && !((AssistantObj)assistantUpdatesListView.Items[e.Index].Tag).Enabled){
                // Restoring NewValue cancels the change. Checked is also cleared explicitly so the
                // row is shown unchecked.
                e.NewValue = e.CurrentValue;
                assistantUpdatesListView.Items[e.Index].Checked = false;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Fetches the server manifest and fills the list. ctrl supplies the thread on which rows
        /// are created. Each row gets an AssistantObj, and enabling is settled at the end by
        /// DisableOtherItems.
        /// </summary>
        public override void MakeRequest(BaseControl ctrl)
        {
            HttpWebRequest httpWebRequest=null;            
            HttpWebResponse httpWebResponse=null;


            try {
                string requestUrlBase = BaseLink;
                XmlDocument xDoc;
                string packageName;
                string resourceName;
                string svnVersion;
                string updateDescription;
                XmlNode tmpNode;
                ListViewItem lvItem;
                Parameter avVersParam;
                int xCurAvVers, xUpAvVers, xUpSvnVers;
                string[] verValues;
                XmlNode availableVersions;
                XmlNodeList updates;
                AssistantObj newObj;
                
                // Trailing slashes or backslashes are trimmed from the base link so the joined URL
                // has exactly one separator before assistantupdates.xml.
                httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUrlBase.TrimEnd('/', '\\') + "/assistantupdates.xml");
                using (httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()){
                    xDoc = new XmlDocument();
                    // With no resolver, the loader does not fetch external DTDs or entities
                    // referenced by the downloaded XML.
                    xDoc.XmlResolver = null;
                    
                    xDoc.Load(httpWebResponse.GetResponseStream());

                    avVersParam = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("CALLASSISTANTVERSION");
                
                    // Running minimum of the versions newer than the installed one. If no entry is
                    // newer, it stays int.MaxValue, no SvnVersion text matches it, and
                    // DisableOtherItems greys out every row.
                    xUpSvnVers = int.MaxValue;

                    // int.MinValue means no installed version is known. SetVersionStatus then
                    // shows "new", and every entry compares as newer.
                    xCurAvVers = int.MinValue;

                    if (avVersParam == null)
                    {
                        avVersParam = PhoneSystem.Root.GetParameterByName("VERSION");
                        if (avVersParam != null)                        
                        {
                            // Without CALLASSISTANTVERSION, the installed number comes from
                            // VERSION via GetSVNNumber; for example "5.2.1234" gives 1234.
                            xCurAvVers = GetSVNNumber(avVersParam.Value.Trim());                                                                                    
                        }
                    }
                    else
                    {
                        // The parameter holds "assistant, package", as written by
                        // DownloadCallAssistUpdates. For "1200, 1150", update mode uses 1200 and
                        // package mode uses 1150. A single value serves both modes.
                        verValues = avVersParam.Value.Split(',');
                        if (_isAssistUpdate)
                        {
                            xCurAvVers = Utilities.StringToInt(verValues[0]);                        
                        }
                        else
                        {
                            xCurAvVers = Utilities.StringToInt((verValues.Length > 1) ? verValues[1] : verValues[0]);                            
                        }                        
                    }

                    availableVersions = xDoc.SelectSingleNode("assistantupdates");

                    // Only the element kind that matches the mode is listed; the other kind in the
                    // same manifest is ignored.
                    updates = _isAssistUpdate ? availableVersions.SelectNodes("update") : availableVersions.SelectNodes("packageupdate");
                    
                    // Entries without package_name, svnversion or resource_name are skipped
                    // silently. The description is optional and defaults to empty.
                    foreach (XmlNode version in updates) {
                        tmpNode = version.SelectSingleNode("package_name");
                        if (tmpNode != null){
                            packageName = tmpNode.InnerText.Trim();
                            tmpNode = version.SelectSingleNode("svnversion");
                            if (tmpNode != null){
                                svnVersion = tmpNode.InnerText.Trim();
                                tmpNode = version.SelectSingleNode("resource_name");                                
                                if (tmpNode != null){
                                    resourceName = tmpNode.InnerText.Trim();
                                    tmpNode = version.SelectSingleNode("description");                                                                        
                                    updateDescription = (tmpNode != null) ? tmpNode.InnerText.Trim() : string.Empty;                                    
                                    xUpAvVers = Utilities.StringToInt(svnVersion.Trim());
                                    // The row is created on the UI thread with an empty status,
                                    // which SetVersionStatus fills just after.
                                    lvItem = (ListViewItem)ctrl.Invoke(new AddItemsDlg(AddItems), new object[] { packageName, updateDescription, svnVersion, string.Empty });
                                    
                                    newObj = new AssistantObj();
                                    newObj.ResourceName = resourceName;
                                    newObj.SvnVersion = svnVersion;
                                    newObj.Item = lvItem;
                                                                        
                                    SetVersionStatus(lvItem, xUpAvVers, xCurAvVers);
                                    // Example: installed 1200, manifest 1100, 1250, 1300. Row 1100
                                    // is greyed out as up to date; 1250 and 1300 are out of date,
                                    // and the minimum becomes 1250.
                                    if (xUpAvVers <= xCurAvVers) {
                                        DisableItem(lvItem);
                                        newObj.Enabled = false;                                        
                                    }
                                    else {
                                        if (xUpSvnVers > xUpAvVers) {
                                            xUpSvnVers = xUpAvVers;
                                        }
                                    }
                                    // The Tag is set last. ItemCheck, DisableOtherItems and
                                    // UpdateItemStatus all cast it to AssistantObj.
                                    lvItem.Tag = newObj;                                    
                                }                                
                            }                            
                        }                        
                    }                

                    // Continuing the example, only 1250 stays enabled and 1300 remains grey until
                    // UpdateItemStatus enables it after 1250 is downloaded.
                    DisableOtherItems(xUpSvnVers);
                }                                                
                
            }
            catch (Exception ex){
                // On failure the request is aborted, and any error from Abort is ignored. A thread
                // abort returns quietly; every other exception goes back to the caller.
                try{
                    if (httpWebRequest != null)
                        httpWebRequest.Abort();
                }
                catch{
                }
                if (ex is ThreadAbortException){
                    return;
                }                
                
                throw ex;                
            }
        }
       #endregion

        #region Protected methods
        #endregion

        #region Private methods
        /// <summary>
        /// Enables only rows whose SvnVersion text exactly equals the decimal form of avForInstall
        /// and greys out all others. Matching is by string, so the stored text must have no extra
        /// characters.
        /// </summary>
        private void DisableOtherItems(int avForInstall)
        {
            foreach (ListViewItem lvItem in assistantUpdatesListView.Items)
            {
                if (((AssistantObj)lvItem.Tag).SvnVersion != avForInstall.ToString()) {
                    DisableItem(lvItem);
                    ((AssistantObj)lvItem.Tag).Enabled = false;
                }
                else {
                    ((AssistantObj)lvItem.Tag).Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the third dot-separated part when there are three or more, otherwise the first.
        /// "5.2.1234" gives 1234, "1234" gives 1234 and "5.2" gives 5. A part that does not parse
        /// gives 0, because TryParse sets its output to zero on failure.
        /// </summary>
        private static int GetSVNNumber(string version)
        {
            var verParts = version.Split('.');
            int xCurSvnVers = 0;

            if (verParts.Length >= 3) {
                int.TryParse(verParts[2].Trim(), out xCurSvnVers);
                return xCurSvnVers;                
            }

            int.TryParse(verParts[0].Trim(), out xCurSvnVers);
            return xCurSvnVers;          
        }
        /// <summary>
        /// Only recolours the row and its sub-items. Whether it can be checked is governed by
        /// AssistantObj.Enabled through ItemCheck.
        /// </summary>
        private void DisableItem(ListViewItem item)
        {
            item.ForeColor = System.Drawing.Color.DarkGray;
            item.BackColor = System.Drawing.Color.LightGray;
            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
            {
                subItem.ForeColor = System.Drawing.Color.DarkGray;
                subItem.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// Public so the AddItemsDlg delegate can run it on the UI thread. The item's own text
        /// stays empty under the blank checkbox column.
        /// </summary>
        public ListViewItem AddItems(string product, string description, string version, string status)
        {
            ListViewItem updatPackageItem = new ListViewItem();
            updatPackageItem.SubItems.Add(product);
            updatPackageItem.SubItems.Add(description);
            updatPackageItem.SubItems.Add(version);
            updatPackageItem.SubItems.Add(status);

            assistantUpdatesListView.Items.Add(updatPackageItem);

            return updatPackageItem;
        }

        /// <summary>
        /// Fills status column 4 in one of three ways. It shows blue "new" when instVers is
        /// int.MinValue, red "out of date" when avVers is greater, and otherwise green "up to
        /// date". Item styling is turned off so the sub-item colour and font take effect.
        /// </summary>
        private void SetVersionStatus(ListViewItem item, int avVers, int instVers)
        {
            const int statusCol = 4;

            if (instVers == int.MinValue)
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[statusCol].Text = WebGuiInterface.Base_Controls.Language.GetTranslation("new");
                item.SubItems[statusCol].ForeColor = System.Drawing.Color.Blue;
                item.SubItems[statusCol].Font = new System.Drawing.Font("Tahoma",8.25f, System.Drawing.FontStyle.Bold);
                return;
            }

            if (avVers > instVers)
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[statusCol].Text = WebGuiInterface.Base_Controls.Language.GetTranslation("out of date");                                                
                item.SubItems[statusCol].ForeColor = System.Drawing.Color.Red;
                item.SubItems[statusCol].Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            }
            else
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[statusCol].Text = WebGuiInterface.Base_Controls.Language.GetTranslation("up to date");
                item.SubItems[statusCol].ForeColor = System.Drawing.Color.Green;
                item.SubItems[statusCol].Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);                
            }
        }

        #endregion

        #region Toolbar events handlers
        /// <summary>
        /// Only the first checked row is downloaded. Its AssistantObj is wrapped in an ArrayList
        /// because DownloadCallAssistUpdates reads element 0.
        /// </summary>
        void downloadToolButton_Click(object sender, EventArgs e)
        {
            try {
                if (assistantUpdatesListView.CheckedItems.Count == 0) {
                    return;
                }                                 
             
                var item = assistantUpdatesListView.CheckedItems[0];
                var arrAv = new ArrayList();
                arrAv.Add(item.Tag);

                // The download runs through the base class's AsyncOp with a translated progress
                // caption.
                AsyncOp(arrAv, DownloadCallAssistUpdates, Language.GetTranslation("sysupdates.downloading"), false, false);

                // The row is marked installed right after AsyncOp returns, and the next higher
                // version is enabled.
                UpdateItemStatus(item);
            }            
            catch (Exception ex) {                
                // Web errors are split by response: 404 shows an informational "no updates"
                // message, no response means the server was not reached, and any other HTTP error
                // shows its message. Other exceptions get a generic dialog naming this class.
                if (ex is WebException)  {
                    if ((ex as WebException).Response is HttpWebResponse && 
                        ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound){
                        MessageBox.Show(Language.GetTranslation("update.checker.noupdates"), Language.GetTranslation("BRIVOLIA Interface"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if ((ex as WebException).Response == null) {
                        MessageBox.Show(Language.GetTranslation("update.checker.servernotreached"),
                                                                Language.GetTranslation("BRIVOLIA Interface"),
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Error);
                    }
                    else {
                        MessageBox.Show(string.Format("{0}: {1}", Language.GetTranslation("update.checker.httpservererr"), ex.Message),
                                        Language.GetTranslation("BRIVOLIA Interface"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);                            
                    }                    
                }
                else {                        
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }                                        
            }           
        }

        /// <summary>
        /// Downloads BaseLink/ResourceName into the local store and records the new version in the
        /// configuration. Nothing is saved unless the server reports a positive ContentLength, so a
        /// zero or unknown length leaves the version unchanged.
        /// </summary>
        private void DownloadCallAssistUpdates(object obj)
        {                        
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            var packageStore = string.Empty;

            try{
                var assUpdate = (obj as ArrayList)[0] as AssistantObj;
                string updateServerAssist = BaseLink;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(updateServerAssist.TrimEnd('/', '\\') + "/" + assUpdate.ResourceName);               
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse.ContentLength > 0) {
                    var stream = httpWebResponse.GetResponseStream();

                    // The store folder under Utilities.AppPath is created on first use.
                    packageStore = Path.Combine(Utilities.AppPath, Utilities.AssistantStore);

                    if (!Directory.Exists(packageStore)) {
                        Directory.CreateDirectory(packageStore);
                    }

                    if (_isAssistUpdate)
                    {
                        // Assistant mode writes info.txt with the version on the first line and
                        // the downloaded file name on the second.
                        StreamWriter streamWriter = File.CreateText(Path.Combine(packageStore, "info.txt"));
                        streamWriter.WriteLine(assUpdate.SvnVersion);
                        // GetFileName keeps only the last URL segment; for example, a resource
                        // "pkg/setup.zip" is stored as "setup.zip".
                        streamWriter.WriteLine(Path.GetFileName(BaseLink.TrimEnd('/', '\\') + "/" + assUpdate.ResourceName));
                        streamWriter.Close();
                    }

                    // The local manifest copy is updated before the package file itself is
                    // written.
                    SaveDownloadedVers(Path.Combine(packageStore, "assistantupdates.xml"), assUpdate.SvnVersion, assUpdate.ResourceName); ;

                    packageStore = Path.Combine(packageStore, Path.GetFileName(BaseLink.TrimEnd('/', '\\') + "/" + assUpdate.ResourceName));

                    Utilities.WriteFile(ref stream, packageStore);                    

                    stream.Close();

                    var phoneSystemRoot = PhoneSystem.Root;

                    var avVersParam = phoneSystemRoot.GetParameterByName("CALLASSISTANTVERSION");

                    var strVer = assUpdate.SvnVersion;

                    // On first install the parameter is created. The other half of the pair comes
                    // from VERSION's number, or repeats the downloaded version if VERSION is
                    // absent. Example: assistant mode, download 1250, VERSION "5.2.1100" gives
                    // "1250, 1100"; package mode gives "1100, 1250".
                    if (avVersParam == null) {
                        avVersParam = phoneSystemRoot.CreateParameter();
                        avVersParam.Name = "CALLASSISTANTVERSION";
                        avVersParam.Type = SOLLAVEX.Configuration.ParameterType.CharParameter;
                        avVersParam.Description = "Call Assistant version";
                                                                                            
                        string currVers = strVer;

                        var versionParam = PhoneSystem.Root.GetParameterByName("VERSION");
                        if (versionParam != null) {
                            currVers = GetSVNNumber(versionParam.Value.Trim()).ToString();
                        }

                        strVer = string.Format("{0}, {1}", _isAssistUpdate ? strVer : currVers, _isAssistUpdate ? currVers : strVer);
                    }
                    else {
                        // Only this mode's half is replaced. With "1200, 1150", downloading 1250
                        // gives "1250, 1150" in assistant mode and "1200, 1250" in package mode. A
                        // single value "1200" in assistant mode becomes "1250, 1200".
                        var verValues = avVersParam.Value.Split(',');
                        strVer = string.Format("{0}, {1}", _isAssistUpdate ? strVer : verValues[0].Trim(), _isAssistUpdate ? (verValues.Length > 1 ? verValues[1].Trim() : verValues[0].Trim()) : strVer);
                    }                    
                        
                    avVersParam.Value = strVer;                    
                    // The new pair is persisted, so the next MakeRequest or CheckForUpdates
                    // compares against it.
                    avVersParam.Save();                    
                }

            }
            catch (Exception ex) {
                throw ex;
            }
            finally {                
                // The response is closed in every case; the body stream was closed separately
                // after writing.
                if (httpWebResponse != null) {
                    httpWebResponse.Close();
                }
            }
        }

        /// <summary>
        /// Keeps a local XML under an "assistantupdates" root holding one element of this mode's
        /// kind with svnversion and resource_name. The file and root are created when missing, and
        /// an existing element has its two values overwritten, so only the latest download is
        /// recorded.
        /// </summary>
        private void SaveDownloadedVers(string xmlPath, string svnVersion, string resourceName)
        {            
            XmlDocument xDoc = new XmlDocument();
            XmlNode packNode;
            XmlNode assistUpdatingNode;

            if (File.Exists(xmlPath)) {
                xDoc.Load(xmlPath);                
                assistUpdatingNode = xDoc.SelectSingleNode("assistantupdates");
                if (assistUpdatingNode == null) {
                    assistUpdatingNode = xDoc.CreateElement("assistantupdates");
                    xDoc.AppendChild(assistUpdatingNode);
                }                                
            }
            else {
                assistUpdatingNode = xDoc.CreateElement("assistantupdates");
                xDoc.AppendChild(assistUpdatingNode);                
            }            
           
            var newAdded = false;
            if (_isAssistUpdate)
            {
                packNode = assistUpdatingNode.SelectSingleNode("update");
                if (packNode == null){
                    packNode = xDoc.CreateElement("update");
                    newAdded = true;
                }                
            }
            else
            {
                packNode = assistUpdatingNode.SelectSingleNode("packageupdate");
                if (packNode == null) {
                    packNode = xDoc.CreateElement("packageupdate");
                    newAdded = true;
                }                
            }
                                   
            if (newAdded){
                var svnVerElement = xDoc.CreateElement("svnversion");
                var resNameElement = xDoc.CreateElement("resource_name");

                var svnVerData = xDoc.CreateTextNode(svnVersion);
                var resNameData = xDoc.CreateTextNode(resourceName);

                // Only a newly created element needs attaching; an existing one is already in the
                // tree.
                assistUpdatingNode.AppendChild(packNode);
                packNode.AppendChild(svnVerElement);
                packNode.AppendChild(resNameElement);

                svnVerElement.AppendChild(svnVerData);
                resNameElement.AppendChild(resNameData);                    
            }
            else{
                var usingNode = packNode.SelectSingleNode("svnversion");
                usingNode.InnerText = svnVersion;

                usingNode = packNode.SelectSingleNode("resource_name");
                usingNode.InnerText = resourceName;
            }          
                       
            xDoc.Save(xmlPath);
        }

        /// <summary>
        /// Marks the downloaded row up to date, unchecked and disabled. It then enables the first
        /// row in list order whose version is higher, and shows it as out of date relative to the
        /// downloaded version. Example: after 1250 is installed, row 1300 turns white, enabled and
        /// red "out of date".
        /// </summary>
        private void UpdateItemStatus(ListViewItem item)
        {            
            const int statusColumn = 4;
            item.Checked = false;
            
            item.UseItemStyleForSubItems = false;
            item.SubItems[statusColumn].Text = WebGuiInterface.Base_Controls.Language.GetTranslation("up to date");
            item.SubItems[statusColumn].ForeColor = System.Drawing.Color.Green;
            item.SubItems[statusColumn].Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            DisableItem(item);
            var itemTgt = (AssistantObj)item.Tag;
            itemTgt.Enabled = false;
            
            foreach (ListViewItem lvItem in assistantUpdatesListView.Items) {
                if (Utilities.StringToInt(((AssistantObj)lvItem.Tag).SvnVersion) > Utilities.StringToInt(itemTgt.SvnVersion)) {
                    lvItem.ForeColor = System.Drawing.SystemColors.WindowText;
                    lvItem.BackColor = System.Drawing.SystemColors.Window;
                    foreach (ListViewItem.ListViewSubItem subItem in lvItem.SubItems) {
                        subItem.ForeColor = System.Drawing.SystemColors.WindowText;
                        subItem.BackColor = System.Drawing.SystemColors.Window;
                    }
                    ((AssistantObj)lvItem.Tag).Enabled = true;
                    SetVersionStatus(lvItem, Utilities.StringToInt(((AssistantObj)lvItem.Tag).SvnVersion), Utilities.StringToInt(itemTgt.SvnVersion));
                    assistantUpdatesListView.Update();
                    // Only one row is enabled, keeping the one-step-at-a-time order.
                    break;
                }
            }

            try {
                // Climbs five parents to the MainForm to refresh this mode's tree node. If the
                // hosting chain differs, the cast yields null and the resulting exception is
                // swallowed.
                var main = ((this.Parent.Parent.Parent.Parent.Parent) as MainForm);
                main.UpdateSysUpNode(_isAssistUpdate ? NodeType.NodeCallAssistUp : NodeType.NodeCallAssistPackUp);
            }
            catch {
            }
        }

        #endregion

        #region Public static methods
        /// <summary>
        /// Returns at once and does the check on a pool thread. The list order matters: form, main
        /// updates node, assistant node, package node, which the worker reads by index.
        /// </summary>
        internal static void CheckForUpdates(Form mainFrm, TreeNode mainUpdatesNode, TreeNode assUpNode, TreeNode assPackUpNode)
        {
            ThreadPool.QueueUserWorkItem(CheckForUpdates, new ArrayList() { mainFrm, mainUpdatesNode, assUpNode, assPackUpNode });
        }
        #endregion

        #region Private static methods
        /// <summary>
        /// Reads the installed assistant and package numbers, then scans every child of the
        /// manifest root. A newer "update" paints the main and assistant nodes red, and a newer
        /// "packageupdate" paints the main and package nodes. All errors end the check silently
        /// after aborting the request.
        /// </summary>
        private static void CheckForUpdates(object args)
        {            
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            bool callAssistIsUp = false;
            bool consolePackageIsUp = false;
            
            try {
                var nodes = args as ArrayList;
                string updateServerAssist = BaseLink;
                XmlDocument xDoc;
                Parameter avVersParam;
                int xCurAvVers, xCurInst;
                string[] verValues;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(updateServerAssist.TrimEnd('/', '\\') + "/assistantupdates.xml");                
                using (httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
                    xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;

                    xDoc.Load(httpWebResponse.GetResponseStream());

                    avVersParam = PhoneSystem.Root.GetParameterByName("CALLASSISTANTVERSION");
                    
                    xCurInst = int.MinValue;
                    
                    xCurAvVers = int.MinValue;

                    if (avVersParam == null) {
                        avVersParam = PhoneSystem.Root.GetParameterByName("VERSION");
                        if (avVersParam != null)                        
                        {                        
                            // Without the pair parameter, both numbers come from VERSION. If that
                            // is missing too, both stay int.MinValue and any entry counts as
                            // newer.
                            xCurAvVers = xCurInst = GetSVNNumber(avVersParam.Value.Trim());                        
                        }                    
                    }
                    else {
                        verValues = avVersParam.Value.Split(',');
                        xCurAvVers = Utilities.StringToInt(verValues[0]);                    
                        // Same pair layout as MakeRequest: assistant first, package second, one
                        // value serving both.
                        xCurInst = verValues.Length > 1 ? Utilities.StringToInt(verValues[1]) : Utilities.StringToInt(verValues[0]);
                    }                

                    var availableVersions = xDoc.SelectSingleNode("assistantupdates");
                    // A manifest without the expected root is treated as having no updates.
                    if (availableVersions == null){
                        return;
                    }

                    foreach (XmlNode version in availableVersions.ChildNodes) {
                        // Entries must have package_name, resource_name and svnversion to count,
                        // matching the rows MakeRequest would show.
                        if (version.SelectSingleNode("package_name") != null && version.SelectSingleNode("resource_name") != null)
                        {
                            var svnVersAvailable = version.SelectSingleNode("svnversion");
                            if (svnVersAvailable != null) {
                                var updVersion = Utilities.StringToInt(svnVersAvailable.InnerText.Trim());
                                // Another qualifying entry of the same kind repaints the same
                                // nodes again.
                                if (version.Name.Equals("update") && updVersion > xCurAvVers) {
                                    ((Form)nodes[0]).Invoke(new UpdateTreeNodesDlg(UpdateTreeNodes), new object[] { nodes[1], nodes[2] });
                                    callAssistIsUp = true;
                                }
                                else if (version.Name.Equals("packageupdate") && updVersion > xCurInst) {
                                    ((Form)nodes[0]).Invoke(new UpdateTreeNodesDlg(UpdateTreeNodes), new object[] { nodes[1], nodes[3] });
                                    consolePackageIsUp = true;
                                }                                       

                                // Scanning stops once both kinds have been found newer, since
                                // nothing more can change.
                                if (callAssistIsUp) {
                                    if (consolePackageIsUp) {
                                        break;
                                    }
                                }                                                                                    
                            }
                        }                                        
                    }
                }                
            }
            catch{
                try{
                    if (httpWebRequest != null)
                        httpWebRequest.Abort();
                }
                catch{
                }                
            }            
        }

        /// <summary>
        /// Runs on the form's thread through Invoke and only ever sets red; nothing here resets the
        /// colour.
        /// </summary>
        private static void UpdateTreeNodes(TreeNode mainUpdatesNode, TreeNode assUpNode)
        {
            if (mainUpdatesNode.ForeColor != System.Drawing.Color.Red){
                mainUpdatesNode.ForeColor = System.Drawing.Color.Red;             
            }
            assUpNode.ForeColor = System.Drawing.Color.Red;
        }
        #endregion
	}
}
