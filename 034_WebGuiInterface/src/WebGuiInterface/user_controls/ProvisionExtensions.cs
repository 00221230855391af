/*
 * Edits phone provisioning for one extension, or for several at once, of a tenant: the MAC
 * address, phone template (model), PBX interface, phone language, tunnel flag, up to four codec
 * priorities and sixteen BLF key slots. The constructor fills every combo from the first extension
 * through LoadCombos. OnLoad, in bulk mode only, works out which BLF entries are identical on all
 * selected extensions and shows just those. ValidateData checks the form and hands back the
 * normalised MAC address, which the SaveProvisionings overloads take. Saving writes BLF and codec
 * choices into the shared _phDev device and saves that device only while _hasChanges is set. Tags
 * on the MAC, interface, model and language-label controls keep the loaded values, so
 * NeedsProvisioning can detect edits until ResetTags takes a new baseline.
 */
namespace WebGuiInterface.user_controls {
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Common.Resources;
    using Gizmox.WebGUI.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Collections.Generic;
    using SOLLAVEX.Configuration;
    using SOLLAVEX;
    using SOLLAVEX.Configuration.Templates;
    using WebGuiInterface.Base_Controls;
	using PhoneDevice = SOLLAVEX.Configuration.Templates.PhoneDevice;
	using BLF = SOLLAVEX.Configuration.Templates.PhoneDevice.BLF;
	using BLFType = SOLLAVEX.Configuration.Templates.PhoneDevice.BLFType;
	using PhoneTemplate = SOLLAVEX.Configuration.Templates.PhoneTemplate;
	using Template = SOLLAVEX.Configuration.Templates.Template;
	using StringPair = SOLLAVEX.Configuration.Templates.StringPair;


	/// <summary>
	/// Designer-built user control for the provisioning page. It has sixteen fixed BLF rows, each
	/// made of a type combo (blfComboBoxN), an action combo (extensComboBoxN), a text box
	/// (sharedParkTextBoxN) and a number label. Row N always maps to the BLF dictionary key N as a
	/// string.
	/// </summary>
	public class ProvisionExtensions : BaseControl {

        #region Fields

        /// <summary>
        /// Position in PhoneSystem.Root.GetTenants() of the tenant being edited. LoadCombos,
        /// FillCombo and ValidateData use it to reach that tenant's extensions, park extensions and
        /// MAC duplicates.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// Dialog for BLF keys beyond the sixteen rows. A new one is created on each click, and the
        /// previous one is disposed first.
        /// </summary>
        private AddMoreBLF _busyLampField;
        /// <summary>
        /// Extensions under edit. Element 0 drives what is displayed. A length above 1 switches
        /// OnLoad, LoadCombos, SaveProvisioningData and addBLFButton_Click into bulk mode, so the
        /// array must not be empty.
        /// </summary>
        private Extension[] _extArr;
        /// <summary>
        /// Local phone device whose BLFS and Codecs dictionaries the rows read from and write into.
        /// In single mode it belongs to the first extension. In bulk mode SaveProvisioningData
        /// replaces it with each extension's device before saving that extension.
        /// </summary>
        private PhoneDevice.LocalPhoneDevice _phDev;
        /// <summary>
        /// Change flag that gates _phDev.Save. SaveBlFProvisioning returns this field after OR-ing
        /// each slot into it, so once it is true it stays true across later saves until the
        /// HasChanges setter clears it.
        /// </summary>
        private Boolean _hasChanges;
        /// <summary>
        /// Set once in the constructor, before LoadCombos reads it. It leaves the type combos empty
        /// and skips loading BLF and codec data.
        /// </summary>
        private Boolean _isFreeVers;
        /// <summary>
        /// ActualFileName of the template last selected. modelComboBox_SelectedIndexChanged
        /// compares against it so that picking the same template again does not repopulate the
        /// codec combos and reset the user's codec choices.
        /// </summary>
        private String _prevModelSelected;
        /// <summary>
        /// Bulk mode only: BLF entries, keyed by slot number, whose Type and BLFValue are identical
        /// on every selected extension. It is built once in OnLoad and handed to AddMoreBLF in
        /// place of a single device's BLFS.
        /// </summary>
        private Dictionary<String, BLF> _sameBlfDict;

        //control strings
        private String blfStr = Language.GetTranslation("editext.phonprov.type.blf");
        /// <summary>
        /// Translated captions for the type items that FillTypeCombo adds. Their position in that
        /// list fixes the SelectedIndex values that FillCombo switches on.
        /// </summary>
        private String sharedParkStr = Language.GetTranslation("editext.phonprov.type.sharedp");
        private String speedDialStr = Language.GetTranslation("editext.phonprov.type.speed");
        private String custSpDialStr = Language.GetTranslation("editext.phonprov.type.custspeed");
        private String queueLogingStr = Language.GetTranslation("editext.phonprov.type.qloging");
        private String profilesStr = Language.GetTranslation("editext.phonprov.type.profiles");
        /// <summary>
        /// Captions for the two action items that FillCombo offers for queue login and logout.
        /// </summary>
        private String queueInStr = Language.GetTranslation("editext.phonprov.type.qlogin");
        private String queueOutStr = Language.GetTranslation("editext.phonprov.type.qlogout");
        /// <summary>
        /// Captions for the five profile items that FillCombo builds, in this order, with dial
        /// suffixes 0 to 4.
        /// </summary>
        private String availProfStr = Language.GetTranslation("editext.fwr.available");
        private String awayProfStr = Language.GetTranslation("editext.fwr.away");
        private String outProfStr = Language.GetTranslation("editext.fwr.outofoffice");
        private String cust1ProfStr = Language.GetTranslation("editext.fwr.custom1");
        private String cust2ProfStr = Language.GetTranslation("editext.fwr.custom2");        

        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because every following step touches designer
        /// controls. In the free version the BLF group is disabled and _isFreeVers is set before
        /// LoadCombos, which checks that flag. Element 0 of extArr is read unconditionally, so the
        /// array must not be empty.
        /// </summary>
        public ProvisionExtensions(int tenantIndex, Extension[] extArr) {
            this.InitializeComponent();
			// The control's Tag carries the tooltip component, so whatever holds this control can
			// reach it.
			Tag = toolTip1;
            this._tenantIndex = tenantIndex;
            this._extArr = extArr;
            //check version
            if (Utilities.IsFreeVersion) {
                Utilities.DisableControls(this.blfGroupBox.Controls, true);
                this._isFreeVers = true;
            }
            this.LoadCombos(this._extArr[0]);
        }

        /// <summary>
        /// The bulk intersection runs only on the first load, because _sameBlfDict is null until
        /// then. Example: extension A has "1" = BLF to 101 and "2" = SpeedDial to 102, and
        /// extension B has "1" identical but "2" pointing to 103. Only "1" is kept and shown.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            //_extArr.Length > 1 should mean bulkEdit
            if (_extArr.Length > 1 && _sameBlfDict == null) { //read
                _sameBlfDict = new Dictionary<String, BLF>();
                PhoneDevice.LocalPhoneDevice phDev = ProvisionExtensions.GetPhoneDevice(_extArr[0]);                
                bool match;
                foreach (KeyValuePair<String, BLF> blfEntry in phDev.BLFS) {
                    match = true;
                    for (int extIndx = 1; extIndx < _extArr.Length; extIndx++) {
                        // If any other selected extension has no phone device, loading stops here.
                        // Entries already matched stay in _sameBlfDict, but LoadBlfData is never
                        // called, so the rows stay as LoadCombos left them.
                        if (_extArr[extIndx].PhoneDevices.Length == 0) {
                            return;
                        }
                        // An entry counts as shared only if each other extension has the same key
                        // with equal Type and BLFValue. BLFID is not compared.
                        if (!ProvisionExtensions.GetPhoneDevice(_extArr[extIndx]).BLFS.ContainsKey(blfEntry.Key) || ProvisionExtensions.GetPhoneDevice(_extArr[extIndx]).BLFS[blfEntry.Key].Type != blfEntry.Value.Type || ProvisionExtensions.GetPhoneDevice(_extArr[extIndx]).BLFS[blfEntry.Key].BLFValue != blfEntry.Value.BLFValue) {
                            match = false;
                            break;
                        }
                    }
                    if (match) {
                        _sameBlfDict.Add(blfEntry.Key, blfEntry.Value);
                    }
                }
                // With nothing in common, the rows keep the disabled action combos that LoadCombos
                // set for bulk mode.
                if (_sameBlfDict.Count > 0) {
                    LoadBlfData(_sameBlfDict);
                }
            }
        }

        /// <summary>
        /// Gets the specified extension's phone device. The device is loaded from cache or from file.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        internal static PhoneDevice.LocalPhoneDevice GetPhoneDevice(Extension ext) {
            // Get from cache
            PhoneDevice.LocalPhoneDevice dev = PhoneDevice.LocalPhoneDevice.GetPhoneDeviceFromCache(ext);

            // Get from file
            if (dev == null) dev = PhoneDevice.LocalPhoneDevice.GetPhoneDevice(ext);

            // The cache lookup comes first. LocalPhoneDevice.GetPhoneDevice is the fallback,
            // called only when the cache returns null.
            return dev;
        }

        /// <summary>
        /// Selects the model item that best matches a vendor and model name, ignoring case and
        /// hyphens. Example: vendor "abc", model "x10g" and an item "ABC-X10" give itemStr "abcx10"
        /// and modelNr "x10". "x10g" contains "x10", so that item is chosen. An item whose text is
        /// exactly the vendor is kept as a fallback, used only when no model matched. Any exception
        /// is shown in a message box and is not rethrown.
        /// </summary>
        internal void SetPhTemplate(String vendor, String model) {
            try {
                vendor = vendor.ToLower();
                model = model.ToLower();
                GenericComboItem item;
                String itemStr;
                Object defItem = null;
                String modelNr;
                for (int i = 0; i < modelComboBox.Items.Count; i++) {
                    item = modelComboBox.Items[i] as GenericComboItem;
                    itemStr = item.ToString().ToLower().Replace("-", string.Empty);
                    if (itemStr.Equals(vendor)) {
                        defItem = item;
                    }
                    if (itemStr.Contains(vendor)) {
                        //actually gets the model nr
                        modelNr = itemStr.Replace(vendor, string.Empty).Trim();
                        // An item is accepted either when its text contains the model, or when the
                        // model contains the item's leftover number. The empty-number guard stops
                        // a bare vendor item from matching every model.
                        if (itemStr.Contains(model)
                            || (!string.IsNullOrEmpty(modelNr) && model.Contains(modelNr))) {
                            modelComboBox.SelectedItem = item;
                            // Clearing defItem keeps the vendor-only fallback from overriding the
                            // exact match after the loop.
                            defItem = null;
                            break;
                        }
                    }
                }
                if (defItem != null) {
                    modelComboBox.SelectedItem = defItem;
                }
            }
            catch (Exception e) {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Methods

        /// <summary>
        /// Fills the combos and shows the first extension's saved settings. The order matters:
        /// templates must exist before the device's template can be matched, and choosing a
        /// template loads the language and codec combos that are looked up afterwards. In bulk mode
        /// the provisioning and codec groups are disabled, and only the interface and tunnel
        /// settings of the first extension are shown.
        /// </summary>
        private void LoadCombos(Extension firstExt) {
            // Get phone system
            PhoneSystem ps = PhoneSystem.Root;
            Tenant tenant = ps.GetTenants()[this._tenantIndex];
            // Load phone templates in models combobox
            DNProperty tmp;

            // Index 0 is always the "no model" item, whose value is null. ValidateData,
            // SaveProvisioningData and NeedsProvisioning treat index 0 or a null value as "no
            // phone template".
            this.modelComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("no model"), null));
            try {
                PhoneTemplate[] phoneTemplates = Template.GetPhoneTemplates(ps, Utilities.AppPath);
                foreach (PhoneTemplate phoneTemplate in phoneTemplates) {
                    modelComboBox.Items.Add(new GenericComboItem(phoneTemplate.Name, phoneTemplate));
                }
            }
            catch (System.Exception exc) {
                // If template loading fails the user is told, and the combo keeps only the "no
                // model" item.
                MessageBox.Show(Language.GetTranslation("An error occurred while loading the templates. Error:") + exc.Message + Language.GetTranslation("\nPlease check the template folder and restart the application"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.modelComboBox.SelectedIndex = 0;
            // Add available interfaces to combo
            this.interfaceComboBox.Items.AddRange(Utilities.LocalIps);
            // Show interface to use for this extension
            tmp = firstExt.GetPropertyByName(ParameterDefinitions.PbxIP.Name);
            // A stored PbxIP is selected when it equals one of the local interface strings. When
            // it matches none, or no property exists, Utilities.SelectDefIp picks the default.
            if (tmp != null) {
                bool ipIsMatched = true;
                //check local interfaces
                foreach (object item in this.interfaceComboBox.Items) {
                    if (item.ToString().Equals(tmp.Value)) {
                        this.interfaceComboBox.SelectedItem = item;
                        ipIsMatched = false;
                        break;
                    }
                }
                //set tenant's ip if no matches
                if (ipIsMatched) {
                    //set tenant's ip if no matches
                    Utilities.SelectDefIp(interfaceComboBox);
                }
            }
            else {
                //set tenant's ip if no matches
                Utilities.SelectDefIp(interfaceComboBox);
            }


            // Show if tunnel config should be used
            tmp = firstExt.GetPropertyByName(ParameterDefinitions.UseTunnel.Name);
            // The tunnel flag is stored as "1" or "0". Any value other than "1" leaves the box
            // unchecked.
            if (tmp != null) {
                this.enableTunnelCheckBox.Checked = tmp.Value.Equals("1");
            }

            // Populate action combolist
            if (!_isFreeVers) {
                // Every row gets the same seven type items. In the free version the combos stay
                // empty, so LoadBlf can select no type.
                FillTypeCombo(this.blfComboBox1);
                FillTypeCombo(this.blfComboBox2);
                FillTypeCombo(this.blfComboBox3);
                FillTypeCombo(this.blfComboBox4);
                FillTypeCombo(this.blfComboBox5);
                FillTypeCombo(this.blfComboBox6);
                FillTypeCombo(this.blfComboBox7);
                FillTypeCombo(this.blfComboBox8);
                FillTypeCombo(this.blfComboBox9);
                FillTypeCombo(this.blfComboBox10);
                FillTypeCombo(this.blfComboBox11);
                FillTypeCombo(this.blfComboBox12);
                FillTypeCombo(this.blfComboBox13);
                FillTypeCombo(this.blfComboBox14);
                FillTypeCombo(this.blfComboBox15);
                FillTypeCombo(this.blfComboBox16);
            }
            // Show phone device parameters
            this._phDev = SOLLAVEX.Configuration.Templates.PhoneDevice.LocalPhoneDevice.GetPhoneDevice(this._extArr[0]);
            // _phDev is loaded through LocalPhoneDevice.GetPhoneDevice directly, without the cache
            // lookup done by the static GetPhoneDevice helper. The single-extension branch below
            // displays its data.
            if (this._extArr.Length == 1) {
                if (firstExt.PhoneDevices.Length > 0) {
                    // Extension already has a phone device
                    SOLLAVEX.Configuration.PhoneDevice phoneDevice = firstExt.PhoneDevices[0];
                    // Tag keeps the loaded MAC as the baseline that NeedsProvisioning compares the
                    // text against.
                    this.macTextBox.Tag = this.macTextBox.Text = phoneDevice.MAC;
                    foreach (object item in this.interfaceComboBox.Items) {
                        if (item.ToString().Equals(phoneDevice.Interface)) {
                            // The matched interface also becomes the combo's Tag baseline. If none
                            // matches, the earlier PbxIP or default selection stays and Tag
                            // remains null.
                            this.interfaceComboBox.SelectedItem = this.interfaceComboBox.Tag = item;
                            break;
                        }
                    }                    
                    foreach (GenericComboItem item in this.modelComboBox.Items) {
                        // The template is matched by TemplateFilename, and the null-valued "no
                        // model" item is skipped. There is no break, so the last matching item
                        // wins. Selecting it raises the model change handler, which fills the
                        // language and codec combos.
                        if (item.value != null && ((item as GenericComboItem).value as PhoneTemplate).TemplateFilename.Equals(phoneDevice.TemplateFilename)) {
                            this.modelComboBox.SelectedItem = this.modelComboBox.Tag = item;
                        }
                    }
                    
                    // phLangComboBox is filled only by LoadPhLang, run from the model change
                    // handler, so this lookup finds items only when a template was matched above.
                    // phLangLabel.Tag keeps the loaded language as NeedsProvisioning's baseline.
                    tmp = firstExt.GetPropertyByName(ParameterDefinitions.PhLanguageProp.Name);
                    if (tmp != null && modelComboBox.SelectedItem != null) {
                        // Show phone language
                        foreach (object item in this.phLangComboBox.Items) {
                            if (item.ToString().Equals(tmp.Value)) {
                                this.phLangComboBox.SelectedItem = item;
                                phLangLabel.Tag = item;
                                break;
                            }
                        }                        
                    }
                    // BLF rows and codec combos are loaded only after the template selection has
                    // populated the codec combos. LoadSavedCodecs can only pick among existing
                    // items.
                    if(!_isFreeVers && _extArr.Length == 1){
                        // Show blf
                        LoadBlfData(_phDev.BLFS);
                        // Show codecs
                        LoadSavedCodecs(this.codec1ComboBox, "1");
                        LoadSavedCodecs(this.codec2ComboBox, "2");
                        LoadSavedCodecs(this.codec3ComboBox, "3");
                        LoadSavedCodecs(this.codec4ComboBox, "4");
                    }
                }
                else {
                    // An extension without a phone device can still own a local device file with
                    // BLF keys. Those are shown and the method returns, which skips disabling the
                    // action combos.
                    if (firstExt.PhoneDevices.Length == 0 && _phDev.BLFS.Count > 0) {
                        LoadBlfData(_phDev.BLFS);
                        return;
                    }
                    // No phone device for the extension, so disable controls
                    this.DisableActionCombo();
                }
            }
            else {
                // Disable controls for bulk edit
                Utilities.DisableControls(this.provGroupBox.Controls, true);
                // In bulk mode the MAC, model, language and codec controls are disabled, and every
                // action combo starts disabled. FillCombo enables an action combo again when its
                // type is changed.
                Utilities.DisableControls(this.configCodecGroupBox.Controls, true);
                this.DisableActionCombo();
            }
        }

        /// <summary>
        /// Loads rows 1 to 16 from the dictionary keys "1" to "16". Keys outside that range are not
        /// shown by these rows.
        /// </summary>
        private void LoadBlfData(Dictionary<string, BLF> blfDict) {
            LoadBlf(blfDict, blfComboBox1, extensComboBox1, sharedParkTextBox1, "1");
            LoadBlf(blfDict, blfComboBox2, extensComboBox2, sharedParkTextBox2, "2");
            LoadBlf(blfDict, blfComboBox3, extensComboBox3, sharedParkTextBox3, "3");
            LoadBlf(blfDict, blfComboBox4, extensComboBox4, sharedParkTextBox4, "4");
            LoadBlf(blfDict, blfComboBox5, extensComboBox5, sharedParkTextBox5, "5");
            LoadBlf(blfDict, blfComboBox6, extensComboBox6, sharedParkTextBox6, "6");
            LoadBlf(blfDict, blfComboBox7, extensComboBox7, sharedParkTextBox7, "7");
            LoadBlf(blfDict, blfComboBox8, extensComboBox8, sharedParkTextBox8, "8");
            LoadBlf(blfDict, blfComboBox9, extensComboBox9, sharedParkTextBox9, "9");
            LoadBlf(blfDict, blfComboBox10, extensComboBox10, sharedParkTextBox10, "10");
            LoadBlf(blfDict, blfComboBox11, extensComboBox11, sharedParkTextBox11, "11");
            LoadBlf(blfDict, blfComboBox12, extensComboBox12, sharedParkTextBox12, "12");
            LoadBlf(blfDict, blfComboBox13, extensComboBox13, sharedParkTextBox13, "13");
            LoadBlf(blfDict, blfComboBox14, extensComboBox14, sharedParkTextBox14, "14");
            LoadBlf(blfDict, blfComboBox15, extensComboBox15, sharedParkTextBox15, "15");
            LoadBlf(blfDict, blfComboBox16, extensComboBox16, sharedParkTextBox16, "16");
        }

        /// <summary>
        /// Shows one BLF slot. A missing key disables the action combo and leaves the type
        /// unselected. Otherwise the type item is selected first; in this control that runs
        /// FillCombo through TypeComboBox_SelectedIndexChanged, which creates the action items
        /// searched below.
        /// </summary>
        internal static void LoadBlf(Dictionary<string, BLF> blfs, ComboBox typeCombo, ComboBox actCombo, TextBox textBox, string blfNo) {
            if (!blfs.ContainsKey(blfNo)) {
                Utilities.DisableControl(actCombo, true);
                return;
            }

            BLF blf = blfs[blfNo];
            foreach (object item in typeCombo.Items) {
                // The leading empty-string item is skipped by the GenericComboItem check, and the
                // first item whose BLFType equals the stored type is selected.
                if (item is GenericComboItem && ((BLFType)((GenericComboItem)item).value) == blf.Type) {
                    typeCombo.SelectedItem = item;
                    break;
                }
            }
            // Every type except custom speed dial is restored by selecting an action item. Custom
            // speed dial uses the free-text box instead.
            if (blf.Type != BLFType.CustomSpeedDial) { //Speed Dial No value
                actCombo.Enabled = true;
                // BLFID is parsed to an int because SaveBLF stores it as the selected object's
                // GetHashCode() in text form. An item whose value has that same hash code is taken
                // as the saved target.
                int blfIdInt = Utilities.StringToInt(blf.BLFID);
                foreach (object item in actCombo.Items) {
                    GenericComboItem genItem = item as GenericComboItem;
                    if (genItem != null && genItem.value != null) {
                        // Queue and profile items hold dial-code strings, so they are matched on
                        // BLFValue text instead of ID. Example: a profile dial code P gives items
                        // "P0" to "P4", and a stored BLFValue of "P2" selects the third. The &&
                        // binds tighter than ||, so the hash test applies to any type.
                        if ((blf.Type == BLFType.ProfileChange || blf.Type == BLFType.QueueLoginLogout) && blf.BLFValue == genItem.value.ToString()
                            || blfIdInt == genItem.value.GetHashCode()) {
                                actCombo.SelectedItem = item;
                                break;
                        }
                    }
                }
                // Second pass, used only when the ID pass selected nothing. It takes the DN item
                // whose Number equals the stored BLFValue.
                if (actCombo.SelectedItem == null) {
                    //check again by extract value and display text
                    foreach (object item in actCombo.Items) {
                        GenericComboItem genItem = item as GenericComboItem;
                        if (genItem != null && genItem.value != null && genItem.value is SOLLAVEX.Configuration.DN && ((SOLLAVEX.Configuration.DN)genItem.value).Number == blf.BLFValue) {
                            actCombo.SelectedItem = item;
                            break;
                        }
                    }                    
                }
            }
            else { //Custom Speed Dial
                // The text box sits on top of the action combo at the same location. It is made
                // visible with the saved number.
                textBox.Visible = true;
                textBox.Text = blf.BLFValue;
            }
        }

        /// <summary>
        /// Disables all sixteen action combos. This is the starting state when no single-extension
        /// BLF data is shown; FillCombo enables a row again on a type change.
        /// </summary>
        private void DisableActionCombo() {
            Utilities.DisableControl(this.extensComboBox1, true);
            Utilities.DisableControl(this.extensComboBox2, true);
            Utilities.DisableControl(this.extensComboBox3, true);
            Utilities.DisableControl(this.extensComboBox4, true);
            Utilities.DisableControl(this.extensComboBox5, true);
            Utilities.DisableControl(this.extensComboBox6, true);
            Utilities.DisableControl(this.extensComboBox7, true);
            Utilities.DisableControl(this.extensComboBox8, true);
            Utilities.DisableControl(this.extensComboBox9, true);
            Utilities.DisableControl(this.extensComboBox10, true);
            Utilities.DisableControl(this.extensComboBox11, true);
            Utilities.DisableControl(this.extensComboBox12, true);
            Utilities.DisableControl(this.extensComboBox13, true);
            Utilities.DisableControl(this.extensComboBox14, true);
            Utilities.DisableControl(this.extensComboBox15, true);
            Utilities.DisableControl(this.extensComboBox16, true);
        }

        /// <summary>
        /// The item order is a contract with FillCombo, which switches on SelectedIndex: 0 empty, 1
        /// BLF, 2 shared parking, 3 speed dial, 4 custom speed dial, 5 queue login/logout, 6
        /// profile change. Reordering here requires the same change there. The empty item means "no
        /// key", which SaveBLF and CheckBlfData both read as an unset slot.
        /// </summary>
        public void FillTypeCombo(ComboBox comboBox) {
            // Fill type combo.
            comboBox.Items.Add(string.Empty);
            comboBox.Items.Add(new GenericComboItem(blfStr, BLFType.BLF));
            comboBox.Items.Add(new GenericComboItem(sharedParkStr, BLFType.SharedParking));
            comboBox.Items.Add(new GenericComboItem(speedDialStr, BLFType.SpeedDial));
            comboBox.Items.Add(new GenericComboItem(custSpDialStr, BLFType.CustomSpeedDial));
            comboBox.Items.Add(new GenericComboItem(queueLogingStr, BLFType.QueueLoginLogout));
            comboBox.Items.Add(new GenericComboItem(profilesStr, BLFType.ProfileChange));
        }

        /// <summary>
        /// Rebuilds one row's action list after its type changes. The row is first reset to a
        /// visible, enabled, empty action combo with the text box hidden, so switching away from
        /// custom speed dial restores the combo. Index 0 leaves it disabled.
        /// </summary>
        public void FillCombo(ComboBox typeCombo, ComboBox actionCombo, TextBox spTxtBox) {
            // Get phone system
            PhoneSystem ps = PhoneSystem.Root;
            Tenant tenant = ps.GetTenants()[this._tenantIndex];
            spTxtBox.Visible = false;
            actionCombo.Visible = true;
            // Clear action combo
            actionCombo.Items.Clear();
            Utilities.DisableControl(actionCombo, false);
            // Fill action dbi > extensions
            if (typeCombo.SelectedIndex == 0) {
                Utilities.DisableControl(actionCombo, true);
            }

            // BLF and speed dial (index 3) both list every tenant extension as "number first
            // last". The Extension object is the item value, and SaveBLF reads it as a DN.
            if (typeCombo.SelectedIndex == 1) { // 'BLF'
                Extension[] extensions = tenant.GetExtensions();
                foreach (Extension extension in extensions) {
                    string extStr = extension.Number + " " + extension.FirstName + " " + extension.LastName;
                    actionCombo.Items.Add(new GenericComboItem(extStr, extension));
                }
            }
            else if (typeCombo.SelectedIndex == 2) {
                ParkExtension[] parkExtensions = tenant.GetParkExtensions();
                foreach (ParkExtension parkExtension in parkExtensions) {
                    // Only park extensions numbered with the "SP" prefix are offered, captioned
                    // without it. Example: "SP3" is shown as the park caption followed by " 3".
                    if (parkExtension.Number.StartsWith("SP")) {
                        string pExtStr = Language.GetTranslation("editext.phonprov.grp1.parkext") + " " + parkExtension.Number.Replace("SP", string.Empty);
                        actionCombo.Items.Add(new GenericComboItem(pExtStr, parkExtension));
                    }
                }
            }
            else if (typeCombo.SelectedIndex == 3) {
                Extension[] extensions = tenant.GetExtensions();
                foreach (Extension extension in extensions) {
                    string extStr = extension.Number + " " + extension.FirstName + " " + extension.LastName;
                    actionCombo.Items.Add(new GenericComboItem(extStr, extension));
                }
            }
            else if (typeCombo.SelectedIndex == 4) { // 'Custom (cust.'
                // Custom speed dial has no list. The text box replaces the combo and takes focus,
                // and the cleared combo leaves nothing to preselect.
                actionCombo.Visible = false;
                spTxtBox.Visible = true;
                spTxtBox.Focus();
            }
            else if (typeCombo.SelectedIndex == 5) {  // 'Queue login/logout'
                // Each queue item's value is the system dial-code parameter value. Its ExtraValue
                // is the parameter name, which SaveBLF stores as the BLFID.
                Parameter param = ps.GetParameterByName(ParameterDefinitions.DialCodeLoggedInQueue.Name);
                GenericComboItem itemIn = new GenericComboItem(queueInStr, param.Value != string.Empty ? param.Value : string.Empty);
                itemIn.ExtraValue = ParameterDefinitions.DialCodeLoggedInQueue.Name;
                actionCombo.Items.Add(itemIn);
                param = ps.GetParameterByName(ParameterDefinitions.DialCodeLoggedOutQueue.Name);
                GenericComboItem itemOut = new GenericComboItem(queueOutStr, param.Value != string.Empty ? param.Value : string.Empty);
                itemOut.ExtraValue = ParameterDefinitions.DialCodeLoggedOutQueue.Name;
                actionCombo.Items.Add(itemOut);
            }
            else if (typeCombo.SelectedIndex == 6) { // 'Profile change'
                // Profile items are the status dial code followed by the digits 0 to 4. If the
                // code is empty, every item's value is empty. If the value is null, no items are
                // added.
                Parameter param = ps.GetParameterByName(ParameterDefinitions.DialCodeProfileStatus.Name);
                if(param.Value != null){
                    actionCombo.Items.Add(new GenericComboItem(availProfStr, param.Value != string.Empty ? param.Value + "0" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(awayProfStr, param.Value != string.Empty ? param.Value + "1" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(outProfStr, param.Value != string.Empty ? param.Value + "2" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(cust1ProfStr, param.Value != string.Empty ? param.Value + "3" : param.Value));
                    actionCombo.Items.Add(new GenericComboItem(cust2ProfStr, param.Value != string.Empty ? param.Value + "4" : param.Value));
                }
            }

            // Select first item if any
            if (actionCombo.Items.Count > 0) {
                // The first action is preselected, so a newly chosen type already counts as
                // complete for CheckBlfData and SaveBLF.
                actionCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes one row into the BLF dictionary and reports whether it changed. A row counts only
        /// when a type is chosen and it has a selected action or, for custom speed dial, non-empty
        /// text. Otherwise the slot is treated as cleared.
        /// </summary>
        internal static bool SaveBLF(Dictionary<String, BLF> blfs, ComboBox typeCombo, ComboBox actCombo, TextBox textBox, string number, bool bulkEdit) {
            BLF blf;
            bool hasChanges = false;
            // Any non-GenericComboItem selection, such as the empty first item, falls back to BLF.
            // That value is never used, because the check below rejects empty text.
            BLFType typeId = (typeCombo.SelectedItem is GenericComboItem) ? (BLFType)(typeCombo.SelectedItem as GenericComboItem).value : BLFType.BLF;
            if (typeCombo.SelectedItem != null && typeCombo.SelectedItem.ToString() != string.Empty) {
                if ((typeId != BLFType.CustomSpeedDial && actCombo.SelectedItem != null) || ((typeId == BLFType.CustomSpeedDial) && textBox.Text != string.Empty)) {
                    // An existing BLF object is updated in place. A new one is inserted and
                    // already counts as a change.
                    if (blfs.ContainsKey(number)) {
                        blf = blfs[number];
                    }
                    else {
                        blf = new BLF();
                        blfs[number] = blf;
                        hasChanges = true;
                    }
                    blf.Number = number;
                    // Only the BLFValue and BLFID comparisons below, and the insert above, set
                    // hasChanges. This Type assignment does not.
                    blf.Type = (BLFType)((typeCombo.SelectedItem as GenericComboItem).value);
                    if (blf.Type == BLFType.CustomSpeedDial) { //'Speed Dial (cus.'
                        if (blf.BLFValue != textBox.Text.Trim()) {
                            blf.BLFValue = textBox.Text.Trim();
                            hasChanges = true;
                        }
                        // The BLFID "-1" marks entries that point to no combo object, here custom
                        // numbers. LoadBlf never resolves them by hash.
                        if (blf.BLFID != "-1") {
                            blf.BLFID = "-1";
                            hasChanges = true;
                        }
                    }
                    else {
                        switch (blf.Type) {
                            case BLFType.BLF: //'BLF'
                            case BLFType.SpeedDial: //'Speed Dial'
                            case BLFType.SharedParking: { //'Shared Park Extension'
                                    // Extension and park items are read as DN. BLFValue holds the
                                    // dialled number and BLFID holds the object's hash code as
                                    // text, the pair that LoadBlf matches on when reloading.
                                    if (blf.BLFValue != ((actCombo.SelectedItem as GenericComboItem).value as DN).Number) {
                                        blf.BLFValue = ((actCombo.SelectedItem as GenericComboItem).value as DN).Number;
                                        hasChanges = true;
                                    }
                                    if (blf.BLFID != (actCombo.SelectedItem as GenericComboItem).value.GetHashCode().ToString()) {
                                        blf.BLFID = (actCombo.SelectedItem as GenericComboItem).value.GetHashCode().ToString();
                                        hasChanges = true;
                                    }
                                    break;
                                }
                            case BLFType.QueueLoginLogout: //'Queue login/logout'
                            case BLFType.ProfileChange: { // 'Profile change'
                                    // Queue and profile entries keep the dial-code string as
                                    // BLFValue. Queue entries take the parameter name from
                                    // ExtraValue as their BLFID, and profile entries take "-1".
                                    // These BLFID assignments do not set hasChanges.
                                    if (blf.BLFValue != (actCombo.SelectedItem as GenericComboItem).value.ToString()) {
                                        blf.BLFValue = (actCombo.SelectedItem as GenericComboItem).value.ToString();
                                        hasChanges = true;
                                    }
                                    if (blf.Type == BLFType.QueueLoginLogout && (actCombo.SelectedItem as GenericComboItem).ExtraValue != null) {
                                        blf.BLFID = (actCombo.SelectedItem as GenericComboItem).ExtraValue.ToString();
                                    }
                                    else {
                                        blf.BLFID = "-1";
                                    }
                                    break;
                                }
                        }
                    }
                    return hasChanges;
                }
            }
            // An empty or incomplete row deletes its key in single mode. In bulk mode the key is
            // kept, because the row only shows entries shared by all extensions, and a blank row
            // may hide keys that differ per extension.
            if (!bulkEdit && blfs.ContainsKey(number)) {
                blfs.Remove(number);
                hasChanges = true;
            }
            return hasChanges;
        }

       /// <summary>
        /// Setting codecs to save...
        /// </summary>
        private void SaveCodecs() {
            // Codec choices are written only when the selected template defines codec priorities.
            // Otherwise _phDev.Codecs is left untouched.
            if (modelComboBox.SelectedItem != null && (modelComboBox.SelectedItem as GenericComboItem).value is PhoneTemplate && ((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate).CodecPrToCodecs.Count > 0) {
                SetCodecToSave(codec1ComboBox, "1");
                SetCodecToSave(codec2ComboBox, "2");
                SetCodecToSave(codec3ComboBox, "3");
                SetCodecToSave(codec4ComboBox, "4");
            }
        }

        /// <summary>
        /// Setting the phone device codec
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="codecKey"></param>
        private void SetCodecToSave(ComboBox comboBox, string codecKey) {
            // A change is detected by comparing DisplayText with the stored entry, and the
            // selected CodecPriority is always written back. An empty combo whose key exists
            // raises _hasChanges but leaves the stored entry in place.
            if (comboBox.SelectedItem != null) {
                if (!_phDev.Codecs.ContainsKey(codecKey) || _phDev.Codecs[codecKey].DisplayText != comboBox.SelectedItem.ToString()) {
                    _hasChanges = true;
                }
                _phDev.Codecs[codecKey] = (comboBox.SelectedItem as GenericComboItem).value as PhoneDevice.CodecPriority;
            }
            else {
                if (_phDev.Codecs.ContainsKey(codecKey)) _hasChanges = true;
            }
        }

        public bool SaveProvisionings(Extension ext, string macAddrValue, string interfaceStr, out PhoneTemplate phoneTemplate) {
            return SaveProvisioningData(ext, macAddrValue, interfaceStr, out phoneTemplate);
        }

        /// <summary>
        /// When no interface is selected, this falls back to the interface of the extension's first
        /// phone device, so that case needs at least one device.
        /// </summary>
        public bool SaveProvisionings(Extension ext, string macAddrValue, out PhoneTemplate phoneTemplate) {
            string interfaceStr = interfaceComboBox.SelectedItem != null ? interfaceComboBox.SelectedItem.ToString() : ext.PhoneDevices[0].Interface;
            return SaveProvisioningData(ext, macAddrValue, interfaceStr, out phoneTemplate);
        }

        /// <summary>
        /// Saves one extension. In bulk mode the device and template come from the extension
        /// itself. In single mode they come from the form, and a missing template or MAC removes
        /// the phone device. In every case the finally block then writes the BLF and codec data
        /// into _phDev, saves it when changed, and records its file path. Exceptions end in a
        /// message box and a false result.
        /// </summary>
        private bool SaveProvisioningData(Extension ext, string macAddrValue, string interfaceStr, out PhoneTemplate phoneTemplate) {
            phoneTemplate = null;
            SOLLAVEX.Configuration.PhoneDevice phoneDevice = null;
            try {
                bool bulkEdit = false;
                //if bulk edit and there isn't a phone device loaded, we need to load it
                try {
                    // Get phone model information
                    if (_extArr.Length > 1) {
                        // Each extension in bulk mode has its own local device, so _phDev is
                        // replaced before the shared rows are applied to it. The template is the
                        // combo item that matches the extension's existing device, or null when it
                        // has none.
                        bulkEdit = true;
                        _phDev = GetPhoneDevice(ext);
                        if (ext.PhoneDevices.Length > 0) phoneTemplate = FindPhoneTemplate(ext.PhoneDevices[0]);
                        else phoneTemplate = null;
                    }
                    else {
                        // This return still runs the finally block first. BLF and codec data are
                        // saved and the template-path property is set even when the phone device
                        // is cleared here.
                        if (this.modelComboBox.SelectedItem == null || (this.modelComboBox.SelectedItem as GenericComboItem).value == null || this.macTextBox.Text.Trim() == string.Empty) {
                            if (ext.PhoneDevices.Length > 0) ext.PhoneDevices = new SOLLAVEX.Configuration.PhoneDevice[0];
                            // Nothing is filled in
                            return false;
                        }
                        // Find the phone template
                        phoneTemplate = (this.modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate;
                    }
                }
                finally {
                    // Check if BLF data has been modified
                    _hasChanges = SaveBlFProvisioning(_phDev, bulkEdit);
                    // Check if codec selection has been modified
                    if (phoneTemplate != null) SaveCodecs();
                    // Save lcl file
                    if (_hasChanges) _phDev.Save(ext, macAddrValue);
                    // ProvTemplateFilePath is set to _phDev's file on every save, whether or not
                    // the device file was written.
                    ext.SetProperty(ParameterDefinitions.ProvTemplateFilePath.Name, _phDev.FileName, PropertyType.parameter, ParameterDefinitions.ProvTemplateFilePath.Description);
                }
                // The phone device is created and the method returns true only when a template
                // exists and exactly one extension is edited. In bulk mode the result is just
                // whether device data changed.
                if (phoneTemplate != null) {
                    // Save phone device                
                    phoneDevice = ext.CreatePhoneDevice();
                    //if bulkEdit, phone device properties are already set
                    if (_extArr.Length == 1) {
                        phoneDevice.MAC = macAddrValue;
                        phoneDevice.Interface = interfaceStr;
                        phoneDevice.TemplateFilename = phoneTemplate.TemplateFilename;
                        // The provisioning file name is the MAC followed by a random name from
                        // Path.GetRandomFileName, so each save yields a new file name.
                        phoneDevice.ProvisioningFilename = phoneDevice.MAC + Path.GetRandomFileName();
                        List<SOLLAVEX.Configuration.PhoneDevice> phDevList = new List<SOLLAVEX.Configuration.PhoneDevice>();
                        phDevList.Add(phoneDevice);
                        // Any earlier devices are replaced by this single new device.
                        ext.PhoneDevices = phDevList.ToArray();
                        return true;
                    }
                    return _hasChanges;                    
                }
                else {
                    // No phone selected -> delete phone device
                    if (ext.PhoneDevices.Length > 0) {
                        // Reached when no template is available. The device list is emptied, and
                        // the local device file is deleted, keyed by the extension's hash code.
                        ext.PhoneDevices = new SOLLAVEX.Configuration.PhoneDevice[0];
                        if (_phDev != null) PhoneDevice.LocalPhoneDevice.DeleteFile(_phDev.FileName, ext.GetHashCode()); // Delete local file
                    }
                }
            }
            catch (System.Exception exc) {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Applies all sixteen rows to _phDev.BLFS. Each SaveBLF call is a separate statement, so
        /// every row is written even after one reports a change. The return value is the
        /// accumulated _hasChanges, which includes any earlier true value.
        /// </summary>
        private bool SaveBlFProvisioning(PhoneDevice.LocalPhoneDevice phoneDevice, bool bulkEdit) {
            if (SaveBLF(_phDev.BLFS, this.blfComboBox1, this.extensComboBox1, this.sharedParkTextBox1, "1", bulkEdit)){
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox2, this.extensComboBox2, this.sharedParkTextBox2, "2", bulkEdit)){
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox3, this.extensComboBox3, this.sharedParkTextBox3, "3", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox4, this.extensComboBox4, this.sharedParkTextBox4, "4", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox5, this.extensComboBox5, this.sharedParkTextBox5, "5", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox6, this.extensComboBox6, this.sharedParkTextBox6, "6", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox7, this.extensComboBox7, this.sharedParkTextBox7, "7", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox8, this.extensComboBox8, this.sharedParkTextBox8, "8", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox9, this.extensComboBox9, this.sharedParkTextBox9, "9", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox10, this.extensComboBox10, this.sharedParkTextBox10, "10", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox11, this.extensComboBox11, this.sharedParkTextBox11, "11", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox12, this.extensComboBox12, this.sharedParkTextBox12, "12", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox13, this.extensComboBox13, this.sharedParkTextBox13, "13", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox14, this.extensComboBox14, this.sharedParkTextBox14, "14", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox15, this.extensComboBox15, this.sharedParkTextBox15, "15", bulkEdit)) {
                _hasChanges = true;
            }
            if (SaveBLF(_phDev.BLFS, this.blfComboBox16, this.extensComboBox16, this.sharedParkTextBox16, "16", bulkEdit)) {
                _hasChanges = true;
            }

            return _hasChanges;
        }

        /// <summary>
        /// Looks up a loaded template by the device's TemplateFilename, skipping the null "no
        /// model" item. The result is null when that template is not in the combo, for example
        /// after template loading failed.
        /// </summary>
        private PhoneTemplate FindPhoneTemplate(SOLLAVEX.Configuration.PhoneDevice phoneDevice) {
            foreach (GenericComboItem item in this.modelComboBox.Items) {
                if (item.value != null && (item.value as PhoneTemplate).TemplateFilename.Equals(phoneDevice.TemplateFilename)) {                
                    return item.value as PhoneTemplate;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the tunnel flag as "1" or "0" and the PbxIP as the selected interface text, or an
        /// empty string. The extension is refreshed only if either property really changed. Both
        /// updates always run, because the second is a separate if.
        /// </summary>
        public void SavePhoneProvisioning(Extension ext) {
            try {
                bool modified = CreateOrUpdateProp(ext, ParameterDefinitions.UseTunnel.Name,
                ParameterDefinitions.UseTunnel.Description, this.enableTunnelCheckBox.Checked ? "1" : "0");

                string selItem = interfaceComboBox.SelectedItem != null ? interfaceComboBox.SelectedItem.ToString() : "";

                if (CreateOrUpdateProp(ext, ParameterDefinitions.PbxIP.Name,
                    ParameterDefinitions.PbxIP.Description, selItem)) modified = true;
                if (modified) ext.Refresh();
            }
            catch (System.Exception exc) {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the property by name or creates it as a parameter with the given description. It
        /// is saved only when its Value differs from val, and that same comparison decides the
        /// returned flag, including for a newly created property.
        /// </summary>
        private bool CreateOrUpdateProp(Extension ext, string propName, string descr, string val) {
            bool modified = false;
            DNProperty tunnelProp = ext.GetPropertyByName(propName);
            if (tunnelProp == null) {
                tunnelProp = ext.CreateProperty();
                tunnelProp.Name = propName;
                tunnelProp.Description = descr;
                tunnelProp.Type = PropertyType.parameter;
            }
            if (tunnelProp.Value != val) {
                tunnelProp.Value = val;
                tunnelProp.Save();
                modified = true;
            }
            return modified;
        }


        /// <summary>
        /// Check BLF tab controls' data
        /// </summary>
        /// <returns></returns>
        private bool CheckBlfData(ComboBox typeCombo, ComboBox actionCombo, TextBox txtBox, Label lbl) {
            // Any earlier error mark is cleared first, so a row the user has since fixed is no
            // longer flagged.
            Utilities.ClearError(typeCombo, lbl);
            BLFType blfType = (typeCombo.SelectedItem is GenericComboItem) ? (BLFType)(typeCombo.SelectedItem as GenericComboItem).value : BLFType.BLF;
            if (typeCombo.SelectedItem != null && typeCombo.SelectedItem.ToString() != string.Empty) {
                // A chosen type needs a non-empty action, or non-empty text for custom speed dial.
                // An empty type is always valid, because SaveBLF treats it as a cleared slot.
                if ((blfType != BLFType.CustomSpeedDial && (actionCombo.SelectedItem == null || actionCombo.SelectedItem.ToString() == string.Empty)) || (blfType == BLFType.CustomSpeedDial && txtBox.Text == string.Empty)) {
                    Utilities.SetError(typeCombo, lbl);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validate user input
        /// </summary>
        public bool ValidateData(PhoneSystem ps, Extension firstExt, out string macAddressValue, TabControl tabControl) {
            
            // Checks the MAC, the model and all BLF rows, and switches to the provisioning tab on
            // failure. macAddressValue returns the normalised MAC even when validation fails.
            // Field errors are reported before BLF row errors. A duplicate MAC stops at once with
            // IsValidMac's own message.
            Tenant tenant = ps.GetTenants()[this._tenantIndex];
            // Check form data
            Utilities.ClearError(this.macTextBox, this.macAddrLabel);
            // Remove "-" from mac address
            macAddressValue = macTextBox.Text.Trim();
            string errorStrId = string.Empty;
            bool expectedValue = false;
            bool invalidData = false;
            if (macAddressValue != string.Empty) {
                // The separators -, comma, space and : are removed. Example: "00-1A-2B-3C-4D-5E"
                // becomes "001A2B3C4D5E" before the length and pattern checks.
                if (macAddressValue.Contains("-")) macAddressValue = macAddressValue.Replace("-", "");
                if (macAddressValue.Contains(",")) macAddressValue = macAddressValue.Replace(",", "");
                if (macAddressValue.Contains(" ")) macAddressValue = macAddressValue.Replace(" ", "");
                if (macAddressValue.Contains(":")) macAddressValue = macAddressValue.Replace(":", string.Empty);
                // The cleaned MAC must be exactly MaxFieldLengthDeviceMAC characters long and
                // match Utilities.MacAddrRegEx. Otherwise the field is marked and the error is
                // reported below.
                if(macAddressValue.Length != SOLLAVEX.Configuration.PhoneDevice.MaxFieldLengthDeviceMAC || !Utilities.MacAddrRegEx.IsMatch(macAddressValue)){
                    Utilities.SetError(macTextBox, this.macAddrLabel);
                    errorStrId = "editext.macaddr";
                    expectedValue = true;
                }
                else {
                    //check mac address exists
                    if (!IsValidMac(firstExt, tenant, macAddressValue)) {
                        // A MAC already used by another extension returns at once, so the
                        // remaining rows are not validated or marked.
                        Utilities.SetError(macTextBox, this.macAddrLabel);
                        return false;
                    }
                }
            }

            // A template without a MAC is an error on the MAC field.
            if (modelComboBox.SelectedItem != null && modelComboBox.SelectedIndex != 0 && macAddressValue == string.Empty) { // Phone template but not mac address
                Utilities.SetError(macTextBox, this.macAddrLabel);
                errorStrId = "editext.macaddr";
                expectedValue = true;
            }

            Utilities.ClearError(this.modelComboBox, this.modelLabel);
            if (modelComboBox.SelectedItem == null || modelComboBox.SelectedIndex == 0) {
                // A MAC without a template is an error on the model field. When both checks fire,
                // errorStrId keeps the last one set.
                if (macAddressValue != string.Empty) { // Mac address but not phone template
                    Utilities.SetError(modelComboBox, this.modelLabel);
                    errorStrId = "editext.model";
                    expectedValue = true;
                }
            }
            // Check blf data
            if (!CheckBlfData(this.blfComboBox1, this.extensComboBox1, this.sharedParkTextBox1, this.blfNoLabel1)) invalidData = true;
            // Every row is checked, not just the first failing one, so all incomplete rows get
            // their error mark.
            if (!CheckBlfData(this.blfComboBox2, this.extensComboBox2, this.sharedParkTextBox2, this.blfNoLabel2)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox3, this.extensComboBox3, this.sharedParkTextBox3, this.blfNoLabel3)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox4, this.extensComboBox4, this.sharedParkTextBox4, this.blfNoLabel4)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox5, this.extensComboBox5, this.sharedParkTextBox5, this.blfNoLabel5)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox6, this.extensComboBox6, this.sharedParkTextBox6, this.blfNoLabel6)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox7, this.extensComboBox7, this.sharedParkTextBox7, this.blfNoLabel7)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox8, this.extensComboBox8, this.sharedParkTextBox8, this.blfNoLabel8)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox9, this.extensComboBox9, this.sharedParkTextBox9, this.blfNoLabel9)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox10, this.extensComboBox10, this.sharedParkTextBox10, this.blfNoLabel10)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox11, this.extensComboBox11, this.sharedParkTextBox11, this.blfNoLabel11)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox12, this.extensComboBox12, this.sharedParkTextBox12, this.blfNoLabel12)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox13, this.extensComboBox13, this.sharedParkTextBox13, this.blfNoLabel13)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox14, this.extensComboBox14, this.sharedParkTextBox14, this.blfNoLabel14)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox15, this.extensComboBox15, this.sharedParkTextBox15, this.blfNoLabel15)) invalidData = true;
            if (!CheckBlfData(this.blfComboBox16, this.extensComboBox16, this.sharedParkTextBox16, this.blfNoLabel16)) invalidData = true;
           
            if (expectedValue) {
                // Tab index 2 is the page that hosts this control's fields in the caller's tab
                // control.
                tabControl.SelectedIndex = 2;
                MessageBox.Show(String.Format("{0} {1}",Language.GetTranslation("Please enter valid values for"),Language.GetTranslation(errorStrId)) , Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (invalidData) {
                tabControl.SelectedIndex = 2;
                MessageBox.Show(Language.GetTranslation("editext.phonprov.type.actionerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects a MAC used by the first phone device of any other extension in the tenant,
        /// naming that extension in the message. The comparison is an exact string match, so stored
        /// MACs must be in the same normalised form that ValidateData produces.
        /// </summary>
        private bool IsValidMac(Extension currExt, Tenant tenant, string macAddress) {
            //cannot have the same mac address for more extensions
            Extension[] eList = tenant.GetExtensions();
            foreach (Extension ext in eList) {
                if (currExt != ext && ext.PhoneDevices.Length > 0 && ext.PhoneDevices[0].MAC != null && ext.PhoneDevices[0].MAC == macAddress) {
                    MessageBox.Show(Language.GetTranslation("editext.macexists").Replace("%%extno%%", ext.Number.ToString()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        //EVENTS
        private void addBLFButton_Click(object sender, EventArgs e) {
            // Single mode passes _phDev.BLFS and bulk mode passes the shared subset from OnLoad,
            // so edits in the dialog act on the same dictionaries that the rows save into.
            if (this._busyLampField != null) this._busyLampField.Dispose();
            _busyLampField = new AddMoreBLF(this._extArr.Length == 1 ? this._phDev.BLFS : this._sameBlfDict, this, this._extArr);            
            _busyLampField.ShowDialog();
        }

        /// <summary>
        /// One handler serves all sixteen type combos. The sender picks the row whose action combo
        /// and text box FillCombo rebuilds.
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (sender as ComboBox == blfComboBox1) {
                FillCombo(this.blfComboBox1, this.extensComboBox1, this.sharedParkTextBox1);
            }

            if (sender as ComboBox == blfComboBox2) {
                FillCombo(this.blfComboBox2, this.extensComboBox2, this.sharedParkTextBox2);
            }

            if (sender as ComboBox == blfComboBox3) {
                FillCombo(this.blfComboBox3, this.extensComboBox3, this.sharedParkTextBox3);
            }

            if (sender as ComboBox == blfComboBox4) {
                FillCombo(this.blfComboBox4, this.extensComboBox4, this.sharedParkTextBox4);
            }

            if (sender as ComboBox == blfComboBox5) {
                FillCombo(this.blfComboBox5, this.extensComboBox5, this.sharedParkTextBox5);
            }

            if (sender as ComboBox == blfComboBox6) {
                FillCombo(this.blfComboBox6, this.extensComboBox6, this.sharedParkTextBox6);
            }

            if (sender as ComboBox == blfComboBox7) {
                FillCombo(this.blfComboBox7, this.extensComboBox7, this.sharedParkTextBox7);
            }

            if (sender as ComboBox == blfComboBox8) {
                FillCombo(this.blfComboBox8, this.extensComboBox8, this.sharedParkTextBox8);
            }

            if (sender as ComboBox == blfComboBox9) {
                FillCombo(this.blfComboBox9, this.extensComboBox9, this.sharedParkTextBox9);
            }

            if (sender as ComboBox == blfComboBox10) {
                FillCombo(this.blfComboBox10, this.extensComboBox10, this.sharedParkTextBox10);
            }

            if (sender as ComboBox == blfComboBox11) {
                FillCombo(this.blfComboBox11, this.extensComboBox11, this.sharedParkTextBox11);
            }

            if (sender as ComboBox == blfComboBox12) {
                FillCombo(this.blfComboBox12, this.extensComboBox12, this.sharedParkTextBox12);
            }

            if (sender as ComboBox == blfComboBox13) {
                FillCombo(this.blfComboBox13, this.extensComboBox13, this.sharedParkTextBox13);
            }

            if (sender as ComboBox == blfComboBox14) {
                FillCombo(this.blfComboBox14, this.extensComboBox14, this.sharedParkTextBox14);
            }

            if (sender as ComboBox == blfComboBox15) {
                FillCombo(this.blfComboBox15, this.extensComboBox15, this.sharedParkTextBox15);
            }

            if (sender as ComboBox == blfComboBox16) {
                FillCombo(this.blfComboBox16, this.extensComboBox16, this.sharedParkTextBox16);
            }
        }

        /// <summary>
        /// The layout follows the template. Example: with phoneProvGroupBox at Y 168 and height 81,
        /// and a spacing of d, the codec group moves to Y 249 + d and the BLF group to 249 + d +
        /// 153 + d. Without codecs the codec group is hidden and the BLF group moves up to 249 + d.
        /// </summary>
        private void modelComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (modelComboBox.SelectedItem != null && (modelComboBox.SelectedItem as GenericComboItem).value is PhoneTemplate && ((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate).CodecPrToCodecs.Count > 0) {
                this.configCodecGroupBox.Visible = true;
                this.configCodecGroupBox.Location = new Point(this.configCodecGroupBox.Location.X, this.phoneProvGroupBox.Location.Y + phoneProvGroupBox.Height + Utilities.DistBtCtrls);
                this.blfGroupBox.Location = new Point(this.blfGroupBox.Location.X, this.configCodecGroupBox.Location.Y + configCodecGroupBox.Height + Utilities.DistBtCtrls);
            }
            else {
                this.configCodecGroupBox.Visible = false;
                this.blfGroupBox.Location = new Point(this.blfGroupBox.Location.X, this.phoneProvGroupBox.Location.Y + phoneProvGroupBox.Height + Utilities.DistBtCtrls);
            }
            // A real template enables the language controls and loads its languages. Codecs are
            // rebuilt only when the template file differs from _prevModelSelected. Choosing "no
            // model" clears the languages and resets _prevModelSelected, so the next template
            // always rebuilds the codecs.
            if (modelComboBox.SelectedItem is GenericComboItem && (modelComboBox.SelectedItem as GenericComboItem).value is PhoneTemplate) {
                Utilities.DisableControl(phLangLabel, false);
                Utilities.DisableControl(phLangComboBox, false);
                Utilities.DisableControl(phLangPictureBox, false);
                LoadPhLang((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate);
                if(_prevModelSelected == null || _prevModelSelected !=  ((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate).ActualFileName)
                    LoadCodecs((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate);
                _prevModelSelected = ((modelComboBox.SelectedItem as GenericComboItem).value as PhoneTemplate).ActualFileName;
            }
            else {
                _prevModelSelected = null;
                phLangComboBox.Items.Clear();
                // Clearing Tag makes LoadPhLang reload languages the next time a template is
                // chosen, even the same one.
                phLangComboBox.Tag = null;
                Utilities.DisableControl(phLangLabel, true);
                Utilities.DisableControl(phLangComboBox, true);
                Utilities.DisableControl(phLangPictureBox, true);
            }
        }

        /// <summary>
        /// Load phone lang
        /// </summary>
        /// <param name="phTempl"></param>
        private void LoadPhLang(PhoneTemplate phTempl) {
            // Check if languages has not been loaded
            if (phLangComboBox.Tag != null && (phLangComboBox.Tag as PhoneTemplate).ActualFileName == phTempl.ActualFileName) return;
            // Check selected language
            string prevSel = String.Empty;
            // Tag records which template's languages are loaded, and the check above skips the
            // reload for the same file. The current selection is remembered so it survives a
            // template switch.
            if (phLangComboBox.SelectedItem != null) prevSel = phLangComboBox.SelectedItem.ToString();
            phLangComboBox.Tag = phTempl;
            phLangComboBox.Items.Clear();
            // Load first select language or first item in dictionary\not empty language Dictionary
            if (phTempl.LangNameToVars != null) {
                foreach (KeyValuePair<string, List<StringPair>> item in phTempl.LangNameToVars) {
                    phLangComboBox.Items.Add(item.Key);
                    // The previous choice wins. With no previous choice, a key containing
                    // "english" in any case is chosen. When several keys qualify, the last one is
                    // kept. A previous choice the new template lacks gives no English fallback.
                    if (prevSel == item.Key || (prevSel == string.Empty && item.Key.ToLower().Contains("english"))) phLangComboBox.SelectedIndex = phLangComboBox.Items.Count - 1;
                }

                // When nothing matched, the first language is selected. A template with no
                // language dictionary leaves the combo empty.
                if (phLangComboBox.SelectedIndex < 0 && phLangComboBox.Items.Count > 0) phLangComboBox.SelectedIndex = 0;
            }
        }

        private void LoadCodecs(PhoneTemplate phTempl) {
            // The four combos follow priority keys "1" to "4" and are cleared when the template
            // defines no codec priorities.
            if (phTempl.CodecPrToCodecs.Count > 0) {
                PopulateCodecCombo(phTempl, codec1ComboBox, "1");
                PopulateCodecCombo(phTempl, codec2ComboBox, "2");
                PopulateCodecCombo(phTempl, codec3ComboBox, "3");
                PopulateCodecCombo(phTempl, codec4ComboBox, "4");
            }
            else {
                this.codec1ComboBox.Items.Clear();
                this.codec2ComboBox.Items.Clear();
                this.codec3ComboBox.Items.Clear();
                this.codec4ComboBox.Items.Clear();
            }
        }

        /// <summary>
        /// Populate codec comboBox
        /// </summary>
        /// <param name="phTempl"></param>
        /// <param name="codecCombo"></param>
        /// <param name="codecKey"></param>
        private void PopulateCodecCombo(PhoneTemplate phTempl, ComboBox codecCombo, string codecKey) {
            // A priority key missing from the template leaves that combo empty. Otherwise the
            // template's first codec is selected as the default.
            codecCombo.Items.Clear();
            if (phTempl.CodecPrToCodecs.ContainsKey(codecKey)) {
                foreach (PhoneDevice.CodecPriority codec in phTempl.CodecPrToCodecs[codecKey]) {
                    codecCombo.Items.Add(new GenericComboItem(codec.DisplayText, codec));
                }
                codecCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Disabled combos are skipped. A saved codec is re-selected by DisplayText, and one not
        /// offered by the current template keeps PopulateCodecCombo's default.
        /// </summary>
        private void LoadSavedCodecs(ComboBox codecCombo, string codecKey) {
            if (!codecCombo.Enabled) return;
            PhoneDevice.CodecPriority codec = null;
            if (_phDev.Codecs.ContainsKey(codecKey)) {
                codec = _phDev.Codecs[codecKey];
                foreach (GenericComboItem item in codecCombo.Items) {
                    if (codec!=null && codec.DisplayText.Equals(item.displayText)) {
                        codecCombo.SelectedItem = item;
                        break;
                    }
                }
            }
        }
	
        #endregion

        #region Properties

        /// <summary>
        /// Only the text changes, not Tag, so a MAC set here counts as an edit in
        /// NeedsProvisioning.
        /// </summary>
        public string SetMacAddress {
            set {
                macTextBox.Text = value;
            }
        }

        /// <summary>
        /// Returns true when a real model is chosen but no MAC was loaded, or when the MAC text,
        /// interface or model differs from its Tag baseline, or when the language differs from
        /// phLangLabel.Tag. A null MAC Tag compares as an empty string. Example: a loaded MAC "A1"
        /// edited to "A2" returns true.
        /// </summary>
        public bool NeedsProvisioning() {            
            return (macTextBox.Tag == null && modelComboBox.SelectedItem !=null && modelComboBox.SelectedIndex != 0) ||
                !((macTextBox.Tag ?? string.Empty).Equals(macTextBox.Text) && interfaceComboBox.Tag == interfaceComboBox.SelectedItem && modelComboBox.Tag == modelComboBox.SelectedItem)
                ||  (phLangLabel.Tag != phLangComboBox.SelectedItem);
        }

        /// <summary>
        /// The setter is the only way to clear the change flag, which saving otherwise keeps set
        /// once raised.
        /// </summary>
        public Boolean HasChanges {
            get { return _hasChanges; }
            set { _hasChanges = value; }
        }

        /// <summary>
        /// Takes the current MAC, interface and model as the new baseline for NeedsProvisioning.
        /// phLangLabel.Tag is left unchanged.
        /// </summary>
        public void ResetTags() {
            macTextBox.Tag = macTextBox.Text;
            interfaceComboBox.Tag = interfaceComboBox.SelectedItem;
            modelComboBox.Tag = modelComboBox.SelectedItem;
        }

        /// <summary>
        /// Exposes the interface combo itself, so callers read and change the live selection.
        /// </summary>
        public ComboBox InterfaceCombo {
            get { return this.interfaceComboBox; }
        }

        public ComboBox LangCombo {
            get { return this.phLangComboBox; }
        }

        #endregion

        #region Generated code, do not change content inside initializer

        /// <summary>
        /// Container that owns toolTip1. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.GroupBox blfGroupBox;
        private Gizmox.WebGUI.Forms.Label addMoreHlpLabel;
        private Gizmox.WebGUI.Forms.Button addBLFButton;
        private Gizmox.WebGUI.Forms.PictureBox BLFIButton;
        private Gizmox.WebGUI.Forms.Label label36;
        private Gizmox.WebGUI.Forms.Label blfNoLabel9;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox1;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox9;
        private Gizmox.WebGUI.Forms.Label blfNoLabel1;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox10;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox2;
        private Gizmox.WebGUI.Forms.Label blfNoLabel10;
        private Gizmox.WebGUI.Forms.Label blfNoLabel2;
        private Gizmox.WebGUI.Forms.Label blfNoLabel12;
        private Gizmox.WebGUI.Forms.Label blfNoLabel4;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox12;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox4;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox11;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox3;
        private Gizmox.WebGUI.Forms.Label blfNoLabel11;
        private Gizmox.WebGUI.Forms.Label blfNoLabel3;
        private Gizmox.WebGUI.Forms.Label blfNoLabel15;
        private Gizmox.WebGUI.Forms.Label blfNoLabel7;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox15;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox7;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox16;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox8;
        private Gizmox.WebGUI.Forms.Label blfNoLabel16;
        private Gizmox.WebGUI.Forms.Label blfNoLabel8;
        private Gizmox.WebGUI.Forms.Label blfNoLabel14;
        private Gizmox.WebGUI.Forms.Label blfNoLabel6;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox14;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox6;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox13;
        private Gizmox.WebGUI.Forms.ComboBox blfComboBox5;
        private Gizmox.WebGUI.Forms.Label blfNoLabel13;
        private Gizmox.WebGUI.Forms.Label blfNoLabel5;
        private Gizmox.WebGUI.Forms.GroupBox provGroupBox;
        private Gizmox.WebGUI.Forms.ComboBox phLangComboBox;
        private Gizmox.WebGUI.Forms.Label phLangLabel;
        private Gizmox.WebGUI.Forms.PictureBox phLangPictureBox;
        private Gizmox.WebGUI.Forms.PictureBox InterfaceIButton;
        private Gizmox.WebGUI.Forms.PictureBox ModelIButton;
        private Gizmox.WebGUI.Forms.PictureBox MacAddressIButton;
        private Gizmox.WebGUI.Forms.TextBox macTextBox;
        private Gizmox.WebGUI.Forms.Label macAddrLabel;
        private Gizmox.WebGUI.Forms.Label interfaceLabel;
        private Gizmox.WebGUI.Forms.ComboBox interfaceComboBox;
        private Gizmox.WebGUI.Forms.ComboBox modelComboBox;
        private Gizmox.WebGUI.Forms.Label modelLabel;
        private Gizmox.WebGUI.Forms.Label hlpGrp1Label;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox1;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox2;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox4;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox3;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox7;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox8;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox6;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox5;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox9;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox10;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox12;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox11;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox15;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox16;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox14;
        private Gizmox.WebGUI.Forms.ComboBox extensComboBox13;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.Label label2;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.Label extensionlNoLabel;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox8;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox7;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox6;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox5;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox4;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox3;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox2;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox1;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox16;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox9;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox10;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox11;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox12;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox13;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox14;
        private Gizmox.WebGUI.Forms.TextBox sharedParkTextBox15;
        private Gizmox.WebGUI.Forms.GroupBox configCodecGroupBox;
        private Gizmox.WebGUI.Forms.PictureBox codec3IB;
        private Gizmox.WebGUI.Forms.PictureBox codec2IB;
        private Gizmox.WebGUI.Forms.PictureBox codec1IB;
        private Gizmox.WebGUI.Forms.ComboBox codec4ComboBox;
        private Gizmox.WebGUI.Forms.ComboBox codec3ComboBox;
        private Gizmox.WebGUI.Forms.ComboBox codec2ComboBox;
        private Gizmox.WebGUI.Forms.ComboBox codec1ComboBox;
        private Gizmox.WebGUI.Forms.Label codec4Label;
        private Gizmox.WebGUI.Forms.Label codec3Label;
        private Gizmox.WebGUI.Forms.Label codec2Label;
        private Gizmox.WebGUI.Forms.Label codec1Label;
        private Gizmox.WebGUI.Forms.Label hlpLabel;
        private Gizmox.WebGUI.Forms.PictureBox codec4IB;
        private Gizmox.WebGUI.Forms.GroupBox phoneProvGroupBox;
        private Gizmox.WebGUI.Forms.PictureBox tunnelIButton;
        private Gizmox.WebGUI.Forms.Label tunnelConnectionLabel;
        private Gizmox.WebGUI.Forms.CheckBox enableTunnelCheckBox;
        private Gizmox.WebGUI.Forms.Label label10;

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that builds and places every control. Its event hookups connect the
        /// sixteen type combos to TypeComboBox_SelectedIndexChanged, modelComboBox to its handler
        /// and addBLFButton to its click handler. Captions are set to translation keys.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.blfGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.BLFIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensComboBox16 = new Gizmox.WebGUI.Forms.ComboBox();
            this.label36 = new Gizmox.WebGUI.Forms.Label();
            this.sharedParkTextBox16 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox11 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox11 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox9 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox9 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox12 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox10 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox12 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox1 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox13 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox10 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox14 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox2 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox15 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox13 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox3 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox14 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox6 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox8 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox6 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox7 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox7 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox15 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox8 = new Gizmox.WebGUI.Forms.TextBox();
            this.extensComboBox4 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensComboBox5 = new Gizmox.WebGUI.Forms.ComboBox();
            this.sharedParkTextBox5 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox4 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox3 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox2 = new Gizmox.WebGUI.Forms.TextBox();
            this.sharedParkTextBox1 = new Gizmox.WebGUI.Forms.TextBox();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.extensionlNoLabel = new Gizmox.WebGUI.Forms.Label();
            this.addMoreHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.addBLFButton = new Gizmox.WebGUI.Forms.Button();
            this.blfNoLabel9 = new Gizmox.WebGUI.Forms.Label();
            this.blfComboBox1 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox9 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfNoLabel1 = new Gizmox.WebGUI.Forms.Label();
            this.blfComboBox10 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox2 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfNoLabel10 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel2 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel12 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel4 = new Gizmox.WebGUI.Forms.Label();
            this.blfComboBox12 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox4 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox11 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox3 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfNoLabel11 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel3 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel15 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel7 = new Gizmox.WebGUI.Forms.Label();
            this.blfComboBox15 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox7 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox16 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox8 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfNoLabel16 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel8 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel14 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel6 = new Gizmox.WebGUI.Forms.Label();
            this.blfComboBox14 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox6 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox13 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfComboBox5 = new Gizmox.WebGUI.Forms.ComboBox();
            this.blfNoLabel13 = new Gizmox.WebGUI.Forms.Label();
            this.blfNoLabel5 = new Gizmox.WebGUI.Forms.Label();
            this.provGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.phLangComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.phLangLabel = new Gizmox.WebGUI.Forms.Label();
            this.phLangPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.InterfaceIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ModelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.MacAddressIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.macTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.macAddrLabel = new Gizmox.WebGUI.Forms.Label();
            this.interfaceLabel = new Gizmox.WebGUI.Forms.Label();
            this.interfaceComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.modelComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.modelLabel = new Gizmox.WebGUI.Forms.Label();
            this.hlpGrp1Label = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.configCodecGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.codec4IB = new Gizmox.WebGUI.Forms.PictureBox();
            this.codec3IB = new Gizmox.WebGUI.Forms.PictureBox();
            this.codec2IB = new Gizmox.WebGUI.Forms.PictureBox();
            this.codec1IB = new Gizmox.WebGUI.Forms.PictureBox();
            this.codec4ComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.codec3ComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.codec2ComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.codec1ComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.codec4Label = new Gizmox.WebGUI.Forms.Label();
            this.codec3Label = new Gizmox.WebGUI.Forms.Label();
            this.codec2Label = new Gizmox.WebGUI.Forms.Label();
            this.codec1Label = new Gizmox.WebGUI.Forms.Label();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.phoneProvGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.tunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.tunnelConnectionLabel = new Gizmox.WebGUI.Forms.Label();
            this.enableTunnelCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // blfGroupBox
            // 
            this.blfGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.blfGroupBox.Controls.Add(this.BLFIButton);
            this.blfGroupBox.Controls.Add(this.extensComboBox16);
            this.blfGroupBox.Controls.Add(this.label36);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox16);
            this.blfGroupBox.Controls.Add(this.extensComboBox11);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox11);
            this.blfGroupBox.Controls.Add(this.extensComboBox9);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox9);
            this.blfGroupBox.Controls.Add(this.extensComboBox12);
            this.blfGroupBox.Controls.Add(this.extensComboBox10);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox12);
            this.blfGroupBox.Controls.Add(this.extensComboBox1);
            this.blfGroupBox.Controls.Add(this.extensComboBox13);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox10);
            this.blfGroupBox.Controls.Add(this.extensComboBox14);
            this.blfGroupBox.Controls.Add(this.extensComboBox2);
            this.blfGroupBox.Controls.Add(this.extensComboBox15);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox13);
            this.blfGroupBox.Controls.Add(this.extensComboBox3);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox14);
            this.blfGroupBox.Controls.Add(this.extensComboBox6);
            this.blfGroupBox.Controls.Add(this.extensComboBox8);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox6);
            this.blfGroupBox.Controls.Add(this.extensComboBox7);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox7);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox15);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox8);
            this.blfGroupBox.Controls.Add(this.extensComboBox4);
            this.blfGroupBox.Controls.Add(this.extensComboBox5);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox5);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox4);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox3);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox2);
            this.blfGroupBox.Controls.Add(this.sharedParkTextBox1);
            this.blfGroupBox.Controls.Add(this.label3);
            this.blfGroupBox.Controls.Add(this.label2);
            this.blfGroupBox.Controls.Add(this.label1);
            this.blfGroupBox.Controls.Add(this.extensionlNoLabel);
            this.blfGroupBox.Controls.Add(this.addMoreHlpLabel);
            this.blfGroupBox.Controls.Add(this.addBLFButton);
            this.blfGroupBox.Controls.Add(this.blfNoLabel9);
            this.blfGroupBox.Controls.Add(this.blfComboBox1);
            this.blfGroupBox.Controls.Add(this.blfComboBox9);
            this.blfGroupBox.Controls.Add(this.blfNoLabel1);
            this.blfGroupBox.Controls.Add(this.blfComboBox10);
            this.blfGroupBox.Controls.Add(this.blfComboBox2);
            this.blfGroupBox.Controls.Add(this.blfNoLabel10);
            this.blfGroupBox.Controls.Add(this.blfNoLabel2);
            this.blfGroupBox.Controls.Add(this.blfNoLabel12);
            this.blfGroupBox.Controls.Add(this.blfNoLabel4);
            this.blfGroupBox.Controls.Add(this.blfComboBox12);
            this.blfGroupBox.Controls.Add(this.blfComboBox4);
            this.blfGroupBox.Controls.Add(this.blfComboBox11);
            this.blfGroupBox.Controls.Add(this.blfComboBox3);
            this.blfGroupBox.Controls.Add(this.blfNoLabel11);
            this.blfGroupBox.Controls.Add(this.blfNoLabel3);
            this.blfGroupBox.Controls.Add(this.blfNoLabel15);
            this.blfGroupBox.Controls.Add(this.blfNoLabel7);
            this.blfGroupBox.Controls.Add(this.blfComboBox15);
            this.blfGroupBox.Controls.Add(this.blfComboBox7);
            this.blfGroupBox.Controls.Add(this.blfComboBox16);
            this.blfGroupBox.Controls.Add(this.blfComboBox8);
            this.blfGroupBox.Controls.Add(this.blfNoLabel16);
            this.blfGroupBox.Controls.Add(this.blfNoLabel8);
            this.blfGroupBox.Controls.Add(this.blfNoLabel14);
            this.blfGroupBox.Controls.Add(this.blfNoLabel6);
            this.blfGroupBox.Controls.Add(this.blfComboBox14);
            this.blfGroupBox.Controls.Add(this.blfComboBox6);
            this.blfGroupBox.Controls.Add(this.blfComboBox13);
            this.blfGroupBox.Controls.Add(this.blfComboBox5);
            this.blfGroupBox.Controls.Add(this.blfNoLabel13);
            this.blfGroupBox.Controls.Add(this.blfNoLabel5);
            this.blfGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.blfGroupBox.Location = new System.Drawing.Point(4, 414);
            this.blfGroupBox.Name = "blfGroupBox";
            this.blfGroupBox.Size = new System.Drawing.Size(851, 306);
            this.blfGroupBox.TabIndex = 14;
            this.blfGroupBox.Text = "editext.phonprov.grp2.title";
            // 
            // BLFIButton
            // 
            this.BLFIButton.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            iconResourceHandle1.File = "help3.png";
            this.BLFIButton.Image = iconResourceHandle1;
            this.BLFIButton.Location = new System.Drawing.Point(804, 26);
            this.BLFIButton.Name = "BLFIButton";
            this.BLFIButton.Size = new System.Drawing.Size(22, 17);
            this.BLFIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.BLFIButton.TabIndex = 4;
            this.BLFIButton.Text = "editext.BLFIButton";
            // 
            // extensComboBox16
            // 
            this.extensComboBox16.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox16.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox16.DropDownWidth = 176;
            this.extensComboBox16.Location = new System.Drawing.Point(650, 253);
            this.extensComboBox16.Name = "extensComboBox16";
            this.extensComboBox16.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox16.TabIndex = 46;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(6, 26);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(795, 32);
            this.label36.TabIndex = 1;
            this.label36.Text = "editext.phonprov.grp2.hlplb";
            // 
            // sharedParkTextBox16
            // 
            this.sharedParkTextBox16.Location = new System.Drawing.Point(650, 254);
            this.sharedParkTextBox16.Name = "sharedParkTextBox16";
            this.sharedParkTextBox16.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox16.TabIndex = 46;
            this.sharedParkTextBox16.Visible = false;
            // 
            // extensComboBox11
            // 
            this.extensComboBox11.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox11.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox11.DropDownWidth = 176;
            this.extensComboBox11.Location = new System.Drawing.Point(650, 133);
            this.extensComboBox11.Name = "extensComboBox11";
            this.extensComboBox11.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox11.TabIndex = 36;
            // 
            // sharedParkTextBox11
            // 
            this.sharedParkTextBox11.Location = new System.Drawing.Point(650, 133);
            this.sharedParkTextBox11.Name = "sharedParkTextBox11";
            this.sharedParkTextBox11.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox11.TabIndex = 38;
            this.sharedParkTextBox11.Visible = false;
            // 
            // extensComboBox9
            // 
            this.extensComboBox9.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox9.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox9.DropDownWidth = 176;
            this.extensComboBox9.Location = new System.Drawing.Point(650, 85);
            this.extensComboBox9.Name = "extensComboBox9";
            this.extensComboBox9.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox9.TabIndex = 32;
            // 
            // sharedParkTextBox9
            // 
            this.sharedParkTextBox9.Location = new System.Drawing.Point(650, 85);
            this.sharedParkTextBox9.Name = "sharedParkTextBox9";
            this.sharedParkTextBox9.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox9.TabIndex = 34;
            this.sharedParkTextBox9.Visible = false;
            // 
            // extensComboBox12
            // 
            this.extensComboBox12.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox12.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox12.DropDownWidth = 176;
            this.extensComboBox12.Location = new System.Drawing.Point(650, 157);
            this.extensComboBox12.Name = "extensComboBox12";
            this.extensComboBox12.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox12.TabIndex = 38;
            // 
            // extensComboBox10
            // 
            this.extensComboBox10.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox10.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox10.DropDownWidth = 176;
            this.extensComboBox10.Location = new System.Drawing.Point(650, 109);
            this.extensComboBox10.Name = "extensComboBox10";
            this.extensComboBox10.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox10.TabIndex = 34;
            // 
            // sharedParkTextBox12
            // 
            this.sharedParkTextBox12.Location = new System.Drawing.Point(650, 157);
            this.sharedParkTextBox12.Name = "sharedParkTextBox12";
            this.sharedParkTextBox12.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox12.TabIndex = 38;
            this.sharedParkTextBox12.Visible = false;
            // 
            // extensComboBox1
            // 
            this.extensComboBox1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox1.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox1.DropDownWidth = 176;
            this.extensComboBox1.Location = new System.Drawing.Point(249, 83);
            this.extensComboBox1.Name = "extensComboBox1";
            this.extensComboBox1.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox1.TabIndex = 16;
            // 
            // extensComboBox13
            // 
            this.extensComboBox13.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox13.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox13.DropDownWidth = 176;
            this.extensComboBox13.Location = new System.Drawing.Point(650, 181);
            this.extensComboBox13.Name = "extensComboBox13";
            this.extensComboBox13.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox13.TabIndex = 40;
            // 
            // sharedParkTextBox10
            // 
            this.sharedParkTextBox10.Location = new System.Drawing.Point(650, 109);
            this.sharedParkTextBox10.Name = "sharedParkTextBox10";
            this.sharedParkTextBox10.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox10.TabIndex = 36;
            this.sharedParkTextBox10.Visible = false;
            // 
            // extensComboBox14
            // 
            this.extensComboBox14.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox14.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox14.DropDownWidth = 176;
            this.extensComboBox14.Location = new System.Drawing.Point(650, 205);
            this.extensComboBox14.Name = "extensComboBox14";
            this.extensComboBox14.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox14.TabIndex = 42;
            // 
            // extensComboBox2
            // 
            this.extensComboBox2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox2.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox2.DropDownWidth = 176;
            this.extensComboBox2.Location = new System.Drawing.Point(249, 107);
            this.extensComboBox2.Name = "extensComboBox2";
            this.extensComboBox2.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox2.TabIndex = 18;
            // 
            // extensComboBox15
            // 
            this.extensComboBox15.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox15.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox15.DropDownWidth = 176;
            this.extensComboBox15.Location = new System.Drawing.Point(650, 229);
            this.extensComboBox15.Name = "extensComboBox15";
            this.extensComboBox15.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox15.TabIndex = 44;
            // 
            // sharedParkTextBox13
            // 
            this.sharedParkTextBox13.Location = new System.Drawing.Point(650, 181);
            this.sharedParkTextBox13.Name = "sharedParkTextBox13";
            this.sharedParkTextBox13.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox13.TabIndex = 40;
            this.sharedParkTextBox13.Visible = false;
            // 
            // extensComboBox3
            // 
            this.extensComboBox3.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox3.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox3.DropDownWidth = 176;
            this.extensComboBox3.Location = new System.Drawing.Point(249, 131);
            this.extensComboBox3.Name = "extensComboBox3";
            this.extensComboBox3.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox3.TabIndex = 20;
            // 
            // sharedParkTextBox14
            // 
            this.sharedParkTextBox14.Location = new System.Drawing.Point(650, 205);
            this.sharedParkTextBox14.Name = "sharedParkTextBox14";
            this.sharedParkTextBox14.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox14.TabIndex = 42;
            this.sharedParkTextBox14.Visible = false;
            // 
            // extensComboBox6
            // 
            this.extensComboBox6.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox6.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox6.DropDownWidth = 176;
            this.extensComboBox6.Location = new System.Drawing.Point(249, 203);
            this.extensComboBox6.Name = "extensComboBox6";
            this.extensComboBox6.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox6.TabIndex = 26;
            // 
            // extensComboBox8
            // 
            this.extensComboBox8.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox8.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox8.DropDownWidth = 176;
            this.extensComboBox8.Location = new System.Drawing.Point(249, 251);
            this.extensComboBox8.Name = "extensComboBox8";
            this.extensComboBox8.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox8.TabIndex = 30;
            // 
            // sharedParkTextBox6
            // 
            this.sharedParkTextBox6.Location = new System.Drawing.Point(249, 203);
            this.sharedParkTextBox6.Name = "sharedParkTextBox6";
            this.sharedParkTextBox6.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox6.TabIndex = 28;
            this.sharedParkTextBox6.Visible = false;
            // 
            // extensComboBox7
            // 
            this.extensComboBox7.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox7.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox7.DropDownWidth = 176;
            this.extensComboBox7.Location = new System.Drawing.Point(249, 227);
            this.extensComboBox7.Name = "extensComboBox7";
            this.extensComboBox7.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox7.TabIndex = 28;
            // 
            // sharedParkTextBox7
            // 
            this.sharedParkTextBox7.Location = new System.Drawing.Point(249, 227);
            this.sharedParkTextBox7.Name = "sharedParkTextBox7";
            this.sharedParkTextBox7.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox7.TabIndex = 30;
            this.sharedParkTextBox7.Visible = false;
            // 
            // sharedParkTextBox15
            // 
            this.sharedParkTextBox15.Location = new System.Drawing.Point(650, 229);
            this.sharedParkTextBox15.Name = "sharedParkTextBox15";
            this.sharedParkTextBox15.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox15.TabIndex = 44;
            this.sharedParkTextBox15.Visible = false;
            // 
            // sharedParkTextBox8
            // 
            this.sharedParkTextBox8.Location = new System.Drawing.Point(249, 251);
            this.sharedParkTextBox8.Name = "sharedParkTextBox8";
            this.sharedParkTextBox8.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox8.TabIndex = 32;
            this.sharedParkTextBox8.Visible = false;
            // 
            // extensComboBox4
            // 
            this.extensComboBox4.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox4.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox4.DropDownWidth = 176;
            this.extensComboBox4.Location = new System.Drawing.Point(249, 155);
            this.extensComboBox4.Name = "extensComboBox4";
            this.extensComboBox4.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox4.TabIndex = 22;
            // 
            // extensComboBox5
            // 
            this.extensComboBox5.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensComboBox5.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensComboBox5.DropDownWidth = 176;
            this.extensComboBox5.Location = new System.Drawing.Point(249, 179);
            this.extensComboBox5.Name = "extensComboBox5";
            this.extensComboBox5.Size = new System.Drawing.Size(176, 21);
            this.extensComboBox5.TabIndex = 24;
            // 
            // sharedParkTextBox5
            // 
            this.sharedParkTextBox5.Location = new System.Drawing.Point(249, 179);
            this.sharedParkTextBox5.Name = "sharedParkTextBox5";
            this.sharedParkTextBox5.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox5.TabIndex = 26;
            this.sharedParkTextBox5.Visible = false;
            // 
            // sharedParkTextBox4
            // 
            this.sharedParkTextBox4.Location = new System.Drawing.Point(249, 155);
            this.sharedParkTextBox4.Name = "sharedParkTextBox4";
            this.sharedParkTextBox4.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox4.TabIndex = 22;
            this.sharedParkTextBox4.Visible = false;
            // 
            // sharedParkTextBox3
            // 
            this.sharedParkTextBox3.Location = new System.Drawing.Point(249, 131);
            this.sharedParkTextBox3.Name = "sharedParkTextBox3";
            this.sharedParkTextBox3.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox3.TabIndex = 20;
            // 
            // sharedParkTextBox2
            // 
            this.sharedParkTextBox2.Location = new System.Drawing.Point(249, 107);
            this.sharedParkTextBox2.Name = "sharedParkTextBox2";
            this.sharedParkTextBox2.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox2.TabIndex = 18;
            this.sharedParkTextBox2.Visible = false;
            // 
            // sharedParkTextBox1
            // 
            this.sharedParkTextBox1.Location = new System.Drawing.Point(249, 83);
            this.sharedParkTextBox1.Name = "sharedParkTextBox1";
            this.sharedParkTextBox1.Size = new System.Drawing.Size(176, 21);
            this.sharedParkTextBox1.TabIndex = 16;
            this.sharedParkTextBox1.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(468, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 17);
            this.label3.TabIndex = 23;
            this.label3.Text = "editext.phonprov.seltypelbl";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(249, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 17);
            this.label2.TabIndex = 22;
            this.label2.Text = "editext.phonprov.actionlbl";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(67, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 17);
            this.label1.TabIndex = 23;
            this.label1.Text = "editext.phonprov.seltypelbl";
            // 
            // extensionlNoLabel
            // 
            this.extensionlNoLabel.Location = new System.Drawing.Point(650, 65);
            this.extensionlNoLabel.Name = "extensionlNoLabel";
            this.extensionlNoLabel.Size = new System.Drawing.Size(129, 17);
            this.extensionlNoLabel.TabIndex = 22;
            this.extensionlNoLabel.Text = "editext.phonprov.actionlbl";
            // 
            // addMoreHlpLabel
            // 
            this.addMoreHlpLabel.Location = new System.Drawing.Point(34, 279);
            this.addMoreHlpLabel.Name = "addMoreHlpLabel";
            this.addMoreHlpLabel.Size = new System.Drawing.Size(209, 15);
            this.addMoreHlpLabel.TabIndex = 21;
            this.addMoreHlpLabel.Text = "editext.phonprov.grp2.addmorehlp";
            // 
            // addBLFButton
            // 
            this.addBLFButton.Location = new System.Drawing.Point(249, 277);
            this.addBLFButton.Name = "addBLFButton";
            this.addBLFButton.Size = new System.Drawing.Size(75, 23);
            this.addBLFButton.TabIndex = 47;
            this.addBLFButton.Text = "editext.phonprov.grp2.addmorebtn";
            this.addBLFButton.Click += new System.EventHandler(this.addBLFButton_Click);
            // 
            // blfNoLabel9
            // 
            this.blfNoLabel9.Location = new System.Drawing.Point(427, 85);
            this.blfNoLabel9.Name = "blfNoLabel9";
            this.blfNoLabel9.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel9.TabIndex = 1;
            this.blfNoLabel9.Text = "9";
            this.blfNoLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfComboBox1
            // 
            this.blfComboBox1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox1.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox1.DropDownWidth = 176;
            this.blfComboBox1.Location = new System.Drawing.Point(67, 83);
            this.blfComboBox1.Name = "blfComboBox1";
            this.blfComboBox1.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox1.TabIndex = 15;
            this.blfComboBox1.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox9
            // 
            this.blfComboBox9.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox9.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox9.DropDownWidth = 176;
            this.blfComboBox9.Location = new System.Drawing.Point(468, 85);
            this.blfComboBox9.Name = "blfComboBox9";
            this.blfComboBox9.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox9.TabIndex = 31;
            this.blfComboBox9.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfNoLabel1
            // 
            this.blfNoLabel1.Location = new System.Drawing.Point(26, 85);
            this.blfNoLabel1.Name = "blfNoLabel1";
            this.blfNoLabel1.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel1.TabIndex = 1;
            this.blfNoLabel1.Text = "1";
            this.blfNoLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfComboBox10
            // 
            this.blfComboBox10.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox10.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox10.DropDownWidth = 176;
            this.blfComboBox10.Location = new System.Drawing.Point(468, 109);
            this.blfComboBox10.Name = "blfComboBox10";
            this.blfComboBox10.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox10.TabIndex = 33;
            this.blfComboBox10.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox2
            // 
            this.blfComboBox2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox2.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox2.DropDownWidth = 176;
            this.blfComboBox2.Location = new System.Drawing.Point(67, 107);
            this.blfComboBox2.Name = "blfComboBox2";
            this.blfComboBox2.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox2.TabIndex = 17;
            this.blfComboBox2.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfNoLabel10
            // 
            this.blfNoLabel10.Location = new System.Drawing.Point(427, 109);
            this.blfNoLabel10.Name = "blfNoLabel10";
            this.blfNoLabel10.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel10.TabIndex = 1;
            this.blfNoLabel10.Text = "10";
            this.blfNoLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel2
            // 
            this.blfNoLabel2.Location = new System.Drawing.Point(26, 109);
            this.blfNoLabel2.Name = "blfNoLabel2";
            this.blfNoLabel2.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel2.TabIndex = 1;
            this.blfNoLabel2.Text = "2";
            this.blfNoLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel12
            // 
            this.blfNoLabel12.Location = new System.Drawing.Point(427, 157);
            this.blfNoLabel12.Name = "blfNoLabel12";
            this.blfNoLabel12.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel12.TabIndex = 1;
            this.blfNoLabel12.Text = "12";
            this.blfNoLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel4
            // 
            this.blfNoLabel4.Location = new System.Drawing.Point(26, 157);
            this.blfNoLabel4.Name = "blfNoLabel4";
            this.blfNoLabel4.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel4.TabIndex = 1;
            this.blfNoLabel4.Text = "4";
            this.blfNoLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfComboBox12
            // 
            this.blfComboBox12.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox12.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox12.DropDownWidth = 176;
            this.blfComboBox12.Location = new System.Drawing.Point(468, 157);
            this.blfComboBox12.Name = "blfComboBox12";
            this.blfComboBox12.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox12.TabIndex = 37;
            this.blfComboBox12.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox4
            // 
            this.blfComboBox4.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox4.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox4.DropDownWidth = 176;
            this.blfComboBox4.Location = new System.Drawing.Point(67, 155);
            this.blfComboBox4.Name = "blfComboBox4";
            this.blfComboBox4.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox4.TabIndex = 21;
            this.blfComboBox4.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox11
            // 
            this.blfComboBox11.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox11.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox11.DropDownWidth = 176;
            this.blfComboBox11.Location = new System.Drawing.Point(468, 133);
            this.blfComboBox11.Name = "blfComboBox11";
            this.blfComboBox11.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox11.TabIndex = 35;
            this.blfComboBox11.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox3
            // 
            this.blfComboBox3.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox3.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox3.DropDownWidth = 176;
            this.blfComboBox3.Location = new System.Drawing.Point(67, 131);
            this.blfComboBox3.Name = "blfComboBox3";
            this.blfComboBox3.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox3.TabIndex = 19;
            this.blfComboBox3.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfNoLabel11
            // 
            this.blfNoLabel11.Location = new System.Drawing.Point(427, 133);
            this.blfNoLabel11.Name = "blfNoLabel11";
            this.blfNoLabel11.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel11.TabIndex = 1;
            this.blfNoLabel11.Text = "11";
            this.blfNoLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel3
            // 
            this.blfNoLabel3.Location = new System.Drawing.Point(26, 133);
            this.blfNoLabel3.Name = "blfNoLabel3";
            this.blfNoLabel3.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel3.TabIndex = 1;
            this.blfNoLabel3.Text = "3";
            this.blfNoLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel15
            // 
            this.blfNoLabel15.Location = new System.Drawing.Point(427, 229);
            this.blfNoLabel15.Name = "blfNoLabel15";
            this.blfNoLabel15.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel15.TabIndex = 1;
            this.blfNoLabel15.Text = "15";
            this.blfNoLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel7
            // 
            this.blfNoLabel7.Location = new System.Drawing.Point(26, 229);
            this.blfNoLabel7.Name = "blfNoLabel7";
            this.blfNoLabel7.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel7.TabIndex = 1;
            this.blfNoLabel7.Text = "7";
            this.blfNoLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfComboBox15
            // 
            this.blfComboBox15.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox15.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox15.DropDownWidth = 176;
            this.blfComboBox15.Location = new System.Drawing.Point(468, 229);
            this.blfComboBox15.Name = "blfComboBox15";
            this.blfComboBox15.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox15.TabIndex = 43;
            this.blfComboBox15.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox7
            // 
            this.blfComboBox7.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox7.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox7.DropDownWidth = 176;
            this.blfComboBox7.Location = new System.Drawing.Point(67, 227);
            this.blfComboBox7.Name = "blfComboBox7";
            this.blfComboBox7.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox7.TabIndex = 27;
            this.blfComboBox7.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox16
            // 
            this.blfComboBox16.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox16.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox16.DropDownWidth = 176;
            this.blfComboBox16.Location = new System.Drawing.Point(468, 253);
            this.blfComboBox16.Name = "blfComboBox16";
            this.blfComboBox16.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox16.TabIndex = 45;
            this.blfComboBox16.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox8
            // 
            this.blfComboBox8.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox8.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox8.DropDownWidth = 176;
            this.blfComboBox8.Location = new System.Drawing.Point(67, 251);
            this.blfComboBox8.Name = "blfComboBox8";
            this.blfComboBox8.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox8.TabIndex = 29;
            this.blfComboBox8.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfNoLabel16
            // 
            this.blfNoLabel16.Location = new System.Drawing.Point(427, 253);
            this.blfNoLabel16.Name = "blfNoLabel16";
            this.blfNoLabel16.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel16.TabIndex = 1;
            this.blfNoLabel16.Text = "16";
            this.blfNoLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel8
            // 
            this.blfNoLabel8.Location = new System.Drawing.Point(26, 253);
            this.blfNoLabel8.Name = "blfNoLabel8";
            this.blfNoLabel8.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel8.TabIndex = 1;
            this.blfNoLabel8.Text = "8";
            this.blfNoLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel14
            // 
            this.blfNoLabel14.Location = new System.Drawing.Point(427, 205);
            this.blfNoLabel14.Name = "blfNoLabel14";
            this.blfNoLabel14.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel14.TabIndex = 1;
            this.blfNoLabel14.Text = "14";
            this.blfNoLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel6
            // 
            this.blfNoLabel6.Location = new System.Drawing.Point(26, 205);
            this.blfNoLabel6.Name = "blfNoLabel6";
            this.blfNoLabel6.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel6.TabIndex = 1;
            this.blfNoLabel6.Text = "6";
            this.blfNoLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfComboBox14
            // 
            this.blfComboBox14.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox14.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox14.DropDownWidth = 176;
            this.blfComboBox14.Location = new System.Drawing.Point(468, 205);
            this.blfComboBox14.Name = "blfComboBox14";
            this.blfComboBox14.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox14.TabIndex = 41;
            this.blfComboBox14.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox6
            // 
            this.blfComboBox6.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox6.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox6.DropDownWidth = 176;
            this.blfComboBox6.Location = new System.Drawing.Point(67, 203);
            this.blfComboBox6.Name = "blfComboBox6";
            this.blfComboBox6.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox6.TabIndex = 25;
            this.blfComboBox6.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox13
            // 
            this.blfComboBox13.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox13.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox13.DropDownWidth = 176;
            this.blfComboBox13.Location = new System.Drawing.Point(468, 181);
            this.blfComboBox13.Name = "blfComboBox13";
            this.blfComboBox13.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox13.TabIndex = 39;
            this.blfComboBox13.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfComboBox5
            // 
            this.blfComboBox5.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.blfComboBox5.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.blfComboBox5.DropDownWidth = 176;
            this.blfComboBox5.Location = new System.Drawing.Point(67, 179);
            this.blfComboBox5.Name = "blfComboBox5";
            this.blfComboBox5.Size = new System.Drawing.Size(176, 21);
            this.blfComboBox5.TabIndex = 23;
            this.blfComboBox5.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // blfNoLabel13
            // 
            this.blfNoLabel13.Location = new System.Drawing.Point(427, 181);
            this.blfNoLabel13.Name = "blfNoLabel13";
            this.blfNoLabel13.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel13.TabIndex = 1;
            this.blfNoLabel13.Text = "13";
            this.blfNoLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blfNoLabel5
            // 
            this.blfNoLabel5.Location = new System.Drawing.Point(26, 181);
            this.blfNoLabel5.Name = "blfNoLabel5";
            this.blfNoLabel5.Size = new System.Drawing.Size(29, 17);
            this.blfNoLabel5.TabIndex = 1;
            this.blfNoLabel5.Text = "5";
            this.blfNoLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // provGroupBox
            // 
            this.provGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.provGroupBox.Controls.Add(this.phLangComboBox);
            this.provGroupBox.Controls.Add(this.phLangLabel);
            this.provGroupBox.Controls.Add(this.phLangPictureBox);
            this.provGroupBox.Controls.Add(this.InterfaceIButton);
            this.provGroupBox.Controls.Add(this.ModelIButton);
            this.provGroupBox.Controls.Add(this.MacAddressIButton);
            this.provGroupBox.Controls.Add(this.macTextBox);
            this.provGroupBox.Controls.Add(this.macAddrLabel);
            this.provGroupBox.Controls.Add(this.interfaceLabel);
            this.provGroupBox.Controls.Add(this.interfaceComboBox);
            this.provGroupBox.Controls.Add(this.modelComboBox);
            this.provGroupBox.Controls.Add(this.modelLabel);
            this.provGroupBox.Controls.Add(this.hlpGrp1Label);
            this.provGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.provGroupBox.Location = new System.Drawing.Point(3, 3);
            this.provGroupBox.Name = "provGroupBox";
            this.provGroupBox.Size = new System.Drawing.Size(852, 159);
            this.provGroupBox.TabIndex = 0;
            this.provGroupBox.Text = "editext.phonprov.grp1.title";
            // 
            // phLangComboBox
            // 
            this.phLangComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.phLangComboBox.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            this.phLangComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.phLangComboBox.DropDownWidth = 228;
            this.phLangComboBox.Location = new System.Drawing.Point(326, 107);
            this.phLangComboBox.Name = "phLangComboBox";
            this.phLangComboBox.Size = new System.Drawing.Size(228, 21);
            this.phLangComboBox.TabIndex = 3;
            // 
            // phLangLabel
            // 
            this.phLangLabel.Location = new System.Drawing.Point(31, 109);
            this.phLangLabel.Name = "phLangLabel";
            this.phLangLabel.Size = new System.Drawing.Size(289, 17);
            this.phLangLabel.TabIndex = 1;
            this.phLangLabel.Text = "editext.phonprov.phlang";
            // 
            // phLangPictureBox
            // 
            iconResourceHandle2.File = "help3.png";
            this.phLangPictureBox.Image = iconResourceHandle2;
            this.phLangPictureBox.Location = new System.Drawing.Point(560, 108);
            this.phLangPictureBox.Name = "phLangPictureBox";
            this.phLangPictureBox.Size = new System.Drawing.Size(22, 17);
            this.phLangPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phLangPictureBox.TabIndex = 4;
            this.phLangPictureBox.Text = "editext.phonprov.phoneLangIButton";
            // 
            // InterfaceIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.InterfaceIButton.Image = iconResourceHandle3;
            this.InterfaceIButton.Location = new System.Drawing.Point(560, 132);
            this.InterfaceIButton.Name = "InterfaceIButton";
            this.InterfaceIButton.Size = new System.Drawing.Size(22, 17);
            this.InterfaceIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.InterfaceIButton.TabIndex = 4;
            this.InterfaceIButton.Text = "editext.phonprov.grp1.selintfce";
            // 
            // ModelIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.ModelIButton.Image = iconResourceHandle4;
            this.ModelIButton.Location = new System.Drawing.Point(560, 84);
            this.ModelIButton.Name = "ModelIButton";
            this.ModelIButton.Size = new System.Drawing.Size(22, 17);
            this.ModelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ModelIButton.TabIndex = 4;
            this.ModelIButton.Text = "editext.phonprov.grp1.model";
            // 
            // MacAddressIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.MacAddressIButton.Image = iconResourceHandle5;
            this.MacAddressIButton.Location = new System.Drawing.Point(560, 61);
            this.MacAddressIButton.Name = "MacAddressIButton";
            this.MacAddressIButton.Size = new System.Drawing.Size(22, 17);
            this.MacAddressIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.MacAddressIButton.TabIndex = 4;
            this.MacAddressIButton.Text = "editext.MacAddressIButton";
            // 
            // macTextBox
            // 
            this.macTextBox.Location = new System.Drawing.Point(326, 60);
            this.macTextBox.Name = "macTextBox";
            this.macTextBox.Size = new System.Drawing.Size(228, 20);
            this.macTextBox.TabIndex = 1;
            // 
            // macAddrLabel
            // 
            this.macAddrLabel.Location = new System.Drawing.Point(31, 60);
            this.macAddrLabel.Name = "macAddrLabel";
            this.macAddrLabel.Size = new System.Drawing.Size(289, 17);
            this.macAddrLabel.TabIndex = 1;
            this.macAddrLabel.Text = "editext.phonprov.grp1.macID";
            // 
            // interfaceLabel
            // 
            this.interfaceLabel.Location = new System.Drawing.Point(31, 132);
            this.interfaceLabel.Name = "interfaceLabel";
            this.interfaceLabel.Size = new System.Drawing.Size(289, 17);
            this.interfaceLabel.TabIndex = 1;
            this.interfaceLabel.Text = "editext.phonprov.grp1.selintfce";
            // 
            // interfaceComboBox
            // 
            this.interfaceComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.interfaceComboBox.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            this.interfaceComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.interfaceComboBox.DropDownWidth = 228;
            this.interfaceComboBox.Location = new System.Drawing.Point(326, 131);
            this.interfaceComboBox.Name = "interfaceComboBox";
            this.interfaceComboBox.Size = new System.Drawing.Size(228, 21);
            this.interfaceComboBox.TabIndex = 4;
            // 
            // modelComboBox
            // 
            this.modelComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.modelComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.modelComboBox.DropDownWidth = 228;
            this.modelComboBox.Location = new System.Drawing.Point(326, 83);
            this.modelComboBox.Name = "modelComboBox";
            this.modelComboBox.Size = new System.Drawing.Size(228, 21);
            this.modelComboBox.TabIndex = 2;
            this.modelComboBox.SelectedIndexChanged += new System.EventHandler(this.modelComboBox_SelectedIndexChanged);
            // 
            // modelLabel
            // 
            this.modelLabel.Location = new System.Drawing.Point(31, 84);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(289, 17);
            this.modelLabel.TabIndex = 1;
            this.modelLabel.Text = "editext.phonprov.grp1.model";
            // 
            // hlpGrp1Label
            // 
            this.hlpGrp1Label.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.hlpGrp1Label.Location = new System.Drawing.Point(7, 26);
            this.hlpGrp1Label.Name = "hlpGrp1Label";
            this.hlpGrp1Label.Size = new System.Drawing.Size(839, 30);
            this.hlpGrp1Label.TabIndex = 1;
            this.hlpGrp1Label.Text = "editext.phonprov.grp1.hlplb";
            // 
            // configCodecGroupBox
            // 
            this.configCodecGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.configCodecGroupBox.Controls.Add(this.codec4IB);
            this.configCodecGroupBox.Controls.Add(this.codec3IB);
            this.configCodecGroupBox.Controls.Add(this.codec2IB);
            this.configCodecGroupBox.Controls.Add(this.codec1IB);
            this.configCodecGroupBox.Controls.Add(this.codec4ComboBox);
            this.configCodecGroupBox.Controls.Add(this.codec3ComboBox);
            this.configCodecGroupBox.Controls.Add(this.codec2ComboBox);
            this.configCodecGroupBox.Controls.Add(this.codec1ComboBox);
            this.configCodecGroupBox.Controls.Add(this.codec4Label);
            this.configCodecGroupBox.Controls.Add(this.codec3Label);
            this.configCodecGroupBox.Controls.Add(this.codec2Label);
            this.configCodecGroupBox.Controls.Add(this.codec1Label);
            this.configCodecGroupBox.Controls.Add(this.hlpLabel);
            this.configCodecGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.configCodecGroupBox.Location = new System.Drawing.Point(3, 255);
            this.configCodecGroupBox.Name = "configCodecGroupBox";
            this.configCodecGroupBox.Size = new System.Drawing.Size(852, 153);
            this.configCodecGroupBox.TabIndex = 9;
            this.configCodecGroupBox.Text = "editext.phonprov.codec.grptitle";
            // 
            // codec4IB
            // 
            iconResourceHandle6.File = "help3.png";
            this.codec4IB.Image = iconResourceHandle6;
            this.codec4IB.Location = new System.Drawing.Point(560, 125);
            this.codec4IB.Name = "codec4IB";
            this.codec4IB.Size = new System.Drawing.Size(22, 17);
            this.codec4IB.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.codec4IB.TabIndex = 4;
            this.codec4IB.Text = "editext.phonprov.codec.codec4IB";
            // 
            // codec3IB
            // 
            iconResourceHandle7.File = "help3.png";
            this.codec3IB.Image = iconResourceHandle7;
            this.codec3IB.Location = new System.Drawing.Point(560, 101);
            this.codec3IB.Name = "codec3IB";
            this.codec3IB.Size = new System.Drawing.Size(22, 17);
            this.codec3IB.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.codec3IB.TabIndex = 4;
            this.codec3IB.Text = "editext.phonprov.codec.codec3IB";
            // 
            // codec2IB
            // 
            iconResourceHandle8.File = "help3.png";
            this.codec2IB.Image = iconResourceHandle8;
            this.codec2IB.Location = new System.Drawing.Point(560, 77);
            this.codec2IB.Name = "codec2IB";
            this.codec2IB.Size = new System.Drawing.Size(22, 17);
            this.codec2IB.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.codec2IB.TabIndex = 4;
            this.codec2IB.Text = "editext.phonprov.codec.codec2IB";
            // 
            // codec1IB
            // 
            iconResourceHandle9.File = "help3.png";
            this.codec1IB.Image = iconResourceHandle9;
            this.codec1IB.Location = new System.Drawing.Point(560, 53);
            this.codec1IB.Name = "codec1IB";
            this.codec1IB.Size = new System.Drawing.Size(22, 17);
            this.codec1IB.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.codec1IB.TabIndex = 4;
            this.codec1IB.Text = "editext.phonprov.codec.codec1IB";
            // 
            // codec4ComboBox
            // 
            this.codec4ComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.codec4ComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.codec4ComboBox.Location = new System.Drawing.Point(326, 125);
            this.codec4ComboBox.Name = "codec4ComboBox";
            this.codec4ComboBox.Size = new System.Drawing.Size(228, 21);
            this.codec4ComboBox.TabIndex = 13;
            this.codec4ComboBox.Text = "comboBox4";
            // 
            // codec3ComboBox
            // 
            this.codec3ComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.codec3ComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.codec3ComboBox.Location = new System.Drawing.Point(326, 101);
            this.codec3ComboBox.Name = "codec3ComboBox";
            this.codec3ComboBox.Size = new System.Drawing.Size(228, 21);
            this.codec3ComboBox.TabIndex = 12;
            this.codec3ComboBox.Text = "comboBox3";
            // 
            // codec2ComboBox
            // 
            this.codec2ComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.codec2ComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.codec2ComboBox.Location = new System.Drawing.Point(326, 77);
            this.codec2ComboBox.Name = "codec2ComboBox";
            this.codec2ComboBox.Size = new System.Drawing.Size(228, 21);
            this.codec2ComboBox.TabIndex = 11;
            this.codec2ComboBox.Text = "comboBox2";
            // 
            // codec1ComboBox
            // 
            this.codec1ComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.codec1ComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.codec1ComboBox.Location = new System.Drawing.Point(326, 53);
            this.codec1ComboBox.Name = "codec1ComboBox";
            this.codec1ComboBox.Size = new System.Drawing.Size(228, 21);
            this.codec1ComboBox.TabIndex = 10;
            this.codec1ComboBox.Text = "comboBox1";
            // 
            // codec4Label
            // 
            this.codec4Label.Location = new System.Drawing.Point(31, 132);
            this.codec4Label.Name = "codec4Label";
            this.codec4Label.Size = new System.Drawing.Size(288, 15);
            this.codec4Label.TabIndex = 4;
            this.codec4Label.Text = "editext.phonprov.codec.codec4";
            // 
            // codec3Label
            // 
            this.codec3Label.Location = new System.Drawing.Point(31, 108);
            this.codec3Label.Name = "codec3Label";
            this.codec3Label.Size = new System.Drawing.Size(288, 15);
            this.codec3Label.TabIndex = 3;
            this.codec3Label.Text = "editext.phonprov.codec.codec3";
            // 
            // codec2Label
            // 
            this.codec2Label.Location = new System.Drawing.Point(31, 84);
            this.codec2Label.Name = "codec2Label";
            this.codec2Label.Size = new System.Drawing.Size(288, 16);
            this.codec2Label.TabIndex = 2;
            this.codec2Label.Text = "editext.phonprov.codec.codec2";
            // 
            // codec1Label
            // 
            this.codec1Label.Location = new System.Drawing.Point(31, 60);
            this.codec1Label.Name = "codec1Label";
            this.codec1Label.Size = new System.Drawing.Size(288, 15);
            this.codec1Label.TabIndex = 1;
            this.codec1Label.Text = "editext.phonprov.codec.codec1";
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(7, 26);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(832, 24);
            this.hlpLabel.TabIndex = 0;
            this.hlpLabel.Text = "editext.phonprov.codec.hlplbl";
            // 
            // phoneProvGroupBox
            // 
            this.phoneProvGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.phoneProvGroupBox.Controls.Add(this.tunnelIButton);
            this.phoneProvGroupBox.Controls.Add(this.tunnelConnectionLabel);
            this.phoneProvGroupBox.Controls.Add(this.enableTunnelCheckBox);
            this.phoneProvGroupBox.Controls.Add(this.label10);
            this.phoneProvGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.phoneProvGroupBox.Location = new System.Drawing.Point(3, 168);
            this.phoneProvGroupBox.Name = "phoneProvGroupBox";
            this.phoneProvGroupBox.Size = new System.Drawing.Size(852, 81);
            this.phoneProvGroupBox.TabIndex = 6;
            this.phoneProvGroupBox.Text = "editext.phoneprovision.groupbox";
            // 
            // tunnelIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.tunnelIButton.Image = iconResourceHandle10;
            this.tunnelIButton.Location = new System.Drawing.Point(560, 56);
            this.tunnelIButton.Name = "tunnelIButton";
            this.tunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.tunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.tunnelIButton.TabIndex = 4;
            this.tunnelIButton.Text = "editext.phoneprovision.tunnelIButton";
            // 
            // tunnelConnectionLabel
            // 
            this.tunnelConnectionLabel.Location = new System.Drawing.Point(31, 58);
            this.tunnelConnectionLabel.Name = "tunnelConnectionLabel";
            this.tunnelConnectionLabel.Size = new System.Drawing.Size(496, 18);
            this.tunnelConnectionLabel.TabIndex = 7;
            this.tunnelConnectionLabel.Text = "editext.phoneprovision.enabletunnel";
            // 
            // enableTunnelCheckBox
            // 
            this.enableTunnelCheckBox.Checked = false;
            this.enableTunnelCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.enableTunnelCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.enableTunnelCheckBox.Location = new System.Drawing.Point(538, 58);
            this.enableTunnelCheckBox.Name = "enableTunnelCheckBox";
            this.enableTunnelCheckBox.Size = new System.Drawing.Size(16, 16);
            this.enableTunnelCheckBox.TabIndex = 8;
            this.enableTunnelCheckBox.ThreeState = false;
            // 
            // label10
            // 
            this.label10.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.label10.Location = new System.Drawing.Point(7, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(832, 29);
            this.label10.TabIndex = 1;
            this.label10.Text = "editext.phoneprovision.hlplbl";
            // 
            // ProvisionExtensions
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.phoneProvGroupBox);
            this.Controls.Add(this.configCodecGroupBox);
            this.Controls.Add(this.provGroupBox);
            this.Controls.Add(this.blfGroupBox);
            this.Location = new System.Drawing.Point(15, -158);
            this.Size = new System.Drawing.Size(866, 731);
            this.Text = "ProvisionExtensions";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
