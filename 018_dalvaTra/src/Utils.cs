/*
 * Shared helpers for the pages. The static constructor reads the tenant and application path from
 * app settings, falling back to a registry key whose path depends on the tenant and on process
 * bitness. The class tracks failed PIN logins per extension in a static table and caches the
 * license by file timestamp. It builds VoiceXML documents and attributes, resolves prompt and
 * voicemail paths from IVRPROMPTPATH, and serves make-call and extension-update requests; both of
 * these reload the license first and refuse when unlicensed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using System.Xml;
using Microsoft.Win32;
using System.Configuration;

public static class Utils
{
    /// <summary>
    /// Times of recent failed logins for one extension. An entry with zero ticks is free.
    /// </summary>
    struct TStamps {
        public DateTime [] entries;
        public TStamps(int n) {
            entries = new DateTime [n];
        }
    }
    static Utils() {

        stTenantName = System.Configuration.ConfigurationManager.AppSettings["Tenant"];

        if(stTenantName == null)
            stTenantName = string.Empty;
        
        // SetRegPath reads stTenantName, so it must run after the tenant is set.
        SetRegPath();

        stAppPath = System.Configuration.ConfigurationManager.AppSettings["AppPath"];

        stAppDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), string.Format("BRIVOLIA{0}", stTenantName));
        
        try {
            if(stAppPath == null)
            {
                // The registry is read only when AppPath is missing from app settings. A missing
                // key or value leaves stAppPath null without error.
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(st_RegPath);
                stAppPath = (string)regkey.GetValue("AppPath");
            }
        } catch {
        }

    }

    private static void SetRegPath() {

        try {
            string stPostfix;

            if (string.IsNullOrEmpty(Utils.stTenantName))
                stPostfix = "PhoneSystem";
            else
                stPostfix  = string.Format("{0} {1} {2}", "BRIVOLIA", "PhoneSystem", Utils.stTenantName);

            // A 4-byte pointer means a 32-bit process, which reads the key under SOFTWARE; a
            // 64-bit process reads under Wow6432Node. With no tenant the key ends in PhoneSystem;
            // otherwise it ends in a three-part name ending with the tenant.
            if(IntPtr.Size == 4)   // 32 bit
                st_RegPath = System.IO.Path.Combine("SOFTWARE", string.Format("{0}\\{1}", "BRIVOLIA", stPostfix));
            else
                st_RegPath = System.IO.Path.Combine("SOFTWARE\\Wow6432Node", string.Format("{0}\\{1}", "BRIVOLIA", stPostfix));
        } catch {
        }
    }

    static Dictionary<string, TStamps> mPinAbuse = new Dictionary<string, TStamps>();
    /// <summary>
    /// Reports whether every entry for ext holds a failure from the last minute. Older entries are
    /// cleared during the scan, and the first free entry returns false. With three entries, after
    /// three quick failures this returns true until one of them is over a minute old.
    /// </summary>
    public static bool IsLoginAbused(string ext) {
        TStamps m;

        if (!mPinAbuse.TryGetValue(ext, out m)) // no such element, there was never a failed login for this extension
            return false;

        for (int i = 0; i < m.entries.Length; i++) {
            DateTime ts = m.entries[i];
            if(ts.Ticks != 0) // skip empty entries
            {
                if ((DateTime.Now - ts).TotalMinutes > 1) { // clean up only the old ones and leave the new ones
                    // Subtracting its own ticks gives a zero DateTime, marking the slot free. The
                    // struct copy m shares the same entries array.
                    mPinAbuse[ext].entries[i] = ts.AddTicks(-ts.Ticks); // Reset timespamp
                }
            }
            if (mPinAbuse[ext].entries[i].Ticks == 0) { 
                // we've found an empty entry (either by finding it  or by resetting it, there's room for one more login attempt)
                return false;
            }
        }
        // the entries are depleted, there was more of them then the limit of tries allows
        return true;
    }

    /// <summary>
    /// Records a failure in the first free or expired slot of ext's three-slot table, creating the
    /// table on first use. When all slots are recent, nothing is stored.
    /// </summary>
    public static void FailedLoginAttempt(string ext) {
        
        TStamps s;
        if(!mPinAbuse.TryGetValue(ext, out s))
        {
            s = mPinAbuse[ext] = new TStamps(3);
        }

        for (int i = 0; i < s.entries.Length; i++) { // cleanup 
            DateTime ts = s.entries[i];
            if(ts.Ticks != 0) {
                if ((DateTime.Now - ts).TotalMinutes > 1) {
                    ts = ts.AddTicks(-ts.Ticks); // Reset timespamp
                }
            }
            if (ts.Ticks == 0) {
                // Zero plus the current ticks stores the current time in the slot.
                mPinAbuse[ext].entries[i] = ts.AddTicks(DateTime.Now.Ticks);
                return;
            }
        }
    }

    private static string sets_path = @"C:\Program Files\BRIVOLIA PhoneSystem\Data\Ivr\Prompts\Sets\";

    private static string stAppPath,
                          stAppDataPath;

    private static string st_RegPath,
                           stTenantName; // The Tennat name will default to string.Empty if no Appsetting found

    public static string AppPath { get { return stAppPath; } }
    public static string AppDataPath { get { return stAppDataPath; } }

    static bool mbIsLicensed = false;
    static DateTime mLicTStamp;
    static cmStatus.Licence mLicense = null;
    /// <summary>
    /// Reloads the license only when the file's UTC write time is later than the cached stamp. The
    /// first call loads it, because the stamp starts at its default. A missing file or any
    /// exception sets the licensed flag to false; the returned text only reports what happened.
    /// </summary>
    public static string Load3CXLicense()
    {
        try
        {
            string path = Path.Combine( AppDataPath, @"Bin\license\BRIVOLIALicense.bin");
            if (File.Exists(path))
            {
                DateTime filetime = File.GetLastWriteTimeUtc(path);
                int res = mLicTStamp.CompareTo(File.GetLastWriteTimeUtc(path));
                if (res == -1)
                {
                    mLicense = new cmStatus.Licence();
                    mLicense.LoadLicenceFile(path);
                    mLicTStamp = filetime;

                    mbIsLicensed = mLicense.IsEnabled() && !mLicense.IsFreeVersion();

                    return "License loaded, licensed=" + mbIsLicensed.ToString();
                }

                return "License already loaded. Licensed=" + mbIsLicensed.ToString();
            }
            else
            {
                mbIsLicensed = false;
            }

            return "No License file found.";
        }
        catch (Exception e)
        {
            mbIsLicensed = false;
            return "Loading License caused exception :" + e.ToString();
        }
    }

    public static void AddAttr(XmlNode n, string name, string val)
    {
        // If the node already has an attribute of that name, XmlAttributeCollection.Append
        // replaces it before the value is set.
        n.Attributes.Append(n.OwnerDocument.CreateAttribute(name));
        n.Attributes[name].Value = val;
    }

    public static string GetPromptsPath()
    {
        return SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH").Value;
    }

	public static SOLLAVEX.Configuration.Prompt GetPromptInfo(PromptSet ps, string id)
	{
		return ps.GetPromptByID(id);
	}
    
    /// <summary>
    /// EMPTY and EMPTYMSG resolve to empty.wav in the prompt folder. ONHOLD resolves to the
    /// MUSICONHOLDFILE value as is. Other ids resolve to the file named in the active prompt set
    /// under &lt;prompt folder&gt;/Sets/&lt;set folder&gt;. An unknown id keeps the placeholder
    /// file name.
    /// </summary>
    public static string GetPrompt(string id)
    {
		string prompt_file = "file_not_found.mp3"; // If we get here ivr will crash - so don't return string.Empty

        // Rewriting the static sets_path on each call keeps it in line with the current
        // IVRPROMPTPATH.
        sets_path = Path.Combine(PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH").Value, "Sets");

	
		if (id == "EMPTY" || id == "EMPTYMSG")
			return Path.Combine(GetPromptsPath(), "empty.wav");

		if (id == "ONHOLD") {
			string prompt_filename = PhoneSystem.Root.GetParameterByName("MUSICONHOLDFILE").Value;

            if (prompt_filename == null)
                prompt_filename = "onhold.wav";

			return prompt_filename;
		}

		PromptSet ps = GetPromptSet();
		SOLLAVEX.Configuration.Prompt prompt_info = Utils.GetPromptInfo(ps, id);

		if(prompt_info != null)
			prompt_file = prompt_info.Filename;

		string prompt_path = Path.Combine(sets_path, ps.Folder, prompt_file);

		return prompt_path;
    }

    /// <summary>
    /// Returns the prompt set whose folder equals the ACPRMSET parameter, or null when none does.
    /// </summary>
    public static PromptSet GetPromptSet()
    {
        string acp_set = PhoneSystem.Root.GetParameterByName("ACPRMSET").Value;
        foreach (PromptSet ps in PhoneSystem.Root.GetPromptSets())
        {
            if (ps.Folder == acp_set)
                return ps;
        }
        return null;
    }

	public static XmlDocument CreateVxml()
	{
		XmlDocument doc = new XmlDocument();
		XmlNode vxml = doc.CreateElement("vxml");
		doc.AppendChild(vxml);
		AddAttr(vxml, "version", "2.0");
		AddAttr(vxml, "application", "root.vxml");
		return doc;
	}

    public static string GetVoicemailPath()
    {
        string basepath = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH").Value;

        // Voicemail sits beside the prompt folder: a prompt path X/Prompts gives X/Voicemail.
        return Path.GetFullPath(Path.Combine(basepath, "..", "Voicemail"));
    }

    public static string MakeCall(System.Collections.Specialized.NameValueCollection paramz)
    {
        string src = paramz["from"];
        string dst = paramz["to"];
        string pin = paramz["pin"];

        try
        {
            string msg = Load3CXLicense();

            if(mbIsLicensed == false)
            {
                return "MakeCall failed. " + msg;
            }

            string intercom = PhoneSystem.Root.GetParameterByName("INTERCOM").Value;

            string fromdn = ""; 
            // A from number starting with the INTERCOM prefix is looked up without the prefix, but
            // the call is still placed from the full src. The caller must supply that extension's
            // voicemail PIN.
            if (src.StartsWith(intercom))
                fromdn = src.Substring(intercom.Length);
            else
                fromdn = src;

            SOLLAVEX.Configuration.DN ddn = PhoneSystem.Root.GetDNByNumber(fromdn);
            if (ddn == null || !(ddn is SOLLAVEX.Configuration.Extension))
                return "Originating number is not an extension!";

            if (pin == null || (ddn as SOLLAVEX.Configuration.Extension).VMPIN != pin)
                return "Authorization failed! PIN doesn't match";

            SOLLAVEX.PBXAPI.PBXConnection pbxc = new SOLLAVEX.PBXAPI.PBXConnection();
            pbxc.MakeCall(src, dst);
        }
        catch (Exception e)
        {
            // Any exception, including one from a missing from value, ends as this failure text.
            string ret = "MakeCall failed. " + e.Message;
            ret += "\n NOTE: HTTP API is not available in Free version!\n";
            return ret;
        }

        return "Successful make call from " + System.Web.HttpUtility.HtmlEncode(src) + " to " + System.Web.HttpUtility.HtmlEncode(dst);
    }



    public static string UpdateExt(System.Collections.Specialized.NameValueCollection pms)
    {
        string msg = Load3CXLicense();

        if (mbIsLicensed == false)
        {
            return "UpdateExt failed. " + msg;
        }

        string extnum = pms["extnum"];

        string password = pms["pwd"];

        string webpwd = PhoneSystem.Root.GetParameterByName("WEBSERVERPASS").Value;

        if (extnum == null || password == null)
            return "Wrong arguments";

        // The request password must equal a non-empty WEBSERVERPASS parameter.
        if (string.IsNullOrEmpty(webpwd) || password != webpwd)
            return "Authentication failed!";

        SOLLAVEX.Configuration.DN dn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(extnum);
        if (dn == null || !(dn is SOLLAVEX.Configuration.Extension))
            return "DN:" + System.Web.HttpUtility.HtmlEncode(extnum) + " is not an extension";

        SOLLAVEX.Configuration.Extension e = (dn as SOLLAVEX.Configuration.Extension);

        string ret = "";
        string disable = pms["disable"];
        // disable, disable_external and record_calls each apply only when present. "1" or "true"
        // sets the flag, except for disable, where "0" or "false" enables and any other value
        // disables. The extension is saved even when none of them is given.
        if (disable != null)
        {
            e.Enabled = disable == "0" || disable == "false" ? true : false;
            ret += "Ext." + extnum + " status: ";
            ret += e.Enabled  == true ? "enabled\n" : "disabled\n";
        }

        string noext = pms["disable_external"];
        if (noext != null)
        {
            e.Internal = noext == "1" || noext == "true" ? true : false;
            ret += "Ext." + extnum + " external calls: ";
            ret += e.Internal  == false ? "enabled\n" : "disabled\n";
        }

        string rec = pms["record_calls"];
        if (rec != null)
        {
            e.RecordCalls = rec == "1" || rec == "true" ? true : false;
            ret += "Ext." + extnum + " record all calls: ";
            ret += e.RecordCalls == true ? "enabled\n" : "disabled\n";
        }

        e.Save();

        return ret;
    }

    /// <summary>
    /// Returns false only when creating the missing folder throws.
    /// </summary>
    public static bool makeFolder(string path)
    {
        try
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

}
