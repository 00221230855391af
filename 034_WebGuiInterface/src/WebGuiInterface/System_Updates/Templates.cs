/*
 * Lists downloadable provisioning templates for one family (gateway, provider or phones), marks
 * each as new, out of date or up to date against the installed copy, and downloads the rows the
 * user checks. The constructor fixes the family name, which sets both the remote base link and the
 * local folder name. MakeRequest reads the remote index, adds one row per entry through AddRows on
 * the control's thread, and stores a TemplateObj in each row's Tag. The download button gathers
 * the checked rows' tags and hands them to DownloadFiles through AsyncOp; each saved file turns
 * its row green through ItemUpdated. MakeRequest must run before any download, since it sets
 * _baseTemplPath and the row tags that downloads rely on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Xml;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Path = System.IO.Path;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using FileMode = System.IO.FileMode;
using Stream = System.IO.Stream;
using Directory = System.IO.Directory;
using FileStream = System.IO.FileStream;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.System_Updates
{
    public class Templates : Updates
    {
        #region Structure

        /// <summary>
        /// Per-row record kept in ListViewItem.Tag: the remote file name, the display name, an
        /// optional image file name and the row itself, so a download can update that row later.
        /// Being a struct, casting it back out of Tag gives a copy.
        /// </summary>
        private struct TemplateObj
        {
            private string fileName;
            private string templateName;
            private string image;
            private ListViewItem item;

            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }

            public string TemplateName
            {
                get { return templateName; }
                set { templateName = value; }
            }

            public string Image
            {
                get { return image; }
                set { image = value; }
            }

            public ListViewItem Item
            {
                get { return item; }
                set { item = value; }
            }
        }
        #endregion

        #region Enums

        /// <summary>
        /// Chooses the template family; the constructor maps each value to a lowercase name used in
        /// both the remote link and the local folder.
        /// </summary>
        public enum TemplatesPages
        {
            Gateway,
            Provider,
            Phones
        }
        #endregion

        #region Variables
        /// <summary>
        /// Remote base for this family: UpdatesPath with trailing slashes or backslashes trimmed,
        /// then "/templates/" and the family name, so a path ending in "/" gives
        /// ".../templates/gateway" with no doubled slash.
        /// </summary>
        private string _baseTemplateLink;
        /// <summary>
        /// Local folder for this family under the application path; assigned only in MakeRequest,
        /// and both downloads and IsInsideTemplatesFolder build on it.
        /// </summary>
        private string _baseTemplPath;
        private string _templateName;
        private TemplatesPages _pageType;
        #endregion

        #region Public Dlgs

        /// <summary>
        /// Signature used to run AddRows on the control's thread from the request thread.
        /// </summary>
        public delegate ListViewItem AddRowDlg(string name, string status, string desc);

        /// <summary>
        /// Signature used to run ItemUpdated on the control's thread from the download worker.
        /// </summary>
        public delegate void ItemUpdatedDlg(ListViewItem item);
        #endregion

        #region Constructor

        public Templates(TemplatesPages page)
        {
            InitializeComponent();
            _pageType = page;
            // There is no default case, so a value outside the three leaves _templateName null and
            // the link ends in "/templates/".
            switch (page)
            {
                case TemplatesPages.Gateway: _templateName = "gateway";
                      break;
                case TemplatesPages.Provider: _templateName = "provider";
                      break;
                case TemplatesPages.Phones: _templateName = "phones";
                      break;
            }


            _baseTemplateLink = Utilities.UpdatesPath.TrimEnd('/', '\\') + "/templates/" + _templateName;
            // Sets up the list view's image list before any rows are added.
            templatesListView.InitImageList();
            
            // Blank 27-pixel column inserted at index 0 sits under the row checkboxes, which is
            // why the status cell is SubItems[2] elsewhere.
            ColumnHeader selectableheader = new ColumnHeader
            {
                Text = " ",
                Width = 27
            };
            templatesListView.Columns.Insert(0, selectableheader);
            // Wired here rather than in InitializeComponent so the download handler can detach and
            // reattach it while resetting the box.
            checkAllCheckBox.CheckedChanged += HeaderCellEx_CheckBoxValueChanged;
        }
        #endregion
        #region Control Event Handlers
        /// <summary>
        /// Copies the header checkbox state onto every row, checking or clearing all of them at
        /// once.
        /// </summary>
        private void HeaderCellEx_CheckBoxValueChanged(Object sender, EventArgs e)
        {
            bool allCheked = ((CheckBox)sender).Checked;
            foreach (ListViewItem i in templatesListView.Items)
                i.Checked = allCheked;
        }
        #endregion

        #region Requests

        /// <summary>
        /// Fetches "&lt;family&gt;template.xml" from the remote base, e.g.
        /// ".../templates/phones/phonestemplate.xml", and adds one row per child of the root "doc"
        /// element. Every child needs name, version, fileName, image and description elements; a
        /// missing one yields a null node, the InnerText read throws, and the loop stops with
        /// earlier rows already shown. On any error the request is aborted and the exception
        /// rethrown, except a thread abort, which just returns.
        /// </summary>
        public override void MakeRequest(BaseControl ctrl)
        {
            HttpWebRequest req = null;
            HttpWebResponse resp = null;
            try
            {
                _baseTemplPath = Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, _templateName));

                req = (HttpWebRequest)HttpWebRequest.Create(_baseTemplateLink + string.Format("/{0}template.xml", _templateName));

                using (resp = (HttpWebResponse)req.GetResponse())
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external references and DTDs in the downloaded document
                    // are not fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(resp.GetResponseStream());

                    // Get product node
                    XmlNode productNode = doc.SelectSingleNode("doc");

                    XmlNode fileVersionNode;                    
                    string fileVersion;

                    string itemName;
                    string fileName;

                    string image;
                    string description;
                    string instTempPath;

                    foreach (XmlNode fileNode in productNode.ChildNodes)
                    {
                        fileVersionNode = fileNode.SelectSingleNode("name");
                        itemName = fileVersionNode.InnerText;

                        fileVersionNode = fileNode.SelectSingleNode("version");
                        fileVersion = fileVersionNode.InnerText;

                        fileVersionNode = fileNode.SelectSingleNode("fileName");
                        fileName = fileVersionNode.InnerText;

                        fileVersionNode = fileNode.SelectSingleNode("image");
                        image = fileVersionNode.InnerText;

                        fileVersionNode = fileNode.SelectSingleNode("description");
                        description = fileVersionNode.InnerText;

                        // Local path of the installed copy, read by SetVersionStatus to get the
                        // installed version.
                        instTempPath = Path.Combine(_baseTemplPath, fileName);

                        // Added with an empty status; SetVersionStatus fills the status cell
                        // straight afterwards.
                        ListViewItem item =
                            (ListViewItem) ctrl.Invoke(new AddRowDlg(AddRows), new object[]
                                                                                   {
                                                                                       itemName,
                                                                                       string.Empty,
                                                                                       description
                                                                                   });

                        TemplateObj templObj = new TemplateObj
                                               {
                                                   FileName = fileName,
                                                   TemplateName = itemName,
                                                   Image = image,
                                                   Item = item
                                               };

                        SetVersionStatus(item, fileVersion, instTempPath);

                        // The tag is what the download button reads; rows left without a tag,
                        // because the loop threw first, are skipped when downloading.
                        item.Tag = templObj;
                    }
                }
            }
            catch (Exception exc)
            {
                AbortRequest(req);
                if (exc is ThreadAbortException)
                {
                    return;
                }
                throw exc;
            }
        }

        /// <summary>
        /// Leaves the item's own text empty for the checkbox column, so name, status and
        /// description land at SubItems 1, 2 and 3.
        /// </summary>
        public ListViewItem AddRows(string name, string status, string description)
        {
            ListViewItem item = new ListViewItem();

            item.SubItems.Add(name);
            item.SubItems.Add(status);
            item.SubItems.Add(description);
       
            templatesListView.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Returns 0 when the file is missing or holds no version text. It streams forward to the
        /// first element named "header" (any case), then to the next "version" element after it,
        /// then to the first text node after that, and parses it with Utilities.StringToInt;
        /// "&lt;header&gt;&lt;version&gt;12&lt;/version&gt;&lt;/header&gt;" gives 12. Once "header"
        /// is found the inner loops read to the end, so the outer loop does not resume. Read errors
        /// close the reader and are rethrown.
        /// </summary>
        private int GetProvisioningVersion(string filePath)
        {
            XmlTextReader provDoc = null;
            try
            {
                if (!File.Exists(filePath))
            {
                return 0;
            }
                provDoc = new XmlTextReader(filePath);
                provDoc.XmlResolver = null;
                while(provDoc.Read())
                { 
                    if ((provDoc.NodeType == XmlNodeType.Element) &&
                        provDoc.Name.ToLower().Equals("header"))
                    {
                        while(provDoc.Read())
                        {
                            if ((provDoc.NodeType == XmlNodeType.Element) &&
                                provDoc.Name.ToLower().Equals("version"))
                            {
                                while(provDoc.Read())
                                {
                                    if (provDoc.NodeType == XmlNodeType.Text)
                                    {
                                        string version = provDoc.Value;
                                        provDoc.Close();
                                        return Utilities.StringToInt(version);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                if (provDoc != null)
                {
                    provDoc.Close();
                }
                throw exp;
            }

            if (provDoc != null)
            {
                provDoc.Close();
            }
            return 0;            
        }

        /// <summary>
        /// The installed version starts at -1 and stays there if reading the file throws, since
        /// that error is swallowed. Installed 0 (file missing or no version) shows blue "new";
        /// otherwise a parsed available version greater than the installed one shows red "out of
        /// date", and anything else green "up to date". With available "5": installed 3 gives out
        /// of date, installed 5 or 7 gives up to date, and an unreadable file (-1) gives out of
        /// date.
        /// </summary>
        private void SetVersionStatus(ListViewItem item, string avVers, string instVersPath)
        {
            int instVers = -1;
            try
            {
                instVers = GetProvisioningVersion(instVersPath);
            }
            catch
            { }
            // Status cell index: 0 is the empty checkbox text, 1 the name, 2 the status.
            const int index = 2;
            if (instVers == 0)
            {
                // Needed in each branch so the cell's own colour and font are used rather than the
                // row's style.
                item.UseItemStyleForSubItems = false;                
                item.SubItems[index].Text = Language.GetTranslation("new");
                item.SubItems[index].ForeColor = Color.Blue;
                item.SubItems[index].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);                
                
            }
            else if (Utilities.StringToInt(avVers).CompareTo(instVers) > 0)
            {
                item.UseItemStyleForSubItems = false;                
                item.SubItems[index].Text = Language.GetTranslation("out of date");
                item.SubItems[index].ForeColor = Color.Red;
                item.SubItems[index].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);                
            }
            else
            {
                item.UseItemStyleForSubItems = false;                
                item.SubItems[index].Text = Language.GetTranslation("up to date");
                item.SubItems[index].ForeColor = Color.Green;
                item.SubItems[index].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);                
            }
        }

        /// <summary>
        /// Aborts the request and swallows any error from aborting, so cleanup never replaces the
        /// exception being handled.
        /// </summary>
        private void AbortRequest(HttpWebRequest req)
        {
            try
            {
                if (req != null)
                {
                    req.Abort();
                }
            }
            catch { }
        }

        #endregion

        #region Events

        /// <summary>
        /// Collects copies of the checked rows' TemplateObj tags; when none are checked nothing
        /// happens. The list is passed as the first element of an ArrayList, which is the shape
        /// DownloadFiles unpacks.
        /// </summary>
        private void downloadToolButton_Click(object sender, EventArgs e)
        {
            List<TemplateObj> templates = new List<TemplateObj>();
            
            foreach (ListViewItem i in templatesListView.CheckedItems)
            {
                if (i.Tag != null)
                {
                    templates.Add((TemplateObj) (i.Tag));
                }
            }

            if (templates.Count > 0)
            {
                try
                {
                    ArrayList args = new ArrayList();
                    args.Add(templates);
                    AsyncOp(args, DownloadFiles,
                        Language.GetTranslation("sysupdates.downloading"), false, false);

                    // Clears the header box with its handler detached, so the rows stay checked
                    // while downloading; each row is unchecked by ItemUpdated only once its own
                    // download succeeds.
                    if (checkAllCheckBox.Checked)
                    {
                        checkAllCheckBox.CheckedChanged -= HeaderCellEx_CheckBoxValueChanged;
                        checkAllCheckBox.Checked = false;
                        checkAllCheckBox.Tag = 1;
                        checkAllCheckBox.CheckedChanged += HeaderCellEx_CheckBoxValueChanged;
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(String.Format("{0} Error: {1}",
                        Language.GetTranslation("An exception occurred "), exp.Message),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Downloads each template on its own: a failure shows a message and the loop moves on to
        /// the next entry, so one bad file does not stop the rest. Both files are written under
        /// _baseTemplPath from MakeRequest.
        /// </summary>
        private void DownloadFiles(object args)
        {
            ArrayList arList = args as ArrayList;
            List<TemplateObj> templates = arList[0] as List<TemplateObj>;
            HttpWebRequest req;
            HttpWebResponse resp;
            Stream vfile;
            foreach (TemplateObj tp in templates)
            {
                req = null;
                resp = null;
                try
                {
                    string filePath = Path.Combine(_baseTemplPath, tp.FileName);
                    // Rejects names from the remote index that resolve outside the local folder,
                    // such as one starting with "..\", before anything is requested or written.
                    if (!IsInsideTemplatesFolder(filePath))
                    {
                        throw new InvalidOperationException("Invalid template file name: " + tp.FileName);
                    }

                    req = (HttpWebRequest)HttpWebRequest.Create(Path.Combine(_baseTemplateLink, tp.FileName));

                    resp = (HttpWebResponse)req.GetResponse();
                    vfile = resp.GetResponseStream();
                    // Writes the response stream to the local file, replacing the installed copy.
                    Utilities.WriteFile(ref vfile, filePath);
                    // The image is fetched only when one is named, its path stays inside the
                    // folder, and it is not already on disk. Image errors are ignored so the
                    // template still counts as updated.
                    if (!string.Empty.Equals(tp.Image) &&
                        IsInsideTemplatesFolder(Path.Combine(_baseTemplPath, tp.Image)) &&
                        !File.Exists(Path.Combine(_baseTemplPath, tp.Image)))
                    {
                        HttpWebResponse imageResp = null;
                        try
                        {
                            req = (HttpWebRequest)HttpWebRequest.Create(Path.Combine(_baseTemplateLink, tp.Image));
                            imageResp = (HttpWebResponse)req.GetResponse();
                            vfile = imageResp.GetResponseStream();
                            Utilities.WriteFile(ref vfile, Path.Combine(_baseTemplPath, tp.Image));
                        }
                        catch
                        { }
                        finally
                        {
                            if (imageResp != null)
                            {
                                imageResp.Close();
                            }
                        }
                    }
                    // Marks the row up to date on the control's thread; reached only after the
                    // main file was written.
                    Invoke(new ItemUpdatedDlg(ItemUpdated), tp.Item);
                }
                catch (Exception exc)
                {
                    // Web errors are reported by kind: 404 shows an information box with the
                    // failing link, no response at all means the server was not reached, and any
                    // other response shows the HTTP error text. Other exceptions get a generic
                    // message naming this control's type.
                    if (exc is WebException)
                    {
                        AbortRequest(req);
                        if ((exc as WebException).Response is HttpWebResponse &&
                                  ((exc as WebException).Response as HttpWebResponse).StatusCode ==
                                  HttpStatusCode.NotFound)
                        {
                            Invoke(new ShowMessageBoxDel(ShowMessageBox),
                                                  string.Format("{0}:{1}",
                                                                Language.GetTranslation(
                                                                    "update.checker.filenotfound"),
                                                                Path.Combine(_baseTemplateLink, tp.FileName)),
                                                  Language.GetTranslation("BRIVOLIA Interface"), System.Windows.Forms.MessageBoxButtons.OK,
                                                  System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            if ((exc as WebException).Response == null)
                            {
                                Invoke(new ShowMessageBoxDel(ShowMessageBox),
                                                      Language.GetTranslation(
                                                          "update.checker.servernotreached"),
                                                      Language.GetTranslation("BRIVOLIA Interface"),
                                                      System.Windows.Forms.MessageBoxButtons.OK,
                                                      System.Windows.Forms.MessageBoxIcon.Error);
                            }
                            else
                            {
                                Invoke(new ShowMessageBoxDel(ShowMessageBox),
                                                      string.Format(
                                                          "{0}: {1}",
                                                          Language.GetTranslation(
                                                              "update.checker.httpservererr"),
                                                          exc.Message),
                                                      Language.GetTranslation("BRIVOLIA Interface"), System.Windows.Forms.MessageBoxButtons.OK,
                                                      System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        Invoke(new ShowMessageBoxDel(ShowMessageBox),
                                              Language.GetTranslation("An exception occurred ") + GetType().Name +
                                              " Error: " +
                                              exc.Message, Language.GetTranslation("BRIVOLIA Interface"),
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    // Closes the main response whether the download succeeded or not; the image
                    // response is closed in its own finally.
                    if (resp != null)
                    {
                        resp.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Normalises both paths and appends a separator to the base, so a sibling with the same
        /// prefix fails: with base "...\templates\gateway", a path in "...\templates\gateway2\" is
        /// rejected. The comparison ignores case.
        /// </summary>
        private bool IsInsideTemplatesFolder(string path)
        {
            string basePath = Path.GetFullPath(_baseTemplPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Unchecks the row and shows green "up to date" without reading the new file's version
        /// back.
        /// </summary>
        private void ItemUpdated(ListViewItem item)
        {
            const int index = 2;
            item.Checked = false;
            item.UseItemStyleForSubItems = false;            
            item.SubItems[index].Text = Language.GetTranslation("up to date");
            item.SubItems[index].ForeColor = Color.Green;
            item.SubItems[index].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);                     
        }        
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.descriptionColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.templatesToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.nameColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.checkAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.templatesListView = new Gizmox.WebGUI.Forms.ListView();
            this.SuspendLayout();
            // 
            // statusColumn
            // 
            this.statusColumn.Image = null;
            this.statusColumn.Text = "sysupdates.grid.status";
            this.statusColumn.Width = 110;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Image = null;
            this.descriptionColumn.Text = "sysupdates.grid.description";
            this.descriptionColumn.Width = 300;
            // 
            // templatesToolBar
            // 
            this.templatesToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.templatesToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.templatesToolBar.BackColor = System.Drawing.Color.Gainsboro;
            this.templatesToolBar.BorderWidth = 2;
            this.templatesToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.downloadToolButton});
            this.templatesToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.templatesToolBar.DragHandle = false;
            this.templatesToolBar.DropDownArrows = false;
            this.templatesToolBar.ImageList = null;
            this.templatesToolBar.Location = new System.Drawing.Point(0, 0);
            this.templatesToolBar.MenuHandle = false;
            this.templatesToolBar.Name = "templatesToolBar";
            this.templatesToolBar.RightToLeft = false;
            this.templatesToolBar.ShowToolTips = true;
            this.templatesToolBar.TabIndex = 1;
            // 
            // downloadToolButton
            // 
            this.downloadToolButton.CustomStyle = "";
            this.downloadToolButton.Image = new IconResourceHandle(@"download.png");
            this.downloadToolButton.ImageKey = null;
            this.downloadToolButton.Name = "downloadToolButton";
            this.downloadToolButton.Pushed = true;
            this.downloadToolButton.Size = 24;
            this.downloadToolButton.Text = "versup.dwnselbtn";
            this.downloadToolButton.ToolTipText = "";
            this.downloadToolButton.Click += new System.EventHandler(this.downloadToolButton_Click);
            // 
            // nameColumn
            // 
            this.nameColumn.Image = null;
            this.nameColumn.Text = "sysupdates.grid.name";
            this.nameColumn.Width = 300;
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
            // templatesListView
            // 
            this.templatesListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.templatesListView.CheckBoxes = true;
            this.templatesListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.nameColumn,
            this.statusColumn,
            this.descriptionColumn});
            this.templatesListView.DataMember = null;
            this.templatesListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.templatesListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.templatesListView.ItemsPerPage = 20;
            this.templatesListView.Location = new System.Drawing.Point(0, 28);
            this.templatesListView.Name = "templatesListView";
            this.templatesListView.Size = new System.Drawing.Size(835, 359);
            this.templatesListView.TabIndex = 0;
            this.templatesListView.FullRowSelect = true;
            // 
            // Templates
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.checkAllCheckBox);
            this.Controls.Add(this.templatesListView);
            this.Controls.Add(this.templatesToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(835, 387);
            this.Text = "GatewayTemplates";
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ColumnHeader statusColumn;
        private ColumnHeader descriptionColumn;
        private ToolBar templatesToolBar;
        private ToolBarButton downloadToolButton;
        private ColumnHeader nameColumn;
        private CheckBox checkAllCheckBox;
        /// <summary>
        /// Gets a blank checkbox column inserted at index 0 by the constructor, after the designer
        /// adds the name, status and description columns.
        /// </summary>
        private ListView templatesListView;
    }
}
