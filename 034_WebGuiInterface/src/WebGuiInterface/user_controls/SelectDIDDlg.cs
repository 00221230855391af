/*
 * Lists DID numbers taken from an external line's routing rules and lets the user check the ones
 * to keep. OnLoad pre-checks each number found in the caller's members list and removes it from
 * that list. OK collects the checked numbers, closes the dialog and raises OkPressed with them and
 * what remains of the members list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;

namespace WebGuiInterface.user_controls
{
    public partial class SelectDIDDlg : BaseForm
    {
        /// <summary>
        /// Receives the checked DID strings and the members that matched no listed DID.
        /// </summary>
        public delegate void OkBtnPressed(List<string> list, List<string> maskMemb);
        public event OkBtnPressed OkPressed;
        ExternalLine _extLine;
        /// <summary>
        /// This is the list instance the caller passed in, so the removals made in OnLoad are
        /// visible to the caller too.
        /// </summary>
        List<String> _members;


        public SelectDIDDlg(ExternalLine extLine, List<String> members)
        {
            InitializeComponent();

            _members = members;
            _extLine = extLine;

            availbDIDListBox.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Sorting a copy leaves the order of the line's own RoutingRules array unchanged.
                ExternalLineRule[] sortedArray = new ExternalLineRule[_extLine.RoutingRules.Length];
                Array.Copy(_extLine.RoutingRules, sortedArray, sortedArray.Length);
                Array.Sort(sortedArray, new DidComparer());

                foreach (ExternalLineRule rl in sortedArray)
                {
                    if ((rl.Conditions.Condition.Type == RuleConditionType.DIDAny) || (rl.Conditions.Condition.Type == RuleConditionType.DIDAnyButNotSet))
                    {
                        if (rl.Conditions.Hours.Type == RuleHoursType.Any ||
                            rl.Conditions.Hours.Type == RuleHoursType.DateTimeRange ||
                            rl.Conditions.Hours.Type == RuleHoursType.ExceptRange ||
                            rl.Conditions.Hours.Type == RuleHoursType.WeekTime)
                        {

                            if (rl.Data != String.Empty)
                            {
                                bool isChecked = false;
                                //check if we have this number in members list. if yes, exclude it
                                //on this dlg switch it status to checked
                                if (isChecked = _members.Contains(rl.Data.Trim()))
                                {
                                    // List.Remove drops one occurrence only, so if two rules both
                                    // carry "100" and members holds "100" once, the first is
                                    // listed checked and the second unchecked.
                                    _members.Remove(rl.Data.Trim());
                                }

                                availbDIDListBox.Items.Add(rl.Data.Trim(), isChecked);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error the list may be only partly filled, and base.OnLoad still runs
                // below.
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ")
                    + this.GetType().Name + " Error: " + ex.Message,
                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnLoad(e);
        }

        void okButton_Click(object sender, EventArgs e)
        {
            List<String> chedkItems = new List<String>();
            foreach (object item in availbDIDListBox.CheckedItems)
            {
                chedkItems.Add(item.ToString());
            }

            // The dialog closes before subscribers are notified, and with no subscriber the
            // checked list is discarded.
            this.Close();

            if (this.OkPressed != null)
            {
                OkPressed(chedkItems, this._members);
            }
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void okButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            // The sender is unused, so null is passed here.
            okButton_Click(null, EventArgs.Empty);
        }

        private void selAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < availbDIDListBox.Items.Count; i++)
            {
                // This overwrites each item's own check, so clearing the box unchecks every item.
                availbDIDListBox.SetItemChecked(i, selAllCheckBox.Checked);
            }
        }


    }
}
