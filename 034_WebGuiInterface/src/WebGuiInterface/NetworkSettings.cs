/*
 * Loads the phone system's network settings into the designer-built tabs, checks them and writes
 * them back. OnLoad fills each field from PhoneSystem.Root parameters or from the tunnel INI file.
 * It caches each loaded Parameter in the control's Tag, or null when the parameter is absent, and
 * the save path reads those Tags to decide whether to create or update. SaveSettings runs from the
 * OK and Apply buttons: it validates tab by tab, switches to the first failing tab and stops, or
 * else saves parameters and INI keys and reprovisions when needed. The shared _restartPbx flag is
 * set by either SaveParameter overload when a value changes, and it picks the closing restart
 * message.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Label = Gizmox.WebGUI.Forms.Label;
using TextBox = Gizmox.WebGUI.Forms.TextBox;
using CheckBox = Gizmox.WebGUI.Forms.CheckBox;
using Button = Gizmox.WebGUI.Forms.Button;
using SOLLAVEX.Configuration;
using System.Net.NetworkInformation;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	public partial class NetworkSettings : BaseControl
	{
		#region Private fields
		/// <summary>
		/// Set by either SaveParameter overload whenever a stored value actually changes.
		/// SaveSettings clears it before saving and reads it at the end to pick the restart
		/// message.
		/// </summary>
		private bool _restartPbx;                   
		/// <summary>
		/// Full path of the tunnel INI file, built once in the constructor. OnLoad and SaveSettings
		/// read and write the tunnel password, listen port and listen IP through it.
		/// </summary>
		private string _tunnelIniPath = String.Empty;            
		#endregion
		#region Contructors
		/// <summary>
		/// Contructor
		/// </summary>
		public NetworkSettings()
		{
			InitializeComponent();
			// The control's own Tag is given the tooltip component created by InitializeComponent,
			// so InitializeComponent must run first.
			Tag = toolTip1;
            _restartPbx = false;
			_tunnelIniPath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);
		}
		#endregion
		#region Event handlers
		#region Load form
		protected override void OnLoad(EventArgs e)
		{
			try
			{
                // Every database parameter is read from the single PhoneSystem.Root instance. prm
                // is reused for each lookup below, so each block checks it for null afresh.
                PhoneSystem sett = PhoneSystem.Root;
				Parameter prm;
                string ip = string.Empty;
                string netCardIp = string.Empty;
                #region  Init data 

                #region Network Ports
                // CheckAndLoadParam shows either the stored value or the definition default, and
                // stores the Parameter (or null) in the box's Tag. SaveParameter later uses that
                // Tag to update instead of create.
                CheckAndLoadParam(sipPortTextBox, ParameterDefinitions.SipPort, sett);
                CheckAndLoadParam(fIPortTextBox, ParameterDefinitions.FirstLocalPort, sett);
                CheckAndLoadParam(lastIPortTextBox, ParameterDefinitions.LastLocalPort, sett);
                CheckAndLoadParam(fExPortTextBox, ParameterDefinitions.FirstExtPort, sett);
                CheckAndLoadParam(lExtPortTextBox, ParameterDefinitions.LastExtPort, sett);
				#endregion
				#region Stun parameters
                CheckAndLoadParam(defStunAddrTextBox, ParameterDefinitions.StunServer, sett);
                CheckAndLoadParam(defSecStunAddrTextBox, ParameterDefinitions.SecondStunServer, sett);
                CheckAndLoadParam(thirdStunAddrTextBox, ParameterDefinitions.ThirdStunServer, sett);
                // When StunDisabled is "1", SaveSettings has emptied the live server parameters
                // and kept the entered addresses in the TMP parameters, so the boxes are refilled
                // from those. A missing TMP parameter yields an empty box, and the Tags still hold
                // the live parameters.
                prm = sett.GetParameterByName(ParameterDefinitions.StunDisabled.Name);
				if (prm != null && prm.Value.Equals("1"))
				{
					switchStunCheckBox.Checked = true;
                    prm = sett.GetParameterByName(ParameterDefinitions.TMPStunServer.Name);
                    if (prm != null)
						defStunAddrTextBox.Text = prm.Value;
					else
						defStunAddrTextBox.Text = string.Empty;

                    prm = sett.GetParameterByName(ParameterDefinitions.TMPSecondStunServer.Name);
					if (prm != null)
						defSecStunAddrTextBox.Text = prm.Value;
					else
						defSecStunAddrTextBox.Text = string.Empty;

                    prm = sett.GetParameterByName(ParameterDefinitions.TMPThirdStunServer.Name);
                    if (prm != null)
                        thirdStunAddrTextBox.Text = prm.Value;
                    else
                        thirdStunAddrTextBox.Text = string.Empty;

				}
                CheckAndLoadParam(fStunPortTextBox, ParameterDefinitions.StunPort, sett);
                CheckAndLoadParam(lStunPortTextBox, ParameterDefinitions.SecondStunPort, sett);
                CheckAndLoadParam(thirdStunPortTextBox, ParameterDefinitions.ThirdStunPort, sett);
                CheckAndLoadParam(timeOutStunRespTextBox, ParameterDefinitions.StunTimeout, sett);
                CheckAndLoadParam(queryStunTextBox, ParameterDefinitions.StunCheck, sett);
				#endregion
				#region Turn off Stun parameters
                CheckAndLoadParam(pubIpCtcTextBox, ParameterDefinitions.MsExtAddress, sett);
                // Only the stored interface address is kept here; it is matched against the local
                // addresses when the network card list is filled.
                prm = sett.GetParameterByName(ParameterDefinitions.MsExtInterface.Name);
				if (prm != null)
				{
					netCardIp = prm.Value;
				}

				#endregion
				#region Allow Non Sequential Ports
                prm = sett.GetParameterByName(ParameterDefinitions.AllowNonSequentialPorts.Name);
				if (prm != null)
				{
					// Any stored value other than "0" counts as allowed, so "1" and "2" both check
					// the box. The Parameter goes into the Tag so SaveSettings reuses it instead
					// of creating a new one.
					allowNonSeqCheckBox.Checked = !prm.Value.Equals("0");
					allowNonSeqCheckBox.Tag = prm;
				}
				#endregion
				#region PBX public IP
                // When the parameter is missing, the Tag stays null and SaveParameter(TextBox)
                // will create the parameter on save.
                prm = sett.GetParameterByName(ParameterDefinitions.PbxPublicIp.Name);
				if (prm != null)
				{
					ipTextBox.Text = prm.Value;
					ipTextBox.Tag = prm;
				}
				#endregion
				#region Tunnel

                // The password and listen port come from the tunnel INI file with fallback values
                // passed in. The text is also stored in the Tag as a string, and SaveSettings
                // writes the key again only when the trimmed text differs from that string.
                tunnelPassTextBox.Tag = tunnelPassTextBox.Text = IniFiles.GetPrivateProfileSectString("123456", ParameterDefinitions.TunnelPwd.Name, _tunnelIniPath, ParameterDefinitions.TunnelPwd.DefValue.ToString());
				lisPortTextBox.Tag = lisPortTextBox.Text = IniFiles.GetPrivateProfileSectString("Bridge", "ListenPort", _tunnelIniPath, "5090");
				ip = IniFiles.GetPrivateProfileSectString("Bridge", "ListenIP", _tunnelIniPath, "");
				// The box is highlighted when the password equals this literal; SaveSettings
				// repeats the same test after saving.
				if (tunnelPassTextBox.Text.Equals("abc"))
					Utilities.HighlightTxtBox(tunnelPassTextBox);
				#endregion
				#region Network cards
				string[] ips = Utilities.LocalIps;
				// Each local address is appended to both lists, so Count - 1 is the index of the
				// item just added. A match with the saved tunnel ListenIP or media interface
				// selects it, and if an address appears twice the later one wins.
				foreach (string addr in ips)
				{
					locIPComboBox.Items.Add(addr);
					netCardComboBox.Items.Add(addr);
					if (ip.Equals(addr))
						locIPComboBox.SelectedIndex = locIPComboBox.Items.Count - 1;
					if (netCardIp.Equals(addr))
						netCardComboBox.SelectedIndex = netCardComboBox.Items.Count - 1;
				}
				// With no match, for example when the saved address is not among the local ones,
				// Utilities.SelectDefIp picks a default. An empty list leaves nothing selected.
				if (locIPComboBox.SelectedItem == null && locIPComboBox.Items.Count > 0)
					Utilities.SelectDefIp(locIPComboBox);

				if (netCardComboBox.SelectedItem == null && netCardComboBox.Items.Count > 0)
					Utilities.SelectDefIp(netCardComboBox);

				// Called directly so the two STUN panels are enabled or disabled to match the
				// checkbox state as loaded.
				switchStunCheckBox_CheckedChanged(switchStunCheckBox, EventArgs.Empty);
				#endregion

				#region Default values
                // A null Tag means the parameter was not found in the database, so the box is set
                // to the definition default.
                if (sipPortTextBox.Tag == null) sipPortTextBox.Text = ParameterDefinitions.SipPort.DefValue.ToString();
                if (fIPortTextBox.Tag == null) fIPortTextBox.Text = ParameterDefinitions.FirstLocalPort.DefValue.ToString();
                if (lastIPortTextBox.Tag == null) lastIPortTextBox.Text = ParameterDefinitions.LastLocalPort.DefValue.ToString();
                if (fExPortTextBox.Tag == null) fExPortTextBox.Text = ParameterDefinitions.FirstExtPort.DefValue.ToString();
                if (lExtPortTextBox.Tag == null) lExtPortTextBox.Text = ParameterDefinitions.LastExtPort.DefValue.ToString();
                if (defStunAddrTextBox.Tag == null) defStunAddrTextBox.Text = ParameterDefinitions.StunServer.DefValue.ToString();
                if (defSecStunAddrTextBox.Tag == null) defSecStunAddrTextBox.Text = ParameterDefinitions.SecondStunServer.DefValue.ToString();
                if (thirdStunAddrTextBox.Tag == null) thirdStunAddrTextBox.Text = ParameterDefinitions.ThirdStunServer.DefValue.ToString();
                if (fStunPortTextBox.Tag == null) fStunPortTextBox.Text = ParameterDefinitions.StunPort.DefValue.ToString();
                if (lStunPortTextBox.Tag == null) lStunPortTextBox.Text = ParameterDefinitions.SecondStunPort.DefValue.ToString();
                if (thirdStunPortTextBox.Tag == null) thirdStunPortTextBox.Text = ParameterDefinitions.ThirdStunPort.DefValue.ToString();
                if (timeOutStunRespTextBox.Tag == null) timeOutStunRespTextBox.Text = ParameterDefinitions.StunTimeout.DefValue.ToString();
                if (queryStunTextBox.Tag == null) queryStunTextBox.Text = ParameterDefinitions.StunCheck.DefValue.ToString();
                // The default is parsed as an integer: zero unchecks the box and any other number
                // checks it.
                if (allowNonSeqCheckBox.Tag == null) allowNonSeqCheckBox.Checked = (Utilities.StringToInt(ParameterDefinitions.AllowNonSequentialPorts.DefValue.ToString()) == 0) ? false : true;
				#endregion
				#endregion
			}
			catch (Exception ex)
			{
                // Any failure while loading is reported in a message box, and base.OnLoad still
                // runs because it is outside the try.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			base.OnLoad(e);
		}
		#endregion
		#region Buttons functions
		/// <summary>
		/// Handles click data
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Leaves without saving; values already written with Apply stay saved.
			GoHome();
		}
		/// <summary>
		/// Handles click data
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// Navigates away only when validation and saving succeeded, so on errors the page
			// stays open with the fields marked.
			if (SaveSettings())
                GoHome();
		}
		/// <summary>
		/// Handles click data
		/// </summary>
		private void applyButon_Click(object sender, EventArgs e)
		{
			// Saves and stays on the page; the outcome is shown only through the message boxes
			// inside SaveSettings.
			SaveSettings();
		}
		#endregion
		#region SaveSettings
		/// <summary>
		/// Saves some configurations
		/// </summary>
		/// <returns>true or false</returns>
		private bool SaveSettings()
		{
			// isError accumulates over all checks, and errTabIndex keeps the tab index of the
			// first section that failed, with -1 meaning none yet.
			bool isError;
			int errTabIndex;
			try
			{
				isError = false;
				errTabIndex = -1;
				#region Save ports
				// The five port fields on tab 0 must be whole numbers from 1 to 65535.
				CheckData(sipPortLabel, sipPortTextBox, ref isError);
				CheckData(fPortLabel, fIPortTextBox, ref isError);
				CheckData(lastIPortLabel, lastIPortTextBox, ref isError);
				CheckData(fExPortLabel, fExPortTextBox, ref isError);
				CheckData(lExtPortLabel, lExtPortTextBox, ref isError);
				if (isError)
					errTabIndex = 0;
				#endregion
				#region Save stun settings
				// STUN fields are validated only while STUN is enabled (checkbox unchecked). With
				// it turned off, the server, port, timeout and recheck boxes are not checked.
				if (!switchStunCheckBox.Checked)
				{
					// Earlier error marks on the three server boxes are cleared first, so only the
					// outcome of this run shows.
					Utilities.ClearError(defStunAddrTextBox, defStunAddrLabel);
                    Utilities.ClearError(defSecStunAddrTextBox, defSecStunAddrLabel);
                    Utilities.ClearError(thirdStunAddrTextBox, thirdStunLabel);

					// The extra false argument makes CheckData skip the 1..65535 range, so timeout
					// and recheck need only be numeric; 70000 passes here.
					CheckData(timeOutStunRespLabel, timeOutStunRespTextBox, ref isError, false);
					CheckData(queryStunLabel, queryStunTextBox, ref isError, false);
                    // An empty first server stops the save at once with its own message and tab
                    // switch, before the remaining checks run.
                    if (defStunAddrTextBox.Text.Trim() == String.Empty)
					{
                        Utilities.SetError(defStunAddrTextBox, defStunAddrLabel);
                        MessageBox.Show(Language.GetTranslation("network.stunservinvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.tabControl.SelectedIndex = 1;
						return false;
					}
                    // A server's port is checked only when its address is filled, so an empty
                    // second or third server leaves its port unchecked.
                    if (defStunAddrTextBox.Text.Trim() != String.Empty)
                        CheckData(fStunPortLabel, fStunPortTextBox, ref isError);
                    if (defSecStunAddrTextBox.Text.Trim() != String.Empty)
                        CheckData(lStunPortLabel, lStunPortTextBox, ref isError);
                    if (thirdStunAddrTextBox.Text.Trim() != String.Empty)
                        CheckData(thirdStunPortLabel, thirdStunPortTextBox, ref isError);

                    // A non-empty address must match either the domain or the IP regular
                    // expression from Utilities.
                    if (defStunAddrTextBox.Text.Trim() != string.Empty && (!Utilities.DomainRegex.IsMatch(defStunAddrTextBox.Text.Trim()) && (!Utilities.IPValidatorRegex.IsMatch(defStunAddrTextBox.Text.Trim()))))
					{
                        Utilities.SetError(defStunAddrTextBox, defStunAddrLabel);
						isError = true;
					}
                    if (defSecStunAddrTextBox.Text.Trim() != string.Empty && (!Utilities.DomainRegex.IsMatch(defSecStunAddrTextBox.Text.Trim()) && (!Utilities.IPValidatorRegex.IsMatch(defSecStunAddrTextBox.Text.Trim()))))
					{
                        Utilities.SetError(defSecStunAddrTextBox, defSecStunAddrLabel);
						isError = true;
					}
                    if (thirdStunAddrTextBox.Text.Trim() != string.Empty && (!Utilities.DomainRegex.IsMatch(thirdStunAddrTextBox.Text.Trim()) && (!Utilities.IPValidatorRegex.IsMatch(thirdStunAddrTextBox.Text.Trim()))))
                    {
                        Utilities.SetError(thirdStunAddrTextBox, thirdStunLabel);
                        isError = true;
                    }
                    // Duplicate servers are rejected in this order: all three equal, then first
                    // equals second, then first equals third, then second equals third. With "a",
                    // "a", "b" the second test fails and marks the first two boxes. The last test
                    // requires a non-empty second server, so two empty optional servers do not
                    // count as duplicates.
                    if (defStunAddrTextBox.Text.Trim() == defSecStunAddrTextBox.Text && defStunAddrTextBox.Text.Trim() == thirdStunAddrTextBox.Text.Trim() && defSecStunAddrTextBox.Text.Trim() == thirdStunAddrTextBox.Text.Trim())
                    {
                        MessageBox.Show(Language.GetTranslation("network.stunsequals"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(defStunAddrTextBox, defStunAddrLabel);
                        Utilities.SetError(defSecStunAddrTextBox, defSecStunAddrLabel);
                        Utilities.SetError(thirdStunAddrTextBox, thirdStunLabel);
                        tabControl.SelectedIndex = 1;
                        return false;
                    }
                    if (defStunAddrTextBox.Text.Trim() == defSecStunAddrTextBox.Text.Trim())
                    {
                        MessageBox.Show(Language.GetTranslation("network.stunsequals"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(defStunAddrTextBox, defStunAddrLabel);
                        Utilities.SetError(defSecStunAddrTextBox, defSecStunAddrLabel);
                        tabControl.SelectedIndex = 1;
                        return false;
                    }
                    if (defStunAddrTextBox.Text.Trim() == thirdStunAddrTextBox.Text.Trim())
                    {
                        MessageBox.Show(Language.GetTranslation("network.stunsequals"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(defStunAddrTextBox, defStunAddrLabel);
                        Utilities.SetError(thirdStunAddrTextBox, thirdStunLabel);
                        tabControl.SelectedIndex = 1;
                        return false;
                    }
                    if (defSecStunAddrTextBox.Text.Trim() != String.Empty && defSecStunAddrTextBox.Text.Trim() == thirdStunAddrTextBox.Text.Trim())
                    {
                        MessageBox.Show(Language.GetTranslation("network.stunsequals"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(defSecStunAddrTextBox, defSecStunAddrLabel);
                        Utilities.SetError(thirdStunAddrTextBox, thirdStunLabel);
                        tabControl.SelectedIndex = 1;
                        return false;
                    }
					// Marks are cleared only when nothing has failed so far, the port tab
					// included, so an address flagged above keeps its mark.
					if (!isError)
					{
						Utilities.ClearError(defStunAddrTextBox, defStunAddrLabel);
                        Utilities.ClearError(defSecStunAddrTextBox, defSecStunAddrLabel);
                        Utilities.ClearError(thirdStunAddrTextBox, thirdStunLabel);
					}
				}
				// Tab 1 is chosen only if the port tab did not fail first.
				if (errTabIndex == -1)
				{
					if (isError)
						errTabIndex = 1;
				}
				#endregion
				#region Save firewall options
				// The tunnel listen port on tab 3 gets the same 1..65535 check.
				CheckData(lisPortLabel, lisPortTextBox, ref isError);
				#endregion
				#region Save turn off stun settings
				Utilities.ClearError(pubIpCtcTextBox, pubIpCtcLabel);
                // The manual public address is required only while its box is enabled, that is
                // while STUN is turned off. It must be non-empty and a domain or IP, and a failure
                // here sets tab 1 directly.
                if (pubIpCtcTextBox.Enabled)
                    if (pubIpCtcTextBox.Text == string.Empty ||
                        pubIpCtcTextBox.Text != string.Empty && !Utilities.DomainRegex.IsMatch(pubIpCtcTextBox.Text) &&
                        !Utilities.IPValidatorRegex.IsMatch(pubIpCtcTextBox.Text))
                    {
                        Utilities.SetError(pubIpCtcTextBox, pubIpCtcLabel);
                        errTabIndex = 1;
                        isError = true;
                    }
				// Reaching here with errors but no tab yet means only the listen-port check
				// failed, so tab 3 is chosen.
				if (errTabIndex == -1)
				{
					if (isError)
						errTabIndex = 3;
				}
				#endregion
				#region PBX public IP
				Utilities.ClearError(ipTextBox, ipLabel);
                // The PBX public address is optional, but when given it must be a domain or IP.
                // Its tab has index 4.
                if (ipTextBox.Text.Trim() != String.Empty && !Utilities.DomainRegex.IsMatch(ipTextBox.Text.Trim()) &&
                    !Utilities.IPValidatorRegex.IsMatch(ipTextBox.Text.Trim()))
                {
                    Utilities.SetError(ipTextBox, ipLabel);
                    isError = true;
                }
				if (errTabIndex == -1)
				{
					if (isError)
						errTabIndex = 4;
				}
				#endregion
				#region Move control and display message
				// The view moves to the recorded tab before one summary message is shown, and
				// nothing is saved.
				if (errTabIndex != -1)
					tabControl.SelectedIndex = errTabIndex;
				if (isError)
				{
                    MessageBox.Show(Language.GetTranslation("network.corectfields"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				#endregion
				#region Save data
                PhoneSystem sett = PhoneSystem.Root;
				// Cleared before saving so the final message reflects only changes made by this
				// save.
				_restartPbx = false;
				// The SIP port is written when the box had no loaded parameter or its trimmed text
				// differs from the stored value. It also goes to the General section of the log
				// INI file, and extensions are reprovisioned with ReprovisionExts(false).
				if (sipPortTextBox.Tag != null && (sipPortTextBox.Tag is Parameter && !(sipPortTextBox.Tag as Parameter).Value.Equals(sipPortTextBox.Text.Trim()))
					|| sipPortTextBox.Tag == null)
				{
                    IniFiles.WritePrivateProfileStr("General", "SipPort", sipPortTextBox.Text.Trim(), Path.Combine(Utilities.AppPath, Utilities.LogIni));
                    SaveParameter(sipPortTextBox, ParameterDefinitions.SipPort, sett);
                    ReprovisionExts(false);
				}
				//tab 1
                SaveParameter(fIPortTextBox, ParameterDefinitions.FirstLocalPort, sett);
                SaveParameter(lastIPortTextBox, ParameterDefinitions.LastLocalPort, sett);
                SaveParameter(fExPortTextBox, ParameterDefinitions.FirstExtPort, sett);
                SaveParameter(lExtPortTextBox, ParameterDefinitions.LastExtPort, sett);
				//tab 2
				
				if (switchStunCheckBox.Checked)
				{
                    // With STUN turned off, the entered servers are kept in the TMP parameters and
                    // the live server parameters are emptied; OnLoad reverses this when
                    // StunDisabled is "1". With STUN on, the boxes go straight to the live
                    // parameters.
                    SaveParameter(defStunAddrTextBox.Text, ParameterDefinitions.TMPStunServer, sett);
                    SaveParameter(defSecStunAddrTextBox.Text, ParameterDefinitions.TMPSecondStunServer, sett);
                    SaveParameter(thirdStunAddrTextBox.Text, ParameterDefinitions.TMPThirdStunServer, sett);
                    SaveParameter(string.Empty, ParameterDefinitions.StunServer, sett);
                    SaveParameter(string.Empty, ParameterDefinitions.SecondStunServer, sett);
                    SaveParameter(string.Empty, ParameterDefinitions.ThirdStunServer, sett);
				}
				else
				{
                    SaveParameter(defStunAddrTextBox.Text, ParameterDefinitions.StunServer, sett);
                    SaveParameter(defSecStunAddrTextBox.Text, ParameterDefinitions.SecondStunServer, sett);
                    SaveParameter(thirdStunAddrTextBox.Text, ParameterDefinitions.ThirdStunServer, sett);
				}
                // StunDisabled gets "1" or "0" from the checkbox, and OnLoad tests this value.
                SaveParameter(switchStunCheckBox.Checked ? "1" : "0", ParameterDefinitions.StunDisabled, sett);
				// Ports, timeout and recheck interval are saved only with STUN enabled, and each
				// port only when its server address is non-empty, matching the validation above.
				if (!switchStunCheckBox.Checked)
				{
                    if (defStunAddrTextBox.Text != String.Empty)
                        SaveParameter(fStunPortTextBox, ParameterDefinitions.StunPort, sett);
                    if (defSecStunAddrTextBox.Text != String.Empty)
                        SaveParameter(lStunPortTextBox, ParameterDefinitions.SecondStunPort, sett);
                    if (thirdStunAddrTextBox.Text != String.Empty)
                        SaveParameter(thirdStunPortTextBox, ParameterDefinitions.ThirdStunPort, sett);
                    SaveParameter(timeOutStunRespTextBox, ParameterDefinitions.StunTimeout, sett);
                    SaveParameter(queryStunTextBox, ParameterDefinitions.StunCheck, sett);
				}
				if (switchStunCheckBox.Checked)
				{
                    // The manual address and the selected card go to both the Ms and CM parameter
                    // pairs. If no card is selected, the exception reaches the catch and false is
                    // returned after earlier parameters were already written.
                    SaveParameter(pubIpCtcTextBox.Text, ParameterDefinitions.MsExtAddress, sett);
                    SaveParameter(pubIpCtcTextBox.Text, ParameterDefinitions.CMExtAddress, sett);
                    SaveParameter(netCardComboBox.SelectedItem.ToString(), ParameterDefinitions.MsExtInterface, sett);
                    SaveParameter(netCardComboBox.SelectedItem.ToString(), ParameterDefinitions.CMExtInterface, sett);
				}
				else
				{
                    // With STUN enabled only the CM address is emptied; the Ms address and both
                    // interface parameters keep their stored values.
                    SaveParameter(string.Empty, ParameterDefinitions.CMExtAddress, sett);
				}
                // BlinfExp is saved with the same "1"/"0" as StunDisabled.
                SaveParameter(switchStunCheckBox.Checked ? "1" : "0", ParameterDefinitions.BlinfExp, sett);
                // The allow-non-sequential parameter comes from the Tag set in OnLoad, or a new
                // one is created and cached there. It is saved on every call and does not set
                // _restartPbx.
                Parameter prm = allowNonSeqCheckBox.Tag as Parameter;
                CheckAndCreateParam(ref prm, ParameterDefinitions.AllowNonSequentialPorts, sett);
				allowNonSeqCheckBox.Tag = prm;
				prm.Value = allowNonSeqCheckBox.Checked ? "1" : "0";
				prm.Save();
				bool needProvision = false;
                // A changed public IP triggers reprovisioning below, together with any tunnel
                // change.
                if (SaveParameter(ipTextBox, ParameterDefinitions.PbxPublicIp, sett))
					needProvision = true;
				#region Tunnel
				// sectionCreated and needSaveIni are passed by reference through each tunnel INI
				// write, and sectionCreated later selects the tunnel restart message.
				bool sectionCreated = false;
				bool needSaveIni = false;
				// The Tag holds the password text as last loaded or written, so the INI key is
				// written only when the password changed; afterwards the Tag takes the trimmed
				// text.
				if (tunnelPassTextBox.Text.Trim() != tunnelPassTextBox.Tag.ToString())
				{
                    Utilities.WritePrivateProfileStr("123456", ParameterDefinitions.TunnelPwd.Name, tunnelPassTextBox.Text, _tunnelIniPath, ref sectionCreated, ref needSaveIni);
					tunnelPassTextBox.Tag = tunnelPassTextBox.Text.Trim();
					needProvision = true;
                }
				if (!tunnelPassTextBox.Text.Trim().Equals("abc"))
                    Utilities.ClearError(tunnelPassTextBox, tunnelPassTextBox);
				else
                    Utilities.HighlightTxtBox(tunnelPassTextBox);
				// Same change test for the listen port, with a default value passed to the write.
				if (lisPortTextBox.Text.Trim() != lisPortTextBox.Tag.ToString())
				{
					Utilities.WritePrivateProfileStr("Bridge", "ListenPort", lisPortTextBox.Text, _tunnelIniPath, ref sectionCreated, ref needSaveIni, "5090");
					lisPortTextBox.Tag = lisPortTextBox.Text.Trim();
					needProvision = true;
				}
				// ReprovisionExts(true) runs once, even if the public IP, password and port all
				// changed.
				if (needProvision)
                    ReprovisionExts(true);
				#endregion
				// The current ListenIP is read back. If the combo box selection never changed (Tag
				// still null), needSaveIni is replaced by whether the stored address is 0.0.0.0.
				// The ListenIP write then always uses the selected item.
				string st = IniFiles.GetPrivateProfileSectString("Bridge", "ListenIP", _tunnelIniPath, String.Empty);
				if (locIPComboBox.Tag == null)
					needSaveIni = st.Trim().Equals("0.0.0.0");
                Utilities.WritePrivateProfileStr("Bridge", "ListenIP", locIPComboBox.SelectedItem.ToString(), _tunnelIniPath, ref sectionCreated, ref needSaveIni);
				#endregion
                #region Message at the end 
                string msg = String.Empty;
                // A changed SIP port together with a newly created tunnel section shows the
                // combined message; with neither, no message appears.
                if (sectionCreated && _restartPbx)
                    msg = Language.GetTranslation("network.ports.restartpbxandtunnel");
                else if (sectionCreated)
                    msg = Language.GetTranslation("network.ports.restartunnel");
                else if (_restartPbx)
                    msg = Language.GetTranslation("network.ports.restartpbx");
                if (msg != String.Empty)
                    MessageBox.Show(msg, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                #endregion 
            }
			catch (Exception ex)
			{
                // Any exception during validation or saving shows a message and returns false, so
                // OK keeps the page open; parameters saved before the failure stay saved.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
        #region Save parameter
        /// <summary>
        /// Saves a single parameter in database
        /// </summary>
        /// <param name="val">string</param>
        /// <param name="prmObj">ParameterObj</param>
        /// <param name="ps">PhoneSystem</param>
        private void SaveParameter(string val, ParameterObj prmObj, PhoneSystem ps)
        {
            // Looks the parameter up by name on each call. When it is missing, a new one is
            // created with type, name and description from the definition.
            Parameter prm = ps.GetParameterByName(prmObj.Name);
            if (prm == null)
            {
                prm = ps.CreateParameter();
                prm.Type = prmObj.ParamType;
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
            }
            // Saves only when the value differs, and only then sets _restartPbx, so writing the
            // same value again does nothing.
            if (!prm.Value.Equals(val))
            {
                prm.Value = val;
                prm.Save();
                _restartPbx = true;
            }
        }
        #endregion
        #region Save parameter
        /// <summary>
        /// Saves a single parameter in database
        /// </summary>
        /// <param name="textBox">TextBox</param>
        /// <param name="prmObj">ParameterObj</param>
        /// <param name="ps">PhoneSystem</param>
        private bool SaveParameter(TextBox textBox, ParameterObj prmObj, PhoneSystem ps)
        {
            // Uses the Parameter cached in the Tag by CheckAndLoadParam instead of a lookup. When
            // the Tag is null, a new parameter is created and cached, so repeated saves reuse it.
            // The Tag must be null or a Parameter.
            Parameter prm = null;
            if (textBox.Tag == null)
            {
                prm = ps.CreateParameter();
                prm.Type = prmObj.ParamType;
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
                textBox.Tag = prm;
            }
            else
            {
                prm = textBox.Tag as Parameter;
            }
            // Returns true only when the untrimmed text differs from the stored value and was
            // saved; callers use this to decide on reprovisioning.
            if (!prm.Value.Equals(textBox.Text))
            {
                prm.Value = textBox.Text;
                prm.Save();
                _restartPbx = true;
                return true;
            }
            return false;
        }
        #endregion
        #region Check or create parameter
        /// <summary>
        /// Check if parameter is null and create it
        /// </summary>
        /// <param name="prm">Parameter</param>
        /// <param name="prmObj">ParameterObj</param>
        /// <param name="ps">PhoneSystem</param>
        private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
        {

            // Only fills a null reference and saves nothing; the caller sets Value and calls Save.
            if (prm == null)
            {
                prm = ps.CreateParameter();
                prm.Type = prmObj.ParamType;
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
            }
        }
        #endregion
        #region Check and load parameter

        private void CheckAndLoadParam(TextBox textBox, ParameterObj paramObj, PhoneSystem ps)
        {
            // The Tag always receives the lookup result, so a null Tag means the parameter is not
            // yet in the database.
            Parameter parameter = ps.GetParameterByName(paramObj.Name);
            if (parameter != null)
            {
                textBox.Text = parameter.Value;
            }
            else
            {
                textBox.Text = paramObj.DefValue.ToString();
            }
            textBox.Tag = parameter;
        }
        #endregion
		#endregion
		#region Stun selectio checkbox event handler
		/// <summary>
		/// Stun options switch
		/// </summary>
		private void switchStunCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The server/port panel and the manual-address panel receive opposite flags, so the
			// two groups change state in opposite directions. SaveSettings relies on this through
			// pubIpCtcTextBox.Enabled.
			Utilities.DisableControls(PortsPanel.Controls, switchStunCheckBox.Checked);
			Utilities.DisableControls(turnOffStunPanel.Controls, !switchStunCheckBox.Checked);
		}
		#endregion
		#region Go Home
		/// <summary>
		/// Go to Settings View
		/// </summary>
		public void GoHome()
		{
			// Assumes this control sits five parents below the MainForm. If not, mForm is null and
			// setting the title fails after the view has already been swapped.
			MainForm mForm = Parent.Parent.Parent.Parent.Parent as MainForm;
			SettingsView view = new SettingsView(0);
			// A new SettingsView(0) replaces this control in its parent panel.
			Utilities.ControlToPanel(Parent as Panel, view);
            mForm.MainTitleLabel.Text = Language.GetTranslation("tree.setts");
		}
		#endregion
		#region CheckData
		/// <summary>
		/// Function that checks the data written in
		/// a TextBox
		/// </summary>
		/// <param name="label">Label</param>
		/// <param name="text">Text to check</param>
		/// <param name="displayErr">Sets to true if an error is found</param>
		public void CheckData(Label label, TextBox text, ref bool displayErr, params bool[] checkForPort)
		{
            // port is used only for the range test. The text must be non-empty and numeric per
            // Information.IsNumeric. Without a checkForPort argument it must also lie in 1..65535,
            // so "0" and "65536" fail while "5060" passes.
            int port = Utilities.StringToInt(text.Text);
            if (text.Text == String.Empty || !Information.IsNumeric(text.Text) ||
                        (checkForPort.Length == 0 && (port < 1 || port > 65535)))
            {
                Utilities.SetError(text, label);
                displayErr = true;
                return;
            }
			else if (text.BorderColor == System.Drawing.Color.Red)
			{
				// A red border marks an earlier failure and is cleared only when the field now
				// passes. displayErr is only ever set to true here, never reset.
				Utilities.ClearError(text, label);
			}
		}
		#endregion
		#region locIPComboBox selected index changed
		private void locIPComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Records that the selection changed; SaveSettings only tests this Tag for null.
			locIPComboBox.Tag = true;
		}
		#endregion
		#region Show button click event
		private void showPassButton_Click(object sender, EventArgs e)
		{
			// A null or false Tag means the password is masked. Each click flips the Tag,
			// switching between '\0', which shows the text, and '*', which masks it again.
			if (showPassButton.Tag == null || (bool)showPassButton.Tag == false)
			{
				tunnelPassTextBox.PasswordChar = '\0';
				showPassButton.Tag = true;
			}
			else
			{
				tunnelPassTextBox.PasswordChar = '*';
				showPassButton.Tag = false;
			}
		}
		#endregion
		#endregion
	}
}
