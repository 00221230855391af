/*
 * Holds the validation, rule-building and event-handling parts of the advanced forwarding rules
 * control. Validators show a translated message box, mark or clear the faulty control through
 * Utilities and return false on failure. The rule helpers resolve condition, hours and call type
 * through PhoneSystem lookups and hand the destination to Utilities.SetDestForExtRule. The event
 * handlers keep each option's check box usable only while its radio button is checked. Clicking a
 * combo box or text box checks the radio button that owns it. ComboBox_Click reads the radio
 * button that SetComboDefValue stored in the combo's Tag, so SetComboDefValue must run for a combo
 * before it can be clicked.
 */
using System;
using System.Collections;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using Label = Gizmox.WebGUI.Forms.Label;
using WebGuiInterface.Base_Controls;
using Queue = SOLLAVEX.Configuration.Queue;

namespace WebGuiInterface
{
	public partial class AdvancedFwRules : BaseControl
	{
        delegate object GetSelItemDlg(System.Windows.Forms.ComboBox comboItem);
        delegate int SelectedIndexDlg();
        #region Validation
        /// <summary>
        /// Treats a checked button as an invalid choice. On failure it tries to bring the button
        /// into view, shows the error and returns false. An unchecked button passes and has any
        /// earlier error mark removed.
        /// </summary>
        private bool ValidateMobileRule(RadioButton button, int tabPageIndex)
        {
            if (button.Checked)
            {
                // Selects tab 1 of the tab control six parents up, then the given page of the tab
                // control three parents up. If the layout differs, an `as` cast yields null and
                // the exception is swallowed, so the error is still shown.
                try
                {
                    (button.Parent.Parent.Parent.Parent.Parent.Parent as Gizmox.WebGUI.Forms.TabControl).SelectedIndex = 1;
                    (button.Parent.Parent.Parent as Gizmox.WebGUI.Forms.TabControl).SelectedIndex = tabPageIndex;
                }
                catch { }

                Utilities.SetError(button, button);
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("editext.fwr.fwrmoberr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Utilities.ClearError(button, button);
            return true;
        }

        /// <summary>
        /// Accepts the trimmed text only when its integer value lies within
        /// Extension.MinNoAnswerTimeout and MaxNoAnswerTimeout, both bounds included. A value equal
        /// to either bound passes, and one above the maximum fails. The message box uses the
        /// Information icon, unlike the mobile check.
        /// </summary>
        private bool ValidateTimeout(TextBox timeoutText, Label label)
        {
            int timeout = Utilities.StringToInt(timeoutText.Text.Trim());

            if (timeout < Extension.MinNoAnswerTimeout || timeout > Extension.MaxNoAnswerTimeout)
            {
                Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("editext.addexc.timeouterr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(timeoutText, label);
                return false;
            }
            else if (timeoutText.BorderColor == System.Drawing.Color.Red)
            {
                Utilities.ClearError(timeoutText, label);
            }

            return true;
        }
        #endregion
        #region Methods

        #region Rules
        /// <summary>
        /// Changes the given rule in place and returns the same instance. All three conditions are
        /// replaced from PhoneSystem lookups keyed by the enum values. The destination is set last,
        /// with value read according to destType.
        /// </summary>
        private ExtensionRule UpdateExtRule(ExtensionRule extRule, RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType,
            object value, DestinationType destType, PhoneSystem ps)
        {
            //update values
            extRule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            extRule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            extRule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);

            Utilities.SetDestForExtRule(extRule, destType, value);
            return extRule;
        }

        /// <summary>
        /// Runs the same steps as UpdateExtRule on a new rule obtained from
        /// ext.CreateForwardingRule. Keep the two methods in step when either one changes.
        /// </summary>
        private ExtensionRule CreateForwardRule(Extension ext, RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType,
            object value, DestinationType destType, PhoneSystem ps)
        {
            ExtensionRule extRule = ext.CreateForwardingRule();

            //update values
            extRule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            extRule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            extRule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);
            
            Utilities.SetDestForExtRule(extRule, destType, value);
            return extRule;
        }

        /// <summary>
        /// Returns true for six destination types: internal number, voicemail, fax extension, IVR,
        /// ring group and queue. Any other DestinationType gives false.
        /// </summary>
        private bool IsInternalDest(ExtensionRule extRule)
        {
            return extRule.Forward.To == DestinationType.IntNumber || extRule.Forward.To == DestinationType.Voicemail ||
                extRule.Forward.To == DestinationType.FaxExt || extRule.Forward.To == DestinationType.IVR ||
                extRule.Forward.To == DestinationType.RingGroup || extRule.Forward.To == DestinationType.Queue;
        }

        /// <summary>
        /// The order of the checks matters. The runtime type of item.value decides first, so an
        /// item holding a Queue returns Queue even when ExtraValue is set. ExtraValue is read only
        /// for other values and must hold a boxed DestinationType, or the cast throws
        /// InvalidCastException. An item with neither falls back to IntNumber.
        /// </summary>
        private DestinationType GetDestType(GenericComboItem item)
        {
            if (item.value is IVR)
            {
                return DestinationType.IVR;
            }
            else if (item.value is Queue)
            {
                return DestinationType.Queue;
            }
            else if (item.value is RingGroup)
            {
                return DestinationType.RingGroup;
            }
            else if (item.value is FaxExtension)
            {
                return DestinationType.FaxExt;
            }
            else if (item.ExtraValue != null)
            {
                return (DestinationType)item.ExtraValue;
            }
            else
            {
                return DestinationType.IntNumber;
            }
            }

        /// <summary>
        /// Scans every routing rule of every external line of the tenant. It returns true at the
        /// first rule whose Forward.Internal equals the extension. A tenant with no lines or no
        /// rules gives false, and the cost grows with lines times rules.
        /// </summary>
        private bool HasDeflectSupport(Tenant tenant, Extension ext)
        {
            foreach (ExternalLine el in tenant.GetExternalLines())
            {
                foreach (ExternalLineRule elr in el.RoutingRules)
                {
                    if (elr.Forward.Internal == ext)
                        return true;
                }
            }

            return false;
        }
        #endregion

        #region Event handler methods
        /// <summary>
        /// Each handler passes its own radio button and the paired check box to DisableCheckBox. A
        /// skype and a mobile radio button share one check box, so after a switch between them the
        /// state left is the one set by whichever handler runs last.
        /// </summary>
        private void skypeAvNoAnswRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvNoAnswRadioButton, skypeAvNoAnswCheckBox);
        }

        private void mobileNoAnswAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswAvRadioButton, skypeAvNoAnswCheckBox);
        }

        private void skypeAvNoAnswDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvNoAnswDiffRadioButton, skypeAvNoAnswDiffCheckBox);
        }        

        private void mobileNoAnswDiffBehAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswDiffBehAvRadioButton, skypeAvNoAnswDiffCheckBox);
        }

        private void skypeAvPhBsyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvPhBsyRadioButton, skypeAvPhBsyCheckBox);
        }

        private void mobilePhBsyAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyAvRadioButton, skypeAvPhBsyCheckBox);
        }

        private void skypeAvPhBsyDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvPhBsyDiffRadioButton, skypeAvPhBsyDiffCheckBox);
        }

        private void mobilePhBsyDiffBehAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyDiffBehAvRadioButton, skypeAvPhBsyDiffCheckBox);
        }

        private void skypeCNoAnswRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCNoAnswRadioButton, skypeCNoAnswCheckBox);
        }

        private void mobileNoAnswCust1RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswCust1RadioButton, skypeCNoAnswCheckBox);
        }

        private void skypeCNoAnswDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCNoAnswDiffRadioButton, skypeCNoAnswDiffCheckBox);
        }

        private void mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswDiffBehCust1IntRadioButton, skypeCNoAnswDiffCheckBox);
        }

        private void skypeCPhBsyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCPhBsyRadioButton, skypeCPhBsyCheckBox);
        }

        private void mobilePhBsyCust1radioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyCust1radioButton, skypeCPhBsyCheckBox);
        }

        private void skypeCPhBsyDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCPhBsyDiffRadioButton, skypeCPhBsyDiffCheckBox);
        }

        private void mobilePhBsyCust1DiffBehRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyCust1DiffBehRadioButton, skypeCPhBsyDiffCheckBox);
        }

        private void extSkypeAwayIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extSkypeAwayIntRadioButton, boomerangAwayIntCheckBox);
        }

        private void mobileAwayInternalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileAwayInternalRadioButton, boomerangAwayIntCheckBox);
        }

        private void skypeAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAwayExtRadioButton, boomerangAwayExtCheckBox);
        }

        private void mobileAwayExternalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileAwayExternalRadioButton, boomerangAwayExtCheckBox);
        }

        private void skypeOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeOutOffIntRadioButton, boomerangOutOffIntCheckBox);
        }

        private void mobileOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileOutOffIntRadioButton, boomerangOutOffIntCheckBox);
        }

        private void skypeOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeOutOffExtRadioButton, boomerangOutOffExtCheckBox);
        }

        private void mobileOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileOutOffExtRadioButton, boomerangOutOffExtCheckBox);
        }

        private void extOrSkypeIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extOrSkypeIntRadioButton, boomerangIntCheckBox);
        }

        private void mobileCust2IntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileCust2IntRadioButton, boomerangIntCheckBox);
        }

        private void extOrSkypeExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extOrSkypeExtRadioButton, boomerangExtCheckBox);
        }

        private void mobileCust2ExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileCust2ExtRadioButton, boomerangExtCheckBox);
        }

        /// <summary>
        /// Passes false to Utilities.DisableControl while the radio button is checked and true
        /// while it is not, so the check box is usable only with its radio button selected.
        /// </summary>
        private void DisableCheckBox(RadioButton radioBtn, CheckBox checkBox)
        {
            if (radioBtn.Checked)
            {
                Utilities.DisableControl(checkBox, false);
            }
            else
            {
                Utilities.DisableControl(checkBox, true);
            }

            // Unchecks a check box whose radio button is not selected. After this call an
            // unselected option never leaves its check box checked.
            if (!radioBtn.Checked && checkBox.Checked)
            {
                checkBox.Checked = false;
            }
        }

        private void voiceMailAwayIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionAwayIntlRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionsOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionsOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionsIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void voiceMailExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void extensionsExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns the group box's child controls on or off from the check box state, then reruns the
        /// skype radio handler. This restores the pairing rule for its check box after the bulk
        /// change. The handler ignores its null sender and arguments.
        /// </summary>
        private void noAnswDiffBehavCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(diffBehavNoAnswGroupBox.Controls, noAnswDiffBehavCheckBox.Checked ? false : true); //disable/enable controls of the group box, except the group itself
            skypeAvNoAnswDiffRadioButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// Same pattern for the phone busy group: bulk enable or disable, then the skype radio
        /// handler restores its check box state.
        /// </summary>
        private void phBsyDiffBehavCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(diffBehavPhBusyGroupBox.Controls, phBsyDiffBehavCheckBox.Checked ? false : true); //disable/enable controls of the group box, except the group itself
            skypeAvPhBsyDiffRadioButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// Same pattern for the internal no-answer group and its skype radio handler.
        /// </summary>
        private void diffBehIntNoAnwCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(noAnswDiffBehavGroupBox.Controls, diffBehIntNoAnwCheckBox.Checked ? false : true); //disable/enable controls of the group box, except the group itself
            skypeCNoAnswDiffRadioButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// Same pattern for the internal phone busy group and its skype radio handler.
        /// </summary>
        private void diffBehavIntPhBsyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(phBsyDiffBehavGroupBox.Controls, diffBehavIntPhBsyCheckBox.Checked ? false : true); //disable/enable controls of the group box, except the group itself
            skypeCPhBsyDiffRadioButton_CheckedChanged(null, null);
        }
        
        /// <summary>
        /// A combo with items but no selection gets its first item selected. An empty combo is
        /// disabled together with its radio button, so that destination cannot be picked. The Tag
        /// is set in every case, including the empty one, because ComboBox_Click reads it.
        /// </summary>
        private void SetComboDefValue(Gizmox.WebGUI.Forms.ComboBox combo, Gizmox.WebGUI.Forms.RadioButton button)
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

            //set radiobutton for editing purpose
            combo.Tag = button;
        }
        #endregion

        #region Event handler methods for comboboxes click
        /// <summary>
        /// Checks the radio button stored in the clicked combo's Tag, which raises that button's
        /// CheckedChanged handler. A combo whose Tag was never set leaves the cast null and throws
        /// NullReferenceException.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((sender as Gizmox.WebGUI.Forms.ComboBox).Tag as Gizmox.WebGUI.Forms.RadioButton).Checked = true;
        }

        /// <summary>
        /// Text box clicks work like ComboBox_Click but name their radio button directly instead of
        /// reading it from Tag.
        /// </summary>
        private void extOrSkypeAwayIntTextBox_Click(object sender, EventArgs e)
        {
            extSkypeAwayIntRadioButton.Checked = true;
        }

        private void extOrSkypeAwayExtTextBox_Click(object sender, EventArgs e)
        {
            skypeAwayExtRadioButton.Checked = true;
        }

        private void skypeOutOffTextBox_Click(object sender, EventArgs e)
        {
            skypeOutOffIntRadioButton.Checked = true;
        }

        private void extOrSkypeExternalTextBox_Click(object sender, EventArgs e)
        {
            skypeOutOffExtRadioButton.Checked = true;
        }

        private void extOrSkypeIntTextBox_Click(object sender, EventArgs e)
        {
            extOrSkypeIntRadioButton.Checked = true;
        }

        private void extOrSkypeExtTextBox_Click(object sender, EventArgs e)
        {
            extOrSkypeExtRadioButton.Checked = true;
        }

        /// <summary>
        /// Selecting the deflect option for away when its text box is clicked.
        /// </summary>
        private void deflAwayTextBox_Click(object sender, EventArgs e)
        {
            deflectAwayRadioButton.Checked = true;
        }

        /// <summary>
        /// Selecting the deflect option for out of office when its text box is clicked.
        /// </summary>
        private void deflOutOffTextBox_Click(object sender, EventArgs e)
        {
            deflOutOffRadioButton.Checked = true;
        }

        /// <summary>
        /// Selecting the custom deflect option when its text box is clicked.
        /// </summary>
        private void deflCustTextBox_Click(object sender, EventArgs e)
        {
            deflCustRadioButton.Checked = true;
        }

        /// <summary>
        /// Checking this radio button also runs DisableCheckBox, enabling its paired check box.
        /// </summary>
        private void skypeAvNoAnswTextBox_Click(object sender, EventArgs e)
        {
            skypeAvNoAnswRadioButton.Checked = true;
        }

        /// <summary>
        /// Checking this radio button makes its paired check box usable again, provided the
        /// different-behaviour group is enabled.
        /// </summary>
        private void skypeAvNoAnswDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeAvNoAnswDiffRadioButton.Checked = true;
        }

        private void skypeAvPhBsyTextBox_Click(object sender, EventArgs e)
        {
            skypeAvPhBsyRadioButton.Checked = true;
        }

        private void skypeAvPhBsyDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeAvPhBsyDiffRadioButton.Checked = true;
        }

        /// <summary>
        /// The custom no-answer text boxes follow the same pattern as the available ones above.
        /// </summary>
        private void skypeCNoAnswTextBox_Click(object sender, EventArgs e)
        {
            skypeCNoAnswRadioButton.Checked = true;
        }

        private void skypeCNoAnswDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeCNoAnswDiffRadioButton.Checked = true;
        }

        /// <summary>
        /// The custom phone-busy text boxes follow the same pattern.
        /// </summary>
        private void skypeCPhBsyTextBox_Click(object sender, EventArgs e)
        {
            skypeCPhBsyRadioButton.Checked = true;
        }

        private void skypeCPhBsyDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeCPhBsyDiffRadioButton.Checked = true;
        }

        #endregion
        #endregion
    }
}
