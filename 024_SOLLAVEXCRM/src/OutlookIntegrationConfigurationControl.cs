/*
 * A WinForms settings panel for the Outlook integration: it loads values from an INI file through
 * ConfigurationManager into its controls, writes them back in Save and reloads them in
 * DiscardChanges. The contact-folder list box merges saved folder paths with the live folder list.
 * That live list is fetched over .NET Remoting from an Outlook add-in whose running flag and
 * channel URI are read from the same INI file. The list box and the cached contactFolderList are
 * the shared state. Refresh reconciles the box against the remote list, and
 * GetEnabledContactFolderList turns the checked entries back into ContactFolder objects. A refresh
 * requested before the Load event is deferred until Load runs.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;

using SOLLAVEX.CRM.Properties;

namespace SOLLAVEX.CRM
{
  public class OutlookIntegrationConfigurationControl : UserControl
  {
    /// <summary>
    /// Reads and writes keys under two sections, "Microsoft Outlook Integration Mgr" and "Microsoft
    /// Outlook Add-in", of the named INI file.
    /// </summary>
    private ConfigurationManager configurationManager = new ConfigurationManager("BRIVOLIA Outlook Integration.ini");
    /// <summary>
    /// Local copies of the folders last fetched from the add-in. It stays null until the first
    /// successful fetch, and each fetch replaces it.
    /// </summary>
    private List<ContactFolder> contactFolderList = null;
    /// <summary>
    /// Loaded from configuration. Refresh uses it as the check state for newly found folders, and
    /// GetEnabledContactFolderList uses it to return every cached folder. Save clears it.
    /// </summary>
    private bool isEveryContactFolderEnabled = true;
    /// <summary>
    /// Set by the Load event. Before that, RefreshContactFolderList defers the list-box update
    /// instead of invoking the refresh handler.
    /// </summary>
    private bool isInitialized = false;
    /// <summary>
    /// Lets the first failed refresh pass silently. Only later failures show a message box.
    /// </summary>
    private bool isFirstRefresh = true;
    /// <summary>
    /// Set when a refresh is requested before Load. Load then runs the refresh handler once and
    /// clears it.
    /// </summary>
    private bool isRefreshPending = false;

    private IContainer components;
    private GroupBox grpBoxContactLookupInformation;
    private MaskedTextBox txtMaxCompareLength;
    private Label lblMaxCompareLength;
    private GroupBox grpBoxContactsFolders;
    private Button moveUpButton;
    private Button moveDownButton;
    private CheckedListBox contactFolderListBox;
    private Button refreshButton;
    private CheckBox chkStoreCallInformation;
    private CheckBox chkShowNewContactInOutlook;
    private PictureBox infoPictureShowNewContact;
    private GroupBox grpBoxMatchedContactPopupBehaviour;
    private RadioButton rbBehaviourManuallyClose;
    private RadioButton rbBehaviourAutoCloseAfterTimeout;
    private RadioButton rbBehaviourAutoCloseAnswer;
    private RadioButton rbBehaviourAutoCloseEnd;
    private ToolTip toolTipProvider;
    private Label lblAutoCloseContactRecordOnTimeout;
    private MaskedTextBox txtAutoCloseContactRecordOnTimeout;
    private PictureBox infoPictureShowFolderSelection;
    private CheckBox chkShowFolderSelectionDialog;

    private void loadLabelsFromResources()
    {
      // Localized texts may change the widths of AutoSize controls, so the layout code below must
      // run after every text is set.
      this.chkStoreCallInformation.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.chkStoreCallInformation.Text");
      this.grpBoxContactsFolders.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.grpBoxContactsFolders.Text");
      this.grpBoxContactLookupInformation.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.grpBoxContactLookupInformation.Text");
      this.lblMaxCompareLength.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.lblMaxCompareLength.Text");
      this.chkShowNewContactInOutlook.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.chkShowNewContactInOutlook.Text");
      toolTipProvider.SetToolTip(infoPictureShowNewContact, LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.chkShowNewContactInOutlook.InfoText"));
      this.chkShowFolderSelectionDialog.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.chkShowFolderSelectionDialog.Text");
      toolTipProvider.SetToolTip(infoPictureShowFolderSelection, LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.chkShowFolderSelectionDialog.InfoText"));
      this.grpBoxMatchedContactPopupBehaviour.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.grpBoxMatchedContactPopupBehaviour.Text");
      this.rbBehaviourManuallyClose.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.rbBehaviourManuallyClose.Text");
      this.rbBehaviourAutoCloseEnd.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.rbBehaviourAutoCloseEnd.Text");
      this.rbBehaviourAutoCloseAnswer.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.rbBehaviourAutoCloseAnswer.Text");
      this.rbBehaviourAutoCloseAfterTimeout.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.rbBehaviourAutoCloseAfterTimeout.Text");
      this.lblAutoCloseContactRecordOnTimeout.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.lblAutoCloseContactRecordOnTimeout.Text");

      // align checks to labels and everything to the right

      txtMaxCompareLength.Location = new Point(6 + lblMaxCompareLength.Location.X + lblMaxCompareLength.Width, txtMaxCompareLength.Location.Y);
      // With the designer values, the label sits at X 6 with width 161, so the box goes to 6+6+161
      // = 173 and is 355-173-6 = 176 wide, filling the group box up to a 6 px margin.
      txtMaxCompareLength.Size = new Size(grpBoxContactLookupInformation.Width - txtMaxCompareLength.Location.X - 6, txtMaxCompareLength.Height);

      infoPictureShowNewContact.Location = new Point(6 + chkShowNewContactInOutlook.Location.X + chkShowNewContactInOutlook.Width, infoPictureShowNewContact.Location.Y);
      infoPictureShowFolderSelection.Location = new Point(6 + chkShowFolderSelectionDialog.Location.X + chkShowFolderSelectionDialog.Width, infoPictureShowFolderSelection.Location.Y);

      // Only the X positions are set here. disableUnimplementedFeatures later sets the Y positions
      // of this box and of the seconds label.
      txtAutoCloseContactRecordOnTimeout.Location = new Point(6 + rbBehaviourAutoCloseAfterTimeout.Location.X + rbBehaviourAutoCloseAfterTimeout.Width, txtAutoCloseContactRecordOnTimeout.Location.Y);
      lblAutoCloseContactRecordOnTimeout.Location = new Point(6 + txtAutoCloseContactRecordOnTimeout.Location.X + txtAutoCloseContactRecordOnTimeout.Width, lblAutoCloseContactRecordOnTimeout.Location.Y);
    }

    private void loadInitialValues()
    {
      // Boolean settings are stored as the exact strings "True" and "False"; the comparison is
      // case-sensitive, so "true" reads as unchecked.
      chkStoreCallInformation.Checked = configurationManager.GetValue("Microsoft Outlook Integration Mgr", "StoreCallInformation", "True") == "True";

      isEveryContactFolderEnabled = configurationManager.GetValue("Microsoft Outlook Integration Mgr", "IsEveryContactFolderEnabled", "True") == "True";
      // Convert.ToInt32 throws on a non-numeric count. Only keys EnabledContactFolder_0 up to
      // count-1 are read, so extra keys in the file are ignored.
      int contactFolderCount = Convert.ToInt32(configurationManager.GetValue("Microsoft Outlook Integration Mgr", "EnabledContactFolderCount", "0"));
      for (int i = 0; i < contactFolderCount; i++)
      {
        string path = configurationManager.GetValue("Microsoft Outlook Integration Mgr", "EnabledContactFolder_" + i, "");
        // The IndexOf check keeps each path listed once. This covers both duplicate saved keys
        // and a reload through DiscardChanges into a list that already holds items. Saved paths
        // are always checked.
        int index = contactFolderListBox.Items.IndexOf(path);
        if (index < 0) contactFolderListBox.Items.Add(path, true);
        else contactFolderListBox.SetItemChecked(index, true);
      }

      // A non-numeric stored value falls back to 7. Values below 5 are raised to 5, so
      // a stored 3 shows as 5, and the "99" mask caps entry at two digits.
      int compareLength;
      if (!int.TryParse(configurationManager.GetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7"), out compareLength)) compareLength = 7;
      if (compareLength < 5) compareLength = 5;
      txtMaxCompareLength.Text = compareLength.ToString();

      chkShowNewContactInOutlook.Checked = configurationManager.GetValue("Microsoft Outlook Add-in", "ShowNewContactInOutlook", "True") == "True";
      // Setting Checked raises CheckedChanged only when the value changes. So a stored "False" for
      // ShowNewContactInOutlook, which starts checked in the designer, also disables the
      // folder-selection box.
      chkShowFolderSelectionDialog.Checked = configurationManager.GetValue("Microsoft Outlook Add-in", "ShowFolderSelectionDialog", "False") == "True";

      // Every checked radio raises contactPopUpCloseMode_CheckedChanged, which keeps the timeout
      // box enabled only for the timeout option. Any value other than the three named ones,
      // including "AutoOnTimeout" as written by Save, selects the timeout radio.
      switch (configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "Manual"))
      {
        case "Manual": rbBehaviourManuallyClose.Checked = true; break;
        case "AutoOnCallEnd": rbBehaviourAutoCloseEnd.Checked = true; break;
        case "AutoOnCallAnswer": rbBehaviourAutoCloseAnswer.Checked = true; break;
        default: rbBehaviourAutoCloseAfterTimeout.Checked = true; break;
      }
      txtAutoCloseContactRecordOnTimeout.Text = configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseTimeout", "10");
    }

    /// <summary>
    /// Hides the call-end and call-answer radios and moves the timeout radio, its text box and its
    /// label up into the freed slot. The text box and label are shifted 1 and 4 px down to line up
    /// with the radio text.
    /// </summary>
    private void disableUnimplementedFeatures()
    {
      rbBehaviourAutoCloseAfterTimeout.Location = rbBehaviourAutoCloseEnd.Location;
      txtAutoCloseContactRecordOnTimeout.Location = new Point(txtAutoCloseContactRecordOnTimeout.Location.X, rbBehaviourAutoCloseAfterTimeout.Location.Y + 1);
      lblAutoCloseContactRecordOnTimeout.Location = new Point(lblAutoCloseContactRecordOnTimeout.Location.X, rbBehaviourAutoCloseAfterTimeout.Location.Y + 4);
      rbBehaviourAutoCloseEnd.Visible = false;
      rbBehaviourAutoCloseAnswer.Visible = false;

      // With the designer heights, the offset is 17+17 = 34. The popup group shrinks from 112 to
      // 78 px and moves from Y 277 to 311, so its bottom edge stays at 389. The lookup group moves
      // from 173 to 207, and the folders group grows from 132 to 166 px to fill the gap above it.
      int offsetY = rbBehaviourAutoCloseEnd.Height + rbBehaviourAutoCloseAnswer.Height;
      grpBoxMatchedContactPopupBehaviour.Height = grpBoxMatchedContactPopupBehaviour.Height - offsetY;
      grpBoxMatchedContactPopupBehaviour.Location = new Point(grpBoxMatchedContactPopupBehaviour.Location.X, grpBoxMatchedContactPopupBehaviour.Location.Y + offsetY);
      grpBoxContactLookupInformation.Location = new Point(grpBoxContactLookupInformation.Location.X, grpBoxContactLookupInformation.Location.Y + offsetY);
      grpBoxContactsFolders.Height = grpBoxContactsFolders.Height + offsetY;
    }

    /// <summary>
    /// The order matters. Controls must exist before texts are set, texts must be set before
    /// positions are taken from widths, and the final layout step moves controls that the earlier
    /// steps positioned.
    /// </summary>
    public OutlookIntegrationConfigurationControl()
    {
      InitializeComponent();
      loadLabelsFromResources();
      loadInitialValues();
      disableUnimplementedFeatures();
    }

    private void OutlookIntegrationConfigurationControl_Load(object sender, EventArgs e)
    {
      isInitialized = true;
      if (isRefreshPending)
      {
        // Runs the refresh deferred by RefreshContactFolderList, now that the control is loaded.
        refreshButton_Click(refreshButton, EventArgs.Empty);
        isRefreshPending = false;
      }
    }

    public void Save()
    {
      configurationManager.SetValue("Microsoft Outlook Integration Mgr", "StoreCallInformation", chkStoreCallInformation.Checked ? "True" : "False");

      // After any save, GetEnabledContactFolderList returns only the checked folders, and later
      // refreshes add newly found folders unchecked.
      isEveryContactFolderEnabled = false;
      configurationManager.SetValue("Microsoft Outlook Integration Mgr", "IsEveryContactFolderEnabled", "False");

      configurationManager.SetValue("Microsoft Outlook Integration Mgr", "EnabledContactFolderCount", contactFolderListBox.CheckedItems.Count.ToString());
      int count = 0;
      // Only checked items are written, renumbered from 0 in list-box order. The saved order
      // therefore follows the order set with the move buttons.
      for (int i = 0; i < contactFolderListBox.Items.Count; i++) if (contactFolderListBox.GetItemChecked(i))
      {
        configurationManager.SetValue("Microsoft Outlook Integration Mgr", "EnabledContactFolder_" + count, contactFolderListBox.Items[i].ToString());
        count++;
      }

      // Saves the raw masked text. It may be empty or a single digit; on reload, empty text falls
      // back to 7 and values below 5 become 5.
      configurationManager.SetValue("Microsoft Outlook Add-in", "MaxCompareLength", txtMaxCompareLength.Text);

      configurationManager.SetValue("Microsoft Outlook Add-in", "ShowNewContactInOutlook", chkShowNewContactInOutlook.Checked ? "True" : "False");
      configurationManager.SetValue("Microsoft Outlook Add-in", "ShowFolderSelectionDialog", chkShowFolderSelectionDialog.Checked ? "True" : "False");

      if (rbBehaviourManuallyClose.Checked) configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "Manual");
      else if (rbBehaviourAutoCloseEnd.Checked) configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "AutoOnCallEnd");
      else if (rbBehaviourAutoCloseAnswer.Checked) configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "AutoOnCallAnswer");
      else configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "AutoOnTimeout");
      // The timeout text is saved and reloaded as entered, whichever close mode is selected.
      configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseTimeout", txtAutoCloseContactRecordOnTimeout.Text);
    }

    public void DiscardChanges()
    {
      // Re-reads every setting from the INI file into the controls. Folder paths already in the
      // list box are rechecked, not added again, and items that are not saved keep their current
      // check state.
      loadInitialValues();
    }

    /// <summary>
    /// Returns the cached folder with the same path, including its entry and store ids. If there is
    /// no cache or no match, it returns a new ContactFolder built from the path alone.
    /// </summary>
    private ContactFolder getContactFolder(string path)
    {
      if (contactFolderList != null) foreach (ContactFolder folder in contactFolderList) if (folder.Path == path) return folder;
      return new ContactFolder(path);
    }

    /// <summary>
    /// Fetches the remote folder list only when nothing is cached yet; this throws
    /// ApplicationException if the add-in is not marked as running. The result follows the list-box
    /// order of checked paths unless every folder is enabled, in which case it is the full cached
    /// list in remote order.
    /// </summary>
    public List<ContactFolder> GetEnabledContactFolderList()
    {
      if (contactFolderList == null)
      {
        if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
          throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
        IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider),
          String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
        cloneContactFolderList(outlookServiceProvider.GetContactFolderList());
      }

      List<ContactFolder> enabledContactFolderList = new List<ContactFolder>();
      // In the all-enabled case, contactFolderList is the cache filled by the fetch above or by an
      // earlier one.
      if (isEveryContactFolderEnabled) foreach (ContactFolder folder in contactFolderList) enabledContactFolderList.Add(folder);
      else foreach (string path in contactFolderListBox.CheckedItems) enabledContactFolderList.Add(getContactFolder(path));
      return enabledContactFolderList;
    }

    public void RefreshContactFolderList()
    {
      // Once the control has loaded, the refresh handler runs on the control's UI thread through
      // Invoke.
      if (isInitialized) this.Invoke(new EventHandler(refreshButton_Click), refreshButton, EventArgs.Empty);
      else
      {
        // Before Load, only the cache is filled now, and the list-box update is left to the Load
        // event. The pending flag is set even if the add-in check below throws.
        isRefreshPending = true;
        if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
          throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
        IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider),
          String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
        cloneContactFolderList(outlookServiceProvider.GetContactFolderList());
      }
    }

    /// <summary>
    /// Replaces the cache with new local ContactFolder objects built from each remote entry's Path,
    /// EntryId and StoreId.
    /// </summary>
    private void cloneContactFolderList(List<ContactFolder> remoteContactFolderList)
    {
      contactFolderList = new List<ContactFolder>();
      foreach (ContactFolder remoteContactFolder in remoteContactFolderList)
        contactFolderList.Add(new ContactFolder(remoteContactFolder.Path, remoteContactFolder.EntryId, remoteContactFolder.StoreId));
    }

    private void maskedTextBox_GotFocus(object sender, EventArgs e)
    {
      // This handler is shared by both masked text boxes. Selecting all text makes typing replace
      // the current value.
      MaskedTextBox maskedTextBox = sender as MaskedTextBox;
      maskedTextBox.SelectAll();
    }

    private void contactFolderListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      moveUpButton.Enabled = contactFolderListBox.SelectedIndex > 0;
      // Each button is enabled only when its move stays within the list, so the move handlers can
      // rely on a valid neighbouring index.
      moveDownButton.Enabled = contactFolderListBox.SelectedIndex >= 0 && contactFolderListBox.SelectedIndex < contactFolderListBox.Items.Count - 1;
    }

    private void moveUpButton_Click(object sender, EventArgs e)
    {
      int index = contactFolderListBox.SelectedIndex;
      string item = contactFolderListBox.Items[index].ToString();
      bool itemChecked = contactFolderListBox.GetItemChecked(index);
      // Removing an item drops its check state, so the state is read before removal and reapplied
      // after insertion. Setting SelectedIndex raises SelectedIndexChanged, which updates both
      // buttons.
      contactFolderListBox.Items.RemoveAt(index);
      contactFolderListBox.Items.Insert(index - 1, item);
      contactFolderListBox.SetItemChecked(index - 1, itemChecked);
      contactFolderListBox.SelectedIndex = index - 1;
    }

    private void moveDownButton_Click(object sender, EventArgs e)
    {
      int index = contactFolderListBox.SelectedIndex;
      string item = contactFolderListBox.Items[index].ToString();
      bool itemChecked = contactFolderListBox.GetItemChecked(index);
      contactFolderListBox.Items.RemoveAt(index);
      // The mirror of moveUpButton_Click. It is reached only when the selection is not the last
      // item.
      contactFolderListBox.Items.Insert(index + 1, item);
      contactFolderListBox.SetItemChecked(index + 1, itemChecked);
      contactFolderListBox.SelectedIndex = index + 1;
    }

    private void refreshButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Any failure below, including the add-in not running, lands in the catch; the finally
        // block always restores the cursor.
        Cursor = Cursors.WaitCursor;

        if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
          throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.MessageBox.Error.OutlookAddinIsNotRunning"));
        IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider),
          String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
        cloneContactFolderList(outlookServiceProvider.GetContactFolderList());

        // Every list-box index starts as obsolete. Indexes whose path is found in the remote list
        // are then taken off, and the rest are removed at the end.
        List<int> obsoleteIndexes = new List<int>();
        for (int i = 0; i < contactFolderListBox.Items.Count; i++) obsoleteIndexes.Add(i);

        foreach (ContactFolder contactFolder in contactFolderList)
        {
          bool isCopyFound = false;
          for (int i = 0; i < contactFolderListBox.Items.Count; i++) if (contactFolderListBox.Items[i].ToString() == contactFolder.Path)
          {
            // Reassigning an existing item keeps its position and check state, so the user's order
            // and choices survive a refresh.
            contactFolderListBox.Items[i] = contactFolder.Path;
            obsoleteIndexes.Remove(i);
            isCopyFound = true;
            break;
          }
          // Unknown folders are appended at the end, so the indexes recorded in obsoleteIndexes
          // still point at the original items.
          if (!isCopyFound) contactFolderListBox.Items.Add(contactFolder.Path, isEveryContactFolderEnabled);
        }

        // The indexes are removed from the last to the first so that earlier positions do not
        // shift. Example: the list is A, B, C and the remote list is B, D. The obsolete set starts
        // as 0, 1, 2; B at 1 is matched and D is appended. Index 2 (C) is removed, then index 0
        // (A), which leaves B, D.
        while (obsoleteIndexes.Count > 0)
        {
          contactFolderListBox.Items.RemoveAt(obsoleteIndexes[obsoleteIndexes.Count - 1]);
          obsoleteIndexes.RemoveAt(obsoleteIndexes.Count - 1);
        }
      }
      catch (Exception ex)
      {
        // The first failure is swallowed whenever it happens, because the flag changes only on
        // this path.
        if (isFirstRefresh) isFirstRefresh = false;
        else MessageBox.Show(String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookIntegrationConfigurationControl.MessageBox.Error.GettingContactFolderList"), ex.Message), "BRIVOLIA Outlook Integration", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void chkShowNewContactInOutlook_CheckedChanged(object sender, EventArgs e)
    {
      // The folder-selection option can be changed only while the new-contact option is checked,
      // but its value is saved either way.
      chkShowFolderSelectionDialog.Enabled = chkShowNewContactInOutlook.Checked;
    }

    private void contactPopUpCloseMode_CheckedChanged(object sender, EventArgs e)
    {
      txtAutoCloseContactRecordOnTimeout.Enabled = rbBehaviourAutoCloseAfterTimeout.Checked;
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes components such as the tooltip provider only during explicit disposal. Child
      // controls are released by the base class.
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
      this.components = new System.ComponentModel.Container();
      this.grpBoxContactLookupInformation = new System.Windows.Forms.GroupBox();
      this.infoPictureShowFolderSelection = new System.Windows.Forms.PictureBox();
      this.chkShowFolderSelectionDialog = new System.Windows.Forms.CheckBox();
      this.infoPictureShowNewContact = new System.Windows.Forms.PictureBox();
      this.chkShowNewContactInOutlook = new System.Windows.Forms.CheckBox();
      this.txtMaxCompareLength = new System.Windows.Forms.MaskedTextBox();
      this.lblMaxCompareLength = new System.Windows.Forms.Label();
      this.grpBoxContactsFolders = new System.Windows.Forms.GroupBox();
      this.refreshButton = new System.Windows.Forms.Button();
      this.contactFolderListBox = new System.Windows.Forms.CheckedListBox();
      this.moveUpButton = new System.Windows.Forms.Button();
      this.moveDownButton = new System.Windows.Forms.Button();
      this.chkStoreCallInformation = new System.Windows.Forms.CheckBox();
      this.grpBoxMatchedContactPopupBehaviour = new System.Windows.Forms.GroupBox();
      this.lblAutoCloseContactRecordOnTimeout = new System.Windows.Forms.Label();
      this.txtAutoCloseContactRecordOnTimeout = new System.Windows.Forms.MaskedTextBox();
      this.rbBehaviourManuallyClose = new System.Windows.Forms.RadioButton();
      this.rbBehaviourAutoCloseAfterTimeout = new System.Windows.Forms.RadioButton();
      this.rbBehaviourAutoCloseAnswer = new System.Windows.Forms.RadioButton();
      this.rbBehaviourAutoCloseEnd = new System.Windows.Forms.RadioButton();
      this.toolTipProvider = new System.Windows.Forms.ToolTip(this.components);
      this.grpBoxContactLookupInformation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.infoPictureShowFolderSelection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.infoPictureShowNewContact)).BeginInit();
      this.grpBoxContactsFolders.SuspendLayout();
      this.grpBoxMatchedContactPopupBehaviour.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpBoxContactLookupInformation
      // 
      this.grpBoxContactLookupInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxContactLookupInformation.Controls.Add(this.infoPictureShowFolderSelection);
      this.grpBoxContactLookupInformation.Controls.Add(this.chkShowFolderSelectionDialog);
      this.grpBoxContactLookupInformation.Controls.Add(this.infoPictureShowNewContact);
      this.grpBoxContactLookupInformation.Controls.Add(this.chkShowNewContactInOutlook);
      this.grpBoxContactLookupInformation.Controls.Add(this.txtMaxCompareLength);
      this.grpBoxContactLookupInformation.Controls.Add(this.lblMaxCompareLength);
      this.grpBoxContactLookupInformation.ForeColor = System.Drawing.SystemColors.WindowText;
      this.grpBoxContactLookupInformation.Location = new System.Drawing.Point(13, 173);
      this.grpBoxContactLookupInformation.Name = "grpBoxContactLookupInformation";
      this.grpBoxContactLookupInformation.Size = new System.Drawing.Size(355, 98);
      this.grpBoxContactLookupInformation.TabIndex = 2;
      this.grpBoxContactLookupInformation.TabStop = false;
      this.grpBoxContactLookupInformation.Text = "Contact Lookup";
      // 
      // infoPictureShowFolderSelection
      // 
      this.infoPictureShowFolderSelection.Image = global::SOLLAVEX.CRM.Properties.Resources.Information;
      this.infoPictureShowFolderSelection.Location = new System.Drawing.Point(180, 63);
      this.infoPictureShowFolderSelection.Name = "infoPictureShowFolderSelection";
      this.infoPictureShowFolderSelection.Size = new System.Drawing.Size(22, 22);
      this.infoPictureShowFolderSelection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.infoPictureShowFolderSelection.TabIndex = 5;
      this.infoPictureShowFolderSelection.TabStop = false;
      // 
      // chkShowFolderSelectionDialog
      // 
      this.chkShowFolderSelectionDialog.AutoSize = true;
      this.chkShowFolderSelectionDialog.Checked = true;
      this.chkShowFolderSelectionDialog.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowFolderSelectionDialog.Location = new System.Drawing.Point(9, 68);
      this.chkShowFolderSelectionDialog.Name = "chkShowFolderSelectionDialog";
      this.chkShowFolderSelectionDialog.Size = new System.Drawing.Size(165, 17);
      this.chkShowFolderSelectionDialog.TabIndex = 3;
      this.chkShowFolderSelectionDialog.Text = "Show Folder Selection Dialog";
      this.chkShowFolderSelectionDialog.UseVisualStyleBackColor = true;
      // 
      // infoPictureShowNewContact
      // 
      this.infoPictureShowNewContact.Image = global::SOLLAVEX.CRM.Properties.Resources.Information;
      this.infoPictureShowNewContact.Location = new System.Drawing.Point(217, 40);
      this.infoPictureShowNewContact.Name = "infoPictureShowNewContact";
      this.infoPictureShowNewContact.Size = new System.Drawing.Size(22, 22);
      this.infoPictureShowNewContact.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.infoPictureShowNewContact.TabIndex = 3;
      this.infoPictureShowNewContact.TabStop = false;
      // 
      // chkShowNewContactInOutlook
      // 
      this.chkShowNewContactInOutlook.AutoSize = true;
      this.chkShowNewContactInOutlook.Checked = true;
      this.chkShowNewContactInOutlook.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowNewContactInOutlook.Location = new System.Drawing.Point(9, 45);
      this.chkShowNewContactInOutlook.Name = "chkShowNewContactInOutlook";
      this.chkShowNewContactInOutlook.Size = new System.Drawing.Size(202, 17);
      this.chkShowNewContactInOutlook.TabIndex = 2;
      this.chkShowNewContactInOutlook.Text = "Show New Contact Dialog in Outlook";
      this.chkShowNewContactInOutlook.UseVisualStyleBackColor = true;
      this.chkShowNewContactInOutlook.CheckedChanged += new System.EventHandler(this.chkShowNewContactInOutlook_CheckedChanged);
      // 
      // txtMaxCompareLength
      // 
      this.txtMaxCompareLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtMaxCompareLength.HidePromptOnLeave = true;
      this.txtMaxCompareLength.Location = new System.Drawing.Point(173, 19);
      this.txtMaxCompareLength.Mask = "99";
      this.txtMaxCompareLength.Name = "txtMaxCompareLength";
      this.txtMaxCompareLength.Size = new System.Drawing.Size(176, 20);
      this.txtMaxCompareLength.TabIndex = 1;
      this.txtMaxCompareLength.GotFocus += new System.EventHandler(this.maskedTextBox_GotFocus);
      // 
      // lblMaxCompareLength
      // 
      this.lblMaxCompareLength.AutoSize = true;
      this.lblMaxCompareLength.Location = new System.Drawing.Point(6, 22);
      this.lblMaxCompareLength.Name = "lblMaxCompareLength";
      this.lblMaxCompareLength.Size = new System.Drawing.Size(161, 13);
      this.lblMaxCompareLength.TabIndex = 0;
      this.lblMaxCompareLength.Text = "Maximum digit length to compare";
      // 
      // grpBoxContactsFolders
      // 
      this.grpBoxContactsFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxContactsFolders.Controls.Add(this.refreshButton);
      this.grpBoxContactsFolders.Controls.Add(this.contactFolderListBox);
      this.grpBoxContactsFolders.Controls.Add(this.moveUpButton);
      this.grpBoxContactsFolders.Controls.Add(this.moveDownButton);
      this.grpBoxContactsFolders.ForeColor = System.Drawing.SystemColors.WindowText;
      this.grpBoxContactsFolders.Location = new System.Drawing.Point(13, 35);
      this.grpBoxContactsFolders.Name = "grpBoxContactsFolders";
      this.grpBoxContactsFolders.Size = new System.Drawing.Size(355, 132);
      this.grpBoxContactsFolders.TabIndex = 1;
      this.grpBoxContactsFolders.TabStop = false;
      this.grpBoxContactsFolders.Text = "Contact\'s folders to use";
      // 
      // refreshButton
      // 
      this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.refreshButton.Image = global::SOLLAVEX.CRM.Properties.Resources.Refresh;
      this.refreshButton.Location = new System.Drawing.Point(317, 91);
      this.refreshButton.Name = "refreshButton";
      this.refreshButton.Size = new System.Drawing.Size(30, 30);
      this.refreshButton.TabIndex = 3;
      this.refreshButton.UseVisualStyleBackColor = true;
      this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
      // 
      // contactFolderListBox
      // 
      this.contactFolderListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.contactFolderListBox.FormattingEnabled = true;
      this.contactFolderListBox.HorizontalScrollbar = true;
      this.contactFolderListBox.Location = new System.Drawing.Point(6, 19);
      this.contactFolderListBox.Name = "contactFolderListBox";
      this.contactFolderListBox.Size = new System.Drawing.Size(305, 94);
      this.contactFolderListBox.TabIndex = 0;
      this.contactFolderListBox.SelectedIndexChanged += new System.EventHandler(this.contactFolderListBox_SelectedIndexChanged);
      // 
      // moveUpButton
      // 
      this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.moveUpButton.Enabled = false;
      this.moveUpButton.Image = global::SOLLAVEX.CRM.Properties.Resources.MoveUp;
      this.moveUpButton.Location = new System.Drawing.Point(317, 19);
      this.moveUpButton.Name = "moveUpButton";
      this.moveUpButton.Size = new System.Drawing.Size(30, 30);
      this.moveUpButton.TabIndex = 1;
      this.moveUpButton.UseVisualStyleBackColor = true;
      this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
      // 
      // moveDownButton
      // 
      this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.moveDownButton.Enabled = false;
      this.moveDownButton.Image = global::SOLLAVEX.CRM.Properties.Resources.MoveDown;
      this.moveDownButton.Location = new System.Drawing.Point(317, 55);
      this.moveDownButton.Name = "moveDownButton";
      this.moveDownButton.Size = new System.Drawing.Size(30, 30);
      this.moveDownButton.TabIndex = 2;
      this.moveDownButton.UseVisualStyleBackColor = true;
      this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
      // 
      // chkStoreCallInformation
      // 
      this.chkStoreCallInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.chkStoreCallInformation.AutoSize = true;
      this.chkStoreCallInformation.Location = new System.Drawing.Point(13, 12);
      this.chkStoreCallInformation.Name = "chkStoreCallInformation";
      this.chkStoreCallInformation.Size = new System.Drawing.Size(223, 17);
      this.chkStoreCallInformation.TabIndex = 0;
      this.chkStoreCallInformation.Text = "Store Call Information in Microsoft Outlook";
      this.chkStoreCallInformation.UseVisualStyleBackColor = true;
      // 
      // grpBoxMatchedContactPopupBehaviour
      // 
      this.grpBoxMatchedContactPopupBehaviour.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.lblAutoCloseContactRecordOnTimeout);
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.txtAutoCloseContactRecordOnTimeout);
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.rbBehaviourManuallyClose);
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.rbBehaviourAutoCloseAfterTimeout);
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.rbBehaviourAutoCloseAnswer);
      this.grpBoxMatchedContactPopupBehaviour.Controls.Add(this.rbBehaviourAutoCloseEnd);
      this.grpBoxMatchedContactPopupBehaviour.Location = new System.Drawing.Point(13, 277);
      this.grpBoxMatchedContactPopupBehaviour.Name = "grpBoxMatchedContactPopupBehaviour";
      this.grpBoxMatchedContactPopupBehaviour.Size = new System.Drawing.Size(355, 112);
      this.grpBoxMatchedContactPopupBehaviour.TabIndex = 3;
      this.grpBoxMatchedContactPopupBehaviour.TabStop = false;
      this.grpBoxMatchedContactPopupBehaviour.Text = "Matched Contact Popup Behaviour";
      // 
      // lblAutoCloseContactRecordOnTimeout
      // 
      this.lblAutoCloseContactRecordOnTimeout.AutoSize = true;
      this.lblAutoCloseContactRecordOnTimeout.Location = new System.Drawing.Point(264, 92);
      this.lblAutoCloseContactRecordOnTimeout.Name = "lblAutoCloseContactRecordOnTimeout";
      this.lblAutoCloseContactRecordOnTimeout.Size = new System.Drawing.Size(47, 13);
      this.lblAutoCloseContactRecordOnTimeout.TabIndex = 5;
      this.lblAutoCloseContactRecordOnTimeout.Text = "seconds";
      // 
      // txtAutoCloseContactRecordOnTimeout
      // 
      this.txtAutoCloseContactRecordOnTimeout.HidePromptOnLeave = true;
      this.txtAutoCloseContactRecordOnTimeout.Location = new System.Drawing.Point(215, 89);
      this.txtAutoCloseContactRecordOnTimeout.Mask = "99";
      this.txtAutoCloseContactRecordOnTimeout.Name = "txtAutoCloseContactRecordOnTimeout";
      this.txtAutoCloseContactRecordOnTimeout.Size = new System.Drawing.Size(44, 20);
      this.txtAutoCloseContactRecordOnTimeout.TabIndex = 4;
      this.txtAutoCloseContactRecordOnTimeout.GotFocus += new System.EventHandler(this.maskedTextBox_GotFocus);
      // 
      // rbBehaviourManuallyClose
      // 
      this.rbBehaviourManuallyClose.AutoSize = true;
      this.rbBehaviourManuallyClose.Checked = true;
      this.rbBehaviourManuallyClose.Location = new System.Drawing.Point(9, 19);
      this.rbBehaviourManuallyClose.Name = "rbBehaviourManuallyClose";
      this.rbBehaviourManuallyClose.Size = new System.Drawing.Size(167, 17);
      this.rbBehaviourManuallyClose.TabIndex = 0;
      this.rbBehaviourManuallyClose.TabStop = true;
      this.rbBehaviourManuallyClose.Text = "Manually close contact record";
      this.rbBehaviourManuallyClose.UseVisualStyleBackColor = true;
      this.rbBehaviourManuallyClose.CheckedChanged += new System.EventHandler(this.contactPopUpCloseMode_CheckedChanged);
      // 
      // rbBehaviourAutoCloseAfterTimeout
      // 
      this.rbBehaviourAutoCloseAfterTimeout.AutoSize = true;
      this.rbBehaviourAutoCloseAfterTimeout.Location = new System.Drawing.Point(9, 88);
      this.rbBehaviourAutoCloseAfterTimeout.Name = "rbBehaviourAutoCloseAfterTimeout";
      this.rbBehaviourAutoCloseAfterTimeout.Size = new System.Drawing.Size(211, 17);
      this.rbBehaviourAutoCloseAfterTimeout.TabIndex = 3;
      this.rbBehaviourAutoCloseAfterTimeout.Text = "Automatically close contact record after";
      this.rbBehaviourAutoCloseAfterTimeout.UseVisualStyleBackColor = true;
      this.rbBehaviourAutoCloseAfterTimeout.CheckedChanged += new System.EventHandler(this.contactPopUpCloseMode_CheckedChanged);
      // 
      // rbBehaviourAutoCloseAnswer
      // 
      this.rbBehaviourAutoCloseAnswer.AutoSize = true;
      this.rbBehaviourAutoCloseAnswer.Location = new System.Drawing.Point(9, 65);
      this.rbBehaviourAutoCloseAnswer.Name = "rbBehaviourAutoCloseAnswer";
      this.rbBehaviourAutoCloseAnswer.Size = new System.Drawing.Size(294, 17);
      this.rbBehaviourAutoCloseAnswer.TabIndex = 2;
      this.rbBehaviourAutoCloseAnswer.Text = "Automatically close contact record when call is answered";
      this.rbBehaviourAutoCloseAnswer.UseVisualStyleBackColor = true;
      this.rbBehaviourAutoCloseAnswer.CheckedChanged += new System.EventHandler(this.contactPopUpCloseMode_CheckedChanged);
      // 
      // rbBehaviourAutoCloseEnd
      // 
      this.rbBehaviourAutoCloseEnd.AutoSize = true;
      this.rbBehaviourAutoCloseEnd.Location = new System.Drawing.Point(9, 42);
      this.rbBehaviourAutoCloseEnd.Name = "rbBehaviourAutoCloseEnd";
      this.rbBehaviourAutoCloseEnd.Size = new System.Drawing.Size(261, 17);
      this.rbBehaviourAutoCloseEnd.TabIndex = 1;
      this.rbBehaviourAutoCloseEnd.Text = "Automatically close contact record when call ends";
      this.rbBehaviourAutoCloseEnd.UseVisualStyleBackColor = true;
      this.rbBehaviourAutoCloseEnd.CheckedChanged += new System.EventHandler(this.contactPopUpCloseMode_CheckedChanged);
      // 
      // OutlookIntegrationConfigurationControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpBoxMatchedContactPopupBehaviour);
      this.Controls.Add(this.chkStoreCallInformation);
      this.Controls.Add(this.grpBoxContactLookupInformation);
      this.Controls.Add(this.grpBoxContactsFolders);
      this.Name = "OutlookIntegrationConfigurationControl";
      this.Size = new System.Drawing.Size(380, 392);
      this.Load += new System.EventHandler(this.OutlookIntegrationConfigurationControl_Load);
      this.grpBoxContactLookupInformation.ResumeLayout(false);
      this.grpBoxContactLookupInformation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.infoPictureShowFolderSelection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.infoPictureShowNewContact)).EndInit();
      this.grpBoxContactsFolders.ResumeLayout(false);
      this.grpBoxMatchedContactPopupBehaviour.ResumeLayout(false);
      this.grpBoxMatchedContactPopupBehaviour.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
