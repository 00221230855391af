/*
 * Lists one downloadable item, the phone devices definition. Its status compares the build number
 * in a remote otherupdates.xml with the PHONEDEVICESVERSION parameter, and the user can download
 * it. MakeRequest fetches the XML, and AddItemToList builds the row, storing the version, the link
 * and the row itself in an OtherUpdatesObj kept in Tag. The download button passes the checked
 * row's tag to a background operation, which fetches the device list from the link, creates or
 * updates PhoneModel records keyed by user agent identifier, and records the version in the
 * parameter; the row is then marked up to date. Checking a row unchecks the others.
 */
using System;
using System.Xml;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Security.Permissions;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using Microsoft.VisualBasic.FileIO;
using System.Collections;
using Microsoft.Win32;
using System.IO;


using WebGuiInterface.Base_Controls;
using WebGuiInterface.System_Updates;

using SOLLAVEX.Configuration;
using ListViewItem = System.Windows.Forms.ListViewItem;



namespace WebGuiInterface.System_Updates
{
    public class OtherUpdates : Updates
    {      
        private System.ComponentModel.IContainer components;
        private ListView othersUpListView;
        private ColumnHeader nameColumn;
        private ColumnHeader statusColumn;
        private ToolBarButton downloadToolButton;
        private ToolBar templatesToolBar;
        /// <summary>
        /// Base address for the index file; built once in the constructor from
        /// Utilities.UpdatesPath.
        /// </summary>
        private string _otherUpdatesLink;

        /// <summary>
        /// Kept in each row's Tag: the published version and link read from the XML, and a
        /// reference back to the row so UpdateItemStatus can restyle it after a download.
        /// </summary>
        private class OtherUpdatesObj
        {
            private string _version;
            private string _link;
            private ListViewItem _item;

            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }

            public string Link
            {
                get { return _link; }
                set { _link = value; }
            }

            public ListViewItem Item
            {
                get { return _item; }
                set { _item = value; }
            }
        }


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
            this.othersUpListView = new Gizmox.WebGUI.Forms.ListView();
            this.nameColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.statusColumn = new Gizmox.WebGUI.Forms.ColumnHeader();
            this.downloadToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.templatesToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.SuspendLayout();
            // 
            // othersUpListView
            // 
            this.othersUpListView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.othersUpListView.CheckBoxes = true;
            this.othersUpListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
            this.nameColumn,
            this.statusColumn});
            this.othersUpListView.DataMember = null;
            this.othersUpListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.othersUpListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
            this.othersUpListView.ItemsPerPage = 20;
            this.othersUpListView.Location = new System.Drawing.Point(0, 0);
            this.othersUpListView.Name = "othersUpListView";
            this.othersUpListView.Size = new System.Drawing.Size(840, 421);
            this.othersUpListView.TabIndex = 0;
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
            // OtherUpdates
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.othersUpListView);
            this.Controls.Add(this.templatesToolBar);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(840, 421);
            this.Text = "ProvisioningUpdates";
            this.ResumeLayout(false);

        }
        #endregion

        public OtherUpdates()
        {
            InitializeComponent();
            // Trailing slashes and backslashes are removed first, so "base/" becomes
            // "base/otherupdates" and never "base//otherupdates".
            _otherUpdatesLink = Utilities.UpdatesPath.TrimEnd(new char[] { '/', '\\' }) + "/otherupdates";
            othersUpListView.InitImageList();
            // The inserted leading column holds the checkboxes and lines up with sub-item 0, so
            // name and status fall at sub-item indexes 1 and 2; that is why AddItemToList and
            // UpdateItemStatus use columncount 2.
            ColumnHeader chCheck = new ColumnHeader();
            chCheck.Text = " ";
            chCheck.Width = 27;
            this.othersUpListView.Columns.Insert(0, chCheck);
            this.othersUpListView.ItemCheck += new ItemCheckEventHandler(othersUpListView_ItemCheck);
        }

        private delegate void AddItemDlg(ListViewItem item);

        /// <summary>
        /// The installed version comes from the PHONEDEVICESVERSION parameter and stays empty when
        /// the parameter doesn't exist. GetBuildNumber reads an empty version as 0, so any
        /// published build above 0 then shows as out of date.
        /// </summary>
        public override void MakeRequest(BaseControl ctrl)
        {
            HttpWebResponse res = null;
            HttpWebRequest req = null;
            PhoneSystem ps = PhoneSystem.Root;
            
            try
            {

                Parameter browserparam = ps.GetParameterByName("PHONEDEVICESVERSION");
                string installedVersion = string.Empty;
                if (browserparam != null)
                    installedVersion = browserparam.Value.Trim();

                req = (HttpWebRequest)HttpWebRequest.Create(_otherUpdatesLink + "/otherupdates.xml");
                using (res = (HttpWebResponse)req.GetResponse())
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(res.GetResponseStream());
                    
                    XmlNode node = null;
                    // Only the updates/devices element is read; when it is missing a row is still
                    // added, showing the invalid-node status.
                    node = xmlDoc.SelectSingleNode("updates/" + "devices");
                    AddItemToList(node, Language.GetTranslation("versup.phpautodetgr.title"), installedVersion, ctrl);
                }

            }
            catch (Exception ex)
            {
                // On any failure the request is aborted; a ThreadAbortException ends the method
                // quietly, while other errors are rethrown to the caller.
                AbortRequest(req);
                if (ex is ThreadAbortException)
                {
                    return;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Picks the status by checking, in order, that the devices element, its version child and
        /// its link child exist; the first one missing sets a red error text. With all three
        /// present, the status is red "out of date" only when the published build number is greater
        /// than the installed one, and green "up to date" otherwise, so equal builds count as
        /// current. Example: published "1.0.25" against installed "1.0.20" compares 25 with 20 and
        /// shows out of date.
        /// </summary>
        private void AddItemToList(XmlNode parentNode, string componentName, string installVers, BaseControl ctrl)
        {
            int columncount = 2;
            ListViewItem item = new ListViewItem();
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(componentName);
            OtherUpdatesObj otherUpdatesObj = new OtherUpdatesObj();

            if (parentNode != null)
            {
                XmlNode versionNode = parentNode.SelectSingleNode("version");
                if (versionNode != null)
                {
                    otherUpdatesObj.Version = versionNode.InnerText.Trim();
                    XmlNode linkNode = parentNode.SelectSingleNode("link");
                    if (linkNode != null)
                    {
                        otherUpdatesObj.Link = linkNode.InnerText.Trim();
                        if (GetBuildNumber(otherUpdatesObj.Version.Trim()) > GetBuildNumber(installVers.Trim()))
                        {
                            item.SubItems.Add(Language.GetTranslation("out of date"));
                            item.SubItems[columncount].ForeColor = Color.Red;
                        }
                        else
                        {
                            item.SubItems.Add(Language.GetTranslation("up to date"));
                            item.SubItems[columncount].ForeColor = Color.Green;
                        }
                    }
                    else
                    {
                        item.SubItems.Add(Language.GetTranslation("versup.invalidlink"));
                        item.SubItems[columncount].ForeColor = Color.Red;
                    }
                }
                else
                {
                    item.SubItems.Add(Language.GetTranslation("versup.invalidversion"));
                    item.SubItems[columncount].ForeColor = Color.Red;
                }
            }
            else
            {
                item.SubItems.Add(Language.GetTranslation("versup.invalidnode"));
                item.SubItems[columncount].ForeColor = Color.Red;
            }

            // Applies to whichever status text was set above; the cell keeps its own colour and
            // font because UseItemStyleForSubItems is false.
            item.SubItems[columncount].Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            ctrl.Invoke(new AddItemDlg(AddItem), new object[] { item });
            otherUpdatesObj.Item = item;
            item.Tag = otherUpdatesObj;
        }

        private void AddItem(ListViewItem item)
        {
            this.othersUpListView.Items.Add(item);
        }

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
        /// Returns the third dot-separated part when there are at least three parts, otherwise the
        /// first part; text that doesn't parse gives 0. Examples: "15.5.3500" gives 3500, "3500"
        /// gives 3500, "2.1" gives 2, and "" gives 0.
        /// </summary>
        private int GetBuildNumber(string version)
        {
            string[] versionNumbers = version.Split(new char[] { '.' });
            int retVal = 0;

            if (versionNumbers.Length >= 3)
            {
                int.TryParse(versionNumbers[2].Trim(), out retVal);
                return retVal;
            }
            else
            {
                int.TryParse(versionNumbers[0].Trim(), out retVal);
                return retVal;
            }
           
        }

        /// <summary>
        /// Does nothing when no row is checked and otherwise uses only the first checked row; the
        /// ItemCheck handler keeps at most one checked.
        /// </summary>
        private void downloadToolButton_Click(object sender, EventArgs e)
        {
            if (othersUpListView.CheckedItems.Count == 0)
                return;

            ListViewItem item = othersUpListView.CheckedItems[0];
            OtherUpdatesObj objTag = item.Tag as OtherUpdatesObj;
            DownLoadDevices(objTag);
        }

        /// <summary>
        /// Wraps the tag in an ArrayList for AsyncOp, which is given DownLoadPhoneDevicesTh and a
        /// "downloading" caption. The row is marked up to date only if AsyncOp returns without
        /// throwing. Errors reaching the catch show a message: a 404 means no updates, a
        /// WebException without a response means the server was not reached, other HTTP errors show
        /// their text, and anything else shows a generic error.
        /// </summary>
        private void DownLoadDevices(OtherUpdatesObj objTag)
        {
            try
            {
                ArrayList fileList = new ArrayList();
                fileList.Add(objTag);
                AsyncOp(fileList, new ParameterizedThreadStart(DownLoadPhoneDevicesTh), Language.GetTranslation("sysupdates.downloading"), false, false);
                UpdateItemStatus(objTag.Item);
            }
            catch (System.Exception err)
            {
                if (err is System.Net.WebException)
                {
                    if ((err as System.Net.WebException).Response is System.Net.HttpWebResponse && ((err as System.Net.WebException).Response as System.Net.HttpWebResponse).StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        MessageBox.Show(Language.GetTranslation("update.checker.noupdates"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if ((err as System.Net.WebException).Response == null)
                    {
                        MessageBox.Show(Language.GetTranslation("update.checker.servernotreached"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(string.Format("{0}: {1}", Language.GetTranslation("update.checker.httpservererr"), err.Message), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + err.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Imports nothing when ContentLength is not positive, including an unknown length of -1;
        /// the response is still closed. For each device element with an id attribute, an existing
        /// model with the same trimmed id is skipped only when all seven fields are present and
        /// equal to its values. Otherwise, or when no model has that id, every field is written
        /// from the XML and saved.
        /// </summary>
        private void DownLoadPhoneDevicesTh(object obj)
        {
            OtherUpdatesObj objTag = (obj as ArrayList)[0] as OtherUpdatesObj;
            HttpWebRequest req = null;
            HttpWebResponse res = null;
            try
            {
                req = (HttpWebRequest)HttpWebRequest.Create(objTag.Link);
                res = (HttpWebResponse)req.GetResponse();

                PhoneSystem ps = PhoneSystem.Root;
                if (res.ContentLength > 0)
                {
                    XmlDocument xmlDocDevices = new XmlDocument();
                    xmlDocDevices.Load(new StreamReader(res.GetResponseStream()));

                    XmlNodeList devicesList = xmlDocDevices.GetElementsByTagName("device");
                    PhoneModel[] phoneModelList = ps.GetPhoneModels();
                    Dictionary<string, PhoneModel> dictPhModel = GetPhoneModelsDict(phoneModelList);
                    foreach (XmlNode node in devicesList)
                    {
                        if (node.Attributes != null && node.Attributes["id"] != null)
                        {
                            XmlNode manufacturerNode = node.SelectSingleNode("field[@name='Manufacturer']");
                            XmlNode modelNode = node.SelectSingleNode("field[@name='Model']");
                            XmlNode revisionNode = node.SelectSingleNode("field[@name='Revision']");
                            XmlNode canReinviteNode = node.SelectSingleNode("field[@name='CanReinvite']");
                            XmlNode canReplacesNode = node.SelectSingleNode("field[@name='CanReplaces']");
                            XmlNode canRecvOnlyNode = node.SelectSingleNode("field[@name='CanRecvOnly']");
                            XmlNode canBlankSDPNode = node.SelectSingleNode("field[@name='CanBlankSDP']");

                            PhoneModel phMobdel = null;
                            if (dictPhModel.ContainsKey(node.Attributes["id"].Value.Trim()))
                            {
                                phMobdel = dictPhModel[node.Attributes["id"].Value.Trim()];
                                // The empty true branch falls through to the rewrite below; only a
                                // complete match reaches continue.
                                if (manufacturerNode == null || phMobdel.Manufacturer != manufacturerNode.InnerText || 
                                    modelNode == null || phMobdel.ModelName != modelNode.InnerText || 
                                    revisionNode == null || phMobdel.Revision != revisionNode.InnerText ||
                                    canReinviteNode == null || phMobdel.CanReinvite != canReinviteNode.InnerText.Equals("1") ||
                                    canReplacesNode == null || phMobdel.CanReplaces != canReplacesNode.InnerText.Equals("1") ||
                                    canRecvOnlyNode == null || phMobdel.CanReceiveOnly != canRecvOnlyNode.InnerText.Equals("1") ||
                                    canBlankSDPNode == null || phMobdel.CanBlankSDP != canBlankSDPNode.InnerText.Equals("1"))
                                {
                                }
                                else
                                    continue;
                            }
                            else
                                phMobdel = ps.CreatePhoneModel();

                            // The id is stored untrimmed here, while the lookup in dictPhModel
                            // compares trimmed ids.
                            phMobdel.UserAgentIdentifier = node.Attributes["id"].Value;
                            // A missing field becomes an empty string or false, and a capability
                            // is true only for the exact text "1".
                            phMobdel.Manufacturer = manufacturerNode != null? manufacturerNode.InnerText: string.Empty;
                            phMobdel.ModelName = modelNode != null ? modelNode.InnerText : string.Empty;
                            phMobdel.Revision = revisionNode != null ? revisionNode.InnerText : string.Empty;
                            phMobdel.CanReinvite = canReinviteNode!= null && canReinviteNode.InnerText.Equals("1")?true: false;
                            phMobdel.CanReplaces = canReplacesNode != null && canReplacesNode.InnerText.Equals("1") ? true : false;
                            phMobdel.CanReceiveOnly = canRecvOnlyNode != null && canRecvOnlyNode.InnerText.Equals("1") ? true : false;
                            phMobdel.CanBlankSDP = canBlankSDPNode != null && canBlankSDPNode.InnerText.Equals("1") ? true : false;
                            phMobdel.Save();
                        }
                    }
                    try
                    {
                        //ADD PARAMETERS
                        Parameter devicesParam = ps.GetParameterByName("PHONEDEVICESVERSION");
                        if (devicesParam == null)
                        {
                            devicesParam = ps.CreateParameter();
                            devicesParam.Name = "PHONEDEVICESVERSION";
                            devicesParam.Type = ParameterType.STRING;
                            devicesParam.Description = "The phone devices version";
                        }

                        // The parameter is created on the first import and saved only when its
                        // value differs from the published version; MakeRequest compares against
                        // this value on the next check.
                        if (devicesParam.Value != objTag.Version)
                        {
                            devicesParam.Value = objTag.Version;
                            devicesParam.Save();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            finally
            {
                // Closes the response whether parsing or saving succeeded or threw; exceptions
                // still reach the caller.
                if (res != null)
                    res.Close();
            }
        }

        /// <summary>
        /// Keys are trimmed identifiers; a duplicate identifier makes the later model in the array
        /// replace the earlier one, because the indexer is used instead of Add.
        /// </summary>
        private Dictionary<string, PhoneModel> GetPhoneModelsDict(PhoneModel[] phModelArr)
        {
            Dictionary<string, PhoneModel> phDict = new Dictionary<string, PhoneModel>();
            foreach (PhoneModel phModel in phModelArr)
            {
                phDict[phModel.UserAgentIdentifier.Trim()] = phModel;
            }
            return phDict;
        }

        /// <summary>
        /// Needs a row with at least three sub-items, which AddItemToList gives every row; the row
        /// is also unchecked, so a second click does nothing until it is checked again.
        /// </summary>
        private void UpdateItemStatus(ListViewItem item)
        {
            int columncount = 2;
            item.Checked = false;
            item.UseItemStyleForSubItems = false;
            item.SubItems[columncount].Text = Language.GetTranslation("up to date");
            item.SubItems[columncount].ForeColor = Color.Green;
            item.SubItems[columncount].Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// When a row becomes checked, every other checked row is unchecked, so the download button
        /// acts on a single choice; unchecking a row changes nothing else.
        /// </summary>
        private void othersUpListView_ItemCheck(object objSender, ItemCheckEventArgs objArgs)
        {
            if (objArgs.NewValue == CheckState.Checked)
            {
                foreach (ListViewItem item in othersUpListView.Items)
                {
                    if (item.Index != objArgs.Index)
                        if (item.Checked)
                            item.Checked = false;
                }
            }
        }
    }
}
