/*
 * Edits one call queue of one tenant in a web form: the constructor fills the form from an
 * existing queue or from a new one it creates, and OnLoad then fills the polling strategy list and
 * the free-version and call-center limits. Shared fields carry the state between handlers: the
 * queue being edited, whether it is new, the chosen forward-on-no-answer type, and whether
 * call-center options are allowed. Handlers move extensions between the available and member
 * lists, pick or play prompt files, and switch the callback option panel. OK and Apply both call
 * SaveSettings, which checks every input, writes the queue, saves it and then, when call-center
 * options are allowed, stores the callback, wrap-up and notification settings as queue properties.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface
{
    /// <summary>
    /// Class that represents any Queue in the application
    /// </summary>
    public class CallQueueUC : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Index into the tenant array returned by PhoneSystem.Root.GetTenants(), which is read
        /// again on every load and save.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// Forward-on-no-answer type currently chosen; each destination radio button's Tag sets it
        /// through offHours_CheckedChanged, and SaveSettings switches on it.
        /// </summary>
        private SOLLAVEX.Configuration.DestinationType destType;
        /// <summary>
        /// True while the queue was created by this control and has not yet been saved;
        /// SaveSettings clears it after the first successful save.
        /// </summary>
        private bool _createNew;
        /// <summary>
        /// Queue object whose settings are shown and written; it is replaced on reload or when
        /// RefreshUserControl gets an updated copy.
        /// </summary>
        private SOLLAVEX.Configuration.Queue _queue;
        /// <summary>
        /// Last file chooser dialog; it is disposed before a new one is made and again in Dispose.
        /// </summary>
        private MusicOnHoldList _chooseFileDlg;
        private WebGuiInterface.user_controls.RecordPromptDlg _recordPrompt;
        private WebGuiInterface.System_Prompts.SelectRecordExt _playMediaPrompt;

        // call callback options
        private int _iButtonX, _iButtonY;
        /// <summary>
        /// These three translated strings are added to callBackOptionComboBox in this order, so
        /// index 0, 1 and 2 stand for them in the handlers and in SaveSettings.
        /// </summary>
        private string _disblCallBck = Base_Controls.Language.GetTranslation("queue.callc.disabledcbck");
        private string _onUserRequest = Base_Controls.Language.GetTranslation("queue.callc.onuserreq");
        private string _afterSecTimeout = Base_Controls.Language.GetTranslation("queue.callc.sectimeout");
        /// <summary>
        /// Set when a stored callback timeout was loaded, so that choosing the timeout option keeps
        /// that value and does not replace it with the default.
        /// </summary>
        private bool _callTimeHasVal;
        /// <summary>
        /// Starts true and is cleared in OnLoad for the free version or when call-center features
        /// are unavailable; SaveSettings then rejects the call-center-only polling strategies and
        /// skips the call-center properties.
        /// </summary>
        private bool _isCCe = true;
        /// <summary>
        /// Construct a Queue User Control
        /// </summary>
        /// <param name="tenantIndex">the index of the current tenant</param>
        /// <param name="queue">the Queue</param>
        public CallQueueUC(int tenantIndex, SOLLAVEX.Configuration.Queue queue)
        {
            // Controls must exist before anything below reads their locations or fills them.
            InitializeComponent();
            // The control's Tag holds the tooltip until a reload, where LoadQueue reads the Tag
            // back as a queue.
            this.Tag = toolTip1;
            _tenantIndex = tenantIndex;
            _queue = queue;
            // The help icon's start position is saved before LoadQueue, because LoadQueue calls
            // callBackOptionComboBox_SelectedIndexChanged, which may move the icon to make room
            // for the timeout box and later puts it back here.
            _iButtonX = this.callBackOptIButton.Location.X;
            _iButtonY = this.callBackOptIButton.Location.Y;
            // LoadQueue sets _createNew, which OnLoad reads later to decide whether to preselect
            // the stored polling strategy.
            LoadQueue(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Expects this control to sit exactly five parent levels below a MainForm; with any
            // other nesting m is null and the title updates below throw.
            MainForm m = (this.Parent.Parent.Parent.Parent.Parent as MainForm);

            // Suffix added to the call-center-only strategy names when those strategies are
            // unavailable; it stays empty in the free version if call-center features exist.
            string aviablCCe = string.Empty;

            if (Utilities.IsFreeVersion)
            {
                m.MainTitleLabel.Text = string.Format("{0} - {1}", m.MainTitleLabel.Text, Base_Controls.Language.GetTranslation("notavilablefreevers"));
                // A wider drop-down leaves room for the longer item texts that carry the
                // availability suffix.
                this.pollingStrategyComboBox.DropDownWidth = 250;
                _isCCe = false;
            }

            if (!Utilities.IsCCE())
            {
                this.pollingStrategyComboBox.DropDownWidth = 250;
                // The second argument true disables every control in the call-center group.
                Utilities.DisableControls(this.callcenterGroupBox.Controls, true);
                aviablCCe = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.avincce");
                _isCCe = false;
            }
			
			// In the free version all three save and close buttons are disabled.
			this.applyButton.Enabled = this.cancelButton.Enabled = this.okButton.Enabled = !Utilities.IsFreeVersion;
            
            // update label text
			m.MainTitleLabel.Text = Base_Controls.Language.GetTranslation("queue.toolbar.edit");

            string longestWait = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.longestwait");
            string leastTalkTime = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.leastTalk");
            string fewestAnswer = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.fewansw");
            string huntSkipBusyNotReg = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.huntby3");
            string firstThreeAvail = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.frst3avail");
            string nextAgent = WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.nextag");

            // Items are added in a fixed order: the first three strategies are always offered, and
            // items 3 to 8 are the call-center ones that SaveSettings rejects by index when _isCCe
            // is false, so adding or reordering items here changes that check.
            pollingStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.huntrandom"), SOLLAVEX.Configuration.Queue.PollingStrategyType.RING_RANDOM));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.ringall"), SOLLAVEX.Configuration.Queue.PollingStrategyType.RING_ALL));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("queue.gb2.polling.hunt"), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_SERIAL));
            // With _isCCe false the text becomes, for example, the next-agent name followed by " -
            // " and the availability note, while the value stays the same enum member.
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? nextAgent : (nextAgent + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_NEXT_AGENT));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? longestWait : (longestWait + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_LONGESTWAIT));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? leastTalkTime : (leastTalkTime + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_LEASTTALK));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? fewestAnswer : (fewestAnswer + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_FEWESTANSWER));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? huntSkipBusyNotReg : (huntSkipBusyNotReg + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_SERIAL_SKIP3));
            pollingStrategyComboBox.Items.Add(new GenericComboItem(_isCCe ? firstThreeAvail : (firstThreeAvail + " - " + aviablCCe), SOLLAVEX.Configuration.Queue.PollingStrategyType.HUNT_SEQ_LRG));
           
            // Defaults to the first strategy; for an existing queue the loop below replaces it
            // with the item whose value equals the stored strategy, and if none matches the first
            // stays selected.
            pollingStrategyComboBox.SelectedIndex = 0;
            if (!_createNew)
                foreach (GenericComboItem item in pollingStrategyComboBox.Items)
                    if ((SOLLAVEX.Configuration.Queue.PollingStrategyType)item.value == _queue.PollingStrategy)
                    {
                        pollingStrategyComboBox.SelectedItem = item;
                        break;
                    }
        }
                
        /// <summary>
        /// loads the Queue
        /// </summary>
        /// <param name="reload">true if the queue must be taken again from the Tag</param>
        private void LoadQueue(bool reload)
        {
            // Any exception during loading is shown in a message box and the rest of the form is
            // left as far as it got.
            try
            {
                // The three callback options are appended on every call, so their insertion order
                // fixes indexes 0, 1 and 2.
                callBackOptionComboBox.Items.Add(_disblCallBck);
                callBackOptionComboBox.Items.Add(_onUserRequest);
                callBackOptionComboBox.Items.Add(_afterSecTimeout);
                callBackOptionComboBox.SelectedIndex = 0;

                // Reads the tenant fresh from the configuration root on every call.
                SOLLAVEX.Configuration.PhoneSystem phoneSystemRoot = SOLLAVEX.Configuration.PhoneSystem.Root;
                SOLLAVEX.Configuration.Tenant tenant = phoneSystemRoot.GetTenants()[_tenantIndex];
                // Starts at extension, the same default the extension radio button has in the
                // designer.
                destType = SOLLAVEX.Configuration.DestinationType.DT_EXTENSION;

                // Each destination combo box carries its radio button in Tag so that
                // ComboBox_Click can check the matching button.
                extComboBox.Tag = extRadioButton;
                ringGrqComboBox.Tag = rgQueueRadioButton;
                digRecComboBox.Tag = ivrRadioButton;
                voiceMComboBox.Tag = vmailRadioButton;

                // The same extension list fills both the forward-to-extension and voicemail combos
                // and, further down, the list of extensions that are not members.
                SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
                string extInfo;
                foreach (SOLLAVEX.Configuration.Extension ext in extensions)
                {
                    // Display text is "number first last"; the item keeps the extension object
                    // itself as its value.
                    extInfo = (string.Format("{0} {1} {2}", ext.Number, ext.FirstName, ext.LastName));
                    extComboBox.Items.Add(new GenericComboItem(extInfo, ext));
                    voiceMComboBox.Items.Add(new GenericComboItem(extInfo, ext));
                }

                SOLLAVEX.Configuration.SpecialMenu[] specMenus = tenant.GetSpecialMenus();
                // Special menus are listed by number only, next to extensions in the extension
                // combo.
                foreach (SOLLAVEX.Configuration.SpecialMenu menu in specMenus)
                    extComboBox.Items.Add(new GenericComboItem(menu.Number, menu));

               
                SOLLAVEX.Configuration.ConferencePlaceExtension[] conferencePlaceExtensions = tenant.GetConferencePlaceExtensions();
                // Only the first conference place marked as a gateway is added; the loop stops
                // there.
                foreach (SOLLAVEX.Configuration.ConferencePlaceExtension gateway in conferencePlaceExtensions)
                    if (gateway.IsGateway)
                    {
                        extComboBox.Items.Add(new GenericComboItem(gateway.Number, gateway));
                        break;
                    }

                
                // Ring groups and queues share one combo, so a forward to either is picked from
                // the same list.
                SOLLAVEX.Configuration.RingGroup[] rigGroups = tenant.GetRingGroups();
                foreach (SOLLAVEX.Configuration.RingGroup rGroup in rigGroups)
                    ringGrqComboBox.Items.Add(new GenericComboItem(rGroup.Number + " " + rGroup.Name, rGroup));

                // The list also contains the queue being edited when it exists.
                SOLLAVEX.Configuration.Queue[] queues = tenant.GetQueues();
                foreach (SOLLAVEX.Configuration.Queue queue in queues)
                    ringGrqComboBox.Items.Add(new GenericComboItem(queue.Number + " " + queue.Name, queue));

                SOLLAVEX.Configuration.IVR[] IVRs = tenant.GetIVRs();
                foreach (SOLLAVEX.Configuration.IVR ivr in IVRs)
                    digRecComboBox.Items.Add(new GenericComboItem(ivr.Number + " " + ivr.Name, ivr));
                
                                 
                // check if the queue should be added or if the user wants to modify an already existing one
                if (_createNew = _queue == null)
                {
                    _queue = tenant.CreateQueue();
                    Utilities.DisableControls(resetPanel.Controls, true);
                }
                // check if a reload is needed
                if (reload)
                {
                    // On reload the queue is taken from the control's Tag and the reset panel is
                    // enabled again.
                    _queue = this.Tag as SOLLAVEX.Configuration.Queue;
                    Utilities.DisableControls(resetPanel.Controls, false);
                }
                // general settings
                virMachNoTextBox.Text = _queue.Number;
                nameTextBox.Text = _queue.Name;

                // A new queue gets fixed defaults: 30 for ring timeout, 1800 for maximum wait, 60
                // for announcement interval, and the system music-on-hold parameter's file name if
                // that parameter exists.
                if (_createNew)
                {
                    ringTimeoutTextBox.Text = "30";
                    maxWaitTimeTextBox.Text = "1800";
                    announcementIntTextBox.Text = "60";
                    SOLLAVEX.Configuration.Parameter parnam = phoneSystemRoot.GetParameterByName(ParameterDefinitions.MusicOnHoldFile.Name);
                    if (parnam != null)
                        musicOnHoldTextBox.Text = System.IO.Path.GetFileName(parnam.Value);
                }
                else
                {
                    ringTimeoutTextBox.Text = _queue.RingTimeout.ToString();
                    maxWaitTimeTextBox.Text = _queue.MasterTimeout.ToString();
                    announcementIntTextBox.Text = _queue.AnnouncementInterval.ToString();
                    // When the stored path's last part is "prompts" only the folder is stored, so
                    // the text box is left empty instead of showing the folder name.
                    if (System.IO.Path.GetFileName(_queue.OnHoldFile).ToLower() != "prompts")
                        musicOnHoldTextBox.Text = System.IO.Path.GetFileName(_queue.OnHoldFile);

                    // Only existing queues go through the duplicate member check.
                    CheckMembers();
                }

                // Wrap-up time shows "2" when the property is absent or empty; 2 is also the
                // smallest value SaveSettings accepts.
                SOLLAVEX.Configuration.DNProperty prop = _queue.GetPropertyByName(ParameterDefinitions.WrapUpTimeCallC.Name);
                if (prop != null)
                    if (prop.Value == string.Empty)
                        this.wrapUpTextBox.Text = "2";
                    else
                        this.wrapUpTextBox.Text = prop.Value;
                else
                    this.wrapUpTextBox.Text = "2";

                // An absent prefix property shows as an empty text box.
                prop = _queue.GetPropertyByName(ParameterDefinitions.CallBackPrefixCallC.Name);
                if (prop != null)
                    this.outbRuleTextBox.Text = prop.Value;
                else
                    this.outbRuleTextBox.Text = string.Empty;

                // The stored value picks the callback option: "-1" means disabled, "0" means on
                // user request, and any other value, for example "300", selects the timeout option
                // and shows 300 in the timeout box. Without the property, index 0 set above stays.
                prop = _queue.GetPropertyByName(ParameterDefinitions.CallBackEnableTimeCallC.Name);
                if (prop != null)
                {
                    if (prop.Value == "-1")
                        this.callBackOptionComboBox.SelectedItem = _disblCallBck;
                    else if (prop.Value == "0")
                        this.callBackOptionComboBox.SelectedItem = _onUserRequest;
                    else
                    {
                        this.callBackOptionComboBox.SelectedItem = _afterSecTimeout;
                        this.callBackTimeoutTextBox.Visible = true;
                        this.callBackTimeoutTextBox.Text = prop.Value;
                        _callTimeHasVal = true;
                    }
                }
                // Called directly so the outbound panel, timeout box and icon position match the
                // option just loaded, even when setting SelectedItem raised no change event.
                this.callBackOptionComboBox_SelectedIndexChanged(null, EventArgs.Empty);

                // The property holds the tags of the checked notification boxes joined with
                // commas, as written by SaveCallBackNotif; each box is checked when its Tag
                // appears anywhere in the text.
                prop = _queue.GetPropertyByName(ParameterDefinitions.QueueErrorCodes.Name);
                if (prop != null)
                {
                    string callBackNotOp = prop.Value;
                    this.moreThanSecRadioButton.Checked = callBackNotOp.Contains(moreThanSecRadioButton.Tag.ToString());
                    this.callBackFailsRadioButton.Checked = callBackNotOp.Contains(callBackFailsRadioButton.Tag.ToString());
                    this.callBackMadeRadioButton.Checked = callBackNotOp.Contains(callBackMadeRadioButton.Tag.ToString());
                    this.callLostCheckBox.Checked = callBackNotOp.Contains(callLostCheckBox.Tag.ToString());
                }

                prop = _queue.GetPropertyByName(ParameterDefinitions.QueueManagerEmailNotif.Name);
                if (prop != null)
                    this.callBackEmailQueueTextBox.Text = prop.Value.ToString();

                prop = _queue.GetPropertyByName(ParameterDefinitions.QueueTimeoutNotif.Name);
                if (prop != null)
                    this.timeoutCallBackTextBox.Text = prop.Value.ToString();

                // Called directly so the timeout text box is enabled or cleared and disabled
                // according to the loaded check state.
                moreThanSecRadioButton_CheckedChanged(null, EventArgs.Empty);

                // members settings
                List<string> exts = new List<string>();
                // Only members that cast to Extension are listed; their numbers are collected so
                // the loop below leaves them out of the available list.
                SOLLAVEX.Configuration.Extension ext2;
                // Members keep their stored order, which upButton and downButton change and
                // SaveSettings writes back.
                foreach (SOLLAVEX.Configuration.DN dn in _queue.Members)
                {
                    ext2 = dn as SOLLAVEX.Configuration.Extension;
                    // check if it is an extension by checking if the cast to Extension worked
                    if (ext2 != null)
                    {
                        exts.Add(ext2.Number);
                        membListBox.Items.Add(new GenericComboItem(ext2.Number + " " + ext2.FirstName + " " + ext2.LastName, ext2));
                    }
                }
                // fill the left listbox with Extensions that are not members of this queue
                foreach (SOLLAVEX.Configuration.Extension e in extensions)
                    if (!exts.Contains(e.Number))
                        extListBox.Items.Add(new GenericComboItem(e.Number + " " + e.FirstName + " " + e.LastName, e));

                // in prompts settings
                this.inPromptsCheckBox.Checked = _queue.EnableIntro;
                if (System.IO.Path.GetFileName(_queue.IntroFile).ToLower() != "prompts")
                    this.inPromptsFileTextBox.Text = System.IO.Path.GetFileName(_queue.IntroFile);
                this.anounceQueuePosCheckBox.Checked = _queue.AnnounceQueuePosition;
                // Both handlers are run directly so the enabled state of the intro and
                // announcement controls matches the loaded check boxes.
                this.inPromptsCheckBox_CheckedChanged(null, EventArgs.Empty);
                this.anounceQueuePosCheckBox_CheckedChanged(null, EventArgs.Empty);

                // queue if not answered
                
                if (_createNew)
                {
                    // A new queue forwards to the operator extension by default: the first item in
                    // the extension combo whose number equals it is selected; every item value
                    // there is treated as a DN.
                    string opext = Utilities.GetOperatorExtension();
                    foreach (GenericComboItem gci in this.extComboBox.Items)
                        if ((gci.value as SOLLAVEX.Configuration.DN).Number.Equals(opext))
                        {
                            this.extComboBox.SelectedItem = gci;
                            break;
                        }

                    // Kept as extension, matching the extension radio button that the designer
                    // checks by default.
                    destType = SOLLAVEX.Configuration.DestinationType.DT_EXTENSION;
                }
                else
                {
                    // For an existing queue, the stored forward type picks the radio button and
                    // the combo item whose number matches the stored internal destination; for an
                    // external forward the stored number fills the text box.
                    destType = _queue.ForwardNoAnswer.To;
                    switch (_queue.ForwardNoAnswer.To)
                    {
                        case SOLLAVEX.Configuration.DestinationType.DT_NONE:
                            this.noneRadioButton.Checked = true;
                            break;
                        case SOLLAVEX.Configuration.DestinationType.DT_EXTENSION:
                            {
                                this.extRadioButton.Checked = true;
                                SetComboIndex(extComboBox);
                            }
                            break;
                        case SOLLAVEX.Configuration.DestinationType.DT_QUEUE:
                            this.rgQueueRadioButton.Checked = true;
                            SetComboIndex(ringGrqComboBox);
                            break;
                        case SOLLAVEX.Configuration.DestinationType.DT_VOICEMAIL:
                            {
                                this.vmailRadioButton.Checked = true;
                                SetComboIndex(voiceMComboBox);
                            }
                            break;
                        case SOLLAVEX.Configuration.DestinationType.DT_DIGITALRECEPTIONIST:
                            {
                                this.ivrRadioButton.Checked = true;
                                SetComboIndex(digRecComboBox);
                            }
                            break;
                        case SOLLAVEX.Configuration.DestinationType.DT_EXTERNAL:
                            {
                                this.extNoRadioButton.Checked = true;
                                this.extNoTextBox.Text = _queue.ForwardNoAnswer.External;
                            }
                            break;
                    }
                }
                // default values
                SetComboDefValue(extComboBox, extRadioButton);
                SetComboDefValue(ringGrqComboBox, rgQueueRadioButton);
                SetComboDefValue(digRecComboBox, ivrRadioButton);
                SetComboDefValue(voiceMComboBox, vmailRadioButton);

                // Sorting is switched on only when the list has items.
                if (extListBox.Items.Count > 0)
                    extListBox.Sorted = true;

            }
            catch (Exception e)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks the queue members with a dictionary keyed through IEqDNComparer; at the first
        /// member seen twice the queue is refreshed and the method returns.
        /// </summary>
        private void CheckMembers()
        {
            // The comparer decides when two DN objects count as the same member, so duplicates are
            // judged by it rather than by reference.
            Dictionary<SOLLAVEX.Configuration.DN, int> members = new Dictionary<SOLLAVEX.Configuration.DN, int>(new IEqDNComparer());
            try
            {
                foreach (SOLLAVEX.Configuration.DN dn in _queue.Members)
                {
                    if (members.ContainsKey(dn))
                    {
                            (_queue as SOLLAVEX.Configuration.DN).Refresh();
                            return;                       
                    }
                    else
                        members.Add(dn, 1);
                }
            }
            finally
            {
                members = null;
            }
        }
        //it selects the value driven from the property(destination info) in the combo box        
        private void SetComboIndex(ComboBox combo)
        {
            // Selects the first item whose number equals the queue's internal forward destination
            // number; with no internal destination nothing is selected here and SetComboDefValue
            // later picks the first item.
            foreach (GenericComboItem item in combo.Items)
                if (_queue.ForwardNoAnswer.Internal != null && (item.value as SOLLAVEX.Configuration.DN).Number == _queue.ForwardNoAnswer.Internal.Number)
                {
                    combo.SelectedItem = item;
                    break;
                }                
        }
        //sets to the local variable the type of destination
        private void offHours_CheckedChanged(object sender, EventArgs e)
        {
            // Each destination radio button carries its DestinationType in Tag, so one handler
            // serves all six buttons.
            destType = (SOLLAVEX.Configuration.DestinationType)((sender as RadioButton).Tag);            
        }
        
        //it displays the music on hold files or the prompts set depends fron the sender
        private void browseButton_Click(object sender, EventArgs e)
        {
            // The intro browse button fills the intro file box; the music browse button fills the
            // music-on-hold box.
            if (sender as Button == this.browsePromptsButton)
                ShowChooseDialog(this.inPromptsFileTextBox, this.introPromptLabel);
            else
                ShowChooseDialog(this.musicOnHoldTextBox, this.musicHoldPromptLabel);
        }
       
        /// <summary>
        /// displays the music on hold file form
        /// </summary>
        /// <param name="txtBox">a TextBox where the selected file will be placed</param>
        private void ShowChooseDialog(TextBox txtBox, Label label)
        {
            // Only one chooser exists at a time; the previous one is disposed before a new one is
            // shown.
            if (_chooseFileDlg != null)
                _chooseFileDlg.Dispose();
            // The dialog lists files in the prompts folder under the application path and writes
            // the chosen name into the given text box.
            _chooseFileDlg = new MusicOnHoldList(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), txtBox, label);
            _chooseFileDlg.ShowDialog();
        }
        //calls the method to play the propmt depends from the sender
        private void playButton_Click(object sender, EventArgs e)
        {
            // The intro play icon plays the intro file; the other play icon plays the
            // music-on-hold file.
            if (sender as PictureBox == this.playPromptButton)
                PlayMediaFile(this.inPromptsFileTextBox);
            else
                PlayMediaFile(this.musicOnHoldTextBox);
        }
        //plays the file using the play media dialog if it is not a the Free version
        private void PlayMediaFile(TextBox textBox)
        {
            // Playback is refused in the free version, for an empty file name, and when the file
            // is not found in the prompts folder.
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("notavilablefreevers"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (textBox.Text == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please specify a file"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The text box holds only a file name; the full path is application path, then prompts
            // folder, then that name.
            string filePath = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), textBox.Text);
            if (!System.IO.File.Exists(filePath))
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("This file doesn't exists"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only one player dialog exists at a time; the previous one is disposed first.
            if (_playMediaPrompt != null)
                _playMediaPrompt.Dispose();
            _playMediaPrompt = new WebGuiInterface.System_Prompts.SelectRecordExt(filePath, false,false);
            _playMediaPrompt.ShowDialog();
        }
        /// <summary>
        /// Opens the recording dialog if it is not the free version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecordMediaFile_Click(object sender, EventArgs e)
        {
            // Both record icons open the same recording dialog, which gets no target text box.
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("notavilablefreevers"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (_recordPrompt != null)
                _recordPrompt.Dispose();
            _recordPrompt = new user_controls.RecordPromptDlg();
            _recordPrompt.ShowDialog();
            
        }

        /// <summary>
        /// Adds a member to the member list
        /// </summary>
        private void addExtButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no item is selected.
                if (this.extListBox.SelectedIndex == -1)
                    return;

                // If the selected item's object is already in the member list, a message is shown
                // and nothing moves; the check uses reference equality on the item values.
                foreach (GenericComboItem item in membListBox.Items)
                    if (item.value == (extListBox.SelectedItem as GenericComboItem).value)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("This extension already exist"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                // The first selected index is kept so a neighbouring item can be selected after
                // the move.
                int index = this.extListBox.SelectedIndex;
                // The selection is copied to an array first because removing items while looping
                // over SelectedItems would change that collection during the loop.
                object[] selectedObjects = new object[this.extListBox.SelectedItems.Count];
                this.extListBox.SelectedItems.CopyTo(selectedObjects, 0);

                foreach (object o in selectedObjects)
                {
                    membListBox.Items.Add(o);
                    extListBox.Items.Remove(o);
                }
                // select the right item on the unselected list
                if (index < this.extListBox.Items.Count)
                    extListBox.SelectedIndex = index;
                else
                    if (extListBox.Items.Count > 0 && index >= extListBox.Items.Count)
                        extListBox.SelectedIndex = extListBox.Items.Count - 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Removes the selected member from the member list
        /// </summary>
        private void remExtButton_Click(object sender, EventArgs e)
        {
            // The reverse of addExtButton_Click: selected members go back to the available list,
            // which is then re-sorted.
            try
            {
                if (this.membListBox.SelectedItem == null)
                    return;

                int index = this.membListBox.SelectedIndex;
                object[] selectedObjects = new object[this.membListBox.SelectedItems.Count];
                this.membListBox.SelectedItems.CopyTo(selectedObjects, 0);
                foreach (object o in selectedObjects)
                {
                    extListBox.Items.Add(o);
                    membListBox.Items.Remove(o);
                }
                // select the right item on the unselected list
                if (index < this.membListBox.Items.Count)
                    membListBox.SelectedIndex = index;
                else
                    if (membListBox.Items.Count > 0 && index >= membListBox.Items.Count)
                        membListBox.SelectedIndex = membListBox.Items.Count - 1;
                extListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the selected member up in the list of members
        /// </summary>
        private void upButton_Click(object sender, EventArgs e)
        {
            // Example: the item at index 2 is removed and inserted at 1, then selected, so
            // repeated clicks move it towards the top; index 0 cannot move up.
            if (membListBox.SelectedIndex > 0)
            {
                int index = membListBox.SelectedIndex;
                object o = membListBox.SelectedItem;
                membListBox.Items.RemoveAt(index);
                membListBox.Items.Insert(index - 1, o);
                membListBox.SelectedIndex = index - 1;
            }
        }

        /// <summary>
        /// Moves the selected member down in the list of members
        /// </summary>
        private void downButton_Click(object sender, EventArgs e)
        {
            if (membListBox.SelectedItem == null)
                return;

            // The last item cannot move down; otherwise the item at index i goes to i + 1 and
            // stays selected.
            if (membListBox.SelectedIndex < (membListBox.Items.Count - 1))
            {
                int index = membListBox.SelectedIndex;
                object o = membListBox.SelectedItem;
                membListBox.Items.RemoveAt(index);
                membListBox.Items.Insert(index + 1, o);
                membListBox.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// Applies the changes and goes back to the main panel
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Leaves the editor only after a successful save; if the tree selection cannot be
            // changed to the queue node, a new queue list view is placed in the parent panel
            // instead.
            if (SaveSettings(false))
                if (!Utilities.ChangeTreeSel(this, NodeType.CallQueues))
                {
                    WebGuiInterface.ItemsView.QueueView queueView = new WebGuiInterface.ItemsView.QueueView(_tenantIndex);
                    Utilities.ControlToPanel(this.Parent as Panel, queueView); 
                }
        }

        /// <summary>
        /// Draws away this control reloading the original Extension panel
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Leaves without saving, by the same route as okButton_Click.
            if (!Utilities.ChangeTreeSel(this, NodeType.CallQueues))
            {
                WebGuiInterface.ItemsView.QueueView queueView = new WebGuiInterface.ItemsView.QueueView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, queueView);
            }
        }

        /// <summary>
        /// Applies the changes
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            // After the first successful save of a new queue the reset button is still disabled;
            // the queue is then refreshed and, when call-center options are allowed, the reset
            // panel is enabled.
            if (SaveSettings(true))
                if (_queue != null && !resetStatisticsButton.Enabled)
                {
                    _queue.Refresh();
                    if (_isCCe)
                        Utilities.DisableControls(resetPanel.Controls, false);
                }
                    
        }

        /// <summary>
        /// Saves the new information and applies changes if applyChanges is true
        /// </summary>
        /// <param name="applyChanges">true if changes must be applied, false if changes must not be applied</param>
        /// <returns>true if no error ocurred while saving settings; false otherwise</returns>
        private bool SaveSettings(bool applyChanges)
        {
            // Any exception during checks or saving shows a message and returns false, so callers
            // stay on the form.
            try
            {
                SOLLAVEX.Configuration.PhoneSystem phoneSystemRoot = SOLLAVEX.Configuration.PhoneSystem.Root;
                SOLLAVEX.Configuration.Tenant tenant = phoneSystemRoot.GetTenants()[_tenantIndex];

                string queuName = _queue.Name;

                object destination = null;

                // When applying changes to an existing queue, it is refreshed from the
                // configuration before the checks and writes.
                if (!_createNew)                
                    if (applyChanges)
                        _queue.Refresh();                 

                // The virtual number length rule comes from the system parameter named "ENL";
                // without that parameter ENL stays -1, which no text length equals, so the number
                // check below fails.
                int ENL = -1;
                SOLLAVEX.Configuration.Parameter paramENL = phoneSystemRoot.GetParameterByName("ENL");
                if (paramENL != null)
                    ENL = Utilities.StringToInt(paramENL.Value);

                // Error marks from an earlier attempt are cleared before any check, so only the
                // field that fails now is marked.
                Utilities.ClearError(announcementIntTextBox, announcementIntLabel);
                Utilities.ClearError(nameTextBox, nameLabel);
                Utilities.ClearError(maxWaitTimeTextBox, maxWaitTimeLabel);
                Utilities.ClearError(virMachNoTextBox, virtExtLabel);
                Utilities.ClearError(ringTimeoutTextBox, timeOutLabel);
                Utilities.ClearError(wrapUpTextBox, wrapUpLabel);

                if (this.nameTextBox.Text.Length > SOLLAVEX.Configuration.Queue.MaxFieldLengthName)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("addpstn.longname"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(nameTextBox, nameLabel);
                    return false;
                }

                // The announcement interval is checked only while its box is enabled, that is,
                // while queue position announcing is on; it must be numeric and at least 15.
                if (this.announcementIntTextBox.Enabled)
                {
                    if (!Utilities.NumericRegExp.IsMatch(this.announcementIntTextBox.Text.Trim()))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.invaidtimeout"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.announcementIntTextBox.Focus();
                        Utilities.SetError(announcementIntTextBox, announcementIntLabel);
                        return false;
                    }
                    else if (Utilities.StringToInt(this.announcementIntTextBox.Text.Trim()) < 15)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("queue.invalid.anninterv"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.announcementIntTextBox.Focus();
                        Utilities.SetError(announcementIntTextBox, announcementIntLabel);
                        return false;
                    }                    
                }

                // general settings
                if (virMachNoTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(virMachNoTextBox.Text) || ENL != virMachNoTextBox.Text.Trim().Length)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.invalidVirtExt"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(virMachNoTextBox, virtExtLabel);
                    return false;
                }

                // The number must not belong to any other DN of the tenant; the queue itself is
                // skipped by reference so it can keep its own number.
                SOLLAVEX.Configuration.DN[] dns = tenant.GetDN();
                foreach (SOLLAVEX.Configuration.DN dn in dns)
                    if (dn.Number.Equals(virMachNoTextBox.Text.Trim()) && _queue != dn)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.duplicateVirtExt"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.SetError(virMachNoTextBox, virtExtLabel);
                        return false;
                    }

                if (nameTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.emptyname"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(nameTextBox, nameLabel);
                    return false;
                }

                SOLLAVEX.Configuration.Queue[] queues = tenant.GetQueues();

                // Names must be unique among the tenant's queues; the comparison is exact and
                // case-sensitive, and the queue itself is skipped.
                foreach (SOLLAVEX.Configuration.Queue q in queues)
                    if (q.Name.Equals(nameTextBox.Text) && _queue != q)
                    {
                        Utilities.SetError(nameTextBox, nameLabel);
                        MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.duplicatename"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                // Ring timeout must be numeric and must not contain a comma.
                if (this.ringTimeoutTextBox.Text == string.Empty || !Microsoft.VisualBasic.Information.IsNumeric(this.ringTimeoutTextBox.Text)
                    || ringTimeoutTextBox.Text.Contains(","))
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.invaidtimeout"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(ringTimeoutTextBox, timeOutLabel);
                    return false;
                }
            
                // A queue needs at least one member; an empty list gets a red border, and a later
                // valid save resets the border when it is still red.
                if (membListBox.Items.Count == 0)
                {
                    // show a red border
                    membListBox.BorderColor = System.Drawing.Color.Red;
                    membListBox.BorderStyle = BorderStyle.FixedSingle;
                    membListBox.BorderWidth = 2;
                    
                    MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.exterr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                    if (membListBox.BorderColor == System.Drawing.Color.Red)
                    {
                        membListBox.BorderColor = System.Drawing.Color.Black;
                        membListBox.BorderStyle = BorderStyle.Fixed3D;
                        membListBox.BorderWidth = 1;
                    }

                // Clears marks on all destination inputs, then checks only the one for the chosen
                // type.
                Utilities.ClearError(extComboBox, extRadioButton);
                Utilities.ClearError(ringGrqComboBox, rgQueueRadioButton);
                Utilities.ClearError(digRecComboBox, ivrRadioButton);
                Utilities.ClearError(voiceMComboBox, vmailRadioButton);
                Utilities.ClearError(extNoTextBox, extNoRadioButton);

                // DT_NONE has no case, so destination stays null and no internal or external
                // target is written below.
                switch (destType)
                {
                    case SOLLAVEX.Configuration.DestinationType.DT_EXTENSION:
                        if (this.extComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.createext"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extComboBox, extRadioButton);
                            return false;
                        }
                        destination = (extComboBox.SelectedItem as GenericComboItem).value;
                        break;

                    // Ring group and queue destinations come from the same combo.
                    case SOLLAVEX.Configuration.DestinationType.DT_RINGGROUP:
                    case SOLLAVEX.Configuration.DestinationType.DT_QUEUE:
                        if (this.ringGrqComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.ringgrqueue"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(ringGrqComboBox, rgQueueRadioButton);
                            return false;
                        }
                        destination = (ringGrqComboBox.SelectedItem as GenericComboItem).value;
                        break;

                    case SOLLAVEX.Configuration.DestinationType.DT_DIGITALRECEPTIONIST:
                        if (this.digRecComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.ivr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(digRecComboBox, ivrRadioButton);
                            return false;
                        }
                        destination = (digRecComboBox.SelectedItem as GenericComboItem).value;
                        break;

                    case SOLLAVEX.Configuration.DestinationType.DT_VOICEMAIL:
                        if (this.voiceMComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.createext"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(voiceMComboBox, vmailRadioButton);
                            return false;
                        }
                        destination = (voiceMComboBox.SelectedItem as GenericComboItem).value;
                        break;

                    case SOLLAVEX.Configuration.DestinationType.DT_EXTERNAL:
                        if (this.extNoTextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("create_extline_rule"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extNoTextBox, extNoRadioButton);
                            return false;
                        }
                        // An external destination is the raw text box content; emptiness is
                        // checked on the trimmed text.
                        destination = extNoTextBox.Text;
                        break;                   
                }

                // checking and applying performance settings
                if (!Utilities.NumericRegExp.IsMatch(this.maxWaitTimeTextBox.Text.Trim()))
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.maxwaittimeerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(maxWaitTimeTextBox, maxWaitTimeLabel);
                    return false;
                }
                // Wrap-up time must be non-empty, numeric and at least 2; for example "1" and ""
                // fail, "2" passes.
                if (wrapUpTextBox.Text.Trim() == string.Empty || (wrapUpTextBox.Text.Trim() != string.Empty && (Utilities.StringToInt(wrapUpTextBox.Text.Trim()) < 2 || !Utilities.NumericRegExp.IsMatch(wrapUpTextBox.Text.Trim()))))
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.callc.wraperr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(wrapUpTextBox, wrapUpLabel);
                    return false;
                }

                Utilities.ClearError(inPromptsFileTextBox, introPromptLabel);
                Utilities.ClearError(musicOnHoldTextBox, musicHoldPromptLabel);
                Utilities.ClearError(pollingStrategyComboBox, pollingStrategyLabel);
                Utilities.ClearError(callBackTimeoutTextBox, callBackOptionLabel);


                // Writes to the queue object start here, but the checks further down can still
                // return false; in that case the edits stay in memory and Save below is not
                // reached.
                _queue.Number = virMachNoTextBox.Text;
                _queue.Name = nameTextBox.Text;
                if (!_isCCe)
                {
                    // Indexes 3 to 8 are the call-center strategies added in OnLoad; choosing one
                    // of them without call-center support stops the save.
                    if (pollingStrategyComboBox.SelectedIndex == 3 ||
                    pollingStrategyComboBox.SelectedIndex == 4 ||
                    pollingStrategyComboBox.SelectedIndex == 5 ||
                    pollingStrategyComboBox.SelectedIndex == 6 ||
                    pollingStrategyComboBox.SelectedIndex == 7 ||
                    pollingStrategyComboBox.SelectedIndex == 8)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("queue.gb2.polling.avincceerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.SetError(pollingStrategyComboBox, pollingStrategyLabel);
                        return false;
                    }
                }
                _queue.PollingStrategy = (SOLLAVEX.Configuration.Queue.PollingStrategyType)((pollingStrategyComboBox.SelectedItem as GenericComboItem).value as object);
                _queue.RingTimeout = (ushort)Utilities.StringToInt(ringTimeoutTextBox.Text);
                // Members are rebuilt from the list in its shown order and replace the queue's
                // whole member array.
                List<SOLLAVEX.Configuration.DN> members = new List<SOLLAVEX.Configuration.DN>();
                foreach (GenericComboItem item in membListBox.Items)
                    members.Add((item.value as SOLLAVEX.Configuration.DN));
                _queue.Members = members.ToArray();
                _queue.MasterTimeout = (ushort)Utilities.StringToInt(maxWaitTimeTextBox.Text);
                _queue.ForwardNoAnswer.To = destType;
                // Internal destinations store the chosen DN; external ones store the typed number;
                // DT_NONE stores neither.
                if (destType != SOLLAVEX.Configuration.DestinationType.DT_EXTERNAL && destType != SOLLAVEX.Configuration.DestinationType.DT_NONE)
                    _queue.ForwardNoAnswer.Internal = (destination as SOLLAVEX.Configuration.DN);
                else if (destType == SOLLAVEX.Configuration.DestinationType.DT_EXTERNAL)
                    _queue.ForwardNoAnswer.External = destination.ToString();

                // in prompts settings
                _queue.EnableIntro = this.inPromptsCheckBox.Checked;
                // An intro file name is stored as a full prompts-folder path; names ending in
                // ".mp3" are refused, and an empty box leaves the stored file unchanged.
                if (this.inPromptsFileTextBox.Text != string.Empty && !this.inPromptsFileTextBox.Text.EndsWith(".mp3"))
                    _queue.IntroFile = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), this.inPromptsFileTextBox.Text);
                else if (this.inPromptsFileTextBox.Text.EndsWith(".mp3"))
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.mp3error"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(inPromptsFileTextBox, introPromptLabel);
                    return false;
                }
               
                _queue.AnnounceQueuePosition = this.anounceQueuePosCheckBox.Checked;
                _queue.AnnouncementInterval = (ushort)Utilities.StringToInt(this.announcementIntTextBox.Text);              
               
                // Music on hold follows the same rule as the intro file.
                if (this.musicOnHoldTextBox.Text != string.Empty && !this.musicOnHoldTextBox.Text.EndsWith(".mp3"))
                    _queue.OnHoldFile = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), this.musicOnHoldTextBox.Text);
                else if (this.musicOnHoldTextBox.Text.EndsWith(".mp3"))
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.mp3error"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(musicOnHoldTextBox, musicHoldPromptLabel);
                    return false;
                } 

                // With the timeout option chosen and its box visible, the value must be numeric
                // and at least 1.
                if (callBackOptionComboBox.SelectedIndex == 2 && callBackTimeoutTextBox.Visible)
                    if (callBackTimeoutTextBox.Text.Trim() == string.Empty || Utilities.StringToInt(callBackTimeoutTextBox.Text.Trim()) < 1 || !Utilities.NumericRegExp.IsMatch(callBackTimeoutTextBox.Text))
                        if (callBackTimeoutTextBox.Text.Trim() == string.Empty || Utilities.StringToInt(callBackTimeoutTextBox.Text.Trim()) < 1 || !Utilities.NumericRegExp.IsMatch(callBackTimeoutTextBox.Text))
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("queue.callc.sectimeerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(callBackTimeoutTextBox, callBackOptionLabel);
                            return false;
                        }
                // Notification checks run last, before anything is written to the store.
                if (!ValidateCallbackNotif())
                    return false;

                // Saves the queue itself; the call-center properties below are written after this.
                _queue.Save();                
                
                // Only with call-center options allowed are the callback option, prefix, wrap-up
                // and notification properties written.
                if (_isCCe)
                {
                    string value = string.Empty;
                    // Option 1 stores "0" and option 2 stores the timeout seconds, but only while
                    // the prefix box is enabled; option 0 stores "-1", matching how LoadQueue
                    // reads the value back.
                    if (callBackOptionComboBox.SelectedIndex != 0 && outbRuleTextBox.Enabled)
                    {
                        if (callBackOptionComboBox.SelectedIndex == 1)
                            value = "0";
                        else
                            value = callBackTimeoutTextBox.Text.Trim();
                        //update value;
                        Utilities.CreateOrUpdateProp(_queue, value, ParameterDefinitions.CallBackEnableTimeCallC);
                    }
                    else if (callBackOptionComboBox.SelectedIndex == 0)
                    {
                        value = "-1";
                        Utilities.CreateOrUpdateProp(_queue, value, ParameterDefinitions.CallBackEnableTimeCallC);
                    }

                    // The callback prefix is stored empty while its box is disabled, which is the
                    // case when callback is off.
                    Utilities.CreateOrUpdateProp(_queue, outbRuleTextBox.Enabled ? outbRuleTextBox.Text.Trim() : string.Empty, ParameterDefinitions.CallBackPrefixCallC);
                    Utilities.CreateOrUpdateProp(_queue, wrapUpTextBox.Text.Trim(), ParameterDefinitions.WrapUpTimeCallC);

                    SaveCallBackNotif();
                }

                // After the first successful save further saves update this queue instead of
                // treating it as new.
                if (_createNew)
                    _createNew = false;

            }
            catch (Exception e)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Writes the notification settings as three queue properties after the queue itself has
        /// been saved.
        /// </summary>
        private void SaveCallBackNotif()
        {
            // save time out call back
            string callBackErrors = string.Empty;
            SOLLAVEX.Configuration.PhoneSystem phoneSystemRoot = SOLLAVEX.Configuration.PhoneSystem.Root;

            // Each checked box adds its Tag and a comma; for example with the first and last boxes
            // checked the value becomes "104,105,". LoadQueue reads it back with Contains.
            if (moreThanSecRadioButton.Checked)
                callBackErrors += string.Format("{0},", moreThanSecRadioButton.Tag);
            if (callBackFailsRadioButton.Checked)
                callBackErrors += string.Format("{0},", callBackFailsRadioButton.Tag);
            if (callBackMadeRadioButton.Checked)
                callBackErrors += string.Format("{0},", callBackMadeRadioButton.Tag);
            if (callLostCheckBox.Checked)
                callBackErrors += string.Format("{0},", callLostCheckBox.Tag);

            // The last argument true is passed for all three notification properties.
            Utilities.CreateOrUpdateProp(_queue, callBackErrors, ParameterDefinitions.QueueErrorCodes, true);
            Utilities.CreateOrUpdateProp(_queue, callBackEmailQueueTextBox.Text.Trim(), ParameterDefinitions.QueueManagerEmailNotif, true);
            Utilities.CreateOrUpdateProp(_queue, timeoutCallBackTextBox.Text.Trim(), ParameterDefinitions.QueueTimeoutNotif, true);
        }

        /// <summary>
        /// Returns false and marks the field at the first failing rule: a recipient is needed if
        /// any notification is checked, and the waiting-time box needs a number of at least 1 when
        /// its box is checked.
        /// </summary>
        private bool ValidateCallbackNotif()
        {
            Utilities.ClearError(callBackEmailQueueTextBox, queueEmailLabel);
            Utilities.ClearError(timeoutCallBackTextBox, moreThanSecRadioButton);

            string recepient = callBackEmailQueueTextBox.Text.Trim();

            // An empty recipient is accepted when no notification box is checked.
            if (recepient == string.Empty)
            {
                if (moreThanSecRadioButton.Checked ||
                    callBackFailsRadioButton.Checked ||
                    callBackMadeRadioButton.Checked ||
                    this.callLostCheckBox.Checked)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.callcnotif.emptymail"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(callBackEmailQueueTextBox, queueEmailLabel);
                    return false;
                }
            }

            if (moreThanSecRadioButton.Checked)
                if (timeoutCallBackTextBox.Text.Trim() == string.Empty || Utilities.StringToInt(timeoutCallBackTextBox.Text.Trim()) < 1 || !Utilities.NumericRegExp.IsMatch(timeoutCallBackTextBox.Text.Trim()))
                {
                    Utilities.SetError(timeoutCallBackTextBox, moreThanSecRadioButton);
                    MessageBox.Show(Base_Controls.Language.GetTranslation("queue.callc.sectimeerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            // The address format only matters when a notification is checked; with none checked an
            // invalid or empty address is accepted.
            if (!ValidEmailAddress(callBackEmailQueueTextBox.Text))
            {
                if (moreThanSecRadioButton.Checked ||
                    callBackFailsRadioButton.Checked || 
                    callBackMadeRadioButton.Checked ||
                    this.callLostCheckBox.Checked)
                {
                    Utilities.SetError(callBackEmailQueueTextBox, queueEmailLabel);
                    MessageBox.Show(string.Format("{0} {1}", Base_Controls.Language.GetTranslation("Please enter valid values for"), Base_Controls.Language.GetTranslation("editext.gen.grp1.email")), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if the emails are valid
        /// </summary>
        /// <param name="emailAddress">the comma separated email addresses</param>
        /// <returns>true if all the emails are valid, false otherwise</returns>
        private bool ValidEmailAddress(string emailAddress)
        {
            try
            {
                string[] addresses = emailAddress.Split(',');
                foreach (string addr in addresses)
                    if (addr.Length > SOLLAVEX.Configuration.Extension.MaxFieldLengthEmailAddress || !Utilities.EmailRegEx.IsMatch(addr.Trim()))
                        return false;
            }
            catch
            {
            }
            return true;
        }        
        
        /// <summary>
        /// Selects the radio button on which the box belongs
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((sender as ComboBox).Tag as RadioButton).Checked = true;
        }

        /// <summary>
        /// Checks the radio button that corresponds to the external destination
        /// </summary>
        private void extNoTextBox_Click(object sender, EventArgs e)
        {
            // Clicking the external number box selects the external destination, as ComboBox_Click
            // does for the combos.
            extNoRadioButton.Checked = true;
        }

        /// <summary>
        /// Turning the intro off disables every control in the intro panel and both the play and
        /// record icons.
        /// </summary>
        private void inPromptsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(this.intoPromptPanel.Controls, !this.inPromptsCheckBox.Checked);
            this.playPromptButton.Enabled = this.inPromptsCheckBox.Checked;
            this.recordInPromptButton.Enabled = this.inPromptsCheckBox.Checked;
        }

        /// <summary>
        /// The interval and its label are enabled only while queue position announcing is on, which
        /// also decides whether SaveSettings checks the interval.
        /// </summary>
        private void anounceQueuePosCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControl(this.announcementIntTextBox, !this.anounceQueuePosCheckBox.Checked);
            Utilities.DisableControl(this.announcementIntLabel, !this.anounceQueuePosCheckBox.Checked);
        }

        /// <summary>
        /// Checks the value of the combo box given the radio button specified
        /// </summary>
        /// <param name="combo">the combo to be checked</param>
        /// <param name="button">the radio button associated to the combo box</param>
        private void SetComboDefValue(ComboBox combo, RadioButton button)
        {
            // Selects the first item when the combo has items but no selection; an empty combo is
            // disabled.
            if (combo.SelectedItem == null && combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            else if (combo.Items.Count == 0)
                Utilities.DisableControl(combo, true);

            // Reassigns the radio button that ComboBox_Click checks through Tag.
            combo.Tag = button;
        }

        /// <summary>
        /// Called with a changed configuration object; anything that is not a DN, or is another DN,
        /// is ignored.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (!(obj is SOLLAVEX.Configuration.DN))
                return;

            // Reference comparison: only the very object being edited triggers a reaction.
            if (obj as SOLLAVEX.Configuration.DN == _queue)
            {
                try
                {
                    // When updated is false the queue was removed elsewhere, so the user is told
                    // and the view returns to the default page; otherwise the updated object
                    // replaces _queue.
                    if (!updated)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("The Queue was deleted by other session. Please check the other users connected to the interface"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
                    }
                    else
                        _queue = obj as SOLLAVEX.Configuration.Queue;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void callBackOptionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Option 0 empties the prefix, disables the outbound panel and hides the timeout box;
            // the help icon returns to its saved spot.
            if (callBackOptionComboBox.SelectedIndex == 0)
            {
                this.outbRuleTextBox.Text = string.Empty;
                Utilities.DisableControls(this.outbCallBckPanel.Controls, true);
                this.callBackTimeoutTextBox.Visible = false;
                this.callBackOptIButton.Location = new System.Drawing.Point(_iButtonX, _iButtonY);
            }
            else
                if (callBackOptionComboBox.SelectedIndex == 1)
                {
                    Utilities.DisableControls(this.outbCallBckPanel.Controls, false);
                    this.callBackTimeoutTextBox.Visible = false;
                    this.callBackOptIButton.Location = new System.Drawing.Point(_iButtonX, _iButtonY);
                }
                else
                {
                    // Option 2 shows the timeout box at the icon's old place and moves the icon
                    // right to make room; the box gets 600 unless a stored timeout was loaded.
                    Utilities.DisableControls(this.outbCallBckPanel.Controls, false);
                    this.callBackTimeoutTextBox.Visible = true;
                    if (!_callTimeHasVal)
                        this.callBackTimeoutTextBox.Text = "600";
                    this.callBackOptIButton.Location = new System.Drawing.Point(641, 2);
                }
        }

        /// <summary>
        /// Each click flips the reset property between "0" and "1", or creates it as "1" when it is
        /// missing, so any change of that value marks a reset request.
        /// </summary>
        private void resetStatisticsButton_Click(object sender, EventArgs e)
        {
            if (_queue != null)
                _queue.Refresh();
            SOLLAVEX.Configuration.DNProperty prop = _queue.GetPropertyByName(ParameterDefinitions.ResetStatsCallC.Name);
            if (prop == null)
                Utilities.CreateOrUpdateProp(_queue, "1", ParameterDefinitions.ResetStatsCallC, true);
            else
            {
                string propVal = prop.Value;
                // Example: a stored "0" becomes "1", and "1" or any other value becomes "0"; the
                // property is saved and then refreshed.
                prop.Value = propVal.Equals("0") ? "1" : "0";
                prop.Save();
                prop.Refresh();
            }
        }

        /// <summary>
        /// Unchecking the waiting-time notification empties its seconds box and disables it.
        /// </summary>
        private void moreThanSecRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!moreThanSecRadioButton.Checked)
            {
                this.timeoutCallBackTextBox.Text = string.Empty;
                Utilities.DisableControl(timeoutCallBackTextBox, true);
            }
            else
                Utilities.DisableControl(this.timeoutCallBackTextBox, false);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The three dialogs are disposed whatever the disposing flag is, before the designer
            // components and the base control.
            if (_chooseFileDlg != null)
                _chooseFileDlg.Dispose();
            if (_recordPrompt != null)
                _recordPrompt.Dispose();
            if (_playMediaPrompt != null)
                _playMediaPrompt.Dispose();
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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources17 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources18 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources19 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources20 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources21 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources22 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources23 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources24 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources25 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources26 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources27 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources28 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources29 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.anounceQueuePosCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.inPromptsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.virtExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.label13 = new Gizmox.WebGUI.Forms.Label();
            this.introPromptLabel = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.extListBox = new WebGuiInterface.user_controls.SortableListBox();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.pollingStrategyComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.pollingStrategyLabel = new Gizmox.WebGUI.Forms.Label();
            this.pollingStrategyIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.NameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RingTimeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.timeOutLabel = new Gizmox.WebGUI.Forms.Label();
            this.ringTimeoutTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameLabel = new Gizmox.WebGUI.Forms.Label();
            this.virMachNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.membListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
            this.downButton = new Gizmox.WebGUI.Forms.Button();
            this.upButton = new Gizmox.WebGUI.Forms.Button();
            this.addExtButton = new Gizmox.WebGUI.Forms.Button();
            this.remExtButton = new Gizmox.WebGUI.Forms.Button();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.label7 = new Gizmox.WebGUI.Forms.Label();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox3 = new Gizmox.WebGUI.Forms.GroupBox();
            this.ForwardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.noneRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.extRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ringGrqComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.rgQueueRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ivrRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.vmailRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.digRecComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.maxWaitTimeLabel = new Gizmox.WebGUI.Forms.Label();
            this.maxWaitTimeTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.browsePromptsButton = new Gizmox.WebGUI.Forms.Button();
            this.inPromptsFileTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label11 = new Gizmox.WebGUI.Forms.Label();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.otherSettingsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.recordMusicPromptButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.playMusicButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueWaitIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.MusicOnHoldIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IntervalIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueuePositionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.EnablePromptIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.intoPromptPanel = new Gizmox.WebGUI.Forms.Panel();
            this.PromptFileIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.playPromptButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.recordInPromptButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.musicHoldPromptLabel = new Gizmox.WebGUI.Forms.Label();
            this.musicOnHoldTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.browseMusicButton = new Gizmox.WebGUI.Forms.Button();
            this.announcementIntLabel = new Gizmox.WebGUI.Forms.Label();
            this.announcementIntTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.callcenterGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.callBackNotifGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.waitingIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.emailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callmadeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.failIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callBackMadeRadioButton = new Gizmox.WebGUI.Forms.CheckBox();
            this.callBackFailsRadioButton = new Gizmox.WebGUI.Forms.CheckBox();
            this.moreThanSecRadioButton = new Gizmox.WebGUI.Forms.CheckBox();
            this.timeoutCallBackTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callBackEmailQueueTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.queueEmailLabel = new Gizmox.WebGUI.Forms.Label();
            this.outbCallBckPanel = new Gizmox.WebGUI.Forms.Panel();
            this.outbRuleTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callBckDialOutLabel = new Gizmox.WebGUI.Forms.Label();
            this.callbckdialIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callBackOptPanel = new Gizmox.WebGUI.Forms.Panel();
            this.callBackOptIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callBackOptionLabel = new Gizmox.WebGUI.Forms.Label();
            this.callBackTimeoutTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callBackOptionComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.resetPanel = new Gizmox.WebGUI.Forms.Panel();
            this.resetIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.restartStatLabel = new Gizmox.WebGUI.Forms.Label();
            this.resetStatisticsButton = new Gizmox.WebGUI.Forms.Button();
            this.callCHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.wrapUpTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.wrapUpLabel = new Gizmox.WebGUI.Forms.Label();
            this.wraptimpeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callLostIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.callLostCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // anounceQueuePosCheckBox
            // 
            this.anounceQueuePosCheckBox.Checked = false;
            this.anounceQueuePosCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.anounceQueuePosCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.anounceQueuePosCheckBox.Location = new System.Drawing.Point(334, 90);
            this.anounceQueuePosCheckBox.Name = "anounceQueuePosCheckBox";
            this.anounceQueuePosCheckBox.Size = new System.Drawing.Size(15, 16);
            this.anounceQueuePosCheckBox.TabIndex = 30;
            this.anounceQueuePosCheckBox.ThreeState = false;
            this.anounceQueuePosCheckBox.CheckedChanged += new System.EventHandler(this.anounceQueuePosCheckBox_CheckedChanged);
            // 
            // inPromptsCheckBox
            // 
            this.inPromptsCheckBox.Checked = false;
            this.inPromptsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.inPromptsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.inPromptsCheckBox.Location = new System.Drawing.Point(334, 44);
            this.inPromptsCheckBox.Name = "inPromptsCheckBox";
            this.inPromptsCheckBox.Size = new System.Drawing.Size(15, 16);
            this.inPromptsCheckBox.TabIndex = 25;
            this.inPromptsCheckBox.ThreeState = false;
            this.inPromptsCheckBox.CheckedChanged += new System.EventHandler(this.inPromptsCheckBox_CheckedChanged);
            // 
            // virtExtLabel
            // 
            this.virtExtLabel.Location = new System.Drawing.Point(24, 45);
            this.virtExtLabel.Name = "virtExtLabel";
            this.virtExtLabel.Size = new System.Drawing.Size(304, 16);
            this.virtExtLabel.TabIndex = 1;
            this.virtExtLabel.Text = "queue.gb2.virtext";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(24, 91);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(305, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "queue.gb5.annpos";
            // 
            // introPromptLabel
            // 
            this.introPromptLabel.Location = new System.Drawing.Point(2, 6);
            this.introPromptLabel.Name = "introPromptLabel";
            this.introPromptLabel.Size = new System.Drawing.Size(277, 16);
            this.introPromptLabel.TabIndex = 0;
            this.introPromptLabel.Text = "queue.gb5.introl";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(788, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "queue.gb2.hlplb";
            // 
            // extListBox
            // 
            this.extListBox.Location = new System.Drawing.Point(24, 74);
            this.extListBox.Name = "extListBox";
            this.extListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.extListBox.Size = new System.Drawing.Size(193, 95);
            this.extListBox.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.pollingStrategyComboBox);
            this.groupBox1.Controls.Add(this.pollingStrategyLabel);
            this.groupBox1.Controls.Add(this.pollingStrategyIButton);
            this.groupBox1.Controls.Add(this.VirtualNumberIButton);
            this.groupBox1.Controls.Add(this.NameIButton);
            this.groupBox1.Controls.Add(this.RingTimeIButton);
            this.groupBox1.Controls.Add(this.timeOutLabel);
            this.groupBox1.Controls.Add(this.ringTimeoutTextBox);
            this.groupBox1.Controls.Add(this.nameTextBox);
            this.groupBox1.Controls.Add(this.nameLabel);
            this.groupBox1.Controls.Add(this.virMachNoTextBox);
            this.groupBox1.Controls.Add(this.virtExtLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(5, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(877, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "queue.gb2.title";
            // 
            // pollingStrategyComboBox
            // 
            this.pollingStrategyComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.pollingStrategyComboBox.Location = new System.Drawing.Point(334, 89);
            this.pollingStrategyComboBox.Name = "pollingStrategyComboBox";
            this.pollingStrategyComboBox.Size = new System.Drawing.Size(179, 21);
            this.pollingStrategyComboBox.TabIndex = 3;
            this.pollingStrategyComboBox.Text = "comboBox1";
            // 
            // pollingStrategyLabel
            // 
            this.pollingStrategyLabel.Location = new System.Drawing.Point(24, 90);
            this.pollingStrategyLabel.Name = "pollingStrategyLabel";
            this.pollingStrategyLabel.Size = new System.Drawing.Size(304, 16);
            this.pollingStrategyLabel.TabIndex = 1;
            this.pollingStrategyLabel.Text = "queue.gb2.polling";
            // 
            // pollingStrategyIButton
            // 
            resources.File = "help3.png";
            this.pollingStrategyIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources));
            this.pollingStrategyIButton.Location = new System.Drawing.Point(519, 89);
            this.pollingStrategyIButton.Name = "pollingStrategyIButton";
            this.pollingStrategyIButton.Size = new System.Drawing.Size(22, 17);
            this.pollingStrategyIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pollingStrategyIButton.TabIndex = 4;
            this.pollingStrategyIButton.Text = "CallQ.pollingStrategyIButton";
            // 
            // VirtualNumberIButton
            // 
            resources2.File = "help3.png";
            this.VirtualNumberIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources2));
            this.VirtualNumberIButton.Location = new System.Drawing.Point(519, 42);
            this.VirtualNumberIButton.Name = "VirtualNumberIButton";
            this.VirtualNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualNumberIButton.TabIndex = 4;
            this.VirtualNumberIButton.Text = "CallQ.VirtualNumberIButton";
            // 
            // NameIButton
            // 
            resources3.File = "help3.png";
            this.NameIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources3));
            this.NameIButton.Location = new System.Drawing.Point(519, 65);
            this.NameIButton.Name = "NameIButton";
            this.NameIButton.Size = new System.Drawing.Size(22, 17);
            this.NameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.NameIButton.TabIndex = 4;
            this.NameIButton.Text = "Callq.NameIButton";
            // 
            // RingTimeIButton
            // 
            resources4.File = "help3.png";
            this.RingTimeIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources4));
            this.RingTimeIButton.Location = new System.Drawing.Point(430, 113);
            this.RingTimeIButton.Name = "RingTimeIButton";
            this.RingTimeIButton.Size = new System.Drawing.Size(22, 17);
            this.RingTimeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RingTimeIButton.TabIndex = 4;
            this.RingTimeIButton.Text = "CallQ.RingTimeIButton";
            // 
            // timeOutLabel
            // 
            this.timeOutLabel.Location = new System.Drawing.Point(25, 114);
            this.timeOutLabel.Name = "timeOutLabel";
            this.timeOutLabel.Size = new System.Drawing.Size(304, 16);
            this.timeOutLabel.TabIndex = 1;
            this.timeOutLabel.Text = "queue.gb2.ringtime";
            // 
            // ringTimeoutTextBox
            // 
            this.ringTimeoutTextBox.Location = new System.Drawing.Point(334, 113);
            this.ringTimeoutTextBox.Name = "ringTimeoutTextBox";
            this.ringTimeoutTextBox.Size = new System.Drawing.Size(90, 20);
            this.ringTimeoutTextBox.TabIndex = 4;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(334, 66);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(179, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(24, 68);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(304, 16);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "queue.gb2.name";
            // 
            // virMachNoTextBox
            // 
            this.virMachNoTextBox.Location = new System.Drawing.Point(334, 43);
            this.virMachNoTextBox.Name = "virMachNoTextBox";
            this.virMachNoTextBox.Size = new System.Drawing.Size(179, 20);
            this.virMachNoTextBox.TabIndex = 1;
            // 
            // membListBox
            // 
            this.membListBox.Location = new System.Drawing.Point(320, 74);
            this.membListBox.Name = "membListBox";
            this.membListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.membListBox.Size = new System.Drawing.Size(193, 95);
            this.membListBox.TabIndex = 9;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.downButton);
            this.groupBox2.Controls.Add(this.upButton);
            this.groupBox2.Controls.Add(this.addExtButton);
            this.groupBox2.Controls.Add(this.remExtButton);
            this.groupBox2.Controls.Add(this.extListBox);
            this.groupBox2.Controls.Add(this.membListBox);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(5, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(877, 177);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.Text = "queue.gb3.title";
            // 
            // downButton
            // 
            this.downButton.Location = new System.Drawing.Point(527, 125);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(75, 23);
            this.downButton.TabIndex = 11;
            this.downButton.Text = "queue.gb3.dwnbtn";
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            this.upButton.Location = new System.Drawing.Point(527, 96);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(75, 23);
            this.upButton.TabIndex = 10;
            this.upButton.Text = "queue.gb3.upbtn";
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // addExtButton
            // 
            this.addExtButton.Location = new System.Drawing.Point(231, 96);
            this.addExtButton.Name = "addExtButton";
            this.addExtButton.Size = new System.Drawing.Size(75, 23);
            this.addExtButton.TabIndex = 7;
            this.addExtButton.Text = "queue.gb3.addbtn";
            this.addExtButton.Click += new System.EventHandler(this.addExtButton_Click);
            // 
            // remExtButton
            // 
            this.remExtButton.Location = new System.Drawing.Point(231, 125);
            this.remExtButton.Name = "remExtButton";
            this.remExtButton.Size = new System.Drawing.Size(75, 23);
            this.remExtButton.TabIndex = 8;
            this.remExtButton.Text = "queue.gb3.rmbtn";
            this.remExtButton.Click += new System.EventHandler(this.remExtButton_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(317, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "queue.gb3.membtn";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(21, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "queue.gb3.exts";
            // 
            // label6
            // 
            this.label6.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.label6.Location = new System.Drawing.Point(7, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(863, 30);
            this.label6.TabIndex = 0;
            this.label6.Text = "queue.gb3.hlplb";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.ForwardIButton);
            this.groupBox3.Controls.Add(this.VoiceMailIButton);
            this.groupBox3.Controls.Add(this.IVRIButton);
            this.groupBox3.Controls.Add(this.QueueIButton);
            this.groupBox3.Controls.Add(this.ExtensionIButton);
            this.groupBox3.Controls.Add(this.noneRadioButton);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.extRadioButton);
            this.groupBox3.Controls.Add(this.extComboBox);
            this.groupBox3.Controls.Add(this.extNoRadioButton);
            this.groupBox3.Controls.Add(this.ringGrqComboBox);
            this.groupBox3.Controls.Add(this.extNoTextBox);
            this.groupBox3.Controls.Add(this.rgQueueRadioButton);
            this.groupBox3.Controls.Add(this.ivrRadioButton);
            this.groupBox3.Controls.Add(this.vmailRadioButton);
            this.groupBox3.Controls.Add(this.digRecComboBox);
            this.groupBox3.Controls.Add(this.voiceMComboBox);
            this.groupBox3.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(5, 354);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(877, 191);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.Text = "queue.gb4.title";
            // 
            // ForwardIButton
            // 
            resources5.File = "help3.png";
            this.ForwardIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources5));
            this.ForwardIButton.Location = new System.Drawing.Point(430, 164);
            this.ForwardIButton.Name = "ForwardIButton";
            this.ForwardIButton.Size = new System.Drawing.Size(22, 17);
            this.ForwardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ForwardIButton.TabIndex = 4;
            this.ForwardIButton.Text = "CallQ.ForwardIButton";
            // 
            // VoiceMailIButton
            // 
            resources6.File = "help3.png";
            this.VoiceMailIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources6));
            this.VoiceMailIButton.Location = new System.Drawing.Point(565, 137);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "CallQ.VoiceMailIButton";
            // 
            // IVRIButton
            // 
            resources7.File = "help3.png";
            this.IVRIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources7));
            this.IVRIButton.Location = new System.Drawing.Point(565, 114);
            this.IVRIButton.Name = "IVRIButton";
            this.IVRIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRIButton.TabIndex = 4;
            this.IVRIButton.Text = "CallQ.IVRIButton";
            // 
            // QueueIButton
            // 
            resources8.File = "help3.png";
            this.QueueIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources8));
            this.QueueIButton.Location = new System.Drawing.Point(565, 91);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "CallQ.QueueIButton";
            // 
            // ExtensionIButton
            // 
            resources9.File = "help3.png";
            this.ExtensionIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources9));
            this.ExtensionIButton.Location = new System.Drawing.Point(565, 68);
            this.ExtensionIButton.Name = "ExtensionIButton";
            this.ExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtensionIButton.TabIndex = 4;
            this.ExtensionIButton.Text = "Callq.ExtensionIButton";
            // 
            // noneRadioButton
            // 
            this.noneRadioButton.Location = new System.Drawing.Point(24, 45);
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.Size = new System.Drawing.Size(304, 17);
            this.noneRadioButton.TabIndex = 13;
            this.noneRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_NONE));
            this.noneRadioButton.Text = "endcll";
            this.noneRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(861, 20);
            this.label9.TabIndex = 0;
            this.label9.Text = "queue.gb4.hlplb";
            // 
            // extRadioButton
            // 
            this.extRadioButton.Checked = true;
            this.extRadioButton.Location = new System.Drawing.Point(24, 69);
            this.extRadioButton.Name = "extRadioButton";
            this.extRadioButton.Size = new System.Drawing.Size(304, 17);
            this.extRadioButton.TabIndex = 14;
            this.extRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_EXTENSION));
            this.extRadioButton.Text = "cnntoext";
            this.extRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extComboBox
            // 
            this.extComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extComboBox.DropDownWidth = 226;
            this.extComboBox.Location = new System.Drawing.Point(334, 68);
            this.extComboBox.Name = "extComboBox";
            this.extComboBox.Size = new System.Drawing.Size(225, 21);
            this.extComboBox.TabIndex = 15;
            this.extComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extNoRadioButton
            // 
            this.extNoRadioButton.Location = new System.Drawing.Point(24, 165);
            this.extNoRadioButton.Name = "extNoRadioButton";
            this.extNoRadioButton.Size = new System.Drawing.Size(304, 17);
            this.extNoRadioButton.TabIndex = 22;
            this.extNoRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_EXTERNAL));
            this.extNoRadioButton.Text = "fwoutnum";
            this.extNoRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // ringGrqComboBox
            // 
            this.ringGrqComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringGrqComboBox.DropDownWidth = 226;
            this.ringGrqComboBox.Location = new System.Drawing.Point(334, 92);
            this.ringGrqComboBox.Name = "ringGrqComboBox";
            this.ringGrqComboBox.Size = new System.Drawing.Size(225, 21);
            this.ringGrqComboBox.TabIndex = 17;
            this.ringGrqComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new System.Drawing.Point(334, 164);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(90, 20);
            this.extNoTextBox.TabIndex = 23;
            this.extNoTextBox.Click += new System.EventHandler(this.extNoTextBox_Click);
            // 
            // rgQueueRadioButton
            // 
            this.rgQueueRadioButton.Location = new System.Drawing.Point(24, 93);
            this.rgQueueRadioButton.Name = "rgQueueRadioButton";
            this.rgQueueRadioButton.Size = new System.Drawing.Size(304, 17);
            this.rgQueueRadioButton.TabIndex = 16;
            this.rgQueueRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_QUEUE));
            this.rgQueueRadioButton.Text = "cnntoqueue";
            this.rgQueueRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // ivrRadioButton
            // 
            this.ivrRadioButton.Location = new System.Drawing.Point(24, 117);
            this.ivrRadioButton.Name = "ivrRadioButton";
            this.ivrRadioButton.Size = new System.Drawing.Size(304, 17);
            this.ivrRadioButton.TabIndex = 18;
            this.ivrRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_DIGITALRECEPTIONIST));
            this.ivrRadioButton.Text = "cnntodr";
            this.ivrRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // vmailRadioButton
            // 
            this.vmailRadioButton.Location = new System.Drawing.Point(24, 141);
            this.vmailRadioButton.Name = "vmailRadioButton";
            this.vmailRadioButton.Size = new System.Drawing.Size(304, 17);
            this.vmailRadioButton.TabIndex = 20;
            this.vmailRadioButton.Tag = ((System.Object)(SOLLAVEX.Configuration.DestinationType.DT_VOICEMAIL));
            this.vmailRadioButton.Text = "vmbxext";
            this.vmailRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // digRecComboBox
            // 
            this.digRecComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.digRecComboBox.DropDownWidth = 226;
            this.digRecComboBox.Location = new System.Drawing.Point(334, 116);
            this.digRecComboBox.Name = "digRecComboBox";
            this.digRecComboBox.Size = new System.Drawing.Size(225, 21);
            this.digRecComboBox.TabIndex = 19;
            this.digRecComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMComboBox
            // 
            this.voiceMComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMComboBox.DropDownWidth = 226;
            this.voiceMComboBox.Location = new System.Drawing.Point(334, 140);
            this.voiceMComboBox.Name = "voiceMComboBox";
            this.voiceMComboBox.Size = new System.Drawing.Size(225, 21);
            this.voiceMComboBox.TabIndex = 21;
            this.voiceMComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // maxWaitTimeLabel
            // 
            this.maxWaitTimeLabel.Location = new System.Drawing.Point(25, 160);
            this.maxWaitTimeLabel.Name = "maxWaitTimeLabel";
            this.maxWaitTimeLabel.Size = new System.Drawing.Size(304, 16);
            this.maxWaitTimeLabel.TabIndex = 0;
            this.maxWaitTimeLabel.Text = "queue.gb5.qwaittime";
            // 
            // maxWaitTimeTextBox
            // 
            this.maxWaitTimeTextBox.Location = new System.Drawing.Point(334, 157);
            this.maxWaitTimeTextBox.Name = "maxWaitTimeTextBox";
            this.maxWaitTimeTextBox.Size = new System.Drawing.Size(90, 20);
            this.maxWaitTimeTextBox.TabIndex = 36;
            // 
            // browsePromptsButton
            // 
            this.browsePromptsButton.Location = new System.Drawing.Point(498, 2);
            this.browsePromptsButton.Name = "browsePromptsButton";
            this.browsePromptsButton.Size = new System.Drawing.Size(86, 23);
            this.browsePromptsButton.TabIndex = 27;
            this.browsePromptsButton.Text = "addbtn";
            this.browsePromptsButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // inPromptsFileTextBox
            // 
            this.inPromptsFileTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inPromptsFileTextBox.Location = new System.Drawing.Point(312, 3);
            this.inPromptsFileTextBox.Name = "inPromptsFileTextBox";
            this.inPromptsFileTextBox.ReadOnly = true;
            this.inPromptsFileTextBox.Size = new System.Drawing.Size(179, 21);
            this.inPromptsFileTextBox.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(24, 45);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(277, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "queue.gb5.enintoprmpt";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(845, 19);
            this.label10.TabIndex = 0;
            this.label10.Text = "queue.gb5.hlplb";
            // 
            // otherSettingsGroupBox
            // 
            this.otherSettingsGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.otherSettingsGroupBox.Controls.Add(this.recordMusicPromptButton);
            this.otherSettingsGroupBox.Controls.Add(this.playMusicButton);
            this.otherSettingsGroupBox.Controls.Add(this.QueueWaitIButton);
            this.otherSettingsGroupBox.Controls.Add(this.MusicOnHoldIButton);
            this.otherSettingsGroupBox.Controls.Add(this.IntervalIButton);
            this.otherSettingsGroupBox.Controls.Add(this.QueuePositionIButton);
            this.otherSettingsGroupBox.Controls.Add(this.EnablePromptIButton);
            this.otherSettingsGroupBox.Controls.Add(this.intoPromptPanel);
            this.otherSettingsGroupBox.Controls.Add(this.musicHoldPromptLabel);
            this.otherSettingsGroupBox.Controls.Add(this.musicOnHoldTextBox);
            this.otherSettingsGroupBox.Controls.Add(this.browseMusicButton);
            this.otherSettingsGroupBox.Controls.Add(this.maxWaitTimeLabel);
            this.otherSettingsGroupBox.Controls.Add(this.announcementIntLabel);
            this.otherSettingsGroupBox.Controls.Add(this.maxWaitTimeTextBox);
            this.otherSettingsGroupBox.Controls.Add(this.announcementIntTextBox);
            this.otherSettingsGroupBox.Controls.Add(this.anounceQueuePosCheckBox);
            this.otherSettingsGroupBox.Controls.Add(this.inPromptsCheckBox);
            this.otherSettingsGroupBox.Controls.Add(this.label13);
            this.otherSettingsGroupBox.Controls.Add(this.label11);
            this.otherSettingsGroupBox.Controls.Add(this.label10);
            this.otherSettingsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.otherSettingsGroupBox.Location = new System.Drawing.Point(5, 551);
            this.otherSettingsGroupBox.Name = "otherSettingsGroupBox";
            this.otherSettingsGroupBox.Size = new System.Drawing.Size(877, 184);
            this.otherSettingsGroupBox.TabIndex = 24;
            this.otherSettingsGroupBox.Text = "queue.gb5.title";
            // 
            // recordMusicPromptButton
            // 
            resources10.File = "ico-call-record.png";
            this.recordMusicPromptButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources10));
            this.recordMusicPromptButton.Location = new System.Drawing.Point(635, 135);
            this.recordMusicPromptButton.Name = "recordMusicPromptButton";
            this.recordMusicPromptButton.Size = new System.Drawing.Size(22, 17);
            this.recordMusicPromptButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.recordMusicPromptButton.TabIndex = 0;
            this.recordMusicPromptButton.Text = "record.dlg.recordinfo";
            this.recordMusicPromptButton.Click += new System.EventHandler(this.RecordMediaFile_Click);
            // 
            // playMusicButton
            // 
            resources11.File = "ico-play.png";
            this.playMusicButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources11));
            this.playMusicButton.Location = new System.Drawing.Point(612, 135);
            this.playMusicButton.Name = "playMusicButton";
            this.playMusicButton.Size = new System.Drawing.Size(22, 17);
            this.playMusicButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.playMusicButton.TabIndex = 0;
            this.playMusicButton.Text = "record.dlg.playinfo";
            this.playMusicButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // QueueWaitIButton
            // 
            resources12.File = "help3.png";
            this.QueueWaitIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources12));
            this.QueueWaitIButton.Location = new System.Drawing.Point(430, 157);
            this.QueueWaitIButton.Name = "QueueWaitIButton";
            this.QueueWaitIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueWaitIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueWaitIButton.TabIndex = 4;
            this.QueueWaitIButton.Text = "CallQ.QueueWaitIButton";
            // 
            // MusicOnHoldIButton
            // 
            resources13.File = "help3.png";
            this.MusicOnHoldIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources13));
            this.MusicOnHoldIButton.Location = new System.Drawing.Point(658, 135);
            this.MusicOnHoldIButton.Name = "MusicOnHoldIButton";
            this.MusicOnHoldIButton.Size = new System.Drawing.Size(22, 17);
            this.MusicOnHoldIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.MusicOnHoldIButton.TabIndex = 4;
            this.MusicOnHoldIButton.Text = "CallQ.MusicOnHoldIButton";
            // 
            // IntervalIButton
            // 
            resources14.File = "help3.png";
            this.IntervalIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources14));
            this.IntervalIButton.Location = new System.Drawing.Point(430, 110);
            this.IntervalIButton.Name = "IntervalIButton";
            this.IntervalIButton.Size = new System.Drawing.Size(22, 17);
            this.IntervalIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IntervalIButton.TabIndex = 4;
            this.IntervalIButton.Text = "CallQ.IntervalIButton";
            // 
            // QueuePositionIButton
            // 
            resources15.File = "help3.png";
            this.QueuePositionIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources15));
            this.QueuePositionIButton.Location = new System.Drawing.Point(355, 90);
            this.QueuePositionIButton.Name = "QueuePositionIButton";
            this.QueuePositionIButton.Size = new System.Drawing.Size(22, 17);
            this.QueuePositionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueuePositionIButton.TabIndex = 4;
            this.QueuePositionIButton.Text = "CallQ.QueuePositionIButton";
            // 
            // EnablePromptIButton
            // 
            resources16.File = "help3.png";
            this.EnablePromptIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources16));
            this.EnablePromptIButton.Location = new System.Drawing.Point(355, 43);
            this.EnablePromptIButton.Name = "EnablePromptIButton";
            this.EnablePromptIButton.Size = new System.Drawing.Size(22, 17);
            this.EnablePromptIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.EnablePromptIButton.TabIndex = 4;
            this.EnablePromptIButton.Text = "CallQ.EnablePromptIButton";
            // 
            // intoPromptPanel
            // 
            this.intoPromptPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.intoPromptPanel.Controls.Add(this.PromptFileIButton);
            this.intoPromptPanel.Controls.Add(this.inPromptsFileTextBox);
            this.intoPromptPanel.Controls.Add(this.playPromptButton);
            this.intoPromptPanel.Controls.Add(this.recordInPromptButton);
            this.intoPromptPanel.Controls.Add(this.introPromptLabel);
            this.intoPromptPanel.Controls.Add(this.browsePromptsButton);
            this.intoPromptPanel.Location = new System.Drawing.Point(22, 62);
            this.intoPromptPanel.Name = "intoPromptPanel";
            this.intoPromptPanel.Size = new System.Drawing.Size(849, 26);
            this.intoPromptPanel.TabIndex = 26;
            // 
            // PromptFileIButton
            // 
            resources17.File = "help3.png";
            this.PromptFileIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources17));
            this.PromptFileIButton.Location = new System.Drawing.Point(636, 5);
            this.PromptFileIButton.Name = "PromptFileIButton";
            this.PromptFileIButton.Size = new System.Drawing.Size(22, 17);
            this.PromptFileIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PromptFileIButton.TabIndex = 4;
            this.PromptFileIButton.Text = "CallQ.PromptFileIButton";
            // 
            // playPromptButton
            // 
            resources18.File = "ico-play.png";
            this.playPromptButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources18));
            this.playPromptButton.Location = new System.Drawing.Point(590, 5);
            this.playPromptButton.Name = "playPromptButton";
            this.playPromptButton.Size = new System.Drawing.Size(22, 17);
            this.playPromptButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.playPromptButton.TabIndex = 0;
            this.playPromptButton.Text = "record.dlg.playinfo";
            this.playPromptButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // recordInPromptButton
            // 
            resources19.File = "ico-call-record.png";
            this.recordInPromptButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources19));
            this.recordInPromptButton.Location = new System.Drawing.Point(613, 5);
            this.recordInPromptButton.Name = "recordInPromptButton";
            this.recordInPromptButton.Size = new System.Drawing.Size(22, 17);
            this.recordInPromptButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.recordInPromptButton.TabIndex = 0;
            this.recordInPromptButton.Text = "record.dlg.recordinfo";
            this.recordInPromptButton.Click += new System.EventHandler(this.RecordMediaFile_Click);
            // 
            // musicHoldPromptLabel
            // 
            this.musicHoldPromptLabel.Location = new System.Drawing.Point(24, 137);
            this.musicHoldPromptLabel.Name = "musicHoldPromptLabel";
            this.musicHoldPromptLabel.Size = new System.Drawing.Size(305, 16);
            this.musicHoldPromptLabel.TabIndex = 0;
            this.musicHoldPromptLabel.Text = "queue.gb5.mschold";
            // 
            // musicOnHoldTextBox
            // 
            this.musicOnHoldTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.musicOnHoldTextBox.Location = new System.Drawing.Point(334, 133);
            this.musicOnHoldTextBox.Name = "musicOnHoldTextBox";
            this.musicOnHoldTextBox.ReadOnly = true;
            this.musicOnHoldTextBox.Size = new System.Drawing.Size(179, 21);
            this.musicOnHoldTextBox.TabIndex = 32;
            // 
            // browseMusicButton
            // 
            this.browseMusicButton.Location = new System.Drawing.Point(520, 132);
            this.browseMusicButton.Name = "browseMusicButton";
            this.browseMusicButton.Size = new System.Drawing.Size(86, 23);
            this.browseMusicButton.TabIndex = 33;
            this.browseMusicButton.Text = "addbtn";
            this.browseMusicButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // announcementIntLabel
            // 
            this.announcementIntLabel.Location = new System.Drawing.Point(24, 114);
            this.announcementIntLabel.Name = "announcementIntLabel";
            this.announcementIntLabel.Size = new System.Drawing.Size(305, 16);
            this.announcementIntLabel.TabIndex = 0;
            this.announcementIntLabel.Text = "queue.gb5.annint";
            // 
            // announcementIntTextBox
            // 
            this.announcementIntTextBox.Location = new System.Drawing.Point(334, 110);
            this.announcementIntTextBox.Name = "announcementIntTextBox";
            this.announcementIntTextBox.Size = new System.Drawing.Size(90, 20);
            this.announcementIntTextBox.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.Location = new System.Drawing.Point(27, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(807, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "queue.title";
            // 
            // phonePictureBox
            // 
            resources20.File = "Call_Queue-16x16.png";
            this.phonePictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources20));
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(15, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 50;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(96, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 51;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(177, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 52;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Location = new System.Drawing.Point(632, 1023);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(254, 31);
            this.panel1.TabIndex = 49;
            // 
            // callcenterGroupBox
            // 
            this.callcenterGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.callcenterGroupBox.Controls.Add(this.callBackNotifGroupBox);
            this.callcenterGroupBox.Controls.Add(this.outbCallBckPanel);
            this.callcenterGroupBox.Controls.Add(this.callBackOptPanel);
            this.callcenterGroupBox.Controls.Add(this.resetPanel);
            this.callcenterGroupBox.Controls.Add(this.callCHlpLabel);
            this.callcenterGroupBox.Controls.Add(this.wrapUpTextBox);
            this.callcenterGroupBox.Controls.Add(this.wrapUpLabel);
            this.callcenterGroupBox.Controls.Add(this.wraptimpeIButton);
            this.callcenterGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.callcenterGroupBox.Location = new System.Drawing.Point(5, 741);
            this.callcenterGroupBox.Name = "callcenterGroupBox";
            this.callcenterGroupBox.Size = new System.Drawing.Size(877, 276);
            this.callcenterGroupBox.TabIndex = 37;
            this.callcenterGroupBox.Text = "queue.callc.grptitle";
            // 
            // callBackNotifGroupBox
            // 
            this.callBackNotifGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.callBackNotifGroupBox.Controls.Add(this.callLostCheckBox);
            this.callBackNotifGroupBox.Controls.Add(this.callLostIButton);
            this.callBackNotifGroupBox.Controls.Add(this.waitingIButton);
            this.callBackNotifGroupBox.Controls.Add(this.emailIButton);
            this.callBackNotifGroupBox.Controls.Add(this.callmadeIButton);
            this.callBackNotifGroupBox.Controls.Add(this.failIButton);
            this.callBackNotifGroupBox.Controls.Add(this.callBackMadeRadioButton);
            this.callBackNotifGroupBox.Controls.Add(this.callBackFailsRadioButton);
            this.callBackNotifGroupBox.Controls.Add(this.moreThanSecRadioButton);
            this.callBackNotifGroupBox.Controls.Add(this.timeoutCallBackTextBox);
            this.callBackNotifGroupBox.Controls.Add(this.callBackEmailQueueTextBox);
            this.callBackNotifGroupBox.Controls.Add(this.queueEmailLabel);
            this.callBackNotifGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.callBackNotifGroupBox.Location = new System.Drawing.Point(7, 135);
            this.callBackNotifGroupBox.Name = "callBackNotifGroupBox";
            this.callBackNotifGroupBox.Size = new System.Drawing.Size(862, 135);
            this.callBackNotifGroupBox.TabIndex = 43;
            this.callBackNotifGroupBox.Text = "queue.callcnotif.grptxt";
            // 
            // waitingIButton
            // 
            resources21.File = "help3.png";
            this.waitingIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources21));
            this.waitingIButton.Location = new System.Drawing.Point(512, 42);
            this.waitingIButton.Name = "waitingIButton";
            this.waitingIButton.Size = new System.Drawing.Size(22, 17);
            this.waitingIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.waitingIButton.TabIndex = 4;
            this.waitingIButton.Text = "queue.callcnotif.waitingIButton";
            // 
            // emailIButton
            // 
            resources22.File = "help3.png";
            this.emailIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources22));
            this.emailIButton.Location = new System.Drawing.Point(512, 19);
            this.emailIButton.Name = "emailIButton";
            this.emailIButton.Size = new System.Drawing.Size(22, 17);
            this.emailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.emailIButton.TabIndex = 4;
            this.emailIButton.Text = "queue.callcnotif.emailIButton";
            // 
            // callmadeIButton
            // 
            resources23.File = "help3.png";
            this.callmadeIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources23));
            this.callmadeIButton.Location = new System.Drawing.Point(512, 65);
            this.callmadeIButton.Name = "callmadeIButton";
            this.callmadeIButton.Size = new System.Drawing.Size(22, 17);
            this.callmadeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callmadeIButton.TabIndex = 4;
            this.callmadeIButton.Text = "queue.callcnotif.callmadeIButton";
            // 
            // failIButton
            // 
            resources24.File = "help3.png";
            this.failIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources24));
            this.failIButton.Location = new System.Drawing.Point(512, 88);
            this.failIButton.Name = "failIButton";
            this.failIButton.Size = new System.Drawing.Size(22, 17);
            this.failIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.failIButton.TabIndex = 4;
            this.failIButton.Text = "queue.callcnotif.failIButton";
            // 
            // callBackMadeRadioButton
            // 
            this.callBackMadeRadioButton.Checked = false;
            this.callBackMadeRadioButton.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callBackMadeRadioButton.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callBackMadeRadioButton.Location = new System.Drawing.Point(17, 67);
            this.callBackMadeRadioButton.Name = "callBackMadeRadioButton";
            this.callBackMadeRadioButton.Size = new System.Drawing.Size(489, 17);
            this.callBackMadeRadioButton.TabIndex = 48;
            this.callBackMadeRadioButton.Tag = "102";
            this.callBackMadeRadioButton.Text = "queue.callcnotif.callbmade";
            this.callBackMadeRadioButton.ThreeState = false;
            // 
            // callBackFailsRadioButton
            // 
            this.callBackFailsRadioButton.Checked = false;
            this.callBackFailsRadioButton.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callBackFailsRadioButton.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callBackFailsRadioButton.Location = new System.Drawing.Point(17, 90);
            this.callBackFailsRadioButton.Name = "callBackFailsRadioButton";
            this.callBackFailsRadioButton.Size = new System.Drawing.Size(489, 17);
            this.callBackFailsRadioButton.TabIndex = 47;
            this.callBackFailsRadioButton.Tag = "103";
            this.callBackFailsRadioButton.Text = "queue.callcnotif.callbfails";
            this.callBackFailsRadioButton.ThreeState = false;
            // 
            // moreThanSecRadioButton
            // 
            this.moreThanSecRadioButton.Checked = false;
            this.moreThanSecRadioButton.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.moreThanSecRadioButton.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.moreThanSecRadioButton.Location = new System.Drawing.Point(17, 44);
            this.moreThanSecRadioButton.Name = "moreThanSecRadioButton";
            this.moreThanSecRadioButton.Size = new System.Drawing.Size(450, 17);
            this.moreThanSecRadioButton.TabIndex = 45;
            this.moreThanSecRadioButton.Tag = "104";
            this.moreThanSecRadioButton.Text = "queue.callcnotif.morethan";
            this.moreThanSecRadioButton.ThreeState = false;
            this.moreThanSecRadioButton.CheckedChanged += new System.EventHandler(this.moreThanSecRadioButton_CheckedChanged);
            // 
            // timeoutCallBackTextBox
            // 
            this.timeoutCallBackTextBox.Location = new System.Drawing.Point(471, 42);
            this.timeoutCallBackTextBox.Name = "timeoutCallBackTextBox";
            this.timeoutCallBackTextBox.Size = new System.Drawing.Size(35, 20);
            this.timeoutCallBackTextBox.TabIndex = 46;
            // 
            // callBackEmailQueueTextBox
            // 
            this.callBackEmailQueueTextBox.Location = new System.Drawing.Point(327, 19);
            this.callBackEmailQueueTextBox.Name = "callBackEmailQueueTextBox";
            this.callBackEmailQueueTextBox.Size = new System.Drawing.Size(179, 20);
            this.callBackEmailQueueTextBox.TabIndex = 44;
            // 
            // queueEmailLabel
            // 
            this.queueEmailLabel.Location = new System.Drawing.Point(7, 21);
            this.queueEmailLabel.Name = "queueEmailLabel";
            this.queueEmailLabel.Size = new System.Drawing.Size(311, 14);
            this.queueEmailLabel.TabIndex = 0;
            this.queueEmailLabel.Text = "queue.callcnotif.qemail";
            // 
            // outbCallBckPanel
            // 
            this.outbCallBckPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.outbCallBckPanel.Controls.Add(this.outbRuleTextBox);
            this.outbCallBckPanel.Controls.Add(this.callBckDialOutLabel);
            this.outbCallBckPanel.Controls.Add(this.callbckdialIButton);
            this.outbCallBckPanel.Location = new System.Drawing.Point(17, 63);
            this.outbCallBckPanel.Name = "outbCallBckPanel";
            this.outbCallBckPanel.Size = new System.Drawing.Size(670, 24);
            this.outbCallBckPanel.TabIndex = 43;
            // 
            // outbRuleTextBox
            // 
            this.outbRuleTextBox.Location = new System.Drawing.Point(317, 2);
            this.outbRuleTextBox.Name = "outbRuleTextBox";
            this.outbRuleTextBox.Size = new System.Drawing.Size(90, 20);
            this.outbRuleTextBox.TabIndex = 40;
            // 
            // callBckDialOutLabel
            // 
            this.callBckDialOutLabel.Location = new System.Drawing.Point(4, 5);
            this.callBckDialOutLabel.Name = "callBckDialOutLabel";
            this.callBckDialOutLabel.Size = new System.Drawing.Size(304, 16);
            this.callBckDialOutLabel.TabIndex = 0;
            this.callBckDialOutLabel.Text = "queue.callc.callbckdial";
            // 
            // callbckdialIButton
            // 
            resources25.File = "help3.png";
            this.callbckdialIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources25));
            this.callbckdialIButton.Location = new System.Drawing.Point(413, 2);
            this.callbckdialIButton.Name = "callbckdialIButton";
            this.callbckdialIButton.Size = new System.Drawing.Size(22, 17);
            this.callbckdialIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callbckdialIButton.TabIndex = 4;
            this.callbckdialIButton.Text = "queue.callc.callbckdialIButton";
            // 
            // callBackOptPanel
            // 
            this.callBackOptPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.callBackOptPanel.Controls.Add(this.callBackOptIButton);
            this.callBackOptPanel.Controls.Add(this.callBackOptionLabel);
            this.callBackOptPanel.Controls.Add(this.callBackTimeoutTextBox);
            this.callBackOptPanel.Controls.Add(this.callBackOptionComboBox);
            this.callBackOptPanel.Location = new System.Drawing.Point(17, 40);
            this.callBackOptPanel.Name = "callBackOptPanel";
            this.callBackOptPanel.Size = new System.Drawing.Size(670, 24);
            this.callBackOptPanel.TabIndex = 38;
            // 
            // callBackOptIButton
            // 
            resources26.File = "help3.png";
            this.callBackOptIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources26));
            this.callBackOptIButton.Location = new System.Drawing.Point(547, 1);
            this.callBackOptIButton.Name = "callBackOptIButton";
            this.callBackOptIButton.Size = new System.Drawing.Size(22, 17);
            this.callBackOptIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callBackOptIButton.TabIndex = 4;
            this.callBackOptIButton.Text = "queue.callc.optIButton";
            // 
            // callBackOptionLabel
            // 
            this.callBackOptionLabel.Location = new System.Drawing.Point(4, 5);
            this.callBackOptionLabel.Name = "callBackOptionLabel";
            this.callBackOptionLabel.Size = new System.Drawing.Size(304, 16);
            this.callBackOptionLabel.TabIndex = 0;
            this.callBackOptionLabel.Text = "queue.callc.callbckopt";
            // 
            // callBackTimeoutTextBox
            // 
            this.callBackTimeoutTextBox.Location = new System.Drawing.Point(546, 1);
            this.callBackTimeoutTextBox.Name = "callBackTimeoutTextBox";
            this.callBackTimeoutTextBox.Size = new System.Drawing.Size(88, 20);
            this.callBackTimeoutTextBox.TabIndex = 39;
            // 
            // callBackOptionComboBox
            // 
            this.callBackOptionComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.callBackOptionComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.callBackOptionComboBox.DropDownWidth = 225;
            this.callBackOptionComboBox.Location = new System.Drawing.Point(317, 1);
            this.callBackOptionComboBox.MaxDropDownItems = 3;
            this.callBackOptionComboBox.Name = "callBackOptionComboBox";
            this.callBackOptionComboBox.Size = new System.Drawing.Size(225, 21);
            this.callBackOptionComboBox.TabIndex = 38;
            this.callBackOptionComboBox.SelectedIndexChanged += new System.EventHandler(this.callBackOptionComboBox_SelectedIndexChanged);
            // 
            // resetPanel
            // 
            this.resetPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.resetPanel.Controls.Add(this.resetIButton);
            this.resetPanel.Controls.Add(this.restartStatLabel);
            this.resetPanel.Controls.Add(this.resetStatisticsButton);
            this.resetPanel.Location = new System.Drawing.Point(17, 108);
            this.resetPanel.Name = "resetPanel";
            this.resetPanel.Size = new System.Drawing.Size(517, 26);
            this.resetPanel.TabIndex = 42;
            // 
            // resetIButton
            // 
            resources27.File = "help3.png";
            this.resetIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources27));
            this.resetIButton.Location = new System.Drawing.Point(413, 2);
            this.resetIButton.Name = "resetIButton";
            this.resetIButton.Size = new System.Drawing.Size(22, 17);
            this.resetIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.resetIButton.TabIndex = 4;
            this.resetIButton.Text = "queue.callc.resetIButton";
            // 
            // restartStatLabel
            // 
            this.restartStatLabel.Location = new System.Drawing.Point(4, 3);
            this.restartStatLabel.Name = "restartStatLabel";
            this.restartStatLabel.Size = new System.Drawing.Size(308, 17);
            this.restartStatLabel.TabIndex = 43;
            this.restartStatLabel.Text = "queue.callc.resetlbl";
            // 
            // resetStatisticsButton
            // 
            this.resetStatisticsButton.Location = new System.Drawing.Point(317, 2);
            this.resetStatisticsButton.Name = "resetStatisticsButton";
            this.resetStatisticsButton.Size = new System.Drawing.Size(90, 23);
            this.resetStatisticsButton.TabIndex = 42;
            this.resetStatisticsButton.Text = "queue.callc.resetbtn";
            this.resetStatisticsButton.Click += new System.EventHandler(this.resetStatisticsButton_Click);
            // 
            // callCHlpLabel
            // 
            this.callCHlpLabel.Location = new System.Drawing.Point(7, 21);
            this.callCHlpLabel.Name = "callCHlpLabel";
            this.callCHlpLabel.Size = new System.Drawing.Size(798, 15);
            this.callCHlpLabel.TabIndex = 0;
            this.callCHlpLabel.Text = "queue.callc.hlplbl";
            // 
            // wrapUpTextBox
            // 
            this.wrapUpTextBox.Location = new System.Drawing.Point(334, 88);
            this.wrapUpTextBox.Name = "wrapUpTextBox";
            this.wrapUpTextBox.Size = new System.Drawing.Size(90, 20);
            this.wrapUpTextBox.TabIndex = 41;
            // 
            // wrapUpLabel
            // 
            this.wrapUpLabel.Location = new System.Drawing.Point(21, 88);
            this.wrapUpLabel.Name = "wrapUpLabel";
            this.wrapUpLabel.Size = new System.Drawing.Size(305, 16);
            this.wrapUpLabel.TabIndex = 0;
            this.wrapUpLabel.Text = "queue.callc.wraptimpe";
            // 
            // wraptimpeIButton
            // 
            resources28.File = "help3.png";
            this.wraptimpeIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources28));
            this.wraptimpeIButton.Location = new System.Drawing.Point(430, 88);
            this.wraptimpeIButton.Name = "wraptimpeIButton";
            this.wraptimpeIButton.Size = new System.Drawing.Size(22, 17);
            this.wraptimpeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.wraptimpeIButton.TabIndex = 4;
            this.wraptimpeIButton.Text = "queue.callc.wraptimpeIButton";
            // 
            // callLostIButton
            // 
            resources29.File = "help3.png";
            this.callLostIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(resources29));
            this.callLostIButton.Location = new System.Drawing.Point(512, 111);
            this.callLostIButton.Name = "callLostIButton";
            this.callLostIButton.Size = new System.Drawing.Size(22, 17);
            this.callLostIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callLostIButton.TabIndex = 4;
            this.callLostIButton.Text = "queue.callcnotif.callostIButton";
            // 
            // callLostCheckBox
            // 
            this.callLostCheckBox.Checked = false;
            this.callLostCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.callLostCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.callLostCheckBox.Location = new System.Drawing.Point(17, 113);
            this.callLostCheckBox.Name = "callLostCheckBox";
            this.callLostCheckBox.Size = new System.Drawing.Size(489, 17);
            this.callLostCheckBox.TabIndex = 47;
            this.callLostCheckBox.Tag = "105";
            this.callLostCheckBox.Text = "queue.callcnotif.callost";
            this.callLostCheckBox.ThreeState = false;
            // 
            // CallQueueUC
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.callcenterGroupBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.otherSettingsGroupBox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(15, -471);
            this.Size = new System.Drawing.Size(898, 1066);
            this.Text = "CallQueueUC";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control fields below are created and laid out by InitializeComponent.
        /// </summary>
        private Gizmox.WebGUI.Forms.CheckBox anounceQueuePosCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox inPromptsCheckBox;
        private Gizmox.WebGUI.Forms.Label virtExtLabel;
        private Gizmox.WebGUI.Forms.Label label13;
        private Gizmox.WebGUI.Forms.Label introPromptLabel;
        private Gizmox.WebGUI.Forms.Label label2;
        /// <summary>
        /// Available extensions that are not members; a SortableListBox whose Sorted flag is set
        /// after loading and after members are removed.
        /// </summary>
        private WebGuiInterface.user_controls.SortableListBox extListBox;
        private Gizmox.WebGUI.Forms.GroupBox groupBox1;
        private Gizmox.WebGUI.Forms.Label timeOutLabel;
        private Gizmox.WebGUI.Forms.TextBox ringTimeoutTextBox;
        private Gizmox.WebGUI.Forms.TextBox nameTextBox;
        private Gizmox.WebGUI.Forms.Label nameLabel;
        private Gizmox.WebGUI.Forms.TextBox virMachNoTextBox;
        /// <summary>
        /// Current members in call order; its order is what SaveSettings writes to the queue.
        /// </summary>
        private Gizmox.WebGUI.Forms.ListBox membListBox;
        private Gizmox.WebGUI.Forms.GroupBox groupBox2;
        private Gizmox.WebGUI.Forms.Label label8;
        private Gizmox.WebGUI.Forms.Label label7;
        private Gizmox.WebGUI.Forms.Label label6;
        private Gizmox.WebGUI.Forms.GroupBox groupBox3;
        private Gizmox.WebGUI.Forms.Label label9;
        private Gizmox.WebGUI.Forms.Button browsePromptsButton;
        private Gizmox.WebGUI.Forms.TextBox inPromptsFileTextBox;
        private Gizmox.WebGUI.Forms.Label label11;
        private Gizmox.WebGUI.Forms.Label label10;
        private Gizmox.WebGUI.Forms.GroupBox otherSettingsGroupBox;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
        private Gizmox.WebGUI.Forms.Button addExtButton;
        private Gizmox.WebGUI.Forms.Button remExtButton;
        private Gizmox.WebGUI.Forms.Button downButton;
        private Gizmox.WebGUI.Forms.Button upButton;
        private Gizmox.WebGUI.Forms.RadioButton noneRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton extRadioButton;
        /// <summary>
        /// Holds extensions, special menus and at most one gateway conference place, all used as
        /// DNs.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox extComboBox;
        private Gizmox.WebGUI.Forms.RadioButton extNoRadioButton;
        /// <summary>
        /// Shared by ring group and queue destinations.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox ringGrqComboBox;
        private Gizmox.WebGUI.Forms.TextBox extNoTextBox;
        private Gizmox.WebGUI.Forms.RadioButton rgQueueRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton ivrRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton vmailRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox digRecComboBox;
        private Gizmox.WebGUI.Forms.ComboBox voiceMComboBox;
        private Gizmox.WebGUI.Forms.Label musicHoldPromptLabel;
        private Gizmox.WebGUI.Forms.TextBox musicOnHoldTextBox;
        private Gizmox.WebGUI.Forms.Button browseMusicButton;
        private Gizmox.WebGUI.Forms.Label announcementIntLabel;
        private Gizmox.WebGUI.Forms.TextBox announcementIntTextBox;
        private Gizmox.WebGUI.Forms.Label maxWaitTimeLabel;
        private Gizmox.WebGUI.Forms.TextBox maxWaitTimeTextBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.Panel intoPromptPanel;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.PictureBox ExtensionIButton;
        private Gizmox.WebGUI.Forms.PictureBox QueueIButton;
        private Gizmox.WebGUI.Forms.PictureBox IVRIButton;
        private Gizmox.WebGUI.Forms.PictureBox VoiceMailIButton;
        private Gizmox.WebGUI.Forms.PictureBox ForwardIButton;
        private Gizmox.WebGUI.Forms.PictureBox RingTimeIButton;
        private Gizmox.WebGUI.Forms.PictureBox NameIButton;
        private Gizmox.WebGUI.Forms.PictureBox VirtualNumberIButton;
        private Gizmox.WebGUI.Forms.PictureBox EnablePromptIButton;
        private Gizmox.WebGUI.Forms.PictureBox PromptFileIButton;
        private Gizmox.WebGUI.Forms.PictureBox QueueWaitIButton;
        private Gizmox.WebGUI.Forms.PictureBox MusicOnHoldIButton;
        private Gizmox.WebGUI.Forms.PictureBox IntervalIButton;
        private Gizmox.WebGUI.Forms.PictureBox QueuePositionIButton;
        /// <summary>
        /// Stored in the control's Tag by the constructor.
        /// </summary>
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.Label pollingStrategyLabel;
        private Gizmox.WebGUI.Forms.PictureBox pollingStrategyIButton;
        /// <summary>
        /// Filled in OnLoad rather than in the constructor, after LoadQueue has set _createNew.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox pollingStrategyComboBox;
        private Gizmox.WebGUI.Forms.GroupBox callcenterGroupBox;
        private Gizmox.WebGUI.Forms.Label callCHlpLabel;
        private Gizmox.WebGUI.Forms.TextBox wrapUpTextBox;
        private Gizmox.WebGUI.Forms.Label wrapUpLabel;
        private Gizmox.WebGUI.Forms.Label callBckDialOutLabel;
        private Gizmox.WebGUI.Forms.PictureBox wraptimpeIButton;
        private Gizmox.WebGUI.Forms.PictureBox callbckdialIButton;
        private Gizmox.WebGUI.Forms.PictureBox playPromptButton;
        private Gizmox.WebGUI.Forms.PictureBox recordInPromptButton;
        private Gizmox.WebGUI.Forms.PictureBox recordMusicPromptButton;
        private Gizmox.WebGUI.Forms.PictureBox playMusicButton;
        /// <summary>
        /// Moved between its saved place and a spot further right by
        /// callBackOptionComboBox_SelectedIndexChanged.
        /// </summary>
        private Gizmox.WebGUI.Forms.PictureBox callBackOptIButton;
        private Gizmox.WebGUI.Forms.Label callBackOptionLabel;
        /// <summary>
        /// Holds the three translated option strings; only the index and the selected string are
        /// used.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox callBackOptionComboBox;
        /// <summary>
        /// Visible only for the timeout option.
        /// </summary>
        private Gizmox.WebGUI.Forms.TextBox callBackTimeoutTextBox;
        private Gizmox.WebGUI.Forms.Panel callBackOptPanel;
        private Gizmox.WebGUI.Forms.Label restartStatLabel;
        private Gizmox.WebGUI.Forms.PictureBox resetIButton;
        private Gizmox.WebGUI.Forms.Button resetStatisticsButton;
        /// <summary>
        /// Holds the statistics reset controls; disabled for a queue not yet saved.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel resetPanel;
        /// <summary>
        /// Holds the callback prefix controls; disabled while callback is off.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel outbCallBckPanel;
        private Gizmox.WebGUI.Forms.TextBox outbRuleTextBox;
        private Gizmox.WebGUI.Forms.GroupBox callBackNotifGroupBox;
        private Gizmox.WebGUI.Forms.Label queueEmailLabel;
        /// <summary>
        /// Declared as a CheckBox, so it can be checked together with the other notification boxes;
        /// its Tag is one part of the stored notification value.
        /// </summary>
        private Gizmox.WebGUI.Forms.CheckBox callBackMadeRadioButton;
        private Gizmox.WebGUI.Forms.CheckBox callBackFailsRadioButton;
        /// <summary>
        /// Also a CheckBox; its check state enables the seconds box and makes ValidateCallbackNotif
        /// check it.
        /// </summary>
        private Gizmox.WebGUI.Forms.CheckBox moreThanSecRadioButton;
        /// <summary>
        /// Seconds for the waiting-time notification; emptied and disabled while its box is
        /// unchecked.
        /// </summary>
        private Gizmox.WebGUI.Forms.TextBox timeoutCallBackTextBox;
        /// <summary>
        /// Recipient addresses, separated by commas, for the notification e-mails.
        /// </summary>
        private Gizmox.WebGUI.Forms.TextBox callBackEmailQueueTextBox;
        private Gizmox.WebGUI.Forms.PictureBox emailIButton;
        private Gizmox.WebGUI.Forms.PictureBox waitingIButton;
        private Gizmox.WebGUI.Forms.PictureBox callmadeIButton;
        private Gizmox.WebGUI.Forms.PictureBox failIButton;
        /// <summary>
        /// Fourth notification box; its Tag is stored with the others.
        /// </summary>
        private Gizmox.WebGUI.Forms.CheckBox callLostCheckBox;
        private Gizmox.WebGUI.Forms.PictureBox callLostIButton;
    }
}
