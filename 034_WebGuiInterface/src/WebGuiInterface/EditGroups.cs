/*
 * Edits one extension group of a tenant, or creates a new one. The user moves extensions between
 * an available list and a member list, sets the group's administrator and user rights checkboxes,
 * and picks which members count as administrators. OnLoad fills the lists, either through
 * extGroupComboBox when editing or from the tenant's extensions plus an optional preselected list
 * when creating. Loading a group goes through extGroupComboBox_SelectedIndexChanged, which reads
 * the rights XML properties with SetGroupProperties and the administrator properties with
 * GetAdminMembs. SaveSettings writes the membership and pulls moved extensions out of the groups
 * they came from. SaveGroupProperties and SaveAdminExts then write the rights and administrator
 * properties back to the group.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using GenericUtilsNet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Xml;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.user_controls;

namespace WebGuiInterface
{
    public partial class EditGroups : BaseControl
    {
        /// <summary>
        /// Resolved in OnLoad from _tenantIndex rather than in the constructor, so only code that
        /// runs from OnLoad onward can use it.
        /// </summary>
        private Tenant _tenant;
        private int _tenantIndex;
        /// <summary>
        /// The group being edited. It is null while creating until the first successful
        /// SaveSettings calls CreateGroup, and it is replaced whenever extGroupComboBox changes
        /// selection.
        /// </summary>
        private Group _group;
        /// <summary>
        /// Extensions handed to the constructor for a new group; OnLoad puts those not already in a
        /// group straight into the member list.
        /// </summary>
        private List<Extension> _extList;
        /// <summary>
        /// One parser reused for every rights and administrator property; its XmlResolver is set to
        /// null in the constructor, so loading a property value does not resolve external
        /// resources.
        /// </summary>
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Extension numbers of members marked as administrators. GetAdminMembs fills it from the
        /// ADMINISTRATORS properties, remExtButton_Click and SaveSettings prune it when members
        /// leave, and SaveAdminExts writes it back.
        /// </summary>
        private List<String> _adminExtList;
        /// <summary>
        /// True when the control was opened without a group. It stays true after the first save, so
        /// later saves keep validating the name and renaming the created group.
        /// </summary>
        private bool _createNew;
        /// <summary>
        /// Held so the rights tab can be removed while the __MANAGEMENT__ group is shown and added
        /// back when another group is selected.
        /// </summary>
        private TabPage secondTab;
        /// <summary>
        /// Starts true and is cleared by EnableCtrlInCCE when the installation is not CCE. While
        /// false, the listen, whisper and queue-login checkboxes are forced off when loading, and
        /// their panels are not re-enabled.
        /// </summary>
        private bool _isCCELicense = true;

        /// <summary>
        /// params lets callers pass an optional list of preselected extensions; only the first
        /// array element is read.
        /// </summary>
        public EditGroups(int tenantIndex, Group grp, params List<Extension>[] extListArr)
            : base()
        {
            InitializeComponent();
            // Captured right after InitializeComponent, so it exists before any group selection
            // can remove it from tabControl1.
            secondTab = (TabPage)tabControl1.TabPages[1];

            _xmlDoc = new XmlDocument();
            _xmlDoc.XmlResolver = null;
            _adminExtList = new List<string>();
            _tenantIndex = tenantIndex;
            _group = grp;
            Tag = toolTip1;

            // With a group the control opens in edit mode. Without one the group selector is
            // hidden, leaving nameTextBox, which sits at the same position, as the place where a
            // new name is typed.
            if (grp != null)
            {
                _group = grp;
                _createNew = false;
            }
            else
            {
                extGroupComboBox.Hide();
                _createNew = true;
            }

            // Defaults to an empty list so OnLoad can enumerate _extList when no list is passed.
            _extList = new List<Extension>();

            if (extListArr.Length > 0)
            {
                _extList = extListArr[0];
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Fits the delete button to its translated text plus 20 pixels of padding; for
                // example, text measuring 80 px gives a width of 100.
                int delButtonWidth = Gizmox.WebGUI.CommonUtils.GetStringMeasurements(delButton.Text, delButton.Font).Width + 20;
                delButton.Size = new Size(delButtonWidth, delButton.Height);

                // Must be set before extGroupComboBox gets a selection, because its
                // SelectedIndexChanged handler reads _tenant.
                _tenant = PhoneSystem.Root.GetTenants()[_tenantIndex];
                // The main form sits five parents up; its title label shows whether a group is
                // being added or edited.
                MainForm form = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
                if (_group == null)
                {
                    form.MainTitleLabel.Text = Language.GetTranslation("editGrp.grp.addtitle");
                    // As its use below shows, the dictionary maps extension numbers to the group
                    // containing them. It is a fresh result here, so adding entries to it changes
                    // no group.
                    Dictionary<String, Group> dict = Utilities.GetGroupExtDict(_tenant);
                    foreach (Extension ext in _extList)
                    {
                        // Preselected extensions that already belong to a group are not placed in
                        // the member list. Each one that is added is also entered into dict with a
                        // null group, so a duplicate in _extList is skipped.
                        if (dict.ContainsKey(ext.Number) == false)
                        {
                            membListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
                            dict.Add(ext.Number, null);
                        }
                    }

                    foreach (Extension ext in _tenant.GetExtensions())
                    {
                        // Preselected extensions are skipped here whatever dict says, so one that
                        // already belongs to another group appears in neither list.
                        if (!_extList.Contains(ext))
                        {
                            if (dict.ContainsKey(ext.Number) == false)
                            {
                                extListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
                            }
                            else
                            {
                                // An extension belonging to another group carries a Pair of itself
                                // and that group. SaveSettings uses the Pair to remove it from
                                // that group if it is moved into this one.
                                extListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, new Pair(ext, dict[ext.Number])));
                            }
                        }
                    }

                    // Runs the three dependency handlers once, so the initially unchecked rights
                    // disable the controls that depend on them.
                    perfOperCheckBox_CheckedChanged(null, null);
                    perfOpUserCheckBox_CheckedChanged(null, null);
                    seePresenceCheckBox_CheckedChanged(null, null);
                }
                else
                {
                    delButton.Enabled = true;
                    form.MainTitleLabel.Text = Language.GetTranslation("editGrp.grp.edittitle");
                    foreach (Group grp in _tenant.GetExtensionGroups())
                    {
                        // The reserved __MANAGEMENT__ group is listed under the display name
                        // MANAGEMENT; the item value is still the Group itself.
                        if (grp.Name.Equals("__MANAGEMENT__"))
                        {
                            extGroupComboBox.Items.Add(new GenericComboItem("MANAGEMENT", grp));
                        }
                        else
                        {
                            extGroupComboBox.Items.Add(new GenericComboItem(grp.Name, grp));
                        }

                        // Setting SelectedIndex inside the loop raises SelectedIndexChanged, which
                        // loads that group's lists and rights at once. If several groups share the
                        // name, the last one stays selected.
                        if (grp.Name.Equals(_group.Name))
                        {
                            extGroupComboBox.SelectedIndex = extGroupComboBox.Items.Count - 1;
                        }
                    }

                    // If the passed group's name matched none of the tenant's groups, the first
                    // group is loaded instead.
                    if (extGroupComboBox.SelectedItem == null)
                    {
                        extGroupComboBox.SelectedIndex = 0;
                    }
                }

                // In edit mode SetGroupProperties has already called this once. Repeating it
                // causes no harm, because the labels are rebuilt from translations rather than
                // appended to.
                EnableCtrlInCCE();

                // Sorting is switched on only when items exist, and nothing here switches it off
                // again.
                if (extListBox.Items.Count > 0)
                {
                    extListBox.Sorted = true;
                }

                if (membListBox.Items.Count > 0)
                {
                    membListBox.Sorted = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Outside the try block, so the colon is appended even when loading failed.
            adminExtTextLabel.Text += ":";

        }

        /// <summary>
        /// In a free version every rights control is disabled. Otherwise, without CCE, the listen,
        /// whisper and queue-login labels get a translated suffix, their panels are disabled and
        /// _isCCELicense is cleared. With CCE nothing changes here, and nothing disabled earlier is
        /// re-enabled.
        /// </summary>
        private void EnableCtrlInCCE()
        {
            if (Utilities.IsFreeVersion)
            {
                // The second argument true disables; perfOperCheckBox_CheckedChanged passes false
                // to re-enable the same panel.
                Utilities.DisableControls(adminRightsGroupBox.Controls, true);
                Utilities.DisableControls(userRightsGroupBox.Controls, true);
            }
            else if (!Utilities.IsCCE())
            {
                this.canListenAdminLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.admin.canlisten"), Language.GetTranslation("queue.gb2.polling.avincce"));
                this.canWhisperAdminLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.admin.canwhisper"), Language.GetTranslation("queue.gb2.polling.avincce"));
                this.canListenUsrLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.admin.canlisten"), Language.GetTranslation("queue.gb2.polling.avincce"));
                this.canWisperUsrLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.admin.canwhisper"), Language.GetTranslation("queue.gb2.polling.avincce"));
                this.canLoginQAdminLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.admin.canlogin"), Language.GetTranslation("queue.gb2.polling.avincce"));
                this.canLoginQUserLabel.Text = String.Format("{0} - {1}", Language.GetTranslation("editGrp.rightstab.user.canlogin"), Language.GetTranslation("queue.gb2.polling.avincce"));

                Utilities.DisableControls(adminCanDoOperationsPanel.Controls, true);
                Utilities.DisableControls(userCanDoOperationsPanel.Controls, true);
                Utilities.DisableControls(canLoginQAdminPanel.Controls, true);
                Utilities.DisableControls(canLoginQUserPanel.Controls, true);
                _isCCELicense = false;
            }
        }

        /// <summary>
        /// Moves the selected available extensions to the member list. The items keep their values,
        /// so an extension from another group still carries its Pair until SaveSettings runs.
        /// </summary>
        private void addExtButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (extListBox.SelectedItem == null)
                {
                    return;
                }

                int selIndex = extListBox.SelectedIndex;
                // The selection is copied first because removing items from extListBox changes its
                // SelectedItems collection while the loop runs.
                object[] tmpArr = new object[extListBox.SelectedItems.Count];
                extListBox.SelectedItems.CopyTo(tmpArr, 0);

                foreach (object obj in tmpArr)
                {
                    membListBox.Items.Add(obj);
                    extListBox.Items.Remove(obj);
                }

                // Keeps the selection near where it was. With 5 items and index 4 selected and
                // moved, 4 items remain; 4 is not below 4, so index 3, the new last item, is
                // selected.
                if (selIndex < extListBox.Items.Count)
                {
                    extListBox.SelectedIndex = selIndex;
                }
                else if (extListBox.Items.Count > 0 && selIndex >= extListBox.Items.Count)
                {
                    extListBox.SelectedIndex = extListBox.Items.Count - 1;
                }

                // Set after adding so the moved items take their sorted place.
                membListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The reverse of addExtButton_Click; it also drops moved extensions from the administrator
        /// list.
        /// </summary>
        private void remExtButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (membListBox.SelectedItem == null)
                {
                    return;
                }

                int selIndex = membListBox.SelectedIndex;
                object[] tmpArr = new object[membListBox.SelectedItems.Count];
                membListBox.SelectedItems.CopyTo(tmpArr, 0);
                int cnt = _adminExtList.Count;
                string extNum;
                foreach (object obj in tmpArr)
                {
                    // The number comes from the item value: a DN for a plain extension, or a Pair
                    // whose First is the extension. Anything else gives an empty string, which
                    // matches no administrator.
                    extNum = (obj is GenericComboItem && (obj as GenericComboItem).value is DN) ?
                        ((obj as GenericComboItem).value as DN).Number :
                        (obj is GenericComboItem && (obj as GenericComboItem).value is Pair) ?
                        ((((obj as GenericComboItem).value as Pair).First) as DN).Number :
                        string.Empty;

                    if (_adminExtList.Contains(extNum))
                    {
                        _adminExtList.Remove(extNum);
                    }

                    extListBox.Items.Add(obj);
                    membListBox.Items.Remove(obj);
                }

                // The administrator label is redrawn only when the loop removed at least one
                // administrator.
                if (cnt != _adminExtList.Count)
                {
                    selExts_OkPressed(_adminExtList);
                }

                if (selIndex < membListBox.Items.Count)
                {
                    membListBox.SelectedIndex = selIndex;
                }
                else if (membListBox.Items.Count > 0 && selIndex >= membListBox.Items.Count)
                {
                    membListBox.SelectedIndex = membListBox.Items.Count - 1;
                }

                extListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads everything for the selected group: refreshed members into membListBox, the
        /// tenant's other extensions into extListBox, then rights, administrators and dependency
        /// states. It is reached from OnLoad through SelectedIndex and called directly from
        /// delButton_Click.
        /// </summary>
        private void extGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both lists are cleared first, so switching groups never mixes their entries.
                extListBox.Items.Clear();
                membListBox.Items.Clear();
                _group = (extGroupComboBox.SelectedItem as GenericComboItem).value as Group;
                // Refreshed before Members and properties are read, so the lists reflect the
                // stored state.
                _group.Refresh();

                // delButton is off after the __MANAGEMENT__ group was shown, so this is where the
                // rights tab comes back when another group is chosen.
                if (!delButton.Enabled)
                {
                    delButton.Enabled = true;
                    if (tabControl1.TabPages.Count == 1)
                    {
                        tabControl1.TabPages.Add(secondTab);
                    }
                }

                // The __MANAGEMENT__ group cannot be deleted and has no rights tab. SaveSettings
                // also skips its rights, because delButton stays disabled.
                if (_group.Name.Equals("__MANAGEMENT__"))
                {
                    delButton.Enabled = false;
                    if (tabControl1.TabPages.Count > 1)
                    {
                        tabControl1.TabPages.RemoveAt(1);
                    }
                }

                // Member numbers collected here limit which stored administrators GetAdminMembs
                // accepts.
                List<String> tmpList = new List<string>();
                foreach (DN memb in _group.Members)
                {
                    Extension ext = memb as Extension;
                    membListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
                    tmpList.Add(memb.Number);
                }

                {
                    Extension[] allExtList = _tenant.GetExtensions();
                    Dictionary<String, Group> dict = Utilities.GetGroupExtDict(_tenant);
                    foreach (Extension ext in allExtList)
                    {
                        // Extensions of this group are skipped, since they are already in
                        // membListBox. Those in another group carry a Pair with that group, and
                        // those in no group carry the plain extension.
                        if (dict.ContainsKey(ext.Number) && !dict[ext.Number].Name.Equals(_group.Name))
                        {
                            extListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, new Pair(ext, dict[ext.Number])));
                        }
                        else if (!dict.ContainsKey(ext.Number))
                        {
                            extListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
                        }
                    }
                }
                // Order matters: SetGroupProperties reads the rights, GetAdminMembs rebuilds
                // _adminExtList, and only then is the label rendered and the dependency handlers
                // applied to the loaded checkbox states.
                SetGroupProperties();
                GetAdminMembs(tmpList);
                selExts_OkPressed(_adminExtList);

                // The handlers can clear loaded boxes. If the stored admin rights have ops at 0
                // but bat at 1, the unchecked perfOperCheckBox turns bargeInAdminCheckBox off. Its
                // Tag still holds true, so the next save sees a change and rewrites the property.
                perfOperCheckBox_CheckedChanged(null, null);
                perfOpUserCheckBox_CheckedChanged(null, null);
                seePresenceCheckBox_CheckedChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the two rights properties into the checkboxes. Each right is the first attribute
        /// of an element under r, for example &lt;r&gt;&lt;ops e="1" /&gt;&lt;/r&gt;, and any value
        /// other than "0" checks the box. A missing ops, bat, exd or allq element leaves its box as
        /// it was. Listen, whisper and queue-login boxes are cleared when their element is missing
        /// or _isCCELicense is false.
        /// </summary>
        private void SetGroupProperties()
        {
            GroupProperty prop = _group.GetPropertyByName("ASSISTANTADMINRIGHTS");
            // Called first so _isCCELicense is current before the CCE-dependent rights are read.
            EnableCtrlInCCE();
            XmlNode node;
            if (prop != null)
            {
                try
                {
                    // A malformed value is reported in a message box; the Tags assigned after the
                    // failing line keep their earlier values.
                    _xmlDoc.LoadXml(prop.Value);
                    node = _xmlDoc.SelectSingleNode("r/ops");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        perfOperCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/bat");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        bargeInAdminCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/lstn");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canListenAdminCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canListenAdminCheckBox.Checked = false;
                    }

                    node = _xmlDoc.SelectSingleNode("r/wisp");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canWhisperAdminCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canWhisperAdminCheckBox.Checked = false;
                    }

                    node = _xmlDoc.SelectSingleNode("r/loginq");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canLoginQAdminCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canLoginQAdminCheckBox.Checked = false;
                    }

                    // Each Tag records the loaded state, and SaveGroupProperties compares against
                    // it to decide whether to rewrite the property.
                    perfOperCheckBox.Tag = perfOperCheckBox.Checked;
                    bargeInAdminCheckBox.Tag = bargeInAdminCheckBox.Checked;
                    canListenAdminCheckBox.Tag = canListenAdminCheckBox.Checked;
                    canWhisperAdminCheckBox.Tag = canWhisperAdminCheckBox.Checked;
                    canLoginQAdminCheckBox.Tag = canLoginQAdminCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                // Without the property all admin boxes are cleared. perfOperCheckBox.Tag becomes
                // null, which makes SaveGroupProperties write the property on the next save.
                perfOperCheckBox.Checked = false;
                bargeInAdminCheckBox.Checked = false;
                canListenAdminCheckBox.Checked = false;
                canWhisperAdminCheckBox.Checked = false;
                canLoginQAdminCheckBox.Checked = false;
                // The other admin Tags are left alone; the null check on perfOperCheckBox.Tag
                // comes first in SaveGroupProperties and short-circuits the condition before they
                // are cast.
                perfOperCheckBox.Tag = null;
            }

            // The user rights use the same element names in a separate property, plus exd for
            // presence details and allq for all queues.
            prop = _group.GetPropertyByName("ASSISTANTRIGHTS");
            if (prop != null)
            {
                try
                {
                    _xmlDoc.LoadXml(prop.Value);
                    node = _xmlDoc.SelectSingleNode("r/exd");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        seePresenceCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/allq");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        seeAllQueuesCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/ops");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        perfOpUserCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/bat");
                    if (node != null && node.Attributes.Count > 0)
                    {
                        bargeInUserCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }

                    node = _xmlDoc.SelectSingleNode("r/lstn");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canListenUserCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canListenUserCheckBox.Checked = false;
                    }

                    node = _xmlDoc.SelectSingleNode("r/wisp");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canWisperUserCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canWisperUserCheckBox.Checked = false;
                    }

                    node = _xmlDoc.SelectSingleNode("r/loginq");
                    if (node != null && node.Attributes.Count > 0 && _isCCELicense)
                    {
                        canLoginQUserCheckBox.Checked = !node.Attributes[0].Value.Equals("0");
                    }
                    else
                    {
                        canLoginQUserCheckBox.Checked = false;
                    }

                    bargeInUserCheckBox.Tag = bargeInUserCheckBox.Checked;
                    seePresenceCheckBox.Tag = seePresenceCheckBox.Checked;
                    seeAllQueuesCheckBox.Tag = seeAllQueuesCheckBox.Checked;
                    perfOpUserCheckBox.Tag = perfOpUserCheckBox.Checked;
                    canListenUserCheckBox.Tag = canListenUserCheckBox.Checked;
                    canWisperUserCheckBox.Tag = canWisperUserCheckBox.Checked;
                    canLoginQUserCheckBox.Tag = canLoginQUserCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                seePresenceCheckBox.Checked = false;
                seeAllQueuesCheckBox.Checked = false;
                perfOpUserCheckBox.Checked = false;
                bargeInUserCheckBox.Checked = false;
                canListenUserCheckBox.Checked = false;
                canWisperUserCheckBox.Checked = false;
                canLoginQUserCheckBox.Checked = false;
                // As on the admin side, the null Tag forces the user property to be written on the
                // next save.
                seePresenceCheckBox.Tag = null;
            }
        }

        /// <summary>
        /// Clears the tree selection, ignoring any failure there. It returns to the extensions view
        /// only if saving succeeded; otherwise the editor stays open behind the error message.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                MainForm form = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
                form.mainTreeView.SelectedNode = null;
            }
            catch
            {
            }
            if (SaveSettings())
            {
                ExtensionsView ev = new ExtensionsView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, ev);
            }
        }

        /// <summary>
        /// Replaces this control with the extensions view without saving; changes already stored
        /// through Apply remain.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            MainForm form;
            try
            {
                form = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
                form.mainTreeView.SelectedNode = null;
            }
            catch
            {
            }
            {
                ExtensionsView ev = new ExtensionsView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, ev);
            }
        }

        /// <summary>
        /// Saves and stays on the page. The result is not needed, because SaveSettings shows its
        /// own messages.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Returns false after showing a message for a validation or save failure, and true
        /// otherwise. In create mode it first validates the name and creates or renames the group.
        /// It then rebuilds the membership and saves the group, saves rights and administrators
        /// unless the group is __MANAGEMENT__, and finally removes moved extensions from their
        /// former groups.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                if (_createNew)
                {
                    Utilities.ClearError(nameTextBox, nameLabel);
                    // Empty names are rejected, and so is management in any letter case; the
                    // latter gets the duplicate-name message.
                    if (nameTextBox.Text.Trim() == String.Empty || nameTextBox.Text.Trim().ToLower().Equals("management"))
                    {
                        Utilities.SetError(nameTextBox, nameLabel);
                        MessageBox.Show(
                            nameTextBox.Text.Trim() == String.Empty ? Language.GetTranslation("editGrp.invalidname") : Language.GetTranslation("editGrp.duplicatename"),
                            Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                         );
                        return false;
                    }
                    else if(nameTextBox.Text.Length > 45){
                        Utilities.SetError(nameTextBox, nameLabel);
                        MessageBox.Show(
                            Language.GetTranslation("editGrp.grplongname"),
                            Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                         );
                        return false;
                    }

                    Group[] grpArr = _tenant.GetExtensionGroups();
                    foreach (Group g in grpArr)
                    {
                        // A group with the same name blocks saving, unless it is the group this
                        // control already created, so Apply can be pressed repeatedly on a new
                        // group. The comparison is case-sensitive, so Sales and sales can coexist.
                        if (g.Name.Equals(nameTextBox.Text.Trim()) && !(_group != null && _group.Name.Equals(g.Name)))
                        {
                            Utilities.SetError(nameTextBox, nameLabel);
                            MessageBox.Show(
                                Language.GetTranslation("editGrp.duplicatename"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                             );

                            return false;
                        }
                    }

                    // CreateGroup runs only on the first successful save; later saves reuse _group
                    // and only rename it.
                    if (_group == null)
                    {
                        _group = _tenant.CreateGroup();
                    }

                    _group.Name = nameTextBox.Text.Trim();
                }

                // Membership of the __MANAGEMENT__ group is mirrored in each member's
                // PickupAnyCall parameter: "1" for members and "0" for extensions that leave.
                bool pickUp = _group.Name.Equals("__MANAGEMENT__");
                // Maps the name of each group losing members to a Pair of that group and the list
                // of numbers moving out of it.
                Dictionary<String, Pair> tmpDic = new Dictionary<string, Pair>();
                Group otherGroup;
                DN otherMemb;
                DN[] orgMembers = _group.Members;

                DN[] lstMembers = new DN[membListBox.Items.Count];
                for (int i = 0; i < membListBox.Items.Count; i++)
                {
                    // A Pair value means the item came from another group. Its number is queued
                    // for removal there, and the item's value is replaced with the bare extension,
                    // so a later save does not queue it again.
                    if ((membListBox.Items[i] as GenericComboItem).value is Pair)
                    {
                        otherGroup = (((membListBox.Items[i] as GenericComboItem).value as Pair).Second) as Group;
                        otherMemb = (((membListBox.Items[i] as GenericComboItem).value as Pair).First) as DN;
                        if (!tmpDic.ContainsKey(otherGroup.Name))
                        {
                            tmpDic.Add(otherGroup.Name, new Pair(otherGroup, new List<String>(new String[] { otherMemb.Number })));
                        }
                        else
                        {
                            (tmpDic[otherGroup.Name].Second as List<String>).Add(otherMemb.Number);
                        }
                        (membListBox.Items[i] as GenericComboItem).value = otherMemb;
                        lstMembers[i] = otherMemb;
                    }
                    else
                    {
                        lstMembers[i] = (membListBox.Items[i] as GenericComboItem).value as DN;
                    }

                    // Set for every member on each save, not only for newly added ones.
                    if (pickUp)
                    {
                        Utilities.CreateOrUpdateProp(lstMembers[i], "1", ParameterDefinitions.PickupAnyCall, false);
                    }
                }


                // Any original member missing from the new list, compared with ==, marks the
                // membership as changed. Additions without removals are caught by the length check
                // below: 3 original members plus 1 added gives 4 against 3.
                bool isSame = true;
                bool saveMbr = false;
                foreach (DN org in orgMembers)
                {
                    isSame = false;
                    foreach (DN lst in lstMembers)
                    {
                        if (org == lst)
                        {
                            isSame = true;
                            break;
                        }
                    }

                    if (!saveMbr && !isSame)
                    {
                        saveMbr = true;
                    }

                    // Administrators who leave the group are dropped, so SaveAdminExts does not
                    // store them.
                    if (!isSame && _adminExtList.Contains(org.Number))
                    {
                        _adminExtList.Remove(org.Number);
                    }

                    if (pickUp && !isSame)
                    {
                        Utilities.CreateOrUpdateProp(org, "0", ParameterDefinitions.PickupAnyCall, false);
                    }
                }

                // Members are assigned only when something changed; the same members in a
                // different order do not trigger it.
                if (saveMbr || lstMembers.Length != orgMembers.Length)
                {
                    _group.Members = lstMembers;
                }

                _group.Save();
                // A newly created group gets its delete button here, unless it is named
                // __MANAGEMENT__.
                if (!delButton.Enabled && !_group.Name.Equals("__MANAGEMENT__"))
                {
                    delButton.Enabled = true;
                }

                // Because delButton stays off only for __MANAGEMENT__, that group's rights and
                // administrators are never written here.
                if (delButton.Enabled)
                {
                    SaveGroupProperties();
                }

                {
                    List<String> lst;
                    Extension ext;
                    foreach (KeyValuePair<String, Pair> pair in tmpDic)
                    {
                        lst = pair.Value.Second as List<String>;
                        otherGroup = pair.Value.First as Group;
                        pickUp = otherGroup.Name.Equals("__MANAGEMENT__");

                        // Sized as the current member count minus the numbers moving out; 5
                        // members with 2 moving gives an array of 3, which the loop fills.
                        Extension[] orgMembs = new Extension[otherGroup.Members.Length - lst.Count];
                        int cnt = 0;
                        foreach (DN memb in otherGroup.Members)
                        {
                            ext = (Extension)memb;
                            if (!lst.Contains(ext.Number))
                            {
                                orgMembs[cnt++] = ext;
                            }
                            else if (pickUp)
                            {
                                // Extensions leaving the __MANAGEMENT__ group lose PickupAnyCall,
                                // just as removed members do above.
                                Utilities.CreateOrUpdateProp(ext, "0", ParameterDefinitions.PickupAnyCall, false);
                            }
                        }

                        otherGroup.Members = (DN[])orgMembs;
                        otherGroup.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the admin and user rights properties, creating either one when it is missing. A
        /// property is rewritten only when its checkboxes differ from their Tags, and the Tags are
        /// then reset to the saved state. Administrators are saved and the group refreshed
        /// afterwards.
        /// </summary>
        private void SaveGroupProperties()
        {
            GroupProperty prop = _group.GetPropertyByName("ASSISTANTADMINRIGHTS");

            if (prop == null)
            {
                prop = _group.CreateProperty();
                prop.Name = "ASSISTANTADMINRIGHTS";
                prop.Description = String.Empty;
                prop.Type = PropertyType.ppNative;
            }

            // Only perfOperCheckBox and bargeInAdminCheckBox are null-checked. The remaining casts
            // rely on the Tags having been set together by SetGroupProperties or an earlier save,
            // or on the first check short-circuiting.
            if (
                perfOperCheckBox.Tag == null || perfOperCheckBox.Checked != (bool)perfOperCheckBox.Tag ||
                bargeInAdminCheckBox.Tag == null || bargeInAdminCheckBox.Checked != (bool)bargeInAdminCheckBox.Tag ||
                canListenAdminCheckBox.Checked != (bool)canListenAdminCheckBox.Tag ||
                canWhisperAdminCheckBox.Checked != (bool)canWhisperAdminCheckBox.Tag ||
                canLoginQAdminCheckBox.Checked != (bool)canLoginQAdminCheckBox.Tag)
            {
                // The admin property always stores the full eight-element form: exd and allq fixed
                // at "1", rec fixed at "0", and the rest taken from the checkboxes.
                prop.Value = String.Format("<r><exd e=\"{0}\" /><ops e=\"{1}\" /><rec e=\"{2}\" /><allq e=\"{3}\" /><bat e=\"{4}\" /><lstn e=\"{5}\" /><wisp e=\"{6}\" /><loginq e=\"{7}\" /></r>",
                "1", perfOperCheckBox.Checked ? "1" : "0", "0", "1", bargeInAdminCheckBox.Checked ? "1" : "0",
                canListenAdminCheckBox.Checked ? "1" : "0", canWhisperAdminCheckBox.Checked ? "1" : "0", canLoginQAdminCheckBox.Checked ? "1" : "0");

                prop.Save();

                perfOperCheckBox.Tag = perfOperCheckBox.Checked;
                bargeInAdminCheckBox.Tag = bargeInAdminCheckBox.Checked;
                canWhisperAdminCheckBox.Tag = canWhisperAdminCheckBox.Checked;
                canListenAdminCheckBox.Tag = canListenAdminCheckBox.Checked;
                canLoginQAdminCheckBox.Tag = canLoginQAdminCheckBox.Checked;
            }

            prop = _group.GetPropertyByName("ASSISTANTRIGHTS");

            if (prop == null)
            {
                prop = _group.CreateProperty();
                prop.Name = "ASSISTANTRIGHTS";
                prop.Description = String.Empty;
                prop.Type = PropertyType.ppNative;
            }

            if (
                seePresenceCheckBox.Tag == null || seePresenceCheckBox.Checked != (bool)seePresenceCheckBox.Tag ||
                seeAllQueuesCheckBox.Checked != (bool)seeAllQueuesCheckBox.Tag ||
                perfOpUserCheckBox.Checked != (bool)perfOpUserCheckBox.Tag ||
                bargeInUserCheckBox.Checked != (bool)bargeInUserCheckBox.Tag ||
                canListenUserCheckBox.Checked != (bool)canListenUserCheckBox.Tag ||
                canWisperUserCheckBox.Checked != (bool)canWisperUserCheckBox.Tag ||
                canLoginQUserCheckBox.Checked != (bool)canLoginQUserCheckBox.Tag)
            {
                // The user property takes exd, allq and the operation rights from the checkboxes,
                // with rec fixed at "0".
                prop.Value = String.Format(
                    "<r><exd e=\"{0}\" /><ops e=\"{1}\" /><rec e=\"{2}\" /><allq e=\"{3}\" /><bat e=\"{4}\" /><lstn e=\"{5}\" /><wisp e=\"{6}\" /><loginq e=\"{7}\" /></r>",
                     seePresenceCheckBox.Checked ? "1" : "0",
                     perfOpUserCheckBox.Checked ? "1" : "0",
                     "0",
                     seeAllQueuesCheckBox.Checked ? "1" : "0",
                     bargeInUserCheckBox.Checked ? "1" : "0",
                     canListenUserCheckBox.Checked ? "1" : "0",
                     canWisperUserCheckBox.Checked ? "1" : "0",
                     canLoginQUserCheckBox.Checked ? "1" : "0"
                 );
                prop.Save();
                seePresenceCheckBox.Tag = seePresenceCheckBox.Checked;
                seeAllQueuesCheckBox.Tag = seeAllQueuesCheckBox.Checked;
                perfOpUserCheckBox.Tag = perfOpUserCheckBox.Checked;
                bargeInUserCheckBox.Tag = bargeInUserCheckBox.Checked;
                canWisperUserCheckBox.Tag = canWisperUserCheckBox.Checked;
                canListenUserCheckBox.Tag = canListenUserCheckBox.Checked;
                canLoginQUserCheckBox.Tag = canLoginQUserCheckBox.Checked;
            }

            // Administrators are saved even when no rights changed.
            SaveAdminExts();
            _group.Refresh();
        }

        /// <summary>
        /// Deletes the group. In edit mode the group now at the same position in the selector is
        /// loaded, or the previous one when the last was deleted: with 3 groups and index 2
        /// deleted, 2 remain and index 1 is selected. When creating, or when no group is left, the
        /// view returns to the extensions list.
        /// </summary>
        private void delButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (_group != null)
                {
                    _group.Delete();
                }

                if (extGroupComboBox.Visible)
                {
                    int index = extGroupComboBox.SelectedIndex;
                    extGroupComboBox.Items.Remove(extGroupComboBox.SelectedItem);
                    if (extGroupComboBox.Items.Count > 0)
                    {
                        if (extGroupComboBox.Items.Count > index)
                        {
                            extGroupComboBox.SelectedIndex = index;
                            // Called directly so that the group moved into the deleted slot is
                            // loaded.
                            extGroupComboBox_SelectedIndexChanged(null, EventArgs.Empty);
                        }
                        else
                        {
                            extGroupComboBox.SelectedIndex = index - 1;
                        }
                        return;
                    }
                }

                ExtensionsView ev = new ExtensionsView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, ev);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking one list clears the other's selection, so only one list shows a selection at a
        /// time.
        /// </summary>
        private void extListBox_Click(object sender, EventArgs e)
        {
            membListBox.ClearSelected();
        }

        private void membListBox_Click(object sender, EventArgs e)
        {
            extListBox.ClearSelected();
        }

        /// <summary>
        /// Opens the administrator picker with the current members and _adminExtList; when it
        /// reports OK, selExts_OkPressed redraws the label.
        /// </summary>
        private void selExtButton_Click(object sender, EventArgs e)
        {
            try
            {
                DN[] dns = new DN[membListBox.Items.Count];
                for (int i = 0; i < membListBox.Items.Count; i++)
                {
                    dns[i] = (membListBox.Items[i] as GenericComboItem).value as DN;
                }
                SelExtensions selExt = new SelExtensions(dns, _adminExtList);
                selExt.OkPressed += new OkBtnPressed(selExts_OkPressed);
                selExt.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Renders _adminExtList as the label text, joining numbers with ", " and trimming the
        /// trailing separator. Text over 50 characters is cut to 45 and " ..." is appended. Ten
        /// three-digit numbers make 48 characters and fit; eleven make 53 and show their first 45
        /// characters.
        /// </summary>
        private void selExts_OkPressed(List<String> list)
        {
            try
            {
                string tmpStr = string.Empty;
                foreach (string str in _adminExtList)
                {
                    tmpStr += str + ", ";
                }
                if (tmpStr.Trim() != string.Empty)
                {
                    tmpStr = tmpStr.TrimEnd(new char[] { ' ', ',' });
                }
                if (tmpStr.Length > 50)
                {
                    tmpStr = tmpStr.Remove(45, tmpStr.Length - 45);
                    tmpStr += " ...";
                }
                adminExtLabel.Text = tmpStr;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores administrators as XML in a chain of properties named ADMINISTRATORS,
        /// ADMINISTRATORS1, ADMINISTRATORS2 and so on, starting a new one once the accumulated text
        /// exceeds 220 characters. An entry such as &lt;dn n="101" /&gt; is 14 characters, so 16
        /// three-digit entries (224 characters) fill one property.
        /// </summary>
        private void SaveAdminExts()
        {
            try
            {
                string str = string.Empty;
                string innerProp = "ADMINISTRATORS";
                string propName = "ADMINISTRATORS";
                int i = 0;

                foreach (string extNum in _adminExtList)
                {
                    str += String.Format("<dn n=\"{0}\" />", extNum);

                    if (str.Length > 220)
                    {
                        SaveGroupProp(propName, "<r>" + str + "</r>");
                        propName = innerProp + (++i);
                        str = string.Empty;
                    }
                }

                // Leftover entries go into the current name, and the counter then moves past it so
                // that property is kept.
                if (str != string.Empty)
                {
                    SaveGroupProp(propName, "<r>" + str + "</r>");
                }

                if (str != string.Empty)
                {
                    propName = innerProp + (++i);
                }

                // Deletes properties that continue the chain beyond what was written, stopping at
                // the first missing name. With an empty list this starts at ADMINISTRATORS itself
                // and removes the whole chain.
                GroupProperty tmpProp = _group.GetPropertyByName(propName);
                while (tmpProp != null)
                {
                    tmpProp.Delete();
                    propName = innerProp + (++i);
                    tmpProp = _group.GetPropertyByName(propName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets or creates the property by name, then overwrites its value and saves it.
        /// </summary>
        private void SaveGroupProp(string propName, string value)
        {
            GroupProperty prop = _group.GetPropertyByName(propName);
            if (prop == null)
            {
                prop = _group.CreateProperty();
                prop.Name = propName;
                prop.Description = String.Empty;
                prop.Type = PropertyType.ppNative;
            }

            prop.Value = value;
            prop.Save();
        }

        /// <summary>
        /// Rebuilds _adminExtList from the chain written by SaveAdminExts, reading until the first
        /// missing name. Only the first attribute of each child of r is used, and only numbers in
        /// extLst, the current members, are kept, so former members drop out.
        /// </summary>
        private void GetAdminMembs(List<String> extLst)
        {
            _adminExtList.Clear();
            try
            {
                string innerProp = "ADMINISTRATORS";
                GroupProperty prop;
                string propName = "ADMINISTRATORS";
                int i = 0;
                do
                {
                    prop = _group.GetPropertyByName(propName);
                    if (prop != null)
                    {
                        _xmlDoc.LoadXml(prop.Value);
                        if (_xmlDoc.SelectSingleNode("r") != null)
                        {
                            foreach (XmlNode node in _xmlDoc.ChildNodes[0].ChildNodes)
                            {
                                if (node.Attributes.Count > 0 && extLst.Contains(node.Attributes[0].Value))
                                {
                                    _adminExtList.Add(node.Attributes[0].Value);
                                }
                            }
                        }
                    }

                    propName = innerProp + (++i);
                } while (prop != null);
            }
            catch (Exception ex)
            {
                // The error reaches extGroupComboBox_SelectedIndexChanged, which shows it;
                // _adminExtList has already been cleared by then.
                throw ex;
            }
        }

        /// <summary>
        /// Administrator barge-in depends on the perform-operations right. Unchecking it clears and
        /// disables barge-in, listen and whisper; checking it re-enables barge-in, and re-enables
        /// the listen and whisper panel only when _isCCELicense is set. Queue login is not
        /// affected.
        /// </summary>
        private void perfOperCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControl(bargeInAdminLabel, !perfOperCheckBox.Checked);
            Utilities.DisableControl(bargeInAdminCheckBox, !perfOperCheckBox.Checked);
            if (!perfOperCheckBox.Checked)
            {
                bargeInAdminCheckBox.Checked = false;
                canListenAdminCheckBox.Checked = false;
                canWhisperAdminCheckBox.Checked = false;
                Utilities.DisableControls(adminCanDoOperationsPanel.Controls, true);
            }
            else
            {
                if (_isCCELicense)
                {
                    Utilities.DisableControls(adminCanDoOperationsPanel.Controls, false);
                }
            }
        }

        /// <summary>
        /// The same rule as perfOperCheckBox_CheckedChanged, applied to the user rights.
        /// </summary>
        private void perfOpUserCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControl(bargeInUserLabel, !perfOpUserCheckBox.Checked);
            Utilities.DisableControl(bargeInUserCheckBox, !perfOpUserCheckBox.Checked);

            if (!perfOpUserCheckBox.Checked)
            {
                bargeInUserCheckBox.Checked = false;
                canListenUserCheckBox.Checked = false;
                canWisperUserCheckBox.Checked = false;
                Utilities.DisableControls(userCanDoOperationsPanel.Controls, true);
            }
            else
            {
                if (_isCCELicense)
                {
                    Utilities.DisableControls(userCanDoOperationsPanel.Controls, false);
                }
            }
        }

        /// <summary>
        /// Presence details gate the user perform-operations right. Unchecking presence clears
        /// perfOpUserCheckBox, and perfOpUserCheckBox_CheckedChanged governs that box's own
        /// dependents.
        /// </summary>
        private void seePresenceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControl(perfOpUserLabel, !seePresenceCheckBox.Checked);
            Utilities.DisableControl(perfOpUserCheckBox, !seePresenceCheckBox.Checked);

            if (!seePresenceCheckBox.Checked)
            {
                perfOpUserCheckBox.Checked = false;
            }
        }
    }
}
