/*
 * Keeps an ordered, checkable list of contact folder paths, saves which ones are checked to the
 * shared ini file, and fetches the live folder list from the remote Outlook service whose channel
 * address is read from that same file. The constructor fills the list box from saved settings, a
 * refresh merges the remote folders into it, and GetEnabledContactFolderList turns the result into
 * ContactFolder objects for lookups. The cached remote list and the all-folders flag are shared by
 * these paths. A refresh asked for before the control has loaded only fills the cache and is
 * replayed by the Load handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SOLLAVEX.CRM.Properties;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// The plugin's configuration user interface
	/// </summary>
	public partial class OutlookPluginConfigurationControl : PluginConfigurationControl
	{
        #region Private variables

        /// <summary>
        /// Both the "Microsoft Outlook Plug-in" section, which this control writes, and the
        /// "Microsoft Outlook Add-in" section, which holds IsRunning, ChannelUri and
        /// MaxCompareLength, are read from this file.
        /// </summary>
        private ConfigurationManager configurationManager = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
        /// <summary>
        /// Copy of the last folder list fetched from the remote service; it stays null until the
        /// first fetch, and GetEnabledContactFolderList fetches it on demand while it is null.
        /// </summary>
        private List<ContactFolder> contactFolderList;
        private bool isInitialized;
        /// <summary>
        /// Set when RefreshContactFolderList runs before Load, so that Load can replay the refresh
        /// through the button.
        /// </summary>
        private bool isRefreshPending;
        /// <summary>
        /// While true, every fetched folder counts as enabled whatever is checked, and newly found
        /// folders are added checked; Save turns it off.
        /// </summary>
        private bool isEveryContactFolderEnabled = true;
        /// <summary>
        /// The first failed refresh is silent; only later failures show a message box.
        /// </summary>
        private bool isFirstRefresh = true;

        #endregion

        #region Constructor

        public OutlookPluginConfigurationControl()
		{
			// The controls must exist before the labels and values below can be set.
			InitializeComponent();
            loadLabelsFromResources();
            loadInitialValues();
		}

        #endregion

        #region Private methods

        private void loadLabelsFromResources()
        {
            grpBoxContactsFolders.Text = LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.grpBoxContactsFolders.Text");
            grpBoxContactLookupInformation.Text = LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.grpBoxContactLookupInformation.Text");
            lblMaxCompareLength.Text = LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.lblMaxCompareLength.Text");
            // The label width follows its localized text, so the text box is placed 6 px to its
            // right and stretched to 6 px before the group box edge: for a label at X 6 with width
            // 161, X is 6+6+161=173 and the width is 355-173-6=176.
            txtMaxCompareLength.Location = new System.Drawing.Point(6 + lblMaxCompareLength.Location.X + lblMaxCompareLength.Width, txtMaxCompareLength.Location.Y);
            txtMaxCompareLength.Size = new System.Drawing.Size(grpBoxContactLookupInformation.Width - txtMaxCompareLength.Location.X - 6, txtMaxCompareLength.Height);
        }

        private void loadInitialValues()
        {
            isEveryContactFolderEnabled = configurationManager.GetValue("Microsoft Outlook Plug-in", "IsEveryContactFolderEnabled", "True") == "True";
            // The count must be a decimal integer, because Convert.ToInt32 throws on any other
            // text.
            int count = Convert.ToInt32(configurationManager.GetValue("Microsoft Outlook Plug-in", "EnabledContactFolderCount", "0"));
            for (int i = 0; i < count; i++)
            {
                string contactFolderInfo = configurationManager.GetValue("Microsoft Outlook Plug-in", "EnabledContactFolder_" + i.ToString(), "");
                // Saved paths come back checked and in their saved order, before any refresh adds
                // unsaved folders.
                contactFolderListBox.Items.Add(contactFolderInfo, true);
            }
            int maxCompareLength;
            // Unreadable text falls back to 7 and anything below 5 is raised to 5, so "abc" gives
            // 7 and "3" gives 5; the "99" mask limits typed values to two digits.
            if (!int.TryParse(configurationManager.GetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7"), out maxCompareLength))
            {
                maxCompareLength = 7;
            }
            if (maxCompareLength < 5)
            {
                maxCompareLength = 5;
            }
            txtMaxCompareLength.Text = maxCompareLength.ToString();
        }

        private void cloneContactFolderList(List<ContactFolder> remoteContactFolderList)
        {
            // Replaces the cache with new ContactFolder objects built from each remote folder's
            // Path, EntryId and StoreId.
            contactFolderList = new List<ContactFolder>();
            foreach (ContactFolder contactFolder in remoteContactFolderList)
            {
                contactFolderList.Add(new ContactFolder(contactFolder.Path, contactFolder.EntryId, contactFolder.StoreId));
            }
        }

        #endregion

        #region Public methods

        #region Events

        private void OutlookPluginConfigurationControl_Load(object sender, EventArgs e)
        {
            isInitialized = true;
            if (isRefreshPending)
            {
                // PerformClick runs refreshButton_Click, which fetches the folders again and
                // merges them into the list box that now exists on screen.
                refreshButton.PerformClick();
                isRefreshPending = false;
            }
        }

        #endregion

        /// <summary>
        /// Saves the configuration, using the parent plugin instance to store the configuration information needed.
        /// </summary>
        public override void Save()
        {
            // After any save, only checked folders are enabled, both now and when the value is
            // read back on a later start.
            isEveryContactFolderEnabled = false;
            configurationManager.SetValue("Microsoft Outlook Plug-in", "IsEveryContactFolderEnabled", "False");
            // The count is the number of checked items, and the keys are numbered only over
            // checked items: with A checked, B unchecked and C checked, the count is 2,
            // EnabledContactFolder_0 is A and EnabledContactFolder_1 is C.
            configurationManager.SetValue("Microsoft Outlook Plug-in", "EnabledContactFolderCount", contactFolderListBox.CheckedItems.Count.ToString());
            int index = 0;
            for (int i = 0; i < contactFolderListBox.Items.Count; i++)
            {
                if (contactFolderListBox.GetItemChecked(i))
                {
                    configurationManager.SetValue("Microsoft Outlook Plug-in", "EnabledContactFolder_" + index.ToString(), contactFolderListBox.Items[i].ToString());
                    index++;
                }
            }
            configurationManager.SetValue("Microsoft Outlook Add-in", "MaxCompareLength", txtMaxCompareLength.Text);
        }

        /// <summary>
        /// Looks a path up in the cache by exact Path match; with no cache or no match it returns a
        /// ContactFolder built from the path alone.
        /// </summary>
        private ContactFolder getContactFolder(string path)
        {
            if (contactFolderList != null)
            {
                foreach (ContactFolder contactFolder in contactFolderList)
                {
                    if (contactFolder.Path == path)
                    {
                        return contactFolder;
                    }
                }
            }
            return new ContactFolder(path);
        }

        public List<ContactFolder> GetEnabledContactFolderList()
        {
            // Without a cache the remote service is called here; if the add-in is not flagged as
            // running, an ApplicationException is thrown, and remote failures reach the caller
            // unwrapped.
            if (contactFolderList == null)
            {
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
                }

                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                cloneContactFolderList(outlookServiceProvider.GetContactFolderList());
            }
            List<ContactFolder> enabledList = new List<ContactFolder>();
            if (isEveryContactFolderEnabled)
            {
                // The result is a new list holding the cached objects in the remote order.
                foreach (ContactFolder contactFolder in contactFolderList)
                {
                    enabledList.Add(contactFolder);
                }
            }
            else
            {
                // The checked entries are path strings, and they are returned in list box order,
                // which the move buttons control.
                foreach (string contactFolderInfo in contactFolderListBox.CheckedItems)
                {
                    enabledList.Add(getContactFolder(contactFolderInfo));
                }
            }
            return enabledList;
        }

        public void RefreshContactFolderList()
        {
            if (isInitialized)
            {
                // Invoke runs the click handler on the thread that owns the control, since the
                // handler changes the list box.
                Invoke(new EventHandler(refreshButton_Click), refreshButton, EventArgs.Empty);
            }
            else
            {
                // The flag is set before anything can throw, so Load still retries even when this
                // fetch fails.
                isRefreshPending = true;
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
                }
                
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                cloneContactFolderList(outlookServiceProvider.GetContactFolderList());
            }
        }

        #endregion

        #region Events

        private void maskedTextBox_GotFocus(object sender, EventArgs e)
        {
            MaskedTextBox maskedTextBox = sender as MaskedTextBox;
            // Selecting everything on focus lets a new value replace the old one instead of being
            // inserted into it.
            maskedTextBox.SelectAll();
        }

        private void maskedTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text edits, check changes and moves all report through notifyControlChanged.
            notifyControlChanged();
        }

        private void contactFolderListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Up is enabled only when the selection is below the first row.
            moveUpButton.Enabled = contactFolderListBox.SelectedIndex > 0;
            moveDownButton.Enabled = contactFolderListBox.SelectedIndex < contactFolderListBox.Items.Count - 1;
        }

        private void contactFolderListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            notifyControlChanged();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = contactFolderListBox.SelectedIndex;
            string item = contactFolderListBox.Items[selectedIndex].ToString();
            bool itemChecked = contactFolderListBox.GetItemChecked(selectedIndex);
            // Insert adds an unchecked item, so the old check state is restored; reselecting keeps
            // the moved item selected and updates the buttons.
            contactFolderListBox.Items.RemoveAt(selectedIndex);
            contactFolderListBox.Items.Insert(selectedIndex - 1, item);
            contactFolderListBox.SetItemChecked(selectedIndex - 1, itemChecked);
            contactFolderListBox.SelectedIndex = selectedIndex - 1;
            notifyControlChanged();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = contactFolderListBox.SelectedIndex;
            string item = contactFolderListBox.Items[selectedIndex].ToString();
            bool itemChecked = contactFolderListBox.GetItemChecked(selectedIndex);
            contactFolderListBox.Items.RemoveAt(selectedIndex);
            contactFolderListBox.Items.Insert(selectedIndex + 1, item);
            contactFolderListBox.SetItemChecked(selectedIndex + 1, itemChecked);
            contactFolderListBox.SelectedIndex = selectedIndex + 1;
            notifyControlChanged();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
                }
                    
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                cloneContactFolderList(outlookServiceProvider.GetContactFolderList());

                // Starts with every row index; each row matched by a remote folder is taken out,
                // and what is left are rows whose folders no longer exist.
                List<int> usedIndexes = new List<int>();
                for(int i = 0; i < contactFolderListBox.Items.Count; i++)
                {
                    usedIndexes.Add(i);
                }

                foreach (ContactFolder contactFolder in contactFolderList)
                {
                    bool itemFound = false;
                    for (int i = 0; i < contactFolderListBox.Items.Count; i++)
                    {
                        if (contactFolderListBox.Items[i].ToString() == contactFolder.Path)
                        {
                            contactFolderListBox.Items[i] = contactFolder.Path;
                            usedIndexes.Remove(i);
                            itemFound = true;
                            break;
                        }
                    }

                    if (!itemFound)
                    {
                        // Folders not yet listed are appended at the end, checked only in
                        // all-folders mode.
                        contactFolderListBox.Items.Add(contactFolder.Path, isEveryContactFolderEnabled);
                    }
                }

                while(usedIndexes.Count > 0)
                {
                    // The indexes stay in ascending order, so removing from the end keeps the
                    // lower ones valid: with stale rows 1 and 3, row 3 is removed first and then
                    // row 1.
                    contactFolderListBox.Items.RemoveAt(usedIndexes[usedIndexes.Count - 1]);
                    usedIndexes.RemoveAt(usedIndexes.Count - 1);
                }
            }
            catch (Exception ex)
            {
                // The first failure, often at startup before the add-in is reachable, is only
                // recorded.
                if (isFirstRefresh)
                {
                    isFirstRefresh = false;
                }
                else
                {
                    MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPluginConfigurationControl.MessageBox.Error.GettingContactFolderList"), ex.Message), "BRIVOLIA Assistant CRM Integration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                // The cursor is reset on both success and failure.
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
