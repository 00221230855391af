/*
 * Gathers static helpers for the phone user interface: settings from the application ini file and
 * app config, language list loading, licence checks, hex and MD5 conversion, forwarding-rule
 * destination setters, and form helpers for error marks, enabling controls and navigation. The
 * static constructor runs before first use and fills the PBX connection fields and lockout values;
 * any exception there is swallowed and only recorded in ErrStaticCtor. AppPath is resolved lazily
 * and cached, and the ini readers combine it with AppIniFile, so every ini value depends on that
 * path resolving. Language data is built on first read of AvLAnguages and stays cached until its
 * setter clears it.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using cmStatus;
using System.Drawing;
using Gizmox.WebGUI.Forms;
using System.IO;
using System.Xml;
using Gizmox.WebGUI.Common;
using System.Text;
using SOLLAVEX.Configuration;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using Microsoft.Win32;
using Control = System.Windows.Forms.Control;

namespace myPhoneInterface
{
    public static class Utilities
    {
        #region public members
        /// <summary>
        /// Allows an optional leading minus before the digits, so "-12" and "7" match while "1.5",
        /// "+3" and an empty string do not.
        /// </summary>
        public static Regex numericRegExp = new Regex(@"^(-)?\d+(\d)?$");
        public static Regex IPValidatorRegex = new Regex(PhoneDevice.RegexIP); // IP Regex
        /// <summary>
        /// 1048576 bytes is 1024 × 1024.
        /// </summary>
        public static int MaxFileSize = 1048576;        
        public static int CurrentTenant = 0;
        public static bool DbServerInit = false;
        /// <summary>
        /// Unlike numericRegExp, this accepts digits only, with no sign.
        /// </summary>
        public static Regex NumericRegExp = new Regex(@"^\d+$");
        public static int TreeTimeOut = 3000;
        public static int TimeOutForNotif = 60000;
        public static int SempTimeOut = 300;
        public static int SemTimeOut = 2000;
        #endregion

        #region private members
        /// <summary>
        /// Filled once by the static constructor and exposed read-only through DisAccPeriod and
        /// NoOfTriesToDisAcc.
        /// </summary>
        static int _periodToDisAcc = 0;
        static int _noOfTriesToDisAcc = 0;

        /// <summary>
        /// These connection settings get defaults in the static constructor, which are then
        /// replaced by non-empty General values from the ini file.
        /// </summary>
        public static string PbxUser;
        public static string PbxPass;
        public static string PbxHost; 
        public static int PbxPort;
        public static bool ErrStaticCtor = false;
        private static Dictionary<string, string> langDict = null;
        private static Dictionary<string, string> cultureCodeDict;
        /// <summary>
        /// Guards the building and clearing of langDict and cultureCodeDict.
        /// </summary>
        private static object lockObj = new object();
        public static Licence sLicence = new Licence();
        /// <summary>
        /// Cache for AppPath; it stays null while neither the config setting nor the registry
        /// yields a path.
        /// </summary>
        static string s_appPath = null;
        #endregion 

        /// <summary>
        /// Runs once before any member is used. Defaults are assigned first so they survive a
        /// failed read; the first exception ends the whole block, leaving later fields untouched
        /// and setting ErrStaticCtor.
        /// </summary>
        static Utilities()
        {
            try
            {
                ErrStaticCtor = false;
                PbxUser = String.Empty;
                PbxPass = String.Empty;
                PbxHost = "127.0.0.1";
                PbxPort = 5482;

                // Reading AppPath here resolves and caches it; if it comes back null, Path.Combine
                // throws and the catch sets ErrStaticCtor.
                string sIniFile = Path.Combine(AppPath, AppIniFile);
                string sValue = IniFiles.GetPrivateProfileSectString("General", "PBXUser", sIniFile, String.Empty);
                // An empty or missing key keeps the default set above; the same rule holds for
                // each key below.
                if (!string.IsNullOrEmpty(sValue))
                {
                    PbxUser = sValue;
                }
                sValue = IniFiles.GetPrivateProfileSectString("General", "PBXPass", sIniFile, String.Empty);
                if (!string.IsNullOrEmpty(sValue))
                {
                    PbxPass = sValue;
                }
                sValue = IniFiles.GetPrivateProfileSectString("General", "CMHost", sIniFile, String.Empty);
                if (!string.IsNullOrEmpty(sValue))
                {
                    PbxHost = sValue;
                }
                sValue = IniFiles.GetPrivateProfileSectString("General", "CMPort", sIniFile, String.Empty);
                if (!string.IsNullOrEmpty(sValue))
                {
                    int.TryParse(sValue, out PbxPort);
                }

                // StringToInt returns int.MinValue for a missing or non-numeric setting, and the
                // negative check maps that to the default, while zero is kept. Example: with no
                // DisableAccFor key the null string throws inside StringToInt, int.MinValue comes
                // back and the period becomes 5.
                _periodToDisAcc = StringToInt(ConfigurationManager.AppSettings["DisableAccFor"]);
                if (_periodToDisAcc < 0)
                    _periodToDisAcc = 5;
                // Same mapping: a missing or invalid DisableAccAfter gives 3, and zero stays zero
                // since only negatives are replaced.
                _noOfTriesToDisAcc = StringToInt(ConfigurationManager.AppSettings["DisableAccAfter"]);
                if (_noOfTriesToDisAcc < 0)
                    _noOfTriesToDisAcc = 3;
            }
            catch
            {
                ErrStaticCtor = true;
            }
        }

        /// <summary>
        /// Thin wrappers over the ANSI variants of the Win32 ini-file functions, separate from the
        /// IniFiles class the static constructor uses.
        /// </summary>
        public static class IniFile
        {
            // -- Returns all section names in the specified file    
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
            private static extern int GetSectionNamesListA(byte[] lpszReturnBuffer, int nSize, string lpFileName);

            // -- Returns the value associated with strKeyValue from section    
            // ----- strSection in the file FileName    
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
            private static extern int GetKeyValueA(string strSection, string strKeyName, string strNull,
                System.Text.StringBuilder RetVal, int nSize, string strFileName);

            // -- for writing values to files    
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
            private static extern long WriteValueA(string lpApplicationName, string lpKeyName,
                string lpString, string lpFileName);

            /// <summary>
            /// Returns the section names of the ini file in file order, without empty entries.
            /// </summary>
            public static string[] GetSectionsList(string FileName)
            {
                var lstReturn = new List<string>();
                // -- avoid truncated result    
                var bytReturn = new byte[1024];        // -- call the ini method    
                // The API writes each section name followed by a null char, with an extra null at
                // the end; names that don't fit in the 1024-byte buffer are cut off.
                GetSectionNamesListA(bytReturn, bytReturn.Length, FileName);        // -- parse the result into an array    
                string strEncoded = System.Text.Encoding.Default.GetString(bytReturn);
                // Splitting on the null char yields the names plus empty entries, including the
                // unused zeros of the buffer, which the loop below drops.
                var arrStrReturn = strEncoded.Split(new char[] { '\0' });
                // -- clean up the result and then return it    
                foreach (string sEntry in arrStrReturn)
                    if (sEntry != string.Empty)
                        lstReturn.Add(sEntry);            // -- return the array we've built    
                return lstReturn.ToArray();
            }

            public static string GetKeyValue(string Section, string KeyName, string FileName)
            {
                // -- returns the value from section file    
                // ------ strKeyName under strSection    
                // -- avoid truncated result    
                var objResult = new System.Text.StringBuilder(255);        // -- call the method    
                // Values longer than the 255-char buffer are truncated; a missing key yields the
                // empty default.
                GetKeyValueA(Section, KeyName, "", objResult, 255, FileName);        // -- return the value    
                return objResult.ToString();
            }

            public static void WriteValue(string Section, string KeyName, string KeyValue, string FileName)
            {
                // -- write the pair KeyName=strKeyValue    
                // ------------- in the section Section    
                // -- call the method    
                WriteValueA(Section, KeyName, KeyValue, FileName);
            }
        }

   
        
     

        #region Pagging prompt

        /// <summary>
        /// Returns the paging dial code from the phone system parameters
        /// </summary>
        public static string GetPagingNumber()
        {
            // This fallback equals the intercom default in ParameterDefinitions and is returned
            // when the parameter is absent or the lookup throws.
            string pagingNumber = "*9";
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                // The dial code is looked up by the intercom definition's name, and a found
                // parameter's value is returned as stored.
                Parameter p = ps.GetParameterByName(ParameterDefinitions.DialCodeIntercom.Name);
                if (p != null)
                    pagingNumber = p.Value;
            }
            catch
            {
            }

            return pagingNumber;
        }

        #endregion

        #region Freelincense (zero trial) 
        /// <summary>
        /// returns true if there is free licence or trial version.
        /// </summary>
        public static bool IsFreeVersion
        {
            get
            {
               
                // True when the licence is not enabled at all, or is enabled as a free edition.
                return (!sLicence.IsEnabled() || sLicence.IsFreeVersion());
            }
        }
        #endregion

        #region Header Btn Status
        public static string LicPath
        {
            get
            {
                return "Bin\\license\\BRIVOLIALicense.bin";
            }
        }
        #endregion

        #region Menu Format
        /// <summary>
        /// Sets the breadcrumb text to the translated Home title, a " &gt; " separator and the
        /// translated page title, then selects the matching tab. Tab indexes 0 to 9 must follow the
        /// tab order of the control passed in, and values not listed change nothing.
        /// </summary>
        public static void MenuFormat(MenuFormatPick pickMenu, LinkLabel lnkHome, TabControl tabControl)
        {
            switch (pickMenu)
            {
                case MenuFormatPick.Home:
                    // Home also reloads the home page through the UserMain found three parents
                    // above tabControl; with any other ancestor the cast yields null and the call
                    // throws.
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("User Home");
                    (tabControl.Parent.Parent.Parent as UserMain).RefreshHomePage();
                    tabControl.SelectedIndex = 0;
                    break;

                case MenuFormatPick.ExtensionSettings:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("Extension Settings");
                    tabControl.SelectedIndex = 1;
                    break;

                case MenuFormatPick.SipAuthentication:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("SIP authentication");
                    tabControl.SelectedIndex = 2;
                    break;

                case MenuFormatPick.FirwardingRules:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("Forwarding Rules");
                    tabControl.SelectedIndex = 3;
                    break;

                case MenuFormatPick.VoiceMail:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("Voice Mail");
                    tabControl.SelectedIndex = 4;
                    break;

                case MenuFormatPick.MissedCalls:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("myphone.panel.linkmissed");
                    tabControl.SelectedIndex = 5;
                    break;

                case MenuFormatPick.OuboundCalls:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("myphone.panel.linkoubound");
                    tabControl.SelectedIndex = 6;
                    break;

                case MenuFormatPick.ReceivedCalls:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("myphone.panel.linkreceived");
                    tabControl.SelectedIndex = 7;
                    break;

                case MenuFormatPick.PhoneBook:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("myphone.panel.linkphonebook");
                    tabControl.SelectedIndex = 8;
                    break;

                case MenuFormatPick.ExtPortStstus:
                    lnkHome.Text = Base_Controls.Language.GetTranslation("titlebar.Home") + " > " + Base_Controls.Language.GetTranslation("myphone.panel.linkportstatus");
                    tabControl.SelectedIndex = 9;
                    break;

            }
        }

        #endregion

        /// <summary>
        /// Writes newVal into the extension's named property, first creating it as an internal
        /// property with the definition's name and description if it is missing. Returns true only
        /// when the value differed and was saved; an equal value saves nothing, even for a property
        /// just created.
        /// </summary>
        public static bool CreateOrUpdateProp(Extension ext, string newVal, ParameterObj prmObj)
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
                // Only a newly created property triggers a refresh of the extension.
                if (bCreated)
                    ext.Refresh();
                return true;
            }
            return false;
        }

        

        /// <summary>
        /// Copies each HoursRange into an HourRangeLocal in the same order; an empty array gives an
        /// empty list.
        /// </summary>
        public static List<HourRangeLocal> GetHoursRangeLocal(HoursRange[] arr)
        {
            List<HourRangeLocal> lstHrsLocal = new List<HourRangeLocal>();
            for (int i = 0; i < arr.Length; i++)
            {
                HourRangeLocal newHrLocal = new HourRangeLocal();
                newHrLocal.StratTime = arr[i].StartTime;
                newHrLocal.EndTime = arr[i].EndTime;
                newHrLocal.dayOfWeek = arr[i].DayOfWeek;
                lstHrsLocal.Add(newHrLocal);
            }
            return lstHrsLocal;
        }

        /// <summary>
        /// Returns the first profile whose name matches exactly, case included, or null when none
        /// does.
        /// </summary>
        public static SOLLAVEX.Configuration.FwdProfile GetFwProfile(Extension ext, string profileName)
        {
            foreach (FwdProfile fwp in ext.FwdProfiles)
            {
                if (fwp.Name == profileName)
                    return fwp;
            }
            return null;
        }

        /// <summary>
        /// Hexes the whole array as lower-case digits, two per byte, so {0x0A, 0xFF} gives "0aff";
        /// an empty array makes the overload below throw ArgumentException.
        /// </summary>
        public static string ToHexString(byte[] bta)
        {
            return ToHexString(bta, 0, bta.Length);
        }


        /// <summary>
        /// Convert bytes to a hex string
        /// </summary>
        /// <param name="bta"></param>
        /// <param name="istart"></param>
        /// <param name="ilength"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bta, int istart, int ilength)
        {
            //Do some argument validation.
            if ((null == bta) || (0 >= bta.Length))
            {
                throw new ArgumentException("Input bytes cannot be null or empty.");
            }

            // Start must index a real byte, so even a zero length with start equal to the array
            // length is rejected.
            if ((istart < 0) || (istart >= bta.Length))
            {
                throw new IndexOutOfRangeException("Start must be within length of input bytes array.");
            }

            // Start plus length may reach the array end but not pass it. Example: with 4 bytes and
            // start 1, the length may be at most 3.
            if ((ilength < 0) || ((ilength + istart) > bta.Length))
            {
                throw new IndexOutOfRangeException("Length value will make operation invalid.");
            }

            //Init an output string builder appropriately sized.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(ilength * 2);

            //Convert each byte to hex and append to string builder.
            for (int i = istart; i < istart + ilength; i++)
            {
                //Convert current byte to hex and append to string builder.
                sb.Append(bta[i].ToString("x2")); //"x2" is int to hex format string
            }

            //Return the string builder object as a string.
            return sb.ToString();
        }

        /// <summary>
        /// Convert a hex string to a .NET byte array.
        /// </summary>
        public static byte[] FromHexString(string shexstr)
        {
            //Trim input to remove whitespace.
            shexstr = shexstr.Trim();

            //Initialize output array based on string length.
            byte[] barOut = new byte[shexstr.Length / 2];

            //Iterate through input string two chars at a time.
            for (int i = 0; i < shexstr.Length; i += 2)
            {
                //Convert each two char hex substing into a .NET byte.
                barOut[i / 2] = byte.Parse(shexstr.Substring(i, 2),
                    System.Globalization.NumberStyles.AllowHexSpecifier);
            }

            // This is the inverse of ToHexString, with upper or lower case accepted: "0aff" gives
            // {0x0A, 0xFF}. The input must hold an even number of hex digits after trimming,
            // because each step reads a two-char substring.
            return barOut;
        }

        /// <summary>
        /// Holds the list of the languages in an xml file
        /// </summary>
        public static Dictionary<string, string> AvLAnguages
        {
            // Builds the language table on first read and caches it. Keys are the child element
            // names under the root languages element, and values are the language file names found
            // in the LangPath folder under AppDataPath.
            get
            {
                if (langDict == null)
                {
                    lock (lockObj)
                    {
                        // Both dictionaries are assigned before loading, so a missing file or a
                        // load error leaves them empty but non-null. That empty result stays
                        // cached until the setter clears it.
                        langDict = new Dictionary<string, string>();
                        cultureCodeDict = new Dictionary<string, string>();

                        XmlDocument doc = new XmlDocument();
                        // With a null resolver the document loads without resolving external
                        // resources.
                        doc.XmlResolver = null;
                        try
                        {
                            string sPath = Path.Combine(Path.Combine(AppDataPath, LangPath),
                                "MyPhoneLanguages.xml");
                            if (!File.Exists(sPath))
                            {
                                return langDict;
                            }
                            doc.Load(sPath);

                            // SelectSingleNode needs a root element named languages; if it is
                            // absent, the null node throws in the loop and the catch returns
                            // whatever was added so far.
                            XmlNode languagesNode = doc.SelectSingleNode("languages");
                            string sLangPath = Path.Combine(AppDataPath, LangPath);
                            char[] invalidPathChars = Path.GetInvalidPathChars();
                            foreach (XmlNode node in languagesNode.ChildNodes)
                            {
                                // An entry is kept only if its name is not already a key, its file
                                // name has no invalid path chars and that file exists, so the
                                // first of duplicate names wins. Example: <English
                                // culture="en-US">english.xml</English> with english.xml present
                                // gives langDict["English"] = "english.xml" and
                                // cultureCodeDict["en-US"] = "English".
                                if (!langDict.ContainsKey(node.Name.Trim()) &&
                                    node.InnerText.Trim().IndexOfAny(invalidPathChars) < 0 &&
                                    File.Exists(Path.Combine(sLangPath, node.InnerText.Trim())))
                                {
                                    langDict[node.Name.Trim()] = node.InnerText.Trim();
                                    if (node.Attributes["culture"] != null)
                                    {
                                        // A later entry with the same culture code overwrites the
                                        // earlier mapping.
                                        cultureCodeDict[node.Attributes["culture"].Value] = node.Name.Trim();
                                    }
                                }

                            }
                        }
                        catch
                        {
                            return langDict;
                        }
                    }
                }

                return langDict;
            }
            // Any assigned value is ignored; assigning only clears langDict so the next read
            // reloads the file, and cultureCodeDict is replaced on that read.
            set
            {
                //for refresh languages
                lock (lockObj)
                {
                    langDict = null;
                }
            }

        }

        public static Dictionary<string, string> CultureDict
        {
            get
            {
                // Null until AvLAnguages has been read once, since only its getter fills this
                // dictionary.
                return cultureCodeDict;
            }
        }

        /// <summary>
        /// Sets an error on a TextBox control(Display the Red Box)
        /// </summary>
        /// <param name="currentControl">TextBox control on which to set the Error</param>
        /// <param name="currentCaption">Label of the TextBox</param>
        public static void SetError(TextBox currentControl, Label currentCaption)
        {
            // Marks the caption red and gives the box a 2-pixel red single border, then moves
            // focus to it; ClearError restores these values.
            currentCaption.ForeColor = Color.Red;
            currentControl.BorderStyle = BorderStyle.FixedSingle;
            currentControl.BorderWidth = 2;
            currentControl.BorderColor = Color.Red;
            currentControl.Focus();
        }

        public static string ProvisioningPath
        {
            get
            {
                return "Data\\Http\\Interface\\provisioning";
            }
        }

        public static string VoiceMailRootPath
        {
            get
            {
                return "Data\\Ivr\\Voicemail\\Extensions";
            }
        }

        /// <summary>
        /// Remove the Red Box error of a TextBox and sets the previous values: Black, 1, Black
        /// </summary>
        /// <param name="currentBox">TextBox control on which to set the previous values</param>
        /// <param name="currentLabel">Label of the TextBox</param>
        public static void ClearError(TextBox currentBox, Label currentLabel)
        {
            // Resets unconditionally, unlike the Control overload, which acts only on a red
            // border.
            currentLabel.ForeColor = Color.Black;
            currentBox.BorderStyle = BorderStyle.FixedDouble;
            currentBox.BorderWidth = 1;
            currentBox.BorderColor = Color.Black;

        }

        
        public static string AppPath
        {           
        get {
            // The config setting wins over the registry. A null or empty result is not cached, so
            // the lookup repeats on every read until one source provides a path.
            if (string.IsNullOrEmpty(s_appPath))
            {
                s_appPath = ConfigurationManager.AppSettings["AppPath"] ?? GetInstallationPath();
            }

            return s_appPath;
        }
        }

        public static string AppDataPath
        {
            get
            {
                return SOLLAVEX.Configuration.Templates.Template.CommonAppData;
            }
        }
        /// <summary>
        /// Relative to AppDataPath; AvLAnguages uses it both for the list file and for each
        /// language file.
        /// </summary>
        public static string LangPath
        {
            get
            {
                return "Data\\Http\\includes";
            }
        }

        #region BRIVOLIAProducts
        /// <summary>
        /// Relative to AppPath; the static constructor and the report-db readers combine the two.
        /// </summary>
        public static string AppIniFile
        {
            get
            {
                return "Bin\\BRIVOLIAPhoneSystem.ini";
            }
        }

        public static string TunnelIni
        {
            get
            {
                return "bin\\BRIVOLIATunnel.ini";
            }
        }
        #endregion

        /// <summary>
        /// Returns the default link parameters for opening a browser window from within CRM (Open a webpage from the MyPhone interface)
        /// </summary>
        /// <returns>LinkParameters object</returns>
        public static LinkParameters GetDefaultLinkParameters()
        {
            // Opens a new blank window with resizing, scroll bars and every bar turned on.
            LinkParameters frmParam = new LinkParameters(LinkWindowStyle.Blank);
            frmParam.Resizable = true;
            frmParam.ScrollBars = true;
            frmParam.ShowLocationBar = true;
            frmParam.ShowMenuBar = true;
            frmParam.ShowStatusBar = true;
            frmParam.ShowTitleBar = true;
            frmParam.ShowToolBar = true;
            return frmParam;
        }

        public static int DistBtCtrls
        {
            get
            {
                return 7;
            }
        }

        /// <summary>
        /// Disable all the controls in the colleciton.
        /// </summary>
        /// <param name="disable">true to disable the controls, false to enable them</param>
        public static void DisableControls(Control.ControlCollection controlArr, bool disable)
        {
            // Applies DisableControl to each direct child; deeper children are reached through
            // DisableControl's own recursion.
            foreach (Control ctrl in controlArr)
            {
                DisableControl(ctrl, disable);
            }
        }

        /// <summary>
        /// With no flag, or a true first flag, the control is disabled and greyed; only an explicit
        /// false enables it and restores black text on white.
        /// </summary>
        public static void DisableControl(Control ctrl, params bool[] disable)
        {
            bool enable = false;
            Color fg = Color.Black;
            Color bk = Color.White;

            if (disable.Length > 0 && !disable[0])
            {
                enable = true;
                fg = Color.Black;
                bk = Color.White;
            }
            else
            {
                enable = false;
                fg = SystemColors.ControlDark;
                bk = SystemColors.ControlLight;
            }
         
            // A control with children is treated as a container: the call recurses into the
            // children and returns, so the container's own Enabled state and colours stay as they
            // were.
            if (ctrl.Controls.Count > 0)
            {
                DisableControls(ctrl.Controls, !enable);
                return;
            }
            else if (!(ctrl is PictureBox))
            {
                // Picture boxes keep their Enabled state in every case.
                ctrl.Enabled = enable;
            }

            // Labels, radio buttons and check boxes with a caption change text colour; buttons and
            // picture boxes keep their colours; every other control changes background. Example:
            // disabling a text box sets Enabled to false and BackColor to
            // SystemColors.ControlLight.
            if (ctrl is Label)
            {
                ctrl.ForeColor = fg;
            }
            else if (!(ctrl is PictureBox) && !(ctrl is Button))
            {
                if (ctrl is RadioButton || (ctrl is CheckBox && (ctrl as CheckBox).Text != string.Empty))
                {
                    ctrl.ForeColor = fg;
                }
                else
                {
                    ctrl.BackColor = bk;
                }
            }
        }

        /// <summary>
        /// Writes the given zipfile input stream to the file system
        /// </summary>
        /// <param name="s">The zipfile input stream</param>
        /// <param name="filePath">The path to write the file</param>
        public static void WriteFile(ref ZipInputStream s, string filePath)
        {
            // Copies the current zip entry's remaining data to filePath in 2048-byte chunks until
            // Read returns 0; an existing file at that path is overwritten.
            try
            {
                FileStream fileWriter = File.Create(filePath);
                int size = 2048;
                byte[] data = new byte[2048];
                while (true)
                {
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                        fileWriter.Write(data, 0, size);
                    else
                        break;
                }
                fileWriter.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the path to the installation directory of BRIVOLIA
        /// </summary>
        /// <returns>String path</returns>
        public static string GetInstallationPath()
        {
            // Returns null when the registry key or its AppPath value is missing.
            string commonAppPath = null;

            RegistryKey commonKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");

            if (commonKey != null)
            {
                commonAppPath = (string)commonKey.GetValue("AppPath");
            }

            return commonAppPath;
        }

      

        /// <summary>
        /// Returns the Report db password stored in the .ini file
        /// </summary>
        /// <returns>the Report db password</returns>
        public static string getDBPassword()
        {
            // Reads the CallReports section of the same ini file, passing string.Empty as the
            // fallback for a missing key.
            string sIniFile = Path.Combine(AppPath, AppIniFile);
            string password = IniFiles.GetPrivateProfileSectString("CallReports", "PASSWORD", sIniFile, string.Empty);
            return password;
        }

        /// <summary>
        /// Returns the Report db port stored in the .ini file (5480 when it is not set)
        /// </summary>
        public static string getDBPort()
        {
            string sIniFile = Path.Combine(AppPath, AppIniFile);
            return IniFiles.GetPrivateProfileSectString("CallReports", "PORT", sIniFile, "5480");
        }

      
        /// <summary>
        /// Initializes the control in the panel and adds it to the panel for display
        /// </summary>
        /// <param name="panel">The panel in which to display the control</param>
        /// <param name="ctrl">The control to add</param>
        public static void ControlToPanel(Panel panel, Control ctrl)
        {
            // A null control leaves the panel untouched. Otherwise the panel's previous controls
            // are removed first, so the new control is its only child and fills it.
            if (ctrl != null)
            {
                panel.Controls.Clear();
                ctrl.Dock = DockStyle.Fill;
                panel.Controls.Add(ctrl);
            }
        }

        /// <summary>
        /// Writes value into the slot that matches the rule's current Forward.To, so To must be set
        /// before this call. FWD_EXTERNAL stores the value as text and NO_FORWARD stores nothing.
        /// Every other destination stores it as a DN, which becomes null when value is not a DN.
        /// </summary>
        public static void SetDestForRule(SOLLAVEX.Configuration.ExternalLineRule extLineRule, object value)
        {
            if (extLineRule.Forward.To != DestinationType.FWD_EXTERNAL &&
                    extLineRule.Forward.To != DestinationType.NO_FORWARD)
            {
                extLineRule.Forward.Internal = value as DN;
            }
            else if (extLineRule.Forward.To == DestinationType.FWD_EXTERNAL)
            {
                // Convert.ToString turns a null value into an empty string.
                extLineRule.Forward.External = Convert.ToString(value);
            }                        
        }


        /// <summary>
        /// Returns the trimmed string parsed as an int, or int.MinValue when the string is null,
        /// empty, non-numeric or out of range, because every exception is caught. Example: " 42 "
        /// gives 42, and "abc" gives int.MinValue.
        /// </summary>
        public static int StringToInt(string str)
        {
            int val = int.MinValue;

            try
            {
                val = Int32.Parse(str.Trim());
            }
            catch (Exception) { }

            return val;
        }

        /// <summary>
        /// Unlike SetDestForRule, this picks the slot from dest and then sets Forward.To itself.
        /// External, unknown external and conference destinations take value as text, NO_FORWARD
        /// stores no value, and every other destination takes value as a DN.
        /// </summary>
        public static void SetDestForExtRule(ExtensionRule extLineRule, DestinationType dest, object value)
        {
            switch (dest)
            {
                case DestinationType.FWD_EXTERNAL:
                case DestinationType.FWD_EXTERNAL_UNKNOWN:
                case DestinationType.NO_FORWARD:
                case DestinationType.CONFERENCE:
                    if (dest == DestinationType.FWD_EXTERNAL || dest == DestinationType.FWD_EXTERNAL_UNKNOWN
                        || dest == DestinationType.CONFERENCE)
                    {
                        // ToString here throws when value is null, unlike Convert.ToString in
                        // SetDestForRule.
                        extLineRule.Forward.External = value.ToString();
                    }
                    break;
                default:
                    extLineRule.Forward.Internal = value as DN;
                    break;
            }

            extLineRule.Forward.To = dest;
        }


        /// <summary>
        /// Set the red box on the control with a caption(seted already)
        /// </summary>
        /// <param name="box">control in which the border needs to be red(TextBox, ComboBox, List);</param>
        /// <param name="caption">control = label of the control with the error</param>
        public static void SetError(Control box, Control caption)
        {
            // The caption turns red and focus moves before the box gets its 2-pixel red single
            // border.
            caption.ForeColor = Color.Red;
            box.Focus();
            box.BorderStyle = BorderStyle.FixedSingle;
            box.BorderWidth = 2;
            box.BorderColor = Color.Red;
        }

        /// <summary>
        /// Removes the red box on the control with a caption(seted already)
        /// </summary>
        /// <param name="box">control in which the border needs to be red(TextBox, ComboBox, List);</param>
        /// <param name="caption">control = label of the control with the error</param>
        public static void ClearError(Control box, Control caption)
        {
            // Only a red border counts as an error mark, so a box never marked by SetError or
            // HighlightTxtBox keeps its current style.
            if (box.BorderColor == Color.Red)
            {
                caption.ForeColor = Color.Black;
                box.BorderStyle = BorderStyle.FixedDouble;
                box.BorderWidth = 1;
                box.BorderColor = Color.Black;
            }
        }

        /// <summary>
        /// Applies the same border as SetError without touching a caption or focus.
        /// </summary>
        public static void HighlightTxtBox(TextBox box)
        {
            box.BorderStyle = BorderStyle.FixedSingle;
            box.BorderWidth = 2;
            box.BorderColor = Color.Red;
        }

        /// <summary>
        /// Encodes the input as ASCII, so any non-ASCII char hashes as '?'; the result is the
        /// 16-byte MD5 digest.
        /// </summary>
        public static byte[] ComputeMD5(string shash)
        {
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // Convert the input string to a byte array and compute the hash.
            return md5Hasher.ComputeHash(Encoding.ASCII.GetBytes(shash));
        }

        /// <summary>
        /// Gives the 16 digest bytes as 32 lower-case hex chars.
        /// </summary>
        public static string ComputeMD5Digest(string shash)
        {
            return ToHexString(ComputeMD5(shash));
        }

        public static int DisAccPeriod
        {
            get
            {
                return _periodToDisAcc;
            }
        }

        public static int NoOfTriesToDisAcc
        {
            get
            {
                return _noOfTriesToDisAcc;
            }
        }

        /// <summary>
        /// Opens link in a new window by running window.open from a javascript: URL aimed at the
        /// top frame. Backslashes are doubled before quotes are escaped, so the backslash added
        /// before a quote is not doubled again; for example, C:\a'b becomes C:\\a\'b inside the
        /// single-quoted string. A null link opens an empty URL.
        /// </summary>
        public static  void OpenLinkNewTab(string link)
        {           
            LinkParameters linkParm = new LinkParameters();
            linkParm.Target = "_top";
            string safeLink = (link ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            Link.Open("javascript:void(window.open('" + safeLink + "'))", linkParm);

        }
    }
}
