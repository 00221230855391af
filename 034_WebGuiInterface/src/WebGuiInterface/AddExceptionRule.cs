/*
 * Shows a dialog that creates or edits one exception forwarding rule: a caller ID, an hours type
 * with optional hour ranges, and one destination picked by radio button. The constructor stores
 * the owning ExceptionRules, the extension and an optional existing rule. OnLoad fills the combo
 * boxes from the current tenant and then, for an existing rule, pre-selects its values through
 * LoadForEditExc. The OK button runs ValidateFwRule, then SaveException, which works out a
 * destination type, value and display text, asks the owner about duplicates and then adds or edits
 * the rule. _hoursRangeList is shared state: SetHrRange, the specific-hours dialog, LoadForEditExc
 * and the save path all read or replace it.
 */
using System;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using System.Collections.Generic;

namespace WebGuiInterface
{
    public partial class AddExceptionRule : BaseForm
    {
        /// <summary>
        /// Owning collection that receives new and edited rules through AddExceptionRules and
        /// EditException, and decides duplicates through IsDuplicateRule.
        /// </summary>
        private ExceptionRules _excFwrdRule;
        private Extension extension;
        /// <summary>
        /// Null when adding a rule; otherwise an ExcRule, an ExtensionRule or a
        /// List&lt;ExtensionRule&gt;. SaveException and LoadForEditExc branch on which of these it
        /// is.
        /// </summary>
        private object _excRule;
        /// <summary>
        /// Kept so that specificHoursButton_Click can dispose the previous hours dialog before it
        /// opens a new one.
        /// </summary>
        SetUpSpecificHours _setHrsDlg;

        /// <summary>
        /// InitializeComponent must run first, because every control touched below is created
        /// there. Checking endCallRadioButton here makes Hangup the destination of a new rule until
        /// the user picks another option.
        /// </summary>
        public AddExceptionRule(ExceptionRules excFwrdRule, Extension ext, object rule)
        {
            //
            // Required for Win Form Designer support
            //
            InitializeComponent();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebGuiInterface.MainForm));
            this.Icon = (System.Drawing.Icon)resources.GetObject("BRIVOLIA");
            this.Tag = toolTip1;

            _excFwrdRule = excFwrdRule;
            // Starts empty. The same list object is later handed to SetUpSpecificHours and stored
            // on rules, so edits made through either one are seen by the others.
            _hoursRangeList = new List<HourRangeLocal>();
            // Builds the rebound label as the translated rebound text, a space, the character with
            // code 8482, a space and then the translated offer text.
            reboundCheckBox.Text = System.String.Format(Base_Controls.Language.GetTranslation("editext.addexc.rebound") + " {0}", (char)8482) + " " + Base_Controls.Language.GetTranslation("editext.addexc.reboundOfferOpt");
            endCallRadioButton.Checked = true;
            extension = ext;
            _excRule = rule;
            callsFromCallerTextBox.Focus();
        }

        /// <summary>
        /// Replaces the hour-range list only when handed a List&lt;HourRangeLocal&gt;. Null or any
        /// other object leaves the current list as it is.
        /// </summary>
        internal void SetHrRange(object obj)
        {
            if (obj != null && obj is List<HourRangeLocal>)
            {
                _hoursRangeList = obj as List<HourRangeLocal>;
            }
        }

        /// <summary>
        /// Order matters here: every combo box is filled before LoadForEditExc runs, because that
        /// method pre-selects an existing rule's destination by searching the combo items.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Called with null arguments only to run the enable/disable logic. External is
            // unchecked at this point, so the rebound check box starts disabled.
            externalNoRadioButton_CheckedChanged(null, null);

            PhoneSystem phoneSystem = PhoneSystem.Root;

            // The tenant is looked up by the key Utilities.CurrentTenant. Every list below comes
            // from that one tenant.
            Tenant currTenant = phoneSystem.GetTenants()[Utilities.CurrentTenant];
            Extension[] extensions = currTenant.GetExtensions();
            GenericComboItem newItem;
            string itemText;
            List<GenericComboItem> extensionList = new List<GenericComboItem>();
            List<GenericComboItem> detailRecordList = new List<GenericComboItem>();

            foreach (Extension ext in extensions)
            {
                // Extension items carry the sentToExt prefix. Trim only removes outer spaces:
                // number 101 with no names gives "101", but an empty first name and last name
                // "Lee" gives "101  Lee" with two inner spaces.
                itemText = sentToExt + " " + (ext.Number + " " + ext.FirstName + " " + ext.LastName).Trim();
                newItem = new GenericComboItem(itemText, ext);
                extensionList.Add(newItem);
            }

            // The voicemail combo lists the same Extension objects with no prefix, so its item
            // text is the plain number and name.
            foreach (Extension ext in extensions)
            {
                itemText = (ext.Number + " " + ext.FirstName + " " + ext.LastName).Trim();
                newItem = new GenericComboItem(itemText, ext);
                voiceMailComboBox.Items.Add(newItem);
            }
            if (voiceMailComboBox.Items.Count > 0)
                voiceMailComboBox.SelectedIndex = 0;

            FaxExtension[] faxExts = currTenant.GetFaxExtensions();
            //check if sollavex fax is installed
            Parameter faxParam = phoneSystem.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
            foreach (FaxExtension faxExt in faxExts)
            {
                // A fax extension whose number equals the value of the fax-over-email gateway
                // parameter gets the sentToFaxExt caption. Every other fax extension, and all of
                // them when the parameter is missing, gets sentToFax.
                if (faxParam != null && faxParam.Value.Equals(faxExt.Number))
                {
                    itemText = sentToFaxExt + " " + faxExt.Number;
                }
                else
                    itemText = sentToFax + " " + faxExt.Number;

                newItem = new GenericComboItem(itemText, faxExt);
                extensionList.Add(newItem);
            }

            ConferencePlaceExtension[] confExts = currTenant.GetConferencePlaceExtensions();
            // Only the first conference place extension with IsGateway set is added, and the break
            // ends the loop there. Non-gateway conference extensions never appear in the list.
            foreach (ConferencePlaceExtension conf in confExts)
            {
                itemText = sentToConfExt + " " + conf.Number;
                newItem = new GenericComboItem(itemText, conf);
                if (conf.IsGateway)
                {
                    extensionList.Add(newItem);
                    break;
                }
            }

            // Resulting order in extensionComboBox: extensions, fax extensions, at most one
            // conference gateway, then special menus.
            GenericComboItem[] extensionComboItems = (GenericComboItem[])extensionList.ToArray();
            this.extensionComboBox.Items.AddRange(extensionComboItems);

            SpecialMenu[] specialMenus = currTenant.GetSpecialMenus();
            foreach (SpecialMenu special in specialMenus)
            {
                // Special menus are labelled by their number alone, with no prefix. GetDestType
                // later treats them as DestinationType.Extension because they are not
                // FaxExtension.
                newItem = new GenericComboItem(special.Number, special);
                this.extensionComboBox.Items.Add(newItem);
            }

            if (this.extensionComboBox.Items.Count > 0)
                this.extensionComboBox.SelectedIndex = 0;

            // drQueueRingGrComboBox holds queues, then IVRs, then ring groups. Each caption is its
            // prefix, the number and the name.
            Queue[] queues = currTenant.GetQueues();
            foreach (Queue queue in queues)
            {
                itemText = sentToQueue + " " + queue.Number + " " + queue.Name;
                newItem = new GenericComboItem(itemText, queue);
                detailRecordList.Add(newItem);
            }

            IVR[] ivrs = currTenant.GetIVRs();
            foreach (IVR ivr in ivrs)
            {
                itemText = sentToivr + " " + ivr.Number + " " + ivr.Name;
                newItem = new GenericComboItem(itemText, ivr);
                detailRecordList.Add(newItem);
            }

            RingGroup[] ringgroups = currTenant.GetRingGroups();
            foreach (RingGroup ringGroup in ringgroups)
            {
                itemText = sentToRingGrp + " " + ringGroup.Number + " " + ringGroup.Name;
                newItem = new GenericComboItem(itemText, ringGroup);
                detailRecordList.Add(newItem);
            }

            GenericComboItem[] detailComboItems = (GenericComboItem[])detailRecordList.ToArray();
            this.drQueueRingGrComboBox.Items.AddRange(detailComboItems);

            if (this.drQueueRingGrComboBox.Items.Count > 0)
                this.drQueueRingGrComboBox.SelectedIndex = 0;

            RuleHours[] hours = phoneSystem.GetRuleHourTypes();
            // Index 0 is an empty string, not a GenericComboItem, so a blank selection is
            // possible. ValidateFwRule rejects it, and the index checks there count this entry.
            hoursComboBox.Items.Add(string.Empty);
            foreach (RuleHours hour in hours)
            {
                // Only hour types flagged AppliesToExtensions are offered. Their captions are
                // translated from the Description key.
                if (hour.AppliesToExtensions)
                    hoursComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation(hour.Description), hour));
            }

            hoursComboBox.SelectedIndex = 0;

            // Links each combo box to its radio button for ComboBox_Click. Where a list came out
            // empty, both the combo box and its radio button are disabled.
            SetComboDefValue(voiceMailComboBox, voiceMailRadioButton);
            SetComboDefValue(extensionComboBox, extensionRadioButton);
            SetComboDefValue(drQueueRingGrComboBox, drQueueRingGrRadioButton);

            if (_excRule != null)
            {
                LoadForEditExc();
            }
            
            base.OnLoad(e);
        }

        /// <summary>
        /// Expects ValidateFwRule to have passed. It returns false only when the owner reports a
        /// duplicate, and in that case nothing is added or changed. The first checked radio button
        /// in the if-chain decides the destination.
        /// </summary>
        public bool SaveException()
        {
            PhoneSystem phoneSystem = PhoneSystem.Root;

            object destValue = null;
            DestinationType destType = DestinationType.None;
            List<ExtensionRule> rules = new List<ExtensionRule>();
            string actionValueString = string.Empty;
            GenericComboItem newItem;
            string destString, destString2;
            if (voiceMailRadioButton.Checked == true)
            {
                // The value is the Extension object. The display text is the radio caption, " - ",
                // and the item text.
                destValue = ((GenericComboItem)voiceMailComboBox.SelectedItem).value;
                destType = DestinationType.Voicemail;
                actionValueString = voiceMailRadioButton.Text + " - " + voiceMailComboBox.SelectedItem.ToString();
            }
            else if (extensionRadioButton.Checked == true)
            {
                // The selected item is read through Invoke with the GetSelItemDlg delegate instead
                // of being read directly.
                newItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), new object[] { this.extensionComboBox }) as GenericComboItem;

                destValue = newItem.value;
                destType = GetDestType(newItem);

                if (destType == DestinationType.Extension)
                {
                    // The list prefix is stripped from the caption. Conference text loses
                    // sentToConfExt and other text loses sentToExt. For caption P + " 101 Ann",
                    // where P is sentToExt, the result is " 101 Ann" with its leading space, and
                    // Replace removes every occurrence of P, not just the first.
                    destString = extensionComboBox.SelectedItem.ToString().StartsWith(sentToConfExt) ? extensionComboBox.SelectedItem.ToString().Replace(sentToConfExt, string.Empty) : extensionComboBox.SelectedItem.ToString().Replace(sentToExt, string.Empty);
                    actionValueString = extensionRadioButton.Text + " - " + destString;
                }
                else
                {
                    // Covers the fax entries. Text containing sentToFax has sentToFax removed; any
                    // other text has sentToFaxExt removed. The display then uses sentToFaxOnSave
                    // instead of the radio caption.
                    destString2 = extensionComboBox.SelectedItem.ToString().Contains(sentToFax) ? extensionComboBox.SelectedItem.ToString().Replace(this.sentToFax, string.Empty) : extensionComboBox.SelectedItem.ToString().Replace(this.sentToFaxExt, string.Empty);
                    actionValueString = this.sentToFaxOnSave + " " + destString2;
                }
            }
            else if (externalNoRadioButton.Checked == true)
            {
                destValue = externalNoTextBox.Text.Trim();
                // The rebound check box decides between External and ReboundExternal. The stored
                // value is trimmed, but the display text uses the untrimmed box text.
                destType = reboundCheckBox.Checked == false ? DestinationType.External : DestinationType.ReboundExternal;
                actionValueString = reboundCheckBox.Checked == true ? reboundCheckBox.Text + " " + externalNoTextBox.Text : externalNoRadioButton.Text + " " + externalNoTextBox.Text;
            }
            else if (drQueueRingGrRadioButton.Checked == true)
            {
                destValue = ((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value;
                // The destination type comes from the runtime type of the selected object. The
                // display text is the matching OnSave caption plus the item text with its list
                // prefix removed.
                if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is RingGroup)
                {
                    destType = DestinationType.RingGroup;
                    actionValueString = this.sentToRingGrpOnSave + " " + SetSelectedDestination(this.drQueueRingGrComboBox, this.sentToRingGrp);
                }
                else if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is Queue)
                {
                    destType = DestinationType.Queue;
                    actionValueString = this.sentToQueueOnSave + " " + SetSelectedDestination(this.drQueueRingGrComboBox, this.sentToQueue);
                }
                else if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is IVR)
                {
                    destType = DestinationType.IVR;
                    actionValueString = this.sentToIvrOnSave + " " + SetSelectedDestination(this.drQueueRingGrComboBox, this.sentToivr);
                }
            }
            else if (endCallRadioButton.Checked == true)
            {
                // Hangup leaves destValue null.
                destType = DestinationType.Hangup;
                actionValueString = endCallRadioButton.Text;
            }

            // Casts without checking. This relies on ValidateFwRule having rejected the blank
            // entry at index 0, which is a string rather than a GenericComboItem.
            RuleHoursType hourType = ((RuleHours)((GenericComboItem)this.hoursComboBox.SelectedItem).value).Type;

            // Passes the rule being edited along with the hours text, action text, trimmed caller
            // ID, hour type and destination type. A true result returns false, so okButton_Click
            // leaves the dialog open.
            if (this._excFwrdRule.IsDuplicateRule(this._excRule, hoursComboBox.SelectedItem.ToString(), actionValueString, callsFromCallerTextBox.Text.Trim(), hourType, destType ))
            {
                return false;
            }

            // A new rule stores a reference to _hoursRangeList, not a copy.
            if (this._excRule == null)
            {
                ExcRule excRule = new ExcRule(callsFromCallerTextBox.Text.Trim(), hourType, destType, destValue);
                excRule.HourRange = this._hoursRangeList;
                this._excFwrdRule.AddExceptionRules(excRule, this.hoursComboBox.SelectedItem.ToString(), actionValueString);
            }
            else if (this._excRule is ExcRule)
            {
                ExcRule excRule = this._excRule as ExcRule;
                excRule.CallerID = callsFromCallerTextBox.Text.Trim();
                excRule.HourType = hourType;
                excRule.DestType = destType;
                excRule.DestValue = destValue;
                excRule.HourRange = this._hoursRangeList;
                this._excFwrdRule.EditException(excRule, this.hoursComboBox.SelectedItem.ToString(), actionValueString, excRule.CallerID, null);
            }
            else
            {
                // Every ExtensionRule is updated the same way through UpdateExtRule, whether it is
                // a single rule or each rule in a list. Then EditException is called once for the
                // whole object, together with the hour ranges.
                if (this._excRule is ExtensionRule)
                {
                    UpdateExtRule(this._excRule as ExtensionRule, destType, destValue, hourType, phoneSystem);
                }
                else
                {
                    foreach (ExtensionRule extRule in this._excRule as List<ExtensionRule>)
                    {
                        UpdateExtRule(extRule, destType, destValue, hourType, phoneSystem);
                    }
                }

                this._excFwrdRule.EditException(this._excRule, hoursComboBox.SelectedItem.ToString(), actionValueString, callsFromCallerTextBox.Text.Trim(), this._hoursRangeList);
            }

            return true;
        }

        /// <summary>
        /// Removes every occurrence of the prefix, not only a leading one. The space that followed
        /// the prefix stays at the front of the result.
        /// </summary>
        private string SetSelectedDestination(ComboBox comboBox, string txtToReplace)
        {
            return comboBox.SelectedItem.ToString().Replace(txtToReplace, string.Empty);
        }

        /// <summary>
        /// Only FaxExtension maps to Fax. Extensions, conference gateways and special menus all map
        /// to Extension.
        /// </summary>
        private DestinationType GetDestType(GenericComboItem item)
        {
            if (item.value is FaxExtension)
                return DestinationType.Fax;

            return DestinationType.Extension;
        }

        delegate object GetSelItemDlg(ComboBox comboItem);

        private object GetSelectedItem(ComboBox comboItem)
        {
            return comboItem.SelectedItem;
        }

        /// <summary>
        /// Sets the hours condition from the chosen type and the destination through
        /// Utilities.SetDestForExtRule. It rebuilds HoursRanges from _hoursRangeList, creating each
        /// range with CreateHoursRange. With an empty list, the rule's existing HoursRanges are
        /// left untouched. Finally the caller ID is written to Data.
        /// </summary>
        private void UpdateExtRule(ExtensionRule extRule, DestinationType destType, object value, RuleHoursType ruleHourType, PhoneSystem ps)
        {
            extRule.Conditions.Hours = ps.GetRuleHourTypeByType(ruleHourType);
            Utilities.SetDestForExtRule(extRule, destType, value);
            SOLLAVEX.Configuration.HoursRange[] hRanges = null;
            if (_hoursRangeList.Count > 0)
            {
                hRanges = new SOLLAVEX.Configuration.HoursRange[_hoursRangeList.Count];
                for (int i = 0; i < _hoursRangeList.Count; i++)
                {
                    hRanges[i] = extRule.CreateHoursRange();
                    hRanges[i].StartTime = _hoursRangeList[i].StratTime;
                    hRanges[i].EndTime = _hoursRangeList[i].EndTime;
                    hRanges[i].DayOfWeek = _hoursRangeList[i].dayOfWeek;
                }
                extRule.HoursRanges = hRanges;
            }

            extRule.Data = callsFromCallerTextBox.Text.Trim();
        }

        /// <summary>
        /// Turns whatever _excRule holds into an ExcRule, then selects the matching controls. For a
        /// List&lt;ExtensionRule&gt;, only element 0 is read, so the list must not be empty.
        /// </summary>
        private void LoadForEditExc()
        {
            externalNoRadioButton_CheckedChanged(null, null);
            ExcRule excRule;
            if (this._excRule is ExcRule)
            {
                excRule = this._excRule as ExcRule;
            }
            else
            {
                excRule = new ExcRule();
                ExtensionRule extRule = this._excRule is ExtensionRule ? this._excRule as ExtensionRule : (this._excRule as List<ExtensionRule>)[0];
                excRule.CallerID = extRule.Data;
                excRule.DestType = extRule.Forward.To;
                excRule.HourType = extRule.Conditions.Hours.Type;
                // External and rebound-external destinations keep their number in
                // Forward.External. Every other type except Hangup keeps a DN in Forward.Internal.
                // Hangup leaves DestValue null.
                if (extRule.Forward.To == DestinationType.External || extRule.Forward.To == DestinationType.ReboundExternal)
                {
                    excRule.DestValue = extRule.Forward.External;
                }
                else if (extRule.Forward.To != DestinationType.Hangup)
                {
                    excRule.DestValue = extRule.Forward.Internal;
                }

                // The rule's ranges are copied in only while the shared list is empty. Ranges
                // already supplied, for example through SetHrRange, take priority.
                excRule.HourRange = this._hoursRangeList;
                if (extRule.HoursRanges.Length > 0 && this._hoursRangeList.Count == 0)
                {
                    foreach (HoursRange hourR in extRule.HoursRanges)
                    {
                        HourRangeLocal hourRL = new HourRangeLocal();
                        hourRL.StratTime = hourR.StartTime;
                        hourRL.EndTime = hourR.EndTime;
                        hourRL.dayOfWeek = hourR.DayOfWeek;
                        this._hoursRangeList.Add(hourRL);
                    }
                }
            }

            callsFromCallerTextBox.Text = excRule.CallerID;
            // The type test skips the blank string at index 0. If no hour type matches, the blank
            // entry stays selected and validation will ask for one.
            foreach (object item in this.hoursComboBox.Items)
            {
                if ((item is GenericComboItem) && ((RuleHours)((GenericComboItem)item).value).Type == excRule.HourType)
                {
                    this.hoursComboBox.SelectedItem = item;
                    break;
                }
            }

            if (excRule.HourType == RuleHoursType.SpecificTime || excRule.HourType == RuleHoursType.NotSpecificTime || excRule.HourType == RuleHoursType.WSpecificTime || excRule.HourType == RuleHoursType.WoutSpecificTime)
            {
                // For an ExcRule this swaps _hoursRangeList for the rule's own list. Later edits
                // in the specific-hours dialog then change that rule's ranges directly.
                this._hoursRangeList = excRule.HourRange;
            }

            // Items are matched with == against the stored DN. The loop does not break, so the
            // last match wins. If nothing matches, no radio button changes and End call stays
            // checked from the constructor.
            if (excRule.DestType == DestinationType.Extension || excRule.DestType == DestinationType.Fax)
            {
                DN dn = excRule.DestValue as DN;
                foreach (object item in this.extensionComboBox.Items)
                {
                    if ((item as GenericComboItem).value as DN == dn)
                    {
                        extensionRadioButton.Checked = true;
                        this.extensionComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.Voicemail)
            {
                DN dn = excRule.DestValue as DN;
                foreach (object item in this.voiceMailComboBox.Items)
                {
                    if ((item as GenericComboItem).value as DN == dn)
                    {
                        voiceMailRadioButton.Checked = true;
                        this.voiceMailComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.ReboundExternal)
            {
                // Checking the external radio button runs its handler, which enables the rebound
                // check box before it is ticked.
                externalNoRadioButton.Checked = true;
                this.externalNoTextBox.Text = excRule.DestValue.ToString();
                reboundCheckBox.Checked = true;
            }
            else if (excRule.DestType == DestinationType.External)
            {
                externalNoRadioButton.Checked = true;
                this.externalNoTextBox.Text = excRule.DestValue.ToString();
            }
            else if (excRule.DestType == DestinationType.IVR || excRule.DestType == DestinationType.Queue || excRule.DestType == DestinationType.RingGroup)
            {
                DN dn = excRule.DestValue as DN;
                foreach (object item in this.drQueueRingGrComboBox.Items)
                {
                    if ((item as GenericComboItem).value as DN == dn)
                    {
                        drQueueRingGrRadioButton.Checked = true;
                        this.drQueueRingGrComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.Hangup)
            {
                endCallRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Selects the first item when there is no selection yet. With no items, it disables both
        /// the combo box and its radio button. The Tag set here is what ComboBox_Click uses.
        /// </summary>
        private void SetComboDefValue(ComboBox combo, RadioButton button)
        {
            if (combo.SelectedItem == null
                && combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
            else
            {
                if (combo.Items.Count == 0)
                { 
                    Utilities.DisableControl(combo, true);
                    Utilities.DisableControl(button, true);
                }
            }
            combo.Tag = button;
        }

        /// <summary>
        /// Stops at the first failed check, shows a translated message and marks the field with
        /// Utilities.SetError. Red markers from earlier failures are cleared as each check passes.
        /// </summary>
        private bool ValidateFwRule(ref string destString, ref string callerID, bool update)
        {
            if (this.callsFromCallerTextBox.Visible && this.callsFromCallerTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please Enter a valid caller id"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(callsFromCallerTextBox, callsFromCallerLabel);
                return false;
            }
            else if (this.callsFromCallerTextBox.BorderColor == Color.Red)
            {
                Utilities.ClearError(callsFromCallerTextBox, callsFromCallerLabel);
            }

            if (!(hoursComboBox.SelectedItem is GenericComboItem))
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please select the hours type"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(hoursComboBox, receivedDuringLabel);
                return false;
            }

            if (hoursComboBox.SelectedItem is GenericComboItem)
            {
                // Indices 4–7 count the blank entry at 0, so they are the fourth to seventh hour
                // types added in OnLoad. These need at least one range. A list holding a single
                // null entry counts as empty.
                if (hoursComboBox.SelectedIndex == 4 || hoursComboBox.SelectedIndex == 5 || hoursComboBox.SelectedIndex == 6 || hoursComboBox.SelectedIndex == 7)
                {
                    if (this._hoursRangeList == null || this._hoursRangeList.Count == 0 || (this._hoursRangeList.Count == 1 && this._hoursRangeList[this._hoursRangeList.Count - 1] == null))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("editext.addexc.sethrserr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.SetError(specificHoursButton, receivedDuringLabel);
                        return false;
                    }
                }
            }

            // The hours error marks are cleared only after both hours checks above have passed.
            if (this.receivedDuringLabel.BorderColor == Color.Red)
            {
                Utilities.ClearError(hoursComboBox, receivedDuringLabel);
                Utilities.ClearError(specificHoursButton, receivedDuringLabel);
            }

            // An empty caption on the selected item counts as no destination. The Count guard
            // keeps empty, disabled lists out of this check.
            if (extensionRadioButton.Checked == true && this.extensionComboBox.Items.Count > 0
                && this.extensionComboBox.SelectedItem.ToString() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (voiceMailRadioButton.Checked == true && this.voiceMailComboBox.Items.Count > 0
                && this.voiceMailComboBox.SelectedItem.ToString() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (this.externalNoRadioButton.Checked == true && this.externalNoTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please Enter a valid External number"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(externalNoTextBox, externalNoRadioButton);
                return false;
            }
            else if (this.externalNoTextBox.BorderColor == Color.Red)
            {
                Utilities.ClearError(externalNoTextBox, externalNoRadioButton);
            }

            if (this.drQueueRingGrRadioButton.Checked == true && this.drQueueRingGrComboBox.Items.Count > 0
                && this.drQueueRingGrComboBox.SelectedItem.ToString() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hours button is shown only for the four specific-time types. One translated label is
        /// used for SpecificTime and NotSpecificTime, the other for WSpecificTime and
        /// WoutSpecificTime. The blank entry hides the button.
        /// </summary>
        private void hoursComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(hoursComboBox.SelectedItem is GenericComboItem))
            {
                specificHoursButton.Hide();
            }
            else
            {
                RuleHours ruleHour = (RuleHours)((GenericComboItem)hoursComboBox.SelectedItem).value;
                specificHoursButton.Visible = (ruleHour.Type == RuleHoursType.SpecificTime || ruleHour.Type == RuleHoursType.NotSpecificTime || ruleHour.Type == RuleHoursType.WoutSpecificTime || ruleHour.Type == RuleHoursType.WSpecificTime);
                if (ruleHour.Type == RuleHoursType.SpecificTime || ruleHour.Type == RuleHoursType.NotSpecificTime)
                {
                    specificHoursButton.Text = Base_Controls.Language.GetTranslation("editext.fwrules.grp1.setsphlb");
                }

                if (ruleHour.Type == RuleHoursType.WSpecificTime || ruleHour.Type ==  RuleHoursType.WoutSpecificTime)
                {
                    specificHoursButton.Text = Base_Controls.Language.GetTranslation("editext.fwrules.grp1.setoutsphlb");
                }
            }
        }

        /// <summary>
        /// The dialog gets the same _hoursRangeList object and the button's current caption.
        /// Changes it makes to that list are what SaveException later stores.
        /// </summary>
        private void specificHoursButton_Click(object sender, EventArgs e)
        {
            if (this._setHrsDlg != null)
            {
                this._setHrsDlg.Dispose();
            }
            this._setHrsDlg = new SetUpSpecificHours(this._hoursRangeList, specificHoursButton.Text, true);
            this._setHrsDlg.ShowDialog();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selects the radio button stored in the clicked combo box's Tag by SetComboDefValue, so
        /// choosing from a list also chooses that destination.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            (((ComboBox)sender).Tag as RadioButton).Checked = true;
        }

        /// <summary>
        /// Closes the dialog only when validation and saving both succeed. Otherwise it stays open
        /// for the user to correct.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            string destString = string.Empty, callerID = string.Empty;

            if (!ValidateFwRule(ref destString, ref callerID, false))
                return;

            bool result = SaveException();

            if (result == false)
                return;

            Close();
        }

        private void externalNoTextBox_Click(object sender, EventArgs e)
        {
            externalNoRadioButton.Checked = true;
        }

        /// <summary>
        /// Keeps the rebound check box usable only while "external number" is the chosen
        /// destination.
        /// </summary>
        private void externalNoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        
            DisableCheckBox(externalNoRadioButton, reboundCheckBox);
        }

        /// <summary>
        /// Enables the check box while the radio button is checked and disables it otherwise. It
        /// also unticks the box when the radio button is cleared, so a rebound setting cannot carry
        /// over to another destination type.
        /// </summary>
        private void DisableCheckBox(RadioButton radioBtn, CheckBox checkBox)
        {
            if (radioBtn.Checked == true)
                Utilities.DisableControl(checkBox, false);
            else
                Utilities.DisableControl(checkBox, true);

            if (radioBtn.Checked == false)
            {
                if (checkBox.Checked == true)
                {
                    checkBox.Checked = false;
                }
            }
        }

        private void endCallRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void drQueueRingGrRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
