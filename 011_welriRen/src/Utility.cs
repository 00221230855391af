/*
 * Holds the helpers a setup or configuration tool uses around a phone system installation. A
 * static constructor reads the tenant, instance ID and database port from an ini file beside the
 * executing assembly. From these it derives the data folder name and the registry path, and for a
 * tenant it adds suffixes to the names in ServiceNames; RegPath, OpenPhoneSystemRegKey and
 * StartService later depend on those values. Other members write ini and XML settings under the
 * installation path, create default forwarding profiles, generate random passwords and PINs, and
 * write a tenant's phone book as one CSV file and six XML files. Log appends timestamped lines
 * under AppPath and swallows its own errors.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Text;
using SOLLAVEX;
using SOLLAVEX.Configuration;
using System.IO;
using System.Xml;
using GenericUtilsNet;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// All state is static and is set either by the static constructor or on the first read of a
    /// lazy property, so callers need no instance and no setup call.
    /// </summary>
    internal static class Utility
    {
        internal const string MainIniFName = "BRIVOLIAPhoneSystem.ini";
        internal const string MainReg32Path = @"SOFTWARE\BRIVOLIA";
        internal const string MainReg64Path = @"SOFTWARE\Wow6432Node\BRIVOLIA";
        internal const string CompanyName = "BRIVOLIA";
        internal const string ProductName = "PhoneSystem";
        /// <summary>
        /// This path is relative to AppPath, and Log joins the two for every line it writes.
        /// </summary>
        internal static readonly string RelLogPath = System.IO.Path.Combine(System.IO.Path.Combine("Data", "Logs"), "welriRenLog.log");
        internal const string DBConfRelPath = @"Data\DB\postgresql.conf";
        /// <summary>
        /// Cache for FQDN; it stays null until the first read, and after that the host and domain
        /// names are not queried again.
        /// </summary>
        private static string s_fqdn = null;
        /// <summary>
        /// An empty value means the path has not been looked up yet; the AppPath getter fills it
        /// from the installation path on first read.
        /// </summary>
        private static string _appPath = string.Empty;
        private static string st_tenantName;
        private static string st_DataDirName;
        /// <summary>
        /// This is assigned only at the end of the static constructor's try block, so it stays null
        /// if an earlier step there throws.
        /// </summary>
        private static string st_RegPath;
        private static string st_DBPort;
        private static string st_instanceID;

        /// <summary>
        /// Defaults are set first, so the fields keep usable values if the ini file is absent or a
        /// later step throws. Without a tenant, the data folder is "BRIVOLIA" and the registry key
        /// is "PhoneSystem".
        /// </summary>
        static Utility()
        {
            try
            {
                st_tenantName = string.Empty;
                st_instanceID = string.Empty;
                st_DBPort = "5480";
                st_DataDirName = CompanyName;
                // The ini path is the folder of the executing assembly joined with MainIniFName,
                // while the write helpers below use the Bin folder of the installation path.
                string iniPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), MainIniFName);
                if (System.IO.File.Exists(iniPath))
                {
                    st_tenantName = IniFile.GetKeyValue("General", "Tenant", iniPath);
                    st_instanceID = IniFile.GetKeyValue("General", "InstanceID", iniPath);
                    st_DBPort = IniFile.GetKeyValue("ConfService", "DBPort", iniPath);
                }
                // This is recomputed after the ini read. With tenant "B" it gives "BRIVOLIAB", and
                // with no tenant it gives "BRIVOLIA".
                st_DataDirName = string.Format("BRIVOLIA{0}", st_tenantName);

                // A failure to set the programs path is ignored so that the registry path below is
                // still computed.
                try
                {
                    GlobalProperties.SetProgramsPath(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), false);
                }
                catch { }

                // Without a tenant the key name is ProductName alone; with one it is company,
                // product and tenant separated by spaces, e.g. tenant "B" gives "BRIVOLIA
                // PhoneSystem B".
                string _reg = string.Empty;
                if (string.IsNullOrEmpty(st_tenantName))
                    _reg = ProductName;
                else
                {
                    _reg = string.Format("{0} {1} {2}", CompanyName, ProductName, st_tenantName);
                    // Service names get the tenant suffix only here, and UpdateSrvsName appends on
                    // each call, so this single call gives each name exactly one suffix.
                    ServiceNames.UpdateSrvsName(st_tenantName);
                }
                // IntPtr.Size is 4 in a 32-bit process, which uses SOFTWARE\BRIVOLIA. A 64-bit
                // process uses the Wow6432Node path, so both reach the 32-bit registry view. With
                // no tenant, a 64-bit process gets SOFTWARE\Wow6432Node\BRIVOLIA\PhoneSystem.
                if (System.IntPtr.Size == 4)
                    st_RegPath = System.IO.Path.Combine(MainReg32Path, _reg);
                else
                    st_RegPath = System.IO.Path.Combine(MainReg64Path, _reg);
            }
            catch (System.Exception e)
            {
                // The message and the full exception text go on two separate log lines; the fields
                // keep whatever had been assigned before the exception.
                Log("An error occurred while reading tenant name");
                Log(e.ToString());
            }
        }

        /// <summary>
        /// These read-only properties expose what the static constructor stored; nothing in this
        /// class assigns those fields afterwards, so the values stay fixed for the process.
        /// </summary>
        internal static string TenantName
        {
            get
            {
                return st_tenantName;
            }
        }
        internal static string InstanceID
        {
            get
            {
                return st_instanceID;
            }
        }

        internal static string DataDirName
        {
            get
            {
                return st_DataDirName;
            }
        }
        internal static string RegPath
        {
            get
            {
                return st_RegPath;
            }
        }
        internal static string DBPort
        {
            get
            {
                return st_DBPort;
            }
        }
        /// <summary>
        /// Each call opens the file, appends one line and closes it again, so no handle is held
        /// between calls.
        /// </summary>
        internal static void Log(string log)
        {
            // If AppPath is empty, Path.Combine returns the relative Data\Logs\welriRenLog.log,
            // which resolves against the current directory.
            string LogPath = System.IO.Path.Combine(AppPath, RelLogPath);
            try
            {
                // AppendText creates the file when it is absent but not its folder; a missing
                // folder or a locked file throws, and the empty catch below drops the line.
                using (StreamWriter fileStream = System.IO.File.AppendText(LogPath))
                {
                    DateTime _tm = DateTime.Now;
                    // Date and time use the current culture's short formats, so the line prefix
                    // differs from machine to machine.
                    fileStream.WriteLine(string.Format("{0} {1} {2}", _tm.ToShortDateString(), _tm.ToShortTimeString(), log));
                    fileStream.Flush();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// A num of zero or less gives an empty string; RepeatChar('-', 3) returns "---".
        /// </summary>
        internal static string RepeatChar(char c, int num)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < num; i++)
                b.Append(c);
            return b.ToString();
        }
        /// <summary>
        /// Nothing is written when the installation path is null or empty; otherwise the value goes
        /// into the General section of the main ini file in the Bin folder.
        /// </summary>
        internal static void WriteSIPDomain(string sipDomain)
        {
            string instPath = Program.GetInstallationPath();
            if (!string.IsNullOrEmpty(instPath))
            {
                string inifile = System.IO.Path.Combine(System.IO.Path.Combine(instPath, "Bin"), MainIniFName);
                IniFile.WriteValue("General", "sipDomain", sipDomain, inifile);
            }
        }

        internal static void WriteExtensionValueToIVR(int ExtensionValue)
        {
            string instPath = Program.GetInstallationPath();
            if (!string.IsNullOrEmpty(instPath))
            {
                // The guard checks the installation path, and the file path is built from AppPath,
                // which caches the result of the same lookup. The target is
                // Data\Http\interface\ivr\LoginVmail.vxml, and the "3" argument is passed to
                // ReplaceXMLValue unchanged.
                string path = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(
                    System.IO.Path.Combine(AppPath, "Data"), "Http"), "interface"), @"ivr\LoginVmail.vxml");
                xmlFile.ReplaceXMLValue(path, "3", ExtensionValue.ToString());
            }
        }

        internal static void WriteAdminSettings(string dbAdminUserName, string dbAdminPassword)
        {
            string instPath = Program.GetInstallationPath();
            if (!string.IsNullOrEmpty(instPath))
            {
                // Both values are written as given into Data\Http\functions\Data.ini under the
                // installation path, one key each in the General section.
                string inifile = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(instPath, "Data")
                    , "Http"), System.IO.Path.Combine("functions", "Data.ini"));
                IniFile.WriteValue("General", "db_user", dbAdminUserName, inifile);
                IniFile.WriteValue("General", "db_password", dbAdminPassword, inifile);
            }
        }
        internal static void ResetFirstRun()
        {
            string instPath = Program.GetInstallationPath();
            // Only an empty path skips the write, and the flag is set to the text "False" rather
            // than removed.
            if (instPath != string.Empty)
            {
                string inifile = System.IO.Path.Combine(System.IO.Path.Combine(instPath, "Bin"), MainIniFName);
                IniFile.WriteValue("General", "FirstRun", "False", inifile);
            }
        }
        /// <summary>
        /// Doubles each single quote and each backslash, so O'Brien\x becomes O''Brien\\x; a null
        /// argument throws a NullReferenceException.
        /// </summary>
        internal static string PGEscape(string s)
        {
            return s.Replace("\'", "\'\'").Replace("\\", "\\\\");
        }
        internal static ServiceController StartService(string ServiceName)
        {
            // Allows up to three start attempts, each given 180 seconds to reach Running.
            int retry = 3;
            TimeSpan timeout = new TimeSpan(0, 0, 180);
            ServiceController srvCtler = new ServiceController(ServiceName);
            try
            {
                // Refresh is the first call that queries the service manager, so this is where a
                // system without one fails.
                srvCtler.Refresh();
            }
            catch (NotImplementedException)
            {
                // Mono has no service manager: nothing is started, the log says so.
                Utility.Log("Service " + ServiceName + " not started: no service manager on this system.");
                return srvCtler;
            }
            // A service that is already running is returned at once, with no one-second pause and
            // no log line.
            if (srvCtler.Status.Equals(ServiceControllerStatus.Running))
                return srvCtler;
            while (retry > 0)
            {
                // Each attempt pauses for a second and refreshes first, so a start begun elsewhere
                // or in a previous attempt is seen before Start is called.
                Thread.Sleep(1000);
                srvCtler.Refresh();
                // Start is skipped while the status is StartPending, so a start that is already
                // under way is waited on rather than requested again.
                if (!srvCtler.Status.Equals(ServiceControllerStatus.Running) && !srvCtler.Status.Equals(ServiceControllerStatus.StartPending))
                    srvCtler.Start();
                // WaitForStatus throws System.ServiceProcess.TimeoutException if Running is not
                // reached within 180 seconds, and that exception propagates to the caller.
                if (!srvCtler.Status.Equals(ServiceControllerStatus.Running))
                    srvCtler.WaitForStatus(ServiceControllerStatus.Running, timeout);
                srvCtler.Refresh();
                if (srvCtler.Status.Equals(ServiceControllerStatus.Running))
                {
                    Utility.Log("Service " + ServiceName + " Started successfully.");
                    // The returned controller is bound to the named service, and disposing it is
                    // left to the caller.
                    return srvCtler;
                }
                retry--;
            }
            // The exception message carries the status read by the last Refresh.
            throw new Exception("Error. Service '" + ServiceName + "' did not start. status (" + srvCtler.Status + ")");
        }

        public static string[] LocalIps
        {
            get
            {
                // Each read enumerates the adapters again; nothing is cached between reads.
                List<string> ips = new List<string>();
                List<string> ipsMicrosoft = null;
                try
                {
                    NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface adapter in adapters)
                    {
                        IPInterfaceProperties property = adapter.GetIPProperties();
                        foreach (UnicastIPAddressInformation ipa in property.UnicastAddresses)
                        {
                            // Only IPv4 addresses are kept, and any whose text starts with 127 is
                            // left out.
                            if (ipa.Address.AddressFamily == AddressFamily.InterNetwork && !ipa.Address.ToString().StartsWith("127"))
                            {
                                if (ipa.Address.ToString().StartsWith("169"))
                                {
                                    if (ipsMicrosoft == null)
                                        ipsMicrosoft = new List<string>();
                                    ipsMicrosoft.Add(ipa.Address.ToString());
                                }
                                else
                                    ips.Add(ipa.Address.ToString());
                            }
                        }
                    }
                }
                catch
                {
                    // If adapter enumeration throws, the partial list is cleared and the DNS entry
                    // for the local host (empty host name) is used instead, with the same filters.
                    try
                    {
                        ips.Clear();
                        IPHostEntry host;
                        host = Dns.GetHostEntry((string.Empty));
                        foreach (IPAddress ip in host.AddressList)
                        {
                            if (ip.AddressFamily == AddressFamily.InterNetwork && !ip.ToString().StartsWith("127"))
                            {
                                if (ip.ToString().StartsWith("169"))
                                {
                                    if (ipsMicrosoft == null)
                                        ipsMicrosoft = new List<string>();
                                    ipsMicrosoft.Add(ip.ToString());
                                }
                                else
                                    ips.Add(ip.ToString());
                            }
                        }
                    }
                    catch { }
                }
                // The result is an empty array when no address passes the filters or when both
                // lookups fail.
                if (ipsMicrosoft != null)
                    ips.AddRange(ipsMicrosoft);
                return ips.ToArray();
            }
        }

        public static string FQDN
        {
            get
            {
                // The name is computed on first read and cached in s_fqdn, so later changes to the
                // host or domain name are not seen.
                if (string.IsNullOrEmpty(s_fqdn))
                {
                    IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                    // Host "pbx" in domain "corp.local" gives "pbx.corp.local"; with an empty
                    // domain the dot is left out and the result is just "pbx".
                    s_fqdn = string.Format("{0}{1}{2}", properties.HostName, 
                        properties.DomainName.Equals(string.Empty) ? string.Empty : ".", properties.DomainName);
                }
                return s_fqdn;
            }
        }

        /// <summary>
        /// Creates seven forwarding profiles on the extension. Available, AvailableDummy and Custom
        /// 1 share three rules, and Away, AwayDummy, Out of office and Custom 2 share one. Every
        /// rule forwards to the extension itself, which is passed both as the owner and as the
        /// destination value with DestinationType.Ext.
        /// </summary>
        public static void CreateDefProfiles(SOLLAVEX.Configuration.Extension ext)
        {
            PhoneSystem ps = PhoneSystem.Root;
            // available
            FwdProfile Available = ext.CreateFwdProfile("Available");
            FwdProfile AvailableDummy = ext.CreateFwdProfile("AvailableDummy");
            // The same array object is assigned to three profiles, and each profile is saved right
            // after its rules are set.
            ExtensionRule[] rules = new ExtensionRule[3];
            rules[0] = CreateForwardRule(ext, RuleConditionType.During, RuleHoursType.All_working, RuleCallTypeType.All_calls,
                ext, DestinationType.Ext, ps);
            rules[1] = CreateForwardRule(ext, RuleConditionType.OnBusy, RuleHoursType.All_working, RuleCallTypeType.All_calls,
                ext, DestinationType.Ext, ps);
            rules[2] = CreateForwardRule(ext, RuleConditionType.OnNoAnswer, RuleHoursType.All_working, RuleCallTypeType.All_calls,
                ext, DestinationType.Ext, ps);
            AvailableDummy.ForwardingRules = rules;
            AvailableDummy.Save();
            Available.ForwardingRules = rules;
            Available.Save();
            // The extension is saved after Available is saved, so its current profile points to a
            // stored profile; Custom 1 is created afterwards and does not become current.
            ext.CurrentProfile = Available;
            ext.Save();
            FwdProfile Custom1 = ext.CreateFwdProfile("Custom 1");
            Custom1.ForwardingRules = rules;
            Custom1.Save();

            // away
            FwdProfile Away = ext.CreateFwdProfile("Away");
            FwdProfile AwayDummy = ext.CreateFwdProfile("AwayDummy");
            // A new array replaces the variable, so the first three profiles keep their three
            // rules and the next four get this single NoCondition rule.
            rules = new ExtensionRule[1];
            rules[0] = CreateForwardRule(ext, RuleConditionType.NoCondition, RuleHoursType.All_working, RuleCallTypeType.All_calls,
                ext, DestinationType.Ext, ps);
            AwayDummy.ForwardingRules = rules;
            AwayDummy.Save();
            Away.ForwardingRules = rules;
            Away.Save();
            FwdProfile OutOfOffice = ext.CreateFwdProfile("Out of office");
            OutOfOffice.ForwardingRules = rules;
            OutOfOffice.Save();
            FwdProfile Custom2 = ext.CreateFwdProfile("Custom 2");
            Custom2.ForwardingRules = rules;
            Custom2.Save();
        }

        /// <summary>
        /// Looks up the condition, hours and call-type objects on the PhoneSystem by their enum
        /// values, then sets the destination through SetDestForExtRule. The rule is not saved here;
        /// it is stored through the profile it is assigned to.
        /// </summary>
        public static ExtensionRule CreateForwardRule(SOLLAVEX.Configuration.Extension ext, RuleConditionType ruleType, RuleHoursType hoursType,
            RuleCallTypeType callType, object value, DestinationType destType, PhoneSystem ps)
        {
            ExtensionRule rule = ext.CreateForwardingRule();
            rule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            rule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            rule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);
            SetDestForExtRule(rule, destType, value);

            return rule;
        }

        public static void SetDestForExtRule(ExtensionRule extLineRule, DestinationType dest, object value)
        {
            //set destination
            switch (dest)
            {
                // Email and OutsideDest store the value's text as the external target; a null
                // value throws at the ToString call.
                case DestinationType.Email:
                case DestinationType.OutsideDest:
                    extLineRule.Forward.External = value.ToString();
                    break;
                // None leaves both Internal and External untouched, and only To is set below.
                case DestinationType.None:
                    break;
                // Every other destination type expects a DN; the as cast stores null when the
                // value is not one.
                default:
                    extLineRule.Forward.Internal = value as DN;
                    break;
            }

            // To is set after every branch, so the rule's destination type always equals the dest
            // argument.
            extLineRule.Forward.To = (dest);
        }

        public static string GenerateRandomPassword(int passLen)
        {
            // Each character is chosen by reading 4 random bytes as an unsigned integer and taking
            // it modulo the seed's length; a passLen of zero returns an empty string.
            string seedStr = "a0bc1de2fg3hi5jlk4m6no9pq1rst7uvw9xyz8";
            char[] buff = new char[passLen];

            byte[] cryptoResult = new byte[4];
            RNGCryptoServiceProvider RngCsp = new RNGCryptoServiceProvider();

            for (int i = 0; i < passLen; ++i)
            {
                RngCsp.GetBytes(cryptoResult);
                int index = (int)(BitConverter.ToUInt32(cryptoResult, 0) % (uint)seedStr.Length);
                buff[i] = seedStr[index];
            }

            return new string(buff);
        }
        /// <summary>
        /// For pinLen 4, minValue is 1000 and range is 9999 - 1000 = 8999, so offset runs from 0 to
        /// 8998 and the PIN from 1000 to 9998. The PIN has pinLen digits and never starts with 0.
        /// </summary>
        public static string GeneratePin(int pinLen)
        {
            byte[] cryptoResult = new byte[4];
            RNGCryptoServiceProvider RngCsp = new RNGCryptoServiceProvider();
            RngCsp.GetBytes(cryptoResult);
            int minValue = (int)Math.Pow(10, pinLen - 1);
            int range = ((int)Math.Pow(10, pinLen) - 1) - minValue;
            // With pinLen 0, minValue is (int)0.1 = 0 and range is 0, so the guard gives offset 0
            // and the PIN "0"; with pinLen 1 the result runs from 1 to 8.
            int offset = range > 0 ? (int)(BitConverter.ToUInt32(cryptoResult, 0) % (uint)range) : 0;
            return (minValue + offset).ToString();
        }

        /// <summary>
        /// Marks a field as invalid by turning its caption red and moving focus to the field;
        /// ClearError reverts only the colour, not the focus.
        /// </summary>
        public static void SetError(Control box, Control caption)
        {
            caption.ForeColor = System.Drawing.Color.Red;
            box.Focus();
        }

        public static void ClearError(Control box, Control caption)
        {
            // Only a red caption is reset, and it is set to black; a caption of any other colour
            // keeps that colour.
            if (caption.ForeColor == System.Drawing.Color.Red)
            {
                caption.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// int.MaxValue is the result for every failure: empty text, non-numeric text, a value
        /// outside int range, and null, whose Trim call throws inside the try. " 42 " gives 42.
        /// </summary>
        public static int StringToInt(string str)
        {
            if (str == string.Empty)
                return int.MaxValue;
            int value = int.MaxValue;
            try
            {
                value = int.Parse(str.Trim());
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
            return value;
        }
        /// <summary>
        /// Opens the key at RegPath under HKLM read-only; OpenSubKey returns null when the key is
        /// absent. The caller owns the returned key and must dispose it.
        /// </summary>
        public static RegistryKey OpenPhoneSystemRegKey()
        {
            return Registry.LocalMachine.OpenSubKey(RegPath);
        }

        // create needs Adminstator rights
        public static RegistryKey CreatePhoneSystemRegKey()
        {
            // Opens the key for writing if it exists and creates it otherwise, at the same RegPath
            // that OpenPhoneSystemRegKey reads.
            return Registry.LocalMachine.CreateSubKey(RegPath);
        }

        /// <summary>
        /// Writes the tenant's directory into AppPath\Data\Http\Interface\provisioning as one CSV
        /// file and six XML files, and each file is overwritten on every run. Every writer gets its
        /// header before any entry, entries go through SavePhoneBookEntry in name order, and the
        /// writers are closed at the end.
        /// </summary>
        public static void GeneratePhonebook(Tenant tenant)
        {
            try
            {
                Encoding enc = new UTF8Encoding();
                string path = System.IO.Path.Combine(AppPath, System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine("Data", "Http"), "Interface"), "provisioning"));
                // The CSV file has no header line; each entry adds one line to it.
                StreamWriter aastraPhonebook = new StreamWriter(System.IO.Path.Combine(path, "aastra_phonebook.csv"));

                // SavePhoneBookEntry selects each writer by these dictionary keys, so both methods
                // must use the same six key strings.
                Dictionary<string, XmlTextWriter> streamDict = new Dictionary<string, XmlTextWriter>();
                streamDict["grandStreamXml"] = new XmlTextWriter(System.IO.Path.Combine(path, "gs_phonebook.xml"), enc);
                streamDict["snomXml"] = new XmlTextWriter(System.IO.Path.Combine(path, "snom_phonebook.xml"), enc);
                streamDict["polycomXml"] = new XmlTextWriter(System.IO.Path.Combine(path, "000000000000-directory.xml"), enc);
                streamDict["yealinkXml"] = new XmlTextWriter(System.IO.Path.Combine(path, "yealink_phonebook.xml"), enc);
                streamDict["ciscoXml"] = new XmlTextWriter(System.IO.Path.Combine(path, "cisco_phonebook.xml"), enc);
                streamDict["sollavexPhone"] = new XmlTextWriter(System.IO.Path.Combine(path, "BRIVOLIAPhone-directory.xml"), enc);

                // This writer opens two nested elements, directory and item_list, while the other
                // five open one root each; the closing code at the end depends on that count.
                streamDict["polycomXml"].Formatting = Formatting.Indented;
                streamDict["polycomXml"].WriteStartDocument();
                streamDict["polycomXml"].WriteComment("$RCSfile: 000000000000-directory~.xml,v $  $Revision: 1.3 $ ");
                streamDict["polycomXml"].WriteStartElement("directory");
                streamDict["polycomXml"].WriteStartElement("item_list");

                streamDict["grandStreamXml"].Formatting = Formatting.Indented;
                streamDict["grandStreamXml"].WriteStartDocument();
                streamDict["grandStreamXml"].WriteStartElement("AddressBook");

                streamDict["snomXml"].Formatting = Formatting.Indented;
                streamDict["snomXml"].WriteStartDocument();
                streamDict["snomXml"].WriteStartElement("tbook");

                streamDict["yealinkXml"].Formatting = Formatting.Indented;
                streamDict["yealinkXml"].WriteStartDocument();
                // The attribute is written right after the start element, so it belongs to the
                // root; two fixed child elements follow before any entry.
                streamDict["yealinkXml"].WriteStartElement("XXXIPPhoneDirectory");
                streamDict["yealinkXml"].WriteAttributeString("clearlight", "true");
                streamDict["yealinkXml"].WriteElementString("Title", "Phonelist");
                streamDict["yealinkXml"].WriteElementString("Prompt", "Prompt");

                streamDict["ciscoXml"].Formatting = Formatting.Indented;
                streamDict["ciscoXml"].WriteStartDocument();
                streamDict["ciscoXml"].WriteStartElement("CiscoIPPhoneDirectory");

                streamDict["sollavexPhone"].Formatting = Formatting.Indented;
                streamDict["sollavexPhone"].WriteStartDocument();
                streamDict["sollavexPhone"].WriteStartElement("tbook");

                SOLLAVEX.Configuration.Extension[] extens = tenant.GetExtensions();
                PhoneBookEntry[] pbEntries = tenant.GetPhoneBookEntries();

                int count = 0;

                List<PhoneBookObj> phoneBookEntries = new List<PhoneBookObj>();

                // Extensions are collected first and phone book entries after them, but the sort
                // below mixes the two groups, so the collection order does not reach the files.
                foreach (SOLLAVEX.Configuration.Extension ext in extens)
                {
                    // ignore empty extensions
                    if (ext.FirstName.Trim() == string.Empty && ext.LastName.Trim() == string.Empty)
                        continue;
                    phoneBookEntries.Add(new PhoneBookObj(ext.FirstName, ext.LastName, ext.Number, ext.EmailAddress));
                }
                foreach (PhoneBookEntry phone in pbEntries)
                {
                    // Phone book entries get a trimmed number and an empty email, while extension
                    // numbers are taken as they are.
                    phoneBookEntries.Add(new PhoneBookObj(phone.FirstName, phone.LastName, phone.PhoneNumber.Trim(), string.Empty));
                }

                // sorting collected entries
                phoneBookEntries.Sort(ComparePhoneObj);
                // save to files
                foreach (PhoneBookObj obj in phoneBookEntries)
                {
                    // count starts at 0 and is incremented before the call, so the first entry
                    // receives 1.
                    SavePhoneBookEntry(streamDict, aastraPhonebook, obj, ++count);
                }

                // This extra end element closes item_list for that one writer; the loop then
                // closes the root element of all six writers and closes each file.
                streamDict["polycomXml"].WriteEndElement();
                foreach (KeyValuePair<string, XmlTextWriter> entry in streamDict)
                {
                    entry.Value.WriteEndElement();
                    entry.Value.Close();
                }
                // The CSV writer is flushed and closed last, after all the XML files.
                aastraPhonebook.Flush();
                aastraPhonebook.Close();

            }
            catch (Exception e)
            {
                // Only the exception message is logged, not the stack trace, and the exception
                // does not reach the caller.
                Utility.Log("An error occurred while generating the phone book: " + e.Message);
            }
        }

        /// <summary>
        /// Compares the trimmed full names with a culture-sensitive comparison, so "Ann Lee" sorts
        /// before "Bob"; List.Sort is not stable, so equal names keep no fixed order.
        /// </summary>
        private static int ComparePhoneObj(PhoneBookObj x, PhoneBookObj y)
        {
            return string.Compare(x.FullName.Trim(), y.FullName.Trim());
        }

        /// <summary>
        /// Appends one entry to all seven outputs; each XML writer must already be inside its open
        /// root, as GeneratePhonebook leaves it.
        /// </summary>
        public static void SavePhoneBookEntry(Dictionary<string, XmlTextWriter> streamDict,
            StreamWriter astraStream, PhoneBookObj phObj, int count)
        {
            // The CSV line always puts a space between the names: first "Ann", last "Lee" and
            // number "101" give "Ann Lee,101", and an empty last name gives "Ann ,101".
            astraStream.WriteLine(phObj.FName + " " + phObj.LName + "," + phObj.PhoneNo);

            // grandStream
            streamDict["grandStreamXml"].WriteStartElement("Contact");
            streamDict["grandStreamXml"].WriteElementString("LastName", phObj.LName);
            streamDict["grandStreamXml"].WriteElementString("FirstName", phObj.FName);
            streamDict["grandStreamXml"].WriteStartElement("Phone");
            streamDict["grandStreamXml"].WriteElementString("phonenumber", phObj.PhoneNo);
            streamDict["grandStreamXml"].WriteElementString("accountindex", "0");
            streamDict["grandStreamXml"].WriteEndElement();
            streamDict["grandStreamXml"].WriteEndElement();

            // snom
            streamDict["snomXml"].WriteStartElement("item");
            streamDict["snomXml"].WriteAttributeString("context", "active");
            streamDict["snomXml"].WriteAttributeString("type", "colleagues");
            // Here the name is written last name first: "Lee Ann" when both are set, and just the
            // non-empty name, with no space, otherwise.
            if (phObj.LName != string.Empty && phObj.FName != string.Empty)
                streamDict["snomXml"].WriteElementString("name", phObj.LName + " " + phObj.FName);
            else
                streamDict["snomXml"].WriteElementString("name", phObj.LName + phObj.FName);
            streamDict["snomXml"].WriteElementString("number", phObj.PhoneNo);
            // An empty search element is written in every entry.
            streamDict["snomXml"].WriteStartElement("search");
            streamDict["snomXml"].WriteEndElement();
            streamDict["snomXml"].WriteEndElement();

            // polycom
            streamDict["polycomXml"].WriteStartElement("item");
            streamDict["polycomXml"].WriteElementString("ln", phObj.LName);
            streamDict["polycomXml"].WriteElementString("fn", phObj.FName);
            streamDict["polycomXml"].WriteElementString("ct", phObj.PhoneNo);
            streamDict["polycomXml"].WriteElementString("rt", "3");
            // A null value writes the element with no content.
            streamDict["polycomXml"].WriteElementString("dc", null);
            streamDict["polycomXml"].WriteElementString("ad", "0");
            streamDict["polycomXml"].WriteElementString("ar", "0");
            streamDict["polycomXml"].WriteElementString("bw", "1");
            streamDict["polycomXml"].WriteElementString("bb", "0");
            streamDict["polycomXml"].WriteEndElement();

            // cisco, yealink
            streamDict["ciscoXml"].WriteStartElement("DirectoryEntry");
            streamDict["yealinkXml"].WriteStartElement("DirectoryEntry");
            if (phObj.LName != string.Empty && phObj.FName != string.Empty)
            {
                streamDict["yealinkXml"].WriteElementString("Name", phObj.LName + " " + phObj.FName);
                streamDict["ciscoXml"].WriteElementString("Name", phObj.LName + " " + phObj.FName);
            }
            else
            {
                streamDict["yealinkXml"].WriteElementString("Name", phObj.LName + phObj.FName);
                streamDict["ciscoXml"].WriteElementString("Name", phObj.LName + phObj.FName);
            }
            streamDict["yealinkXml"].WriteElementString("Telephone", phObj.PhoneNo);
            streamDict["yealinkXml"].WriteEndElement();
            streamDict["ciscoXml"].WriteElementString("Telephone", phObj.PhoneNo);
            streamDict["ciscoXml"].WriteEndElement();

            // This format uses first-then-last order through FullName and also includes the email;
            // PictureURL is always written empty.
            streamDict["sollavexPhone"].WriteStartElement("contact");
            streamDict["sollavexPhone"].WriteElementString("Number", phObj.PhoneNo);
            streamDict["sollavexPhone"].WriteElementString("DisplayName", phObj.FullName);
            streamDict["sollavexPhone"].WriteElementString("FirstName", phObj.FName);
            streamDict["sollavexPhone"].WriteElementString("LastName", phObj.LName);
            streamDict["sollavexPhone"].WriteElementString("eMail", phObj.Email);
            streamDict["sollavexPhone"].WriteElementString("PictureURL", string.Empty);
            streamDict["sollavexPhone"].WriteEndElement();
        }

        /// <summary>
        /// The product's data root: the install folder (registry value AppPath of this tenant's
        /// key), which holds Data\ as for every other part; computed on first use, then cached.
        /// </summary>
        public static string AppPath
        {
            get
            {
                // The lookup runs on the first read, and again on later reads for as long as it
                // keeps returning an empty string.
                if (_appPath == string.Empty)
                    _appPath = Program.GetInstallationPath();
                return _appPath;
            }
        }

        /// <summary>
        /// Returns the value of the OPERATOR parameter from the phone system root, or an empty
        /// string when that parameter is not found.
        /// </summary>
        public static string GetOperatorExtension()
        {
            string opext = string.Empty;
            Parameter opPar = PhoneSystem.Root.GetParameterByName("OPERATOR");
            if (opPar != null)
            {
                opext = opPar.Value;
            }
            return opext;
        }
    }

    /// <summary>
    /// Holds one phone book entry; the constructor computes FullName once, so changing FName or
    /// LName afterwards does not update it.
    /// </summary>
    public class PhoneBookObj
    {
        public string FName;
        public string LName;
        public string PhoneNo;
        public string FullName;
        public string Email;

        public PhoneBookObj(string fName, string lName, string phoneNo, string eMail)
        {
            FName = fName;
            LName = lName;
            PhoneNo = phoneNo;
            // Email is trimmed and so must not be null, while the names are kept untrimmed.
            Email = eMail.Trim();
            // "Ann" and "Lee" give "Ann Lee"; if either name is empty the two are joined without a
            // space, so "Ann" and "" give "Ann".
            if (FName != string.Empty && LName != string.Empty)
                FullName = string.Format("{0} {1}", FName, LName);
            else
                FullName = string.Format("{0}{1}", FName, LName);
        }
    }

    /// <summary>
    /// Windows service names for this installation. With a tenant they carry its name as a suffix,
    /// for example "dalvaTra" plus "B" gives "dalvaTraB".
    /// </summary>
    internal static class ServiceNames
    {
        /// <summary>
        /// Appends the tenant name to each of the eleven names. Utility's static constructor calls
        /// it only when a tenant is set, so each name gets exactly one suffix.
        /// </summary>
        internal static void UpdateSrvsName(string tenantName)
        {
            PhoneSystemSrv = string.Format("{0}{1}", PhoneSystemSrv, tenantName);
            CallHistSrv = string.Format("{0}{1}", CallHistSrv, tenantName);
            ConferenceSrv = string.Format("{0}{1}", ConferenceSrv, tenantName);
            ConfigSrv = string.Format("{0}{1}", ConfigSrv, tenantName);
            DBSrv = string.Format("{0}{1}", DBSrv, tenantName);
            IvrSrv = string.Format("{0}{1}", IvrSrv, tenantName);
            FaxSrv = string.Format("{0}{1}", FaxSrv, tenantName);
            MediaSrv = string.Format("{0}{1}", MediaSrv, tenantName);
            ParkOrbit = string.Format("{0}{1}", ParkOrbit, tenantName);
            TunnelSrv = string.Format("{0}{1}", TunnelSrv, tenantName);
            QueueMgrSrv = string.Format("{0}{1}", QueueMgrSrv, tenantName);
        }

        // service names could be redefined in UpdateSrvsName()
        public static string PhoneSystemSrv = "BRIVOLIAPhoneSystem";
        public static string CallHistSrv = "BRIVOLIACallHistoryService";
        public static string ConferenceSrv = "BRIVOLIAConferenceRoom";
        public static string ConfigSrv = "BRIVOLIACfgServ";
        /// <summary>
        /// This name contains spaces, yet the suffix is added with no separator, so tenant "B"
        /// gives "BRIVOLIA PhoneSystem Database ServerB".
        /// </summary>
        public static string DBSrv = "BRIVOLIA PhoneSystem Database Server";
        public static string IvrSrv = "dalvaTra";
        public static string FaxSrv = "3CXFAXSrv";
        public static string MediaSrv = "BRIVOLIAMediaServer";
        public static string ParkOrbit = "BRIVOLIAParkOrbit";
        public static string TunnelSrv = "BRIVOLIATunnel";
        public static string QueueMgrSrv = "BRIVOLIAQueueManager";
    }
}
