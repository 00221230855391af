/*
 * Shows a live status list of telephone-system numbers (DN objects) for the current tenant in one
 * of three modes chosen by ActivaPageType: extensions, external lines, or the remaining system
 * numbers. OnLoad binds page-specific delegates that fill the extra columns and screen incoming
 * refresh events, then ReloadExtension builds one main row per DN plus an extra row for each
 * active connection beyond the first. Change notifications enter through RefreshUserControl and
 * reach UpdateStatus for connections, or the add, rename, delete and registration handling for DN
 * objects. Rows are tracked in itemsList and additionalItemList, call legs are grouped by CallID
 * in _activCallList, and every sub-item position comes from the static colToIndex map filled in
 * the constructor. On the extension page a number, range and name filter can hide rows, and the
 * toolbar can drop the call shown on the selected row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Common;
using WebGuiInterface.Base_Controls;
using Application = Gizmox.WebGUI.Forms.Application;
using MessageBox = Gizmox.WebGUI.Forms.MessageBox;
using MessageBoxButtons = Gizmox.WebGUI.Forms.MessageBoxButtons;
using MessageBoxIcon = Gizmox.WebGUI.Forms.MessageBoxIcon;
using Panel = Gizmox.WebGUI.Forms.Panel;
using ToolBarButton = Gizmox.WebGUI.Forms.ToolBarButton;
using Queue = SOLLAVEX.Configuration.Queue;

namespace WebGuiInterface
{
    public partial class ExtStatus : Base_Controls.BaseControl
    {
        #region delegates
      
        /// <summary>
        /// Page-specific step that appends sub-items after the number column. OnLoad binds it to
        /// AddExtAdditems, AddExtLineAdditems or AddSysDnAdditems, and how many sub-items it
        /// appends decides where the three call columns land.
        /// </summary>
        private delegate void AddAditionalItemsDel(DN dn, ListViewItem item);
        private AddAditionalItemsDel AddAditionalItems;

        /// <summary>
        /// Page-specific filler for the in/out, caller ID and destination columns of a row that
        /// shows a connection; bound in OnLoad and called from UpdateItem and UpdateStatus.
        /// </summary>
        private delegate void UpdateAditionalColumnsDel(ListViewItem item, ActiveConnection con);
        private UpdateAditionalColumnsDel UpdateAditionalColumns;

        /// <summary>
        /// Page-specific gate for refresh notifications, bound in OnLoad; RefreshUserControl
        /// invokes it, so a notification arriving before OnLoad hits a null delegate.
        /// </summary>
        private delegate void RefreshListDel(object obj, bool updated, string entryName);
        private RefreshListDel RefreshListFct;
     
        #endregion

        #region membervariables

        /// <summary>
        /// Page mode given to the constructor; it selects which DNs are loaded, which delegates
        /// OnLoad binds and which editor a double click opens.
        /// </summary>
        private ActivaPageType _pagetype;
        /// <summary>
        /// Created on the first drop request and replaced when a drop throws PBXIsNotConnected.
        /// </summary>
        private PBXConnection _pbxConnection;
        /// <summary>
        /// Counts VisibleChanged events starting at 1, so only the first one resets the main timer
        /// to the tree interval.
        /// </summary>
        private int _visibleStatus;
        /// <summary>
        /// Found in OnLoad by walking five Parent levels; the timer reset in
        /// extStatListView_VisibleChanged checks it for null.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// One main row per DN, keyed with IEqDNComparer; Dictionary.Add throws if a DN equal under
        /// that comparer is already present.
        /// </summary>
        private Dictionary<DN, ListViewItem> itemsList;
        /// <summary>
        /// Extra rows, one for each active connection beyond the one shown on its DN's main row,
        /// keyed with ActivConnComparer.
        /// </summary>
        private Dictionary<ActiveConnection, ListViewItem> additionalItemList;
        /// <summary>
        /// Connections grouped by CallID, each with its LastChangeStatus time; used to refresh the
        /// other legs of a call when one leg ends.
        /// </summary>
        private Dictionary<int, Dictionary<ActiveConnection, DateTime>> _activCallList;

        #endregion

        #region inner types
        // comparer for sorting extension list
        public class ExtStatComparer : IComparer
        {
            #region ICompare Member
            /// <summary>
            /// Orders rows by the number sub-item with a case-insensitive string compare, so
            /// numbers sort as text: "1000" comes before "200". Both arguments are cast with as, so
            /// anything other than a ListViewItem gives a NullReferenceException.
            /// </summary>
            public int Compare(object x, object y)
            {
                return String.Compare((x as ListViewItem).SubItems[colToIndex["dnNoItem"]].Text,(y as ListViewItem).SubItems[colToIndex["dnNoItem"]].Text,true);
            }      
            #endregion
        }
        #endregion

        #region membervariables
        //  column header mapping
        private static Dictionary<string, int> colToIndex = new Dictionary<string, int>();

        private static IconResourceHandle dImg = new IconResourceHandle("bullets_d.png");
        /// <summary>
        /// Green, red and yellow are added to the image list in that order in the constructor,
        /// giving the ImageIndex values 0, 1 and 2 used throughout.
        /// </summary>
        private static IconResourceHandle gImg = new IconResourceHandle("bullets_g.png");
        private static IconResourceHandle rImg = new IconResourceHandle("bullets_r.png");
        private static IconResourceHandle yImg = new IconResourceHandle("bullets_y.png");

        /// <summary>
        /// Maps a presence profile name to its translated text; filled with five fixed names in the
        /// constructor and read by GetExtStatus.
        /// </summary>
        private Dictionary<string, string> _statusDict;
        /// <summary>
        /// Exact numbers from the filter text, key and value both the trimmed token; null until the
        /// first CheckEnteredExt call.
        /// </summary>
        private Dictionary<string, string> _noDictFilter;
        /// <summary>
        /// Start and end numbers, inclusive on both ends, from filter tokens that contain '-'.
        /// </summary>
        private List<KeyValuePair<int, int>> _rangeFilter;
        /// <summary>
        /// Lowercased name fragments matched as substrings of the name column.
        /// </summary>
        private List<string> _nameFilter;

        #endregion

        #region Constructors
        /// <summary>
        /// Row texts are translated once when the control is built and reused for every update.
        /// </summary>
        private string registStr = Language.GetTranslation("extStat.generictxtregist");
        private string notRegistStr = Language.GetTranslation("extStat.generictxtnotregist");
        private string connStr = Language.GetTranslation("extStat.connStr");
        private string dialStr = Language.GetTranslation("extStat.dialStr");
        private string ringStr = Language.GetTranslation("extStat.ringStr");
        private string undefinedStr = Language.GetTranslation("extStat.undefinedStr");
        // inbound
        private string inboundStr = Language.GetTranslation("extStat.inboundStr");
        // outbound
        private string outboundStr = Language.GetTranslation("extStat.outboundStr");

        private string gatewayStr = Language.GetTranslation("extStat.gatewayStr");
        private string providerStr = Language.GetTranslation("extStat.providerStr");
        private string bridgeStr = Language.GetTranslation("extStat.bridgeStr");

        /// <summary>
        /// Builds the row maps and image list and fills the shared column map for pageType. Any
        /// exception is shown in a message box and swallowed, so the object is still returned when
        /// a step fails.
        /// </summary>
        public ExtStatus(ActivaPageType pageType)
        {
            try
            {
                InitializeComponent();         

                _pagetype = pageType;
                _statusDict = new Dictionary<string, string>();
                itemsList = new Dictionary<DN, ListViewItem>(new IEqDNComparer());
                additionalItemList = new Dictionary<ActiveConnection, ListViewItem>(new ActivConnComparer());
                _activCallList = new Dictionary<int, Dictionary<ActiveConnection, DateTime>>();
                
                extStatListView.InitImageList();
                // Removes the designer's second column (the icon column), leaving hidden column 0,
                // status, number, user status, type, name, in/out, caller ID and destination.
                extStatListView.Columns.RemoveAt(1);
                // Column 0 comes from the designer hidden and 2 wide.
                extStatListView.Columns[0].Width = 50;
                // Order matters: AddItemToList, UpdateItem and UpdateStatus assign 0 for green, 1
                // for red and 2 for yellow.
                extStatListView.SmallImageList.Images.Add(gImg);
                extStatListView.SmallImageList.Images.Add(rImg);
                extStatListView.SmallImageList.Images.Add(yImg);
                _visibleStatus = 1;
                // colToIndex is static and shared by every ExtStatus instance; clearing it first
                // keeps SetMappingDict's Add calls from throwing on duplicate keys, and the map
                // then follows the page type of the most recently constructed instance.
                colToIndex.Clear(); // make sure the dictionary is clean
                SetMappingDict(colToIndex, pageType);

                // Keys are the profile names GetExtStatus looks up; an extension whose profile has
                // any other name makes that lookup throw KeyNotFoundException.
                _statusDict["Available"] = Language.GetTranslation("editext.profile.advanced");
                _statusDict["Away"] = Language.GetTranslation("editext.profile.away");
                _statusDict["Out of office"] = Language.GetTranslation("editext.profile.outoffice");
                _statusDict["Custom 1"] = Language.GetTranslation("editext.profile.custom1");
                _statusDict["Custom 2"] = Language.GetTranslation("editext.profile.custom2");
                // Paired with the removal in Dispose.
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Maps each column key to the sub-item index AddItemToList produces: 1 status, 2 number,
        /// then the page's extra sub-items, then in/out, caller ID and destination. Extension pages
        /// get user status 3, queue 4, name 5 and call columns 6 to 8; external-line pages put the
        /// name at 4 and call columns at 5 to 7; system pages put the name at 3 and call columns at
        /// 4 to 6.
        /// </summary>
        private static void SetMappingDict(
            Dictionary<string, int> colToIndex,
            ActivaPageType pagetype)
        {
            // Ends at 1 because sub-item 0 is the empty text each row is created with.
            int columnIndex = 2;
            columnIndex--;

            colToIndex.Add("regStat", columnIndex++);
            colToIndex.Add("dnNoItem", columnIndex++);
            colToIndex.Add("userstat", columnIndex++);
            // queuestat and lineType both get 4; only the lineType add advances the counter, to 5.
            colToIndex.Add("queuestat", columnIndex);
            // item for user type (when pagetype == ActivaPageType.SysStat)
            colToIndex.Add("lineType", columnIndex++);

            // The counter is 5 here. System rows append one extra sub-item, so the name moves to
            // 3; external-line rows append two, so it moves to 4; extension rows append three and
            // keep 5.
            if (pagetype == ActivaPageType.SysStat)
            {
                columnIndex -= 2;
            }
            else if (pagetype == ActivaPageType.PortStat)
            {
                columnIndex -= 1;
            }
            colToIndex.Add("nameItem", columnIndex++);
            colToIndex.Add("inboundOutbound", columnIndex++);
            colToIndex.Add("callerID", columnIndex++);
            colToIndex.Add("dest", columnIndex);
            
        }
        #endregion

        #region Form events
        /// <summary>
        /// Runs once the control sits in its parent chain, so MainForm can be reached: speeds up
        /// the main timer, binds the page delegates and headers, loads the rows, then attaches the
        /// sorter.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Assumes the control sits exactly five levels below MainForm; otherwise the next
                // line throws and the catch below shows a message, skipping the rest of the setup.
                _mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                _mainForm.MainTimer.Stop();
                // Uses the active-calls interval while this page is shown;
                // extStatListView_VisibleChanged restores the tree interval.
                _mainForm.MainTimer.Interval = Utilities.ActivCallsTimeout();
                _mainForm.MainTimer.Start();
                // Must finish before ReloadExtension, since AddItemToList invokes
                // AddAditionalItems and UpdateItem invokes UpdateAditionalColumns.
                switch (_pagetype)
                {
                    case ActivaPageType.ExtStat:

                        AddAditionalItems = new AddAditionalItemsDel(AddExtAdditems);
                        UpdateAditionalColumns = new UpdateAditionalColumnsDel(UpdateExtAdditColumns);
                        RefreshListFct = new RefreshListDel(RefreshExtList);

                        userStatus.Visible = true;
                        lineType.Visible = true;
                        lineType.Text = "extStat.list.queues";
                        // Headers go at positions 3 and 4, matching the user status and queue
                        // sub-items AddExtAdditems appends.
                        extStatListView.Columns.Insert(3, userStatus);
                        extStatListView.Columns.Insert(4, lineType);
                        break;
                    case ActivaPageType.PortStat:

                        AddAditionalItems = new AddAditionalItemsDel(AddExtLineAdditems);
                        UpdateAditionalColumns = new UpdateAditionalColumnsDel(UpdateExtLineAdditColumns);
                        RefreshListFct = new RefreshListDel(RefreshExtLineList);

                        lineType.Visible = true;
                        showFilterToolButton.Visible = false;
                        filterPanel.Visible = false;
                        // The type header at position 3 matches the line-type sub-item from
                        // AddExtLineAdditems; the filter UI is hidden, so rows on this page are
                        // never filtered.
                        extStatListView.Columns.Insert(3, lineType);
                        dnNoItem.Text = "extStat.list.virtextno";
                        break;
                    case ActivaPageType.SysStat:

                        // The name column shows the DN type text produced by AddSysDnAdditems.
                        nameItem.Text="extStat.type";
                        AddAditionalItems = new AddAditionalItemsDel(AddSysDnAdditems);
                        UpdateAditionalColumns = new UpdateAditionalColumnsDel(UpdateSysExtAdditColumns);
                        RefreshListFct = new RefreshListDel(RefreshSysExtList);

                        showFilterToolButton.Visible = false;
                        filterPanel.Visible = false;
                        break;
                }
                ReloadExtension();
                // The sorter is attached only after the initial rows have been added.
                extStatListView.ListViewItemSorter=new ExtStatComparer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        #endregion

        #region Reload extension and status information
        /// <summary>
        /// Get all extension from current tenant and displays them
        /// </summary>
        private void ReloadExtension()
        {
            try
            {
                DN[] extList = null;
                // Utilities.CurrentTenant is used as the index into GetTenants().
                Tenant currTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                switch (_pagetype)
                {
                    case ActivaPageType.ExtStat:
                        extList = currTenant.GetExtensions();
                        break;
                    case ActivaPageType.PortStat:
                        extList = currTenant.GetExternalLines();
                        break;
                    // System page: every DN except Extension and ExternalLine objects.
                    default:
                        DN[] dnArrItems = currTenant.GetDN();
                        List<DN> listItems = new List<DN>();
                        
                        foreach (DN dn in dnArrItems)
                        {
                            // don't add extensions and trunk lines
                            if (!(dn is Extension) && !(dn is ExternalLine))
                            {
                                listItems.Add(dn);
                            }
                        }

                        extList = listItems.ToArray();
                        break;
                }
                // The view, the main-row map and the call groups are emptied before reloading;
                // BeginUpdate batches the adds that follow.
                extStatListView.Items.Clear();
                itemsList.Clear();
                _activCallList.Clear();
                extStatListView.BeginUpdate();
                foreach (DN dn in extList)
                {
                    // add extensions to list and the rest of the active calls
                    AddItemToList(dn,true);
                }
                extStatListView.EndUpdate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add item to extension list
        /// </summary>
        /// <param name="dn">object to add to list</param>
        private ListViewItem AddItemToList(DN dn,bool addDn)
        {
            // Builds a row: empty text, registration status, number, page extras, then three empty
            // call columns. With addDn true it becomes the DN's main row and the DN's connections
            // are laid out; with false it is an extra row inserted below the main row and returned
            // for the caller to store in additionalItemList.
            ListViewItem lvItem;
            try
            {
                lvItem = new ListViewItem("");
                if (addDn)
                {
                    // Dictionary.Add throws for a DN already present, and the catch rethrows it.
                    itemsList.Add(dn, lvItem);
                }
                // set image and status
                if (dn.IsRegistered || IsTrunkRegistered(dn))
                {
                    lvItem.ImageIndex = 0; // green
                    lvItem.SubItems.Add(registStr);
                }
                else
                {
                    lvItem.ImageIndex = 1; // red
                    lvItem.SubItems.Add(notRegistStr);
                }

                lvItem.SubItems.Add(dn.Number); // number

                
                // Must run before the three empty sub-items below so the call-column positions in
                // colToIndex line up.
                AddAditionalItems.Invoke(dn,lvItem);

                // due to page starting with no data add empty columns for the rest of the headers so that when
                // filter applied the columns size wont be changed
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                if (addDn)
                {
                  
                    // Only the extension page applies the filter: the row is listed when no filter
                    // has been set yet (a set is null), all sets are empty, or IsItemVisible
                    // matches. Otherwise it stays only in itemsList, and CheckEnteredExt can show
                    // it later.
                    if (_pagetype == ActivaPageType.ExtStat)
                    {
                        // if filter is active check if dn or name exists in filter
                        if (_nameFilter == null || _noDictFilter == null || ((_nameFilter.Count == 0 && _noDictFilter.Count == 0 &&
                                                              (_rangeFilter == null || _rangeFilter.Count == 0)) || IsItemVisible(lvItem)))
                        {
                            extStatListView.Items.Add(lvItem);
                        }
                    }
                    else if (_pagetype != ActivaPageType.ExtStat)
                    {
                        extStatListView.Items.Add(lvItem);    
                    }
                    
                    // Connection 0 is shown on the main row; each later one gets an extra row
                    // through the addDn=false path, which never recurses further. Example: three
                    // connections give the main row plus two extra rows, each inserted at the main
                    // row's index + 1.
                    ActiveConnection[] activeCons = dn.GetActiveConnections();
                    for (int i = 0; i < activeCons.Length; i++)
                    {
                        if (i!= 0)
                        {
                            lvItem = AddItemToList(dn, false);
                            additionalItemList.Add(activeCons[i], lvItem);   
                        }
                        UpdateItem(lvItem, activeCons[i]);
                    }
                }
                else
                {
                    if (_pagetype == ActivaPageType.ExtStat)
                    {
                        // if filter is active check if dn or name exists in filter
                        if (_nameFilter == null || _noDictFilter == null || ((_nameFilter.Count == 0 && _noDictFilter.Count == 0 &&
                                                              (_rangeFilter == null || _rangeFilter.Count == 0)) || IsItemVisible(lvItem)))
                        {
                            // Needs the DN's main row already in itemsList, which holds for both
                            // callers: the loop above and UpdateStatus after its ContainsKey
                            // check.
                            extStatListView.Items.Insert(itemsList[dn].Index + 1, lvItem);   
                        }   
                    }
                    else if (_pagetype != ActivaPageType.ExtStat)
                    {
                        extStatListView.Items.Insert(itemsList[dn].Index + 1, lvItem);       
                    }
                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lvItem;
        }
        #endregion

        #region Add aditional Items
        /// <summary>
        /// get extionsion status
        /// </summary>
        /// <param name="ext">extension object</param>
        /// <returns>status</returns>
        private string GetExtStatus(Extension ext)
        {
            // No current profile gives the "unspecified" text; otherwise the profile name must be
            // one of the five keys set in the constructor.
            if (ext.CurrentProfile == null)
                return Language.GetTranslation("extStat.list.unspecified");
            return Language.GetTranslation(_statusDict[ext.CurrentProfile.Name]);
        }
        /// <summary>
        /// Add aditional extension specified items to the item
        /// </summary>
        /// <param name="dn">DN object</param>
        /// <param name="item">List item obj</param>
        private void AddExtAdditems(DN dn, ListViewItem item)
        {
            // Appends user status (3), queue state (4) and full name (5); queue status Connected
            // shows the inbound text and any other value the outbound text. dn must be an
            // Extension, or the as casts yield null and throw.
            item.SubItems.Add(GetExtStatus(dn as Extension));
            item.SubItems.Add((dn as Extension).QueueStatus == QueueStatusType.Connected ? inboundStr : outboundStr);
            item.SubItems.Add((dn as Extension).FirstName + " " + (dn as Extension).LastName);
        }
        /// <summary>
        /// Appends line type (3) and gateway name (4). VoipProvider is tested first, so a provider
        /// never reaches the FXS/GSM/BRI test; a null Gateway throws at the Type check.
        /// </summary>
        private void AddExtLineAdditems(DN dn,ListViewItem item)
        {
            // type of external line
            Gateway gateway=(dn as ExternalLine).Gateway;
            if (gateway is VoipProvider)
            {
                item.SubItems.Add(providerStr);
            }
            else if (gateway.Type == GatewayType.FXS ||
                gateway.Type == GatewayType.GSM||
                gateway.Type == GatewayType.BRI)
            {
                item.SubItems.Add(bridgeStr);
            }
            else
            {
                item.SubItems.Add(gatewayStr);
            }
           
            item.SubItems.Add(gateway.Name);    
        }
        /// <summary>
        /// Appends one type sub-item (3). A ParkExtension numbered "*777" gets the echo test label;
        /// one starting with "SP" gets the park label plus the number with every "SP" removed, so
        /// "SP5" shows the label followed by 5; DN types not listed get their runtime type name.
        /// </summary>
        private void AddSysDnAdditems(DN dn, ListViewItem item)
        {
            if(dn is ParkExtension)
            {
                ParkExtension park=dn as ParkExtension;
                if (park.Number.Equals("*777"))
                {
                    item.SubItems.Add(Language.GetTranslation("extStat.echoteststatus"));    
                }
                else if (park.Number.StartsWith("SP"))
                {
                    item.SubItems.Add(string.Format("{0} {1}",
                        Language.GetTranslation("editext.phonprov.grp1.parkext"),
                        park.Number.Replace("SP",string.Empty)));
                }
                else
                {
                    item.SubItems.Add(Language.GetTranslation("extStat.type.parkextnosp"));
                }
            }
            else if(dn is ConferencePlaceExtension)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.confplace"));
            }
            else if (dn is Queue)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.queue"));
            }
            else if (dn is IVR)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.ivr"));
            }
            else if (dn is FaxExtension)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.faxext"));
            }
            else if (dn is SpecialMenu)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.specialmenu"));
            } 
            else if (dn is RingGroup)
            {
                item.SubItems.Add(Language.GetTranslation("extStat.type.ringgrp"));
                RingGroup rg = dn as RingGroup;
                // Ring groups not set to ring sequentially are shown green and registered,
                // overwriting the status AddItemToList set just before.
                if (rg.RingStrategy != RingGroup.StrategyType.Sequentially)
                {
                    item.ImageIndex = 0; // green           
                    item.SubItems[colToIndex["regStat"]].Text = registStr;
                }
            }
            else
            {
                item.SubItems.Add(dn.GetType().Name);
            }
        }
        #endregion

        #region Update status
        /// <summary>
        /// Update extension item status
        /// </summary>
        /// <param name="item">extension item</param>
        /// <param name="status">status to update</param>
        private void UpdateItem(ListViewItem item, ActiveConnection con)
        {
            // Marks a row as carrying con: Tag set, icon yellow, status text from con.Status, the
            // call group updated, and the call columns filled when the call is connected or the
            // row's caller ID and destination are both empty.
            try
            {
                // Tag is what OnToolButtonClick, the selection handler and UpdateStatus read to
                // tell which connection a row shows.
                item.Tag = con;
                // Re-enables dropping when the updated row is the selected one, except in the free
                // version.
                if (item == extStatListView.SelectedItem && !Utilities.IsFreeVersion)
                {
                    this.disconnectToolButton.Enabled = true;
                }
                item.ImageIndex = 2; // yellow
                switch (con.Status)
                {
                    case ConnectionStatus.Connected:
                        item.SubItems[colToIndex["regStat"]].Text = connStr;
                        break;
                    case ConnectionStatus.Dialing:
                        item.SubItems[colToIndex["regStat"]].Text = dialStr;
                        break;
                    case ConnectionStatus.Ringing:
                        item.SubItems[colToIndex["regStat"]].Text = ringStr;
                        break;
                    default:
                        item.SubItems[colToIndex["regStat"]].Text = undefinedStr;
                        break;
                }
                UpdateActivConnList(con);
                // only if it's initaly connecting refresh on
                if (con.Status == ConnectionStatus.Connected ||
                    item.SubItems[colToIndex["callerID"]].Text==string.Empty &&
                    item.SubItems[colToIndex["dest"]].Text == string.Empty)
                {
                    // && binds tighter than ||: Connected always refreshes the columns, while
                    // other states only fill a row whose caller ID and destination are both still
                    // empty, so for example a Ringing update does not overwrite data already
                    // shown.
                    UpdateAditionalColumns.Invoke(item, con);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region update aditional columns
        /// <summary>
        /// Update additionl columns on active connection
        /// </summary>
        /// <param name="item">list item</param>
        /// <param name="type">type of connection</param>
        private void UpdateExtAdditColumns(ListViewItem item, ActiveConnection con)
        {
            // Outbound: caller ID is the extension's outbound caller ID, or its number when that
            // is empty; destination is the internal party once past Dialing (external lines
            // resolved through GetExtLineDest), otherwise the external party. Inbound: caller ID
            // is the internal extension's outbound caller ID if set, otherwise the external party.
            try
            {
                // is outbound call or not connecting
                if (con.IsOutbound)
                {
                    DN dn = con.DN;// extension                   
                    if (dn != null)
                    {
                        // RefreshExtList only passes connections whose DN is an Extension, so for
                        // notifications this cast does not yield null.
                        if ((dn as Extension).OutboundCallerID != string.Empty)
                        {
                            item.SubItems[colToIndex["callerID"]].Text = (dn as Extension).OutboundCallerID;
                        }
                        else
                        {
                            item.SubItems[colToIndex["callerID"]].Text = dn.Number;
                        }
                    }
                    item.SubItems[colToIndex["inboundOutbound"]].Text = outboundStr;
                    DN internalParty = con.InternalParty;

                    // while connecting the extension number won't be filled
                    if (!(con.Status == ConnectionStatus.Dialing) && internalParty != null)
                    {
                        // check if it's external line, please see active call and extension's outbound call (the dest on both cases must be extline No.)
                        if (internalParty is ExternalLine)
                        {
                            // For a trunk the destination is the external party of the line's
                            // connection on the same CallID, falling back to the line's number.
                            item.SubItems[colToIndex["dest"]].Text = GetExtLineDest(internalParty, con.CallID);
                        }
                        else
                        {
                            item.SubItems[colToIndex["dest"]].Text = internalParty.Number;
                        }
                    }
                    else if (con.ExternalParty != null)// at the first moment when we want to show connection (status dialling)
                    {                                          // the external party is filled
                        item.SubItems[colToIndex["dest"]].Text = con.ExternalParty;
                    }
                }
                else
                {
                    DN internalParty = con.InternalParty;
                    item.SubItems[colToIndex["inboundOutbound"]].Text = inboundStr;
                    if (internalParty != null && internalParty is Extension &&
                        (internalParty as Extension).OutboundCallerID != string.Empty)
                    {
                        item.SubItems[colToIndex["callerID"]].Text = (internalParty as Extension).OutboundCallerID;
                    }
                    else // in other way the external party is filled we can check it
                    { // an outside number (maybe from contact or maybe something we don't know)
                        item.SubItems[colToIndex["callerID"]].Text = con.ExternalParty;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Columns from the line's side: when IsOutbound is true the row is labelled with the
        /// inbound text, caller ID is the external party and destination the internal party's
        /// number; otherwise it is labelled outbound, caller ID is the line's outbound caller ID or
        /// its number, and destination is the external party.
        /// </summary>
        private void UpdateExtLineAdditColumns(ListViewItem item, ActiveConnection con)
        {
            // is outbound call or not connecting
            if (con.IsOutbound)
            {
                item.SubItems[colToIndex["inboundOutbound"]].Text = inboundStr;
                item.SubItems[colToIndex["callerID"]].Text = con.ExternalParty;
                DN internalParty = con.InternalParty;
                if (internalParty != null)
                {
                    item.SubItems[colToIndex["dest"]].Text = internalParty.Number;
                }
            }
            else
            {
                DN dn = con.DN;// external line
                if (dn != null)
                {
                    if ((dn as ExternalLine).OutboundCallerID != string.Empty)
                    {
                        item.SubItems[colToIndex["callerID"]].Text = (dn as ExternalLine).OutboundCallerID;
                    }
                    else
                    {
                        item.SubItems[colToIndex["callerID"]].Text = dn.Number;
                    }
                }
                item.SubItems[colToIndex["inboundOutbound"]].Text = outboundStr;
                item.SubItems[colToIndex["dest"]].Text = con.ExternalParty;
            }
        }
        /// <summary>
        /// Same inbound/outbound split as the extension page, but the outbound caller ID is always
        /// the DN's number and the destination is the internal party's number or else the external
        /// party, with no Dialing or trunk handling.
        /// </summary>
        private void UpdateSysExtAdditColumns(ListViewItem item, ActiveConnection con)
        {   
            // is outbound call or not connecting
            if (con.IsOutbound)
            {
                DN dn = con.DN;// the selected user extension
                if (dn != null)
                {
                    item.SubItems[colToIndex["callerID"]].Text = dn.Number;
                }
                item.SubItems[colToIndex["inboundOutbound"]].Text = outboundStr;
                DN internalParty = con.InternalParty;
                if (internalParty != null)
                {
                    item.SubItems[colToIndex["dest"]].Text = internalParty.Number;
                }
                else if (con.ExternalParty != null)
                {
                    item.SubItems[colToIndex["dest"]].Text = con.ExternalParty;
                }
            }
            else
            {
                item.SubItems[colToIndex["inboundOutbound"]].Text = inboundStr;
                DN internalParty = con.InternalParty;
                if (internalParty != null && internalParty is Extension &&
                    (internalParty as Extension).OutboundCallerID != string.Empty)
                {
                    item.SubItems[colToIndex["callerID"]].Text = (internalParty as Extension).OutboundCallerID;
                }
                else // in other way the external party is filled we can check it
                { // an outside number (maybe from contact or maybe something we don't know)
                    item.SubItems[colToIndex["callerID"]].Text = con.ExternalParty;
                }
            }
        }
        #endregion

        /// <summary>
        /// update status in list
        /// </summary>
        /// <param name="dn"></param>
        /// <param name="status"></param>
        private void UpdateStatus(ActiveConnection con, bool updated)
        {
            // updated=true: find or create the row for con and mark it through UpdateItem.
            // updated=false: the connection ended, so it leaves its call group, the other legs are
            // refreshed, then its extra row is removed or the DN's main row is reset to
            // registration state.
            ListViewItem item = null;
            DN dn = con.DN;
            if (updated) // #callstatus
            {

                // Lookup order matters: an extra row for con comes first, then the main row if it
                // is free or already shows con, then a new extra row if the main row shows another
                // connection.
                if (additionalItemList.ContainsKey(con))
                {
                    item = additionalItemList[con];
                }
                else if (dn != null && itemsList.ContainsKey(dn) && (itemsList[dn].Tag == null || itemsList[dn].Tag as ActiveConnection == con))
                {// if item already exists
                    item = itemsList[dn];
                }
                else if (dn != null && itemsList.ContainsKey(dn) && itemsList[dn].Tag != null && itemsList[dn].Tag as ActiveConnection != con)
                {// add new connection on an existing dn
                    // Inserted below the main row and stored so later notifications and the
                    // removal path find it.
                    item = AddItemToList(dn, false);
                    additionalItemList.Add(con, item);
                }
                else
                {// MIGHT HAPPEN AFTER A TRANSFER.
                    // Nothing to show (no DN, or a DN not listed on this page), but the connection
                    // still joins its call group so other legs can be refreshed when it ends.
                    UpdateActivConnList(con);
                    return;
                }
                // If dn is null, the branch above records the connection and returns before this.
                UpdateItem(item, con);
                
            }
            else // parked or active call (on #status every 5 min)
            {
                // remove this dn from filter list
                if (_activCallList.ContainsKey(con.CallID))
                {
                    // Example: call 42 has legs A and B; when A ends in Connected state, A leaves
                    // the group and B's row has its call columns refilled from B; when B ends
                    // later the group is empty and call 42 is removed.
                    if (_activCallList[con.CallID].ContainsKey(con))
                    {
                        _activCallList[con.CallID].Remove(con);
                        // Other legs are refreshed only when the ending connection's status is
                        // neither Idle nor Ringing.
                        if (!(con.Status == ConnectionStatus.Idle ||
                            con.Status == ConnectionStatus.Ringing))
                        {
                            foreach(ActiveConnection tmpCon in _activCallList[con.CallID].Keys)
                            {
                                item = null;
                                dn = tmpCon.DN;
                                if(dn != null && additionalItemList.ContainsKey(tmpCon))
                                {
                                    item = additionalItemList[tmpCon];
                                }
                                else if (dn != null && itemsList.ContainsKey(dn))
                                {
                                    item = itemsList[dn];
                                }
                                else
                                {
                                    // Stops at the first leg that has no row, so later legs in the
                                    // group are not refreshed.
                                    break;
                                }
                                // Points the row at this leg's connection object before its
                                // columns are refilled.
                                item.Tag = tmpCon;
                                UpdateAditionalColumns.Invoke(item, tmpCon);
                            }
                        }
                    }
                    if (_activCallList[con.CallID].Count == 0)
                    {
                        _activCallList[con.CallID] = null;
                        _activCallList.Remove(con.CallID);
                    }
                }
                // An extra row is removed outright; a main row stays and is reset only when its
                // Tag is this connection.
                if (additionalItemList.ContainsKey(con))
                {
                    item = additionalItemList[con];
                    item.Tag = null;
                    extStatListView.Items.Remove(item);
                    additionalItemList.Remove(con);
                }
                else if (dn != null && itemsList.ContainsKey(dn) && itemsList[dn].Tag as ActiveConnection == con)// is in our list
                {
                    item = itemsList[dn];
                    item.Tag = null;
                    if (item == extStatListView.SelectedItem)
                    {
                        this.disconnectToolButton.Enabled = false;
                    }
                    // remove upper registrtion status
                    item.SubItems[colToIndex["inboundOutbound"]].Text = string.Empty;
                    item.SubItems[colToIndex["callerID"]].Text = string.Empty;
                    item.SubItems[colToIndex["dest"]].Text = string.Empty;
                    // set image and status
                    if (dn.IsRegistered || IsTrunkRegistered(dn))
                    {
                        item.ImageIndex = 0; // green
                        item.SubItems[colToIndex["regStat"]].Text = registStr;
                    }
                    else
                    {
                        item.ImageIndex = 1; // red
                        item.SubItems[colToIndex["regStat"]].Text = notRegistStr;
                    }
                }
            }
        }
        #endregion
        
        #region RefreshUserControl
        /// <summary>
        /// Entry point for change notifications; passes them to the page gate bound in OnLoad.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated,string EntryName)
        {
            RefreshListFct.Invoke(obj,updated,EntryName);
        }
        public void RefreshExtList(object obj, bool updated, string EntryName)
        {
            // Accepts an Extension, or a connection whose DN is an Extension; everything else,
            // including connections with a null DN, is ignored.
            if (!(obj is Extension) && !(obj is ActiveConnection) ||
                (obj is ActiveConnection && !((obj as ActiveConnection).DN is Extension)))
            {
                return;
            }
            AsyncRefreshListView(obj, updated, EntryName);
        }

        public void RefreshExtLineList(object obj, bool updated, string EntryName)
        {
            // Same gate for external lines and their connections.
            if (!(obj is ExternalLine) && !(obj is ActiveConnection) ||
                (obj is ActiveConnection && !((obj as ActiveConnection).DN is ExternalLine)))
            {
                return;
            }
            AsyncRefreshListView(obj, updated, EntryName);
        }

        public void RefreshSysExtList(object obj, bool updated, string EntryName)
        {
            // Inverse gate: drops Extension and ExternalLine objects, their connections, and
            // anything that is neither a DN nor a connection; a connection with a null DN passes
            // on to UpdateStatus.
            if (obj is Extension || obj is ExternalLine || (!(obj is ActiveConnection) && !(obj is DN) ) ||
                (obj is ActiveConnection && ((obj as ActiveConnection).DN is Extension || (obj as ActiveConnection).DN is ExternalLine)))
            {
                return;
            }
            AsyncRefreshListView(obj, updated, EntryName);
        }

        /// <summary>
        /// Applies one notification. Connections go to UpdateStatus. For a DN, updated with any
        /// EntryName other than "REGISTRATION" adds or refreshes its row; "REGISTRATION" only
        /// updates icon and status when the DN has no active connection; not updated with another
        /// EntryName deletes the row and its extra rows.
        /// </summary>
        private void AsyncRefreshListView(object obj, bool updated, string EntryName)
        {
            try
            {
                if (obj is ActiveConnection)
                {
                    ActiveConnection con = obj as ActiveConnection;

                    if (con == null) return;
                
                    UpdateStatus(con, updated);
     
                }
                else if (obj is DN)
                {
                    //registration or deregistration
                    DN dn = obj as DN;

                    if (dn == null) return;

                    if (updated)
                    {
                        // EntryName must not be null here, since Equals is called on it.
                        if (!EntryName.Equals("REGISTRATION"))
                        {
                            if (itemsList.ContainsKey(dn))
                            {
                                
                                ListViewItem item = itemsList[dn];
                                // A changed number is written back, and the row is removed and
                                // re-added to place it anew.
                                if (dn.Number != item.SubItems[colToIndex["dnNoItem"]].Text)
                                {
                                    item.SubItems[colToIndex["dnNoItem"]].Text = dn.Number;
 
                                    extStatListView.Items.Remove(item);
                                    extStatListView.Items.Add(item);
 
                                }

                                // userstat and queuestat are 3 and 4, where AddExtAdditems put
                                // them.
                                if (dn is Extension)
                                {
                                    item.SubItems[colToIndex["userstat"]].Text = GetExtStatus(dn as Extension);
                                    item.SubItems[colToIndex["queuestat"]].Text = (dn as Extension).QueueStatus == QueueStatusType.Connected ? inboundStr : outboundStr;
                                }

                                // update the item
                                itemsList.Remove(dn);
                                // Removing before setting makes the dictionary keep this newer DN
                                // object as its key; setting alone would keep the old key object.
                                itemsList[dn] = item;
                            }
                            else
                            {
                                //it's a new item
                                AddItemToList(dn, true);
                            }
                        }
                        else
                        {
                            // mark status
                            if (itemsList.ContainsKey(dn) && dn.GetActiveConnections().Length == 0)
                            {
                                ListViewItem item = itemsList[dn];
                                // A row that shows a call keeps its call status; otherwise it
                                // becomes 0 green if registered, 1 red if not. Example: a
                                // registered DN whose row is red turns green, while one already
                                // green returns early. Only IsRegistered is checked here, not
                                // IsTrunkRegistered.
                                int imgIndex = dn.IsRegistered ? 0 : 1;
                                if (imgIndex == item.ImageIndex) return;

                                item.ImageIndex = imgIndex;
                                item.SubItems[colToIndex["regStat"]].Text = dn.IsRegistered ? registStr : notRegistStr;
                            }
                        }
                    }
                    else
                    {
                        //dn deleted
                        if (itemsList.ContainsKey(dn))
                        {
                            if (!EntryName.Equals("REGISTRATION"))
                            {
                                ListViewItem item = itemsList[dn];
                                // remove from filter in case it's there
                                item.Tag = null;
                                // Row removed from the view and the map; extra rows are looked up
                                // through the connections the DN reports now.
                                extStatListView.Items.Remove(item);
                                itemsList.Remove(dn);
                                // remove every additional connection for this dn
                                foreach (ActiveConnection con in dn.GetActiveConnections())
                                {
                                    if (additionalItemList.ContainsKey(con))
                                    {
                                        item = additionalItemList[con];
                                        // remove from filter in case it's there
                                        item.Tag = null;
                                        extStatListView.Items.Remove(item);
                                        additionalItemList.Remove(con);
                                    }
                                }
                            }
                            else
                            {
                                // Deregistration notices get the same icon and status marking as
                                // above.
                                if (dn.GetActiveConnections().Length == 0)
                                {
                                    ListViewItem item = itemsList[dn];
                                    int imgIndex = dn.IsRegistered ? 0 : 1;
                                    if (imgIndex == item.ImageIndex) return;

                                    item.ImageIndex = imgIndex;
                                    item.SubItems[colToIndex["regStat"]].Text = dn.IsRegistered ? registStr : notRegistStr;
                                }
                            }
                        }
          
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Empty handler; subscribed in the constructor and removed in Dispose.
        /// </summary>
        private void Application_ApplicationExit(Object sender, EventArgs e)
        {

        }

        #region Drop connection
        /// <summary>
        /// Drops the call shown on the selected row. If the DN no longer lists the connection, the
        /// row is only cleared through UpdateStatus(con, false); otherwise DropCall is sent with
        /// the call ID and the DN's number and the row is cleared.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (extStatListView.SelectedItem != null &&
                    extStatListView.SelectedItem.Tag != null)
                {
                    ActiveConnection con = extStatListView.SelectedItem.Tag as ActiveConnection;
                    if (_pbxConnection == null)
                    {
                        _pbxConnection = Utilities.CreatePbxConn();
                    }
                    DN dn = con.DN;
                    if (dn == null)
                    {
                        return;
                    }
                    try
                    {
                        if (!ContainsConn(dn.GetActiveConnections(), con))
                        {
                            UpdateStatus(con, false);
                            return;
                        }
                        _pbxConnection.DropCall(con.CallID, dn.Number);
                        UpdateStatus(con, false);
                    }
                    catch (PBXIsNotConnected)
                    {
                        // On PBXIsNotConnected the connection is recreated and the drop retried
                        // once; this path does not call UpdateStatus, and a second failure reaches
                        // the outer catch.
                        _pbxConnection = new PBXConnection();
                        _pbxConnection.DropCall(con.CallID, dn.Number);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Linear search with ==; true on the first match, false for an empty array.
        /// </summary>
        private bool ContainsConn(ActiveConnection[] conArr, ActiveConnection conToDel)
        {
            foreach (ActiveConnection con in conArr)
            {
                if (con == conToDel)
                    return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// when selceted item has been changed, update toolbar button status
        /// </summary>
        private void extStatListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop button is enabled only for a selected row that currently shows a
            // connection, and never in the free version.
            if (extStatListView.SelectedItem != null &&
               extStatListView.SelectedItem.Tag != null && !Utilities.IsFreeVersion)
            {
                this.disconnectToolButton.Enabled = true;
            }
            else
            {
                this.disconnectToolButton.Enabled = false;
            }
        }

        #region When extstat list is visible
        private void extStatListView_VisibleChanged(object sender, EventArgs e)
        {
            // Dispose also calls this, so disposal restores the tree interval if no VisibleChanged
            // event has occurred before.
            if (_visibleStatus == 1 && _mainForm != null && _mainForm.MainTimer != null)
            {
                _mainForm.MainTimer.Stop();
                // reset back timer to default status
                _mainForm.MainTimer.Interval = Utilities.TreeTimeout();
                _mainForm.MainTimer.Start();
            }
            _visibleStatus++;
        }
        #endregion

        #region Is trunk registered
        /// <summary>
        /// Only on the external-line page: a line counts as registered when its gateway requires
        /// registration for Both and the line is not outbound-only. &amp;&amp; short-circuits, so
        /// the ExternalLine casts never run for other pages' DNs.
        /// </summary>
        private bool IsTrunkRegistered(DN dn)
        {
            return _pagetype == ActivaPageType.PortStat &&
                    (dn as ExternalLine).Gateway.RequireRegistrationFor == RequireRegistrationForType.Both &&
                    (dn as ExternalLine).Direction != DirectionType.OutboundOnly;
        }
        #endregion
        #region adding active connections to local list (used for display on double click to display dn settings)
        /// <summary>
        /// Files con under its CallID with its LastChangeStatus time, creating the group the first
        /// time a CallID is seen.
        /// </summary>
        private void UpdateActivConnList(ActiveConnection con)
        {
            try
            {
                if (_activCallList.ContainsKey(con.CallID))
                {
                    // one of the calls still isn't added
                    if (!_activCallList[con.CallID].ContainsKey(con))
                    {
                        //internal party has been updated
                        _activCallList[con.CallID][con] = con.LastChangeStatus;
                    }
                    else
                    {
                        // Remove then set replaces the stored key with this connection object and
                        // refreshes the time; a plain indexer set would update only the time.
                        _activCallList[con.CallID].Remove(con);
                        _activCallList[con.CallID][con] = con.LastChangeStatus;
                    }
                }
                else
                {
                    // Groups use ActivConnComparer, the same key rule as additionalItemList.
                    _activCallList.Add(con.CallID, new Dictionary<ActiveConnection, DateTime>(new ActivConnComparer()));
                    _activCallList[con.CallID][con] = con.LastChangeStatus;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
             
        #region Get ext line Dest
        /// <summary>
        /// Returns the external party of the line's connection on callid, the line's number if no
        /// connection matches, or empty for a null line. Example: a line with connections on calls
        /// 7 and 8, asked for call 8, returns that connection's ExternalParty.
        /// </summary>
        private string GetExtLineDest(DN dn, int callid)
        {
            if (dn == null) return string.Empty;
            ActiveConnection[] arrCon = dn.GetActiveConnections();
            foreach (ActiveConnection con in arrCon)
            {
                if (con.CallID == callid)
                {
                    return con.ExternalParty;
                }
            }
            return dn.Number;
        }
        #endregion

        #region filter chenge events
        /// <summary>
        /// Pressing Enter in the box and the search button both apply the current text through
        /// CheckEnteredExt.
        /// </summary>
        private void filterTextBox_EnterKeyDown(object objSender, KeyEventArgs objArgs)
        {
            CheckEnteredExt(filterTextBox.Text);
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            CheckEnteredExt(filterTextBox.Text);
        }
        #endregion

        #region Double click event (when opening new windows of edited extension
		/// <summary>
		/// Opens the editor for the DN of the selected row, main or extra row alike since both hold
		/// the number, shows it in this control's parent panel and clears the tree selection.
		/// </summary>
		private void extStatListView_DoubleClick(object sender, EventArgs e)
		{
			MainForm mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			if (extStatListView.SelectedItems.Count > 0)
			{
                // The DN is found by comparing the row's number text with each itemsList key,
                // taking the first match; with no match nothing opens.
                string dnNumber = extStatListView.SelectedItem.SubItems[colToIndex["dnNoItem"]].Text;
                try
                {
                    DN selDn = null;
                    foreach (KeyValuePair<DN, ListViewItem> pair in itemsList)
                    {
                        if (pair.Key.Number == dnNumber)
                        {
                            selDn = pair.Key;
                            break;
                        }
                    }

                    if (selDn != null)
                    {
                        Base_Controls.BaseControl propPanel = null;
                        switch (_pagetype)
                        {
                            case ActivaPageType.ExtStat:
                                propPanel = new EditExtension(
                                    Utilities.CurrentTenant,
                                    new Extension[] { selDn as Extension }); // the selected extension
                                mainForm.MainTitleLabel.Text = Language.GetTranslation("extview.toolbar.editext") + "-" + selDn.Number;
                                break;
                            case ActivaPageType.PortStat: // port/gateway status page
                                ExternalLine selExtLine = selDn as ExternalLine;
                                Gateway gateway = selExtLine.Gateway;
                                // A line without a gateway opens nothing.
                                if (gateway == null) return;
                                // gateways displayed on this page are gateways with Fxs,Bri types(same in Gateway_Provider.VB)
                                if (gateway.Type == GatewayType.FXS ||
                                    gateway.Type == GatewayType.GSM ||
                                    gateway.Type == GatewayType.BRI)
                                {
                                    propPanel = new EditBridge(
                                        Utilities.CurrentTenant,
                                        gateway as Gateway);
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("bridge.toolbar.editbridge");
                                }
                                else
                                {
                                    propPanel = new EditExternalLine(0,
                                        selExtLine as ExternalLine,
                                        (selExtLine as ExternalLine).ExternalNumber); // we don't nead the incomming number, but its important to mathc constructor needs
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("edtprt.title") + selDn.Number;
                                }
                                break;
                            case ActivaPageType.SysStat:
                                if (selDn is ParkExtension)
                                {
                                    propPanel = new AdvancedOptions(
                                        Utilities.CurrentTenant,
                                        new int[] { 1 }); // park ext must be in selected index 1
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("phone_sys_advsett");
                                }
                                else if (selDn is ConferencePlaceExtension)
                                {
                                    propPanel = new AdvancedOptions(
                                        Utilities.CurrentTenant,
                                        new int[] { 3 });// comp place must be in selected index 3
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("phone_sys_advsett");
                                }
                                else if (selDn is FaxExtension)
                                {
                                    propPanel = new Fax(
                                        Utilities.CurrentTenant,
                                        selDn as FaxExtension);
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("phone_sys_faxsett");
                                }
                                else if (selDn is SpecialMenu)
                                {
                                    propPanel = new GenSettings(Utilities.CurrentTenant, false);
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("phone_sys_gensett");
                                }
                                else if (selDn is IVR)
                                {
                                    propPanel = new DigitalReceptionistUC(
                                        Utilities.CurrentTenant,
                                        selDn as IVR); // passed to store scheduling status
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("ivr.toolbar.edit");
                                }
                                else if (selDn is RingGroup)
                                {
                                    propPanel = new RingGroupUI(
                                        Utilities.CurrentTenant,
                                        selDn as RingGroup);
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("ringgr.toolbar.edit");
                                }
                                else if (selDn is Queue)
                                {
                                    propPanel = new CallQueueUC(
                                        Utilities.CurrentTenant,
                                        selDn as Queue);
                                    mainForm.MainTitleLabel.Text = Language.GetTranslation("queue.toolbar.edit");
                                }
                                break;
                        }
                        // Shows the chosen editor in this control's parent panel.
                        Utilities.ControlToPanel(this.Parent as Panel, propPanel);
                        mainForm.mainTreeView.SelectedNode = null;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
        }
        #endregion

        #region CHekc entered extension numbers for filter
        /// <summary>
        /// See if the entered
        /// </summary>
        /// <param name="text"></param>
        public void CheckEnteredExt(string text)
        {
            // Tokens are separated by ',' or ';'. Example: "501-510, 600; bob" yields range 501 to
            // 510, exact number "600" and name "bob". The split runs before the try, so null text
            // throws before BeginUpdate.
            string[] arrNos = text.Split(new char[] { ',', ';' });
            try
            {
                #region reset filter sets
                // Sets are created on first use and emptied on every call, so each call replaces
                // the previous filter completely.
                if (_noDictFilter == null)
                {
                    _noDictFilter = new Dictionary<string, string>();
                }
                _noDictFilter.Clear();
                if (_rangeFilter == null)
                {
                    _rangeFilter = new List<KeyValuePair<int, int>>();
                }
                _rangeFilter.Clear();
                if (_nameFilter == null)
                {
                    _nameFilter = new List<string>();
                }
                _nameFilter.Clear();
                #endregion
                extStatListView.BeginUpdate();
                #region if filter empty add all items
                // Empty text lists every main and extra row not already shown; the finally still
                // calls EndUpdate. The sets stay empty, so AddItemToList shows new rows too.
                if (text == string.Empty)
                {
                    foreach (KeyValuePair<DN, ListViewItem> pair in itemsList)
                    {
                        if (!extStatListView.Items.Contains(pair.Value))
                        {
                            extStatListView.Items.Add(pair.Value);
                        }
                    }
                    foreach (KeyValuePair<ActiveConnection, ListViewItem> pair in additionalItemList)
                    {
                        if (!extStatListView.Items.Contains(pair.Value))
                        {
                            extStatListView.Items.Add(pair.Value);
                        }
                    }
                    return;
                }
                #endregion

                #region filling the dictionaty - extentions and ranges, and names list
                foreach (string num in arrNos)
                {
                    if (num.Trim() == string.Empty) continue;

                    #region exstension range
                    if (num.Contains("-"))
                    {
                        // At most two parts: "501-510" gives "501" and "510".
                        string[] nums = num.Split(new char[] { '-' }, 2); //way to prevent stupid extension range like 501-2, 503-504
                        int startNum = Utilities.StringToInt(nums[0].Trim());

                        #region validate numbers
                        // An Int32.MaxValue result from Utilities.StringToInt is treated as
                        // unparsable; any bad token shows an error and returns before the rows are
                        // filtered.
                        if (startNum == Int32.MaxValue)
                        {
                            MessageBox.Show(Language.GetTranslation("extStat.toolbar.filtererr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        int endNum = Utilities.StringToInt(nums[1].Trim());
                        if (endNum == Int32.MaxValue)
                        {
                            MessageBox.Show(Language.GetTranslation("extStat.toolbar.filtererr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Reversed ranges such as "510-501" are rejected.
                        if (startNum > endNum)
                        {
                            MessageBox.Show(Language.GetTranslation("extStat.toolbar.filtererr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        #endregion
                        _rangeFilter.Add(new KeyValuePair<int, int>(startNum, endNum));
                        continue;
                    }
                    #endregion
                    #region separe extension
                    // Tokens matching Utilities.NumericRegExp become exact numbers; anything else
                    // becomes a lowercase name fragment.
                    if (Utilities.NumericRegExp.IsMatch(num.Trim()))
                    {
                        _noDictFilter[num.Trim()] = num.Trim();
                        continue;
                    }
                    #endregion

                    _nameFilter.Add(num.Trim().ToLower());
                }
                #endregion
                #region Filtering list
                // Fixed indexes, number 2 and name 5, follow the extension page layout from
                // SetMappingDict; the filter UI is only shown on that page.
                int indexNo = 2, indexName = 5;
                foreach (KeyValuePair<DN, ListViewItem> pair in itemsList)
                {
                    FilterList(pair.Value, indexName, indexNo);
                }
                // Extra rows are filtered on their own number and name sub-items, apart from their
                // main row.
                foreach (KeyValuePair<ActiveConnection, ListViewItem> pair in additionalItemList)
                {
                    FilterList(pair.Value, indexName, indexNo);
                }
                #endregion
            }
            finally
            {
                extStatListView.EndUpdate();
            }
        }

        /// <summary>
        /// Shows the row if its name contains any fragment; otherwise shows or hides it by
        /// IsNumberInFilter. Example: with only the fragment "bob", a row named "Bobby Lee" is
        /// shown and every other row is hidden, since no number rule matches.
        /// </summary>
        private void FilterList(ListViewItem listItem, int nameIndex, int index)
        {
            bool isNameFilter = false;
            foreach (string nameFilter in _nameFilter)
            {
                // see if the name of the extension is in the filter cond
                if (listItem.SubItems[nameIndex].Text.ToLower().Contains(nameFilter))
                {
                    isNameFilter = true;
                    if (!extStatListView.Items.Contains(listItem))
                    {
                        extStatListView.Items.Add(listItem);
                    }
                    break;
                }
            }
            // already shown we needn't go further
            if (isNameFilter) return;
            // cheking with number
            if (!IsNumberInFilter(listItem.SubItems[index].Text))
            {
                if (extStatListView.Items.Contains(listItem))
                {
                    extStatListView.Items.Remove(listItem);
                }
            }
            else
            {
                if (!extStatListView.Items.Contains(listItem))
                {
                    extStatListView.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Same test as FilterList without changing the list; AddItemToList uses it for rows
        /// arriving while a filter is set.
        /// </summary>
        private bool IsItemVisible(ListViewItem listItem)
        {
            int indexNo = 2, indexName = 5;
            if (_nameFilter != null)
            {
                foreach (string nameFilter in _nameFilter)
                {
                    // see if the name of the extension is in the filter cond
                    if (listItem.SubItems[indexName].Text.ToLower().Contains(nameFilter))
                    {
                        return true;
                    }
                }
            }
            if (IsNumberInFilter(listItem.SubItems[indexNo].Text))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exact tokens are checked first, then ranges inclusive on both ends.
        /// </summary>
        private bool IsNumberInFilter(string number)
        {
            if (_noDictFilter != null && _noDictFilter.ContainsKey(number))
            {
                return true;
            }
            if (_rangeFilter != null && _rangeFilter.Count > 0)
            {
                int value;
                // A range match needs plain integer text that round-trips: "505" matches 501 to
                // 510, but "0505" parses to 505, prints as "505" and is rejected.
                if (int.TryParse(number, out value) && value.ToString() == number)
                {
                    foreach (KeyValuePair<int, int> range in _rangeFilter)
                    {
                        if (value >= range.Key && value <= range.Value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region showFilterToolButton_Click
        /// <summary>
        /// The toggle button's Pushed state drives the panel; releasing it clears the text and
        /// reapplies it, which takes the empty-text path and lists every row again.
        /// </summary>
        private void OnFilterButtonClick(object sender, EventArgs e)
        {
            if ((sender as ToolBarButton) == showFilterToolButton)
            {
                filterPanel.Visible = showFilterToolButton.Pushed;
                filterTextBox.Focus();
                if (!showFilterToolButton.Pushed)
                {
                    // panel closed but filter still applied reset filter list
                    filterTextBox.Text = string.Empty;
                    // The handler ignores its arguments, so nulls are passed.
                    filterTextBox_EnterKeyDown(null, null);
                }
                Update();
            }
        }
        #endregion
    }
}
