/*
 * A Gizmox WebGUI dialog for creating or editing an exception forwarding rule. The rule has a
 * caller ID, an hours type with optional hour ranges, and a destination. OnLoad fills the combos
 * from the current tenant. When a rule was passed in, LoadForEditExc then maps that rule back onto
 * the controls. The OK button runs ValidateFwRule and then SaveException, which adds a new
 * ExcRule, updates an existing ExcRule, or writes into one ExtensionRule or a list of them, and
 * reports each change to the owning ExceptionRules object. The hour ranges live in
 * _hoursRangeList, which the specific-hours dialog receives and SetHrRange can replace.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;

using myPhoneInterface;

using DestinationType = SOLLAVEX.Configuration.DestinationType;
using RuleHoursType = SOLLAVEX.Configuration.RuleHoursType;
using IVR = SOLLAVEX.Configuration.IVR;
using RingGroup = SOLLAVEX.Configuration.RingGroup;
using Queue = SOLLAVEX.Configuration.Queue;


namespace WebGuiInterface
{
    public partial class AddExceptionRule : myPhoneInterface.BaseForm
    {
        /// <summary>
        /// Working list of hour ranges. The same instance is handed to SetUpSpecificHours and
        /// assigned to rules on save. SetHrRange can swap it, and LoadForEditExc fills it from an
        /// existing ExtensionRule.
        /// </summary>
        private List<HourRangeLocal> _hoursRangeList;
        /// <summary>
        /// Owner collection that checks for duplicate rules and receives added or edited rules from
        /// SaveException.
        /// </summary>
        private ExceptionRules _excFwrdRule;
        private Extension extension;
        /// <summary>
        /// Null when adding a rule. Otherwise it holds an ExcRule, a single ExtensionRule, or a
        /// List&lt;ExtensionRule&gt;, and both SaveException and LoadForEditExc branch on which of
        /// these it is.
        /// </summary>
        private object _excRule;
        /// <summary>
        /// Kept so that a previous specific-hours dialog can be disposed before a new one is
        /// opened.
        /// </summary>
        private SetUpSpecificHours _setHrsDlg;

        /// <summary>
        /// Only stores its arguments and sets defaults; combo contents and edit-mode values are
        /// filled later in OnLoad.
        /// </summary>
        public AddExceptionRule(ExceptionRules excFwrdRule, Extension ext, object rule)
        {
            InitializeComponent();

            this.Tag = this.toolTip1;

            _excFwrdRule = excFwrdRule;
            _hoursRangeList = new List<HourRangeLocal>();
            // The rebound label is the "rebound" translation followed by a space and '™' (inserted
            // through the {0} placeholder), then a space and the offer-option translation.
            this.reboundCheckBox.Text = string.Format(Base_Controls.Language.GetTranslation("editext.addexc.rebound") + " {0}", '™') + " " + Base_Controls.Language.GetTranslation("editext.addexc.reboundOfferOpt");
            // End call is the starting destination, so a new rule with no other choice is saved as
            // Announce.
            endCallRadioButton.Checked = true;
            extension = ext;
            _excRule = rule;

            callsFromCallerTextBox.Focus();
        }

        /// <summary>
        /// Replaces the working range list only when given a List&lt;HourRangeLocal&gt;. Null or
        /// any other object leaves the current list in place.
        /// </summary>
        internal void SetHrRange(object obj)
        {
            if (obj != null && obj is List<HourRangeLocal>)
            {
                _hoursRangeList = obj as List<HourRangeLocal>;
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            // Called with null arguments to sync the rebound checkbox with the external-number
            // radio. That radio is unchecked at this point, so the checkbox is disabled and
            // cleared.
            externalNoRadioButton_CheckedChanged(null, null);
            PhoneSystem root = PhoneSystem.Root;
            Tenant t = root.GetTenants()[Utilities.CurrentTenant];
            myPhoneInterface.GenericComboItem item;
            string result;
            // Each extension's item goes into both the extension and voice-mail combos. Trimming
            // removes trailing spaces when a name is blank, so "101" plus two empty names gives
            // "101" and not "101  ".
            foreach (Extension currentExtension in t.GetExtensions())
            {
                result = (currentExtension.Number + " " + currentExtension.FirstName + " " + currentExtension.LastName).Trim();
                item = new GenericComboItem(result, currentExtension);
                extensionComboBox.Items.Add(item);
                voiceMailComboBox.Items.Add(item);
            }
            // The first extension is selected only when the tenant has extensions, because the
            // list is still empty otherwise.
            if (extensionComboBox.Items.Count > 0)
            {
                extensionComboBox.SelectedIndex = 0;
                voiceMailComboBox.SelectedIndex = 0;
            }

            // Special menus and the gateway are added only to the extension combo, after its first
            // item is selected. The voice-mail combo therefore lists extensions only.
            SpecialMenu[] specialMenus = t.GetSpecialMenus();
            foreach (SpecialMenu currentMenu in specialMenus)
                extensionComboBox.Items.Add(new GenericComboItem(currentMenu.Number, currentMenu));

            //only the first conference gateway is added
            ConferencePlaceExtension[] confPlExt = t.GetConferencePlaceExtensions();
            foreach (ConferencePlaceExtension currentCallBackExtension in confPlExt)
            {
                if (currentCallBackExtension.IsGateway)
                {
                    extensionComboBox.Items.Add(new GenericComboItem(currentCallBackExtension.Number, currentCallBackExtension));
                    break;
                }
            }

            // Queues, IVRs and ring groups share one combo. SaveException tells them apart later
            // by the runtime type of the stored value.
            Queue[] queues = t.GetQueues();
            foreach (Queue queue in queues)
            {
                result = queue.Number + " " + queue.Name;
                item = new GenericComboItem(result, queue);
                drQueueRingGrComboBox.Items.Add(item);
            }

            IVR[] ivrs = t.GetIVRs();
            foreach (IVR ivr in ivrs)
            {
                result = ivr.Number + " " + ivr.Name;
                item = new GenericComboItem(result, ivr);
                drQueueRingGrComboBox.Items.Add(item);
            }

            RingGroup[] ringGroups = t.GetRingGroups() ;
            foreach (RingGroup ringgroup in ringGroups)
            {
                result = ringgroup.Number + " " + ringgroup.Name;
                item = new GenericComboItem(result, ringgroup);
                drQueueRingGrComboBox.Items.Add(item);
            }

            if (drQueueRingGrComboBox.Items.Count > 0)
            {
                drQueueRingGrComboBox.SelectedIndex = 0;
            }

            RuleHours[] hours = root.GetRuleHourTypes();

            // The leading empty string is not a GenericComboItem. Index 0 therefore means no hours
            // type, which ValidateFwRule rejects and hoursComboBox_SelectedIndexChanged treats by
            // hiding the ranges button.
            hoursComboBox.Items.Add(string.Empty);

            foreach (RuleHours currentRuleHour in hours)
            {
                // Only hour types flagged as applying to extensions are offered.
                if (currentRuleHour.AppliesToExtensions)
                {
                    hoursComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation(currentRuleHour.Description), currentRuleHour));
                }
            }

            hoursComboBox.SelectedIndex = 0;

            // Runs after every item has been added. A combo that is still empty is disabled
            // together with its radio, and each combo's Tag is set to its radio for
            // ComboBox_Click.
            SetComboDefValue(voiceMailComboBox, voiceMailRadioButton);
            SetComboDefValue(extensionComboBox, extensionRadioButton);
            SetComboDefValue(drQueueRingGrComboBox, drQueueRingGrRadioButton);

            // Edit-mode loading must come after the combos are filled, because it selects items by
            // matching them against the rule's values.
            if (_excRule != null)
            {
                LoadForEditExc();
            }

            base.OnLoad(e);
        }


        /// <summary>
        /// Turns the form into a rule and returns false only when the owner reports a duplicate. It
        /// assumes validation has passed: the hours selection must be a GenericComboItem, or
        /// reading hourType fails. destString is display text, for example the voice-mail radio
        /// text plus " " plus "101 Ann Lee".
        /// </summary>
        public bool SaveException()
        {
            PhoneSystem root = PhoneSystem.Root;

            object destval = null;
            // These defaults are what the end-call branch relies on: type Announce with a null
            // destination value.
            DestinationType desttype = DestinationType.Announce;
            List<ExtensionRule> extensionRules = new List<ExtensionRule>();
            string destString = string.Empty;

            if (voiceMailRadioButton.Checked)
            {
                destval = ((GenericComboItem)voiceMailComboBox.SelectedItem).value;
                desttype = DestinationType.Voicemail;
                destString = voiceMailRadioButton.Text + " " + voiceMailComboBox.SelectedItem.ToString();
            }
            else if (extensionRadioButton.Checked)
            {
                destval = ((GenericComboItem)extensionComboBox.SelectedItem).value;
                desttype = DestinationType.Extension;
                destString = extensionRadioButton.Text + " " + extensionComboBox.SelectedItem.ToString();
            }
            else if (externalNoRadioButton.Checked)
            {
                destval = externalNoTextBox.Text.Trim();
                // A ticked rebound box turns an external number into ExternalNoRebound, and the
                // display text then uses the rebound label instead of the radio label.
                desttype = reboundCheckBox.Checked ? DestinationType.ExternalNoRebound : DestinationType.ExternalNo;
                destString = reboundCheckBox.Checked ? reboundCheckBox.Text + " " + externalNoTextBox.Text : externalNoRadioButton.Text + " " + externalNoTextBox.Text;
            }
            else if (drQueueRingGrRadioButton.Checked)
            {
                destval = ((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value;

                // The destination type comes from the selected object's class. A ring group gives
                // RingGroup, a queue gives Queue, and an IVR gives WISS.
                if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is RingGroup)
                {
                    desttype = DestinationType.RingGroup;
                }
                else if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is Queue)
                {
                    desttype = DestinationType.Queue;
                }
                else if (((GenericComboItem)drQueueRingGrComboBox.SelectedItem).value is IVR)
                {
                    desttype = DestinationType.WISS;
                }
                destString = drQueueRingGrRadioButton.Text + " " + drQueueRingGrComboBox.SelectedItem.ToString();
            }
            else if (endCallRadioButton.Checked)
            {
                desttype = DestinationType.Announce;
                destString = endCallRadioButton.Text;
            }

            RuleHoursType hourType = ((hoursComboBox.SelectedItem as GenericComboItem).value as RuleHours).Type;
            // The current rule (null for a new one) is passed along with the display texts,
            // trimmed caller ID, hour type and destination type. On a duplicate nothing is written
            // and the caller keeps the dialog open.
            if (_excFwrdRule.IsDuplicateRule(_excRule, hoursComboBox.SelectedItem.ToString(), destString, callsFromCallerTextBox.Text.Trim(), hourType, desttype))
            {
                return false ;//exit if duplicate rule
            }

            if (_excRule == null)
            {
                // A new rule shares the working range list instance rather than a copy.
                ExcRule _excRuleNew = new ExcRule(callsFromCallerTextBox.Text.Trim(), hourType, desttype, destval);
                _excRuleNew.HourRange = _hoursRangeList;
                _excFwrdRule.AddExceptionRules(_excRuleNew, hoursComboBox.SelectedItem.ToString(), destString);
            }
            else if (_excRule is ExcRule)
            {
                ExcRule excRule = _excRule as ExcRule;
                excRule.CallerID = callsFromCallerTextBox.Text.Trim();
                excRule.HourType = hourType;
                excRule.DestType = desttype;
                excRule.DestValue = destval;
                excRule.HourRange = _hoursRangeList;
                // For an ExcRule the ranges travel on excRule.HourRange, and null is passed as the
                // last argument.
                _excFwrdRule.EditException(excRule, hoursComboBox.SelectedItem.ToString(), destString, excRule.CallerID, null);
            }
            else
            {
                // Every ExtensionRule, whether single or in a list, receives the same hours,
                // destination, ranges and caller ID through UpdateExtRule before the owner is
                // notified once.
                if (_excRule is SOLLAVEX.Configuration.ExtensionRule)
                {
                    UpdateExtRule(_excRule as SOLLAVEX.Configuration.ExtensionRule, desttype, destval, hourType, root);
                }
                else
                {
                    foreach (SOLLAVEX.Configuration.ExtensionRule extrule in _excRule as List<SOLLAVEX.Configuration.ExtensionRule>)
                    {
                        UpdateExtRule(extrule, desttype, destval, hourType, root);
                    }
                }

                _excFwrdRule.EditException(_excRule, hoursComboBox.SelectedItem.ToString(), destString, callsFromCallerTextBox.Text.Trim(),_hoursRangeList);
            }

            return true;
        }

        /// <summary>
        /// Writes the form values into a configuration ExtensionRule. The hours object is looked up
        /// by type, and the destination is set through Utilities.SetDestForExtRule. The rule's
        /// HoursRanges are replaced only when the local list has entries; with an empty list the
        /// rule keeps its existing ranges.
        /// </summary>
        private void UpdateExtRule(SOLLAVEX.Configuration.ExtensionRule extRule, DestinationType destType, object value, RuleHoursType ruleHourType, PhoneSystem ps)
        {
            extRule.Conditions.Hours = ps.GetRuleHourTypeByType(ruleHourType);

            Utilities.SetDestForExtRule(extRule, destType, value);

            SOLLAVEX.Configuration.HoursRange[] hoursRanges = null;
            if (_hoursRangeList.Count > 0)
            {
                hoursRanges = new SOLLAVEX.Configuration.HoursRange[_hoursRangeList.Count];
                for (int i = 0; i < _hoursRangeList.Count; i++)
                {
                    // Ranges are created by the rule itself and then filled. For example, two
                    // local ranges give a two-element array, each element with its own start, end
                    // and day.
                    hoursRanges[i] = extRule.CreateHoursRange();
                    hoursRanges[i].StartTime = _hoursRangeList[i].StratTime;
                    hoursRanges[i].EndTime = _hoursRangeList[i].EndTime;
                    hoursRanges[i].DayOfWeek = _hoursRangeList[i].dayOfWeek;
                }
                extRule.HoursRanges = hoursRanges;
            }

            // The caller ID is stored in Data, which is the same field LoadForEditExc reads back
            // into CallerID.
            extRule.Data = callsFromCallerTextBox.Text.Trim();
        }


        /// <summary>
        /// Normalises whichever rule form was passed in into an ExcRule view and then selects the
        /// matching controls. For a list of ExtensionRules, only the first element is read.
        /// </summary>
        private void LoadForEditExc()
        {
            externalNoRadioButton_CheckedChanged(null, null);

            ExcRule excRule;

            if (_excRule is ExcRule)
            {
                excRule = _excRule as ExcRule;
            }
            else
            {
                excRule = new ExcRule();

                SOLLAVEX.Configuration.ExtensionRule extRule;

                if (_excRule is SOLLAVEX.Configuration.ExtensionRule)
                {
                    extRule = _excRule as SOLLAVEX.Configuration.ExtensionRule;
                }
                else
                {
                    extRule = ((List<SOLLAVEX.Configuration.ExtensionRule>)_excRule)[0];
                }

                excRule.CallerID = extRule.Data;
                excRule.DestType = extRule.Forward.To;
                excRule.HourType = extRule.Conditions.Hours.Type;
                // External destinations keep their value in Forward.External and other
                // destinations in Forward.Internal. Announce has no value, so DestValue is left
                // unset.
                if (extRule.Forward.To == DestinationType.ExternalNo || extRule.Forward.To == DestinationType.ExternalNoRebound)
                {
                    excRule.DestValue = extRule.Forward.External;
                }
                else if (extRule.Forward.To != DestinationType.Announce)
                {
                    excRule.DestValue = extRule.Forward.Internal;
                }

                excRule.HourRange = _hoursRangeList;
                // excRule.HourRange already points at the working list, so ranges added here are
                // visible through it. They are copied only when the list is empty, so ranges
                // supplied earlier through SetHrRange take precedence.
                if (extRule.HoursRanges.Length > 0 && _hoursRangeList.Count == 0)
                {
                    foreach (SOLLAVEX.Configuration.HoursRange hoursRange in extRule.HoursRanges)
                    {
                        HourRangeLocal hourRangeLocal = new HourRangeLocal();
                        hourRangeLocal.StratTime = hoursRange.StartTime;
                        hourRangeLocal.EndTime = hoursRange.EndTime;
                        hourRangeLocal.dayOfWeek = hoursRange.DayOfWeek;
                        _hoursRangeList.Add(hourRangeLocal);
                    }
                }
            }

            callsFromCallerTextBox.Text = excRule.CallerID;
            //get the current hours type
            foreach (object item in hoursComboBox.Items)
            {
                if (item is GenericComboItem && (item as GenericComboItem).value as RuleHours != null)
                {
                    if (((item as GenericComboItem).value as RuleHours).Type == excRule.HourType)
                    {
                        hoursComboBox.SelectedItem = item;
                        break;
                    }
                }
            }

            // Only the four range-based hour types adopt the rule's range list as the working
            // list; other types keep the current one.
            if (excRule.HourType == RuleHoursType.Specific || excRule.HourType == RuleHoursType.OutSpecific
                || excRule.HourType == RuleHoursType.OutLunchBreak || excRule.HourType == RuleHoursType.LunchBreak)
            {
                _hoursRangeList = excRule.HourRange;
            }

            //get the destination
            if (excRule.DestType == DestinationType.Extension)
            {
                SOLLAVEX.Configuration.DN ext = excRule.DestValue as SOLLAVEX.Configuration.DN;
                foreach (object item in extensionComboBox.Items)
                {
                    if ((item as GenericComboItem).value as SOLLAVEX.Configuration.DN == ext)
                    {
                        extensionRadioButton.Checked = true;
                        extensionComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.Voicemail)
            {
                SOLLAVEX.Configuration.DN voicemail = excRule.DestValue as SOLLAVEX.Configuration.DN;
                foreach (object item in voiceMailComboBox.Items)
                {
                    if ((item as GenericComboItem).value as SOLLAVEX.Configuration.DN == voicemail)
                    {
                        voiceMailRadioButton.Checked = true;
                        voiceMailComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.ExternalNoRebound)
            {
                externalNoRadioButton.Checked = true;
                externalNoTextBox.Text = excRule.DestValue.ToString();
                reboundCheckBox.Checked = true;
            }
            else if (excRule.DestType == DestinationType.ExternalNo)
            {
                externalNoRadioButton.Checked = true;
                externalNoTextBox.Text = excRule.DestValue.ToString();
            }
            else if (excRule.DestType == DestinationType.WISS || excRule.DestType == DestinationType.Queue || excRule.DestType == DestinationType.RingGroup)
            {
                SOLLAVEX.Configuration.DN qrg = excRule.DestValue as SOLLAVEX.Configuration.DN;
                foreach (object item in drQueueRingGrComboBox.Items)
                {
                    if ((item as GenericComboItem).value as SOLLAVEX.Configuration.DN == qrg)
                    {
                        drQueueRingGrRadioButton.Checked = true;
                        drQueueRingGrComboBox.SelectedItem = item;
                    }
                }
            }
            else if (excRule.DestType == DestinationType.Announce)//the call is ended
            {
                endCallRadioButton.Checked = true;
            }
        }


        /// <summary>
        /// Selects the first item when nothing is selected. An empty combo is disabled along with
        /// its radio so it cannot be chosen. The Tag link used by ComboBox_Click is set in every
        /// case.
        /// </summary>
        private void SetComboDefValue(ComboBox combo, RadioButton button)
        {
            if (combo.SelectedItem == null && combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
            else if (combo.Items.Count == 0)
            {
                Utilities.DisableControl(combo, true);
                Utilities.DisableControl(button, true);
            }
            //set the tag with the radio button
            combo.Tag = button;
        }


        /// <summary>
        /// Stops at the first failing check, shows a translated message and returns false. Fields
        /// that pass have any earlier red error mark cleared. The destination checks apply only to
        /// the checked radio, and combo checks only when the combo has items.
        /// </summary>
        private bool ValidateFwRule(ref string destString, ref string callerID, bool update)
        {
            // The caller-ID check applies only while the text box is visible, and whitespace alone
            // counts as empty.
            if (callsFromCallerTextBox.Visible && callsFromCallerTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please Enter a valid caller id"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(callsFromCallerTextBox, callsFromCallerLabel);
                return false;
            }
            else if (callsFromCallerTextBox.BorderColor == System.Drawing.Color.Red)
            {
                Utilities.ClearError(callsFromCallerTextBox, callsFromCallerLabel);
            }

            // The empty first entry fails this test, so an hours type must be chosen before
            // SaveException reads it.
            if (!(hoursComboBox.SelectedItem is GenericComboItem))
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please select the hours type"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(hoursComboBox, receivedDuringLabel);
                return false;
            }
            else if (receivedDuringLabel.BorderColor == System.Drawing.Color.Red)
            {
                Utilities.ClearError(hoursComboBox, receivedDuringLabel);
            }

            if (extensionRadioButton.Checked)
            {
                if ((extensionComboBox.Items.Count > 0) && extensionComboBox.SelectedItem.ToString() == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if (voiceMailRadioButton.Checked)
            {
                if ((voiceMailComboBox.Items.Count > 0) && voiceMailComboBox.SelectedItem.ToString() == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if (externalNoRadioButton.Checked)
            {
                if (externalNoTextBox.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please Enter a valid External number"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(externalNoTextBox, externalNoRadioButton);
                    return false;
                }
            }
            // This clears the external-number error mark whichever radio is checked, for example
            // after the user switches to another destination.
            if (externalNoTextBox.BorderColor == System.Drawing.Color.Red)
            {
                Utilities.ClearError(externalNoTextBox, externalNoRadioButton);
            }
            if (drQueueRingGrRadioButton.Checked)
            {
                if ((drQueueRingGrComboBox.Items.Count > 0) && drQueueRingGrComboBox.SelectedItem.ToString() == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please select a destination"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Shows the ranges button only for Specific, LunchBreak, OutLunchBreak and OutSpecific.
        /// The two "out" types get a different translated caption from Specific and LunchBreak.
        /// </summary>
        private void hoursComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(hoursComboBox.SelectedItem is GenericComboItem))
            {
                specificHoursButton.Hide();
                return;
            }
            RuleHours ruleHour = (hoursComboBox.SelectedItem as GenericComboItem).value as RuleHours;
            specificHoursButton.Visible = ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.Specific
                || ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.LunchBreak
                || ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.OutLunchBreak
                || ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.OutSpecific
                ? true : false;

            if (ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.Specific || ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.LunchBreak)
            {
                specificHoursButton.Text = Base_Controls.Language.GetTranslation("editext.fwrules.grp1.setsphlb");
            }
            if (ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.OutLunchBreak || ruleHour.Type == SOLLAVEX.Configuration.RuleHoursType.OutSpecific)
            {
                specificHoursButton.Text = Base_Controls.Language.GetTranslation("editext.fwrules.grp1.setoutsphlb");
            }
        }


        /// <summary>
        /// Any earlier dialog is disposed first. The new one receives the shared range list
        /// instance and the button caption.
        /// </summary>
        private void specificHoursButton_Click(object sender, EventArgs e)
        {
            if (_setHrsDlg != null)
                _setHrsDlg.Dispose();

            _setHrsDlg = new SetUpSpecificHours(_hoursRangeList, specificHoursButton.Text, true);

            _setHrsDlg.ShowDialog();
        }


        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Clicking a destination combo checks the radio stored in its Tag. This relies on
        /// SetComboDefValue having set the Tag during OnLoad.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((sender as ComboBox).Tag as RadioButton).Checked = true;
        }


        /// <summary>
        /// The dialog closes only when validation and saving both succeed. A duplicate rule leaves
        /// it open for correction.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            string destString = string.Empty;
            string callerID = string.Empty;

            if (!ValidateFwRule(ref destString, ref callerID, false))
            {
                return;
            }

            if (!SaveException())
            {
                return;
            }

            Close();
        }


        /// <summary>
        /// Typing area and radio are tied together, so clicking the number field selects the
        /// external destination.
        /// </summary>
        private void externalNoTextBox_Click(object sender, EventArgs e)
        {
            externalNoRadioButton.Checked = true;
        }


        /// <summary>
        /// Fires on both checking and unchecking, so the rebound box follows the external radio
        /// both ways.
        /// </summary>
        private void externalNoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(externalNoRadioButton, reboundCheckBox);
        }


        /// <summary>
        /// Enables the checkbox only while its radio is checked. When the radio is off, the box is
        /// also unticked so it does not come back already ticked when the user returns to the
        /// external radio.
        /// </summary>
        private void DisableCheckBox(RadioButton radioBtn, CheckBox checkBox)
        {
            if (radioBtn.Checked)
                Utilities.DisableControl(checkBox, false);
            else Utilities.DisableControl(checkBox, true);
            if (!radioBtn.Checked && checkBox.Checked)
                checkBox.Checked = false;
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
