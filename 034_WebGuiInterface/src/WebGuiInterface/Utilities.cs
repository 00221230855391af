using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using cmStatus;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using SOLLAVEX.Configuration;
using Control = System.Windows.Forms.Control;
using Group = SOLLAVEX.Configuration.Group;

namespace WebGuiInterface
{
    /// <summary>
    /// Shared static state and helpers of the management console: paths under the install folder,
    /// validation expressions, control helpers, and small configuration helpers the screens share.
    /// Members common with the user portal come from its two Utilities copies (027).
    /// </summary>
    public static class Utilities
    {
        public static Regex NumericRegExp = new Regex(@"^\d+$");
        public static Regex IPValidatorRegex = new Regex(PhoneDevice.RegexIP);
        public static Regex EmailRegEx = new Regex(Extension.RegexEmail);
        public static Regex MacAddrRegEx = new Regex(PhoneDevice.RegexMACAddress);
        public static Regex DomainRegex = new Regex(@"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,}$");
        public static Regex SipIDRegex = new Regex(@"^[a-zA-Z0-9_\-\.]+(@[a-zA-Z0-9_\-\.]+)?$");
        /// <summary>Matches names made of plain (ASCII) file-name characters only.</summary>
        public static Regex UnicodeCharsRegex = new Regex(@"^[a-zA-Z0-9_\-\. ]+$");

        public static int MaxFileSize = 1048576;
        public static bool DbServerInit = false;
        public static int SempTimeOut = 300;
        public static int WeakPassLen = 4;
        public static int GenPassLen = 10;
        public static int GenPinLen = 4;
        public static int MaxDidsPerSystem = 10000;
        public static int MaxDidsForSyncSave = 100;
        public static int MaxDidsInTree = 100;
        public static bool UseFLNameInLdapSerach = true;
        /// <summary>Next extension number to suggest; -1 until the first one is computed.</summary>
        public static int CurrentExtNo = -1;
        public static bool LicenceLoaded = false;
        public static Licence sLicence = new Licence();
        public static Dictionary<string, IconResourceHandle> ImgDict = new Dictionary<string, IconResourceHandle>();

        private static string appPath = string.Empty;
        private static Dictionary<string, string> langDict;
        private static Dictionary<string, string> cultureCodeDict = new Dictionary<string, string>();
        private static readonly object lockObj = new object();
        private static readonly Random random = new Random();

        public static int CurrentTenant { get { return 0; } }
        public static int DistBtCtrls { get { return 7; } }

        #region Paths
        /// <summary>
        /// The install folder: the APPPATH parameter, else the registry value AppPath; looked up
        /// once and cached.
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (appPath == string.Empty)
                {
                    Parameter parameter = PhoneSystem.Root.GetParameterByName("APPPATH");
                    if (parameter != null && !string.IsNullOrEmpty(parameter.Value))
                        appPath = parameter.Value;
                    else
                        appPath = AppRootPath;
                }
                return appPath;
            }
        }

        /// <summary>The install folder from the registry, without asking the configuration server.</summary>
        public static string AppRootPath
        {
            get
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");
                string path = regKey == null ? null : regKey.GetValue("AppPath") as string;
                return path ?? string.Empty;
            }
        }

        public static string AppIniFile { get { return @"Bin\BRIVOLIAPhoneSystem.ini"; } }
        public static string TunnelIni { get { return @"Bin\BRIVOLIATunnel.ini"; } }
        public static string LogIni { get { return @"Bin\BRIVOLIAPhoneSystem.ini"; } }
        public static string LicPath { get { return @"Bin\license\BRIVOLIALicense.bin"; } }
        public static string CertPath { get { return @"Bin\certificates"; } }
        public static string PromptsSet { get { return @"Data\Ivr\Prompts\Sets"; } }
        public static string PromptsDir { get { return @"Data\Ivr\Prompts"; } }
        public static string ProvisioningPath { get { return @"Data\Http\Interface\provisioning"; } }
        public static string LogsDir { get { return @"Data\Logs"; } }
        public static string LangPath { get { return @"Data\Http\includes"; } }
        public static string TemplatesPath { get { return @"Data\Templates"; } }
        public static string ExtVoiceMailSet { get { return @"Data\Ivr\Voicemail\Data"; } }
        public static string AssistantStore { get { return @"Data\Http\Interface\assistant"; } }

        /// <summary>Where update packages are looked for: the INI's [General] UpdateServer base.</summary>
        public static string UpdatesPath
        {
            get
            {
                return IniFiles.GetPrivateProfileSectString("General", "UpdateServer", Path.Combine(AppRootPath, AppIniFile),
                    "https://www.updates.example/downloads/v" + BigVersionNumber);
            }
        }

        /// <summary>The major version of the VERSION parameter (the part before the first dot).</summary>
        public static string BigVersionNumber
        {
            get
            {
                Parameter version = PhoneSystem.Root.GetParameterByName("VERSION");
                if (version == null || string.IsNullOrEmpty(version.Value))
                    return string.Empty;
                return version.Value.Split('.')[0];
            }
        }
        #endregion

        #region Licence
        /// <summary>An inactive licence counts as the free edition.</summary>
        public static bool IsFreeVersion
        {
            get { return (!sLicence.IsEnabled() || sLicence.IsFreeVersion()); }
        }

        /// <summary>Call-centre edition: a valid, enabled licence that is not the free one.</summary>
        public static bool IsCCE()
        {
            return sLicence.IsValid() && !IsFreeVersion;
        }
        #endregion

        #region Languages
        /// <summary>
        /// Language name to file name, from languages.xml under LangPath; setting any value clears
        /// the cache so the next read reloads.
        /// </summary>
        public static Dictionary<string, string> AvLAnguages
        {
            get
            {
                lock (lockObj)
                {
                    if (langDict == null)
                    {
                        langDict = new Dictionary<string, string>();
                        cultureCodeDict = new Dictionary<string, string>();
                        string langDir = Path.Combine(AppPath, LangPath);
                        string sPath = Path.Combine(langDir, "languages.xml");
                        if (File.Exists(sPath))
                        {
                            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(sPath);
                            foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
                            {
                                if (node.NodeType != System.Xml.XmlNodeType.Element || langDict.ContainsKey(node.Name))
                                    continue;
                                langDict[node.Name] = node.InnerText.Trim();
                                if (node.Attributes["culture"] != null)
                                    cultureCodeDict[node.Attributes["culture"].Value] = node.Name;
                            }
                        }
                    }
                    return langDict;
                }
            }
            set
            {
                lock (lockObj)
                {
                    langDict = null;
                }
            }
        }

        /// <summary>Culture code to language name; filled when AvLAnguages is read.</summary>
        public static Dictionary<string, string> CultureDict
        {
            get { return cultureCodeDict; }
        }
        #endregion

        #region Controls
        /// <summary>Shows ctrl alone in the panel, filling it; the screens it replaces are disposed.</summary>
        public static void ControlToPanel(Panel panel, Control ctrl)
        {
            if (ctrl != null)
            {
                Control[] replaced = new Control[panel.Controls.Count];
                panel.Controls.CopyTo(replaced, 0);
                panel.Controls.Clear();
                ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.Controls.Add(ctrl);
                foreach (Control old in replaced)
                    if (old != ctrl)
                        old.Dispose();
            }
        }

        public static void DisableControls(Control.ControlCollection controlArr, bool disable)
        {
            foreach (Control ctrl in controlArr)
                DisableControl(ctrl, disable);
        }

        /// <summary>
        /// Called with no flag it disables the control; only an explicit false enables it. A
        /// container is not changed itself, only the controls inside it.
        /// </summary>
        public static void DisableControl(Control ctrl, params bool[] disable)
        {
            bool enable = disable.Length > 0 && !disable[0];
            Color fg = enable ? Color.Black : SystemColors.ControlDark;
            Color bk = enable ? Color.White : SystemColors.ControlLight;

            if (ctrl.Controls.Count > 0 && !(ctrl is System.Windows.Forms.UpDownBase) && !(ctrl is System.Windows.Forms.ComboBox))
            {
                DisableControls(ctrl.Controls, !enable);
                return;
            }
            else if (!(ctrl is System.Windows.Forms.PictureBox))
            {
                ctrl.Enabled = enable;
            }

            if (ctrl is System.Windows.Forms.Label)
            {
                ctrl.ForeColor = fg;
            }
            else if (!(ctrl is System.Windows.Forms.PictureBox) && !(ctrl is System.Windows.Forms.ButtonBase && !(ctrl is System.Windows.Forms.RadioButton) && !(ctrl is System.Windows.Forms.CheckBox)))
            {
                if (ctrl is System.Windows.Forms.RadioButton || (ctrl is System.Windows.Forms.CheckBox && ctrl.Text != string.Empty))
                    ctrl.ForeColor = fg;
                else
                    ctrl.BackColor = bk;
            }
        }

        /// <summary>Marks a field in error: red caption, red border, focus.</summary>
        public static void SetError(Control box, Control caption)
        {
            caption.ForeColor = Color.Red;
            box.Focus();
            box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            box.BorderWidth = 2;
            box.BorderColor = Color.Red;
        }

        /// <summary>Removes the red marks SetError left; other borders stay as they are.</summary>
        public static void ClearError(Control box, Control caption)
        {
            if (box.BorderColor == Color.Red)
            {
                caption.ForeColor = Color.Black;
                box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                box.BorderWidth = 1;
                box.BorderColor = Color.Black;
            }
        }

        public static void HighlightTxtBox(System.Windows.Forms.TextBox box)
        {
            box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            box.BorderWidth = 2;
            box.BorderColor = Color.Red;
        }

        /// <summary>Selects the first address of the list when nothing is selected.</summary>
        public static void SelectDefIp(System.Windows.Forms.ComboBox comboBox)
        {
            if (comboBox.SelectedItem == null && comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        /// <summary>Items ordered by their display text.</summary>
        public static int CompareComboItems<T>(T x, T y)
        {
            return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Selects the node of the given kind in the main tree (which opens its screen); false when
        /// the tree has no such node.
        /// </summary>
        public static bool ChangeTreeSel(Control ctrl, NodeType nodeType)
        {
            MainForm mainForm = Context.MainForm as MainForm;
            if (mainForm == null || mainForm.mainTreeView == null)
                return false;
            System.Windows.Forms.TreeNode node = FindNode(mainForm.mainTreeView.Nodes, nodeType);
            if (node == null)
                return false;
            mainForm.mainTreeView.SelectedNode = null;
            mainForm.mainTreeView.SelectedNode = node;
            return true;
        }

        /// <summary>Goes back to the default screen (extension status).</summary>
        public static void GoToTheDefPage(Control ctrl)
        {
            ChangeTreeSel(ctrl, NodeType.LineStatus);
        }

        private static System.Windows.Forms.TreeNode FindNode(System.Windows.Forms.TreeNodeCollection nodes, NodeType nodeType)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                NodeTag tag = node.Tag as NodeTag;
                if (tag != null && tag.TypeOfNode == nodeType)
                    return node;
                System.Windows.Forms.TreeNode found = FindNode(node.Nodes, nodeType);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Refresh period of the tree while a status screen is closed, in ms.</summary>
        public static int TreeTimeout()
        {
            return 4000;
        }

        /// <summary>Refresh period while a status screen shows the active calls, in ms.</summary>
        public static int ActivCallsTimeout()
        {
            return 2000;
        }
        #endregion

        #region Conversions
        /// <summary>int.MinValue for a null, empty or non-numeric input.</summary>
        public static int StringToInt(string str)
        {
            int val;
            if (str == null || !int.TryParse(str.Trim(), out val))
                return int.MinValue;
            return val;
        }

        /// <summary>long.MinValue for a null, empty or non-numeric input.</summary>
        public static long StringToLong(string str)
        {
            long val;
            if (str == null || !long.TryParse(str.Trim(), out val))
                return long.MinValue;
            return val;
        }

        public static string ToHexString(byte[] bta)
        {
            StringBuilder sb = new StringBuilder(bta.Length * 2);
            foreach (byte b in bta)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public static byte[] FromHexString(string shexstr)
        {
            shexstr = shexstr.Trim();
            byte[] barOut = new byte[shexstr.Length / 2];
            for (int i = 0; i + 1 < shexstr.Length; i += 2)
                barOut[i / 2] = byte.Parse(shexstr.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            return barOut;
        }

        /// <summary>Orders DIDs numerically when both are numbers, else as text.</summary>
        public static int DIDComparer(string x, string y)
        {
            long lx = StringToLong(x), ly = StringToLong(y);
            if (lx != long.MinValue && ly != long.MinValue)
                return lx.CompareTo(ly);
            return string.Compare(x, y, StringComparison.Ordinal);
        }

        /// <summary>A subnet mask: four octets whose bits are ones followed by zeros.</summary>
        public static bool MaskIsCorrect(string mask)
        {
            IPAddress address;
            if (!IPValidatorRegex.IsMatch(mask) || !IPAddress.TryParse(mask, out address))
                return false;
            byte[] bytes = address.GetAddressBytes();
            uint bits = (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
            return (~bits & (~bits + 1)) == 0;
        }
        #endregion

        #region Generators
        public static string GeneratePin(int length)
        {
            StringBuilder sb = new StringBuilder();
            lock (random)
                for (int i = 0; i < length; i++)
                    sb.Append(random.Next(10));
            return sb.ToString();
        }

        public static string GenerateRandomPassword(int length)
        {
            const string chars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            StringBuilder sb = new StringBuilder();
            lock (random)
                for (int i = 0; i < length; i++)
                    sb.Append(chars[random.Next(chars.Length)]);
            return sb.ToString();
        }

        /// <summary>
        /// Writes the company phonebook the phones download (phonebook.xml in the provisioning
        /// folder): the tenant's phonebook entries and, when withExtensions, its extensions.
        /// </summary>
        public static void GeneratePhonebook(object sender, bool withExtensions = true)
        {
            Tenant tenant = PhoneSystem.Root.GetTenants()[CurrentTenant];
            string dir = Path.Combine(AppPath, ProvisioningPath);
            Directory.CreateDirectory(dir);
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(Path.Combine(dir, "phonebook.xml"), Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartElement("phonebook");
                foreach (PhoneBookEntry entry in tenant.GetPhoneBookEntries())
                    WriteEntry(writer, entry.FirstName + " " + entry.LastName, entry.PhoneNumber);
                if (withExtensions)
                    foreach (Extension ext in tenant.GetExtensions())
                        WriteEntry(writer, ext.FirstName + " " + ext.LastName, ext.Number);
                writer.WriteEndElement();
            }
        }

        private static void WriteEntry(System.Xml.XmlTextWriter writer, string name, string number)
        {
            writer.WriteStartElement("entry");
            writer.WriteElementString("name", name.Trim());
            writer.WriteElementString("number", number);
            writer.WriteEndElement();
        }
        #endregion

        #region Configuration helpers
        /// <summary>
        /// Creates the property as Internal if absent and saves only when the value changes;
        /// true when something was saved. refreshOnCreate reloads the number after a new property
        /// (callers that save many numbers in a row pass false).
        /// </summary>
        public static bool CreateOrUpdateProp(DN ext, string newVal, ParameterObj prmObj, bool refreshOnCreate = true)
        {
            DNProperty prmDN = ext.GetPropertyByName(prmObj.Name);
            bool bCreated = false;
            if (prmDN == null)
            {
                prmDN = ext.CreateProperty();
                prmDN.Name = prmObj.Name;
                prmDN.Description = prmObj.Description;
                prmDN.Type = PropertyType.Internal;
                bCreated = true;
            }
            if (prmDN.Value != newVal)
            {
                prmDN.Value = newVal;
                prmDN.Save();
                if (bCreated && refreshOnCreate)
                    ext.Refresh();
                return true;
            }
            return false;
        }

        /// <summary>The number of the operator extension (OPERATOR parameter), empty if unset.</summary>
        public static string GetOperatorExtension()
        {
            Parameter op = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.OperatorExt.Name);
            return op == null || op.Value == null ? string.Empty : op.Value;
        }

        public static void SetDestForRule(ExternalLineRule extLineRule, object value)
        {
            if (extLineRule.Forward.To != DestinationType.FWD_EXTERNAL &&
                    extLineRule.Forward.To != DestinationType.NO_FORWARD)
            {
                extLineRule.Forward.Internal = value as DN;
            }
            else if (extLineRule.Forward.To == DestinationType.FWD_EXTERNAL)
            {
                extLineRule.Forward.External = Convert.ToString(value);
            }
        }

        public static void SetDestForExtRule(ExtensionRule extLineRule, DestinationType dest, object value)
        {
            switch (dest)
            {
                case DestinationType.FWD_EXTERNAL:
                case DestinationType.FWD_EXTERNAL_UNKNOWN:
                case DestinationType.NO_FORWARD:
                case DestinationType.CONFERENCE:
                    if (dest != DestinationType.NO_FORWARD)
                        extLineRule.Forward.External = value.ToString();
                    break;
                default:
                    if (value is string)
                        extLineRule.Forward.External = (string)value;
                    else
                        extLineRule.Forward.Internal = value as DN;
                    break;
            }
            extLineRule.Forward.To = dest;
        }

        public static List<HourRangeLocal> GetHoursRangeLocal(HoursRange[] arr)
        {
            List<HourRangeLocal> lstHrsLocal = new List<HourRangeLocal>();
            for (int i = 0; i < arr.Length; i++)
                lstHrsLocal.Add(new HourRangeLocal(arr[i].StartTime, arr[i].EndTime, arr[i].DayOfWeek));
            return lstHrsLocal;
        }

        /// <summary>The ranges of the list as configuration objects (null entries are markers, skipped).</summary>
        public static HoursRange[] CreateHoursRange(List<HourRangeLocal> hoursRangeList, ExternalLineRule rule)
        {
            Tenant tenant = PhoneSystem.Root.GetTenants()[CurrentTenant];
            List<HoursRange> ranges = new List<HoursRange>();
            foreach (HourRangeLocal local in hoursRangeList)
            {
                if (local == null)
                    continue;
                HoursRange range = tenant.CreateHoursRange();
                range.DayOfWeek = local.dayOfWeek;
                range.StartTime = local.StratTime;
                range.EndTime = local.EndTime;
                ranges.Add(range);
            }
            return ranges.ToArray();
        }

        /// <summary>
        /// The line's inbound rules by DID: First the office-hours rule, Second the out-of-office
        /// rule (either may be null).
        /// </summary>
        public static List<Pair<ExternalLineRule, ExternalLineRule>> GetInboundRules(ExternalLine line)
        {
            List<Pair<ExternalLineRule, ExternalLineRule>> list = new List<Pair<ExternalLineRule, ExternalLineRule>>();
            Dictionary<string, Pair<ExternalLineRule, ExternalLineRule>> byDid = new Dictionary<string, Pair<ExternalLineRule, ExternalLineRule>>();
            foreach (ExternalLineRule rule in line.RoutingRules)
            {
                string did = rule.Data ?? string.Empty;
                Pair<ExternalLineRule, ExternalLineRule> pair;
                if (!byDid.TryGetValue(did, out pair))
                {
                    pair = new Pair<ExternalLineRule, ExternalLineRule>(null, null);
                    byDid[did] = pair;
                    list.Add(pair);
                }
                bool outOfOffice = rule.Conditions.Hours != null &&
                    (rule.Conditions.Hours.Type == RuleHoursType.OutOfOfficeHours || rule.Conditions.Hours.Type == RuleHoursType.OutOfSpecificHours);
                if (outOfOffice)
                    pair.Second = rule;
                else
                    pair.First = rule;
            }
            return list;
        }

        public static int GetDidCount(ExternalLine line)
        {
            return GetDidCount(new ExternalLine[] { line });
        }

        /// <summary>How many DIDs (distinct rule data) the lines hold.</summary>
        public static int GetDidCount(ExternalLine[] lines)
        {
            int count = 0;
            foreach (ExternalLine line in lines)
            {
                foreach (Pair<ExternalLineRule, ExternalLineRule> pair in GetInboundRules(line))
                {
                    ExternalLineRule rule = pair.First ?? pair.Second;
                    if (rule != null && !string.IsNullOrEmpty(rule.Data))
                        count++;
                }
            }
            return count;
        }

        /// <summary>The DID nodes under parent that belong to the line, by DID.</summary>
        public static Dictionary<string, Gizmox.WebGUI.Forms.TreeNode> GetDidDict(Gizmox.WebGUI.Forms.TreeNode parent, DN line)
        {
            Dictionary<string, Gizmox.WebGUI.Forms.TreeNode> dict = new Dictionary<string, Gizmox.WebGUI.Forms.TreeNode>();
            ExternalLine extLine = line as ExternalLine;
            if (extLine == null)
                return dict;
            foreach (System.Windows.Forms.TreeNode node in parent.Nodes)
            {
                NodeTag tag = node.Tag as NodeTag;
                ExternalLineRule rule = tag == null ? null : tag.NodeValue as ExternalLineRule;
                if (rule == null)
                    continue;
                foreach (ExternalLineRule lineRule in extLine.RoutingRules)
                {
                    if (lineRule.Equals(rule))
                    {
                        dict[rule.Data ?? string.Empty] = node as Gizmox.WebGUI.Forms.TreeNode;
                        break;
                    }
                }
            }
            return dict;
        }

        /// <summary>Extension number to the group that holds it.</summary>
        public static Dictionary<string, Group> GetGroupExtDict(Tenant tenant)
        {
            Dictionary<string, Group> dict = new Dictionary<string, Group>();
            foreach (Group group in tenant.GetExtensionGroups())
                foreach (DN member in group.Members)
                    if (member is Extension && !dict.ContainsKey(member.Number))
                        dict.Add(member.Number, group);
            return dict;
        }

        /// <summary>True when some inbound rule of the tenant routes to the extension.</summary>
        public static bool HasDeflectSupport(Extension ext)
        {
            if (ext == null)
                return false;
            foreach (ExternalLine extLine in PhoneSystem.Root.GetTenants()[CurrentTenant].GetExternalLines())
                foreach (ExternalLineRule rule in extLine.RoutingRules)
                    if (rule.Forward.Internal == ext)
                        return true;
            return false;
        }

        /// <summary>
        /// Gives the extension the five forwarding profiles (any it lacks) and makes the one of
        /// status current.
        /// </summary>
        public static void CreateDefProfiles(Extension ext, ExtProfileStatus status)
        {
            string[] names = { ProfileNames.AvailableProfile, ProfileNames.AwayProfile, ProfileNames.OutOfficeProfile, ProfileNames.Custom1Profile, ProfileNames.Custom2Profile };
            List<FwdProfile> profiles = new List<FwdProfile>(ext.FwdProfiles);
            foreach (string name in names)
            {
                if (profiles.Exists(p => p.Name == name))
                    continue;
                FwdProfile profile = ext.CreateFwdProfile(name);
                profile.Save();
                profiles.Add(profile);
            }
            ext.CurrentProfile = profiles.Find(p => p.Name == names[(int)status]);
            ext.Save();
        }
        #endregion

        #region Provisioning
        /// <summary>Deletes the phone's provisioning files (named after its MAC address).</summary>
        public static void DeleteProvFiles(string templateFile, string mac, Extension ext)
        {
            DeleteProvFiles(templateFile, mac, ext == null ? string.Empty : ext.Number);
        }

        public static void DeleteProvFiles(string templateFile, string mac, string extNumber)
        {
            if (string.IsNullOrEmpty(mac))
                return;
            string dir = Path.Combine(AppPath, ProvisioningPath);
            if (!Directory.Exists(dir))
                return;
            string macName = mac.Replace(":", string.Empty).Replace("-", string.Empty).ToLowerInvariant();
            foreach (string file in Directory.GetFiles(dir))
                if (Path.GetFileName(file).ToLowerInvariant().Contains(macName))
                    File.Delete(file);
        }

        /// <summary>Re-provisions every extension's phones (and the phonebook when asked).</summary>
        public static void ReprovisionExts(bool phonebook)
        {
            foreach (Extension ext in PhoneSystem.Root.GetTenants()[CurrentTenant].GetExtensions())
            {
                if (ext.PhoneDevices.Length == 0)
                    continue;
                SOLLAVEX.Configuration.Templates.PhoneDevice.LocalPhoneDevice device =
                    SOLLAVEX.Configuration.Templates.PhoneDevice.LocalPhoneDevice.GetPhoneDevice(ext);
                if (device != null)
                    device.Save();
            }
            if (phonebook)
                GeneratePhonebook(null);
        }

        /// <summary>Uploads a configuration file to the gateway's web interface (HTTP PUT to /config).</summary>
        public static void SendSangomaConfFile(string pathOrConfig, string host)
        {
            byte[] data = File.Exists(pathOrConfig) ? File.ReadAllBytes(pathOrConfig) : Encoding.UTF8.GetBytes(pathOrConfig);
            using (WebClient client = new WebClient())
                client.UploadData("http://" + host + "/config", "PUT", data);
        }
        #endregion

        #region Services, network, logs
        public static string[] LocalIps
        {
            get
            {
                List<string> ips = new List<string>();
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                    foreach (UnicastIPAddressInformation addr in nic.GetIPProperties().UnicastAddresses)
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork && !ips.Contains(addr.Address.ToString()))
                            ips.Add(addr.Address.ToString());
                return ips.ToArray();
            }
        }

        public static SOLLAVEX.PBXAPI.PBXConnection CreatePbxConn()
        {
            return new SOLLAVEX.PBXAPI.PBXConnection();
        }

        /// <summary>Stops the Windows service (if running) and starts it again.</summary>
        public static void RestartService(string serviceName)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
        }

        /// <summary>Answer handler of the restart question: Yes restarts the tunnel service.</summary>
        public static void RestartTunnel(object sender, EventArgs e)
        {
            RestartOnYes(sender, ServicesNames.TunnelingProxy);
        }

        /// <summary>Answer handler of the restart question: Yes restarts the fax service.</summary>
        public static void RestartFax(object sender, EventArgs e)
        {
            RestartOnYes(sender, ServicesNames.FaxServer);
        }

        private static void RestartOnYes(object sender, string serviceName)
        {
            System.Windows.Forms.Form form = sender as System.Windows.Forms.Form;
            if (form == null || form.DialogResult != System.Windows.Forms.DialogResult.Yes)
                return;
            try
            {
                RestartService(serviceName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + " Error: " + ex.Message,
                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Writes to the system event log; where there is none, to the trace.</summary>
        public static void WriteSysLog(string message, EventLogEntryType type)
        {
            try
            {
                EventLog.WriteEntry("BRIVOLIA Phone System Management Console", message, type);
            }
            catch
            {
                Trace.WriteLine(message);
            }
        }

        /// <summary>
        /// Writes key=value in section when it differs from what the file holds (or from def when
        /// the key is absent); needSaveIni tells that something was written.
        /// </summary>
        public static void WritePrivateProfileStr(string section, string key, string value, string iniPath, ref bool sectionCreated, ref bool needSaveIni, string def = "")
        {
            string current = IniFiles.GetPrivateProfileSectString(section, key, iniPath, def);
            if (current == value)
                return;
            IniFiles.WritePrivateProfileStr(section, key, value, iniPath);
            sectionCreated = true;
            needSaveIni = true;
        }

        public static void WriteFile(ref ZipInputStream s, string filePath)
        {
            Stream stream = s;
            WriteFile(ref stream, filePath);
        }

        /// <summary>Copies the rest of the stream (a download or the current zip entry) into the file.</summary>
        public static void WriteFile(ref Stream s, string filePath)
        {
            using (FileStream fileWriter = File.Create(filePath))
            {
                byte[] data = new byte[2048];
                int size;
                while ((size = s.Read(data, 0, data.Length)) > 0)
                    fileWriter.Write(data, 0, size);
            }
        }

        /// <summary>Writes the file's bytes into the zip entry the caller has put.</summary>
        public static void WriteToZipFile(ZipOutputStream zipStream, string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                fs.CopyTo(zipStream);
        }

        /// <summary>
        /// Sends the extension's welcome mail (its number, authentication and voicemail PIN)
        /// through the mail server of the settings.
        /// </summary>
        public static void SendMailToExt(Extension ext)
        {
            PhoneSystem ps = PhoneSystem.Root;
            string server = ParamValue(ps, ParameterDefinitions.MailServer);
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(ext.EmailAddress))
                return;
            int port = StringToInt(ParamValue(ps, ParameterDefinitions.MailPort));
            SmtpClient client = new SmtpClient(server, port > 0 ? port : 25);
            string user = ParamValue(ps, ParameterDefinitions.MailSvUser);
            if (!string.IsNullOrEmpty(user))
                client.Credentials = new NetworkCredential(user, ParamValue(ps, ParameterDefinitions.MailSvPass));
            string body = string.Format("Extension: {0}\r\nName: {1} {2}\r\nAuthentication ID: {3}\r\nAuthentication password: {4}\r\nVoicemail PIN: {5}\r\n",
                ext.Number, ext.FirstName, ext.LastName, ext.AuthID, ext.AuthPassword, ext.VMPIN);
            using (MailMessage message = new MailMessage(ParamValue(ps, ParameterDefinitions.ReplyAddr), ext.EmailAddress,
                "Your extension " + ext.Number, body))
                client.Send(message);
        }

        private static string ParamValue(PhoneSystem ps, ParameterObj prm)
        {
            Parameter p = ps.GetParameterByName(prm.Name);
            return p == null ? string.Empty : p.Value;
        }
        #endregion
    }

    /// <summary>Two values kept together (First, Second).</summary>
    public class Pair<T, U>
    {
        public Pair(T first, U second)
        {
            First = first;
            Second = second;
        }

        public T First { get; set; }
        public U Second { get; set; }
    }
}
