/*
 * Edits the caller-ID exception forwarding rules of one or more extensions in a grid, where each
 * row shows caller ID, hours text and action text and keeps its rule data in its Tag. On load it
 * reads each extension's "Exceptions" forwarding profile. With several extensions, only rules that
 * match in every one are listed, and each such row holds one rule per extension, in array order.
 * Adding and editing open an AddExceptionRule dialog given this control; AddExceptionRules and
 * EditException put an unsaved ExcRule into a row, and removals are collected per extension.
 * SaveData does nothing before OnLoad; after it, SaveData rebuilds each profile's rule list in
 * grid order and saves it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;


namespace WebGuiInterface
{
    public partial class ExceptionRules : myPhoneInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Extensions edited together. Position i here matches position i in every
        /// List&lt;ExtensionRule&gt; row tag and the index SaveExceptionsData receives, so the
        /// order must stay the same between load, delete and save.
        /// </summary>
        private Extension[] _extArr;
        /// <summary>
        /// Saved rules the user removed from the grid, keyed per extension with IEqDNComparer.
        /// SaveData strips them from each extension's rule lists; rows that only held an unsaved
        /// ExcRule are never added here.
        /// </summary>
        private Dictionary<DN, List<ExtensionRule>> _delExtRules;
        /// <summary>
        /// When true, SaveExceptionsData ignores any existing "Exceptions" profile and always
        /// creates a new one.
        /// </summary>
        private bool _newExt;
        /// <summary>
        /// Set only at the end of OnLoad; until then SaveData returns true without writing
        /// anything.
        /// </summary>
        bool _loaded;

        /// <summary>
        /// At most one add/edit dialog is kept; each new one disposes the previous instance first.
        /// </summary>
        AddExceptionRule _addExcDlg;

        /// <summary>
        /// The first extension supplies the profile shown when loading and is the one passed to the
        /// add/edit dialog.
        /// </summary>
        public ExceptionRules(bool newExt, params Extension[] extension)
        {
            InitializeComponent();

            _extArr = extension;
            _newExt = newExt;

            exceptionsDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(exceptionsDataGridView_CellDoubleClick);
            // Keyboard deletion goes through RowDeleted too, so saved rules are recorded for
            // removal the same way as with the remove button.
            exceptionsDataGridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(exceptionsDataGridView_UserDeletingRow);

            maxExceptionsHlpLabel.ForeColor = Color.Red;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Rows are filled before _loaded is set, so SaveData cannot run against a half-loaded
            // grid.
            LoadExceptionsProfile();

            // With no rows there is nothing to edit; AddExceptionRules turns the button back on.
            if (exceptionsDataGridView.Rows.Count == 0)
                editButton.Enabled = false;

            _loaded = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// Fills the grid from the "Exceptions" profiles. A single extension gets one row per rule;
        /// several extensions get a row only for a rule of the first extension that has an equal
        /// rule in every other one.
        /// </summary>
        private void LoadExceptionsProfile()
        {
            FwdProfile fwProfile = GetFwProfile("Exceptions", _extArr[0]);
            // If the first extension has no such profile, nothing is loaded, even when later
            // extensions do have one.
            if (fwProfile == null)
                return;

            if (_extArr.Length > 1)
            {

                List<ExtensionRule> shExRules = new List<ExtensionRule>();
                FwdProfile[] fwProfArr = new FwdProfile[_extArr.Length];

                // Get the profile of every extension, creating it where it is missing
                for (int i = 0; i < _extArr.Length; i++)
                {
                    fwProfArr[i] = GetFwProfile("Exceptions", _extArr[i]);
                    if (fwProfArr[i] == null)
                        fwProfArr[i] = _extArr[i].CreateFwdProfile("Exceptions");
                }

                bool add = false;
                int ind;
                // Example: extension 0 holds [r1, r2] and extension 1 holds [s2, s1], where s1
                // equals r1 but nothing equals r2. r1 finds s1 and gives a row tagged [r1, s1]; r2
                // finds no match, so it gets no row.
                foreach (ExtensionRule extRule1 in fwProfArr[0].ForwardingRules)
                {
                    shExRules.Add(extRule1);
                    // For each other extension, the first equal rule found is appended, so list
                    // position j always belongs to extension j.
                    for (int j = 1; j < fwProfArr.Length; j++)
                    {
                        add = false;
                        foreach (ExtensionRule extRule2 in fwProfArr[j].ForwardingRules)
                        {
                            // check if they're the same
                            if (ExtRuleEqual(extRule1, extRule2))
                            {
                                shExRules.Add(extRule2);
                                add = true;
                                break;
                            }
                        }
                        // One extension without a match ends the search. Add stays false and the
                        // rule is left out of the grid.
                        if (add == false)
                            break;
                    }
                    if (add)
                    {
                        ind = exceptionsDataGridView.Rows.Add(extRule1.Data, myPhoneInterface.Base_Controls.Language.GetTranslation(extRule1.Conditions.Hours.Description), SetAction(extRule1));
                        // A copy is stored because shExRules is cleared and reused for the next
                        // rule.
                        exceptionsDataGridView.Rows[ind].Tag = new List<ExtensionRule>(shExRules);
                    }
                    shExRules.Clear();
                }
            }
            else if (_extArr.Length == 1)
            {
                // loop all forwarding rules
                foreach (ExtensionRule extRule in fwProfile.ForwardingRules)
                {
                    int ind = exceptionsDataGridView.Rows.Add(extRule.Data, myPhoneInterface.Base_Controls.Language.GetTranslation(extRule.Conditions.Hours.Description), SetAction(extRule));
                    // With one extension, the row tag is the profile's rule itself rather than a
                    // list.
                    exceptionsDataGridView.Rows[ind].Tag = extRule;
                }
            }
        }

        /// <summary>
        /// Two rules count as equal when their caller data, hours type and destination type match.
        /// The internal target is also compared for extension, voicemail and queue-group
        /// destinations, and the external number for rebound and external-number destinations.
        /// Disconnect rules are compared on the first three fields only.
        /// </summary>
        private bool ExtRuleEqual(ExtensionRule ext1, ExtensionRule ext2)
        {
            if (ext1.Data != ext2.Data)
                return false;

            if (ext1.Conditions.Hours.Type != ext2.Conditions.Hours.Type)
                return false;

            if (ext1.Forward.To != ext2.Forward.To)
                return false;

            if (ext1.Forward.To == DestinationType.Extension || ext1.Forward.To == DestinationType.Voicemail || 
                ext1.Forward.To == DestinationType.DQRingGroup || ext1.Forward.To == DestinationType.DQHuntGroup ||
                ext1.Forward.To == DestinationType.DQCircleGroup)
   
                if (ext1.Forward.Internal != ext2.Forward.Internal)
                    return false;

            if (ext1.Forward.To == DestinationType.Rebound || ext1.Forward.To == DestinationType.ExteralNumber)
                if (ext1.Forward.External != ext2.Forward.External)
                    return false;

            return true;
        }

        /// <summary>
        /// Builds the action column text: a translated label, followed by the internal number or
        /// the external number where the destination has one. A destination type not listed here
        /// yields an empty string.
        /// </summary>
        public string SetAction(ExtensionRule rule)
        {
            string action = string.Empty;

            if (rule.Forward.To == DestinationType.Voicemail)
            {
                action = myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.voicemail") + " " + rule.Forward.Internal.Number;
            }
            else if (rule.Forward.To == DestinationType.Extension)
            {
                action = myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.extension") + " " + rule.Forward.Internal.Number;
            }
            else if (rule.Forward.To == DestinationType.ExteralNumber)
            {
                action = myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.externalno") + " " + rule.Forward.External;
            }
            else if (rule.Forward.To == DestinationType.Rebound)
            {
                // The translated rebound label gets the trademark sign (U+2122) appended through
                // the {0} slot, then the offer-option text and the external number.
                action = string.Format(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.rebound") + " {0}", '\u2122') + " " + myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.reboundOfferOpt") + " " + rule.Forward.External;
            }
            else if (rule.Forward.To == DestinationType.DQRingGroup || rule.Forward.To == DestinationType.DQHuntGroup || rule.Forward.To == DestinationType.DQCircleGroup)
            {
                action = myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.drqueuering") + " " + rule.Forward.Internal.Number;
            }
            else if (rule.Forward.To == DestinationType.Disconnect)
            {
                action = myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.endcall");
            }

            return action;
        }

        /// <summary>
        /// Writes the grid back to every extension in extArr. Each extension's OverrideProfile is
        /// set to the profile that was saved, and rules recorded as deleted are removed from the
        /// extension's own ForwardingRules. Returns true in every path.
        /// </summary>
        public bool SaveData(bool applyChanges, params Extension[] extArr)
        {
            if (!_loaded)
                return true;
            
            // The passed array replaces the one from construction. Deletion lists and row-tag
            // lists are looked up by position, so it should hold the same extensions in the same
            // order.
            _extArr = extArr;

            for (int i = 0; i < extArr.Length; i++)
            {
                // The loop index is passed on so each call reads and writes its own slot in the
                // per-row rule lists.
                extArr[i].OverrideProfile = SaveExceptionsData(extArr[i], i, applyChanges);

                // remove the rules that user manually removed from the forwarding rules of the extension and save it
                if (_delExtRules != null)
                {
                    List<ExtensionRule> extExList = new List<ExtensionRule>(extArr[i].ForwardingRules);
                    if (_delExtRules.ContainsKey(extArr[i]))
                        foreach (ExtensionRule delRule in _delExtRules[extArr[i]])
                        {
                            if (extExList.Contains(delRule))
                                extExList.Remove(delRule);
                        }
                    extArr[i].ForwardingRules = extExList.ToArray();
                }
            }
           
            // With several extensions, newly created rules were gathered in Cells[0].Tag during
            // the per-extension saves. They become the row tag only here, after every extension
            // has built its own rule from the row's ExcRule.
            if (_extArr.Length > 1)
            {
                // put the new rules (after they were saved) in the correct datagridview cells
                if (applyChanges)
                    foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
                    {
                        if (row.Cells[0].Tag != null)
                            row.Tag = row.Cells[0].Tag;
                    }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds one extension's "Exceptions" rule list from the grid, saves the profile and
        /// returns it. With applyChanges, it points each row at the saved rules, so a later save
        /// reorders those rules instead of creating them again.
        /// </summary>
        private FwdProfile SaveExceptionsData(Extension ext, int ind, bool applyChanges)
        {
            FwdProfile fwProfile = null;
            List<ExtensionRule> forwardRules;
            ExtensionRule forwardRule = null;

            PhoneSystem ps = PhoneSystem.Root;

            Dictionary<int, int> indexesToChange = null;

            if (!_newExt)
                fwProfile = GetFwProfile("Exceptions", ext);

            if (_newExt || fwProfile == null)
                fwProfile = ext.CreateFwdProfile("Exceptions");

            // With one extension, the grid shows every rule, so the list is rebuilt from the rows
            // alone.
            if (_extArr.Length == 1)
                forwardRules = new List<ExtensionRule>();
            else
            {
                // With several extensions, rules not shared by all of them never appear in the
                // grid. Starting from the stored list, minus this extension's deleted rules, keeps
                // them; they stay in front of the grid rules.
                forwardRules = new List<ExtensionRule>(fwProfile.ForwardingRules);
                if (_delExtRules != null && _delExtRules.ContainsKey(_extArr[ind]))
                {
                    foreach (ExtensionRule delRule in _delExtRules[_extArr[ind]])
                    {
                        if (forwardRules.Contains(delRule))
                            forwardRules.Remove(delRule);
                    }
                }
            }

            // Rows are handled in their on-screen order, which is the order the rules end up in,
            // so the move buttons decide rule order.
            foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
            {
                if (row.Tag is myPhoneInterface.ExcRule)
                {
                    myPhoneInterface.ExcRule excRule = row.Tag as myPhoneInterface.ExcRule;
                    // A row that is new or edited and not yet saved becomes a fresh rule: date
                    // condition, inbound calls, and the hour type and destination chosen in the
                    // dialog.
                    forwardRule = CreateForwardRule(ext, RuleConditionType.Date, excRule.HourType, RuleCallTypeType.Inbound, excRule.DestValue, excRule.DestType, ps);
                    forwardRule.Data = excRule.CallerID;
                    
                    if (excRule.HourRange.Count > 0)
                    {
                        // Each local hour range is copied into a new HoursRange. With no ranges,
                        // HoursRanges is left as the new rule has it.
                        HoursRange[] range = new HoursRange[excRule.HourRange.Count];
                        for (int i = 0; i < excRule.HourRange.Count; i++)
                        {
                            range[i] = forwardRule.CreateHoursRange();

                            range[i].StartTime = excRule.HourRange[i].StratTime;
                            range[i].EndTime = excRule.HourRange[i].EndTime;
                            range[i].DayOfWeek = excRule.HourRange[i].dayOfWeek;
                        }
                        forwardRule.HoursRanges = range;
                    }

                    // With several extensions, row.Tag stays the ExcRule so every extension's call
                    // builds its own rule from it. Cells[0].Tag gathers one rule per call, in
                    // extension order, so entry ind belongs to this extension.
                    if (applyChanges)
                    {
                        // replace the objects in the datagridview so that they can't be saved again
                       
                        if (_extArr.Length == 1)
                            row.Tag = forwardRule;
                        else
                        {
                            // if extension array is bigger save them in the first table cell
                            if (!(row.Cells[0].Tag is List<ExtensionRule>))
                                row.Cells[0].Tag = new List<ExtensionRule>();
                            ((List<ExtensionRule>)row.Cells[0].Tag).Add(forwardRule);
                        }

                        if (indexesToChange == null)
                            indexesToChange = new Dictionary<int, int>();

                        // Records the position the rule takes in the list, so the saved object can
                        // be written back to the row afterwards.
                        indexesToChange[row.Index] = forwardRules.Count;
                    }

                    forwardRules.Add(forwardRule);
                    continue;
                }

                if (row.Tag is ExtensionRule)
                {
                    if ((forwardRule = (row.Tag as ExtensionRule)) == null)
                        continue;
                }
                else if (row.Tag is List<ExtensionRule>)
                {
                    // Picks this extension's member of the shared rule.
                    if ((forwardRule = (row.Tag as List<ExtensionRule>)[ind]) == null)
                        continue;
                }
                else
                    continue;
               
                // An existing rule is moved to the end so the list follows grid order. Recorded
                // positions after the removed slot shift down by one. Example: the list is [A,B,C]
                // and the grid shows C then A. C moves from 2 to the end, giving {row0:2}. A is
                // removed from 0, so row0 becomes 1; A is appended, giving {row1:2} and [B,C,A].
                int pos = forwardRules.IndexOf(forwardRule);
                if (pos >= 0)
                {
                    forwardRules.RemoveAt(pos);
                    if (indexesToChange != null)
                        foreach (int key in new List<int>(indexesToChange.Keys))
                            if (indexesToChange[key] > pos)
                                indexesToChange[key]--;
                }

                if (indexesToChange == null)
                    indexesToChange = new Dictionary<int, int>();

                indexesToChange[row.Index] = forwardRules.Count;
                forwardRules.Add(forwardRule);          
            }

            // The profile takes the rebuilt list only now, after every row has been placed.
            fwProfile.ForwardingRules = forwardRules.ToArray();
            fwProfile.Save();

            // Each recorded row is pointed at the entry the saved profile holds at its recorded
            // position. A position at or beyond the saved list's length is skipped.
            if (applyChanges && indexesToChange != null)
            {
                foreach (KeyValuePair<int, int> entry in indexesToChange)
                {
                    if (fwProfile.ForwardingRules.Length > entry.Value)
                    {
                        // For a single-extension row, the hour ranges in Cells[1].Tag are dropped
                        // because the row now holds a saved rule.
                        if (exceptionsDataGridView.Rows[entry.Key].Tag is ExtensionRule)
                        {
                            exceptionsDataGridView.Rows[entry.Key].Tag = fwProfile.ForwardingRules[entry.Value];
                            // the hours are needed when forwardrule is ExcRule; if the forwardrule is saved the hours can't be reconstructed
                            exceptionsDataGridView.Rows[entry.Key].Cells[1].Tag = null;
                        }
                        else if (exceptionsDataGridView.Rows[entry.Key].Cells[0].Tag == null && exceptionsDataGridView.Rows[entry.Key].Tag is List<ExtensionRule>)
                            ((List<ExtensionRule>)exceptionsDataGridView.Rows[entry.Key].Tag)[ind] = fwProfile.ForwardingRules[entry.Value];
                        else // when extension array is bigger
                            ((List<ExtensionRule>)exceptionsDataGridView.Rows[entry.Key].Cells[0].Tag)[ind] = fwProfile.ForwardingRules[entry.Value];
                    }
                }
            }           

            // SaveData stores this as the extension's OverrideProfile.
            return fwProfile;
        }

        /// <summary>
        /// Adds a row for a rule from the dialog, with the given hours and action texts shown and
        /// the ExcRule as the row tag. A duplicate only shows a message and adds nothing.
        /// </summary>
        public void AddExceptionRules(myPhoneInterface.ExcRule excRules, string hour, string forwardTo)
        {
            editButton.Enabled = true;

            foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
            {
                // Rows are matched on their displayed texts, so the strings passed in must be
                // built the same way as the existing cells.
                if (row.Cells[0].Value.ToString() == excRules.CallerID && row.Cells[1].Value.ToString() == hour && row.Cells[2].Value.ToString() == forwardTo)
                {
                    MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.errduplicate"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // also compare it with the extensions; if they're the same, don't allow it
            if (_extArr.Length > 1)
            {
                foreach (Extension ext in _extArr)
                {
                    FwdProfile fwProfile = GetFwProfile("Exceptions", ext);

                    if(fwProfile == null)
                        continue;

                    foreach (ExtensionRule extRule in fwProfile.ForwardingRules)
                    {
                        // With several extensions, any stored rule that has the same caller data,
                        // hours type and destination type counts as a duplicate. The destination
                        // number is not compared.
                        if (extRule.Data == excRules.CallerID && extRule.Conditions.Hours.Type == excRules.HourType &&
                            extRule.Forward.To == excRules.DestType)
                        {
                            MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.errduplicate"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
            }

            int ind = exceptionsDataGridView.Rows.Add(excRules.CallerID, hour, forwardTo);
            exceptionsDataGridView.Rows[ind].Tag = excRules;
        }

        /// <summary>
        /// Returns true and shows a message when the rule would duplicate another row or, with
        /// several extensions, a stored rule. Uses the same matching as AddExceptionRules.
        /// </summary>
        public bool IsDuplicateRule(Object excRule, string hour, string forwardTo, string callerID, RuleHoursType hrType, DestinationType destType)
        {
            // The selected row is skipped, so a row being edited does not match its own old
            // values.
            foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
            {
                // if not editing
                if(exceptionsDataGridView.SelectedRows.Count > 0 && row == exceptionsDataGridView.SelectedRows[0])
                    continue;

                if (row.Cells[0].Value.ToString() == callerID &&
                row.Cells[1].Value.ToString() == hour &&
                row.Cells[2].Value.ToString() == forwardTo)
                {
                    MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.errduplicate"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }

            // also compare it with the extensions; if they're the same, don't allow it
            if (_extArr.Length > 1)
            {
                // if editing exception...
                List<ExtensionRule> excRules = excRule is List<ExtensionRule> ? excRule as List<ExtensionRule> : null;

                // When excRule is the shared rule list of the row being edited, its members are
                // skipped so they don't count as duplicates of themselves.
                foreach (Extension ext in _extArr)
                {
                    FwdProfile fwProfile = GetFwProfile("Exceptions", ext);

                    if (fwProfile == null)
                        continue;

                    foreach (ExtensionRule extRule in fwProfile.ForwardingRules)
                    {
                        // if in the rules that're being compared exist the rule which is being edited... skip that rule
                        if (excRules != null)
                            if (excRules.Contains(extRule))
                                continue;

                        if (extRule.Data == callerID && extRule.Conditions.Hours.Type == hrType &&
                            extRule.Forward.To == destType)
                        {
                            MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.errduplicate"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes edited values into the selected row, so it assumes a row is selected. The row tag
        /// becomes the dialog's rule object.
        /// </summary>
        public void EditException(Object excRule, string hour, string forwardTo, string callerID, List<myPhoneInterface.HourRangeLocal> hrRange)
        {
            DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];

            row.Cells[0].Value = callerID;
            row.Cells[1].Value = hour;
            row.Cells[2].Value = forwardTo;
            row.Tag = excRule;
            // The local hour ranges are kept with the row so a later edit can reopen the dialog
            // with them.
            row.Cells[1].Tag = hrRange;
        }

        /// <summary>
        /// Returns the first profile of the extension with this name, or null if it has none.
        /// </summary>
        private FwdProfile GetFwProfile(string profileName, Extension ext)
        {
            foreach (FwdProfile temp in ext.FwdProfiles)
            {
                if (temp.Name == profileName)
                    return temp;
            }
            return null;
        }

        /// <summary>
        /// Creates a rule on the extension and resolves its condition, hours type and call type
        /// through the PhoneSystem lookups before setting the destination.
        /// </summary>
        private ExtensionRule CreateForwardRule(Extension ext, RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType,
            object value, DestinationType destType, PhoneSystem ps)
        {
            ExtensionRule rule = ext.CreateForwardingRule();

            rule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            rule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            rule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);

            // call this function in order to save extension or numbers based on the destination type
            myPhoneInterface.Utilities.SetDestForExtRule(rule, destType, value);

            return rule;
        }

        private void addExcButton_Click(object sender, EventArgs e)
        {
            // The grid holds at most 15 exceptions. With more than 15 rows, neither branch runs
            // and the click does nothing.
            if (exceptionsDataGridView.Rows.Count == 15)
            {
                MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.maxiderr"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (exceptionsDataGridView.Rows.Count < 15)
            {
                if (_addExcDlg != null)
                    _addExcDlg.Dispose();
                 // No rule is passed here, unlike EditException, which passes the row tag.
                 _addExcDlg = new AddExceptionRule(this, _extArr[0], null);
                 _addExcDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Moving only reorders the grid; SaveExceptionsData writes rules in this order. The first
        /// row stays where it is.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
            {
                DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];
                int ind = row.Index;

                if (ind > 0)
                {
                    // The same row object is reinserted, so its Tag and cell tags move with it.
                    exceptionsDataGridView.Rows.Remove(row);
                    exceptionsDataGridView.Rows.Insert(ind - 1, row);
                    row.Selected = true;
                }
            }
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
            {
                DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];
                int ind = row.Index;

                if (ind < exceptionsDataGridView.Rows.Count - 1)
                {
                    exceptionsDataGridView.Rows.Remove(row);
                    exceptionsDataGridView.Rows.Insert(ind + 1, row);
                    row.Selected = true;
                }
            }
        }

        /// <summary>
        /// RowDeleted runs before removal while the row still has its index, so it can record the
        /// rules and select a neighbouring row.
        /// </summary>
        private void removeExcButton_Click(object sender, EventArgs e)
        {
            if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
            {
                DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];

                RowDeleted(row);

                exceptionsDataGridView.Rows.Remove(row);
            }
            if (exceptionsDataGridView.Rows.Count == 0)
                editButton.Enabled = false;
        }

        /// <summary>
        /// Records the saved rules behind a removed row and moves the selection. Rows holding only
        /// an ExcRule were never saved, so nothing is recorded for them.
        /// </summary>
        private void RowDeleted(DataGridViewRow row)
        {
            int ind = row.Index;
            // when index is -1, the row is being removed by user with a del button
            if (ind == -1) 
                ind = 0;

            if (row.Tag is ExtensionRule)
            {
                if (_delExtRules == null)
                    _delExtRules = new Dictionary<DN, List<ExtensionRule>>(new myPhoneInterface.IEqDNComparer());

                if (!_delExtRules.ContainsKey(_extArr[0]))
                    _delExtRules[_extArr[0]] = new List<ExtensionRule>();

                // A single saved rule is filed under the first extension.
                _delExtRules[_extArr[0]].Add(row.Tag as ExtensionRule);

            }
            else if (row.Tag is List<ExtensionRule>)
            {
                if (_delExtRules == null)
                    _delExtRules = new Dictionary<DN, List<ExtensionRule>>(new myPhoneInterface.IEqDNComparer());

                for (int i = 0; i < _extArr.Length; i++)
                {
                    if (!_delExtRules.ContainsKey(_extArr[i]))
                        _delExtRules[_extArr[i]] = new List<ExtensionRule>();

                    // Entry i of the row's list is filed under extension i.
                    _delExtRules[_extArr[i]].Add((row.Tag as List<ExtensionRule>)[i]);
                }
            }

            // Selects the row above. For the first row it selects row 1, which becomes the first
            // row once the removal is done; a lone row leaves nothing to select.
            if (ind > 0)
                exceptionsDataGridView.Rows[ind - 1].Selected = true;
            else
            {
                if (exceptionsDataGridView.Rows.Count > 1)
                    exceptionsDataGridView.Rows[1].Selected = true;
            }
        }

        /// <summary>
        /// Opens the dialog for the selected row; nothing happens without a selection.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (exceptionsDataGridView.SelectedRows.Count == 0)
                return;

            EditException(exceptionsDataGridView.SelectedRows[0]);
        }

        private void exceptionsDataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the edit-button path, including its selection check.
            editButton_Click(null, null);
        }

        void exceptionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give row index -1 and are ignored, as is any index past the last row.
            if (e.RowIndex < 0 || exceptionsDataGridView.Rows.Count <= e.RowIndex)
                return;

            EditException(exceptionsDataGridView.Rows[e.RowIndex]);
        }

        void exceptionsDataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Only records the deletion; the grid removes the row itself.
            RowDeleted(e.Row);
        }

        /// <summary>
        /// Opens the dialog on the row's tag, which is an ExcRule, a saved ExtensionRule or a
        /// per-extension list. It also passes the row's kept hour ranges, which are null after a
        /// save.
        /// </summary>
        void EditException(DataGridViewRow row)
        {
            if (_addExcDlg != null)
                _addExcDlg.Dispose();
            _addExcDlg = new AddExceptionRule(this, _extArr[0], row.Tag);
            _addExcDlg.SetHrRange(row.Cells[1].Tag);

            _addExcDlg.ShowDialog();
        }

    }
}
