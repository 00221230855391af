/*
 * Keeps the form's option controls consistent as the user works with them. Each "different
 * behaviour" checkbox handler switches one group box's controls according to its own state, then
 * re-runs the matching radio-button handler so dependent controls refresh. SetComboDefValue
 * prepares a combo box: it picks a default item, or turns the combo and its radio button off when
 * the combo has no items. It also links the radio button through the combo's Tag, and
 * ComboBox_Click relies on that link. Each text-box click handler checks the radio button that
 * owns the clicked field.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System;
using myPhoneInterface;

namespace WebGuiInterface
{
    partial class AdvancedFwRules
    {
        delegate object GetSelItemDlg(ComboBox comboItem);
        delegate int SelectedIndexDlg();

        private void noAnswDiffBehavCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is inverted before it is passed, so an unchecked box sends true
            // for every control in the group box.
            Utilities.DisableControls(diffBehavNoAnswGroupBox.Controls, !noAnswDiffBehavCheckBox.Checked);
            // Passes null sender and args, so that handler must not rely on them; it re-evaluates
            // its radio button now that the group's enabled state has changed.
            skypeAvNoAnswDiffRadioButton_CheckedChanged(null, null);
        }

        private void phBsyDiffBehavCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same inverted-state pattern, applied to the phone-busy group box and its own radio
            // handler.
            Utilities.DisableControls(diffBehavPhBusyGroupBox.Controls, !phBsyDiffBehavCheckBox.Checked);
            skypeAvPhBsyDiffRadioButton_CheckedChanged(null, null);
        }

        private void diffBehIntNoAnwCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the inverted checkbox state like the handlers above, here for the no-answer
            // group box.
            Utilities.DisableControls(noAnswDiffBehavGroupBox.Controls, !diffBehIntNoAnwCheckBox.Checked);
            skypeCNoAnswDiffRadioButton_CheckedChanged(null, null);
        }

        private void diffBehavIntPhBsyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Last of the four checkbox handlers; each pairs one checkbox with one group box and
            // one radio handler.
            Utilities.DisableControls(phBsyDiffBehavGroupBox.Controls, !diffBehavIntPhBsyCheckBox.Checked);
            skypeCPhBsyDiffRadioButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// With three items and none selected, index 0 becomes selected. With zero items, both the
        /// combo and the button go to DisableControl. With an existing selection nothing changes.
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
            // Set in every case, including empty combos; ComboBox_Click casts this back to
            // RadioButton, so this must run before a combo's click can fire.
            combo.Tag = button;
        }

        /// <summary>
        /// Shared by the combo boxes: clicking one checks the radio button held in its Tag.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((sender as ComboBox).Tag as RadioButton).Checked = true;
        }

        /// <summary>
        /// Clicking a text field selects the radio button beside it; each handler below maps one
        /// field to one button.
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

        private void deflAwayTextBox_Click(object sender, EventArgs e)
        {
            deflectAwayRadioButton.Checked = true;
        }
        
        private void deflOutOffTextBox_Click(object sender, EventArgs e)
        {
            deflOutOffRadioButton.Checked = true;
        }
        
        private void deflCustTextBox_Click(object sender, EventArgs e)
        {
            deflCustRadioButton.Checked = true;
        }

        /// <summary>
        /// The Diff fields below sit in the group boxes switched by the checkbox handlers.
        /// </summary>
        private void skypeAvNoAnswTextBox_Click(object sender, EventArgs e)
        {
            skypeAvNoAnswRadioButton.Checked = true;
        }
        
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

        private void skypeCNoAnswTextBox_Click(object sender, EventArgs e)
        {
            skypeCNoAnswRadioButton.Checked = true;
        }
        
        private void skypeCNoAnswDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeCNoAnswDiffRadioButton.Checked = true;
        }

        private void skypeCPhBsyTextBox_Click(object sender, EventArgs e)
        {
            skypeCPhBsyRadioButton.Checked = true;
        }
        
        /// <summary>
        /// Like the others, this only sets Checked and leaves any other reaction to the radio
        /// button's own handler.
        /// </summary>
        private void skypeCPhBsyDiffTextBox_Click(object sender, EventArgs e)
        {
            skypeCPhBsyDiffRadioButton.Checked = true;
        }

    }
}
