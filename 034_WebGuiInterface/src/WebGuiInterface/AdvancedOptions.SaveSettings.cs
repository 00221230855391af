/*
 * Validates the advanced-options form and then writes its values to the phone system for the
 * current tenant. The checks run tab by tab, and the first failure marks the field, shows a
 * translated message, switches to that tab and returns false. The writes cover the conference
 * extensions, individual parameters, the log level, certificate files, the user-edited parameter
 * grid, the CDR flags and finally the blacklist. Control Tags hold the Parameter objects already
 * loaded for each field, and they are reused and updated so later saves compare against stored
 * values. Any exception that reaches the outer handler is reported and gives false, but changes
 * written before it stay in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using SOLLAVEX.Configuration;

using WebGuiInterface.Base_Controls;


using Microsoft.VisualBasic;

using Utilities = WebGuiInterface.Utilities;
using ComboBox = Gizmox.WebGUI.Forms.ComboBox;
using Label = Gizmox.WebGUI.Forms.Label;

namespace WebGuiInterface
{
	public partial class AdvancedOptions : Base_Controls.BaseControl
	{
		/// <summary>
		/// Returns true when everything was saved and false when validation failed or an exception
		/// reached the outer handler; applyChanges is only passed on to the blacklist save at the
		/// end.
		/// </summary>
		private bool SaveSettings(bool applyChanges)
		{
			try
			{
				PhoneSystem ps = PhoneSystem.Root;
				// The tenant is picked by the Utilities.CurrentTenant index and kept in
				// _saveTenant for the conference and echo-extension saves further down.
				_saveTenant = ps.GetTenants()[Utilities.CurrentTenant];
				// Error marks from an earlier attempt are cleared first, so a field that is now
				// valid no longer shows as wrong.
				Utilities.ClearError(exchangePortTextBox, exchangePortLabel);
				Utilities.ClearError(exchageHostTextBox, exchangeHostLabel);
				// On a false result the dial codes tab is shown and nothing has been written yet.
				if (!ValidateDialCodes())
				{
					tabControl.SelectedIndex = (int)TabType.dsCodes;
					return false;
				}

				// Exchange host and port are only checked when the exchange option is on.
				if (useExchangeCheckBox.Checked)
				{
					if (InvalidIP(exchageHostTextBox, exchangeHostLabel, false))
					{
						tabControl.SelectedIndex = (int)TabType.exch;
						return false;
					}
					// The port is parsed before the Enabled check but only range-checked when the
					// box is enabled; IsNumeric rejects text such as "abc", and a value such as
					// "70000" fails the 1 to 65535 range.
					int temp = Utilities.StringToInt(exchangePortTextBox.Text);
					if (exchangePortTextBox.Enabled)
						if (!Information.IsNumeric(exchangePortTextBox.Text) || temp < 1 || temp > 65535)
						{
							Utilities.SetError(exchangePortTextBox, exchangePortLabel);
							tabControl.SelectedIndex = (int)TabType.exch;
							MessageBox.Show(Language.GetTranslation("adv.exch.invalidport"),
								Language.GetTranslation("BRIVOLIA Interface"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
				}

				Parameter param;
				// The required length of the conference number defaults to 3 and is replaced by
				// the value of the "ENL" parameter when it exists; with "4", "1000" passes the
				// length test below and "100" fails.
				int digits = 3;
				Parameter dgitsParam = ps.GetParameterByName("ENL");
				if (dgitsParam != null)
				{
					digits = Utilities.StringToInt(dgitsParam.Value);
				}
				// PIN text longer than 255 characters is rejected.
				if (pinTextBox.Text.Length > 255)
				{
					Utilities.SetError(pinTextBox, pinLabel);
					MessageBox.Show(Language.GetTranslation("adv.conf.invalidpinext"),
						Language.GetTranslation("BRIVOLIA Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					tabControl.SelectedIndex = (int)TabType.confExt;
					return false;
				}
				else
				{
					Utilities.ClearError(pinTextBox, pinLabel);
				}
				// A non-empty conference number must match NumericRegExp and, once trimmed, have
				// exactly 'digits' characters.
				if (confExtTextBox.Enabled && confExtTextBox.Text != String.Empty)
				{
					if (!Utilities.NumericRegExp.IsMatch(confExtTextBox.Text) || confExtTextBox.Text.Trim().Length != digits)
					{
						Utilities.SetError(confExtTextBox, confExtLabel);
						MessageBox.Show(Language.GetTranslation("adv.conf.invalidconference"),
							Language.GetTranslation("BRIVOLIA Interface"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						tabControl.SelectedIndex = (int)TabType.confExt;
						return false;
					}

					// Every DN of the tenant is scanned; a match on the number is only an error
					// when that DN is not a conference place extension, because existing
					// conference extensions are reused by the save below.
					DN[] dn = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetDN();
					foreach (DN d in dn)
					{
						if (confExtTextBox.Text.Trim().Equals(d.Number))
						{
							if (!(d is ConferencePlaceExtension))
							{
								MessageBox.Show(Language.GetTranslation("adv.conf.conference_inuse"),
									Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);
								Utilities.SetError(confExtTextBox, confExtLabel);
								tabControl.SelectedIndex = (int)TabType.confExt;
								return false;
							}
						}
					}
				}
				else if (confExtTextBox.Enabled && confExtTextBox.Text == String.Empty
					&& simConfAllowTextBox.Text != String.Empty)
				{
					// An enabled but empty conference number together with a participant count is
					// inconsistent.
					MessageBox.Show(Language.GetTranslation("adv.conf.inconsistentconf"),
						Language.GetTranslation("BRIVOLIA Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					Utilities.SetError(confExtTextBox, confExtLabel);
					tabControl.SelectedIndex = (int)TabType.confExt;
					return false;
				}
				// Reached only when the conference number checks passed or were skipped.
				Utilities.ClearError(confExtTextBox, confExtLabel);



				if (simConfAllowTextBox.Enabled)
				{
					// The count must be empty or numeric and may not exceed 64, so "65" is
					// rejected.
					if ((simConfAllowTextBox.Text != String.Empty && !Utilities.NumericRegExp.IsMatch(simConfAllowTextBox.Text)) ||
						Utilities.StringToInt(simConfAllowTextBox.Text) > 64)
					{
						Utilities.SetError(simConfAllowTextBox, simConfAllowLabel);
						MessageBox.Show(Language.GetTranslation("adv.conf.invalidconferenceNO"),
							Language.GetTranslation("BRIVOLIA Interface"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						tabControl.SelectedIndex = (int)TabType.confExt;
						return false;
					}
				}
				// Together with the check above this requires the conference number and count to
				// be both set or both empty.
				if (simConfAllowTextBox.Enabled && simConfAllowTextBox.Text == String.Empty &&
					(confExtTextBox.Text != String.Empty))
				{
					Utilities.SetError(simConfAllowTextBox, simConfAllowLabel);
					MessageBox.Show(Language.GetTranslation("adv.conf.inconsistentconfno"),
						Language.GetTranslation("BRIVOLIA Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					tabControl.SelectedIndex = (int)TabType.confExt;
					return false;
				}
				Utilities.ClearError(simConfAllowTextBox, simConfAllowLabel);

				// The call history interval must match NumericRegExp when the box is enabled.
				if (callHistIntTextBox.Enabled)
				{
					if (!Utilities.NumericRegExp.IsMatch(callHistIntTextBox.Text))
					{
						MessageBox.Show(Language.GetTranslation("adv.cdr.cdrgrp.invcallhistInterval"),
							Language.GetTranslation("BRIVOLIA Interface"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						Utilities.SetError(callHistIntTextBox, callHistIntLabel);
						tabControl.SelectedIndex = (int)TabType.cdr;
						return false;
					}
				}
				Utilities.ClearError(callHistIntTextBox, callHistIntLabel);

				// When delCertButton is enabled both a certificate and a key are required; they
				// are checked one at a time so the message names the missing one.
				if (delCertButton.Enabled && certificateTextBox.Text.Trim() == String.Empty)
				{
					tabControl.SelectedIndex = (int)TabType.security;
					MessageBox.Show(Language.GetTranslation("adv.security.secgroup.certerr"),
						Language.GetTranslation("BRIVOLIA Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					Utilities.SetError(certificateTextBox, certLabel);
					return false;
				}
				if (delCertButton.Enabled && keyTextBox.Text.Trim() == String.Empty)
				{
					tabControl.SelectedIndex = (int)TabType.security;
					MessageBox.Show(Language.GetTranslation("adv.security.secgroup.certkeyerr"),
						Language.GetTranslation("BRIVOLIA Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					Utilities.SetError(keyTextBox, keyLabel);
					return false;
				}
				// On a false result the anti-hack tab is shown; this is the last check before the
				// conference save.
				if (!ValidateAntiHack())
				{
					tabControl.SelectedIndex = (int)TabType.hack;
					return false;
				}
				//new or renamed parameters must not already exist
				foreach (DataGridViewRow r in prmDataGridView.Rows)
				{
					if (r.Cells["prmName"].Value != null)
					{
						// A row counts as new when its Tag is null, and as renamed when the stored
						// name differs from the cell text upper-cased and trimmed; only such rows
						// are looked up for a clash with an existing parameter.
						if (r.Tag == null || (r.Tag as Parameter).Name.Trim() != r.Cells["prmName"].Value.ToString().ToUpper().Trim())
						{
							if (ps.GetParameterByName(r.Cells["prmName"].Value.ToString().Trim()) != null)
							{
								// A clash colours the row red and stops the save; a later pass
								// without a clash turns a red row back to white.
								r.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
								prmDataGridView.Update();
								MessageBox.Show(Language.GetTranslation("adv.prm.grid.cellerror"),
										Language.GetTranslation("BRIVOLIA Interface"),
										MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							}
							else
							{
								if (r.DefaultCellStyle.BackColor == System.Drawing.Color.Red)
								{
									r.DefaultCellStyle.BackColor = System.Drawing.Color.White;
									prmDataGridView.Update();
								}
							}
						}
					}
				}

				//conference group save
				// Try to save local conference settings
				if (confExtTextBox.Text != String.Empty)
				{
					// startExt is the gateway conference number and count is how many member
					// extensions follow it.
					int startExt = Utilities.StringToInt(confExtTextBox.Text), count = Utilities.StringToInt(simConfAllowTextBox.Text);
					bool AlreadyUsed = false;
					ConferencePlaceExtension ext = null;
					ConferencePlaceExtension[] conf = _saveTenant.GetConferencePlaceExtensions();
					// globalConf is the gateway chosen by GetGatewayConference from the tenant's
					// conference place extensions.
					ConferencePlaceExtension globalConf = GetGatewayConference(conf);
					// The extensions are rebuilt only when there is no gateway, its number
					// changed, or the number of non-gateway ones (conf.Length - 1) differs from
					// the count; a gateway 800 with 3 others and count 3 is left alone.
					if (globalConf == null || !globalConf.Number.Equals(confExtTextBox.Text) ||
						conf.Length - 1 != count || globalConf == null)
						if (confExtTextBox.Text != String.Empty && simConfAllowTextBox.Text != String.Empty)
						{
							// extConf is a pool of the existing non-gateway extensions keyed by
							// number; entries are taken out as they are reused, and whatever is
							// left at the end is deleted.
							Dictionary<String, ConferencePlaceExtension> extConf = new Dictionary<String, ConferencePlaceExtension>();

							foreach (ConferencePlaceExtension c in conf)
							{
								if (!c.IsGateway)
									extConf.Add(c.Number, c);
							}
							// The gateway needs to be created or renumbered.
							if (globalConf == null || !globalConf.Number.Equals(confExtTextBox.Text) || globalConf == null)
							{
								// When the typed number belongs to an existing member, that member
								// is promoted to gateway and the old gateway is put back into the
								// pool, so it may be reused as a member or deleted.
								if (extConf.ContainsKey(confExtTextBox.Text.Trim()))
								{
									AlreadyUsed = true;

									if (globalConf != null)
									{
										extConf.Add(globalConf.Number, globalConf);
										//when the conference number changes, dependent DNs such as SIP trunks must follow it
										UpdateDependentDn(new DN[] { globalConf });
									}
									globalConf = extConf[confExtTextBox.Text.Trim()];
									extConf.Remove(confExtTextBox.Text.Trim());
								}

								if (!AlreadyUsed)
								{
									// GetNextSuggestedNumber gets startExt by ref and the full
									// system DN list; if startExt no longer matches the typed
									// text, the typed number is taken and the save stops with
									// nothing written in this block.
									GetNextSuggestedNumber(ref startExt, ps.GetDN());
									if (!confExtTextBox.Text.Equals(startExt.ToString()))
									{
										MessageBox.Show(Language.GetTranslation("This number is not available. The next number available is" + startExt.ToString()),
										Language.GetTranslation("BRIVOLIA Interface"),
										MessageBoxButtons.OK, MessageBoxIcon.Information);
										return false;
									}
								}
								// A new extension is created only when no gateway exists or was
								// promoted.
								if (globalConf == null)
								{
									globalConf = _saveTenant.CreateConferencePlaceExtension();
								}
								globalConf.Number = startExt.ToString();
								globalConf.IsGateway = true;
								globalConf.Save();
							}
							// The DN list is read once before the loop and used for every new
							// member.
							DN[] d = ps.GetDN();
							// Members are numbered on from the gateway, so gateway 800 with count
							// 3 gives 801, 802 and 803, reusing any pooled extension that already
							// has the number.
							for (int i = 0; i < count; i++)
							{
								startExt++;
								if (extConf.ContainsKey(startExt.ToString()))
								{
									ext = extConf[startExt.ToString()];
									extConf.Remove(startExt.ToString());
								}
								else
								{
									// For a new extension GetNextSuggestedNumber may move startExt
									// on, which also shifts every number after it.
									ext = _saveTenant.CreateConferencePlaceExtension();
									GetNextSuggestedNumber(ref startExt, d);
								}
								ext.Number = startExt.ToString();
								ext.IsGateway = false;
								ext.Save();
							}
							// Pool entries that were not reused are deleted, so the tenant keeps
							// only the gateway and the numbered members.
							foreach (KeyValuePair<String, ConferencePlaceExtension> ex in extConf)
							{
								ex.Value.Delete();
							}
						}
				}
				// delete global conference settings if no conference number exists
				if (confExtTextBox.Enabled && confExtTextBox.Text == String.Empty)
				{
					ConferencePlaceExtension[] conf = _saveTenant.GetConferencePlaceExtensions();
					foreach (ConferencePlaceExtension c in conf)
					{
						c.Delete();
					}
				}



				// prompt user for conference password
				param = pinCheckBox.Tag as Parameter;
				// param is passed by ref so CheckAndCreateParam can replace it, and it is stored
				// back in the Tag below; the value is written as "1" or "0" only when it differs
				// from the stored one.
				CheckAndCreateParam(ref param, ParameterDefinitions.EnableConferencePin, ps);
				if (!param.Value.Equals(pinCheckBox.Checked ? "1" : "0"))
				{
					param.Value = pinCheckBox.Checked ? "1" : "0";
					param.Save();
				}
				pinCheckBox.Tag = param;
				// The PIN is saved only while the PIN option is on; otherwise the stored PIN is
				// left unchanged.
				if (pinCheckBox.Checked)
				{
					SaveParameter(pinTextBox, ParameterDefinitions.ConferenceExtPin, ps);
				}

				// The music-on-hold value is the full path AppPath/PromptsDir/file name, or an
				// empty string when no file is given.
				string oldMusicOnHold = String.Empty;
				if (musicOnHoldTextBox.Text.Trim() != String.Empty)
				{
					oldMusicOnHold = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), musicOnHoldTextBox.Text);
				}
				SaveParameter(oldMusicOnHold, musicOnHoldTextBox, ParameterDefinitions.MusicOnHoldConference, ps);

				SaveParameter(parkCallTextBox, ParameterDefinitions.DialCodePark, ps, true);
				SaveParameter(unparckTextBox, ParameterDefinitions.DialCodeUnpark, ps, true);
				SaveParameter(pickUpCallTextBox, ParameterDefinitions.DialCodePickup, ps);
				SaveParameter(profileStatusTextBox, ParameterDefinitions.DialCodeProfileStatus, ps);
				SaveParameter(conToVoiceMTextBox, ParameterDefinitions.DialCodeVMail, ps);
				SaveParameter(setExtAvailTextBox, ParameterDefinitions.DialCodeSetAvailable, ps);
				SaveParameter(setExtAwayTextBox, ParameterDefinitions.DialCodeSetAway, ps);
				SaveParameter(logInQueueTextBox, ParameterDefinitions.DialCodeLoggedInQueue, ps);
				SaveParameter(logOutExtTextBox, ParameterDefinitions.DialCodeLoggedOutQueue, ps);
				SaveParameter(paggingTextBox, ParameterDefinitions.DialCodeIntercom, ps);
				SaveParameter(billCodeTextBox, ParameterDefinitions.DialCodeBillingCode, ps);
				SaveParameter(outOfficeCodeTextBox, ParameterDefinitions.DialCodeOutOffice, ps);

				// The stored country value is the value of the selected GenericComboItem, not its
				// display text.
				param = countryComboBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.CountryIndex, ps);
				countryComboBox.Tag = param;
				if (!param.Value.Equals((countryComboBox.SelectedItem as GenericComboItem).value.ToString()))
				{
					param.Value = (countryComboBox.SelectedItem as GenericComboItem).value.ToString();
					param.Save();
				}
				// The country name is kept in the _countryName field and created on first use; any
				// failure here is swallowed so it cannot stop the rest of the save.
				try
				{
					if (_countryName == null)
					{
						_countryName = ps.CreateParameter();
						_countryName.Type = ParameterDefinitions.CountryNameIndex.ParamType;
						_countryName.Name = ParameterDefinitions.CountryNameIndex.Name;
						_countryName.Description = ParameterDefinitions.CountryNameIndex.Description;
					}
					if (!_countryName.Value.Equals(countryComboBox.SelectedItem.ToString()))
					{
						_countryName.Value = countryComboBox.SelectedItem.ToString();
						_countryName.Save();
					}
				}
				catch (Exception) { }
				param = sameCountryCheckBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.RemoveCountryCode, ps);
				sameCountryCheckBox.Tag = param;
				if (!param.Value.Equals(sameCountryCheckBox.Checked ? "1" : "0"))
				{
					param.Value = sameCountryCheckBox.Checked ? "1" : "0";
					param.Save();
				}
				SaveParameter(areaCodeTextBox, ParameterDefinitions.AreaCode, ps);
				param = sameAreaCodeCheckBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.RemoveAreaCode, ps);
				sameAreaCodeCheckBox.Tag = param;
				if (!param.Value.Equals(sameAreaCodeCheckBox.Checked ? "1" : "0"))
				{
					param.Value = sameAreaCodeCheckBox.Checked ? "1" : "0";
					param.Save();
				}
				SaveParameter(addPrefixTextBox, ParameterDefinitions.Prefix, ps);
				param = allowCallsCheckBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.AllowExtSip, ps);
				allowCallsCheckBox.Tag = param;
				if (!param.Value.Equals(allowCallsCheckBox.Checked ? "1" : "0"))
				{
					param.Value = allowCallsCheckBox.Checked ? "1" : "0";
					param.Save();
				}
				SaveParameter(sipDomainTextBox, ParameterDefinitions.SipDomain, ps);
				SaveParameter(intPrefixTextBox, ParameterDefinitions.IntPrefix, ps);
				SaveParameter(natPrefixTextBox, ParameterDefinitions.NatPrefix, ps);
				param = useExchangeCheckBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.MseUseIvr, ps);
				useExchangeCheckBox.Tag = param;
				if (!param.Value.Equals(useExchangeCheckBox.Checked ? "1" : "0"))
				{
					param.Value = useExchangeCheckBox.Checked ? "1" : "0";
					param.Save();
				}
				param = exchageHostTextBox.Tag as Parameter;
				CheckAndCreateParam(ref param, ParameterDefinitions.MseAddress, ps);
				exchageHostTextBox.Tag = param;
				string newImApplicationAddress = exchageHostTextBox.Text + ":" + exchangePortTextBox.Text;
				if (!param.Value.Equals(newImApplicationAddress))
				{
					param.Value = newImApplicationAddress;
					param.Save();
				}

				string newVeboseLogValue = null;


				// The radio buttons map to log levels "3", "2" and "1", the last one covering the
				// case where neither verbose nor medium is checked.
				if (verboseLogRadioButton.Checked)
				{
					newVeboseLogValue = "3";
				}
				else if (mediumLogRadioButton.Checked)
				{
					newVeboseLogValue = "2";
				}
				else
				{
					newVeboseLogValue = "1";
				}

				// The verbose button's Tag holds the last applied level and the backup checkbox's
				// Tag a bool; a change in either calls SetLogLevel with the backup flag as 1 or 0,
				// stores the level in SystemLoggingLevel and updates the level Tag.
				if (verboseLogRadioButton.Tag.ToString() != newVeboseLogValue || keepBackupCheckBox.Checked != (bool)keepBackupCheckBox.Tag)
				{
					SetLogLevel(newVeboseLogValue, keepBackupCheckBox.Checked ? 1 : 0);
					Parameter priorityParam = null;
					CheckAndCreateParam(ref priorityParam, ParameterDefinitions.SystemLoggingLevel, ps);
					priorityParam.Value = newVeboseLogValue;
					priorityParam.Save();
					verboseLogRadioButton.Tag = newVeboseLogValue;
				}
				// Errors in the certificate files are caught by the handler below, reported, and
				// the save goes on.
				StreamWriter sw = null;

				try
				{
					// The file names carry the selected interface, so for "eth0" the files are
					// domain_cert_eth0.pem, domain_key_eth0.pem, tempcerteth0.pem and
					// tempkeyeth0.pem under AppPath/CertPath.
					if (delCertButton.Enabled)
					{
						string temp = interfaceComboBox.SelectedItem.ToString();
						String path = Path.Combine(Utilities.AppPath, Utilities.CertPath);

						if (!Directory.Exists(path))
						{
							Directory.CreateDirectory(path);
						}

						try
						{
							sw = new StreamWriter(Path.Combine(path, String.Concat("domain_cert_", temp, ".pem")));
							// The domain files get the text trimmed, with carriage returns removed
							// and exactly one trailing newline added when it is missing; the temp
							// files below get the text exactly as typed.
							String tempCert = certificateTextBox.Text.Trim().Replace("\r", String.Empty);
							tempCert += tempCert.EndsWith("\n") ? String.Empty : "\n";
							sw.Write(tempCert);
							sw.Flush();
							sw.Close();

							sw = new StreamWriter(Path.Combine(path, String.Concat("domain_key_", temp, ".pem")));
							String tempKey = keyTextBox.Text.Trim().Replace("\r", String.Empty);
							tempKey += tempKey.EndsWith("\n") ? String.Empty : "\n";
							sw.Write(tempKey);
							sw.Flush();
							sw.Close();

							sw = new StreamWriter(Path.Combine(path, String.Concat("tempcert", temp, ".pem")));
							sw.Write(certificateTextBox.Text);
							sw.Flush();
							sw.Close();

							sw = new StreamWriter(Path.Combine(path, String.Concat("tempkey", temp, ".pem")));
							sw.Write(keyTextBox.Text);
							sw.Flush();
							sw.Close();
						}
						catch (Exception ex)
						{
							// The writer that was open when the failure happened is closed before
							// the error is rethrown to the outer certificate handler.
							if (sw != null)
							{
								sw.Close();
							}

							throw ex;
						}
					}
					else
					{
						// Without a certificate the domain files are deleted, and each temp copy
						// only when its box is empty.
						String path = Path.Combine(Utilities.AppPath, Utilities.CertPath);
						String temp = interfaceComboBox.SelectedItem.ToString();
						String delPath = Path.Combine(path, String.Concat("domain_cert_", temp, ".pem"));
						if (File.Exists(delPath))
						{
							File.Delete(delPath);
						}

						delPath = Path.Combine(path, String.Concat("domain_key_", temp, ".pem"));
						if (File.Exists(delPath))
						{
							File.Delete(delPath);
						}

						if (certificateTextBox.Text.Trim() == String.Empty)
						{
							delPath = Path.Combine(path, String.Concat("tempcert", temp, ".pem"));
							if (File.Exists(delPath))
							{
								File.Delete(delPath);
							}
						}

						if (keyTextBox.Text.Trim() == String.Empty)
						{
							delPath = Path.Combine(path, String.Concat(@"tempkey", temp, ".pem"));
							if (File.Exists(delPath))
							{
								File.Delete(delPath);
							}
						}
					}

				}
				catch (Exception ex)
				{
					MessageBox.Show(Language.GetTranslation("adv.security.secgroup.delcertificateerr") + base.GetType().Name + " Error: " + ex.Message,
									Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// The anti-hack values are saved here after passing ValidateAntiHack above.
				SaveParameter(failAuthTextBox, ParameterDefinitions.HackFailedAuth, ps);
				SaveParameter(blackListTextBox, ParameterDefinitions.HackBlackList, ps);
				SaveParameter(securityGreenTextBox, ParameterDefinitions.HackSecurityTime, ps);
				SaveParameter(securityAmberTextBox, ParameterDefinitions.HackSecurityRetry, ps);
				SaveParameter(securityRedTextBox, ParameterDefinitions.HackSecurityBarrier, ps);
				SaveParameter(chalengeReqFailTextBox, ParameterDefinitions.HackChallengeRequest, ps);
				string errorMess = String.Empty;
				//save system params
				bool refresh = false;
				// The grid is synced row by row, and errors are collected so one bad row does not
				// stop the others.
				foreach (DataGridViewRow r in prmDataGridView.Rows)
				{
					try
					{
						// A new row with a name creates an Int parameter; ECHOTEST also calls
						// SaveEchoParkExt with an empty old value, and a provisioning parameter
						// reprovisions the extensions.
						if (r.Tag == null && r.Cells["prmName"].Value != null)
						{
							param = ps.CreateParameter();
							param.Name = r.Cells["prmName"].Value.ToString().Trim();
							param.Description = r.Cells["prmDesc"].Value == null ? String.Empty : r.Cells["prmDesc"].Value.ToString().Trim();
							param.Value = r.Cells["prmValue"].Value == null ? String.Empty : r.Cells["prmValue"].Value.ToString().Trim();
							param.Type = ParameterType.Int;
							param.Save();
							refresh = true;
							if (param.Name.Equals("ECHOTEST"))
							{
								SaveEchoParkExt(String.Empty, param.Value, _saveTenant);
							}
							if (IsProvisioningPrm(param))
							{
								ReprovisionExts(false);
							}
							// Storing the parameter in the Tag makes a later save update this row
							// instead of creating it again.
							r.Tag = param;

						}
						else if (r.Tag != null)
						{
							param = r.Tag as Parameter;
							// A row whose name was cleared deletes its parameter; the provisioning
							// check is made before Delete and kept in a local.
							if (r.Cells["prmName"].Value == null)
							{
								bool isprovisonprm = false;
								if (IsProvisioningPrm(param))
								{
									isprovisonprm = true;
								}
								param.Delete();
								if (isprovisonprm)
								{
									ReprovisionExts(false);
								}
								r.Tag = null;
								continue;
							}
							// Empty cells are set to empty text so the ToString calls below cannot
							// hit null.
							if (r.Cells["prmValue"].Value == null)
							{
								r.Cells["prmValue"].Value = String.Empty;
							}
							if (r.Cells["prmDesc"].Value == null)
							{
								r.Cells["prmDesc"].Value = String.Empty;
							}
							// The name is compared upper-cased, as in the clash check above.
							if (!param.Value.Equals(r.Cells["prmValue"].Value.ToString().Trim()) ||
								!param.Description.Equals(r.Cells["prmDesc"].Value.ToString().Trim()) ||
								!param.Name.Trim().Equals(r.Cells["prmName"].Value.ToString().ToUpper().Trim()))
							{
								bool isprovisonprm = false;
								// The echo extension and provisioning tests read the old name and
								// value from param, so they must run before the assignments below
								// overwrite them.
								if (param.Name.Equals("ECHOTEST") && !param.Value.Equals(r.Cells["prmValue"].Value.ToString().Trim()))
								{
									SaveEchoParkExt(param.Value, r.Cells["prmValue"].Value.ToString().Trim(), _saveTenant);
								}
								if (IsProvisioningPrm(param) && !param.Value.Equals(r.Cells["prmValue"].Value.ToString().Trim()))
								{
									isprovisonprm = true;
								}
								param.Name = r.Cells["prmName"].Value.ToString().Trim();
								param.Description = r.Cells["prmDesc"].Value.ToString().Trim();
								param.Value = r.Cells["prmValue"].Value.ToString().Trim();
								param.Type = ParameterType.Int;
								param.Save();
								refresh = true;

								if (isprovisonprm)
								{
									ReprovisionExts(false);
								}
							}
						}
					}
					catch (Exception exs)
					{
						// Only the last error message is kept and shown once after the loops.
						errorMess = exs.Message;
					}
				}

				//Remove deleted parameters
				if (prmDataGridView.Tag != null)
				{
					// The grid Tag holds the parameters removed from the grid; the list is cleared
					// afterwards so a later save does not delete them again.
					List<Parameter> deletedList = prmDataGridView.Tag as List<Parameter>;
					foreach (Parameter p in deletedList)
					{
						try
						{
							bool isprovisonprm = false;
							if (IsProvisioningPrm(p))
							{
								isprovisonprm = true;
							}
							p.Delete();
							refresh = true;

							if (isprovisonprm)
							{
								ReprovisionExts(false);
							}
						}
						catch (Exception exs)
						{
							errorMess = exs.Message;
						}
					}
					deletedList.Clear();
				}
				if (errorMess != String.Empty)
				{
					MessageBox.Show(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + errorMess,
									Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Any created, changed or deleted parameter in the grid shows a single information
				// message.
				if (refresh)
				{
					MessageBox.Show(Language.GetTranslation("adv.prm.changeprmmsg"),
									Language.GetTranslation("BRIVOLIA Interface"),
									MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				//advanced system params
				if (!Utilities.IsFreeVersion)
				{
					Parameter cdrEnableParam;
					if (cdrSingleCheckBox.Tag == null)
					{
						// Without a cached parameter the CDR setting is looked up by name and
						// created if it does not exist.
						cdrEnableParam = ps.GetParameterByName(ParameterDefinitions.CDREnable.Name);
						if (cdrEnableParam == null)
						{
							cdrEnableParam = ps.CreateParameter();
							cdrEnableParam.Name = ParameterDefinitions.CDREnable.Name;
							cdrEnableParam.Type = ParameterDefinitions.CDREnable.ParamType;
							cdrEnableParam.Description = ParameterDefinitions.CDREnable.Description;
						}
					}
					else
						cdrEnableParam = cdrSingleCheckBox.Tag as Parameter;

					// The CDR value is the bitwise OR of the flags of the checked boxes, with sum
					// as a zero byte for unchecked ones; with only the single and socket boxes
					// checked it is _CDRSingle | _CDRSok as text, and it is saved only when that
					// text changed.
					byte sum = 0;
					string oldValue = cdrEnableParam.Value.Trim();
					cdrEnableParam.Value = ((cdrSingleCheckBox.Checked ? _CDRSingle : sum) | (cdrPerCallCheckBox.Checked ? _CDRPerCall : sum) | (cdrSocketCheckBox.Checked ? _CDRSok : sum) | (cdrPasiveCheckBox.Checked ? _CDRPassive : sum) | (cdrPluginCheckBox.Checked ? _CDRPlugin : sum)).ToString();
					if (!oldValue.Equals(cdrEnableParam.Value))
						cdrEnableParam.Save();


					SaveParameter(callHistIntTextBox, ParameterDefinitions.CallHistInt, ps);
				}
				// The blacklist is saved last, so it only runs when nothing before it threw.
				_blackList.SaveChanges(applyChanges);
			}
			catch (Exception ex)
			{
				// Changes written before the exception are not rolled back.
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + base.GetType().Name + " Error: " + ex.Message,
								Language.GetTranslation("BRIVOLIA Interface"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}
