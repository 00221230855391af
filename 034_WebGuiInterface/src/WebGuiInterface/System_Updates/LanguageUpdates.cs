/*
 * Lists the management languages offered on the update server beside the installed ones, and
 * downloads the ones the user checks. MakeRequest fetches languageupdates.xml from the language
 * link and reads the installed culture-to-file map. CheckLanguages then adds one row per language,
 * with a new, out of date or up to date status and a LangObj in the row's Tag. The download button
 * passes the checked rows' LangObj list through AsyncOp to DownloadFiles. DownloadFiles writes
 * each file into the installed language folder, records new languages in ManagementLanguages.xml
 * and marks their rows up to date. When new languages were added, it also clears the cached
 * language list and asks the local management site to reset its language.
 */
using Gizmox.WebGUI.Forms;
using System;
using System.IO;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using System.Net;
using System.Xml;
using GenericUtilsNet;
using System.Collections;
using System.Collections.Generic;
using WebGuiInterface.System_Updates;

namespace WebGuiInterface.System_Updates
{
    public class LanguageUpdates : Updates
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.ToolBarButton downloadToolButton;
        private ToolBar languagesToolBar;
        private ColumnHeader nameColumn;
        private ColumnHeader statusColumn;
        private CheckBox checkAllCheckBox;
        private ListView languagestListView;
        private ColumnHeader productColumn;
        
        
        #endregion

        /// <summary>
        /// Full path of the installed language folder, built in the constructor from
        /// Utilities.AppPath and Utilities.LangPath; every language file read or written goes under
        /// it.
        /// </summary>
        string instLangPath;
        /// <summary>
        /// Base URL for remote language files: the manifest languageupdates.xml and each
        /// downloadable file are fetched relative to it.
        /// </summary>
        string _langFileLink;
        /// <summary>
        /// Installed config in instLangPath that maps each culture to its language file; read to
        /// find installed versions and rewritten when new languages are added.
        /// </summary>
        static string managConfigFile = "ManagementLanguages.xml";

        /// <summary>
        /// Signature of AddItems, so rows can be created through Control.Invoke from another
        /// thread.
        /// </summary>
        public delegate ListViewItem AddItemsDlg(string name, string product, string status);

        /// <summary>
        /// Ties one list row to its download: the server file name, the local file it replaces, its
        /// culture and element name, and whether it counts as new (not installed or with no usable
        /// version).
        /// </summary>
        private class LangObj
        {
            private bool _isNew;
            private string _srvFileName;
            private string _instFileName;
            private string _culture;
            private string _langName;

            /// <summary>
            /// Row this object belongs to; the row's Tag points back here, so each can be reached
            /// from the other.
            /// </summary>
            private ListViewItem item;

            public bool IsNew
            {
                get
                {
                    return _isNew;
                }
                set
                {
                    _isNew = value;
                }
            }

            public string ServerFileName
            {
                get
                {
                    return _srvFileName;
                }
                set
                {
                    _srvFileName = value;
                }
            }

            public string InstalledFileName
            {
                get
                {
                    return _instFileName;
                }
                set
                {
                    _instFileName = value;
                }
            }

            public string LangName
            {
                get
                {
                    return _langName;
                }
                set
                {
                    _langName = value;
                }
            }

            public string Culture
            {
                get
                {
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }

            public ListViewItem Item
            {
                get
                {
                    return item;
                }
                set
                {
                    item = value;
                }
            }
        }

        #region Construction/Destruction

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar with the download button docked at the top, the check-box
        /// list view filling the rest, and the select-all check box.
        /// </summary>
        private void InitializeComponent()
        {
            IconResourceHandle iconResourceHandle5 = new IconResourceHandle();
            this.downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.languagesToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.nameColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.checkAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.languagestListView = new Gizmox.WebGUI.Forms.ListView();
            this.productColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // downloadToolButton
            // 
            this.downloadToolButton.CustomStyle = "";
            iconResourceHandle5.File = "download.png";
            this.downloadToolButton.Image = iconResourceHandle5;
            this.downloadToolButton.ImageKey = null;
            this.downloadToolButton.Name = "downloadToolButton";
            this.downloadToolButton.Pushed = true;
            this.downloadToolButton.Size = 24;
            this.downloadToolButton.Text = "versup.dwnselbtn";
            this.downloadToolButton.ToolTipText = "";
            this.downloadToolButton.Click += new System.EventHandler(this.downloadToolButton_Click);
            // 
            // languagesToolBar
            // 
            this.languagesToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.languagesToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.languagesToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.languagesToolBar.BorderWidth = 2;
            this.languagesToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.downloadToolButton});
            this.languagesToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.languagesToolBar.DragHandle = false;
            this.languagesToolBar.DropDownArrows = false;
            this.languagesToolBar.ImageList = null;
            this.languagesToolBar.Location = new System.Drawing.Point(0, 0);
            this.languagesToolBar.MenuHandle = false;
            this.languagesToolBar.Name = "languagesToolBar";
            this.languagesToolBar.RightToLeft = false;
            this.languagesToolBar.ShowToolTips = true;
            this.languagesToolBar.TabIndex = 1;
            // 
            // nameColumn
            // 
            this.nameColumn.Image = null;
            this.nameColumn.Text = "sysupdates.grid.name";
            this.nameColumn.Width = 200;
            // 
            // statusColumn
            // 
            this.statusColumn.Image = null;
            this.statusColumn.Text = "sysupdates.grid.status";
            this.statusColumn.Width = 110;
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
            // languagestListView
            // 
            this.languagestListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.languagestListView.CheckBoxes = true;
            this.languagestListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.nameColumn,
            this.productColumn,
            this.statusColumn});
            this.languagestListView.DataMember = null;
            this.languagestListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.languagestListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.languagestListView.ItemsPerPage = 20;
            this.languagestListView.Location = new System.Drawing.Point(0, 28);
            this.languagestListView.Name = "languagestListView";
            this.languagestListView.Size = new System.Drawing.Size(835, 359);
            this.languagestListView.TabIndex = 0;
            // 
            // productColumn
            // 
            this.productColumn.Image = null;
            this.productColumn.Text = "sysupdates.grid.product";
            this.productColumn.Width = 150;
            // 
            // LanguageUpdates
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.checkAllCheckBox);
            this.Controls.Add(this.languagestListView);
            this.Controls.Add(this.languagesToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(835, 387);
            this.Text = "Languages";
            this.ResumeLayout(false);

        }
        
        #endregion

        public LanguageUpdates():base()
        {
            InitializeComponent();
            languagestListView.InitImageList();

            // Narrow blank first column for the row check boxes, so the four columns line up with
            // the four subitems AddItems creates.
            ColumnHeader checkHeader = new ColumnHeader();
            checkHeader.Text = " ";
            checkHeader.Width = 27;
            languagestListView.Columns.Insert(0, checkHeader);
 
            instLangPath = Path.Combine(Utilities.AppPath,Utilities.LangPath);
            // Trailing slashes or backslashes are trimmed so one '/' separates the parts, e.g.
            // ".../updates/" becomes ".../updates/languagefiles".
            _langFileLink = Utilities.UpdatesPath.TrimEnd(new char[] { '/', '\\' }) + "/languagefiles";

            // The select-all box toggles every row; downloadToolButton_Click detaches this handler
            // while it resets the box.
            checkAllCheckBox.CheckedChanged += new EventHandler(HeaderCellEx_CheckBoxValueChanged);
        }

        #region Update Checking

        /// <summary>
        /// Fetches the remote manifest, reads the installed culture map and adds a row for each
        /// management language; ctrl is the control whose thread creates the rows. Existing rows
        /// are not cleared here.
        /// </summary>
        public override void MakeRequest(BaseControl ctrl)
        {
            HttpWebResponse resp = null;
            HttpWebRequest req = null;

            try
            {
                req = (HttpWebRequest)WebRequest.Create(_langFileLink + "/languageupdates.xml");

                using (resp = (HttpWebResponse)req.GetResponse())
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, external resources such as DTDs referenced by the
                    // downloaded document are not fetched.
                    document.XmlResolver = null;
                    document.Load(resp.GetResponseStream());

                    Dictionary<string, string> cultToFileDict = GetInstalledCultureDict(managConfigFile);
                    // Only children of languages/management are checked; with no such node no rows
                    // are added.
                    XmlNode managementNode = document.SelectSingleNode("languages/management");
                    if (managementNode != null)
                    {
                        // strings_en.ini is the fallback file for English when the installed map
                        // has no "en" culture.
                        CheckLanguages(cultToFileDict, managementNode, "strings_en.ini",ctrl);
                    }
                }
            }
            catch (Exception exc)
            {
                // The request is aborted on any failure; a thread abort ends quietly, and any
                // other exception goes to the caller.
                AbortRequest(req);
                if (exc is System.Threading.ThreadAbortException)
                    return;
                throw exc;
            }
        }

        /// <summary>
        /// Adds a row for each child element that has both a culture and a version attribute, and
        /// skips the rest. The status comes from comparing the server version with the version on
        /// the first line of the installed file.
        /// </summary>
        private void CheckLanguages(Dictionary<string, string> cultToFileDict, XmlNode parentNode, string defaultEnFile,BaseControl ctrl)
        {
            ListViewItem newItem;
            LangObj langObj;

            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                if (childNode.Attributes["culture"] != null &&
                    childNode.Attributes["version"] != null)
                {
                    // The row is created through ctrl.Invoke so the list is touched on that
                    // control's thread; its status starts empty and SetVersionStatus fills it in.
                    newItem = (ListViewItem)ctrl.Invoke(new AddItemsDlg(AddItems), new object[] { childNode.Name,
                                                            "Management", string.Empty });

                    langObj = new LangObj();
                    langObj.ServerFileName = childNode.InnerText;
                    langObj.Culture = childNode.Attributes["culture"].Value;
                    langObj.LangName = childNode.Name;
                    langObj.Item = newItem;

                    // Installed culture: compare against its mapped file. If that file is missing
                    // or has no version, GetTranslationVers gives Int32.MinValue and the row is
                    // marked new even though InstalledFileName is set.
                    if (cultToFileDict.ContainsKey(childNode.Attributes["culture"].Value))
                    {
                        SetVersionStatus(newItem,
                             Utilities.StringToInt(childNode.Attributes["version"].Value),
                                GetTranslationVers(Path.Combine(instLangPath, cultToFileDict[childNode.Attributes["culture"].Value])),
                                    ref langObj);

                        langObj.InstalledFileName = cultToFileDict[childNode.Attributes["culture"].Value];
                    }
                    // attempt to get instalation from default english language
                    else if (childNode.Attributes["culture"].Value == "en")
                    {
                        // English missing from the map still counts as installed when
                        // strings_en.ini has a version; then a download overwrites that file and
                        // adds no config entry.
                        SetVersionStatus(newItem, Utilities.StringToInt(childNode.Attributes["version"].Value),
                            GetTranslationVers(Path.Combine(instLangPath, defaultEnFile)), ref langObj);

                        langObj.InstalledFileName = defaultEnFile;
                    }
                    else
                    {
                        // Culture not installed: Int32.MinValue forces the "new" status, and the
                        // empty installed name goes unused because new files are saved under the
                        // server name.
                        SetVersionStatus(newItem,Utilities.StringToInt(childNode.Attributes["version"].Value),
                            int.MinValue,ref langObj);

                        langObj.InstalledFileName = string.Empty;
                    }

                    // downloadToolButton_Click reads the LangObj from each checked row through
                    // this Tag.
                    newItem.Tag = langObj;                   
                }
            }
        }

        /// <summary>
        /// Errors from Abort are swallowed so they cannot replace the exception being handled.
        /// </summary>
        private void AbortRequest(HttpWebRequest req)
        {
            try
            {
                if (req != null)
                    req.Abort();
            }
            catch { }
        }

        /// <summary>
        /// Builds a row whose subitems are, by index, 0 the empty item text under the check column,
        /// 1 name, 2 product and 3 status, and appends it to the list.
        /// </summary>
        public ListViewItem AddItems(string name, string product, string status)
        {
            ListViewItem item = new ListViewItem();
            item.SubItems.Add(name);
            item.SubItems.Add(product);
            item.SubItems.Add(status);

            languagestListView.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Sets the status subitem (index 3) and IsNew from two versions, where Int32.MinValue
        /// means nothing usable is installed. E.g. server 5 with installed 3 gives red "out of
        /// date", installed 5 or higher gives green "up to date", and MinValue gives blue "new"
        /// with IsNew true.
        /// </summary>
        private void SetVersionStatus(ListViewItem item,int avVers, int instVers,ref LangObj langObj)
        {
            int subItmInd = 3;
            if (instVers == Int32.MinValue)
            {
                // Per-subitem colours and fonts show only when the item's own style is not applied
                // to its subitems.
                item.UseItemStyleForSubItems = false;
                item.SubItems[subItmInd].Text = Language.GetTranslation("new");
                item.SubItems[subItmInd].ForeColor = System.Drawing.Color.Blue;
                item.SubItems[subItmInd].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

                langObj.IsNew = true;
            }
            else if (avVers > instVers)
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[subItmInd].Text = Language.GetTranslation("out of date");
                item.SubItems[subItmInd].ForeColor = System.Drawing.Color.Red;
                item.SubItems[subItmInd].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

                langObj.IsNew = false;
            }
            else
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[subItmInd].Text = Language.GetTranslation("up to date");
                item.SubItems[subItmInd].ForeColor = System.Drawing.Color.Green;
                item.SubItems[subItmInd].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

                langObj.IsNew = false;
            }
        }

        /// <summary>
        /// Reads the version from the first line of the file, taken as key=value. E.g. "version=7"
        /// gives 7, while a missing file, a line without '=' or a value that converts to 0 gives
        /// Int32.MinValue, which callers treat as not installed.
        /// </summary>
        private int GetTranslationVers(string filePath)
        {
            if (!File.Exists(filePath))
                return Int32.MinValue;

            string strVersion = string.Empty;

            using (StreamReader sr = new StreamReader(filePath))
            {
                string strFirst = sr.ReadLine();
                string[] result = strFirst.Split('=');
                if (result.Length == 1 || (result.Length > 1 &&
                    Utilities.StringToInt(result[1]) == 0))
                {
                    return Int32.MinValue;
                }
                strVersion = result[1];
            }

            return Utilities.StringToInt(strVersion);
        }

        /// <summary>
        /// Maps each culture to its file name from the children of the installed config's languages
        /// element. Children without a culture attribute are skipped, and for a repeated culture
        /// the first entry is kept. A missing or unreadable file throws to the caller, which stops
        /// MakeRequest.
        /// </summary>
        private Dictionary<string, string> GetInstalledCultureDict(string fileName)
        {
             Dictionary<string, string> cultToFileDict = new Dictionary<string, string>();
            
            try
            {
                XmlDocument file = new XmlDocument();
                string configPath = Path.Combine(instLangPath, fileName);
                file.Load(configPath);
                XmlNode langNodes = file.SelectSingleNode("languages");

                //for each language item stored in xml
                foreach (XmlNode langItem in langNodes.ChildNodes)
                {
                    if (langItem.Attributes["culture"] != null &&
                        !cultToFileDict.ContainsKey(langItem.Attributes["culture"].Value))
                    {
                        cultToFileDict.Add(langItem.Attributes["culture"].Value, langItem.InnerText);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cultToFileDict;

        }

        /// <summary>
        /// Copies the select-all box's state onto every row.
        /// </summary>
        private void HeaderCellEx_CheckBoxValueChanged(object sender, EventArgs e)
        {
            bool isChecked = ((CheckBox)sender).Checked;
            foreach (ListViewItem item in languagestListView.Items)
            {
                item.Checked = isChecked;
            }
        }

        /// <summary>
        /// Collects the LangObj of every checked row and starts DownloadFiles through AsyncOp. The
        /// list is wrapped in an ArrayList because DownloadFiles unpacks it from that single
        /// argument.
        /// </summary>
        private void downloadToolButton_Click(object sender, EventArgs e)
        {
             try
             {

               List<LangObj> selLanguages = new List<LangObj>();

               foreach (ListViewItem item in languagestListView.CheckedItems)
               {
                   if (item.Tag != null)
                       selLanguages.Add((LangObj)item.Tag);
               }

               if (selLanguages.Count > 0)
               {
                   ArrayList arg = new ArrayList();
                   arg.Add(selLanguages);
                   this.AsyncOp(arg, new System.Threading.ParameterizedThreadStart(DownloadFiles),
                       Language.GetTranslation("sysupdates.downloading"),false,false);

                   // The select-all box is cleared with its handler detached, so clearing it does
                   // not uncheck every row here; ItemUpdated unchecks each row as it is marked
                   // done.
                   if (this.checkAllCheckBox.Checked)
                   {
                       checkAllCheckBox.CheckedChanged -= new EventHandler(HeaderCellEx_CheckBoxValueChanged);
                       checkAllCheckBox.Checked = false;
                       checkAllCheckBox.Tag = 1;
                       checkAllCheckBox.CheckedChanged += new EventHandler(HeaderCellEx_CheckBoxValueChanged);
                   }
                 }

             }
             catch (Exception exc)
             {
                 // A WebException shows the HTTP server error text; any other exception reports
                 // this control's type name.
                 if (exc is WebException)
                     MessageBox.Show(String.Format("{0}: {1}", Language.GetTranslation("update.checker.httpservererr"), exc.Message),
                                 Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                 else
                     MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + exc.Message,
                                 Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
        }

        /// <summary>
        /// Writes files in list order and sends row updates through Invoke. A failure on any one
        /// file throws out of the loop, so later languages are skipped and no config entry is added
        /// for new ones.
        /// </summary>
        private void DownloadFiles(object args)
        {
            List<LangObj> selLanguages = (args as ArrayList)[0] as List<LangObj>;
            List<LangObj> updLangList = null;

            foreach (var langOption in selLanguages)
            {
                WriteLangFile(langOption);

                // An installed language only needs its file replaced, so its row is marked at
                // once. A new one also needs a config entry, so it is marked after
                // UpdateLangConfigFile saves.
                if (langOption.IsNew)
                {
                    if (updLangList == null)
                        updLangList = new List<LangObj>();

                    updLangList.Add(langOption);
                }
                else
                    this.Invoke(new UpdateItemDlg(ItemUpdated), new object[] { langOption.Item });               
            }

            if (updLangList != null)
            {
                UpdateLangConfigFile(updLangList, Path.Combine(instLangPath,managConfigFile));

                // Clears the cached list of available languages held in Utilities.
                Utilities.AvLAnguages = null;

                //reset language file in management
                HttpWebResponse resp=null;
                try
                {
                    // Refreshes the language combo on the UI thread, then sends a GET with
                    // reset_lang=reset to the local management site. The value from
                    // GetWebPath("management") fills the {0} after the host; the response body is
                    // ignored and only closed.
                    this.Invoke(new System.Threading.ThreadStart(Context.ResetLangCombo));
                    string requestUrl = String.Format("http://127.0.0.1:{0}/index.aspx?reset_lang=reset",GenericUtilsNet.GlobalFcts.GetWebPath("management"));
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(requestUrl);
                    resp = (HttpWebResponse)req.GetResponse();
                }
                catch (Exception exc)
                {
                    throw exc;
                }
                finally
                {
                    if (resp != null)
                       resp.Close();
                }
            }
        }

        /// <summary>
        /// Marks a row as done: unchecks it and sets its status subitem (index 3) to green "up to
        /// date", the same look SetVersionStatus gives.
        /// </summary>
        private void ItemUpdated(ListViewItem item)
        {
            int subItmInd = 3;

            item.Checked = false;
            item.UseItemStyleForSubItems = false;
            item.SubItems[subItmInd].Text = Language.GetTranslation("up to date");
            item.SubItems[subItmInd].ForeColor = System.Drawing.Color.Green;
            item.SubItems[subItmInd].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

        }

        private delegate void UpdateItemDlg(ListViewItem item);

        /// <summary>
        /// Adds or updates one element per new language under the config's languages element, found
        /// by LangName. An element of that name with the same culture gets its text replaced by the
        /// server file name. Otherwise a new element is appended, even if one of that name exists
        /// with another culture. Rows are marked only after the file is saved.
        /// </summary>
        private void UpdateLangConfigFile(List<LangObj> langLst, string path)
        {
            XmlDocument dom = new XmlDocument();
            dom.Load(path);
            XmlNode languageNode = dom.SelectSingleNode("languages");

            foreach (LangObj langItem in langLst)
            {               
                XmlNode item = languageNode.SelectSingleNode(langItem.LangName);

                if (item != null && item.Attributes["culture"] != null &&
                    item.Attributes["culture"].Value == langItem.Culture)
                {
                    item.InnerText = langItem.ServerFileName;
                }
                else
                {
                    XmlElement element = dom.CreateElement(langItem.LangName);

                    element.SetAttribute("culture", langItem.Culture);
                        
                    element.AppendChild(dom.CreateTextNode(langItem.ServerFileName));
                    languageNode.AppendChild(element);
                }
            }
            
            dom.Save(path);

            foreach (LangObj item in langLst)
            {
                this.Invoke(new UpdateItemDlg(ItemUpdated), new object[] { item.Item });
            }

        }

        /// <summary>
        ///  Creates and writes to a langauge option to a file. If the already installed
        ///  language file is to be updated, then use that file name when saving,
        ///  otherwise save it to a new file name
        /// </summary>
        /// <param name="languageOpt">the language option whose file is downloaded</param>
        private void WriteLangFile(LangObj languageOpt)
        {
            HttpWebResponse rsp = null;

            try
            {
                // The URL is the language base link plus the server file name.
                string filelink = string.Format("{0}/{1}", _langFileLink, languageOpt.ServerFileName);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(filelink);
                rsp = (HttpWebResponse)request.GetResponse();

                Stream tempZipFile = rsp.GetResponseStream();

                // New languages are saved under the server's file name; installed ones overwrite
                // the local file they already use, which may have a different name.
                string overWriteFile = languageOpt.IsNew?languageOpt.ServerFileName:languageOpt.InstalledFileName;
                string filePath = GetLangFilePath(overWriteFile);

                Utilities.WriteFile(ref tempZipFile, filePath);
            }
            catch (Exception exc)
            {
                // The wrapped message names the server file so the failing language can be
                // identified.
                throw new Exception(string.Format("{0} \r\n While downloading the following file: {1}", exc.Message, languageOpt.ServerFileName));
            }
            finally
            {
                if (rsp != null)
                    rsp.Close();
            }
        }

        /// <summary>
        /// Resolves fileName inside instLangPath, or the current directory if that is empty, and
        /// throws if the result lands outside. The base gets one trailing separator so a sibling
        /// folder such as "lang2" cannot pass the prefix test for "lang". E.g. "..\x.ini" resolves
        /// to the parent folder and is rejected.
        /// </summary>
        private string GetLangFilePath(string fileName)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(instLangPath) ? "." : instLangPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The file name points outside the language folder: " + fileName);
            return fullPath;
        }

        #endregion
        
    }
}
