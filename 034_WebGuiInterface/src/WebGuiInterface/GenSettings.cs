/*
 * Edits tenant-wide and system-wide phone system settings on a five-tab form: operator and special
 * voice-menu extensions, music-on-hold files, office hours and holidays, admin credentials, mail
 * server, email notifications and global options. OnLoad reads most named Parameters from
 * PhoneSystem.Root into controls and keeps each Parameter object, or null, in that control's Tag.
 * SaveSettings validates the form, then writes back through the same Tags, creating a Parameter
 * when a Tag is null and saving a value only when it differs from the stored one. Office hours and
 * holidays are edited in working lists that are shared by reference with their dialogs and written
 * to the tenant on save. OK saves and then returns to the settings view, Apply only saves, and
 * Cancel just returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;

using Microsoft.VisualBasic;

using WebGuiInterface.Base_Controls;
using WebGuiInterface.System_Prompts;
using WebGuiInterface.user_controls;
using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
    /// <summary>
    /// The tenant is identified only by its position in PhoneSystem.Root.GetTenants(), so the index
    /// given at construction must still match when OnLoad and SaveSettings look the tenant up.
    /// </summary>
    public class GenSettings : BaseControl
    {
        /// <summary>
        /// Working copy of the tenant's office-hour ranges, filled in OnLoad and passed by
        /// reference to the SetUpSpecificHours dialog; SaveSettings rebuilds the tenant's ranges
        /// from this list, so edits reach the tenant only on OK or Apply.
        /// </summary>
        List<HourRangeLocal> _hoursRangeList;
        /// <summary>
        /// Working list of holidays, shared by reference with the SetHolidays dialog; on save every
        /// entry still in it is saved.
        /// </summary>
        List<OfficeHoliday> _officeHolidays;
        /// <summary>
        /// Holidays as loaded in OnLoad; SaveSettings deletes each one that is no longer contained
        /// in _officeHolidays.
        /// </summary>
        OfficeHoliday[] offHolArr;

        /// <summary>
        /// Position of the edited tenant in PhoneSystem.Root.GetTenants(), read by both OnLoad and
        /// SaveSettings.
        /// </summary>
        int _tenantIndex;
        /// <summary>
        /// This field and the dialog fields below each hold the last dialog opened, so it can be
        /// disposed before a new one is created and again in Dispose.
        /// </summary>
        MusicOnHoldList _chooseFileDlg;
        SetUpSpecificHours _specHoursDlg;
        SetHolidays _setHolidaysDlg;
        CustmizeMail _custMailDlg;
        /// <summary>
        /// Notification settings control docked into the email-notification tab in OnLoad; its
        /// LoadData and SaveData run as the last steps of loading and saving.
        /// </summary>
        EmailEventNotifCtrl _emailNotif;
        RecordPromptDlg _recordPrompt;
        SelectRecordExt _playMediaPrompt;
        
        /// <summary>
        /// Set by the holiday dialog's Changed event and cleared after a save; it forces the
        /// office-hours write even when both the old and the new range lists are empty.
        /// </summary>
        bool _hoursChanged;


        #region Constructor & initialization
        /// <summary>
        /// When adminCred is true the form opens on tab index 1, the admin credentials page in the
        /// order InitializeComponent adds the tabs. The working lists are created here so OnLoad
        /// can fill them.
        /// </summary>
        public GenSettings(int tenantIndex, bool adminCred)
        {
            InitializeComponent();
            if (adminCred)
            {
                genTabControl.SelectedIndex = 1;
            }
            _hoursRangeList = new List<HourRangeLocal>();
            _officeHolidays = new List<OfficeHoliday>();
            _tenantIndex = tenantIndex;
            // The control's own Tag is given the tooltip component.
            Tag = toolTip1;
            _emailNotif = new EmailEventNotifCtrl();

            // The recording-path browse button is wired here; InitializeComponent sets its other
            // properties but not its Click handler.
            browseRecPathButton.Click += new EventHandler(browseRecPathButton_Click);
        }

        /// <summary>
        /// Fills the form from stored parameters. Any exception shows a message box and leaves the
        /// remaining fields at their designer defaults, while base.OnLoad and the button resizing
        /// below still run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                // Indexing throws when the tenant list is shorter than _tenantIndex + 1, and the
                // exception lands in the catch below.
                Tenant thisTenant = ps.GetTenants()[_tenantIndex];

                _emailNotif.Dock = DockStyle.Fill;
                emailNotificationTabPage.Controls.Add(_emailNotif);

                // Both handlers run once up front so group visibility, panel enablement and the
                // phonebook group's position match the designer defaults; later assignments to
                // Checked raise CheckedChanged again only when the value actually changes.
                appQNameCheckBox_CheckedChanged(null, EventArgs.Empty);
                resolvedToPhbCheckBox_CheckedChanged(null, EventArgs.Empty);

                // CheckAndLoadParam writes the stored value, or the definition's default, into the
                // box and keeps the Parameter, possibly null, in the box's Tag for SaveParameter.
                CheckAndLoadParam(opExtTextBox, ParameterDefinitions.OperatorExt, ps);

                CheckAndLoadParam(musicOnHoldTextBox, ParameterDefinitions.MusicOnHoldFile, ps);
                // Stored values are full paths, but each box shows only the file name;
                // SaveMusiconHold and PlayMusic rebuild the path under the prompts directory, so a
                // stored path ending in hold.wav is shown as hold.wav.
                if (musicOnHoldTextBox.Text != string.Empty)
                {
                    musicOnHoldTextBox.Text = System.IO.Path.GetFileName(musicOnHoldTextBox.Text);
                }

                CheckAndLoadParam(musicOnHold1TextBox, ParameterDefinitions.MusicOnHoldFile1, ps);
                if (musicOnHold1TextBox.Text != string.Empty)
                {
                    musicOnHold1TextBox.Text = System.IO.Path.GetFileName(musicOnHold1TextBox.Text);
                }
                CheckAndLoadParam(musicOnHold2TextBox, ParameterDefinitions.MusicOnHoldFile2, ps);
                if (musicOnHold2TextBox.Text != string.Empty)
                {
                    musicOnHold2TextBox.Text = System.IO.Path.GetFileName(musicOnHold2TextBox.Text);
                }
                CheckAndLoadParam(musicOnHold3TextBox, ParameterDefinitions.MusicOnHoldFile3, ps);
                if (musicOnHold3TextBox.Text != string.Empty)
                {
                    musicOnHold3TextBox.Text = System.IO.Path.GetFileName(musicOnHold3TextBox.Text);
                }
                CheckAndLoadParam(musicOnHold4TextBox, ParameterDefinitions.MusicOnHoldFile4, ps);
                if (musicOnHold4TextBox.Text != string.Empty)
                {
                    musicOnHold4TextBox.Text = System.IO.Path.GetFileName(musicOnHold4TextBox.Text);
                }

                // Random choice is on only for the exact value "1"; the Parameter goes into Tag
                // for SaveMusiconHold.
                Parameter mohBeh = ps.GetParameterByName(ParameterDefinitions.MusicOnHoldBehaviour.Name);
                if (mohBeh != null)
                {
                    randomChoiceCheckBox.Checked = (mohBeh.Value.Equals("1"));
                    randomChoiceCheckBox.Tag = mohBeh;
                }
                // Per-call mode for the value "1", per-day for any other value; with no stored
                // parameter neither radio button is set here.
                Parameter paramMusicCall = ps.GetParameterByName(ParameterDefinitions.RandomMusicPerCall.Name);
                if (paramMusicCall != null)
                {
                    if (paramMusicCall.Value.Equals("1"))
                    {
                        randomPerCallRadioButton.Checked = true;
                    }
                    else
                    {
                        randomPerDayRadioButton.Checked = true;
                    }
                }
                // The random panel's enablement is driven by the Click handler, which assigning
                // Checked from code does not raise, so it is called directly to match the loaded
                // value.
                randomChoiceCheckBox_Click(null, null);
                HourRangeLocal newHR;
                // Each tenant range is copied into a HourRangeLocal, so edits made through the
                // dialog stay off the tenant's ranges until SaveSettings rebuilds them.
                foreach (HoursRange hr in thisTenant.OfficeHoursRanges)
                {
                    newHR = new HourRangeLocal();
                    newHR.dayOfWeek = hr.DayOfWeek;
                    newHR.StratTime = hr.StartTime;
                    newHR.EndTime = hr.EndTime;
                    _hoursRangeList.Add(newHR);
                }
                // The array is kept as the baseline for finding deleted holidays; the working list
                // receives the same object references as the array.
                offHolArr = thisTenant.GetOfficeHolidays();
                foreach (OfficeHoliday oh in offHolArr)
                {
                    _officeHolidays.Add(oh);
                }

                // Shows a delete icon only beside a filled extra slot; the first slot has no
                // delete icon.
                HideDeleteMohBtns();
                CheckAndLoadParam(adminIDTextBox, ParameterDefinitions.AdminID, ps);
                // The stored admin password is loaded only to put its Parameter in the Tag; the
                // box is then emptied so the old password must be typed to change it.
                CheckAndLoadParam(oldPaswTextBox, ParameterDefinitions.AdminPass, ps);
                oldPaswTextBox.Text = string.Empty;
                CheckAndLoadParam(mailSvTextBox, ParameterDefinitions.MailServer, ps);
                Parameter port = ps.GetParameterByName(ParameterDefinitions.MailPort.Name);
                // A port other than 25 is shown appended to the host, e.g. host mailhost with port
                // 587 shows mailhost:587; SaveSettings splits it off again. An empty port or 25
                // leaves the host text alone.
                if (port != null && port.Value != string.Empty && port.Value.Trim() != "25")
                {
                    mailSvTextBox.Text = string.Format("{0}:{1}", mailSvTextBox.Text, port.Value);
                }
                CheckAndLoadParam(replyAddrTextBox, ParameterDefinitions.ReplyAddr, ps);
                CheckAndLoadParam(userSmtpTextBox, ParameterDefinitions.MailSvUser, ps);
                CheckAndLoadParam(passSmtpTextBox, ParameterDefinitions.MailSvPass, ps);
                Parameter userNotification = ps.GetParameterByName(ParameterDefinitions.NotiFyUserWhenExtAdd.Name);
                if (userNotification != null)
                {
                    // Flags of this kind are on for any value other than "0" and off when the
                    // parameter is missing.
                    notifyUserCheckBox.Checked = !userNotification.Value.Equals("0");
                    notifyUserCheckBox.Tag = userNotification;
                }
                else notifyUserCheckBox.Checked = false;

                // Only the first special menu is shown and edited; its object is kept in Tag so
                // save can renumber it instead of creating another.
                SpecialMenu[] specialMenus = thisTenant.GetSpecialMenus();
                if (specialMenus.Length > 0)
                {
                    voiceMExtNoTextBox.Text = specialMenus[0].Number;
                    voiceMExtNoTextBox.Tag = specialMenus[0];
                }

                Parameter showExtWeakPass = ps.GetParameterByName(ParameterDefinitions.ShowExtWeakPass.Name);
                if (showExtWeakPass != null)
                {
                    showWkPassCheckBox.Checked = !showExtWeakPass.Value.Equals("0");
                    showWkPassCheckBox.Tag = showExtWeakPass;
                }
                else showWkPassCheckBox.Checked = false;

                Parameter srtpOn = ps.GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                if (srtpOn != null)
                {
                    switchOnSRTPCheckBox.Checked = !srtpOn.Value.Equals("0");
                    switchOnSRTPCheckBox.Tag = srtpOn;
                }
                else switchOnSRTPCheckBox.Checked = false;

                Parameter appendQueueName = ps.GetParameterByName(ParameterDefinitions.AppCIDQueue.Name);
                if (appendQueueName != null)
                {
                    appQNameCheckBox.Checked = !appendQueueName.Value.Equals("0");
                    appQNameCheckBox.Tag = appendQueueName;
                }
                else appQNameCheckBox.Checked = false;

                Parameter paramLimitPickup = ps.GetParameterByName(ParameterDefinitions.PickupAnyExt.Name);
                if (paramLimitPickup != null)
                {
                    // Unlike the flags above, this one and the next are on only for the exact
                    // value "1".
                    limitPickupCheckBox.Checked = paramLimitPickup.Value.Equals("1");
                    limitPickupCheckBox.Tag = paramLimitPickup;
                }
                else limitPickupCheckBox.Checked = false;

                Parameter paramDisblPortsOut = ps.GetParameterByName(ParameterDefinitions.DisableOutbInOutHours.Name);
                if (paramDisblPortsOut != null)
                {
                    disblPortOutHrsCheckBox.Checked = paramDisblPortsOut.Value.Equals("1");
                    disblPortOutHrsCheckBox.Tag = paramDisblPortsOut;
                }
                else disblPortOutHrsCheckBox.Checked = false;

                Parameter paramShowAuthSipinMyphone = ps.GetParameterByName(ParameterDefinitions.MyPhoneSipAuth.Name);
                if (paramShowAuthSipinMyphone != null)
                {
                    showSipAuthInMyPhoneCheckBox.Checked = !paramShowAuthSipinMyphone.Value.Equals("0");
                    showSipAuthInMyPhoneCheckBox.Tag = paramShowAuthSipinMyphone;
                }
                else showSipAuthInMyPhoneCheckBox.Checked = false;

                Parameter paramAllFwToExt = ps.GetParameterByName(ParameterDefinitions.AllFWToExtFrmGrp.Name);
                if (paramAllFwToExt != null)
                {
                    allFwToExtCheckBox.Checked = !paramAllFwToExt.Value.Equals("0");
                    allFwToExtCheckBox.Tag = paramAllFwToExt;
                }
                else allFwToExtCheckBox.Checked = false;

                Parameter paramKeepAlive = ps.GetParameterByName(ParameterDefinitions.EnKeepAlive.Name);
                if (paramKeepAlive != null)
                {
                    enKeepAliveCheckBox.Checked = !paramKeepAlive.Value.Equals("0");
                    enKeepAliveCheckBox.Tag = paramKeepAlive;
                }
                else enKeepAliveCheckBox.Checked = false;

                Parameter paramPlayBusyPrompt = ps.GetParameterByName(ParameterDefinitions.BusyPrompt.Name);
                if (paramPlayBusyPrompt != null)
                {
                    playBusyPromptCheckBox.Checked = !paramPlayBusyPrompt.Value.Equals("0");
                    playBusyPromptCheckBox.Tag = paramPlayBusyPrompt;
                }
                else playBusyPromptCheckBox.Checked = false;

                Parameter paramEnableOutCallsVm = ps.GetParameterByName(ParameterDefinitions.EnOutCallsVM.Name);
                if (paramEnableOutCallsVm != null)
                {
                    enableOutCallsVmCheckBox.Checked = !paramEnableOutCallsVm.Value.Equals("0");
                    enableOutCallsVmCheckBox.Tag = paramEnableOutCallsVm;
                }
                else enableOutCallsVmCheckBox.Checked = false;

                Parameter paramPrependApp = ps.GetParameterByName(ParameterDefinitions.PrependApp.Name);
                if (paramPrependApp != null)
                {
                    // Value "0" means append and anything else prepend; the Parameter is kept only
                    // on the append button's Tag, which save reads back.
                    if (paramPrependApp.Value.Equals("0"))
                    {
                        appendRadioButton.Checked = true;
                    }
                    else
                    {
                        prependRadioButton.Checked = true;
                    }
                    appendRadioButton.Tag = paramPrependApp;
                }

                Parameter paramRecordingPath = ps.GetParameterByName(ParameterDefinitions.RecPath.Name);
                if (paramRecordingPath != null)
                {
                    recordingPathTextBox.Text = paramRecordingPath.Value;
                    recordingPathTextBox.Tag = paramRecordingPath;
                }

                //Phonebook
                Parameter paramPhbMinMatch = ps.GetParameterByName(ParameterDefinitions.PhonebookMinMatch.Name);
                // Encoding: "0" off, "-1" exact match, any other value a minimum match length
                // shown in the box, e.g. "5" checks min-length mode and shows 5. With "0" the
                // check box stays unchecked and the radio buttons keep their defaults.
                if (paramPhbMinMatch != null)
                {
                    if (!paramPhbMinMatch.Value.Equals("0"))
                    {
                        resolvedToPhbCheckBox.Checked = true;
                        if (paramPhbMinMatch.Value.Equals("-1"))
                        {
                            exactMatchPhbRadioButton.Checked = true;
                        }
                        else
                        {
                            minLengthPhbRadioButton.Checked = true;
                            minLengthTextBox.Text = paramPhbMinMatch.Value;
                        }
                    }
                    resolvedToPhbCheckBox.Tag = paramPhbMinMatch;
                }

                Parameter paramLastFirst = ps.GetParameterByName(ParameterDefinitions.PhonebookLastFirst.Name);
                if (paramLastFirst != null)
                {
                    // A value other than "0" or "1" leaves the designer default, first-last,
                    // selected.
                    if (paramLastFirst.Value.Equals("0"))
                    {
                        firstlastPhbRadioButton.Checked = true;
                    }
                    else if (paramLastFirst.Value.Equals("1"))
                    {
                        lastFirstPhbRadioButton.Checked = true;
                    }
                    firstlastPhbRadioButton.Tag = paramLastFirst;
                }
                // Runs last, after every other field, so its exceptions fall into the same catch.
                _emailNotif.LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.OnLoad(e);
            // The hours button is widened to its measured text plus 10 pixels when that exceeds
            // its width, and the holidays button moves to 5 pixels right of it; e.g. text
            // measuring 170 gives 180, wider than the designer's 144.
            int width = CommonUtils.GetStringMeasurements(confOffHButton.Text, confOffHButton.Font).Width + 10;
            if (width > confOffHButton.Width)
            {
                confOffHButton.Size = new System.Drawing.Size(width, confOffHButton.Height);
                confHolidaysButton.Location = new System.Drawing.Point(confOffHButton.Location.X + confOffHButton.Width + 5, confHolidaysButton.Location.Y);
            }
        }

        #endregion

        #region Control events
        /// <summary>
        /// Returns to the settings view only when SaveSettings reports success; on failure the form
        /// stays open on the tab of the failing field.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
            {
                GoHome();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            GoHome();
        }

        /// <summary>
        /// Saves without leaving the form; a failed save leaves every field as it is.
        /// </summary>
        private void applyButon_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Shared by all five browse buttons; the sender picks the target slot's text box and
        /// label.
        /// </summary>
        private void browseMusButton_Click(object sender, EventArgs e)
        {
            if (sender as Button == browseButton)
            {
                ShowChooseDialog(musicOnHoldTextBox, musicOnHoldLabel);
                return;
            }
            if (sender as Button == browseFile1Button)
            {
                ShowChooseDialog(musicOnHold1TextBox, musicOnHold1Label);
                return;
            }
            if (sender as Button == browseFile2Button)
            {
                ShowChooseDialog(musicOnHold2TextBox, musicOnHold2Label);
                return;
            }
            if (sender as Button == browseFile3Button)
            {
                ShowChooseDialog(musicOnHold3TextBox, musicOnHold3Label);
                return;
            }
            if (sender as Button == browseFile4Button)
            {
                ShowChooseDialog(musicOnHold4TextBox, musicOnHold4Label);
                return;
            }
        }

        /// <summary>
        /// Disposes the previous chooser, if any, and opens a new one rooted at the prompts
        /// directory under the application path, given the target text box and label.
        /// </summary>
        private void ShowChooseDialog(TextBox txtBox, Label label)
        {
            if (_chooseFileDlg != null)
            {
                _chooseFileDlg.Dispose();
            }
            _chooseFileDlg = new MusicOnHoldList(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), txtBox, label);
            _chooseFileDlg.ShowDialog();
        }

        /// <summary>
        /// Shared by the five play icons; each icon maps to the text box of its slot.
        /// </summary>
        private void playMusicButton_Click(object sender, EventArgs e)
        {
            if (sender as PictureBox == playMusicButton)
            {
                PlayMusic(musicOnHoldTextBox);
                return;
            }
            if (sender as PictureBox == playFile1Button)
            {
                PlayMusic(musicOnHold1TextBox);
                return;
            }
            if (sender as PictureBox == playFile2Button)
            {
                PlayMusic(musicOnHold2TextBox);
                return;
            }
            if (sender as PictureBox == playFile3Button)
            {
                PlayMusic(musicOnHold3TextBox);
                return;
            }
            if (sender as PictureBox == playFile4Button)
            {
                PlayMusic(musicOnHold4TextBox);
                return;
            } 
        }

        /// <summary>
        /// Refuses in the free version, then checks that the box is filled and that the file exists
        /// under the prompts directory before opening the player dialog; the box holds a file name
        /// only, so the path is rebuilt the same way SaveMusiconHold builds it.
        /// </summary>
        private void PlayMusic(TextBox textBox)
        {
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (textBox.Text == string.Empty)
            {
                MessageBox.Show(Language.GetTranslation("Please specify a file"),
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string filePath = System.IO.Path.Combine(System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir), textBox.Text);
            if (!System.IO.File.Exists(filePath))
            {
                MessageBox.Show(Language.GetTranslation("This file doesn't exists"),
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_playMediaPrompt != null)
            {
                _playMediaPrompt.Dispose();
            }
            _playMediaPrompt = new SelectRecordExt(filePath, false, false);
            _playMediaPrompt.ShowDialog();
        }

        /// <summary>
        /// All five record icons share this handler and open the same dialog regardless of sender;
        /// nothing in it fills a slot.
        /// </summary>
        private void RecordMediaFile_Click(object sender, EventArgs e)
        {
            if (Utilities.IsFreeVersion)
            {
                MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_recordPrompt != null)
            {
                _recordPrompt.Dispose();
            }
            _recordPrompt = new RecordPromptDlg();
            _recordPrompt.ShowDialog();
        }

        /// <summary>
        /// Clears the chosen extra slot, whose TextChanged handler then hides its delete icon; the
        /// first slot has no delete icon, so it is never cleared here.
        /// </summary>
        private void DeleteMediaFile_Click(object sender, EventArgs e)
        {
            if (sender as PictureBox == deleteMoh1PictureBox)
            {
                musicOnHold1TextBox.Text = string.Empty;
                return;
            }
            if (sender as PictureBox == deleteMoh2PictureBox)
            {
                musicOnHold2TextBox.Text = string.Empty;
                return;
            }
            if (sender as PictureBox == deleteMoh3PictureBox)
            {
                musicOnHold3TextBox.Text = string.Empty;
                return;
            }
            if (sender as PictureBox == deleteMoh4PictureBox)
            {
                musicOnHold4TextBox.Text = string.Empty;
                return;
            }
        }

        /// <summary>
        /// Same rule as the four TextChanged handlers: an icon is visible exactly when its slot has
        /// text.
        /// </summary>
        private void HideDeleteMohBtns()
        {
            if (musicOnHold1TextBox.Text == string.Empty)
            {
                deleteMoh1PictureBox.Visible = false;
            }
            else
            {
                deleteMoh1PictureBox.Visible = true;
            }
            if (musicOnHold2TextBox.Text == string.Empty)
            {
                deleteMoh2PictureBox.Visible = false;
            }
            else
            {
                deleteMoh2PictureBox.Visible = true;
            }
            if (musicOnHold3TextBox.Text == string.Empty)
            {
                deleteMoh3PictureBox.Visible = false;
            }
            else
            {
                deleteMoh3PictureBox.Visible = true;
            }
            if (musicOnHold4TextBox.Text == string.Empty)
            {
                deleteMoh4PictureBox.Visible = false;
            }
            else
            {
                deleteMoh4PictureBox.Visible = true;
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Validates in order the operator extension, special voice-menu number, admin ID and
        /// password, reply address and mail port, stopping at the first failure with the field
        /// marked, its tab selected and a message shown. Only after these checks pass does writing
        /// start. Returns false on any failure or exception and otherwise the music-on-hold result.
        /// </summary>
        private bool SaveSettings()
        {
            bool retValue = true;
            try
            {
                // Error marks from an earlier attempt are cleared first, so only the field failing
                // now is marked.
                Utilities.ClearError(replyAddrTextBox, replyAddrLabel);
                Utilities.ClearError(adminIDTextBox, adminIDLabel);
                Utilities.ClearError(oldPaswTextBox, oldPaswLabel);
                Utilities.ClearError(newPassTextBox, newPaswLabel);
                Utilities.ClearError(confPassTextBox, confPaswLabel);

                Tenant thisTenant = PhoneSystem.Root.GetTenants()[_tenantIndex];
                
                DN[] dns = thisTenant.GetDN();
                Parameter param;
                string _userSmtpPort = string.Empty;
                string _serverSmtp;
                // -1 means no required length; otherwise the ENL parameter's value fixes how many
                // characters the operator and special-menu numbers must have.
                int operatorLength = -1;
                Parameter enl = PhoneSystem.Root.GetParameterByName("ENL");
                if (enl != null)
                {
                    operatorLength = Utilities.StringToInt(enl.Value);
                }
                Utilities.ClearError(opExtTextBox, opExtLabel);
                // E.g. with ENL "3", "100" passes this check and "1000" fails; with no ENL any
                // non-empty text passes.
                if (opExtTextBox.Text == string.Empty || (operatorLength != -1 && operatorLength != opExtTextBox.Text.Trim().Length))
                {
                    Utilities.SetError(opExtTextBox, opExtLabel);
                    genTabControl.SelectedIndex = 0;
                    MessageBox.Show(Language.GetTranslation("gensett.gen.gr4.invalidopext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                Extension[] exts = thisTenant.GetExtensions();
                bool isExt = false;
                // The trimmed number must equal an existing extension number of this tenant.
                foreach (Extension ext in exts)
                {
                    if (opExtTextBox.Text.Trim().Equals(ext.Number))
                    {
                        isExt = true;
                        break;
                    }
                }
                if (!isExt)
                {
                    Utilities.SetError(opExtTextBox, opExtLabel);
                    genTabControl.SelectedIndex = 0;
                    MessageBox.Show(Language.GetTranslation("gensett.gen.gr4.op_ext_doesnot_exist"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                Utilities.ClearError(voiceMExtNoTextBox, specialVoiceMenuLabel);
                // The special-menu number must be numeric and, when ENL is set, of that length.
                if (voiceMExtNoTextBox.Text == string.Empty || !Information.IsNumeric(voiceMExtNoTextBox.Text) ||
                    (operatorLength != -1 && operatorLength != voiceMExtNoTextBox.Text.Trim().Length))
                {
                    Utilities.SetError(voiceMExtNoTextBox, specialVoiceMenuLabel);
                    genTabControl.SelectedIndex = 0;
                    MessageBox.Show(Language.GetTranslation("gensett.gen.gr4.invalidSpecExt"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Rejects a number already used by any DN of the tenant other than a special menu,
                // so the current special menu's own number passes.
                foreach (DN dn in dns)
                {
                    if (voiceMExtNoTextBox.Text.Trim().Equals(dn.Number) && !(dn is SpecialMenu))
                    {
                        Utilities.SetError(voiceMExtNoTextBox, specialVoiceMenuLabel);
                        genTabControl.SelectedIndex = 0;
                        MessageBox.Show(Language.GetTranslation("gensett.gen.gr4.SpecExtinuse"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                if (adminIDTextBox.Text == string.Empty)
                {
                    Utilities.SetError(adminIDTextBox, adminIDLabel);
                    genTabControl.SelectedIndex = 1;
                    MessageBox.Show(Language.GetTranslation("admin.credentials.usererr"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The value the typed old password is compared with: the stored Parameter's value
                // from OnLoad, or the definition's default when no parameter exists.
                string storedAdminPass = oldPaswTextBox.Tag is Parameter ? (oldPaswTextBox.Tag as Parameter).Value : ParameterDefinitions.AdminPass.DefValue.ToString();
                // Fails when a typed old password differs from the stored one, or when it is empty
                // while a password is stored and a new or confirm password was typed. E.g. stored
                // "abc": old "abd" fails; old empty with new "x" fails; all three empty passes and
                // nothing changes.
                if (((oldPaswTextBox.Text != string.Empty) && (!oldPaswTextBox.Text.Equals(storedAdminPass))) || 
                    ((oldPaswTextBox.Text == string.Empty) && storedAdminPass != string.Empty && (confPassTextBox.Text != string.Empty || newPassTextBox.Text != string.Empty)))
                {
                    Utilities.SetError(oldPaswTextBox, oldPaswLabel);
                    genTabControl.SelectedIndex = 1;
                    MessageBox.Show(Language.GetTranslation("gensett.admcred.gr1.invalidoldpss"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Once an old password is typed, both the new and the confirm passwords become
                // required.
                if (oldPaswTextBox.Text != string.Empty && newPassTextBox.Text == string.Empty)
                {
                    Utilities.SetError(newPassTextBox, newPaswLabel);
                    genTabControl.SelectedIndex = 1;
                    MessageBox.Show(Language.GetTranslation("gensett.admcred.gr1.emptynewpass"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (oldPaswTextBox.Text != string.Empty && confPassTextBox.Text == string.Empty)
                {
                    Utilities.SetError(confPassTextBox, confPaswLabel);
                    genTabControl.SelectedIndex = 1;
                    MessageBox.Show(Language.GetTranslation("gensett.admcred.gr1.emptyconfpass"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The mismatch check applies whenever the old box equals the stored value, which
                // also covers an empty old box when the stored value is empty.
                if (oldPaswTextBox.Text.Equals(storedAdminPass) && newPassTextBox.Text != confPassTextBox.Text)
                {
                    Utilities.SetError(newPassTextBox, newPaswLabel);
                    Utilities.SetError(confPassTextBox, confPaswLabel);
                    genTabControl.SelectedIndex = 1;
                    MessageBox.Show(Language.GetTranslation("gensett.admcred.gr1.invalidpass"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The reply address must match the shared email pattern; tab 2 is the mail server
                // page.
                if (!Utilities.EmailRegEx.IsMatch(replyAddrTextBox.Text))
                {
                    genTabControl.SelectedIndex = 2;
                    MessageBox.Show(Language.GetTranslation("gensett.mailserv.replyaddr"),
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(replyAddrTextBox, replyAddrLabel);
                    return false;
                }

                // Splits an optional port after the last colon, e.g. "mailhost:587" gives server
                // "mailhost" and port "587"; without a colon the port stays empty and MailPort is
                // saved empty. Replace removes every ":587" occurrence in the text.
                _serverSmtp = mailSvTextBox.Text.Trim();
                int index;
                if ((index = _serverSmtp.LastIndexOf(':')) != -1)
                {
                    _userSmtpPort = _serverSmtp.Substring(index + 1, _serverSmtp.Length - index - 1);
                    if (InvalidPort(mailSvTextBox, mailServLabel, _userSmtpPort, "addbridge.invalidport", 2))
                    {
                        return false;
                    }
                    _serverSmtp = _serverSmtp.Replace(string.Format(":{0}", _userSmtpPort), string.Empty);
                }


                // The operator extension is written only now, after all the checks above have
                // passed.
                SaveParameter(opExtTextBox, ParameterDefinitions.OperatorExt, PhoneSystem.Root);

                // With no special menu loaded one is created; a menu is saved and
                // ReprovisionExts(false) is called only when its Number differs from the trimmed
                // text.
                SpecialMenu special = voiceMExtNoTextBox.Tag as SpecialMenu;
                if ((SpecialMenu)null == special)
                {
                    special = thisTenant.CreateSpecialMenu();
                }
                if (!voiceMExtNoTextBox.Text.Trim().Equals(special.Number))
                {
                    special.Number = voiceMExtNoTextBox.Text.Trim();
                    special.Save();
                    ReprovisionExts(false);
                }

                // New HoursRange objects are created for every local range on each save and
                // assigned as the tenant's whole set, replacing the old ranges.
                HoursRange hr;
                List<SOLLAVEX.Configuration.HoursRange> hrl = new List<HoursRange>();
                int sizeBefore = thisTenant.OfficeHoursRanges.Length;
                foreach (HourRangeLocal hrloc in _hoursRangeList)
                {
                    hr = thisTenant.CreateHoursRange();
                    hr.DayOfWeek = hrloc.dayOfWeek;
                    hr.StartTime = hrloc.StratTime;
                    hr.EndTime = hrloc.EndTime;
                    hrl.Add(hr);
                }
                // The write is skipped only when the tenant had no ranges, the local list is empty
                // and no holiday change was flagged.
                if (sizeBefore!=0 || _hoursRangeList.Count!=0 || _hoursChanged)
                {
                    thisTenant.OfficeHoursRanges = hrl.ToArray();
                    thisTenant.Save();
                    // Saving this placeholder parameter, created on first use, is how the code
                    // signals that office hours changed; its value is never set here.
                    Parameter offHoursParameter = PhoneSystem.Root.GetParameterByName("DUMMYGLOBALOFFHOURSEV");
                    if (null == offHoursParameter)
                    {
                        offHoursParameter = PhoneSystem.Root.CreateParameter();
                        offHoursParameter.Name = "DUMMYGLOBALOFFHOURSEV";
                        offHoursParameter.Description = "Dummy parameter used for office hours change notification";
                    }

                    offHoursParameter.Save();
                }

                // Holidays present at load but no longer in the working list are deleted, with
                // membership decided by Contains; every remaining holiday is then saved, changed
                // or not.
                foreach (OfficeHoliday oh in offHolArr)
                {
                    if (!_officeHolidays.Contains(oh))
                    {
                        oh.Delete();
                    }
                }
                foreach (OfficeHoliday oh in _officeHolidays)
                {
                    oh.Save();
                }
                _hoursChanged = false;

                // A false result from the music-on-hold step does not stop the rest of this
                // method; it only becomes the return value.
                retValue = SaveMusiconHold(PhoneSystem.Root);

                SaveParameter(adminIDTextBox, ParameterDefinitions.AdminID, PhoneSystem.Root);

                // With no password stored yet, an empty one is not written (the login asks for one).
                if (oldPaswTextBox.Text.Equals(storedAdminPass) && (oldPaswTextBox.Tag != null || newPassTextBox.Text != string.Empty))
                {
                    // The new-password box borrows the old box's Parameter so SaveParameter
                    // updates it, or creates one and keeps it in Tag; copying it back makes the
                    // next Apply compare against the new password. All three boxes are then
                    // emptied.
                    newPassTextBox.Tag = oldPaswTextBox.Tag;
                    SaveParameter(newPassTextBox, ParameterDefinitions.AdminPass, PhoneSystem.Root);
                    oldPaswTextBox.Tag = newPassTextBox.Tag;
                    oldPaswTextBox.Text = string.Empty;
                    newPassTextBox.Text = string.Empty;
                    confPassTextBox.Text = string.Empty;
                }

                // The host is written without the port, and the port separately, possibly empty.
                SaveParameter(_serverSmtp, mailSvTextBox, ParameterDefinitions.MailServer, PhoneSystem.Root);
                SaveParameter(_userSmtpPort, ParameterDefinitions.MailPort, PhoneSystem.Root);
                SaveParameter(replyAddrTextBox, ParameterDefinitions.ReplyAddr, PhoneSystem.Root);
                SaveParameter(userSmtpTextBox, ParameterDefinitions.MailSvUser, PhoneSystem.Root);
                SaveParameter(passSmtpTextBox, ParameterDefinitions.MailSvPass, PhoneSystem.Root);
                //notifyUserCheckBox
                param = notifyUserCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.NotiFyUserWhenExtAdd, PhoneSystem.Root);
                notifyUserCheckBox.Tag = param;
                if (param.Value != (notifyUserCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = notifyUserCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = showWkPassCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.ShowExtWeakPass, PhoneSystem.Root);
                showWkPassCheckBox.Tag = param;
                if (param.Value != (showWkPassCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = showWkPassCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = switchOnSRTPCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.SwitchSRTP, PhoneSystem.Root);
                switchOnSRTPCheckBox.Tag = param;
                if (param.Value != (switchOnSRTPCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = switchOnSRTPCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = appQNameCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.AppCIDQueue, PhoneSystem.Root);
                appQNameCheckBox.Tag = param;
                if (param.Value != (appQNameCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = appQNameCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = limitPickupCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.PickupAnyExt, PhoneSystem.Root);
                limitPickupCheckBox.Tag = param;
                if (param.Value != (limitPickupCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = limitPickupCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = disblPortOutHrsCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.DisableOutbInOutHours, PhoneSystem.Root);
                disblPortOutHrsCheckBox.Tag = param;
                if (param.Value != (disblPortOutHrsCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = disblPortOutHrsCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = showSipAuthInMyPhoneCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.MyPhoneSipAuth, PhoneSystem.Root);
                showSipAuthInMyPhoneCheckBox.Tag = param;
                if (param.Value != (showSipAuthInMyPhoneCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = showSipAuthInMyPhoneCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = allFwToExtCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.AllFWToExtFrmGrp, PhoneSystem.Root);
                allFwToExtCheckBox.Tag = param;
                if (param.Value != (allFwToExtCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = allFwToExtCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = enKeepAliveCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.EnKeepAlive, PhoneSystem.Root);
                enKeepAliveCheckBox.Tag = param;
                if (param.Value != (enKeepAliveCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = enKeepAliveCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = playBusyPromptCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.BusyPrompt, PhoneSystem.Root);
                playBusyPromptCheckBox.Tag = param;
                if (param.Value != (playBusyPromptCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = playBusyPromptCheckBox.Checked ? "1" : "0"; param.Save();
                }
                param = enableOutCallsVmCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.EnOutCallsVM, PhoneSystem.Root);
                enableOutCallsVmCheckBox.Tag = param;
                if (param.Value != (enableOutCallsVmCheckBox.Checked ? "1" : "0"))
                {
                    param.Value = enableOutCallsVmCheckBox.Checked ? "1" : "0"; param.Save();
                }

                // Prepend or append is written only while the queue-name option is on; otherwise
                // the stored choice is left as it was. "0" is append, "1" prepend.
                if (appQNameCheckBox.Checked)
                {
                    param = appendRadioButton.Tag as Parameter;
                    CheckAndCreateParam(ref param, ParameterDefinitions.PrependApp, PhoneSystem.Root);
                    if (!param.Value.Equals((appendRadioButton.Checked ? "0" : "1")))
                    {
                        param.Value = appendRadioButton.Checked ? "0" : "1"; param.Save();
                        appendRadioButton.Tag = param;
                    }
                }
                param = recordingPathTextBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.RecPath, PhoneSystem.Root);
                // The path is stored exactly as typed, without trimming.
                if (param.Value != (recordingPathTextBox.Text))
                {
                    param.Value = recordingPathTextBox.Text; param.Save();
                    recordingPathTextBox.Tag = param;
                }

                Utilities.ClearError(minLengthTextBox, minLengthPhbRadioButton);
                // Min-length mode needs a value matching the numeric pattern, and the box accepts
                // at most two characters; tab 4 is the global options page.
                if (resolvedToPhbCheckBox.Checked && minLengthPhbRadioButton.Checked)
                {
                    if (minLengthTextBox.Text.Trim() == string.Empty || !Utilities.NumericRegExp.IsMatch(minLengthTextBox.Text))
                    {
                        Utilities.SetError(minLengthTextBox, minLengthPhbRadioButton);
                        genTabControl.SelectedIndex = 4;
                        MessageBox.Show(Language.GetTranslation("gensett.global.phb.minlenerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                param = resolvedToPhbCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.PhonebookMinMatch, PhoneSystem.Root);
                // Target value: "0" when unchecked, "-1" for exact match, else the box text; e.g.
                // checked with min length 6 stores "6".
                if (!param.Value.Equals(resolvedToPhbCheckBox.Checked ? (exactMatchPhbRadioButton.Checked ? "-1" : minLengthTextBox.Text) : "0"))
                {
                    param.Value = resolvedToPhbCheckBox.Checked ? (exactMatchPhbRadioButton.Checked ? "-1" : minLengthTextBox.Text) : "0";
                    param.Save();
                    resolvedToPhbCheckBox.Tag = param;
                }

                param = firstlastPhbRadioButton.Tag as Parameter;
                CheckAndCreateParam(ref param, ParameterDefinitions.PhonebookLastFirst, PhoneSystem.Root);
                // "0" stores first-last order and "1" last-first.
                if (!param.Value.Equals(firstlastPhbRadioButton.Checked ? "0" : "1"))
                {
                    param.Value = firstlastPhbRadioButton.Checked ? "0" : "1";
                    param.Save();
                    firstlastPhbRadioButton.Tag = param;
                }


                // Notification settings save last and receive the tab control; their false result
                // fails the whole save.
                if (!_emailNotif.SaveData(genTabControl))
                {
                    return false;
                }
            }


            catch (Exception ex)
            {
                // Any exception shows the type name and message and reports failure.
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, 
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return retValue;
        }

        /// <summary>
        /// Save MusicOnHold Settings
        /// </summary>
        private bool SaveMusiconHold(PhoneSystem ps)
        {
            // The five slots are handled in order: each rejects a name ending in .mp3, replaces
            // apostrophes with spaces in its box, and stores the full prompts-directory path or an
            // empty string. An .mp3 in any slot returns false at once, leaving later slots and the
            // random settings unsaved.
            bool retValue = true;
            string _promptsDir = System.IO.Path.Combine(Utilities.AppPath, Utilities.PromptsDir);
            Utilities.ClearError(musicOnHoldTextBox, musicOnHoldLabel);
            Utilities.ClearError(musicOnHold1TextBox, musicOnHold1Label);
            Utilities.ClearError(musicOnHold2TextBox, musicOnHold2Label);
            Utilities.ClearError(musicOnHold3TextBox, musicOnHold3Label);
            Utilities.ClearError(musicOnHold4TextBox, musicOnHold4Label);

            // EndsWith here is case-sensitive, e.g. "song.mp3" is rejected while "song.MP3" passes
            // this test.
            if (musicOnHoldTextBox.Text.EndsWith(".mp3"))
            {
                genTabControl.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(musicOnHoldTextBox, musicOnHoldLabel);
                retValue = false;
                return false;
            }

            string mohFile;
            if (musicOnHoldTextBox.Text.Trim() == string.Empty)
            {
                mohFile = string.Empty;
            }
            else
            {
                // The replacement changes the box too, so the box shows the name that gets stored,
                // e.g. "it's.wav" becomes "it s.wav".
                if (musicOnHoldTextBox.Text.Contains("'"))
                {
                    musicOnHoldTextBox.Text = musicOnHoldTextBox.Text.Replace("'", " ");
                }
                mohFile = System.IO.Path.Combine(_promptsDir, musicOnHoldTextBox.Text);
            }
            // Uses the box's Tag from OnLoad; an empty slot stores an empty string rather than the
            // prompts directory.
            SaveParameter(mohFile, musicOnHoldTextBox, ParameterDefinitions.MusicOnHoldFile, ps);

            if (musicOnHold1TextBox.Text.EndsWith(".mp3"))
            {
                genTabControl.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(musicOnHold1TextBox, musicOnHold1Label);
                retValue = false;
                return false;
            }
            if (musicOnHold1TextBox.Text.Trim() == string.Empty)
            {
                mohFile = string.Empty;
            }
            else
            {
                if (musicOnHold1TextBox.Text.Contains("'"))
                {
                    musicOnHold1TextBox.Text = musicOnHold1TextBox.Text.Replace("'", " ");
                }
                mohFile = System.IO.Path.Combine(_promptsDir, musicOnHold1TextBox.Text);
            }
            SaveParameter(mohFile, musicOnHold1TextBox, ParameterDefinitions.MusicOnHoldFile1, ps);

            if (musicOnHold2TextBox.Text.EndsWith(".mp3"))
            {
                genTabControl.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(musicOnHold2TextBox, musicOnHold2Label);
                retValue = false;
                return false;
            }
            if (musicOnHold2TextBox.Text.Trim() == string.Empty)
            {
                mohFile = string.Empty;
            }
            else
            {
                if (musicOnHold2TextBox.Text.Contains("'"))
                {
                    musicOnHold2TextBox.Text = musicOnHold2TextBox.Text.Replace("'", " ");
                }
                mohFile = System.IO.Path.Combine(_promptsDir, musicOnHold2TextBox.Text);
            }
            SaveParameter(mohFile, musicOnHold2TextBox, ParameterDefinitions.MusicOnHoldFile2, ps);


            if (musicOnHold3TextBox.Text.EndsWith(".mp3"))
            {
                genTabControl.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(musicOnHold3TextBox, musicOnHold3Label);
                retValue = false;
                return false;
            }
            if (musicOnHold3TextBox.Text.Trim() == string.Empty)
            {
                mohFile = string.Empty;
            }
            else
            {
                if (musicOnHold3TextBox.Text.Contains("'"))
                {
                    musicOnHold3TextBox.Text = musicOnHold3TextBox.Text.Replace("'", " ");
                }
                mohFile = System.IO.Path.Combine(_promptsDir, musicOnHold3TextBox.Text);
            }
            SaveParameter(mohFile, musicOnHold3TextBox, ParameterDefinitions.MusicOnHoldFile3, ps);

            if (musicOnHold4TextBox.Text.EndsWith(".mp3"))
            {
                genTabControl.SelectedIndex = 0;
                MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(musicOnHold4TextBox, musicOnHold4Label);
                retValue = false;
                return false;
            }
            if (musicOnHold4TextBox.Text.Trim() == string.Empty)
            {
                mohFile = string.Empty;
            }
            else
            {
                if (musicOnHold4TextBox.Text.Contains("'"))
                {
                    musicOnHold4TextBox.Text = musicOnHold4TextBox.Text.Replace("'", " ");
                }
                mohFile = System.IO.Path.Combine(_promptsDir, musicOnHold4TextBox.Text);
            }
            SaveParameter(mohFile, musicOnHold4TextBox, ParameterDefinitions.MusicOnHoldFile4, ps);

            // Random choice is written as "1" or "0" only when changed; the Parameter is put back
            // into Tag so a repeated Apply reuses it.
            Parameter param = randomChoiceCheckBox.Tag as Parameter;
            CheckAndCreateParam(ref param, ParameterDefinitions.MusicOnHoldBehaviour, ps);
            if (!param.Value.Equals(randomChoiceCheckBox.Checked ? "1" : "0"))
            {
                param.Value = randomChoiceCheckBox.Checked ? "1" : "0"; param.Save();
            }
            randomChoiceCheckBox.Tag = param;

            // Per-call or per-day is written only while random choice is on, and it is saved on
            // every call even when unchanged; "1" is per call and "0" per day.
            if (randomChoiceCheckBox.Checked)
            {
                param = ps.GetParameterByName(ParameterDefinitions.RandomMusicPerCall.Name);
                if (param == null)
                {
                    param = ps.CreateParameter();
                    param.Name = ParameterDefinitions.RandomMusicPerCall.Name;
                    param.Description = ParameterDefinitions.RandomMusicPerCall.Description;
                    param.Type = ParameterType.Text;
                    param.Value = randomPerCallRadioButton.Checked ? "1" : "0";
                }
                else
                {
                    param.Value = randomPerCallRadioButton.Checked ? "1" : "0";
                }
                param.Save();
            }

            return retValue;
        }
        #endregion

        /// <summary>
        /// Opens the office-hours dialog on the shared _hoursRangeList, so its edits land in the
        /// list SaveSettings reads; a previous dialog is disposed first.
        /// </summary>
        private void confOffHButton_Click(object sender, EventArgs e)
        {
            if (_specHoursDlg != null)
            {
                _specHoursDlg.Dispose();
            }

            _specHoursDlg = new SetUpSpecificHours(_hoursRangeList, Language.GetTranslation("offhours.genTitle"), true);
            _specHoursDlg.ShowDialog();
            _specHoursDlg.Focus();
        }

        /// <summary>
        /// Unhooks the old dialog's Changed event before disposing it, so a disposed dialog can no
        /// longer set _hoursChanged, then opens a new one on the shared holiday list.
        /// </summary>
        private void confHolidaysButton_Click(object sender, EventArgs e)
        {
            if (_setHolidaysDlg != null)
            {
                _setHolidaysDlg.Changed -= new SetHolidays.ChangedDlg(_setHolidaysDlg_Changed);
                _setHolidaysDlg.Dispose();
            }

            _setHolidaysDlg = new SetHolidays(_officeHolidays);
            _setHolidaysDlg.Changed += new SetHolidays.ChangedDlg(_setHolidaysDlg_Changed);
            _setHolidaysDlg.ShowDialog();
            _setHolidaysDlg.Focus();
        }

        /// <summary>
        /// Any holiday change marks the form so the next save rewrites office hours and raises the
        /// placeholder-parameter signal.
        /// </summary>
        private void _setHolidaysDlg_Changed()
        {
            _hoursChanged = true;
        }

        #region Save parameters
        private void SaveParameter(TextBox textBox, ParameterObj prmObj, PhoneSystem ps)
        {
            // Saves the box's own text as the value.
            SaveParameter(textBox.Text, textBox, prmObj, ps);
        }

        /// <summary>
        /// The Parameter lives in the box's Tag; a null Tag gets a new Parameter built from the
        /// definition and stored there, so later saves reuse it. Nothing is saved when the value
        /// matches, e.g. saving "101" over a stored "101" writes nothing.
        /// </summary>
        private void SaveParameter(string newValue, TextBox textBox, ParameterObj prmObj, PhoneSystem ps)
        {
            Parameter param = null;
            if (textBox.Tag == null)
            {
                param = ps.CreateParameter();
                param.Type = prmObj.ParamType;
                param.Name = prmObj.Name;
                param.Description = prmObj.Description;
                textBox.Tag = param;
            }
            else
            {
                param = textBox.Tag as Parameter;
            }
            if (!param.Value.Equals(newValue))
            {
                param.Value = newValue;
                param.Save();
            }
        }

        /// <summary>
        /// Used where no control holds the Parameter: it is looked up by name on each call and
        /// created when missing.
        /// </summary>
        private void SaveParameter(string newValue, ParameterObj prmObj, PhoneSystem ps)
        {
            Parameter param = ps.GetParameterByName(prmObj.Name);
            if (param == null)
            {
                param = ps.CreateParameter();
                param.Type = prmObj.ParamType;
                param.Name = prmObj.Name;
                param.Description = prmObj.Description;
            }
            if (!param.Value.Equals(newValue))
            {
                param.Value = newValue;
                param.Save();
            }
        }
        #endregion

        /// <summary>
        /// Creates an unsaved Parameter from the definition when prm is null; callers save only
        /// after comparing values. The ref parameter hands the new object back to the caller's
        /// variable.
        /// </summary>
        private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
        {
            if (prm == null)
            {
                prm = ps.CreateParameter();
                prm.Type = prmObj.ParamType;
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
            }
        }

        /// <summary>
        /// A missing parameter shows the definition's default and leaves a null Tag, which makes
        /// SaveParameter create the parameter on first save.
        /// </summary>
        private void CheckAndLoadParam(TextBox textBox, ParameterObj paramObj, PhoneSystem ps)
        {
            Parameter param = ps.GetParameterByName(paramObj.Name);
            if (param != null)
            {
                textBox.Text = param.Value;
            }
            else
            {
                textBox.Text = paramObj.DefValue.ToString();
            }
            textBox.Tag = param;
        }

        /// <summary>
        /// Opens the mail customization dialog, disposing any previous one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (_custMailDlg != null)
            {
                _custMailDlg.Dispose();
            }

            _custMailDlg = new CustmizeMail();
            _custMailDlg.ShowDialog();
        }

        /// <summary>
        /// Load SettingsView
        /// </summary>
        public void GoHome()
        {
            // Assumes this control sits five parents below MainForm; otherwise mainForm is null
            // and the title assignment throws. The new settings view replaces this control in its
            // parent panel.
            MainForm mainForm = Parent.Parent.Parent.Parent.Parent as MainForm;
            SettingsView sview = new SettingsView(0);
            Utilities.ControlToPanel(Parent as Panel, sview);
            mainForm.MainTitleLabel.Text = Language.GetTranslation("tree.setts");
        }

        /// <summary>
        /// Shows the prepend/append group only while the option is on, then moves the phonebook
        /// group to follow it.
        /// </summary>
        private void appQNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            prepAppendGroupBox.Visible = appQNameCheckBox.Checked;
            CalculatePhBookPos();
        }

        /// <summary>
        /// The random-mode radio buttons are disabled whenever random choice is off.
        /// </summary>
        private void randomChoiceCheckBox_Click(object sender, EventArgs e)
        {
            Utilities.DisableControls(randomControlPanel.Controls, !randomChoiceCheckBox.Checked);
        }

        /// <summary>
        /// Returns true after selecting the tab, showing the translated message and marking the
        /// field, when the value fails the numeric pattern or lies outside 0 to 65535; e.g. "70000"
        /// fails, while "587" passes and clears the mark.
        /// </summary>
        private bool InvalidPort(TextBox textBox, Label label, string portValue, string mess, int tabIndex)
        {
            if (!Utilities.NumericRegExp.IsMatch(portValue) || Utilities.StringToInt(portValue) < 0 || Utilities.StringToInt(portValue) > 65535)
            {
                genTabControl.SelectedIndex = tabIndex;
                MessageBox.Show(Language.GetTranslation(mess), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utilities.SetError(textBox, label);
                return true;
            }
            Utilities.ClearError(textBox, label);
            return false;
        }

        /// <summary>
        /// The match-mode panel is usable only while the option is checked.
        /// </summary>
        private void resolvedToPhbCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            phoneBookPanel.Enabled = resolvedToPhbCheckBox.Checked;
        }

        /// <summary>
        /// Places the phonebook group DistBtCtrls below the prepend/append group while that group
        /// is visible, otherwise below the system options group, so no gap is left for the hidden
        /// group.
        /// </summary>
        private void CalculatePhBookPos()
        {
            phbookMatchGroupBox.Location = new System.Drawing.Point(phbookMatchGroupBox.Location.X, prepAppendGroupBox.Location.Y + prepAppendGroupBox.Height + Utilities.DistBtCtrls);
            if (appQNameCheckBox.Checked)
            {
                phbookMatchGroupBox.Location = new Point(phbookMatchGroupBox.Location.X, prepAppendGroupBox.Location.Y + prepAppendGroupBox.Height + Utilities.DistBtCtrls);
            }
            else if (!appQNameCheckBox.Checked)
            {
                phbookMatchGroupBox.Location = new Point(phbookMatchGroupBox.Location.X, systemOptGroupBox.Location.Y + systemOptGroupBox.Height + Utilities.DistBtCtrls);
            }
        }

        private void minLengthTextBox_GotFocus(object sender, EventArgs e)
        {
            // Focusing the length box selects min-length mode, so a length typed there is the one
            // saved.
            minLengthPhbRadioButton.Checked = true;
        }

        /// <summary>
        /// Keeps the delete icon visible only while the slot has text; the three handlers below do
        /// the same for their slots.
        /// </summary>
        private void musicOnHold1TextBox_TextChanged(object sender, EventArgs e)
        {
            if (musicOnHold1TextBox.Text == string.Empty)
            {
                deleteMoh1PictureBox.Visible = false;
            }
            else
            {
                deleteMoh1PictureBox.Visible = true;
            }
        }

        private void musicOnHold2TextBox_TextChanged(object sender, EventArgs e)
        {
            if (musicOnHold2TextBox.Text == string.Empty)
            {
                deleteMoh2PictureBox.Visible = false;
            }
            else
            {
                deleteMoh2PictureBox.Visible = true;
            }
        }

        private void musicOnHold3TextBox_TextChanged(object sender, EventArgs e)
        {
            if (musicOnHold3TextBox.Text == string.Empty)
            {
                deleteMoh3PictureBox.Visible = false;
            }
            else
            {
                deleteMoh3PictureBox.Visible = true;
            }
        }

        private void musicOnHold4TextBox_TextChanged(object sender, EventArgs e)
        {
            if (musicOnHold4TextBox.Text == string.Empty)
            {
                deleteMoh4PictureBox.Visible = false;
            }
            else
            {
                deleteMoh4PictureBox.Visible = true;
            }
        }

        /// <summary>
        /// Starts the folder browser at the current path, or at the application path when the box
        /// is blank, and writes the chosen folder back only on OK; any exception is shown in a
        /// message box.
        /// </summary>
        private void browseRecPathButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
                folderBrowser.Description = Language.GetTranslation("gensett.global.recpathdesc");
                folderBrowser.ShowNewFolderButton = true;
                folderBrowser.SelectedPath = recordingPathTextBox.Text.Trim().Equals(string.Empty) ? Utilities.AppPath : recordingPathTextBox.Text.Trim();
                if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    recordingPathTextBox.Text = folderBrowser.SelectedPath;
                }
                folderBrowser.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes every dialog this control opened, whether or not disposing is true, then the
        /// designer components when it is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_recordPrompt != null)
            {
                _recordPrompt.Dispose();
            }
            if (_chooseFileDlg != null)
            {
                _chooseFileDlg.Dispose();
            }
            if (_specHoursDlg != null)
            {
                _specHoursDlg.Dispose();
            }
            if (_setHolidaysDlg != null)
            {
                _setHolidaysDlg.Dispose();
            }
            if (_custMailDlg != null)
            {
                _custMailDlg.Dispose();
            }
            if (_playMediaPrompt != null)
            {
                _playMediaPrompt.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Tabs are added in index order general (0), admin credentials (1), mail server (2), email
        /// notification (3) and global options (4), the indices SaveSettings selects on errors. All
        /// handlers are wired here except the recording-path button's, and the first music-on-hold
        /// box gets no TextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            IconResourceHandle iconResourceHandle1 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle2 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle3 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle4 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle5 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle6 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle7 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle8 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle9 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle10 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle11 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle12 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle13 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle14 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle15 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle16 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle17 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle18 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle19 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle20 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle21 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle22 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle23 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle24 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle25 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle26 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle27 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle28 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle29 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle30 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle31 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle32 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle33 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle34 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle35 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle36 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle37 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle38 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle39 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle40 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle41 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle42 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle43 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle44 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle45 = new IconResourceHandle();
            genTabControl = new TabControl();
            genTabPage = new TabPage();
            groupBox2 = new GroupBox();
            voiceMailIButton = new PictureBox();
            label1 = new Label();
            specialVoiceMenuLabel = new Label();
            voiceMExtNoTextBox = new TextBox();
            groupBox13 = new GroupBox();
            confHolidaysButton = new Button();
            confOffHButton = new Button();
            label41 = new Label();
            groupBox11 = new GroupBox();
            deleteMoh1PictureBox = new PictureBox();
            deleteMoh3PictureBox = new PictureBox();
            deleteMoh2PictureBox = new PictureBox();
            deleteMoh4PictureBox = new PictureBox();
            recordPromptButton5 = new PictureBox();
            playFile4Button = new PictureBox();
            recordPromptButton3 = new PictureBox();
            playFile2Button = new PictureBox();
            playFile3Button = new PictureBox();
            recordPromptButton4 = new PictureBox();
            recordPromptButton2 = new PictureBox();
            playFile1Button = new PictureBox();
            playMusicButton = new PictureBox();
            recordPromptButton1 = new PictureBox();
            randomChoiceLabel = new Label();
            randomIButton = new PictureBox();
            randomControlPanel = new Panel();
            randomPerCallRadioButton = new RadioButton();
            randomPerDayRadioButton = new RadioButton();
            randomChoiceCheckBox = new CheckBox();
            musicOnHold4Label = new Label();
            musicOnHold3Label = new Label();
            musicOnHold2Label = new Label();
            musicOnHold4TextBox = new TextBox();
            browseFile4Button = new Button();
            browseFile3Button = new Button();
            musicOnHold3TextBox = new TextBox();
            browseFile2Button = new Button();
            musicOnHold2TextBox = new TextBox();
            browseFile1Button = new Button();
            musicOnHold1TextBox = new TextBox();
            musicOnHold1Label = new Label();
            MusicFileIButton = new PictureBox();
            musicOnHoldLabel = new Label();
            musicOnHoldTextBox = new TextBox();
            browseButton = new Button();
            label39 = new Label();
            groupBox5 = new GroupBox();
            OperatorExtensionIButton = new PictureBox();
            opExtLabel = new Label();
            opExtTextBox = new TextBox();
            label18 = new Label();
            adminCredentialTabPage = new TabPage();
            groupBox3 = new GroupBox();
            oldPaswTextBox = new TextBox();
            oldPaswLabel = new Label();
            oldPasswIButton = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox1 = new PictureBox();
            adminIDLabel = new Label();
            confPaswLabel = new Label();
            newPassTextBox = new TextBox();
            label45 = new Label();
            newPaswLabel = new Label();
            confPassTextBox = new TextBox();
            adminIDTextBox = new TextBox();
            mailServerTabPage = new TabPage();
            groupBox1 = new GroupBox();
            button1 = new Button();
            NotifyUserIButton = new PictureBox();
            PasswordSmtpIButton = new PictureBox();
            UserNsmtpIButton = new PictureBox();
            ReplyMailIButton = new PictureBox();
            MailServerIButton = new PictureBox();
            notifyUserCheckBox = new CheckBox();
            label2 = new Label();
            label3 = new Label();
            userSmtpTextBox = new TextBox();
            passSmtpTextBox = new TextBox();
            label4 = new Label();
            replyAddrLabel = new Label();
            replyAddrTextBox = new TextBox();
            mailSvTextBox = new TextBox();
            mailServLabel = new Label();
            label40 = new Label();
            emailNotificationTabPage = new TabPage();
            globalOptTabPage = new TabPage();
            phbookMatchGroupBox = new GroupBox();
            phoneBookPanel = new Panel();
            exactMatchPhbRadioButton = new RadioButton();
            minLengthTextBox = new TextBox();
            minLengthPhbRadioButton = new RadioButton();
            exactmatchIButton = new PictureBox();
            minlengthIButton = new PictureBox();
            phbHlpLabel = new Label();
            resolvedToPhbCheckBox = new CheckBox();
            displayCallerPhbGroupBox = new GroupBox();
            callerHlpLabel = new Label();
            lastfirstIButton = new PictureBox();
            firstlastIButton = new PictureBox();
            firstlastPhbRadioButton = new RadioButton();
            lastFirstPhbRadioButton = new RadioButton();
            prepAppendGroupBox = new GroupBox();
            prepIButton = new PictureBox();
            appIButton = new PictureBox();
            appendRadioButton = new RadioButton();
            prependRadioButton = new RadioButton();
            otherOptGroupBox = new GroupBox();
            browseRecPathButton = new Button();
            RecordingPathIButton = new PictureBox();
            recordingPathTextBox = new TextBox();
            recordingPathLabel = new Label();
            systemOptGroupBox = new GroupBox();
            disblportsIButton = new PictureBox();
            disblPortOutHrsCheckBox = new CheckBox();
            disblOutHrsLabel = new Label();
            limitPickupLabel = new Label();
            limitPickupCheckBox = new CheckBox();
            limitPickupIButton = new PictureBox();
            showSipMyPhoneLabel = new Label();
            showSipAuthInMyPhoneCheckBox = new CheckBox();
            sipAuthIButton = new PictureBox();
            enoutcallvmIButton = new PictureBox();
            enableOutCallsVmCheckBox = new CheckBox();
            outCallsVmLabel = new Label();
            playBsyPromptLabel = new Label();
            playBusyPromptCheckBox = new CheckBox();
            playbsypromptIButton = new PictureBox();
            switchOnSRTPIButton = new PictureBox();
            switchSRTPLabel = new Label();
            switchOnSRTPCheckBox = new CheckBox();
            showWeakExtIButton = new PictureBox();
            pictureBox7 = new PictureBox();
            showWeakLabel = new Label();
            showWkPassCheckBox = new CheckBox();
            enKeepAliveCheckBox = new CheckBox();
            label8 = new Label();
            label7 = new Label();
            allFwToExtCheckBox = new CheckBox();
            pictureBox6 = new PictureBox();
            pictureBox5 = new PictureBox();
            appQNameCheckBox = new CheckBox();
            label5 = new Label();
            okButton = new Button();
            cancelButton = new Button();
            applyButon = new Button();
            pictureBox2 = new PictureBox();
            label22 = new Label();
            buttonsPanel = new Panel();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            // 
            // genTabControl
            // 
            genTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            genTabControl.Controls.Add(genTabPage);
            genTabControl.Controls.Add(adminCredentialTabPage);
            genTabControl.Controls.Add(mailServerTabPage);
            genTabControl.Controls.Add(emailNotificationTabPage);
            genTabControl.Controls.Add(globalOptTabPage);
            genTabControl.Location = new System.Drawing.Point(5, 25);
            genTabControl.Multiline = false;
            genTabControl.Name = "genTabControl";
            genTabControl.SelectedIndex = 0;
            genTabControl.Size = new System.Drawing.Size(913, 669);
            genTabControl.TabIndex = 0;
            // 
            // genTabPage
            // 
            genTabPage.Controls.Add(groupBox2);
            genTabPage.Controls.Add(groupBox13);
            genTabPage.Controls.Add(groupBox11);
            genTabPage.Controls.Add(groupBox5);
            genTabPage.Dock = DockStyle.Fill;
            genTabPage.Location = new System.Drawing.Point(4, 22);
            genTabPage.Name = "genTabPage";
            genTabPage.Size = new System.Drawing.Size(899, 377);
            genTabPage.TabIndex = 0;
            genTabPage.Text = "menu.sett.gen";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(voiceMailIButton);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(specialVoiceMenuLabel);
            groupBox2.Controls.Add(voiceMExtNoTextBox);
            groupBox2.FlatStyle = FlatStyle.Flat;
            groupBox2.Location = new System.Drawing.Point(16, 409);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(866, 69);
            groupBox2.TabIndex = 26;
            groupBox2.Text = "gensett.gen.gr4.text";
            // 
            // voiceMailIButton
            // 
            iconResourceHandle1.File = "help3.png";
            voiceMailIButton.Image = iconResourceHandle1;
            voiceMailIButton.Location = new System.Drawing.Point(373, 41);
            voiceMailIButton.Name = "voiceMailIButton";
            voiceMailIButton.Size = new System.Drawing.Size(22, 17);
            voiceMailIButton.SizeMode = PictureBoxSizeMode.Normal;
            voiceMailIButton.TabIndex = 4;
            voiceMailIButton.Text = "gensett.gen.gr4.voiceMailIButton";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.Location = new System.Drawing.Point(6, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(844, 16);
            label1.TabIndex = 0;
            label1.Text = "gensett.gen.gr4.hlplb";
            // 
            // specialVoiceMenuLabel
            // 
            specialVoiceMenuLabel.Location = new System.Drawing.Point(30, 44);
            specialVoiceMenuLabel.Name = "specialVoiceMenuLabel";
            specialVoiceMenuLabel.Size = new System.Drawing.Size(229, 15);
            specialVoiceMenuLabel.TabIndex = 0;
            specialVoiceMenuLabel.Text = "gensett.gen.gr4.vmlb";
            // 
            // voiceMExtNoTextBox
            // 
            voiceMExtNoTextBox.Location = new System.Drawing.Point(265, 41);
            voiceMExtNoTextBox.Name = "voiceMExtNoTextBox";
            voiceMExtNoTextBox.Size = new System.Drawing.Size(102, 20);
            voiceMExtNoTextBox.TabIndex = 27;
            // 
            // groupBox13
            // 
            groupBox13.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox13.Controls.Add(confHolidaysButton);
            groupBox13.Controls.Add(confOffHButton);
            groupBox13.Controls.Add(label41);
            groupBox13.FlatStyle = FlatStyle.Flat;
            groupBox13.Location = new System.Drawing.Point(16, 318);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new System.Drawing.Size(866, 85);
            groupBox13.TabIndex = 23;
            groupBox13.Text = "gensett.gen.gr3.text";
            // 
            // confHolidaysButton
            // 
            confHolidaysButton.Location = new System.Drawing.Point(179, 56);
            confHolidaysButton.Name = "confHolidaysButton";
            confHolidaysButton.Size = new System.Drawing.Size(144, 23);
            confHolidaysButton.TabIndex = 25;
            confHolidaysButton.Text = "gensett.gen.gr3.confholbtn";
            confHolidaysButton.Click += new EventHandler(confHolidaysButton_Click);
            // 
            // confOffHButton
            // 
            confOffHButton.Location = new System.Drawing.Point(29, 56);
            confOffHButton.Name = "confOffHButton";
            confOffHButton.Size = new System.Drawing.Size(144, 23);
            confOffHButton.TabIndex = 24;
            confOffHButton.Text = "gensett.gen.gr3.confoffbtn";
            confOffHButton.Click += new EventHandler(confOffHButton_Click);
            // 
            // label41
            // 
            label41.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label41.Location = new System.Drawing.Point(6, 22);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(844, 31);
            label41.TabIndex = 0;
            label41.Text = "gensett.gen.gr3.hlplb";
            // 
            // groupBox11
            // 
            groupBox11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox11.Controls.Add(deleteMoh1PictureBox);
            groupBox11.Controls.Add(deleteMoh3PictureBox);
            groupBox11.Controls.Add(deleteMoh2PictureBox);
            groupBox11.Controls.Add(deleteMoh4PictureBox);
            groupBox11.Controls.Add(recordPromptButton5);
            groupBox11.Controls.Add(playFile4Button);
            groupBox11.Controls.Add(recordPromptButton3);
            groupBox11.Controls.Add(playFile2Button);
            groupBox11.Controls.Add(playFile3Button);
            groupBox11.Controls.Add(recordPromptButton4);
            groupBox11.Controls.Add(recordPromptButton2);
            groupBox11.Controls.Add(playFile1Button);
            groupBox11.Controls.Add(playMusicButton);
            groupBox11.Controls.Add(recordPromptButton1);
            groupBox11.Controls.Add(randomChoiceLabel);
            groupBox11.Controls.Add(randomIButton);
            groupBox11.Controls.Add(randomControlPanel);
            groupBox11.Controls.Add(randomChoiceCheckBox);
            groupBox11.Controls.Add(musicOnHold4Label);
            groupBox11.Controls.Add(musicOnHold3Label);
            groupBox11.Controls.Add(musicOnHold2Label);
            groupBox11.Controls.Add(musicOnHold4TextBox);
            groupBox11.Controls.Add(browseFile4Button);
            groupBox11.Controls.Add(browseFile3Button);
            groupBox11.Controls.Add(musicOnHold3TextBox);
            groupBox11.Controls.Add(browseFile2Button);
            groupBox11.Controls.Add(musicOnHold2TextBox);
            groupBox11.Controls.Add(browseFile1Button);
            groupBox11.Controls.Add(musicOnHold1TextBox);
            groupBox11.Controls.Add(musicOnHold1Label);
            groupBox11.Controls.Add(MusicFileIButton);
            groupBox11.Controls.Add(musicOnHoldLabel);
            groupBox11.Controls.Add(musicOnHoldTextBox);
            groupBox11.Controls.Add(browseButton);
            groupBox11.Controls.Add(label39);
            groupBox11.FlatStyle = FlatStyle.Flat;
            groupBox11.Location = new System.Drawing.Point(16, 104);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new System.Drawing.Size(866, 208);
            groupBox11.TabIndex = 2;
            groupBox11.Text = "gensett.gen.gr2.text";
            // 
            // deleteMoh1PictureBox
            // 
            iconResourceHandle2.File = "Delete.png";
            deleteMoh1PictureBox.Image = iconResourceHandle2;
            deleteMoh1PictureBox.Location = new System.Drawing.Point(589, 68);
            deleteMoh1PictureBox.Name = "deleteMoh1PictureBox";
            deleteMoh1PictureBox.Size = new System.Drawing.Size(22, 17);
            deleteMoh1PictureBox.SizeMode = PictureBoxSizeMode.Normal;
            deleteMoh1PictureBox.TabIndex = 0;
            deleteMoh1PictureBox.Text = "genSettings.general.delmohIButton";
            deleteMoh1PictureBox.Click += new EventHandler(DeleteMediaFile_Click);
            // 
            // deleteMoh3PictureBox
            // 
            iconResourceHandle3.File = "Delete.png";
            deleteMoh3PictureBox.Image = iconResourceHandle3;
            deleteMoh3PictureBox.Location = new System.Drawing.Point(589, 114);
            deleteMoh3PictureBox.Name = "deleteMoh3PictureBox";
            deleteMoh3PictureBox.Size = new System.Drawing.Size(22, 17);
            deleteMoh3PictureBox.SizeMode = PictureBoxSizeMode.Normal;
            deleteMoh3PictureBox.TabIndex = 0;
            deleteMoh3PictureBox.Text = "genSettings.general.delmohIButton";
            deleteMoh3PictureBox.Click += new EventHandler(DeleteMediaFile_Click);
            // 
            // deleteMoh2PictureBox
            // 
            iconResourceHandle4.File = "Delete.png";
            deleteMoh2PictureBox.Image = iconResourceHandle4;
            deleteMoh2PictureBox.Location = new System.Drawing.Point(589, 91);
            deleteMoh2PictureBox.Name = "deleteMoh2PictureBox";
            deleteMoh2PictureBox.Size = new System.Drawing.Size(22, 17);
            deleteMoh2PictureBox.SizeMode = PictureBoxSizeMode.Normal;
            deleteMoh2PictureBox.TabIndex = 0;
            deleteMoh2PictureBox.Text = "genSettings.general.delmohIButton";
            deleteMoh2PictureBox.Click += new EventHandler(DeleteMediaFile_Click);
            // 
            // deleteMoh4PictureBox
            // 
            iconResourceHandle5.File = "Delete.png";
            deleteMoh4PictureBox.Image = iconResourceHandle5;
            deleteMoh4PictureBox.Location = new System.Drawing.Point(589, 137);
            deleteMoh4PictureBox.Name = "deleteMoh4PictureBox";
            deleteMoh4PictureBox.Size = new System.Drawing.Size(22, 17);
            deleteMoh4PictureBox.SizeMode = PictureBoxSizeMode.Normal;
            deleteMoh4PictureBox.TabIndex = 0;
            deleteMoh4PictureBox.Text = "genSettings.general.delmohIButton";
            deleteMoh4PictureBox.Click += new EventHandler(DeleteMediaFile_Click);
            // 
            // recordPromptButton5
            // 
            iconResourceHandle6.File = "ico-call-record.png";
            recordPromptButton5.Image = iconResourceHandle6;
            recordPromptButton5.Location = new System.Drawing.Point(566, 137);
            recordPromptButton5.Name = "recordPromptButton5";
            recordPromptButton5.Size = new System.Drawing.Size(22, 17);
            recordPromptButton5.SizeMode = PictureBoxSizeMode.Normal;
            recordPromptButton5.TabIndex = 0;
            recordPromptButton5.Text = "record.dlg.recordinfo";
            recordPromptButton5.Click += new EventHandler(RecordMediaFile_Click);
            // 
            // playFile4Button
            // 
            iconResourceHandle7.File = "ico-play.png";
            playFile4Button.Image = iconResourceHandle7;
            playFile4Button.Location = new System.Drawing.Point(543, 137);
            playFile4Button.Name = "playFile4Button";
            playFile4Button.Size = new System.Drawing.Size(22, 17);
            playFile4Button.SizeMode = PictureBoxSizeMode.Normal;
            playFile4Button.TabIndex = 0;
            playFile4Button.Text = "record.dlg.playinfo";
            playFile4Button.Click += new EventHandler(playMusicButton_Click);
            // 
            // recordPromptButton3
            // 
            iconResourceHandle8.File = "ico-call-record.png";
            recordPromptButton3.Image = iconResourceHandle8;
            recordPromptButton3.Location = new System.Drawing.Point(566, 91);
            recordPromptButton3.Name = "recordPromptButton3";
            recordPromptButton3.Size = new System.Drawing.Size(22, 17);
            recordPromptButton3.SizeMode = PictureBoxSizeMode.Normal;
            recordPromptButton3.TabIndex = 0;
            recordPromptButton3.Text = "record.dlg.recordinfo";
            recordPromptButton3.Click += new EventHandler(RecordMediaFile_Click);
            // 
            // playFile2Button
            // 
            iconResourceHandle9.File = "ico-play.png";
            playFile2Button.Image = iconResourceHandle9;
            playFile2Button.Location = new System.Drawing.Point(543, 91);
            playFile2Button.Name = "playFile2Button";
            playFile2Button.Size = new System.Drawing.Size(22, 17);
            playFile2Button.SizeMode = PictureBoxSizeMode.Normal;
            playFile2Button.TabIndex = 0;
            playFile2Button.Text = "record.dlg.playinfo";
            playFile2Button.Click += new EventHandler(playMusicButton_Click);
            // 
            // playFile3Button
            // 
            iconResourceHandle10.File = "ico-play.png";
            playFile3Button.Image = iconResourceHandle10;
            playFile3Button.Location = new System.Drawing.Point(543, 114);
            playFile3Button.Name = "playFile3Button";
            playFile3Button.Size = new System.Drawing.Size(22, 17);
            playFile3Button.SizeMode = PictureBoxSizeMode.Normal;
            playFile3Button.TabIndex = 0;
            playFile3Button.Text = "record.dlg.playinfo";
            playFile3Button.Click += new EventHandler(playMusicButton_Click);
            // 
            // recordPromptButton4
            // 
            iconResourceHandle11.File = "ico-call-record.png";
            recordPromptButton4.Image = iconResourceHandle11;
            recordPromptButton4.Location = new System.Drawing.Point(566, 114);
            recordPromptButton4.Name = "recordPromptButton4";
            recordPromptButton4.Size = new System.Drawing.Size(22, 17);
            recordPromptButton4.SizeMode = PictureBoxSizeMode.Normal;
            recordPromptButton4.TabIndex = 0;
            recordPromptButton4.Text = "record.dlg.recordinfo";
            recordPromptButton4.Click += new EventHandler(RecordMediaFile_Click);
            // 
            // recordPromptButton2
            // 
            iconResourceHandle12.File = "ico-call-record.png";
            recordPromptButton2.Image = iconResourceHandle12;
            recordPromptButton2.Location = new System.Drawing.Point(566, 68);
            recordPromptButton2.Name = "recordPromptButton2";
            recordPromptButton2.Size = new System.Drawing.Size(22, 17);
            recordPromptButton2.SizeMode = PictureBoxSizeMode.Normal;
            recordPromptButton2.TabIndex = 0;
            recordPromptButton2.Text = "record.dlg.recordinfo";
            recordPromptButton2.Click += new EventHandler(RecordMediaFile_Click);
            // 
            // playFile1Button
            // 
            iconResourceHandle13.File = "ico-play.png";
            playFile1Button.Image = iconResourceHandle13;
            playFile1Button.Location = new System.Drawing.Point(543, 68);
            playFile1Button.Name = "playFile1Button";
            playFile1Button.Size = new System.Drawing.Size(22, 17);
            playFile1Button.SizeMode = PictureBoxSizeMode.Normal;
            playFile1Button.TabIndex = 0;
            playFile1Button.Text = "record.dlg.playinfo";
            playFile1Button.Click += new EventHandler(playMusicButton_Click);
            // 
            // playMusicButton
            // 
            iconResourceHandle14.File = "ico-play.png";
            playMusicButton.Image = iconResourceHandle14;
            playMusicButton.Location = new System.Drawing.Point(543, 44);
            playMusicButton.Name = "playMusicButton";
            playMusicButton.Size = new System.Drawing.Size(22, 17);
            playMusicButton.SizeMode = PictureBoxSizeMode.Normal;
            playMusicButton.TabIndex = 0;
            playMusicButton.Text = "record.dlg.playinfo";
            playMusicButton.Click += new EventHandler(playMusicButton_Click);
            // 
            // recordPromptButton1
            // 
            iconResourceHandle15.File = "ico-call-record.png";
            recordPromptButton1.Image = iconResourceHandle15;
            recordPromptButton1.Location = new System.Drawing.Point(566, 44);
            recordPromptButton1.Name = "recordPromptButton1";
            recordPromptButton1.Size = new System.Drawing.Size(22, 17);
            recordPromptButton1.SizeMode = PictureBoxSizeMode.Normal;
            recordPromptButton1.TabIndex = 0;
            recordPromptButton1.Text = "record.dlg.recordinfo";
            recordPromptButton1.Click += new EventHandler(RecordMediaFile_Click);
            // 
            // randomChoiceLabel
            // 
            randomChoiceLabel.Location = new System.Drawing.Point(30, 161);
            randomChoiceLabel.Name = "randomChoiceLabel";
            randomChoiceLabel.Size = new System.Drawing.Size(230, 16);
            randomChoiceLabel.TabIndex = 27;
            randomChoiceLabel.Text = "gensett.gen.gr2.randomchoice";
            // 
            // randomIButton
            // 
            iconResourceHandle16.File = "help3.png";
            randomIButton.Image = iconResourceHandle16;
            randomIButton.Location = new System.Drawing.Point(283, 161);
            randomIButton.Name = "randomIButton";
            randomIButton.Size = new System.Drawing.Size(22, 17);
            randomIButton.SizeMode = PictureBoxSizeMode.Normal;
            randomIButton.TabIndex = 4;
            randomIButton.Text = "gensett.gen.gr2.randomIButton";
            // 
            // randomControlPanel
            // 
            randomControlPanel.BorderStyle = BorderStyle.Clear;
            randomControlPanel.Controls.Add(randomPerCallRadioButton);
            randomControlPanel.Controls.Add(randomPerDayRadioButton);
            randomControlPanel.Location = new System.Drawing.Point(29, 180);
            randomControlPanel.Name = "randomControlPanel";
            randomControlPanel.Size = new System.Drawing.Size(661, 24);
            randomControlPanel.TabIndex = 26;
            // 
            // randomPerCallRadioButton
            // 
            randomPerCallRadioButton.Location = new System.Drawing.Point(1, 3);
            randomPerCallRadioButton.Name = "randomPerCallRadioButton";
            randomPerCallRadioButton.Size = new System.Drawing.Size(230, 18);
            randomPerCallRadioButton.TabIndex = 24;
            randomPerCallRadioButton.Text = "gensett.gen.gr2.randompercall";
            // 
            // randomPerDayRadioButton
            // 
            randomPerDayRadioButton.Location = new System.Drawing.Point(233, 4);
            randomPerDayRadioButton.Name = "randomPerDayRadioButton";
            randomPerDayRadioButton.Size = new System.Drawing.Size(362, 17);
            randomPerDayRadioButton.TabIndex = 25;
            randomPerDayRadioButton.Text = "gensett.gen.gr2.randomperday";
            // 
            // randomChoiceCheckBox
            // 
            randomChoiceCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            randomChoiceCheckBox.Checked = false;
            randomChoiceCheckBox.CheckState = CheckState.Unchecked;
            randomChoiceCheckBox.FlatStyle = FlatStyle.Standard;
            randomChoiceCheckBox.Location = new System.Drawing.Point(262, 161);
            randomChoiceCheckBox.Name = "randomChoiceCheckBox";
            randomChoiceCheckBox.Size = new System.Drawing.Size(15, 15);
            randomChoiceCheckBox.TabIndex = 23;
            randomChoiceCheckBox.ThreeState = false;
            randomChoiceCheckBox.Click += new EventHandler(randomChoiceCheckBox_Click);
            // 
            // musicOnHold4Label
            // 
            musicOnHold4Label.Location = new System.Drawing.Point(30, 139);
            musicOnHold4Label.Name = "musicOnHold4Label";
            musicOnHold4Label.Size = new System.Drawing.Size(227, 15);
            musicOnHold4Label.TabIndex = 0;
            musicOnHold4Label.Text = "gensett.gen.gr2.msclb4";
            // 
            // musicOnHold3Label
            // 
            musicOnHold3Label.Location = new System.Drawing.Point(30, 116);
            musicOnHold3Label.Name = "musicOnHold3Label";
            musicOnHold3Label.Size = new System.Drawing.Size(227, 15);
            musicOnHold3Label.TabIndex = 0;
            musicOnHold3Label.Text = "gensett.gen.gr2.msclb3";
            // 
            // musicOnHold2Label
            // 
            musicOnHold2Label.Location = new System.Drawing.Point(30, 93);
            musicOnHold2Label.Name = "musicOnHold2Label";
            musicOnHold2Label.Size = new System.Drawing.Size(227, 15);
            musicOnHold2Label.TabIndex = 0;
            musicOnHold2Label.Text = "gensett.gen.gr2.msclb2";
            // 
            // musicOnHold4TextBox
            // 
            musicOnHold4TextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            musicOnHold4TextBox.Location = new System.Drawing.Point(263, 136);
            musicOnHold4TextBox.Name = "musicOnHold4TextBox";
            musicOnHold4TextBox.ReadOnly = true;
            musicOnHold4TextBox.Size = new System.Drawing.Size(188, 20);
            musicOnHold4TextBox.TabIndex = 19;
            musicOnHold4TextBox.TextChanged += new EventHandler(musicOnHold4TextBox_TextChanged);
            // 
            // browseFile4Button
            // 
            browseFile4Button.Location = new System.Drawing.Point(457, 134);
            browseFile4Button.Name = "browseFile4Button";
            browseFile4Button.Size = new System.Drawing.Size(80, 23);
            browseFile4Button.TabIndex = 20;
            browseFile4Button.Text = "addbtn";
            browseFile4Button.Click += new EventHandler(browseMusButton_Click);
            // 
            // browseFile3Button
            // 
            browseFile3Button.Location = new System.Drawing.Point(457, 111);
            browseFile3Button.Name = "browseFile3Button";
            browseFile3Button.Size = new System.Drawing.Size(80, 23);
            browseFile3Button.TabIndex = 16;
            browseFile3Button.Text = "addbtn";
            browseFile3Button.Click += new EventHandler(browseMusButton_Click);
            // 
            // musicOnHold3TextBox
            // 
            musicOnHold3TextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            musicOnHold3TextBox.Location = new System.Drawing.Point(263, 113);
            musicOnHold3TextBox.Name = "musicOnHold3TextBox";
            musicOnHold3TextBox.ReadOnly = true;
            musicOnHold3TextBox.Size = new System.Drawing.Size(188, 20);
            musicOnHold3TextBox.TabIndex = 15;
            musicOnHold3TextBox.TextChanged += new EventHandler(musicOnHold3TextBox_TextChanged);
            // 
            // browseFile2Button
            // 
            browseFile2Button.Location = new System.Drawing.Point(457, 88);
            browseFile2Button.Name = "browseFile2Button";
            browseFile2Button.Size = new System.Drawing.Size(80, 23);
            browseFile2Button.TabIndex = 12;
            browseFile2Button.Text = "addbtn";
            browseFile2Button.Click += new EventHandler(browseMusButton_Click);
            // 
            // musicOnHold2TextBox
            // 
            musicOnHold2TextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            musicOnHold2TextBox.Location = new System.Drawing.Point(263, 90);
            musicOnHold2TextBox.Name = "musicOnHold2TextBox";
            musicOnHold2TextBox.ReadOnly = true;
            musicOnHold2TextBox.Size = new System.Drawing.Size(188, 20);
            musicOnHold2TextBox.TabIndex = 11;
            musicOnHold2TextBox.TextChanged += new EventHandler(musicOnHold2TextBox_TextChanged);
            // 
            // browseFile1Button
            // 
            browseFile1Button.Location = new System.Drawing.Point(457, 65);
            browseFile1Button.Name = "browseFile1Button";
            browseFile1Button.Size = new System.Drawing.Size(80, 23);
            browseFile1Button.TabIndex = 8;
            browseFile1Button.Text = "addbtn";
            browseFile1Button.Click += new EventHandler(browseMusButton_Click);
            // 
            // musicOnHold1TextBox
            // 
            musicOnHold1TextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            musicOnHold1TextBox.Location = new System.Drawing.Point(263, 67);
            musicOnHold1TextBox.Name = "musicOnHold1TextBox";
            musicOnHold1TextBox.ReadOnly = true;
            musicOnHold1TextBox.Size = new System.Drawing.Size(188, 20);
            musicOnHold1TextBox.TabIndex = 7;
            musicOnHold1TextBox.TextChanged += new EventHandler(musicOnHold1TextBox_TextChanged);
            // 
            // musicOnHold1Label
            // 
            musicOnHold1Label.Location = new System.Drawing.Point(30, 70);
            musicOnHold1Label.Name = "musicOnHold1Label";
            musicOnHold1Label.Size = new System.Drawing.Size(228, 15);
            musicOnHold1Label.TabIndex = 0;
            musicOnHold1Label.Text = "gensett.gen.gr2.msclb1";
            // 
            // MusicFileIButton
            // 
            iconResourceHandle17.File = "help3.png";
            MusicFileIButton.Image = iconResourceHandle17;
            MusicFileIButton.Location = new System.Drawing.Point(589, 44);
            MusicFileIButton.Name = "MusicFileIButton";
            MusicFileIButton.Size = new System.Drawing.Size(22, 17);
            MusicFileIButton.SizeMode = PictureBoxSizeMode.Normal;
            MusicFileIButton.TabIndex = 4;
            MusicFileIButton.Text = "genSettings.general.MusicFileIButton";
            // 
            // musicOnHoldLabel
            // 
            musicOnHoldLabel.Location = new System.Drawing.Point(30, 47);
            musicOnHoldLabel.Name = "musicOnHoldLabel";
            musicOnHoldLabel.Size = new System.Drawing.Size(227, 15);
            musicOnHoldLabel.TabIndex = 0;
            musicOnHoldLabel.Text = "gensett.gen.gr2.msclb";
            // 
            // musicOnHoldTextBox
            // 
            musicOnHoldTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            musicOnHoldTextBox.Location = new System.Drawing.Point(263, 44);
            musicOnHoldTextBox.Name = "musicOnHoldTextBox";
            musicOnHoldTextBox.ReadOnly = true;
            musicOnHoldTextBox.Size = new System.Drawing.Size(188, 20);
            musicOnHoldTextBox.TabIndex = 3;
            // 
            // browseButton
            // 
            browseButton.Location = new System.Drawing.Point(457, 42);
            browseButton.Name = "browseButton";
            browseButton.Size = new System.Drawing.Size(80, 23);
            browseButton.TabIndex = 4;
            browseButton.Text = "addbtn";
            browseButton.Click += new EventHandler(browseMusButton_Click);
            // 
            // label39
            // 
            label39.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label39.Location = new System.Drawing.Point(6, 22);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(844, 18);
            label39.TabIndex = 0;
            label39.Text = "gensett.gen.gr2.hlplb";
            // 
            // groupBox5
            // 
            groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox5.Controls.Add(OperatorExtensionIButton);
            groupBox5.Controls.Add(opExtLabel);
            groupBox5.Controls.Add(opExtTextBox);
            groupBox5.Controls.Add(label18);
            groupBox5.FlatStyle = FlatStyle.Flat;
            groupBox5.Location = new System.Drawing.Point(16, 15);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(866, 83);
            groupBox5.TabIndex = 1;
            groupBox5.Text = "gensett.gen.gr1.text";
            // 
            // OperatorExtensionIButton
            // 
            iconResourceHandle18.File = "help3.png";
            OperatorExtensionIButton.Image = iconResourceHandle18;
            OperatorExtensionIButton.Location = new System.Drawing.Point(459, 55);
            OperatorExtensionIButton.Name = "OperatorExtensionIButton";
            OperatorExtensionIButton.Size = new System.Drawing.Size(22, 17);
            OperatorExtensionIButton.SizeMode = PictureBoxSizeMode.Normal;
            OperatorExtensionIButton.TabIndex = 4;
            OperatorExtensionIButton.Text = "genSettings.general.operatorExtIButton";
            // 
            // opExtLabel
            // 
            opExtLabel.Location = new System.Drawing.Point(30, 57);
            opExtLabel.Name = "opExtLabel";
            opExtLabel.Size = new System.Drawing.Size(229, 15);
            opExtLabel.TabIndex = 0;
            opExtLabel.Text = "gensett.gen.gr1.opextlb";
            // 
            // opExtTextBox
            // 
            opExtTextBox.Location = new System.Drawing.Point(265, 55);
            opExtTextBox.Name = "opExtTextBox";
            opExtTextBox.Size = new System.Drawing.Size(188, 20);
            opExtTextBox.TabIndex = 1;
            // 
            // label18
            // 
            label18.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label18.Location = new System.Drawing.Point(6, 22);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(854, 28);
            label18.TabIndex = 0;
            label18.Text = "gensett.gen.gr1.hlplb";
            // 
            // adminCredentialTabPage
            // 
            adminCredentialTabPage.Controls.Add(groupBox3);
            adminCredentialTabPage.Dock = DockStyle.Fill;
            adminCredentialTabPage.Location = new System.Drawing.Point(4, 22);
            adminCredentialTabPage.Name = "adminCredentialTabPage";
            adminCredentialTabPage.Size = new System.Drawing.Size(899, 377);
            adminCredentialTabPage.TabIndex = 1;
            adminCredentialTabPage.Text = "gensett.admcred.text";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(oldPaswTextBox);
            groupBox3.Controls.Add(oldPaswLabel);
            groupBox3.Controls.Add(oldPasswIButton);
            groupBox3.Controls.Add(pictureBox4);
            groupBox3.Controls.Add(pictureBox3);
            groupBox3.Controls.Add(pictureBox1);
            groupBox3.Controls.Add(adminIDLabel);
            groupBox3.Controls.Add(confPaswLabel);
            groupBox3.Controls.Add(newPassTextBox);
            groupBox3.Controls.Add(label45);
            groupBox3.Controls.Add(newPaswLabel);
            groupBox3.Controls.Add(confPassTextBox);
            groupBox3.Controls.Add(adminIDTextBox);
            groupBox3.FlatStyle = FlatStyle.Flat;
            groupBox3.Location = new System.Drawing.Point(16, 15);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(866, 153);
            groupBox3.TabIndex = 1;
            groupBox3.Text = "gensett.admcred.gr1.text";
            // 
            // oldPaswTextBox
            // 
            oldPaswTextBox.Location = new System.Drawing.Point(265, 79);
            oldPaswTextBox.Name = "oldPaswTextBox";
            oldPaswTextBox.PasswordChar = '*';
            oldPaswTextBox.Size = new System.Drawing.Size(162, 20);
            oldPaswTextBox.TabIndex = 3;
            // 
            // oldPaswLabel
            // 
            oldPaswLabel.Location = new System.Drawing.Point(30, 82);
            oldPaswLabel.Name = "oldPaswLabel";
            oldPaswLabel.Size = new System.Drawing.Size(229, 17);
            oldPaswLabel.TabIndex = 1;
            oldPaswLabel.Text = "gensett.admcred.gr1.oldpss";
            // 
            // oldPasswIButton
            // 
            iconResourceHandle19.File = "help3.png";
            oldPasswIButton.Image = iconResourceHandle19;
            oldPasswIButton.Location = new System.Drawing.Point(433, 79);
            oldPasswIButton.Name = "oldPasswIButton";
            oldPasswIButton.Size = new System.Drawing.Size(22, 17);
            oldPasswIButton.SizeMode = PictureBoxSizeMode.Normal;
            oldPasswIButton.TabIndex = 4;
            oldPasswIButton.Text = "genSettings.admin.oldPassw";
            // 
            // pictureBox4
            // 
            iconResourceHandle20.File = "help3.png";
            pictureBox4.Image = iconResourceHandle20;
            pictureBox4.Location = new System.Drawing.Point(433, 127);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(22, 17);
            pictureBox4.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox4.TabIndex = 4;
            pictureBox4.Text = "genSettings.admin.ConfirmP";
            // 
            // pictureBox3
            // 
            iconResourceHandle21.File = "help3.png";
            pictureBox3.Image = iconResourceHandle21;
            pictureBox3.Location = new System.Drawing.Point(433, 103);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(22, 17);
            pictureBox3.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox3.TabIndex = 4;
            pictureBox3.Text = "genSettings.admin.Password";
            // 
            // pictureBox1
            // 
            iconResourceHandle22.File = "help3.png";
            pictureBox1.Image = iconResourceHandle22;
            pictureBox1.Location = new System.Drawing.Point(433, 56);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(22, 17);
            pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox1.TabIndex = 4;
            pictureBox1.Text = "genSettings.admin.ID";
            // 
            // adminIDLabel
            // 
            adminIDLabel.Location = new System.Drawing.Point(30, 61);
            adminIDLabel.Name = "adminIDLabel";
            adminIDLabel.Size = new System.Drawing.Size(229, 16);
            adminIDLabel.TabIndex = 1;
            adminIDLabel.Text = "gensett.admcred.gr1.admidld";
            // 
            // confPaswLabel
            // 
            confPaswLabel.Location = new System.Drawing.Point(30, 127);
            confPaswLabel.Name = "confPaswLabel";
            confPaswLabel.Size = new System.Drawing.Size(229, 17);
            confPaswLabel.TabIndex = 1;
            confPaswLabel.Text = "gensett.admcred.gr1.confadminpss";
            // 
            // newPassTextBox
            // 
            newPassTextBox.Location = new System.Drawing.Point(265, 102);
            newPassTextBox.Name = "newPassTextBox";
            newPassTextBox.PasswordChar = '*';
            newPassTextBox.Size = new System.Drawing.Size(162, 20);
            newPassTextBox.TabIndex = 4;
            // 
            // label45
            // 
            label45.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label45.Location = new System.Drawing.Point(6, 22);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(842, 26);
            label45.TabIndex = 1;
            label45.Text = "gensett.admcred.gr1.hlplb";
            // 
            // newPaswLabel
            // 
            newPaswLabel.Location = new System.Drawing.Point(30, 103);
            newPaswLabel.Name = "newPaswLabel";
            newPaswLabel.Size = new System.Drawing.Size(229, 17);
            newPaswLabel.TabIndex = 1;
            newPaswLabel.Text = "gensett.admcred.gr1.admpss";
            // 
            // confPassTextBox
            // 
            confPassTextBox.Location = new System.Drawing.Point(265, 125);
            confPassTextBox.Name = "confPassTextBox";
            confPassTextBox.PasswordChar = '*';
            confPassTextBox.Size = new System.Drawing.Size(162, 20);
            confPassTextBox.TabIndex = 5;
            // 
            // adminIDTextBox
            // 
            adminIDTextBox.Location = new System.Drawing.Point(265, 56);
            adminIDTextBox.Name = "adminIDTextBox";
            adminIDTextBox.Size = new System.Drawing.Size(162, 20);
            adminIDTextBox.TabIndex = 2;
            // 
            // mailServerTabPage
            // 
            mailServerTabPage.Controls.Add(groupBox1);
            mailServerTabPage.Dock = DockStyle.Fill;
            mailServerTabPage.Location = new System.Drawing.Point(4, 22);
            mailServerTabPage.Name = "mailServerTabPage";
            mailServerTabPage.Size = new System.Drawing.Size(899, 377);
            mailServerTabPage.TabIndex = 2;
            mailServerTabPage.Text = "gensett.mail.text";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(button1);
            groupBox1.Controls.Add(NotifyUserIButton);
            groupBox1.Controls.Add(PasswordSmtpIButton);
            groupBox1.Controls.Add(UserNsmtpIButton);
            groupBox1.Controls.Add(ReplyMailIButton);
            groupBox1.Controls.Add(MailServerIButton);
            groupBox1.Controls.Add(notifyUserCheckBox);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(userSmtpTextBox);
            groupBox1.Controls.Add(passSmtpTextBox);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(replyAddrLabel);
            groupBox1.Controls.Add(replyAddrTextBox);
            groupBox1.Controls.Add(mailSvTextBox);
            groupBox1.Controls.Add(mailServLabel);
            groupBox1.Controls.Add(label40);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new System.Drawing.Point(16, 15);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(866, 186);
            groupBox1.TabIndex = 0;
            groupBox1.Text = "gensett.mail.text";
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(347, 155);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(143, 23);
            button1.TabIndex = 6;
            button1.Text = "gensett.mail.gr1custbtn";
            button1.Click += new EventHandler(button1_Click);
            // 
            // NotifyUserIButton
            // 
            iconResourceHandle23.File = "help3.png";
            NotifyUserIButton.Image = iconResourceHandle23;
            NotifyUserIButton.Location = new System.Drawing.Point(324, 156);
            NotifyUserIButton.Name = "NotifyUserIButton";
            NotifyUserIButton.Size = new System.Drawing.Size(22, 17);
            NotifyUserIButton.SizeMode = PictureBoxSizeMode.Normal;
            NotifyUserIButton.TabIndex = 4;
            NotifyUserIButton.Text = "genSettings.Mail.NotificationIButton";
            // 
            // PasswordSmtpIButton
            // 
            iconResourceHandle24.File = "help3.png";
            PasswordSmtpIButton.Image = iconResourceHandle24;
            PasswordSmtpIButton.Location = new System.Drawing.Point(496, 131);
            PasswordSmtpIButton.Name = "PasswordSmtpIButton";
            PasswordSmtpIButton.Size = new System.Drawing.Size(22, 17);
            PasswordSmtpIButton.SizeMode = PictureBoxSizeMode.Normal;
            PasswordSmtpIButton.TabIndex = 4;
            PasswordSmtpIButton.Text = "genSettings.Mail.PasswordIButton";
            // 
            // UserNsmtpIButton
            // 
            iconResourceHandle25.File = "help3.png";
            UserNsmtpIButton.Image = iconResourceHandle25;
            UserNsmtpIButton.Location = new System.Drawing.Point(496, 108);
            UserNsmtpIButton.Name = "UserNsmtpIButton";
            UserNsmtpIButton.Size = new System.Drawing.Size(22, 17);
            UserNsmtpIButton.SizeMode = PictureBoxSizeMode.Normal;
            UserNsmtpIButton.TabIndex = 4;
            UserNsmtpIButton.Text = "genSettings.Mail.UserNameIButton";
            // 
            // ReplyMailIButton
            // 
            iconResourceHandle26.File = "help3.png";
            ReplyMailIButton.Image = iconResourceHandle26;
            ReplyMailIButton.Location = new System.Drawing.Point(496, 85);
            ReplyMailIButton.Name = "ReplyMailIButton";
            ReplyMailIButton.Size = new System.Drawing.Size(22, 17);
            ReplyMailIButton.SizeMode = PictureBoxSizeMode.Normal;
            ReplyMailIButton.TabIndex = 4;
            ReplyMailIButton.Text = "genSettings.Mail.ReplyAddressIButton";
            // 
            // MailServerIButton
            // 
            iconResourceHandle27.File = "help3.png";
            MailServerIButton.Image = iconResourceHandle27;
            MailServerIButton.Location = new System.Drawing.Point(496, 62);
            MailServerIButton.Name = "MailServerIButton";
            MailServerIButton.Size = new System.Drawing.Size(22, 17);
            MailServerIButton.SizeMode = PictureBoxSizeMode.Normal;
            MailServerIButton.TabIndex = 4;
            MailServerIButton.Text = "genSettings.Mail.MailServerIButton";
            // 
            // notifyUserCheckBox
            // 
            notifyUserCheckBox.Checked = false;
            notifyUserCheckBox.CheckState = CheckState.Unchecked;
            notifyUserCheckBox.FlatStyle = FlatStyle.Standard;
            notifyUserCheckBox.Location = new System.Drawing.Point(305, 156);
            notifyUserCheckBox.Name = "notifyUserCheckBox";
            notifyUserCheckBox.Size = new System.Drawing.Size(15, 18);
            notifyUserCheckBox.TabIndex = 5;
            notifyUserCheckBox.ThreeState = false;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(24, 156);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(275, 15);
            label2.TabIndex = 0;
            label2.Text = "gensett.mail.gr1.notifylb";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(24, 111);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(275, 15);
            label3.TabIndex = 0;
            label3.Text = "gensett.mail.gr1.usernmpasslb";
            // 
            // userSmtpTextBox
            // 
            userSmtpTextBox.Location = new System.Drawing.Point(305, 108);
            userSmtpTextBox.Name = "userSmtpTextBox";
            userSmtpTextBox.Size = new System.Drawing.Size(185, 20);
            userSmtpTextBox.TabIndex = 3;
            // 
            // passSmtpTextBox
            // 
            passSmtpTextBox.Location = new System.Drawing.Point(305, 131);
            passSmtpTextBox.Name = "passSmtpTextBox";
            passSmtpTextBox.PasswordChar = '*';
            passSmtpTextBox.Size = new System.Drawing.Size(185, 20);
            passSmtpTextBox.TabIndex = 4;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(24, 134);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(275, 15);
            label4.TabIndex = 0;
            label4.Text = "gensett.mail.pss";
            // 
            // replyAddrLabel
            // 
            replyAddrLabel.Location = new System.Drawing.Point(24, 88);
            replyAddrLabel.Name = "replyAddrLabel";
            replyAddrLabel.Size = new System.Drawing.Size(275, 15);
            replyAddrLabel.TabIndex = 0;
            replyAddrLabel.Text = "gensett.mail.gr1.rpladd";
            // 
            // replyAddrTextBox
            // 
            replyAddrTextBox.Location = new System.Drawing.Point(305, 85);
            replyAddrTextBox.Name = "replyAddrTextBox";
            replyAddrTextBox.Size = new System.Drawing.Size(185, 20);
            replyAddrTextBox.TabIndex = 2;
            // 
            // mailSvTextBox
            // 
            mailSvTextBox.Location = new System.Drawing.Point(305, 62);
            mailSvTextBox.Name = "mailSvTextBox";
            mailSvTextBox.Size = new System.Drawing.Size(185, 20);
            mailSvTextBox.TabIndex = 1;
            // 
            // mailServLabel
            // 
            mailServLabel.Location = new System.Drawing.Point(24, 65);
            mailServLabel.Name = "mailServLabel";
            mailServLabel.Size = new System.Drawing.Size(275, 15);
            mailServLabel.TabIndex = 0;
            mailServLabel.Text = "gensett.mail.gr1.mailsv";
            // 
            // label40
            // 
            label40.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label40.Location = new System.Drawing.Point(6, 22);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(825, 29);
            label40.TabIndex = 0;
            label40.Text = "gensett.mail.gr1.hlplb";
            // 
            // emailNotificationTabPage
            // 
            emailNotificationTabPage.Dock = DockStyle.Fill;
            emailNotificationTabPage.Location = new System.Drawing.Point(4, 22);
            emailNotificationTabPage.Name = "emailNotificationTabPage";
            emailNotificationTabPage.Size = new System.Drawing.Size(899, 377);
            emailNotificationTabPage.TabIndex = 3;
            emailNotificationTabPage.Text = "gensett.event.tabtitle";
            // 
            // globalOptTabPage
            // 
            globalOptTabPage.Controls.Add(phbookMatchGroupBox);
            globalOptTabPage.Controls.Add(prepAppendGroupBox);
            globalOptTabPage.Controls.Add(otherOptGroupBox);
            globalOptTabPage.Controls.Add(systemOptGroupBox);
            globalOptTabPage.Dock = DockStyle.Fill;
            globalOptTabPage.Location = new System.Drawing.Point(4, 22);
            globalOptTabPage.Name = "globalOptTabPage";
            globalOptTabPage.Size = new System.Drawing.Size(899, 377);
            globalOptTabPage.TabIndex = 4;
            globalOptTabPage.Text = "gensett.global.text";
            // 
            // phbookMatchGroupBox
            // 
            phbookMatchGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            phbookMatchGroupBox.Controls.Add(phoneBookPanel);
            phbookMatchGroupBox.Controls.Add(phbHlpLabel);
            phbookMatchGroupBox.Controls.Add(resolvedToPhbCheckBox);
            phbookMatchGroupBox.Controls.Add(displayCallerPhbGroupBox);
            phbookMatchGroupBox.FlatStyle = FlatStyle.Flat;
            phbookMatchGroupBox.Location = new System.Drawing.Point(16, 414);
            phbookMatchGroupBox.Name = "phbookMatchGroupBox";
            phbookMatchGroupBox.Size = new System.Drawing.Size(866, 211);
            phbookMatchGroupBox.TabIndex = 16;
            phbookMatchGroupBox.Text = "gensett.global.phb.grpTitle";
            // 
            // phoneBookPanel
            // 
            phoneBookPanel.BorderStyle = BorderStyle.Clear;
            phoneBookPanel.Controls.Add(exactMatchPhbRadioButton);
            phoneBookPanel.Controls.Add(minLengthTextBox);
            phoneBookPanel.Controls.Add(minLengthPhbRadioButton);
            phoneBookPanel.Controls.Add(exactmatchIButton);
            phoneBookPanel.Controls.Add(minlengthIButton);
            phoneBookPanel.Location = new System.Drawing.Point(27, 61);
            phoneBookPanel.Name = "phoneBookPanel";
            phoneBookPanel.Size = new System.Drawing.Size(343, 50);
            phoneBookPanel.TabIndex = 18;
            // 
            // exactMatchPhbRadioButton
            // 
            exactMatchPhbRadioButton.Checked = true;
            exactMatchPhbRadioButton.Location = new System.Drawing.Point(3, 4);
            exactMatchPhbRadioButton.Name = "exactMatchPhbRadioButton";
            exactMatchPhbRadioButton.Size = new System.Drawing.Size(167, 18);
            exactMatchPhbRadioButton.TabIndex = 19;
            exactMatchPhbRadioButton.Text = "gensett.global.phb.exactmatch";
            // 
            // minLengthTextBox
            // 
            minLengthTextBox.Location = new System.Drawing.Point(176, 25);
            minLengthTextBox.MaxLength = 2;
            minLengthTextBox.Name = "minLengthTextBox";
            minLengthTextBox.Size = new System.Drawing.Size(39, 20);
            minLengthTextBox.TabIndex = 21;
            minLengthTextBox.GotFocus += new EventHandler(minLengthTextBox_GotFocus);
            // 
            // minLengthPhbRadioButton
            // 
            minLengthPhbRadioButton.Location = new System.Drawing.Point(3, 25);
            minLengthPhbRadioButton.Name = "minLengthPhbRadioButton";
            minLengthPhbRadioButton.Size = new System.Drawing.Size(167, 17);
            minLengthPhbRadioButton.TabIndex = 20;
            minLengthPhbRadioButton.Text = "gensett.global.phb.minlength";
            // 
            // exactmatchIButton
            // 
            iconResourceHandle28.File = "help3.png";
            exactmatchIButton.Image = iconResourceHandle28;
            exactmatchIButton.Location = new System.Drawing.Point(221, 4);
            exactmatchIButton.Name = "exactmatchIButton";
            exactmatchIButton.Size = new System.Drawing.Size(22, 17);
            exactmatchIButton.SizeMode = PictureBoxSizeMode.Normal;
            exactmatchIButton.TabIndex = 2;
            exactmatchIButton.Text = "gensett.global.phb.exactmatchIButton";
            // 
            // minlengthIButton
            // 
            iconResourceHandle29.File = "help3.png";
            minlengthIButton.Image = iconResourceHandle29;
            minlengthIButton.Location = new System.Drawing.Point(221, 25);
            minlengthIButton.Name = "minlengthIButton";
            minlengthIButton.Size = new System.Drawing.Size(22, 17);
            minlengthIButton.SizeMode = PictureBoxSizeMode.Normal;
            minlengthIButton.TabIndex = 3;
            minlengthIButton.Text = "gensett.global.phb.minlengthIButton";
            // 
            // phbHlpLabel
            // 
            phbHlpLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            phbHlpLabel.Location = new System.Drawing.Point(6, 22);
            phbHlpLabel.Name = "phbHlpLabel";
            phbHlpLabel.Size = new System.Drawing.Size(842, 18);
            phbHlpLabel.TabIndex = 1;
            phbHlpLabel.Text = "gensett.global.phb.hlpLbl";
            // 
            // resolvedToPhbCheckBox
            // 
            resolvedToPhbCheckBox.Checked = false;
            resolvedToPhbCheckBox.CheckState = CheckState.Unchecked;
            resolvedToPhbCheckBox.FlatStyle = FlatStyle.Standard;
            resolvedToPhbCheckBox.Location = new System.Drawing.Point(30, 45);
            resolvedToPhbCheckBox.Name = "resolvedToPhbCheckBox";
            resolvedToPhbCheckBox.Size = new System.Drawing.Size(287, 17);
            resolvedToPhbCheckBox.TabIndex = 17;
            resolvedToPhbCheckBox.Text = "gensett.global.phb.resolvedtophb";
            resolvedToPhbCheckBox.ThreeState = false;
            resolvedToPhbCheckBox.CheckedChanged += new EventHandler(resolvedToPhbCheckBox_CheckedChanged);
            // 
            // displayCallerPhbGroupBox
            // 
            displayCallerPhbGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            displayCallerPhbGroupBox.Controls.Add(callerHlpLabel);
            displayCallerPhbGroupBox.Controls.Add(lastfirstIButton);
            displayCallerPhbGroupBox.Controls.Add(firstlastIButton);
            displayCallerPhbGroupBox.Controls.Add(firstlastPhbRadioButton);
            displayCallerPhbGroupBox.Controls.Add(lastFirstPhbRadioButton);
            displayCallerPhbGroupBox.FlatStyle = FlatStyle.Flat;
            displayCallerPhbGroupBox.Location = new System.Drawing.Point(6, 116);
            displayCallerPhbGroupBox.Name = "displayCallerPhbGroupBox";
            displayCallerPhbGroupBox.Size = new System.Drawing.Size(854, 88);
            displayCallerPhbGroupBox.TabIndex = 22;
            displayCallerPhbGroupBox.Text = "gensett.global.phbcaller.grpTitle";
            // 
            // callerHlpLabel
            // 
            callerHlpLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            callerHlpLabel.Location = new System.Drawing.Point(6, 22);
            callerHlpLabel.Name = "callerHlpLabel";
            callerHlpLabel.Size = new System.Drawing.Size(842, 18);
            callerHlpLabel.TabIndex = 1;
            callerHlpLabel.Text = "gensett.global.phbcaller.hlpLbl";
            // 
            // lastfirstIButton
            // 
            iconResourceHandle30.File = "help3.png";
            lastfirstIButton.Image = iconResourceHandle30;
            lastfirstIButton.Location = new System.Drawing.Point(242, 66);
            lastfirstIButton.Name = "lastfirstIButton";
            lastfirstIButton.Size = new System.Drawing.Size(22, 17);
            lastfirstIButton.SizeMode = PictureBoxSizeMode.Normal;
            lastfirstIButton.TabIndex = 3;
            lastfirstIButton.Text = "gensett.global.phbcaller.lastfirstIButton";
            // 
            // firstlastIButton
            // 
            iconResourceHandle31.File = "help3.png";
            firstlastIButton.Image = iconResourceHandle31;
            firstlastIButton.Location = new System.Drawing.Point(242, 45);
            firstlastIButton.Name = "firstlastIButton";
            firstlastIButton.Size = new System.Drawing.Size(22, 17);
            firstlastIButton.SizeMode = PictureBoxSizeMode.Normal;
            firstlastIButton.TabIndex = 2;
            firstlastIButton.Text = "gensett.global.phbcaller.firstlastIButton";
            // 
            // firstlastPhbRadioButton
            // 
            firstlastPhbRadioButton.Checked = true;
            firstlastPhbRadioButton.Location = new System.Drawing.Point(30, 45);
            firstlastPhbRadioButton.Name = "firstlastPhbRadioButton";
            firstlastPhbRadioButton.Size = new System.Drawing.Size(167, 18);
            firstlastPhbRadioButton.TabIndex = 23;
            firstlastPhbRadioButton.Text = "gensett.global.phbcaller.firstlast";
            // 
            // lastFirstPhbRadioButton
            // 
            lastFirstPhbRadioButton.Location = new System.Drawing.Point(30, 66);
            lastFirstPhbRadioButton.Name = "lastFirstPhbRadioButton";
            lastFirstPhbRadioButton.Size = new System.Drawing.Size(167, 17);
            lastFirstPhbRadioButton.TabIndex = 24;
            lastFirstPhbRadioButton.Text = "gensett.global.phbcaller.lastfirst";
            // 
            // prepAppendGroupBox
            // 
            prepAppendGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            prepAppendGroupBox.Controls.Add(prepIButton);
            prepAppendGroupBox.Controls.Add(appIButton);
            prepAppendGroupBox.Controls.Add(appendRadioButton);
            prepAppendGroupBox.Controls.Add(prependRadioButton);
            prepAppendGroupBox.FlatStyle = FlatStyle.Flat;
            prepAppendGroupBox.Location = new System.Drawing.Point(16, 336);
            prepAppendGroupBox.Name = "prepAppendGroupBox";
            prepAppendGroupBox.Size = new System.Drawing.Size(866, 72);
            prepAppendGroupBox.TabIndex = 13;
            prepAppendGroupBox.Text = "gensett.global.prepapptext";
            // 
            // prepIButton
            // 
            iconResourceHandle32.File = "help3.png";
            prepIButton.Image = iconResourceHandle32;
            prepIButton.Location = new System.Drawing.Point(174, 46);
            prepIButton.Name = "prepIButton";
            prepIButton.Size = new System.Drawing.Size(22, 17);
            prepIButton.SizeMode = PictureBoxSizeMode.Normal;
            prepIButton.TabIndex = 3;
            prepIButton.Text = "gensett.global.prepIButton";
            // 
            // appIButton
            // 
            iconResourceHandle33.File = "help3.png";
            appIButton.Image = iconResourceHandle33;
            appIButton.Location = new System.Drawing.Point(174, 23);
            appIButton.Name = "appIButton";
            appIButton.Size = new System.Drawing.Size(22, 17);
            appIButton.SizeMode = PictureBoxSizeMode.Normal;
            appIButton.TabIndex = 2;
            appIButton.Text = "gensett.global.appIButton";
            // 
            // appendRadioButton
            // 
            appendRadioButton.Checked = true;
            appendRadioButton.Location = new System.Drawing.Point(30, 22);
            appendRadioButton.Name = "appendRadioButton";
            appendRadioButton.Size = new System.Drawing.Size(138, 18);
            appendRadioButton.TabIndex = 14;
            appendRadioButton.Text = "gensett.global.appendbtn";
            // 
            // prependRadioButton
            // 
            prependRadioButton.Location = new System.Drawing.Point(30, 44);
            prependRadioButton.Name = "prependRadioButton";
            prependRadioButton.Size = new System.Drawing.Size(138, 17);
            prependRadioButton.TabIndex = 15;
            prependRadioButton.Text = "gensett.global.prependbtn";
            // 
            // otherOptGroupBox
            // 
            otherOptGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            otherOptGroupBox.Controls.Add(browseRecPathButton);
            otherOptGroupBox.Controls.Add(RecordingPathIButton);
            otherOptGroupBox.Controls.Add(recordingPathTextBox);
            otherOptGroupBox.Controls.Add(recordingPathLabel);
            otherOptGroupBox.FlatStyle = FlatStyle.Flat;
            otherOptGroupBox.Location = new System.Drawing.Point(16, 15);
            otherOptGroupBox.Name = "otherOptGroupBox";
            otherOptGroupBox.Size = new System.Drawing.Size(866, 47);
            otherOptGroupBox.TabIndex = 0;
            otherOptGroupBox.Text = "gensett.global.otherstext";
            // 
            // browseRecPathButton
            // 
            browseRecPathButton.Location = new System.Drawing.Point(539, 18);
            browseRecPathButton.Name = "browseRecPathButton";
            browseRecPathButton.Size = new System.Drawing.Size(80, 23);
            browseRecPathButton.TabIndex = 2;
            browseRecPathButton.Text = "gensett.gen.gr2.bwbtn";
            // 
            // RecordingPathIButton
            // 
            iconResourceHandle34.File = "help3.png";
            RecordingPathIButton.Image = iconResourceHandle34;
            RecordingPathIButton.Location = new System.Drawing.Point(512, 21);
            RecordingPathIButton.Name = "RecordingPathIButton";
            RecordingPathIButton.Size = new System.Drawing.Size(22, 17);
            RecordingPathIButton.SizeMode = PictureBoxSizeMode.Normal;
            RecordingPathIButton.TabIndex = 4;
            RecordingPathIButton.Text = "advancedSettings.Advanced.RecordingPathIButton";
            // 
            // recordingPathTextBox
            // 
            recordingPathTextBox.Location = new System.Drawing.Point(315, 21);
            recordingPathTextBox.Name = "recordingPathTextBox";
            recordingPathTextBox.Size = new System.Drawing.Size(191, 20);
            recordingPathTextBox.TabIndex = 1;
            // 
            // recordingPathLabel
            // 
            recordingPathLabel.Location = new System.Drawing.Point(30, 25);
            recordingPathLabel.Name = "recordingPathLabel";
            recordingPathLabel.Size = new System.Drawing.Size(279, 17);
            recordingPathLabel.TabIndex = 2;
            recordingPathLabel.Text = "gensett.global.recordingpath";
            // 
            // systemOptGroupBox
            // 
            systemOptGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            systemOptGroupBox.Controls.Add(disblportsIButton);
            systemOptGroupBox.Controls.Add(disblPortOutHrsCheckBox);
            systemOptGroupBox.Controls.Add(disblOutHrsLabel);
            systemOptGroupBox.Controls.Add(limitPickupLabel);
            systemOptGroupBox.Controls.Add(limitPickupCheckBox);
            systemOptGroupBox.Controls.Add(limitPickupIButton);
            systemOptGroupBox.Controls.Add(showSipMyPhoneLabel);
            systemOptGroupBox.Controls.Add(showSipAuthInMyPhoneCheckBox);
            systemOptGroupBox.Controls.Add(sipAuthIButton);
            systemOptGroupBox.Controls.Add(enoutcallvmIButton);
            systemOptGroupBox.Controls.Add(enableOutCallsVmCheckBox);
            systemOptGroupBox.Controls.Add(outCallsVmLabel);
            systemOptGroupBox.Controls.Add(playBsyPromptLabel);
            systemOptGroupBox.Controls.Add(playBusyPromptCheckBox);
            systemOptGroupBox.Controls.Add(playbsypromptIButton);
            systemOptGroupBox.Controls.Add(switchOnSRTPIButton);
            systemOptGroupBox.Controls.Add(switchSRTPLabel);
            systemOptGroupBox.Controls.Add(switchOnSRTPCheckBox);
            systemOptGroupBox.Controls.Add(showWeakExtIButton);
            systemOptGroupBox.Controls.Add(pictureBox7);
            systemOptGroupBox.Controls.Add(showWeakLabel);
            systemOptGroupBox.Controls.Add(showWkPassCheckBox);
            systemOptGroupBox.Controls.Add(enKeepAliveCheckBox);
            systemOptGroupBox.Controls.Add(label8);
            systemOptGroupBox.Controls.Add(label7);
            systemOptGroupBox.Controls.Add(allFwToExtCheckBox);
            systemOptGroupBox.Controls.Add(pictureBox6);
            systemOptGroupBox.Controls.Add(pictureBox5);
            systemOptGroupBox.Controls.Add(appQNameCheckBox);
            systemOptGroupBox.Controls.Add(label5);
            systemOptGroupBox.FlatStyle = FlatStyle.Flat;
            systemOptGroupBox.Location = new System.Drawing.Point(16, 68);
            systemOptGroupBox.Name = "systemOptGroupBox";
            systemOptGroupBox.Size = new System.Drawing.Size(866, 262);
            systemOptGroupBox.TabIndex = 3;
            systemOptGroupBox.Text = "gensett.global.syswopt.text";
            // 
            // disblportsIButton
            // 
            iconResourceHandle35.File = "help3.png";
            disblportsIButton.Image = iconResourceHandle35;
            disblportsIButton.Location = new System.Drawing.Point(512, 237);
            disblportsIButton.Name = "disblportsIButton";
            disblportsIButton.Size = new System.Drawing.Size(22, 17);
            disblportsIButton.SizeMode = PictureBoxSizeMode.Normal;
            disblportsIButton.TabIndex = 4;
            disblportsIButton.Text = "gensett.global.syswopt.disblportsIButton";
            // 
            // disblPortOutHrsCheckBox
            // 
            disblPortOutHrsCheckBox.Checked = false;
            disblPortOutHrsCheckBox.CheckState = CheckState.Unchecked;
            disblPortOutHrsCheckBox.FlatStyle = FlatStyle.Standard;
            disblPortOutHrsCheckBox.Location = new System.Drawing.Point(491, 237);
            disblPortOutHrsCheckBox.Name = "disblPortOutHrsCheckBox";
            disblPortOutHrsCheckBox.Size = new System.Drawing.Size(15, 18);
            disblPortOutHrsCheckBox.TabIndex = 12;
            disblPortOutHrsCheckBox.ThreeState = false;
            // 
            // disblOutHrsLabel
            // 
            disblOutHrsLabel.Location = new System.Drawing.Point(30, 240);
            disblOutHrsLabel.Name = "disblOutHrsLabel";
            disblOutHrsLabel.Size = new System.Drawing.Size(455, 15);
            disblOutHrsLabel.TabIndex = 0;
            disblOutHrsLabel.Text = "gensett.global.syswopt.disblports";
            // 
            // limitPickupLabel
            // 
            limitPickupLabel.Location = new System.Drawing.Point(30, 216);
            limitPickupLabel.Name = "limitPickupLabel";
            limitPickupLabel.Size = new System.Drawing.Size(455, 15);
            limitPickupLabel.TabIndex = 0;
            limitPickupLabel.Text = "gensett.global.syswopt.limitPickup";
            // 
            // limitPickupCheckBox
            // 
            limitPickupCheckBox.Checked = false;
            limitPickupCheckBox.CheckState = CheckState.Unchecked;
            limitPickupCheckBox.FlatStyle = FlatStyle.Standard;
            limitPickupCheckBox.Location = new System.Drawing.Point(491, 213);
            limitPickupCheckBox.Name = "limitPickupCheckBox";
            limitPickupCheckBox.Size = new System.Drawing.Size(15, 18);
            limitPickupCheckBox.TabIndex = 12;
            limitPickupCheckBox.ThreeState = false;
            // 
            // limitPickupIButton
            // 
            iconResourceHandle36.File = "help3.png";
            limitPickupIButton.Image = iconResourceHandle36;
            limitPickupIButton.Location = new System.Drawing.Point(512, 213);
            limitPickupIButton.Name = "limitPickupIButton";
            limitPickupIButton.Size = new System.Drawing.Size(22, 17);
            limitPickupIButton.SizeMode = PictureBoxSizeMode.Normal;
            limitPickupIButton.TabIndex = 4;
            limitPickupIButton.Text = "gensett.global.syswopt.limitPickupIButton";
            // 
            // showSipMyPhoneLabel
            // 
            showSipMyPhoneLabel.Location = new System.Drawing.Point(30, 168);
            showSipMyPhoneLabel.Name = "showSipMyPhoneLabel";
            showSipMyPhoneLabel.Size = new System.Drawing.Size(455, 15);
            showSipMyPhoneLabel.TabIndex = 0;
            showSipMyPhoneLabel.Text = "gensett.global.syswopt.showauthtabmyphone";
            // 
            // showSipAuthInMyPhoneCheckBox
            // 
            showSipAuthInMyPhoneCheckBox.Checked = false;
            showSipAuthInMyPhoneCheckBox.CheckState = CheckState.Unchecked;
            showSipAuthInMyPhoneCheckBox.FlatStyle = FlatStyle.Standard;
            showSipAuthInMyPhoneCheckBox.Location = new System.Drawing.Point(491, 165);
            showSipAuthInMyPhoneCheckBox.Name = "showSipAuthInMyPhoneCheckBox";
            showSipAuthInMyPhoneCheckBox.Size = new System.Drawing.Size(15, 18);
            showSipAuthInMyPhoneCheckBox.TabIndex = 10;
            showSipAuthInMyPhoneCheckBox.ThreeState = false;
            // 
            // sipAuthIButton
            // 
            iconResourceHandle37.File = "help3.png";
            sipAuthIButton.Image = iconResourceHandle37;
            sipAuthIButton.Location = new System.Drawing.Point(512, 166);
            sipAuthIButton.Name = "sipAuthIButton";
            sipAuthIButton.Size = new System.Drawing.Size(22, 17);
            sipAuthIButton.SizeMode = PictureBoxSizeMode.Normal;
            sipAuthIButton.TabIndex = 4;
            sipAuthIButton.Text = "gensett.global.syswopt.sipAuthIButton";
            // 
            // enoutcallvmIButton
            // 
            iconResourceHandle38.File = "help3.png";
            enoutcallvmIButton.Image = iconResourceHandle38;
            enoutcallvmIButton.Location = new System.Drawing.Point(512, 142);
            enoutcallvmIButton.Name = "enoutcallvmIButton";
            enoutcallvmIButton.Size = new System.Drawing.Size(22, 17);
            enoutcallvmIButton.SizeMode = PictureBoxSizeMode.Normal;
            enoutcallvmIButton.TabIndex = 4;
            enoutcallvmIButton.Text = "gensett.global.syswopt.enoutcallvmIButton";
            // 
            // enableOutCallsVmCheckBox
            // 
            enableOutCallsVmCheckBox.Checked = false;
            enableOutCallsVmCheckBox.CheckState = CheckState.Unchecked;
            enableOutCallsVmCheckBox.FlatStyle = FlatStyle.Standard;
            enableOutCallsVmCheckBox.Location = new System.Drawing.Point(491, 141);
            enableOutCallsVmCheckBox.Name = "enableOutCallsVmCheckBox";
            enableOutCallsVmCheckBox.Size = new System.Drawing.Size(15, 18);
            enableOutCallsVmCheckBox.TabIndex = 9;
            enableOutCallsVmCheckBox.ThreeState = false;
            // 
            // outCallsVmLabel
            // 
            outCallsVmLabel.Location = new System.Drawing.Point(30, 144);
            outCallsVmLabel.Name = "outCallsVmLabel";
            outCallsVmLabel.Size = new System.Drawing.Size(455, 15);
            outCallsVmLabel.TabIndex = 0;
            outCallsVmLabel.Text = "gensett.global.syswopt.enoutcallvm";
            // 
            // playBsyPromptLabel
            // 
            playBsyPromptLabel.Location = new System.Drawing.Point(30, 120);
            playBsyPromptLabel.Name = "playBsyPromptLabel";
            playBsyPromptLabel.Size = new System.Drawing.Size(455, 15);
            playBsyPromptLabel.TabIndex = 0;
            playBsyPromptLabel.Text = "gensett.global.syswopt.playbsyprompt";
            // 
            // playBusyPromptCheckBox
            // 
            playBusyPromptCheckBox.Checked = false;
            playBusyPromptCheckBox.CheckState = CheckState.Unchecked;
            playBusyPromptCheckBox.FlatStyle = FlatStyle.Standard;
            playBusyPromptCheckBox.Location = new System.Drawing.Point(491, 117);
            playBusyPromptCheckBox.Name = "playBusyPromptCheckBox";
            playBusyPromptCheckBox.Size = new System.Drawing.Size(15, 18);
            playBusyPromptCheckBox.TabIndex = 8;
            playBusyPromptCheckBox.ThreeState = false;
            // 
            // playbsypromptIButton
            // 
            iconResourceHandle39.File = "help3.png";
            playbsypromptIButton.Image = iconResourceHandle39;
            playbsypromptIButton.Location = new System.Drawing.Point(512, 117);
            playbsypromptIButton.Name = "playbsypromptIButton";
            playbsypromptIButton.Size = new System.Drawing.Size(22, 17);
            playbsypromptIButton.SizeMode = PictureBoxSizeMode.Normal;
            playbsypromptIButton.TabIndex = 4;
            playbsypromptIButton.Text = "gensett.global.syswopt.playbsypromptIButton";
            // 
            // switchOnSRTPIButton
            // 
            iconResourceHandle40.File = "help3.png";
            switchOnSRTPIButton.Image = iconResourceHandle40;
            switchOnSRTPIButton.Location = new System.Drawing.Point(512, 93);
            switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            switchOnSRTPIButton.Size = new System.Drawing.Size(22, 17);
            switchOnSRTPIButton.SizeMode = PictureBoxSizeMode.Normal;
            switchOnSRTPIButton.TabIndex = 4;
            switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // 
            // switchSRTPLabel
            // 
            switchSRTPLabel.Location = new System.Drawing.Point(30, 96);
            switchSRTPLabel.Name = "switchSRTPLabel";
            switchSRTPLabel.Size = new System.Drawing.Size(455, 14);
            switchSRTPLabel.TabIndex = 1;
            switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // 
            // switchOnSRTPCheckBox
            // 
            switchOnSRTPCheckBox.Checked = false;
            switchOnSRTPCheckBox.CheckState = CheckState.Unchecked;
            switchOnSRTPCheckBox.FlatStyle = FlatStyle.Standard;
            switchOnSRTPCheckBox.Location = new System.Drawing.Point(491, 93);
            switchOnSRTPCheckBox.Name = "switchOnSRTPCheckBox";
            switchOnSRTPCheckBox.Size = new System.Drawing.Size(15, 18);
            switchOnSRTPCheckBox.TabIndex = 7;
            switchOnSRTPCheckBox.ThreeState = false;
            // 
            // showWeakExtIButton
            // 
            iconResourceHandle41.File = "help3.png";
            showWeakExtIButton.Image = iconResourceHandle41;
            showWeakExtIButton.Location = new System.Drawing.Point(512, 68);
            showWeakExtIButton.Name = "showWeakExtIButton";
            showWeakExtIButton.Size = new System.Drawing.Size(22, 17);
            showWeakExtIButton.SizeMode = PictureBoxSizeMode.Normal;
            showWeakExtIButton.TabIndex = 4;
            showWeakExtIButton.Text = "gensett.global.syswopt.showWeakExtIButton";
            // 
            // pictureBox7
            // 
            iconResourceHandle42.File = "help3.png";
            pictureBox7.Image = iconResourceHandle42;
            pictureBox7.Location = new System.Drawing.Point(512, 45);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(22, 17);
            pictureBox7.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox7.TabIndex = 4;
            pictureBox7.Text = "gensett.global.syswopt.enkeepaliveIB";
            // 
            // showWeakLabel
            // 
            showWeakLabel.Location = new System.Drawing.Point(30, 72);
            showWeakLabel.Name = "showWeakLabel";
            showWeakLabel.Size = new System.Drawing.Size(455, 16);
            showWeakLabel.TabIndex = 8;
            showWeakLabel.Text = "gensett.global.syswopt.showweakext";
            // 
            // showWkPassCheckBox
            // 
            showWkPassCheckBox.Checked = false;
            showWkPassCheckBox.CheckState = CheckState.Unchecked;
            showWkPassCheckBox.FlatStyle = FlatStyle.Standard;
            showWkPassCheckBox.Location = new System.Drawing.Point(491, 69);
            showWkPassCheckBox.Name = "showWkPassCheckBox";
            showWkPassCheckBox.Size = new System.Drawing.Size(15, 18);
            showWkPassCheckBox.TabIndex = 6;
            showWkPassCheckBox.ThreeState = false;
            // 
            // enKeepAliveCheckBox
            // 
            enKeepAliveCheckBox.Checked = false;
            enKeepAliveCheckBox.CheckState = CheckState.Unchecked;
            enKeepAliveCheckBox.FlatStyle = FlatStyle.Standard;
            enKeepAliveCheckBox.Location = new System.Drawing.Point(491, 45);
            enKeepAliveCheckBox.Name = "enKeepAliveCheckBox";
            enKeepAliveCheckBox.Size = new System.Drawing.Size(15, 18);
            enKeepAliveCheckBox.TabIndex = 5;
            enKeepAliveCheckBox.ThreeState = false;
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(30, 48);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(455, 15);
            label8.TabIndex = 0;
            label8.Text = "gensett.global.syswopt.enkeepalive";
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(30, 24);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(455, 15);
            label7.TabIndex = 0;
            label7.Text = "gensett.global.syswopt.allfwtoext";
            // 
            // allFwToExtCheckBox
            // 
            allFwToExtCheckBox.Checked = false;
            allFwToExtCheckBox.CheckState = CheckState.Unchecked;
            allFwToExtCheckBox.FlatStyle = FlatStyle.Standard;
            allFwToExtCheckBox.Location = new System.Drawing.Point(491, 21);
            allFwToExtCheckBox.Name = "allFwToExtCheckBox";
            allFwToExtCheckBox.Size = new System.Drawing.Size(15, 18);
            allFwToExtCheckBox.TabIndex = 4;
            allFwToExtCheckBox.ThreeState = false;
            // 
            // pictureBox6
            // 
            iconResourceHandle43.File = "help3.png";
            pictureBox6.Image = iconResourceHandle43;
            pictureBox6.Location = new System.Drawing.Point(512, 21);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(22, 17);
            pictureBox6.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox6.TabIndex = 4;
            pictureBox6.Text = "gensett.global.syswopt.allfwtoextIB";
            // 
            // pictureBox5
            // 
            iconResourceHandle44.File = "help3.png";
            pictureBox5.Image = iconResourceHandle44;
            pictureBox5.Location = new System.Drawing.Point(512, 189);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(22, 17);
            pictureBox5.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox5.TabIndex = 4;
            pictureBox5.Text = "gensett.global.syswopt.appQueuenameIB";
            // 
            // appQNameCheckBox
            // 
            appQNameCheckBox.Checked = false;
            appQNameCheckBox.CheckState = CheckState.Unchecked;
            appQNameCheckBox.FlatStyle = FlatStyle.Standard;
            appQNameCheckBox.Location = new System.Drawing.Point(491, 189);
            appQNameCheckBox.Name = "appQNameCheckBox";
            appQNameCheckBox.Size = new System.Drawing.Size(15, 18);
            appQNameCheckBox.TabIndex = 11;
            appQNameCheckBox.ThreeState = false;
            appQNameCheckBox.CheckedChanged += new EventHandler(appQNameCheckBox_CheckedChanged);
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(30, 192);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(455, 15);
            label5.TabIndex = 0;
            label5.Text = "gensett.global.syswopt.appQueuename";
            // 
            // okButton
            // 
            okButton.Location = new System.Drawing.Point(4, 4);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 29;
            okButton.Text = "okbtn";
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(85, 4);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 30;
            cancelButton.Text = "cncbtn";
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // applyButon
            // 
            applyButon.Location = new System.Drawing.Point(166, 4);
            applyButon.Name = "applyButon";
            applyButon.Size = new System.Drawing.Size(75, 23);
            applyButon.TabIndex = 31;
            applyButon.Text = "appbtn";
            applyButon.Click += new EventHandler(applyButon_Click);
            // 
            // pictureBox2
            // 
            iconResourceHandle45.File = "General-16x16.png";
            pictureBox2.Image = iconResourceHandle45;
            pictureBox2.Location = new System.Drawing.Point(5, 5);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(16, 16);
            pictureBox2.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox2.TabIndex = 0;
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            label22.Location = new System.Drawing.Point(27, 6);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(885, 18);
            label22.TabIndex = 0;
            label22.Text = "gensett.title";
            // 
            // buttonsPanel
            // 
            buttonsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonsPanel.BorderStyle = BorderStyle.Clear;
            buttonsPanel.Controls.Add(okButton);
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(applyButon);
            buttonsPanel.Location = new System.Drawing.Point(678, 700);
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Size = new System.Drawing.Size(245, 33);
            buttonsPanel.TabIndex = 28;
            // 
            // GenSettings
            // 
            AutoScroll = true;
            Controls.Add(buttonsPanel);
            Controls.Add(label22);
            Controls.Add(pictureBox2);
            Controls.Add(genTabControl);
            Location = new System.Drawing.Point(15, -163);
            Size = new System.Drawing.Size(934, 736);
            Text = "GenSettings";
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Container holding components such as the tooltip; disposed in Dispose when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its SelectedIndex is set by validation to reveal the tab of the failing field.
        /// </summary>
        private TabControl genTabControl;
        private Button okButton;
        private Button cancelButton;
        private TabPage genTabPage;
        private GroupBox groupBox5;
        private Label opExtLabel;
        /// <summary>
        /// Tag holds the operator-extension Parameter or null.
        /// </summary>
        private TextBox opExtTextBox;
        private Label label18;
        private GroupBox groupBox11;
        private Label musicOnHoldLabel;
        /// <summary>
        /// Read-only; shows only the file name for the first music-on-hold slot, which has no
        /// delete icon.
        /// </summary>
        private TextBox musicOnHoldTextBox;
        private Button browseButton;
        private Label label39;
        private GroupBox groupBox13;
        private Button confOffHButton;
        private Label label41;
        private TabPage mailServerTabPage;
        private GroupBox groupBox1;
        private CheckBox notifyUserCheckBox;
        private Label label2;
        private Label label3;
        private TextBox userSmtpTextBox;
        private TextBox passSmtpTextBox;
        private Label label4;
        private Label replyAddrLabel;
        private TextBox replyAddrTextBox;
        /// <summary>
        /// Shows the host and, for ports other than 25, ":port"; the two are split apart on save.
        /// </summary>
        private TextBox mailSvTextBox;
        private Label mailServLabel;
        private Label label40;
        private TabPage adminCredentialTabPage;
        private Label confPaswLabel;
        /// <summary>
        /// Its Tag receives the admin password Parameter during save.
        /// </summary>
        private TextBox newPassTextBox;
        private Label newPaswLabel;
        private TextBox confPassTextBox;
        private TextBox adminIDTextBox;
        private Label adminIDLabel;
        private Label label45;
        private GroupBox groupBox3;
        private Label specialVoiceMenuLabel;
        /// <summary>
        /// Tag holds the SpecialMenu being edited, or null when the tenant has none.
        /// </summary>
        private TextBox voiceMExtNoTextBox;
        private GroupBox groupBox2;
        private Button applyButon;
        private Button confHolidaysButton;
        private PictureBox pictureBox2;
        private Label label22;
        private Panel buttonsPanel;
        private PictureBox OperatorExtensionIButton;
        private PictureBox MusicFileIButton;
        private PictureBox MailServerIButton;
        private PictureBox ReplyMailIButton;
        private PictureBox UserNsmtpIButton;
        private PictureBox PasswordSmtpIButton;
        private PictureBox NotifyUserIButton;
        /// <summary>
        /// Stored in the control's own Tag by the constructor.
        /// </summary>
        private ToolTip toolTip1;
        private Label label1;
        private Button button1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        private TabPage globalOptTabPage;
        private GroupBox systemOptGroupBox;
        private PictureBox pictureBox5;
        /// <summary>
        /// Its CheckedChanged handler toggles the prepend/append group and repositions the
        /// phonebook group.
        /// </summary>
        private CheckBox appQNameCheckBox;
        private Label label5;
        private Label label7;
        private CheckBox allFwToExtCheckBox;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private CheckBox enKeepAliveCheckBox;
        private Label label8;
        private GroupBox otherOptGroupBox;
        private PictureBox RecordingPathIButton;
        /// <summary>
        /// Tag holds the recording-path Parameter.
        /// </summary>
        private TextBox recordingPathTextBox;
        private Label recordingPathLabel;
        private RadioButton prependRadioButton;
        /// <summary>
        /// Its Tag, not the prepend button's, carries the PrependApp Parameter.
        /// </summary>
        private RadioButton appendRadioButton;
        private GroupBox prepAppendGroupBox;
        private PictureBox prepIButton;
        private PictureBox appIButton;
        private Label showWeakLabel;
        private CheckBox showWkPassCheckBox;
        private PictureBox showWeakExtIButton;
        private Button browseRecPathButton;
        private PictureBox switchOnSRTPIButton;
        private Label switchSRTPLabel;
        private CheckBox switchOnSRTPCheckBox;
        /// <summary>
        /// Tag holds the stored admin password Parameter; the text starts empty.
        /// </summary>
        private TextBox oldPaswTextBox;
        private Label oldPaswLabel;
        private PictureBox oldPasswIButton;
        private Label playBsyPromptLabel;
        private CheckBox playBusyPromptCheckBox;
        private PictureBox playbsypromptIButton;
        private PictureBox voiceMailIButton;
        private PictureBox enoutcallvmIButton;
        private CheckBox enableOutCallsVmCheckBox;
        private Label outCallsVmLabel;
        private Label musicOnHold4Label;
        private Label musicOnHold3Label;
        private Label musicOnHold2Label;
        private TextBox musicOnHold4TextBox;
        private Button browseFile4Button;
        private Button browseFile3Button;
        private TextBox musicOnHold3TextBox;
        private Button browseFile2Button;
        private TextBox musicOnHold2TextBox;
        private Button browseFile1Button;
        private TextBox musicOnHold1TextBox;
        private Label musicOnHold1Label;
        private RadioButton randomPerDayRadioButton;
        private RadioButton randomPerCallRadioButton;
        /// <summary>
        /// Wired to Click rather than CheckedChanged, and its Tag holds the behaviour Parameter.
        /// </summary>
        private CheckBox randomChoiceCheckBox;
        /// <summary>
        /// Holds only the two random-mode radio buttons, which are disabled together.
        /// </summary>
        private Panel randomControlPanel;
        private PictureBox randomIButton;
        private Label showSipMyPhoneLabel;
        private CheckBox showSipAuthInMyPhoneCheckBox;
        private PictureBox sipAuthIButton;
        private Label randomChoiceLabel;
        private Label limitPickupLabel;
        private CheckBox limitPickupCheckBox;
        private PictureBox limitPickupIButton;
        private GroupBox phbookMatchGroupBox;
        private PictureBox minlengthIButton;
        private PictureBox exactmatchIButton;
        private RadioButton exactMatchPhbRadioButton;
        private RadioButton minLengthPhbRadioButton;
        private Label phbHlpLabel;
        /// <summary>
        /// Tag holds the phonebook minimum-match Parameter.
        /// </summary>
        private CheckBox resolvedToPhbCheckBox;
        private GroupBox displayCallerPhbGroupBox;
        private PictureBox lastfirstIButton;
        private PictureBox firstlastIButton;
        /// <summary>
        /// Tag holds the name-order Parameter.
        /// </summary>
        private RadioButton firstlastPhbRadioButton;
        private RadioButton lastFirstPhbRadioButton;
        /// <summary>
        /// MaxLength 2, so a minimum length has at most two digits.
        /// </summary>
        private TextBox minLengthTextBox;
        private Panel phoneBookPanel;
        private Label callerHlpLabel;
        private PictureBox disblportsIButton;
        private CheckBox disblPortOutHrsCheckBox;
        private Label disblOutHrsLabel;
        /// <summary>
        /// Empty in the designer; OnLoad docks the notification control into it.
        /// </summary>
        private TabPage emailNotificationTabPage;
        private PictureBox recordPromptButton2;
        private PictureBox playFile1Button;
        private PictureBox playMusicButton;
        private PictureBox recordPromptButton1;
        private PictureBox recordPromptButton4;
        private PictureBox playFile3Button;
        private PictureBox playFile2Button;
        private PictureBox recordPromptButton3;
        private PictureBox playFile4Button;
        private PictureBox recordPromptButton5;
        /// <summary>
        /// Delete icons exist for slots 1 to 4 only.
        /// </summary>
        private PictureBox deleteMoh1PictureBox;
        private PictureBox deleteMoh3PictureBox;
        private PictureBox deleteMoh2PictureBox;
        private PictureBox deleteMoh4PictureBox;
    }
}
