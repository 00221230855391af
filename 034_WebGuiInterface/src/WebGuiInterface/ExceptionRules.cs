/*
 * Shows the caller-number exception forwarding rules of one or more extensions in a three-column
 * grid, lets the user add, edit, reorder and delete them, and writes the grid back into each
 * extension's "Exceptions" forwarding profile. Each row's Tag holds its rule state: an
 * ExtensionRule when one extension is loaded, a List<ExtensionRule> with one rule per extension
 * (in _extArr order) when several are, or an ExcRule built from dialog input that has no rule
 * object yet. OnLoad fills the grid. The add and edit buttons open an AddExceptionRule dialog that
 * receives this control. SaveData rebuilds every profile in grid row order, removes rules recorded
 * in _delExtRules and saves each profile.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using System.Drawing;
using WebGuiInterface.Base_Controls;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;

namespace WebGuiInterface
{
	public class ExceptionRules : BaseControl
	{
		/// <summary>
		/// Extensions being edited; index 0 feeds the dialog and single-extension deletions, and
		/// index i matches position i in every List&lt;ExtensionRule&gt; row tag.
		/// </summary>
		private Extension[] _extArr;
		/// <summary>
		/// Rules removed from the grid, grouped per extension with IEqDNComparer; null until the
		/// first deletion, and only applied when SaveData runs.
		/// </summary>
		private Dictionary<DN, List<ExtensionRule>> _delExtRules;
		/// <summary>
		/// When true, SaveExceptionsData skips the lookup and always creates a fresh "Exceptions"
		/// profile.
		/// </summary>
		private bool _newExt;
		/// <summary>
		/// Set at the end of OnLoad; before that SaveData does nothing, because with one extension
		/// an unloaded, empty grid would otherwise be saved as a profile with no rules.
		/// </summary>
		private bool _loaded;

		/// <summary>
		/// The single dialog instance; the previous one is disposed before a new one is created.
		/// </summary>
		private AddExceptionRule _addExcDlg;

		/// <summary>
		/// The params array becomes _extArr, so callers pass one extension for single editing or
		/// several for a shared set of rules.
		/// </summary>
		public ExceptionRules(bool newExt, params Extension[] extension)
		{
			InitializeComponent();

			_extArr = extension;
			_newExt = newExt;
			ActionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			exceptionsDataGridView.DoubleClick += new EventHandler(exceptionsDataGridView_DoubleClick);
			exceptionsDataGridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(exceptionsDataGridView_UserDeletingRow);
			maxExceptionsHlpLabel.ForeColor = Color.Red;
		}

		/// <summary>
		/// The edit button starts disabled when nothing was loaded, since editing needs a selected
		/// row.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			LoadExceptionsProfile();
			if (exceptionsDataGridView.Rows.Count == 0)
			{
				editButton.Enabled = false;
			}
			_loaded = true;
			base.OnLoad(e);
		}

		/// <summary>
		/// Returns without rows when the first extension has no "Exceptions" profile, even if
		/// others have one. With several extensions only rules found in every profile are shown: if
		/// A has r1 and r2 and B has only a match for r1, one row tagged [r1, B's r1] appears and
		/// r2 is hidden.
		/// </summary>
		private void LoadExceptionsProfile()
		{
			FwdProfile fwProf = GetFwProfile("Exceptions", _extArr[0]);
			if (fwProf == null)
			{
				return;
			}

			int index;
			if (_extArr.Length > 1)
			{
				List<ExtensionRule> row = new List<ExtensionRule>();
				FwdProfile[] fwProfArr = new FwdProfile[_extArr.Length];
				for (int i = 0; i < _extArr.Length; i++)
				{
					// Missing profiles are created so every extension has a rule list to match
					// against.
					fwProfArr[i] = GetFwProfile("Exceptions", _extArr[i]);
					if (fwProfArr[i] == null)
					{
						fwProfArr[i] = _extArr[i].CreateFwdProfile("Exceptions");
					}
				}
				bool ruleEq = false;
				foreach (ExtensionRule ruleExt in fwProfArr[0].ForwardingRules)
				{
					row.Add(ruleExt);
					for (int i = 1; i < fwProfArr.Length; i++)
					{
						ruleEq = false;
						foreach (ExtensionRule ruleExtEq in fwProfArr[i].ForwardingRules)
						{
							if (ExtRuleEqual(ruleExt, ruleExtEq))
							{
								row.Add(ruleExtEq);
								ruleEq = true;
								break;
							}
						}
						if (!ruleEq)
						{
							// Stops at the first extension without a match, leaving ruleEq false
							// so the rule is skipped.
							break;
						}
					}
					if (ruleEq)
					{
						index = exceptionsDataGridView.Rows.Add(ruleExt.Data, Language.GetTranslation(ruleExt.Conditions.Hours.Description), SetAction(ruleExt));
						// Tags a copy, because the shared row list is cleared before the next
						// rule.
						exceptionsDataGridView.Rows[index].Tag = new List<ExtensionRule>(row);
					}
					row.Clear();
				}
			}
			else if (_extArr.Length == 1)
			{
				foreach (ExtensionRule ruleExt in fwProf.ForwardingRules)
				{
					index = exceptionsDataGridView.Rows.Add(ruleExt.Data, Language.GetTranslation(ruleExt.Conditions.Hours.Description), SetAction(ruleExt));
					exceptionsDataGridView.Rows[index].Tag = ruleExt;
				}
			}
		}

		/// <summary>
		/// Rules match on caller data, hours type and destination type; the internal DN is compared
		/// only for internal destinations and the external number only for external ones, so Hangup
		/// and ReceptionPrinter rules match on the first three fields alone.
		/// </summary>
		private bool ExtRuleEqual(ExtensionRule ext1, ExtensionRule ext2)
		{
			if (ext1.Data != ext2.Data)
			{
				return false;
			}
			if (ext1.Conditions.Hours.Type != ext2.Conditions.Hours.Type)
			{
				return false;
			}
			if (ext1.Forward.To != ext2.Forward.To)
			{
				return false;
			}
			if (ext1.Forward.To == DestinationType.Extension || ext1.Forward.To == DestinationType.Voicemail || ext1.Forward.To == DestinationType.Queue
			||  ext1.Forward.To == DestinationType.IVR || ext1.Forward.To == DestinationType.RingGroup)
			{
				if (ext1.Forward.Internal != ext2.Forward.Internal)
				{
					return false;
				}
			}
			if (ext1.Forward.To == DestinationType.IncomingExternalCall || ext1.Forward.To == DestinationType.ExternalNumber)
			{
				if (ext1.Forward.External != ext2.Forward.External)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the Action column text from the destination type; a type not handled here yields
		/// an empty string. Queue, ring group and IVR names fall back to empty when null.
		/// </summary>
		public string SetAction(ExtensionRule rule)
		{
			string action = string.Empty;

			if (rule.Forward.To == DestinationType.Voicemail)
			{
				Extension vmExt = rule.Forward.Internal as Extension;
				string fullname = rule.Forward.Internal.Number + " " + SetRuleForwardName(vmExt);
				action = Language.GetTranslation("editext.addexc.voicemail") + " - " + fullname;
			}
			else if (rule.Forward.To == DestinationType.Extension )
			{
				if (rule.Forward.Internal is Extension)
				{
					Extension ruleExt = rule.Forward.Internal as Extension;
					string fullname = rule.Forward.Internal.Number + " " + SetRuleForwardName(ruleExt);
					action = Language.GetTranslation("editext.addexc.extension") + " - " + fullname;
				}
				else
				{
					action = Language.GetTranslation("editext.addexc.extension") + " - " + rule.Forward.Internal.Number;
				}
			}
			else if (rule.Forward.To == DestinationType.ReceptionPrinter)
			{
				action = Language.GetTranslation("editext.fwr.senttofaxcpt") + " " + rule.Forward.Internal.Number;
			}
			else if (rule.Forward.To == DestinationType.ExternalNumber)
			{
				action = Language.GetTranslation("editext.addexc.externalno") + " " + rule.Forward.External;
			}
			else if (rule.Forward.To == DestinationType.IncomingExternalCall)
			{
				// The translated rebound text is followed by a ™ character, the offer-option text
				// and the external number.
				action = String.Format(Language.GetTranslation("editext.addexc.rebound") + " {0}", '™') + " " + Language.GetTranslation("editext.addexc.reboundOfferOpt") + " " + rule.Forward.External;
			}
			else if (rule.Forward.To == DestinationType.Queue)
			{
				Queue queue = rule.Forward.Internal as Queue;
				string queueName = queue.Name != null ? queue.Name : string.Empty;
				action = Language.GetTranslation("editext.fwr.senttoqueuecpt") + " " + rule.Forward.Internal.Number + " " + queueName;
			}
			else if (rule.Forward.To == DestinationType.RingGroup)
			{
				RingGroup rg = rule.Forward.Internal as RingGroup;
				string rgName = rg.Name != null ? rg.Name : string.Empty;
				action = Language.GetTranslation("editext.fwr.senttorngcpt") + " " + rule.Forward.Internal.Number + " " + rgName;
			}
			else if (rule.Forward.To == DestinationType.IVR)
			{
				IVR ivr = rule.Forward.Internal as IVR;
				string ivrName = ivr.Name != null ? ivr.Name : string.Empty;
				action = Language.GetTranslation("editext.fwr.senttoivrcpt") + " " + rule.Forward.Internal.Number + " " + ivrName;
			}
			else if (rule.Forward.To == DestinationType.Hangup)
			{
				action = Language.GetTranslation("editext.addexc.endcall");
			}
			return action;
		}

		/// <summary>
		/// Joins first and last name with a space, returns whichever one is set, or an empty string
		/// when both are null.
		/// </summary>
		private string SetRuleForwardName(Extension ext)
		{
			if (ext.FirstName != null && ext.LastName != null)
			{
				return ext.FirstName + " " + ext.LastName;
			}
			else if (ext.FirstName != null && ext.LastName == null)
			{
				return ext.FirstName;
			}
			else if (ext.FirstName == null && ext.LastName != null)
			{
				return ext.LastName;
			}
			return string.Empty;
		}

		/// <summary>
		/// Always returns true. The passed array replaces _extArr, so its order must match the
		/// per-extension lists in row tags.
		/// </summary>
		public bool SaveData(bool applyChanges, params Extension[] extArr)
		{
			if (!_loaded)
			{
				return true;
			}

			_extArr = extArr;
			for (int i = 0; i < extArr.Length; i++)
			{
				// The profile is rebuilt first; deleted rules are then also removed from the
				// extension's own ForwardingRules.
				extArr[i].OverrideProfile = SaveExceptionsData(extArr[i], i, applyChanges);
				if (_delExtRules != null)
				{
					List<ExtensionRule> ruleList = new List<ExtensionRule>(extArr[i].ForwardingRules);
					if (_delExtRules.ContainsKey(extArr[i]))
					{
						foreach (ExtensionRule ruleDel in _delExtRules[extArr[i]])
						{
							if (ruleList.Contains(ruleDel))
							{
								ruleList.Remove(ruleDel);
							}
						}
					}
					extArr[i].ForwardingRules = ruleList.ToArray();
				}
			}
			if (_extArr.Length > 1)
			{
				if (applyChanges)
				{
					// After a multi-extension save, rows whose first cell collected one new rule
					// per extension get that list as their Tag, so the next save treats them as
					// existing rules.
					foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
					{
						if (row.Cells[0].Tag != null)
						{
							row.Tag = row.Cells[0].Tag;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Gets or creates the extension's "Exceptions" profile, rebuilds its rule array in grid
		/// row order, saves it and returns it. With one extension the grid is the only source; with
		/// several, the profile's own rules (including ones hidden because not shared) are kept,
		/// minus deletions.
		/// </summary>
		private FwdProfile SaveExceptionsData(Extension ext, int ind, bool applyChanges)
		{
			FwdProfile fwProfileExc = null;
			if (!_newExt)
			{
				fwProfileExc = GetFwProfile("Exceptions", ext);
			}
			if (_newExt || fwProfileExc == null)
			{
				fwProfileExc = ext.CreateFwdProfile("Exceptions");
			}
			List<ExtensionRule> fwExtRules;
			ExtensionRule fwRule = null;
			PhoneSystem ps = PhoneSystem.Root;
			Dictionary<int, ExtensionRule> rowTag = null;

			if (_extArr.Length == 1)
			{
				fwExtRules = new List<ExtensionRule>();
			}
			else
			{
				fwExtRules = new List<ExtensionRule>(fwProfileExc.ForwardingRules);
				if (_delExtRules != null && _delExtRules.ContainsKey(_extArr[ind]))
				{
					foreach (ExtensionRule ruleDel in _delExtRules[_extArr[ind]])
					{
						if (fwExtRules.Contains(ruleDel))
						{
							fwExtRules.Remove(ruleDel);
						}
					}
				}
			}
			foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
			{
				// ExcRule rows hold dialog input, so a new caller-number rule for all call types
				// is built for this extension.
				if (row.Tag is ExcRule)
				{
					ExcRule excRule = row.Tag as ExcRule;
					fwRule = CreateForwardRule(ext, RuleConditionType.CallerNo, excRule.HourType,
						RuleCallTypeType.All, excRule.DestValue, excRule.DestType, ps);
					fwRule.Data = excRule.CallerID;
					// Hour ranges are copied only when the dialog supplied some.
					if (excRule.HourRange.Count > 0)
					{
						HoursRange[] hrArr = new HoursRange[excRule.HourRange.Count];
						for (int i = 0; i < excRule.HourRange.Count; i++)
						{
							hrArr[i] = fwRule.CreateHoursRange();
							hrArr[i].StartTime = excRule.HourRange[i].StratTime;
							hrArr[i].EndTime = excRule.HourRange[i].EndTime;
							hrArr[i].DayOfWeek = excRule.HourRange[i].dayOfWeek;
						}
						fwRule.HoursRanges = hrArr;
					}
					if (applyChanges)
					{
						// With one extension the row is retagged at once; with several it keeps
						// its ExcRule so each extension's call builds its own rule, and those
						// rules collect in the first cell's Tag in the same order as the indexes.
						if (_extArr.Length == 1)
						{
							row.Tag = fwRule;
						}
						else
						{
							if (!(row.Cells[0].Tag is List<ExtensionRule>))
							{
								row.Cells[0].Tag = new List<ExtensionRule>();
							}
							(row.Cells[0].Tag as List<ExtensionRule>).Add(fwRule);
						}
						if (rowTag == null)
						{
							rowTag = new Dictionary<int, ExtensionRule>();
						}
						// Remembers this new rule so its final position in the saved array can be
						// found after every row is processed, and the row pointed at the persisted
						// rule after Save.
						rowTag[row.Index] = fwRule;
					}
					fwExtRules.Add(fwRule);
					continue;
				}
				if (row.Tag is ExtensionRule)
				{
					// Removing then re-adding moves an existing rule to the end, so the saved
					// order follows the rows: profile [a, b] with rows b, a becomes [b, a].
					fwRule = row.Tag as ExtensionRule;
					if (fwRule != null)
					{
						if (fwExtRules.Contains(fwRule))
						{
							fwExtRules.Remove(fwRule);
						}
						fwExtRules.Add(fwRule);
						continue;
					}
				}
				if (row.Tag is List<ExtensionRule>)
				{
					// Picks this extension's counterpart from the row's per-extension list.
					fwRule = (row.Tag as List<ExtensionRule>)[ind];
					if (fwRule != null)
					{
						if (fwExtRules.Contains(fwRule))
						{
							fwExtRules.Remove(fwRule);
						}
						fwExtRules.Add(fwRule);
						continue;
					}
				}
			}
			// The rebuilt array is assigned before Save, and the saved array is read back below.
			fwProfileExc.ForwardingRules = fwExtRules.ToArray();
			fwProfileExc.Save();
			if (applyChanges && rowTag != null)
			{
				foreach (KeyValuePair<int, ExtensionRule> kvp in rowTag)
				{
					// The position in the working list is used to find the same rule in the
					// profile's array.
					int pos = fwExtRules.IndexOf(kvp.Value);
					// Skips the mapping when the saved array is shorter than the rule's position,
					// leaving that row's tag unchanged.
					if (fwProfileExc.ForwardingRules.Length > pos)
					{
						// With one extension the row Tag is already the new rule; otherwise the
						// rule sits in the first cell's list at this extension's index.
						if (exceptionsDataGridView.Rows[kvp.Key].Tag is ExtensionRule)
						{
							exceptionsDataGridView.Rows[kvp.Key].Tag = fwProfileExc.ForwardingRules[pos];
						}
						else
						{
							(exceptionsDataGridView.Rows[kvp.Key].Cells[0].Tag as List<ExtensionRule>)[ind] = fwProfileExc.ForwardingRules[pos];
						}
					}
				}
			}
			return fwProfileExc;
		}

		/// <summary>
		/// Appends a row tagged with the dialog's ExcRule unless a row with the same three
		/// displayed texts exists. With several extensions, a profile rule matching caller data,
		/// hours type and destination type also counts as a duplicate, even if it is hidden. The
		/// edit button is enabled before these checks.
		/// </summary>
		public void AddExceptionRules(ExcRule excRules, string hour, string forwardTo)
		{
			editButton.Enabled = true;
			foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
			{
				if (row.Cells[0].Value.ToString() == excRules.CallerID && row.Cells[1].Value.ToString() == hour
				&&  row.Cells[2].Value.ToString() == forwardTo)
				{
					MessageBox.Show(Language.GetTranslation("editext.addexc.errduplicate"), Language.GetTranslation("BRIVOLIA Interface"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			if (_extArr.Length > 1)
			{
				FwdProfile fwProfile;
				foreach (Extension ext in _extArr)
				{
					fwProfile = GetFwProfile("Exceptions", ext);
					if (fwProfile != null)
					{
						foreach (ExtensionRule rule in fwProfile.ForwardingRules)
						{
							if (rule.Data == excRules.CallerID && rule.Conditions.Hours.Type == excRules.HourType
							&&  rule.Forward.To == excRules.DestType)
							{
								MessageBox.Show(Language.GetTranslation("editext.addexc.errduplicate"), Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
						}
					}
				}
			}
			int rowIndex = exceptionsDataGridView.Rows.Add(excRules.CallerID, hour, forwardTo);
			exceptionsDataGridView.Rows[rowIndex].Tag = excRules;
		}

		/// <summary>
		/// Shows the duplicate message and returns true on the first clash. The selected row is
		/// skipped because it is the one being edited, and with several extensions the edited row's
		/// own rules are skipped so they do not match themselves.
		/// </summary>
		public bool IsDuplicateRule(object excRule, string hour, string forwardTo, string callerID, RuleHoursType hrType, DestinationType destType)
		{
			foreach (DataGridViewRow row in exceptionsDataGridView.Rows)
			{
				if (exceptionsDataGridView.SelectedRows.Count > 0 && row == exceptionsDataGridView.SelectedRows[0])
				{
					continue;
				}
				if (row.Cells[0].Value.ToString() == callerID && row.Cells[1].Value.ToString() == hour
					&& row.Cells[2].Value.ToString() == forwardTo)
				{
					MessageBox.Show(Language.GetTranslation("editext.addexc.errduplicate"), Language.GetTranslation("BRIVOLIA Interface"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
					return true;
				}
			}
			if (_extArr.Length > 1)
			{
				List<ExtensionRule> ruleExtList = excRule is List<ExtensionRule> ? excRule as List<ExtensionRule> : null;
				FwdProfile fwProfile;
				foreach (Extension ext in _extArr)
				{
					fwProfile = GetFwProfile("Exceptions", ext);
					if (fwProfile != null)
					{
						foreach (ExtensionRule rule in fwProfile.ForwardingRules)
						{
							if (ruleExtList != null)
							{
								if (ruleExtList.Contains(rule))
								{
									continue;
								}
							}
							if (rule.Data == callerID && rule.Conditions.Hours.Type == hrType && rule.Forward.To == destType)
							{
								MessageBox.Show(Language.GetTranslation("editext.addexc.errduplicate"), Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Information);
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Overwrites the selected row, so a selected row is required; the hour ranges kept in the
		/// second cell's Tag are handed back to the dialog on the next edit.
		/// </summary>
		public void EditException(object excRule, string hour, string forwardTo, string callerID, List<HourRangeLocal> hrRange)
		{
			DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];
			row.Cells[0].Value = callerID;
			row.Cells[1].Value = hour;
			row.Cells[2].Value = forwardTo;
			row.Tag = excRule;
			row.Cells[1].Tag = hrRange;
		}

		/// <summary>
		/// Returns the first profile whose name matches exactly, or null.
		/// </summary>
		private FwdProfile GetFwProfile(string profileName, Extension ext)
		{
			foreach (FwdProfile fwProfile in ext.FwdProfiles)
			{
				if (fwProfile.Name == profileName)
				{
					return fwProfile;
				}
			}
			return null;
		}

		/// <summary>
		/// Condition, hours and call-type objects are looked up on the phone system by type, then
		/// the destination is set from the given value.
		/// </summary>
		private ExtensionRule CreateForwardRule(Extension ext, RuleConditionType ruleType, RuleHoursType hoursType, 
			RuleCallTypeType callType, object value, DestinationType destType, PhoneSystem ps)
		{
			ExtensionRule fwRule = ext.CreateForwardingRule();
			fwRule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
			fwRule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
			fwRule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);

			Utilities.SetDestForExtRule(fwRule, destType, value);
			return fwRule;
		}

		/// <summary>
		/// The grid is limited to 15 rows; at 15 an error is shown, and the dialog opens only below
		/// that.
		/// </summary>
		private void addExcButton_Click(object sender, EventArgs e)
		{
			if (exceptionsDataGridView.Rows.Count == 15)
			{
				MessageBox.Show(Language.GetTranslation("editext.addexc.maxiderr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else if (exceptionsDataGridView.Rows.Count < 15)
			{
				if (_addExcDlg != null)
				{
					_addExcDlg.Dispose();
				}
				// A null tag opens the dialog for a new rule.
				_addExcDlg = new AddExceptionRule(this, _extArr[0], null);
				_addExcDlg.ShowDialog();
			}
		}

		/// <summary>
		/// Row order is saved order, so moving a row changes rule priority in the saved profile.
		/// </summary>
		private void moveUpButton_Click(object sender, EventArgs e)
		{
			if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
			{
				DataGridViewRow row = exceptionsDataGridView.SelectedRows[0]; 
				int rowInd = row.Index;
				if (rowInd > 0)
				{
					exceptionsDataGridView.Rows.Remove(row);
					exceptionsDataGridView.Rows.Insert(rowInd - 1, row);
					row.Selected = true;
				}
			}
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
			{
				DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];
				int rowInd = row.Index;
				// The last row has no row below it, so it is left in place.
				if (rowInd != exceptionsDataGridView.Rows.Count - 1)
				{
					exceptionsDataGridView.Rows.Remove(row);
					exceptionsDataGridView.Rows.Insert(rowInd + 1, row);
					row.Selected = true;
				}
			}
		}

		private void removeExcButton_Click(object sender, EventArgs e)
		{
			if (exceptionsDataGridView.SelectedRows.Count > 0 && exceptionsDataGridView.SelectedRows[0] != null)
			{
				DataGridViewRow row = exceptionsDataGridView.SelectedRows[0];
				// Called before Remove so the row's index is still valid and the selection can
				// move.
				RowDeleted(row);
				exceptionsDataGridView.Rows.Remove(row);
			}
			if (exceptionsDataGridView.Rows.Count == 0)
			{
				editButton.Enabled = false;
			}
		}

		/// <summary>
		/// Records the removed row's saved rules for SaveData and moves the selection. An index of
		/// -1 (row not in the grid) is treated as 0. ExcRule rows have no saved rule and are not
		/// recorded.
		/// </summary>
		private void RowDeleted(DataGridViewRow row)
		{
			int rowInd = row.Index;
			if (rowInd == -1)
			{
				rowInd = 0;
			}
			if (row.Tag is ExtensionRule)
			{
				if (_delExtRules == null)
				{
					_delExtRules = new Dictionary<DN, List<ExtensionRule>>(new IEqDNComparer());
				}
				if (!_delExtRules.ContainsKey(_extArr[0]))
				{
					_delExtRules[_extArr[0]] = new List<ExtensionRule>();
				}
				_delExtRules[_extArr[0]].Add(row.Tag as ExtensionRule);
			}
			else if (row.Tag is List<ExtensionRule>)
			{
				if (_delExtRules == null)
				{
					_delExtRules = new Dictionary<DN, List<ExtensionRule>>(new IEqDNComparer());
				}
				for (int i = 0; i < _extArr.Length; i++)
				{
					if (!_delExtRules.ContainsKey(_extArr[i]))
					{
						_delExtRules[_extArr[i]] = new List<ExtensionRule>();
					}
					// Each extension gets the rule at its own index from the row list.
					_delExtRules[_extArr[i]].Add((row.Tag as List<ExtensionRule>)[i]);
				}
			}
			if (rowInd > 0)
			{
				exceptionsDataGridView.Rows[rowInd - 1].Selected = true;
			}
			else if (exceptionsDataGridView.Rows.Count > 1)
			{
				// Deleting the first of three rows selects row 1, which becomes the first row once
				// removal finishes.
				exceptionsDataGridView.Rows[1].Selected = true;
			}
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			if (exceptionsDataGridView.SelectedRows.Count == 0)
			{
				return;
			}
			EditException(exceptionsDataGridView.SelectedRows[0]);
		}

		private void exceptionsDataGridView_DoubleClick(object sender, EventArgs e)
		{
			editButton_Click(null, null);
		}

		/// <summary>
		/// Deletion by keyboard takes the same recording path as the remove button.
		/// </summary>
		private void exceptionsDataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			RowDeleted(e.Row);
		}

		/// <summary>
		/// The dialog gets the row's Tag as the rule being edited, plus the hour ranges stored on
		/// the second cell.
		/// </summary>
		private void EditException(DataGridViewRow row)
		{
			if (_addExcDlg != null)
			{
				_addExcDlg.Dispose();
			}
			_addExcDlg = new AddExceptionRule(this, _extArr[0], row.Tag);
			_addExcDlg.SetHrRange(row.Cells[1].Tag);
			_addExcDlg.ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Sets up a read-only grid with single full-row selection, no user-added rows and
		/// unsortable columns, so display order stays the order that is saved.
		/// </summary>
		private void InitializeComponent()
		{
			this.exceptionsHlpLabel = new Label();
			this.exceptionsGroupBox = new GroupBox();
			this.maxExceptionsHlpLabel = new Label();
			this.buttonsPanel = new Panel();
			this.editButton = new Button();
			this.addExcButton = new Button();
			this.moveDownButton = new Button();
			this.removeExcButton = new Button();
			this.moveUpButton = new Button();
			this.exceptionsDataGridView = new DataGridView();
			this.CallerIDColumn = new DataGridViewTextBoxColumn();
			this.HoursColumn = new DataGridViewTextBoxColumn();
			this.ActionColumn = new DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// exceptionsHlpLabel
			// 
			this.exceptionsHlpLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
			this.exceptionsHlpLabel.Location = new System.Drawing.Point(16, 6);
			this.exceptionsHlpLabel.Name = "exceptionsHlpLabel";
			this.exceptionsHlpLabel.Size = new System.Drawing.Size(667, 22);
			this.exceptionsHlpLabel.TabIndex = 1;
			this.exceptionsHlpLabel.Text = "editext.fwr.exceptionshlp";
			// 
			// exceptionsGroupBox
			// 
			this.exceptionsGroupBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
			this.exceptionsGroupBox.Controls.Add(this.maxExceptionsHlpLabel);
			this.exceptionsGroupBox.Controls.Add(this.buttonsPanel);
			this.exceptionsGroupBox.Controls.Add(this.exceptionsDataGridView);
			this.exceptionsGroupBox.FlatStyle = FlatStyle.Flat;
			this.exceptionsGroupBox.Location = new System.Drawing.Point(16, 28);
			this.exceptionsGroupBox.Name = "exceptionsGroupBox";
			this.exceptionsGroupBox.Size = new System.Drawing.Size(653, 298);
			this.exceptionsGroupBox.TabIndex = 0;
			this.exceptionsGroupBox.Text = "editext.exceptions.gridtitle";
			// 
			// maxExceptionsHlpLabel
			// 
			this.maxExceptionsHlpLabel.Location = new System.Drawing.Point(14, 267);
			this.maxExceptionsHlpLabel.Name = "maxExceptionsHlpLabel";
			this.maxExceptionsHlpLabel.Size = new System.Drawing.Size(567, 19);
			this.maxExceptionsHlpLabel.TabIndex = 3;
			this.maxExceptionsHlpLabel.Text = "editext.addexc.note";
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top	| AnchorStyles.Right)));
			this.buttonsPanel.BorderStyle = BorderStyle.Clear;
			this.buttonsPanel.Controls.Add(this.editButton);
			this.buttonsPanel.Controls.Add(this.addExcButton);
			this.buttonsPanel.Controls.Add(this.moveDownButton);
			this.buttonsPanel.Controls.Add(this.removeExcButton);
			this.buttonsPanel.Controls.Add(this.moveUpButton);
			this.buttonsPanel.Location = new System.Drawing.Point(561, 19);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(86, 205);
			this.buttonsPanel.TabIndex = 2;
			// 
			// editButton
			// 
			this.editButton.Location = new System.Drawing.Point(3, 42);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(81, 35);
			this.editButton.TabIndex = 4;
			this.editButton.Text = "editbtn";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// addExcButton
			// 
			this.addExcButton.Location = new System.Drawing.Point(3, 3);
			this.addExcButton.Name = "addExcButton";
			this.addExcButton.Size = new System.Drawing.Size(81, 35);
			this.addExcButton.TabIndex = 1;
			this.addExcButton.Text = "editext.fwrules.addrule";
			this.addExcButton.Click += new System.EventHandler(this.addExcButton_Click);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Location = new System.Drawing.Point(3, 165);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(81, 35);
			this.moveDownButton.TabIndex = 4;
			this.moveDownButton.Text = "editext.fwrules.mvdwn";
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// removeExcButton
			// 
			this.removeExcButton.Location = new System.Drawing.Point(3, 83);
			this.removeExcButton.Name = "removeExcButton";
			this.removeExcButton.Size = new System.Drawing.Size(81, 35);
			this.removeExcButton.TabIndex = 2;
			this.removeExcButton.Text = "editext.fwrules.del";
			this.removeExcButton.Click += new System.EventHandler(this.removeExcButton_Click);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Location = new System.Drawing.Point(3, 124);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(81, 35);
			this.moveUpButton.TabIndex = 3;
			this.moveUpButton.Text = "editext.fwrules.mvup";
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// exceptionsDataGridView
			// 
			this.exceptionsDataGridView.AllowUserToAddRows = false;
			this.exceptionsDataGridView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
			this.exceptionsDataGridView.BackgroundColor = SystemColors.Window;
			this.exceptionsDataGridView.BorderStyle = BorderStyle.FixedSingle;
			this.exceptionsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
			this.CallerIDColumn,
			this.HoursColumn,
			this.ActionColumn});
			this.exceptionsDataGridView.Location = new System.Drawing.Point(14, 23);
			this.exceptionsDataGridView.MultiSelect = false;
			this.exceptionsDataGridView.Name = "exceptionsDataGridView";
			this.exceptionsDataGridView.ReadOnly = true;
			this.exceptionsDataGridView.RowHeadersVisible = false;
			this.exceptionsDataGridView.RowHeadersWidth = 50;
			this.exceptionsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.exceptionsDataGridView.Size = new System.Drawing.Size(546, 227);
			this.exceptionsDataGridView.TabIndex = 0;
			// 
			// CallerIDColumn
			// 
			this.CallerIDColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
			this.CallerIDColumn.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
			this.CallerIDColumn.HeaderText = "editext.exceptions.gridcol1";
			this.CallerIDColumn.MaxInputLength = -1;
			this.CallerIDColumn.Name = "CallerIDColumn";
			this.CallerIDColumn.Resizable = DataGridViewTriState.True;
			this.CallerIDColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.CallerIDColumn.Width = 250;
			// 
			// HoursColumn
			// 
			this.HoursColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
			this.HoursColumn.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
			this.HoursColumn.HeaderText = "editext.exceptions.gridcol2";
			this.HoursColumn.MaxInputLength = -1;
			this.HoursColumn.Name = "HoursColumn";
			this.HoursColumn.Resizable = DataGridViewTriState.True;
			this.HoursColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.HoursColumn.Width = 250;
			// 
			// ActionColumn
			// 
			this.ActionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
			this.ActionColumn.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
			this.ActionColumn.HeaderText = "editext.exceptions.gridcol3";
			this.ActionColumn.MaxInputLength = -1;
			this.ActionColumn.Name = "ActionColumn";
			this.ActionColumn.Resizable = DataGridViewTriState.True;
			this.ActionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.ActionColumn.Width = 250;

			this.Controls.Add(this.exceptionsGroupBox);
			this.Controls.Add(this.exceptionsHlpLabel);
			this.Size = new System.Drawing.Size(686, 337);
			this.Text = "ExceptionRules";
			((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region variables
		private System.ComponentModel.IContainer components;

		private Label exceptionsHlpLabel;
		private GroupBox exceptionsGroupBox;
		private Label maxExceptionsHlpLabel;
		private Panel buttonsPanel;
		private Button editButton;
		private Button addExcButton;
		private Button moveDownButton;
		private Button removeExcButton;
		private Button moveUpButton;
		/// <summary>
		/// The grid's row order and row tags hold all unsaved edits.
		/// </summary>
		private DataGridView exceptionsDataGridView;
		private DataGridViewTextBoxColumn CallerIDColumn;
		private DataGridViewTextBoxColumn HoursColumn;
		private DataGridViewTextBoxColumn ActionColumn;
		#endregion 
	}
}
