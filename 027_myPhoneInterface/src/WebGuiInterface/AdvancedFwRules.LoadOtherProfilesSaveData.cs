/*
 * Fills the advanced forwarding form from a stored extension and writes the form back. Four
 * loaders each fetch one named forwarding profile through GetFwProfile, scan its ForwardingRules
 * and set the matching radio buttons, check boxes, text boxes and combo selections. A forward to
 * the given mobile number is shown on the mobile option rather than in the free-text box.
 * LoadCheckBoxStateFromDnProp and GetSelItem are the shared helpers that map DN properties and
 * rule destinations onto controls. SaveData works only once _loaded is set: it saves a new
 * extension first, then each profile into one shared property dictionary, then the exception
 * rules.
 */
using myPhoneInterface;
using myPhoneInterface.Base_Controls;
using Gizmox.WebGUI.Common;
using System;
using SOLLAVEX.Configuration;
using myPhoneInterface.Attributes;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using myPhoneWire;
using myPhoneInterface.GraphicalComponents;
using myPhoneInterface.Core;
using myPhoneInterface.SharedCode;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : BaseControl
    {
        #region Away
        /// <summary>
        /// Shows the Away profile. The first qualifying internal-call rule drives the ...AwayInt
        /// controls and the first qualifying external-call rule drives the ...AwayExt controls.
        /// Rules only ever set controls and never clear them, so any part that no rule covers keeps
        /// the state it had on entry.
        /// </summary>
        private void LoadAwayProfile(SOLLAVEX.Configuration.Extension ext, string mobileNo)
        {
            // The radio handlers are called directly with null sender and event arguments, so they
            // must not touch either parameter. They run before any rule is read, against the
            // control values present on entry.
            extSkypeAwayIntRadioButton_CheckedChanged(null, null);
            skypeAwayExtRadioButton_CheckedChanged(null, null);
            mobileAwayInternalRadioButton_CheckedChanged(null, null);
            mobileAwayExternalRadioButton_CheckedChanged(null, null);
            // This is loaded before the profile lookup, so the ring-mobile box reflects the
            // extension property even when the profile is missing and the method returns early.
            LoadCheckBoxStateFromDnProp(ringMobileAwayCheckBox, ParameterDefinitions.RingMobileAway.Name, ext);
            FwdProfile awayFwdProfile = GetFwProfile("Away");

            // A missing Away profile means no rule-driven control changes, but the handler calls
            // and the ring-mobile load above have already taken effect.
            if (awayFwdProfile == null)
            {
                return;
            }
            // These flags make only the first qualifying rule of each call type count. A later
            // rule that also matches is skipped, so the order of ForwardingRules decides what is
            // shown.
            bool internalRuleFound = false;
            bool externalRuleFound = false;
            // ForwardingRules is walked in stored order, and an empty list leaves every
            // rule-driven control as it was.
            foreach (ExtensionRule rule in awayFwdProfile.ForwardingRules)
            {
                // A rule qualifies only with an Always condition, so No-answer or Busy rules in
                // this profile are ignored here.
                if (!internalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.IntTo)
                {
                    // A rule with an hours type outside these four leaves the flag unset, so a
                    // later rule can still claim the internal slot.
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        internalRuleFound = true;
                        // Default is the only accepted hours type that does not check this box,
                        // and the box is never unchecked here. For example, StartingFrom checks
                        // it, while Default leaves it as it was.
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrdAwayIntCheckBox.Checked = true;
                        }
                        // The voicemail option is chosen only when the voicemail belongs to this
                        // extension. A voicemail rule aimed at another DN falls through to
                        // IsInternalDest and may be shown as an extension choice instead.
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailAwayIntRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionAwayIntlRadioButton.Checked = true;
                            // GetSelItem matches on both the DN and the destination type. On no
                            // match it returns null, and the combo keeps its current selection
                            // while the extension radio stays checked.
                            object internalDN = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsAwayIntComboBox);
                            if (internalDN != null)
                            {
                                extensionsAwayIntComboBox.SelectedItem = internalDN;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            // A forward to the given mobile number is shown as the mobile option,
                            // and anything else as free text. For example, with mobileNo 555,
                            // External 555 checks the mobile radio, while External 777 checks the
                            // other radio and puts 777 in the text box. String == also holds when
                            // both values are null.
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileAwayInternalRadioButton.Checked = true;
                            }
                            else
                            {
                                extSkypeAwayIntRadioButton.Checked = true;
                                extOrSkypeAwayIntTextBox.Text = rule.Forward.External;
                            }
                            // This box is checked only for PbxAppSkype destinations. The Tel
                            // branch below shows the same number without it, so the box is what
                            // tells the two destination types apart on screen.
                            boomerangAwayIntCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileAwayInternalRadioButton.Checked = true;
                            }
                            else
                            {
                                extSkypeAwayIntRadioButton.Checked = true;
                                extOrSkypeAwayIntTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                // This is not an else, so each rule is tested for both call types, though a rule's
                // single CallType can satisfy at most one of the two.
                if (!externalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.ExtTo)
                {
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        externalRuleFound = true;
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrAwayExtCheckBox.Checked = true;
                        }
                        // The destination order is the same as on the internal side, with one
                        // addition at the end: Deflection, which only external rules can show.
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailAwayExtRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extAwayExtRadioButton.Checked = true;
                            object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsAwayExtComboBox);
                            if (interDn != null)
                            {
                                extensionsAwayExtComboBox.SelectedItem = interDn;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileAwayExternalRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAwayExtRadioButton.Checked = true;
                                extOrSkypeAwayExtTextBox.Text = rule.Forward.External;
                            }
                            boomerangAwayExtCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileAwayExternalRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAwayExtRadioButton.Checked = true;
                                extOrSkypeAwayExtTextBox.Text = rule.Forward.External;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.Deflection)
                        {
                            // Deflection copies Forward.External into its own text box without
                            // comparing it with the mobile number.
                            deflectAwayRadioButton.Checked = true;
                            deflAwayTextBox.Text = rule.Forward.External;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows the Out of office profile with the same logic as the Away loader, aimed at the
        /// OutOff controls. The first qualifying IntTo and ExtTo Always rules win, and controls are
        /// only set, never cleared.
        /// </summary>
        private void LoadOutOfficeProfile(SOLLAVEX.Configuration.Extension ext, string mobileNo)
        {
            // These are direct handler calls with null arguments, made before the rules change any
            // control.
            skypeOutOffIntRadioButton_CheckedChanged(null, null);
            skypeOutOffExtRadioButton_CheckedChanged(null, null);
            mobileOutOffIntRadioButton_CheckedChanged(null, null);
            mobileOutOffExtRadioButton_CheckedChanged(null, null);
            LoadCheckBoxStateFromDnProp(ringMobileOutOffCheckBox, ParameterDefinitions.RingMobileOutOff.Name, ext);
            // The profile name string must match the stored profile name. A null result ends the
            // method after the ring-mobile box has been loaded.
            FwdProfile outOfficeFwdProfile = GetFwProfile("Out of office");

            if (outOfficeFwdProfile == null)
            {
                return;
            }
            bool internalRuleFound = false;
            bool externalRuleFound = false;
            // As in the Away loader, a rule feeds at most one of the two branches, and later
            // qualifying rules of an already found call type are ignored.
            foreach (ExtensionRule rule in outOfficeFwdProfile.ForwardingRules)
            {
                if (!internalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always
                    && rule.Conditions.CallType.Type == RuleCallTypeType.IntTo)
                {
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        internalRuleFound = true;
                        // Or, StartingFrom and NotActualTime check the don't-forward box, while
                        // Default leaves it unchanged.
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrOutOffIntCheckBox.Checked = true;
                        }
                        // Own voicemail is tested before IsInternalDest, so this order decides
                        // which radio a voicemail rule lands on.
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailOutOffIntRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsOutOffIntRadioButton.Checked = true;
                            object internalDN = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsOutComboBox);
                            if (internalDN != null)
                            {
                                extensionsOutComboBox.SelectedItem = internalDN;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            // The mobile-number comparison is the same as in LoadAwayProfile, and
                            // the text box is filled only when the number differs.
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileOutOffIntRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeOutOffIntRadioButton.Checked = true;
                                skypeOutOffTextBox.Text = rule.Forward.External;
                            }
                            // This box is checked only for PbxAppSkype, not for Tel.
                            boomerangOutOffIntCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileOutOffIntRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeOutOffIntRadioButton.Checked = true;
                                skypeOutOffTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                if (!externalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.ExtTo)
                {
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        externalRuleFound = true;
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrOutOffExtCheckBox.Checked = true;
                        }
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailOutOffExtRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsOutOffExtRadioButton.Checked = true;
                            // A null from GetSelItem leaves extOutOffExternalComboBox on its
                            // previous item.
                            object internalDN = GetSelItem(rule.Forward.Internal, rule.Forward.To, extOutOffExternalComboBox);
                            if (internalDN != null)
                            {
                                extOutOffExternalComboBox.SelectedItem = internalDN;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileOutOffExtRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeOutOffExtRadioButton.Checked = true;
                                extOrSkypeExternalTextBox.Text = rule.Forward.External;
                            }
                            boomerangOutOffExtCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileOutOffExtRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeOutOffExtRadioButton.Checked = true;
                                extOrSkypeExternalTextBox.Text = rule.Forward.External;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.Deflection)
                        {
                            // Only the external branch handles Deflection, so an internal rule
                            // with that destination sets no control.
                            deflOutOffRadioButton.Checked = true;
                            deflOutOffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
            }
        }

        #region Custom 1

        /// <summary>
        /// Shows Custom 1, which unlike the other profiles is driven by No-answer and Busy rules
        /// with Default hours. Each is split into a main part for ExtTo or Any calls and a
        /// different-behaviour part for IntTo calls. No found flags are kept, so every matching
        /// rule is applied, and a later rule overwrites what an earlier one set on the same
        /// controls.
        /// </summary>
        private void LoadCustom1Profile(SOLLAVEX.Configuration.Extension ext, string mobileNo)
        {
            // Ten handlers are run directly with null arguments before the timeout, busy-detect
            // and rule values are loaded.
            diffBehIntNoAnwCheckBox_CheckedChanged(null, null);
            diffBehavIntPhBsyCheckBox_CheckedChanged(null, null);
            skypeCNoAnswRadioButton_CheckedChanged(null, null);
            skypeCNoAnswDiffRadioButton_CheckedChanged(null, null);
            skypeCPhBsyRadioButton_CheckedChanged(null, null);
            skypeCPhBsyDiffRadioButton_CheckedChanged(null, null);
            mobileNoAnswCust1RadioButton_CheckedChanged(null, null);
            mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged(null, null);
            mobilePhBsyCust1radioButton_CheckedChanged(null, null);
            mobilePhBsyCust1DiffBehRadioButton_CheckedChanged(null, null);

            // The timeout text is copied from the property as it stands, with no parsing or range
            // check. A missing property leaves the text box as it was.
            DNProperty noAnswerTimeoutProp = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1Timeout.Name);
            if (noAnswerTimeoutProp != null)
            {
                timeoutNoAnswTextBox.Text = noAnswerTimeoutProp.Value;
            }

            // Busy detection follows the same rule as LoadCheckBoxStateFromDnProp, written out
            // inline.
            DNProperty isPbxBusyCustom1Prop = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1BusyDetect.Name);
            if (isPbxBusyCustom1Prop != null)
            {
                // Only the exact string 1 checks the box. Any other value, including an empty one,
                // unchecks it.
                usePbxPhBsyCheckBox.Checked = isPbxBusyCustom1Prop.Value == "1";
            }

            LoadCheckBoxStateFromDnProp(ringMobileCust1CheckBox, ParameterDefinitions.RingMobileCust1.Name, ext);

            // Timeout, busy detection and ring mobile are loaded before this lookup, so they still
            // show when the Custom 1 profile is absent.
            FwdProfile customFwdProfile = GetFwProfile("Custom 1");

            if (customFwdProfile == null)
            {
                return;
            }
            // Each rule goes through all four tests below. Because CallType and Condition each
            // hold one value, a rule lands in at most one of the four parts, and a rule with
            // non-Default hours lands in none.
            foreach (ExtensionRule rule in customFwdProfile.ForwardingRules)
            {
                //No answer
                if (rule.Conditions.Condition.Type == RuleConditionType.NotAnswer && rule.Conditions.Hours.Type == RuleHoursType.Default)
                {
                    // Any is treated like ExtTo, so a rule for all calls fills the main controls
                    // and does not check the different-behaviour box.
                    if (rule.Conditions.CallType.Type == RuleCallTypeType.ExtTo || rule.Conditions.CallType.Type == RuleCallTypeType.Any)
                    {
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailNoAnswRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsNoAnswRadioButton.Checked = true;
                            object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extNoAnswComboBox);
                            if (interDn != null)
                            {
                                extNoAnswComboBox.SelectedItem = interDn;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.Disconnect)
                        {
                            // Of the four loaders only Custom 1 shows Disconnect; for no answer it
                            // maps to the disconnect radio.
                            disconnNoAnswRadioButton.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileNoAnswCust1RadioButton.Checked = true;
                            }
                            else
                            {
                                skypeCNoAnswRadioButton.Checked = true;
                                skypeCNoAnswTextBox.Text = rule.Forward.External;
                            }
                            // As in the other loaders, this box marks a PbxAppSkype destination as
                            // opposed to Tel.
                            skypeCNoAnswCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileNoAnswCust1RadioButton.Checked = true;
                            }
                            else
                            {
                                skypeCNoAnswRadioButton.Checked = true;
                                skypeCNoAnswTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                //No answer custom
                if (rule.Conditions.Condition.Type == RuleConditionType.NotAnswer && rule.Conditions.Hours.Type == RuleHoursType.Default && rule.Conditions.CallType.Type == RuleCallTypeType.IntTo)
                {
                    // Any IntTo no-answer rule checks the different-behaviour box, even when its
                    // destination matches none of the branches below.
                    diffBehIntNoAnwCheckBox.Checked = true;
                    if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                    {
                        voiceMailNoAnswDiffBehRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(rule))
                    {
                        extNoAnswDiffBehRadioButton.Checked = true;
                        object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extNoAnswDiffBehcomboBox);
                        if (interDn != null)
                        {
                            extNoAnswDiffBehcomboBox.SelectedItem = interDn;
                        }
                    }
                    else if (rule.Forward.To == DestinationType.Disconnect)
                    {
                        disconnNoAnswDiffBehRadioButton.Checked = true;
                    }
                    else if (rule.Forward.To == DestinationType.PbxAppSkype)
                    {
                        if (rule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehCust1IntRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeCNoAnswDiffRadioButton.Checked = true;
                            skypeCNoAnswDiffTextBox.Text = rule.Forward.External;
                        }
                        skypeCNoAnswDiffCheckBox.Checked = true;
                    }
                    else if (rule.Forward.To == DestinationType.Tel)
                    {
                        if (rule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehCust1IntRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeCNoAnswDiffRadioButton.Checked = true;
                            skypeCNoAnswDiffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
                //Phone Busy
                if (rule.Conditions.Condition.Type == RuleConditionType.Busy && rule.Conditions.Hours.Type == RuleHoursType.Default)
                {
                    // Busy rules use the same ExtTo-or-Any split as the No-answer rules above.
                    if (rule.Conditions.CallType.Type == RuleCallTypeType.ExtTo || rule.Conditions.CallType.Type == RuleCallTypeType.Any)
                    {
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailPhBsyRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsPhBsyRadioButton.Checked = true;
                            object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extPhBsyComboBox);
                            if (interDn != null)
                            {
                                extPhBsyComboBox.SelectedItem = interDn;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.Disconnect)
                        {
                            // For busy calls, Disconnect is shown as the give-busy option.
                            giveBsyPhBsyRadioButton.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobilePhBsyCust1radioButton.Checked = true;
                            }
                            else
                            {
                                skypeCPhBsyRadioButton.Checked = true;
                                skypeCPhBsyTextBox.Text = rule.Forward.External;
                            }
                            skypeCPhBsyCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobilePhBsyCust1radioButton.Checked = true;
                            }
                            else
                            {
                                skypeCPhBsyRadioButton.Checked = true;
                                skypeCPhBsyTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                //Phone busy custom
                if (rule.Conditions.Condition.Type == RuleConditionType.Busy && rule.Conditions.Hours.Type == RuleHoursType.Default && rule.Conditions.CallType.Type == RuleCallTypeType.IntTo)
                {
                    // As in the No-answer case, any IntTo busy rule checks the different-behaviour
                    // box whatever its destination.
                    diffBehavIntPhBsyCheckBox.Checked = true;
                    if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                    {
                        vmPhBsyCust1RadioButton.Checked = true;
                    }
                    else if (IsInternalDest(rule))
                    {
                        extPhBsyDiffBehRadioButton.Checked = true;
                        // A null result leaves extensionsPhBsyDiffBComboBox on its current
                        // selection.
                        object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsPhBsyDiffBComboBox);
                        if (interDn != null)
                        {
                            extensionsPhBsyDiffBComboBox.SelectedItem = interDn;
                        }
                    }
                    else if (rule.Forward.To == DestinationType.Disconnect)
                    {
                        disconnPhBsyDiffBehRadioButton.Checked = true;
                    }
                    else if (rule.Forward.To == DestinationType.PbxAppSkype)
                    {
                        if (rule.Forward.External == mobileNo)
                        {
                            mobilePhBsyCust1DiffBehRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeCPhBsyDiffRadioButton.Checked = true;
                            skypeCPhBsyDiffTextBox.Text = rule.Forward.External;
                        }
                        skypeCPhBsyDiffCheckBox.Checked = true;
                    }
                    else if (rule.Forward.To == DestinationType.Tel)
                    {
                        if (rule.Forward.External == mobileNo)
                        {
                            mobilePhBsyCust1DiffBehRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeCPhBsyDiffRadioButton.Checked = true;
                            skypeCPhBsyDiffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
            }
        }
        #endregion

        #region Custom 2

        /// <summary>
        /// Shows Custom 2 with the same first-match Always logic as Away and Out of office. It is
        /// aimed at this profile's Int and Ext controls, including Deflection on the external side.
        /// </summary>
        private void LoadCustom2Profile(SOLLAVEX.Configuration.Extension ext, string mobileNo)
        {
            // As in the other loaders, the handlers run with null arguments before any rule is
            // read.
            extOrSkypeIntRadioButton_CheckedChanged(null, null);
            extOrSkypeExtRadioButton_CheckedChanged(null, null);
            mobileCust2IntRadioButton_CheckedChanged(null, null);
            mobileCust2ExtRadioButton_CheckedChanged(null, null);
            LoadCheckBoxStateFromDnProp(ringMobileCust2CheckBox, ParameterDefinitions.RingMobileCust2.Name, ext);

            // A null profile ends the method after the ring-mobile box has been set.
            FwdProfile custom2FwdProfile = GetFwProfile("Custom 2");

            if (custom2FwdProfile == null)
            {
                return;
            }
            // These flags limit each call type to its first qualifying rule, just as in the Away
            // and Out of office loaders.
            bool internalRuleFound = false;
            bool externalRuleFound = false;

            foreach (ExtensionRule rule in custom2FwdProfile.ForwardingRules)
            {
                if (!internalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always
                    && rule.Conditions.CallType.Type == RuleCallTypeType.IntTo)
                {
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        internalRuleFound = true;
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrdIntCheckBox.Checked = true;
                        }
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailIntRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsIntRadioButton.Checked = true;
                            object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsIntComboBox);
                            if (interDn != null)
                            {
                                extensionsIntComboBox.SelectedItem = interDn;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileCust2IntRadioButton.Checked = true;
                            }
                            else
                            {
                                extOrSkypeIntRadioButton.Checked = true;
                                extOrSkypeIntTextBox.Text = rule.Forward.External;
                            }
                            boomerangIntCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileCust2IntRadioButton.Checked = true;
                            }
                            else
                            {
                                extOrSkypeIntRadioButton.Checked = true;
                                extOrSkypeIntTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                if (!externalRuleFound && rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.ExtTo)
                {
                    if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom
                        || rule.Conditions.Hours.Type == RuleHoursType.Default || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                    {
                        externalRuleFound = true;
                        if (rule.Conditions.Hours.Type == RuleHoursType.Or || rule.Conditions.Hours.Type == RuleHoursType.StartingFrom || rule.Conditions.Hours.Type == RuleHoursType.NotActualTime)
                        {
                            dontFwrdExtCheckBox.Checked = true;
                        }
                        if (rule.Forward.To == DestinationType.Voicemail && rule.Forward.Internal == ext)
                        {
                            voiceMailExtRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(rule))
                        {
                            extensionsExtRadioButton.Checked = true;
                            object interDn = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsExtComboBox);
                            if (interDn != null)
                            {
                                extensionsExtComboBox.SelectedItem = interDn;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.PbxAppSkype)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileCust2ExtRadioButton.Checked = true;
                            }
                            else
                            {
                                extOrSkypeExtRadioButton.Checked = true;
                                extOrSkypeExtTextBox.Text = rule.Forward.External;
                            }
                            // PbxAppSkype destinations check this box, while Tel ones reach the
                            // same radio and text box without it.
                            boomerangExtCheckBox.Checked = true;
                        }
                        else if (rule.Forward.To == DestinationType.Tel)
                        {
                            if (rule.Forward.External == mobileNo)
                            {
                                mobileCust2ExtRadioButton.Checked = true;
                            }
                            else
                            {
                                extOrSkypeExtRadioButton.Checked = true;
                                extOrSkypeExtTextBox.Text = rule.Forward.External;
                            }
                        }
                        else if (rule.Forward.To == DestinationType.Deflection)
                        {
                            // The deflection target is copied as stored, with no mobile-number
                            // comparison.
                            deflCustRadioButton.Checked = true;
                            deflCustTextBox.Text = rule.Forward.External;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Maps a DN property onto a check box. Exactly 1 checks it, any other value unchecks it,
        /// and a missing property leaves the box unchanged. For example, a value of 0 and a value
        /// of true both uncheck it.
        /// </summary>
        private void LoadCheckBoxStateFromDnProp(CheckBox checkBox, string propName, SOLLAVEX.Configuration.Extension ext)
        {
            DNProperty ringMobile = ext.GetPropertyByName(propName);
            if (ringMobile != null)
            {
                checkBox.Checked = ringMobile.Value == "1";
            }
        }

        /// <summary>
        /// Finds the combo item to select for a rule destination. Items that are not a
        /// GenericComboItem holding a DN are skipped. The first match is returned, or null when no
        /// item matches.
        /// </summary>
        private object GetSelItem(DN searchedDn, DestinationType destType, ComboBox combo)
        {
            // The scan is linear over every item, in list order.
            foreach (object item in combo.Items)
            {
                // Inside, && binds tighter than ||, so the test reads as (no ExtraValue and same
                // DN) or (same DN and ExtraValue equal to destType). For example, an item holding
                // the searched DN with ExtraValue Voicemail matches a Voicemail rule but no other
                // destination type. An item holding that DN with no ExtraValue matches any type.
                if (item is GenericComboItem && (item as GenericComboItem).value is DN)
                {
                    //If combo element doesn't store extra type value (the combo element is not extension with type)
                    //or if dn is extension and types are the same
                    if ((item as GenericComboItem).ExtraValue == null && (item as GenericComboItem).value as DN == searchedDn
                        || ((item as GenericComboItem).value as DN == searchedDn && (item as GenericComboItem).ExtraValue != null &&
                        ((DestinationType)(item as GenericComboItem).ExtraValue == destType)))
                    {
                        // Returning on the first match means that a DN listed twice with the same
                        // type resolves to the earlier item.
                        return item;
                    }
                }
            }
            // Callers treat null as "keep the current selection".
            return null;
        }

        /// <summary>
        /// Saves every profile of the loaded extension. It returns false and writes nothing when
        /// the form has not been loaded, and true otherwise. dnPropDict is passed by ref, so a null
        /// argument comes back as the new dictionary the save steps filled.
        /// </summary>
        public bool SaveData(bool applyChanges, string mobileNo, bool specificHours, List<HourRangeLocal> hoursRange,
            ref Dictionary<string, DNProperty> dnPropDict)
        {
            // Without a prior load nothing is saved, not even a new extension.
            if (!_loaded)
            {
                return false;
            }
            
            // A new extension is saved before any profile data is written for it.
            if (_newExt)
                _extension.Save();

            // The same dictionary goes to every save step, so each profile adds its properties to
            // one shared collection that the caller receives.
            if (dnPropDict == null)
            {
                dnPropDict = new Dictionary<string, DNProperty>();
            }
            // The steps run in this fixed order, and Custom 1 is the only profile saved without
            // specificHours and hoursRange.
            SaveAvailableData(_extension, mobileNo, dnPropDict);
            SaveAwayData(_extension, mobileNo, specificHours, hoursRange, dnPropDict);
            SaveOutOfficeData(_extension, mobileNo, specificHours, hoursRange, dnPropDict);
            SaveCustom1Data(_extension, mobileNo, dnPropDict);
            SaveCustom2Data(_extension, mobileNo, specificHours, hoursRange, dnPropDict);
            // Only the exception rules receive applyChanges. They are saved last, for this one
            // extension.
            _excRules.SaveData(applyChanges, new Extension[] { _extension });
            // Reaching this point returns true. Exceptions from the save steps are not caught
            // here, so they reach the caller instead.
            return true;
        }
    }
}
