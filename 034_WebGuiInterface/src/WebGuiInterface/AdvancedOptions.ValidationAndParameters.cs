/*
 * Checks and saves the settings on the advanced options screen of the phone-system admin
 * interface. Each validator first clears the error marks on its group of text boxes. It then tests
 * the boxes in a fixed order and stops at the first bad one, showing a message and marking only
 * that box. Load and save helpers keep each setting's Parameter object in its text box's Tag, so a
 * later save reuses it or creates a new one when the Tag is null. Saving a park code also keeps a
 * matching park extension on _saveTenant in step with it. SetLogLevel turns a logging level into
 * levels, severities, file sizes and backup counts, and writes them into INI files for several
 * modules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using WebGuiInterface.Base_Controls;
using System.Net.Sockets;
using System.Threading;

using Timer = System.Timers.Timer;

using SOLLAVEX.Configuration;

using SOLLAVEX.PBXAPI;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;

namespace WebGuiInterface
{
    public partial class AdvancedOptions : BaseControl
    {
        /// <summary>
        /// Clears every dial-code error mark first, so a mark left by an earlier failed attempt
        /// does not stay on a box that is now correct. Each required box must be non-empty, match
        /// dialCodesRegex after trimming, and differ from every other dial-code box. The method
        /// returns false at the first failure, so each call marks at most one box.
        /// </summary>
        bool ValidateDialCodes()
        {
            Utilities.ClearError(parkCallTextBox, parkCallLabel);
            Utilities.ClearError(unparckTextBox, unparckLabel);
            Utilities.ClearError(pickUpCallTextBox, pickupCallLabel);
            Utilities.ClearError(profileStatusTextBox, profileStatusLabel);
            Utilities.ClearError(conToVoiceMTextBox, conToVoiceMLabel);
            Utilities.ClearError(setExtAvailTextBox, setExtAvailLabel);
            Utilities.ClearError(setExtAwayTextBox, setExtAwayLabel);
            Utilities.ClearError(logInQueueTextBox, logInQueueLabel);
            Utilities.ClearError(logOutExtTextBox, logOutExtLabel);
            Utilities.ClearError(paggingTextBox, paggingLabel);
            Utilities.ClearError(billCodeTextBox, billCodeLabel);
            Utilities.ClearError(outOfficeCodeTextBox, outOfficeCodeLabel);

            // The emptiness test uses the untrimmed text, so a box holding only spaces gets past
            // it and is judged by the regex on the trimmed, empty string.
            if (string.IsNullOrEmpty(parkCallTextBox.Text) || !dialCodesRegex.IsMatch(parkCallTextBox.Text.Trim()) || DuplicateDialCode(parkCallTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(parkCallTextBox, parkCallLabel);
                return false;
            }
            if (string.IsNullOrEmpty(unparckTextBox.Text) || !dialCodesRegex.IsMatch(unparckTextBox.Text.Trim()) || DuplicateDialCode(unparckTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(unparckTextBox, unparckLabel);
                return false;
            }
            if (string.IsNullOrEmpty(pickUpCallTextBox.Text) || !dialCodesRegex.IsMatch(pickUpCallTextBox.Text.Trim()) || DuplicateDialCode(pickUpCallTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(pickUpCallTextBox, pickupCallLabel);
                return false;
            }
            if (string.IsNullOrEmpty(profileStatusTextBox.Text) || !dialCodesRegex.IsMatch(profileStatusTextBox.Text.Trim()) || DuplicateDialCode(profileStatusTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(profileStatusTextBox, profileStatusLabel);
                return false;
            }
            if (string.IsNullOrEmpty(conToVoiceMTextBox.Text) || !dialCodesRegex.IsMatch(conToVoiceMTextBox.Text.Trim()) || DuplicateDialCode(conToVoiceMTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(conToVoiceMTextBox, conToVoiceMLabel);
                return false;
            }
            if (string.IsNullOrEmpty(setExtAvailTextBox.Text) || !dialCodesRegex.IsMatch(setExtAvailTextBox.Text.Trim()) || DuplicateDialCode(setExtAvailTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(setExtAvailTextBox, setExtAvailLabel);
                return false;
            }
            if (string.IsNullOrEmpty(setExtAwayTextBox.Text) || !dialCodesRegex.IsMatch(setExtAwayTextBox.Text.Trim()) || DuplicateDialCode(setExtAwayTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(setExtAwayTextBox, setExtAwayLabel);
                return false;
            }
            if (string.IsNullOrEmpty(logInQueueTextBox.Text) || !dialCodesRegex.IsMatch(logInQueueTextBox.Text.Trim()) || DuplicateDialCode(logInQueueTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(logInQueueTextBox, logInQueueLabel);
                return false;
            }
            if (string.IsNullOrEmpty(logOutExtTextBox.Text) || !dialCodesRegex.IsMatch(logOutExtTextBox.Text.Trim()) || DuplicateDialCode(logOutExtTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(logOutExtTextBox, logOutExtLabel);
                return false;
            }
            if (string.IsNullOrEmpty(paggingTextBox.Text) || !dialCodesRegex.IsMatch(paggingTextBox.Text.Trim()) || DuplicateDialCode(paggingTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(paggingTextBox, paggingLabel);
                return false;
            }
            if (string.IsNullOrEmpty(billCodeTextBox.Text) || !dialCodesRegex.IsMatch(billCodeTextBox.Text.Trim()) || DuplicateDialCode(billCodeTextBox))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(billCodeTextBox, billCodeLabel);
                return false;
            }
            // The out-of-office code is optional. An empty box passes, and a non-empty one gets
            // the same regex and duplicate checks as the required codes.
            if (!string.IsNullOrEmpty(outOfficeCodeTextBox.Text) && (!dialCodesRegex.IsMatch(outOfficeCodeTextBox.Text.Trim()) || DuplicateDialCode(outOfficeCodeTextBox)))
            {
                MessageBox.Show(Language.GetTranslation("adv.dial.gr1.errcode"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(outOfficeCodeTextBox, outOfficeCodeLabel);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Compares the trimmed text of the given box with each other dial-code box, skipping the
        /// box itself by reference, and returns true at the first equal value. For example, park
        /// "700" and pickup " 700 " count as duplicates because both trim to "700". When the
        /// out-of-office box is empty, it matches only a box whose trimmed text is also empty.
        /// </summary>
        private bool DuplicateDialCode(TextBox txtBox)
        {
            if (txtBox != parkCallTextBox && txtBox.Text.Trim() == parkCallTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != unparckTextBox && txtBox.Text.Trim() == unparckTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != pickUpCallTextBox && txtBox.Text.Trim() == pickUpCallTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != profileStatusTextBox && txtBox.Text.Trim() == profileStatusTextBox.Text.Trim())
            {
                return true;
            }

            if (txtBox != conToVoiceMTextBox && txtBox.Text.Trim() == conToVoiceMTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != setExtAvailTextBox && txtBox.Text.Trim() == setExtAvailTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != setExtAwayTextBox && txtBox.Text.Trim() == setExtAwayTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != logInQueueTextBox && txtBox.Text.Trim() == logInQueueTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != logOutExtTextBox && txtBox.Text.Trim() == logOutExtTextBox.Text.Trim())
            {
                return true;
            }

            if (txtBox != paggingTextBox && txtBox.Text.Trim() == paggingTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != billCodeTextBox && txtBox.Text.Trim() == billCodeTextBox.Text.Trim())
            {
                return true;
            }
            if (txtBox != outOfficeCodeTextBox && txtBox.Text.Trim() == outOfficeCodeTextBox.Text.Trim())
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Validates the six anti-hacking threshold boxes with the same clear-then-check-in-order
        /// pattern as ValidateDialCodes. Here the box is marked before the error message is shown,
        /// and the text is checked as typed, without trimming.
        /// </summary>
        bool ValidateAntiHack()
        {
            Utilities.ClearError(failAuthTextBox, valAuthLabel);
            Utilities.ClearError(blackListTextBox, valBlkLabel);
            Utilities.ClearError(securityGreenTextBox, valGreenLabel);
            Utilities.ClearError(securityAmberTextBox, valAmberLabel);
            Utilities.ClearError(securityRedTextBox, valredLabel);
            Utilities.ClearError(chalengeReqFailTextBox, chalengeTxtLabel);

            // The explicit empty-string test rejects a blank box whatever Utilities.NumericRegExp
            // would make of an empty input.
            if (failAuthTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(failAuthTextBox.Text))
            {
                Utilities.SetError(failAuthTextBox, valAuthLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (blackListTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(blackListTextBox.Text))
            {
                Utilities.SetError(blackListTextBox, valBlkLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (securityGreenTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(securityGreenTextBox.Text))
            {
                Utilities.SetError(securityGreenTextBox, valGreenLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (securityAmberTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(securityAmberTextBox.Text))
            {
                Utilities.SetError(securityAmberTextBox, valAmberLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (securityRedTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(securityRedTextBox.Text))
            {
                Utilities.SetError(securityRedTextBox, valredLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (chalengeReqFailTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(chalengeReqFailTextBox.Text))
            {
                Utilities.SetError(chalengeReqFailTextBox, chalengeTxtLabel);
                MessageBox.Show(Language.GetTranslation("adv.ahacking.emptystrerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the address is invalid, not when it is valid. A disabled box always
        /// counts as valid and its error mark is left as it is. A non-empty value passes if it
        /// matches either the domain pattern or the IP pattern.
        /// </summary>
        bool InvalidIP(TextBox textBox, Label label, bool allowEmpty)
        {
            if (!textBox.Enabled)
            {
                return false;
            }
            // An allowed empty value returns before the ClearError call at the end, so a mark set
            // by an earlier call stays visible.
            if (allowEmpty && textBox.Text == string.Empty)
            {
                return false;
            }
            if (!allowEmpty && textBox.Text == string.Empty)
            {
                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return true;
            }
            if (!Utilities.DomainRegex.IsMatch(textBox.Text) && !Utilities.IPValidatorRegex.IsMatch(textBox.Text))
            {
                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return true;
            }
            Utilities.ClearError(textBox, label);
            return false;
        }

        /// <summary>
        /// Matches two exact names and two prefixes, all case-sensitive. For example, "TIME_ZONE"
        /// matches but "time_zone" does not.
        /// </summary>
        private bool IsProvisioningPrm(Parameter prm)
        {
            return prm.Name.Equals("PBXPUBLICIP") ||
                prm.Name.Equals("SIPPORT") ||
                prm.Name.StartsWith("TIME_") ||
                prm.Name.StartsWith("PROVPRM_");
        }

        /// <summary>
        /// Records the chosen level in the log INI file, then picks one preset. "1" and "3" have
        /// their own presets, and every other string, including "2", falls to the default. The
        /// preset values are then written as output sections for each module, and finally into the
        /// tunnel INI file. The keepBackup argument controls backup counts in the log INI file, but
        /// the assistant config file's KeepBackup key comes from keepBackupCheckBox.
        /// </summary>
        private void SetLogLevel(string loggingLevel, int keepBackup)
        {
            int maxLogLevel, maxTraceLevel, maxMediaLogLevel, traceCallManegerFile, traceMediaServerFile, maxMediaTraceLevel;
            string cmLogSeverity = null, cmTraceSeverity = null, mediaTraceSeverity = null;
            const string LOG_FORMAT = "$ShortDT|$FileLine|$Severity$Level|$Subsystem|$Method:";
            const string TUNNELLOG_FORMAT = "$ShortDT|$FileLine|$Severity$Level|$Subsystem|$Method:$Term<br>";
            const string FAX_TRACE_FORMAT = "$ShortDT|$ThreadID|$FileLine:";

            string log_file = Path.Combine(Utilities.AppPath, Utilities.LogIni);
            string tasm_file = Path.Combine(Utilities.AppPath, "Bin\\brivolia.assistant.config.ini");

            IniFiles.WritePrivateProfileStr("General", ParameterDefinitions.LoggingLevel.Name, loggingLevel, log_file);

            // Preset summary for log level, trace level, media-server trace level and IVR trace
            // level. "1" gives 2, 8, 2 and 0. "3" gives 5, 20, 20 and 20, and is the only preset
            // that turns on the media-server trace output flag. The default gives 3, 10, 5 and 0.
            switch (loggingLevel)
            {
                case "1":
                    {
                        maxLogLevel = 2; maxTraceLevel = 8; maxMediaLogLevel = 0; traceCallManegerFile = 1; traceMediaServerFile = 0; maxMediaTraceLevel = 2;
                        cmLogSeverity = "Log Error Critical"; cmTraceSeverity = "Log Error Critical Debug Trace Message"; mediaTraceSeverity = "Log Error Critical Trace Debug";
                        IniFiles.WritePrivateProfileStr("Debug", "Level", "Error", tasm_file);
                        break;
                    }
                case "3":
                    {
                        maxLogLevel = 5; maxTraceLevel = 20; maxMediaLogLevel = 20; traceCallManegerFile = 1; traceMediaServerFile = 1; maxMediaTraceLevel = 20;
                        // The chained assignment makes the media trace severity identical to the
                        // call-manager trace severity in this preset. This adds "Message", which
                        // the other two presets leave out of the media severity.
                        cmLogSeverity = "Log Error Critical"; cmTraceSeverity = mediaTraceSeverity = "Log Error Critical Debug Trace Message";
                        IniFiles.WritePrivateProfileStr("Debug", "Level", "XTRA", tasm_file);
                        break;
                    }
                default:
                    {
                        maxLogLevel = 3; maxTraceLevel = 10; maxMediaLogLevel = 0; traceCallManegerFile = 1; traceMediaServerFile = 0; maxMediaTraceLevel = 5;
                        cmLogSeverity = "Log Error Critical"; cmTraceSeverity = "Log Error Critical Debug Trace Message"; mediaTraceSeverity = "Log Error Critical Trace Debug";
                        IniFiles.WritePrivateProfileStr("Debug", "Level", "Error", tasm_file);
                        break;
                    }
            }

            // Written separately from the switch because every preset shares it. Its value follows
            // the checkbox, not the keepBackup argument.
            IniFiles.WritePrivateProfileStr("Debug", "KeepBackup", keepBackupCheckBox.Checked ? "1" : "0", tasm_file);

            // The call-manager trace output flag is 1 in every preset, so its trace file stays
            // enabled. Its trace file is allowed 20480 KB against 2048 KB for its log file.
            SetOutputs("CallManager", log_file, traceCallManegerFile);
            SetLogFile("CallManager", "LogFile", log_file, "BRIVOLIAPhoneSystem.log", maxLogLevel, TUNNELLOG_FORMAT, cmLogSeverity, 2048, keepBackup);
            SetLogFile("CallManager", "TraceFile", log_file, "BRIVOLIAPhoneSystem.trace.log", maxTraceLevel, LOG_FORMAT, cmTraceSeverity, 20480, keepBackup);

            // Media-server outputs keep 5 backups whenever keepBackup is 1. Any other value passes
            // through unchanged, for example 0 stays 0.
            int mediaKeepBackup = keepBackup;
            if (mediaKeepBackup == 1)
                mediaKeepBackup = 5;

            SetOutputs("MediaServer", log_file, traceMediaServerFile);

            // At level "3" the media-server log file level is fixed at 1 instead of that preset's
            // maxLogLevel of 5. The trace file uses maxMediaTraceLevel in every case.
            if (loggingLevel.Equals("3"))
                SetLogFile("MediaServer", "LogFile", log_file, "BRIVOLIAMediaServer.log", 1, LOG_FORMAT, cmLogSeverity, 2048, mediaKeepBackup);
            else
                SetLogFile("MediaServer", "LogFile", log_file, "BRIVOLIAMediaServer.log", maxLogLevel, LOG_FORMAT, cmLogSeverity, 2048, mediaKeepBackup);
            SetLogFile("MediaServer", "TraceFile", log_file, "BRIVOLIAMediaServer.trace.log", maxMediaTraceLevel, LOG_FORMAT, cmTraceSeverity, 2048, mediaKeepBackup);

            // The IVR server, voice box manager, fax server and conference service outputs follow
            // the media-server trace flag. The IVR log file always keeps 1 backup regardless of
            // the argument. Their trace files use maxMediaLogLevel, which is 0 outside level "3".
            SetOutputs("brivoliaIvrserver", log_file, traceMediaServerFile);

            SetLogFile("brivoliaIvrserver", "LogFile", log_file, "dalvaTraServer.log", maxLogLevel, FAX_TRACE_FORMAT, cmLogSeverity, 2048, 1);
            // At level "3" this trace file may grow to 5102 KB, otherwise to 2048 KB. The voice
            // box manager below follows the same rule.
            if (loggingLevel.Equals("3"))
                SetLogFile("brivoliaIvrserver", "TraceFile", log_file, "dalvaTraServer.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 5102, keepBackup);
            else
                SetLogFile("brivoliaIvrserver", "TraceFile", log_file, "dalvaTraServer.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 2048, keepBackup);


            SetOutputs("VoiceBoxManager", log_file, traceMediaServerFile);
            SetLogFile("VoiceBoxManager", "LogFile", log_file, "BRIVOLIAVoiceBoxManager.log", maxLogLevel, FAX_TRACE_FORMAT, cmLogSeverity, 2048, keepBackup);
            if (loggingLevel.Equals("3"))
                SetLogFile("VoiceBoxManager", "TraceFile", log_file, "BRIVOLIAVoiceBoxManager.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 5102, keepBackup);
            else
                SetLogFile("VoiceBoxManager", "TraceFile", log_file, "BRIVOLIAVoiceBoxManager.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 2048, keepBackup);


            // Unlike the IVR and voice box trace files, the fax server and conference service
            // trace files use 5120 KB in every preset.
            SetOutputs("3CXFAXServer", log_file, traceMediaServerFile);
            SetLogFile("3CXFAXServer", "LogFile", log_file, "3CXFAXServer.log", maxLogLevel, FAX_TRACE_FORMAT, cmLogSeverity, 2048, keepBackup);
            SetLogFile("3CXFAXServer", "TraceFile", log_file, "3CXFAXServer.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 5120, keepBackup);

            SetOutputs("ConfService", log_file, traceMediaServerFile);
            SetLogFile("ConfService", "LogFile", log_file, "BRIVOLIAConfService.log", maxLogLevel, FAX_TRACE_FORMAT, cmLogSeverity, 2048, keepBackup);
            SetLogFile("ConfService", "TraceFile", log_file, "BRIVOLIAConfService.trace.log", maxMediaLogLevel, FAX_TRACE_FORMAT, cmTraceSeverity, 5120, keepBackup);

            // The tunnel logger gets the media severity and the general trace level. For example,
            // preset "1" writes Level 8 with the "Log Error Critical Trace Debug" severity.
            IniFiles.WritePrivateProfileStr("BRIVOLIATunnel\\Logger\\Outputs\\LogFile", "Severity", mediaTraceSeverity, Path.Combine(Utilities.AppPath, Utilities.TunnelIni));
            IniFiles.WritePrivateProfileStr("BRIVOLIATunnel\\Logger\\Outputs\\LogFile", "Level", maxTraceLevel.ToString(), Path.Combine(Utilities.AppPath, Utilities.TunnelIni));

        }

        /// <summary>
        /// Builds a section name such as "CallManager\Logger\Outputs\" and writes two flags into
        /// it. The LogFile output is always enabled with "1", and the TraceFile output is enabled
        /// or disabled by the given flag.
        /// </summary>
        void SetOutputs(string module, string filePath, int traceCallManegerFile)
        {
            module = Path.Combine(module, "Logger\\Outputs\\");
            IniFiles.WritePrivateProfileStr(module, "LogFile", "1", filePath);
            IniFiles.WritePrivateProfileStr(module, "TraceFile", traceCallManegerFile.ToString(), filePath);
        }

        /// <summary>
        /// Writes six keys into the section "&lt;module&gt;\Logger\Outputs\&lt;logStr&gt;", for
        /// example "MediaServer\Logger\Outputs\TraceFile". Numbers are written as decimal strings,
        /// and the size is in kilobytes.
        /// </summary>
        void SetLogFile(string module, string logStr, string filePath, string fileName, int level, string format, string severity, int maxFileSizeKb, int keepBackup)
        {
            string mainSagment = module + "\\Logger\\Outputs\\" + logStr;
            IniFiles.WritePrivateProfileStr(mainSagment, "Level", level.ToString(), filePath);
            IniFiles.WritePrivateProfileStr(mainSagment, "KeepBackup", keepBackup.ToString(), filePath);
            IniFiles.WritePrivateProfileStr(mainSagment, "MaxFileSizeKB", maxFileSizeKb.ToString(), filePath);
            IniFiles.WritePrivateProfileStr(mainSagment, "Severity", severity, filePath);
            IniFiles.WritePrivateProfileStr(mainSagment, "Format", format, filePath);
            IniFiles.WritePrivateProfileStr(mainSagment, "File", fileName, filePath);
        }

        /// <summary>
        /// Raises suggNo until no DN's Number equals its decimal string, and returns the result
        /// through the ref argument. For example, with DNs 100 and 101 and a start of 100, the
        /// checks reject 100 and 101 and stop at 102. The comparison is exact text, so a DN "0100"
        /// does not block 100. Each taken number adds one recursive call.
        /// </summary>
        private void GetNextSuggestedNumber(ref int suggNo, DN[] dns)
        {
            bool ok = true;
            foreach (DN dn in dns)
            {
                if (dn.Number == suggNo.ToString())
                {
                    ok = false;
                    break;
                }
            }
            if (!ok)
            {
                suggNo++;
                GetNextSuggestedNumber(ref suggNo, dns);
            }
        }

        /// <summary>
        /// Shows the stored value, or the definition's default when no parameter of that name
        /// exists. The Tag gets the found parameter or null, and a null Tag later makes
        /// SaveParameter create a new parameter.
        /// </summary>
        private void CheckAndLoadParam(TextBox textBox, ParameterObj paramObj, PhoneSystem ps)
        {
            Parameter t_param = ps.GetParameterByName(paramObj.Name);
            if (t_param != null)
                textBox.Text = t_param.Value;
            else
                textBox.Text = paramObj.DefValue.ToString();
            textBox.Tag = t_param;
        }

        /// <summary>
        /// Does nothing when prm is already set. Otherwise it looks the parameter up by name, or
        /// creates one with that name, and in both cases overwrites Type and Description from the
        /// definition. It never calls Save, so persisting is left to the caller.
        /// </summary>
        private void CheckAndCreateParam(ref Parameter prm, ParameterObj prmObj, PhoneSystem ps)
        {
            if (prm == null)
            {
                prm = ps.GetParameterByName(prmObj.Name);
                if (prm == null)
                {
                    prm = ps.CreateParameter();
                    prm.Name = prmObj.Name;
                }
                prm.Type = prmObj.ParamType;
                prm.Description = prmObj.Description;
            }
        }

        /// <summary>
        /// Returns true only when it saved something. Returns false when nothing changed or when an
        /// exception was caught and shown. Only the first element of createParkExt is read, and
        /// when it is true the box holds a park code whose park extension is kept in step with the
        /// parameter.
        /// </summary>
        private bool SaveParameter(TextBox textBox, ParameterObj prmObj, PhoneSystem ps, params bool[] createParkExt)
        {
            try
            {
                Parameter prm = null;

                // Storing the new parameter in the Tag makes the next save of this box update the
                // same object instead of creating another one.
                if (textBox.Tag == null)
                {
                    prm = ps.CreateParameter();
                    prm.Type = prmObj.ParamType;
                    prm.Name = prmObj.Name;
                    prm.Description = prmObj.Description;
                    textBox.Tag = prm;
                }
                else
                    prm = textBox.Tag as Parameter;

                // For a park code, a missing park extension forces a save even when the parameter
                // value did not change, so the extension is recreated.
                if ((!prm.Value.Equals(textBox.Text)) || (createParkExt.Length > 0 && createParkExt[0] && !ParkExtExists(textBox.Text)))
                {
                    // The extension numbered with the old value is deleted before the new one is
                    // looked up or created. For example, moving from "700" to "701" deletes the
                    // 700 extension, then finds or creates a 701 extension, sets its number and
                    // saves it.
                    if (createParkExt.Length > 0 && createParkExt[0])
                    {
                        // this is park ext. lets delete/update existing extensions also
                        DeleParkExt(prm.Value);
                        ParkExtension pext = FindOrCreateParkExt(textBox.Text);
                        pext.Number = textBox.Text;
                        pext.Save();
                    }

                    // The parameter is saved after the extension, so an exception from the
                    // extension steps reaches the catch before the parameter value changes.
                    prm.Value = textBox.Text;
                    prm.Save();
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Unlike the overload above, this one saves the given value rather than the box text,
        /// leaves the box text alone, returns nothing and lets exceptions reach the caller. It
        /// calls Save only when the value differs.
        /// </summary>
        private void SaveParameter(string newValue, TextBox textBox, ParameterObj prmObj, PhoneSystem ps)
        {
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
                prm = textBox.Tag as Parameter;

            if (!prm.Value.Equals(newValue))
            {
                prm.Value = newValue;
                prm.Save();
            }
        }

        /// <summary>
        /// Deletes only the first park extension whose number equals the value, and does nothing if
        /// none matches.
        /// </summary>
        private void DeleParkExt(string value)
        {
            ParkExtension[] exts = _saveTenant.GetParkExtensions();

            foreach (ParkExtension ext in exts)
            {
                if (ext.Number.Equals(value))
                {
                    ext.Delete();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first extension with that number, or a new extension from
        /// CreateParkExtension that the caller must number and save itself.
        /// </summary>
        private ParkExtension FindOrCreateParkExt(string value)
        {
            ParkExtension[] exts = _saveTenant.GetParkExtensions();

            foreach (ParkExtension ext in exts)
            {
                if (ext.Number.Equals(value))
                    return ext;
            }

            return _saveTenant.CreateParkExtension();
        }

        /// <summary>
        /// Fetches the tenant's park extensions again on each call, like the two helpers above, so
        /// it sees the list as it stands at that moment.
        /// </summary>
        private bool ParkExtExists(string value)
        {
            ParkExtension[] exts = _saveTenant.GetParkExtensions();

            foreach (ParkExtension ext in exts)
            {
                if (ext.Number.Equals(value))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first conference place marked as a gateway, or null when none is, including
        /// for an empty array.
        /// </summary>
        private ConferencePlaceExtension GetGatewayConference(ConferencePlaceExtension[] confPlaceExts)
        {
            foreach (ConferencePlaceExtension confPlaceExt in confPlaceExts)
            {
                if (confPlaceExt.IsGateway)
                    return confPlaceExt;
            }

            return null;
        }
        
        /// <summary>
        /// Expects this control to sit exactly five parents below the MainForm; the cast is used
        /// for the title update only. The settings view replaces this control inside its immediate
        /// parent panel.
        /// </summary>
        public void GoHome()
        {
            MainForm mainForm = Parent.Parent.Parent.Parent.Parent as MainForm;
            SettingsView setts = new SettingsView(S_TABS.SETTINGS);
            Utilities.ControlToPanel(Parent as Panel, setts);
            mainForm.MainTitleLabel.Text = Language.GetTranslation("tree.setts");
        }

        /// <summary>
        /// Only swaps the enabled state of the two certificate buttons, so that exactly one of them
        /// is available.
        /// </summary>
        private void saveCertButton_Click(object sender, EventArgs e)
        {
            delCertButton.Enabled = true;
            saveCertButton.Enabled = false;
        }

        /// <summary>
        /// Reverses the swap done by the save button's handler.
        /// </summary>
        private void delCertButton_Click(object sender, EventArgs e)
        {
            delCertButton.Enabled = false;
            saveCertButton.Enabled = true;
        }

        /// <summary>
        /// Enables the delete button when either the domain certificate or the domain key file
        /// exists for the selected interface, and the save button otherwise. Each text box is
        /// filled from the domain file or, failing that, from the temporary file (named
        /// "tempcert"/"tempkey" without an underscore). If neither file exists, the box keeps its
        /// earlier text.
        /// </summary>
        private void interfaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            StreamReader sr = null;
            try
            {
                string path = Path.Combine(Utilities.AppPath, Utilities.CertPath);
                // With nothing selected, SelectedItem is null, and the resulting exception is
                // handled by the catch below, which shows a message.
                string curInterface = interfaceComboBox.SelectedItem.ToString();

                delCertButton.Enabled =
                    File.Exists(Path.Combine(path, "domain_cert_" + curInterface + ".pem")) ||
                    File.Exists(Path.Combine(path, "domain_key_" + curInterface + ".pem"));
                saveCertButton.Enabled = !delCertButton.Enabled;

                string filePat = Path.Combine(path, "domain_cert_" + curInterface + ".pem");
                if (File.Exists(filePat))
                {
                    sr = new StreamReader(filePat);
                    certificateTextBox.Text = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    filePat = Path.Combine(path, "tempcert" + curInterface + ".pem");
                    if (File.Exists(filePat))
                    {
                        sr = new StreamReader(filePat);
                        certificateTextBox.Text = sr.ReadToEnd();
                        sr.Close();
                    }
                }

                filePat = Path.Combine(path, "domain_key_" + curInterface + ".pem");
                if (File.Exists(filePat))
                {
                    sr = new StreamReader(filePat);
                    keyTextBox.Text = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    filePat = Path.Combine(path, "tempkey" + curInterface + ".pem");
                    if (File.Exists(filePat))
                    {
                        sr = new StreamReader(filePat);
                        keyTextBox.Text = sr.ReadToEnd();
                        sr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Closes a reader left open by a failed read. sr may also be a reader that was
                // already closed, and closing it a second time is harmless.
                if (sr != null)
                    sr.Close();
                MessageBox.Show(Language.GetTranslation("adv.security.secgroup.loadcertificateerr") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Before a row is removed, its Parameter is added to the list held in the grid's Tag, so
        /// that Tag must already hold a List&lt;Parameter&gt;. The row is then dropped from
        /// _parametersRowsList whether or not it carried a Parameter.
        /// </summary>
        private void prmDataGridView_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Tag != null && e.Row.Tag is Parameter)
                (prmDataGridView.Tag as List<Parameter>).Add(e.Row.Tag as Parameter);
            _parametersRowsList.Remove(e.Row);
        }
    }
}
