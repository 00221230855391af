/*
 * Polls the phone-system configuration and the voicemail folder tree, emails notifications for new
 * voicemails and writes per-number mailbox counts back. init must run first, because it creates
 * the backoff delay, the file eraser and the connection settings. Each RunIteration call then
 * sleeps, refreshes the extension and DN snapshots and the SMTP settings, and retries pending
 * deletions. After that it scans voicemails, sends notifications and updates the counts.
 * mExtensions and mDNs, keyed by extension number, are shared by ProcessList and UpdateObjectModel
 * for the same pass, and Close saves the scanner's changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.IO;
using System.Net.Mail;
using GenericUtilsNet;        // IniFile, Mail
using VBMutils;
using LoggerNet;        // Log

namespace VoiceMailScanner
{
	/// <summary>
	/// Keyed by extension number, which is what voicemail records are looked up by.
	/// </summary>
	public class ExtInfoDict : Dictionary<string, ExtInfo> { }
	/// <summary>
	/// Value type, so each TryGetValue hands back a copy of the extension's data taken at the last
	/// refresh.
	/// </summary>
	public struct ExtInfo
	{
		public string sipID;
		public string email;
		public string fname;
		public string lname;
		public string number;
        /// <summary>
        /// Decides whether email is skipped, whether the sound file is attached, and whether files
        /// are deleted after sending.
        /// </summary>
        public SOLLAVEX.Configuration.VMEmailOptionsType options;
    };
    class BoxesMonitor
    {
        /// <summary>
        /// Created lazily on the first pass that reaches the scan and reused afterwards; Close
        /// saves it and drops it.
        /// </summary>
        private VoiceMailsMgr mVoiceMailsMgr;

        private ExtInfoDict mExtensions;

        private List<VoiceMailInfo> mVoiceMailList;
        /// <summary>
        /// An entry is created the first time a DN number is seen and reused on later passes.
        /// </summary>
        private DNInfoDict mDNs;

        private string mBasePath;
        private string mBinPath;
        private sSmtp mSmtp;

        /// <summary>
        /// Sets the sleep at the start of every iteration: shorter after success, longer while the
        /// config server is unreachable.
        /// </summary>
        private Delay mOMdelay;
        /// <summary>
        /// -1 means time zone conversion is unavailable, and creation times are then used
        /// unconverted.
        /// </summary>
        private int mTimeZoneIdx;

        private AsyncFileEraser mFileEraser;

        public void init()
        {
            mBinPath = AppDomain.CurrentDomain.BaseDirectory;
            string commonpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA\\");
            // Root folder handed to the scanner and used to build attachment paths.
            mBasePath = commonpath + "Data\\Ivr\\Voicemail\\Extensions";

            Log.Info("Path=", mBasePath);
            SOLLAVEX.Configuration.PhoneSystem.ApplicationName = "VMailMonitor";

            try
            {
                IniFile inifile = new IniFile (mBinPath + "BRIVOLIAPhoneSystem.ini");

                // A non-numeric port makes Convert throw, and the catch then resets all three
                // settings, including any already read.
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort  = Convert.ToInt32(inifile.IniReadValue("ConfService", "ConfPort"));
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser  = inifile.IniReadValue("ConfService", "ConfUser");
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = inifile.IniReadValue("ConfService", "ConfPass");
            }
            catch
            {
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = 5485;
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = "";
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = "";
                Log.Error("Error reading ConfService conx settings from .ini file, using defaults");
            }

            Log.Info("Configuration Service [",
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort, ",",
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser, ",*****]");

            mOMdelay = new Delay();
            mOMdelay.setBounds(15000, 30000);

            // Pending deletions are dropped once they are older than 60 seconds.
            mFileEraser = new AsyncFileEraser(60);

            try
            {
                mTimeZoneIdx = TimeZoneInformation.CurrentTimeZone.Index;
            }
            catch (Exception)
            {
                Log.Error("Initializing TimeZone conversion failed");
                mTimeZoneIdx = -1;
            }

        }
        public void Close()
        {
            if (mVoiceMailsMgr != null)
            {
                mVoiceMailsMgr.SaveAllChanges();
                mVoiceMailsMgr = null;
            }
        }

        /// <summary>
        /// Exceptions never escape. A "Config server is not connected" error lengthens the backoff
        /// by 1000 ms, success resets it to 15000 ms, and other errors are only logged.
        /// </summary>
        public void RunIteration()
        {
            // The first call waits the Delay constructor's 1000 ms; later calls wait between 15
            // and 30 seconds.
            Thread.Sleep(mOMdelay.get());

            try
            {
                // Both snapshots must be refreshed before the scan, because ProcessList and
                // UpdateObjectModel read them and RefreshDNInfo zeroes the per-pass counters.
                RefreshExtInfo();
                RefreshDNInfo();

                GetSMTPSettings();
                // Deletions queued on earlier passes get another attempt before the new scan.
                mFileEraser.Process();

                if (mVoiceMailsMgr == null)
                {
                    mVoiceMailsMgr = new VoiceMailsMgr(mBasePath);
                    mVoiceMailsMgr.mInterFolderDelay = 100;
                }

                mVoiceMailList = null;
                mVoiceMailList = mVoiceMailsMgr.Scan(true);

                ProcessList(mVoiceMailList);

                UpdateObjectModel(mVoiceMailList);

                mOMdelay.modify(-1000);
            }
            catch (SOLLAVEX.Configuration.Exceptions.PhoneSystemException e)
            {
                // Only this exact message triggers backoff; other configuration errors leave the
                // delay unchanged.
                if (e.Message.CompareTo("Config server is not connected") == 0)
                {
                    Log.Info("- No connection to object model");
                    mOMdelay.modify(1000);
                }
                else
                    Log.Exception(e);
            }
            catch (Exception e)
            {
                Log.Info("-RunIteration exception-----");
                Log.Exception(e);
            }
            // Forces a collection after every pass, whether it succeeded or not.
            GC.Collect();

        }
        /// <summary>
        /// Counts valid, non-removed voicemails whose extension is in both dictionaries, then lets
        /// every DN push its counts. For example, 3 valid voicemails for 101 with 1 unheard give
        /// tmpTotal 3 and tmpNew 1, and nothing is written if the stored counts are already 3 and
        /// 1.
        /// </summary>
        private void UpdateObjectModel(List<VoiceMailInfo> list)
        {
            ExtInfo ei;
            DNInfo di = null;

            // count valid VMs
            foreach (VoiceMailInfo vm in list)
            {
                if (vm.IsValid && !vm.IsRemoved)
                {
                    if (mExtensions.TryGetValue(vm.Extension, out ei))
                    {
                        if (mDNs.TryGetValue(vm.Extension, out di))
                        {
                            di.tmpTotal++;
                            if (!vm.IsHeard)
                                di.tmpNew++;
                        }
                    }
                }
            }
            // DNs with no voicemail this pass still have counters of 0, so a box that emptied is
            // written back as 0/0.
            foreach (KeyValuePair<string, DNInfo> entry in mDNs)
            {
                entry.Value.setVMBInfo();
            }
        }
        /// <summary>
        /// Only valid voicemails that are not removed, not yet notified and not failed are
        /// considered. An unknown extension is failed once 5 minutes have passed since the last
        /// attempt. Anything older than 24 hours is given up. Otherwise an email is built and sent,
        /// and the voicemail is marked delivered or failed and saved.
        /// </summary>
        public void ProcessList(List<VoiceMailInfo> list)
        {
            ExtInfo omext;
            TimeSpan delay;
            TimeSpan delayFailed;
            DateTime serverDatetime;
            EmailNotif emailNotif;

            foreach (VoiceMailInfo vm in list)
            {
                if (vm.IsValid && !vm.IsRemoved && !vm.IsNotificationSent && !vm.IsNotifyFailed)
                {
                    // Age since the last notification attempt; it only matters in the
                    // unknown-extension branch.
                    delay =DateTime.UtcNow - vm.DateLastNotifyAttempt;  
                    // Age since creation, which drives the 24-hour cut-off.
                    delayFailed = DateTime.UtcNow - vm.DateCreated;

                    if (mExtensions.TryGetValue(vm.Extension, out omext))
                    {
                        bool sent;

                        // With email turned off nothing is recorded, so the voicemail is checked
                        // again on every pass.
                        if (omext.options == SOLLAVEX.Configuration.VMEmailOptionsType.EmailOff)
                            continue;

                        if (vm.IsNotifyFailed && delay.TotalSeconds <= 59)
                            continue;

                        // A missing address is logged on every pass until the voicemail is 24
                        // hours old, then it falls through to the give-up block below.
                        if (omext.email == null || omext.email.Length == 0)
                        {
                            if (omext.options == SOLLAVEX.Configuration.VMEmailOptionsType.EmailOff)
                                continue;
                            else
                            {
                                Log.Info("No email set for Ext. ", vm.Extension);
                                if (delayFailed.TotalHours < 24)
                                    continue;
                            }
                        }

                        // The give-up applies to any voicemail 24 hours old or more, even when an
                        // address is set, and it is saved so the state persists.
                        if (delayFailed.TotalHours >= 24)
                        {
                            Log.Error("Giving up, Voicemail " + vm.Filename + " to " + vm.Extension + " Could not be delivered for 24 hours.");
                            vm.NotificationFailed("No email set");
                            vm.SaveInfo();
                            continue;
                        }

                        Log.Info("Creating email notification for ", vm.Extension);

                        serverDatetime = vm.DateCreated;
                        if (mTimeZoneIdx > -1)
                        {
                            try
                            {
                                // DateCreated is treated as UTC and converted to the server's zone
                                // for the email body, keeping the raw value if conversion throws.
                                serverDatetime = TimeZoneInformation.FromUniversalTime(mTimeZoneIdx, vm.DateCreated);
                            }
                            catch (Exception)
                            {
                                serverDatetime = vm.DateCreated;
                                Log.Error("Datetime TimeZone conversion fails");
                            }
                        }

                        emailNotif = CreateEmailNotif(omext, vm, serverDatetime);
                        // A failed build stops processing the rest of the list for this pass
                        // rather than skipping one voicemail.
                        if (emailNotif == null)
                            break;

                        Log.Info("Sending email notification to ", emailNotif.mailto, " using ", emailNotif.smtpRef.host);
                        sent = false;
                        try
                        {
                            // An exception from sending is treated the same as a false result.
                            sent = emailNotif.SendMail();
                        }
                        catch (Exception e)
                        { Log.Exception(e); }

                        if (sent)
                        {
                            // tag as notified
                            vm.NotificationDelivered();
                            // The delivered state is saved before any removal, so a failed delete
                            // does not cause a second email.
                            vm.SaveInfo();

                            Log.Info("Email sent to ", emailNotif.mailto);
                            emailNotif = null;

                            if (omext.options == SOLLAVEX.Configuration.VMEmailOptionsType.DeleteAfter)
                            {
                                // delete
                                Log.Info("To be deleted:", mBasePath, "\\", vm.Extension, "\\", vm.Filename);
                                // If Removed(true) reports false, the .wav and .xml files are
                                // queued for retried deletion.
                                if (!vm.Removed(true))
                                    DeleteFilesAsync(vm);
                            }
                            else
                                vm.Removed(false);
                        }
                        else
                        {
                            Log.Info("Email to ", emailNotif.mailto, " failed");
                            vm.NotificationFailed("Sending email failed");
                            vm.SaveInfo();
                        }

                    }
                    else if (delay.TotalMinutes >= 5)
                    {
                        vm.NotificationFailed("Extension (or Secondary DB service) not available");
                        Log.Error("OM Extension " + vm.Extension + " not available");
                        vm.SaveInfo();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the subject and body from the extension and voicemail data. The sound file is
        /// attached only when it exists and the option is EmailWithSound or DeleteAfter. Any
        /// exception is logged and null is returned.
        /// </summary>
        private EmailNotif CreateEmailNotif(ExtInfo omext, VoiceMailInfo vm, DateTime dt)
        {
            EmailNotif enotif = null;
            try
            {
                enotif = new EmailNotif();
                enotif.fromuser = vm.CallerId;
                enotif.subject = "Vmail box" + omext.number + " Notification for " + omext.fname + " " + omext.lname;
                enotif.message =  "You have received a new message in your voice mail box.\n\n";
                enotif.message += "From Caller ID " + vm.CallerId + "\n";
                enotif.message += "Date " + dt.ToString() + "\n";
                enotif.message += "Duration " + FormatDuration(vm.Duration) + "\n";
                enotif.message += "File " + vm.Filename + "\n";

                if (vm.IsWavPresent)
                {
                    if (omext.options == SOLLAVEX.Configuration.VMEmailOptionsType.EmailWithSound ||
					    omext.options == SOLLAVEX.Configuration.VMEmailOptionsType.DeleteAfter)
                    {
                        Log.Info("Attaching ", vm.Filename, " to email");
                        // Path is the base folder, then the extension number, then the file name
                        // plus .wav.
                        enotif.attachment = mBasePath + "\\" + vm.Extension + "\\" + vm.Filename + ".wav";
                    }
                }

                // sSmtp is a struct, so the notification keeps its own copy of the current
                // settings.
                enotif.smtpRef = mSmtp;

                enotif.mailto = omext.email;
            }
            catch (Exception e)
            {
                Log.Exception(e);
                enotif = null;
            }

            return enotif;
        }

        /// <summary>
        /// Rereads the mail settings on every pass. A host of the form name:587 is split at the
        /// last colon into host and port. Without a colon, the MLSRVPORT parameter overrides the
        /// default 25. When the host is empty, the port keeps its previous value.
        /// </summary>
        private void GetSMTPSettings()
        {
            SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
            if (ps == null)
                return;

            // Copied before overwriting so the comparison at the end can detect any change.
            sSmtp olds = mSmtp;
            SOLLAVEX.Configuration.Parameter p = null;

            mSmtp.host = GetParamValue(ps, "MLSRVADDR");
            mSmtp.user = GetParamValue(ps, "MLSRVUSER");
            mSmtp.pass = GetParamValue(ps, "MLSRVPASSWORD");
            mSmtp.sender = GetParamValue(ps, "MLFROMADDR");

            if (!string.IsNullOrEmpty(mSmtp.host))
            {
                mSmtp.port = 25;
                int l = mSmtp.host.LastIndexOf(':');
                if (l >= 0)
                {
                    // for compatibilty w/BRIVOLIA Exchanger, where server is host:port
                    try
                    {
                        // The port is parsed before the host is cut, so a bad port leaves the host
                        // with its colon suffix and the port at 25.
                        mSmtp.port = Convert.ToInt32(mSmtp.host.Substring(l + 1));
                        mSmtp.host = mSmtp.host.Substring(0, l);
                    }
                    catch (Exception e)
                    {
                        Log.Info("Error parsing smtp host:port");
                        Log.Exception(e);
                    }
                }
                else
                {
                    try
                    {
                        p = ps.GetParameterByName("MLSRVPORT");
                        if (p != null && !string.IsNullOrEmpty(p.Value))
                        {
                            mSmtp.port = Convert.ToInt32(p.Value.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Info("Error examining MLSRVPORT");
                        Log.Exception(e);
                    }
                }
            }

            // Any field difference releases the shared mail client and logs the new settings
            // without the password.
            if (olds != mSmtp)
            {
                GenericUtilsNet.Mail.ReleaseClient();
                Log.Info(String.Format("SMTP settings[{0}:{1},u={2},sender={3}]", mSmtp.host, mSmtp.port, mSmtp.user, mSmtp.sender));
            }
        }
        private static string GetParamValue(SOLLAVEX.Configuration.PhoneSystem ps, string name)
        {
            SOLLAVEX.Configuration.Parameter prm = ps.GetParameterByName(name);
            // A missing parameter yields null, which the IsNullOrEmpty check on the host
            // tolerates.
            return prm == null ? null : prm.Value;
        }
        /// <summary>
        /// Skipped while the root is null or disconnected, which leaves the previous snapshot
        /// intact. Otherwise the dictionary is cleared and rebuilt, and with duplicate numbers the
        /// last extension wins.
        /// </summary>
        private void RefreshExtInfo()
        {
            SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
            if (ps == null || !ps.Connected)
                return;

            if (mExtensions == null)
                mExtensions = new ExtInfoDict();
            mExtensions.Clear();

            SOLLAVEX.Configuration.Extension[] exts = ps.GetExtensions();
            foreach (SOLLAVEX.Configuration.Extension e in exts)
            {
                ExtInfo ei;

                ei.sipID = e.SIPID;
                ei.email = e.EmailAddress;
                ei.fname = e.FirstName;
                ei.lname = e.LastName;
                ei.number = e.Number;
                ei.options = e.VMEmailOptions;
                
                mExtensions[ei.number] = ei;
            }
        }
        /// <summary>
        /// Zeroes each DN's per-pass counters and copies the server's current box counts into _new
        /// and _total, so setVMBInfo compares against what the server holds.
        /// </summary>
        private void RefreshDNInfo()
        {
            SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;

            if (mDNs == null)
                mDNs = new DNInfoDict();

            SOLLAVEX.Configuration.DN[] dns = ps.GetDN();
            if (dns == null)
                return;
            
            DNInfo dnInfo;
            foreach (SOLLAVEX.Configuration.DN dn in dns)
            {
                dnInfo = null;
                if (!mDNs.TryGetValue(dn.Number, out dnInfo))
                {
                    mDNs[dn.Number] = dnInfo = new DNInfo(dn.Number);
                }

                dnInfo.tmpNew = dnInfo.tmpTotal = 0;
                dnInfo._new = dn.VoiceMailBox.New;
                dnInfo._total = dn.VoiceMailBox.Total;
                // The current DN object replaces the old one so that setVMBInfo writes to it.
                dnInfo._DN = dn;
            }
        }

        private void DeleteFilesAsync(VoiceMailInfo vm)
        {
            // Both files get 30 retries, but the eraser's 60-second age limit also applies.
            mFileEraser.Schedule(vm.GetPath() + vm.Filename + ".wav", 30, 60);
            mFileEraser.Schedule(vm.GetPath() + vm.Filename + ".xml", 30, 60);
        }

        /// <summary>
        /// Whole seconds split into hh:mm:ss. For 3725500 ms, v is 3725, secs 5, mins 62 giving m
        /// 2, and hh 1, so the result is "01:02:05"; hours above 99 print more digits.
        /// </summary>
        private static string FormatDuration(UInt32 msec)
        {
            string s = "";
            UInt32 v = msec / 1000;

            UInt32 secs = v % 60; v -= secs;
            UInt32 mins = v / 60, m = mins % 60; mins -= m;
            UInt32 hh = mins / 60;

            s = hh.ToString("00") + ":" + m.ToString("00") + ":" + secs.ToString("00");

            return s;
        }


    }

    public class DNInfoDict : Dictionary<string, DNInfo> { }
    /// <summary>
    /// _new and _total hold the counts last seen or written for the DN, while tmpNew and tmpTotal
    /// collect this pass's counts.
    /// </summary>
    public class DNInfo
    {
        public int _new;
        public int _total;

        public int tmpNew;
        public int tmpTotal;

        public string _DNid;
        public SOLLAVEX.Configuration.DN _DN;
        public DNInfo(string number)
        {
            _new = _total = 0;
            _DNid = number;
        }

        /// <summary>
        /// Writes a new mailbox info object to the DN only when a count differs, and returns
        /// whether it wrote.
        /// </summary>
        public bool setVMBInfo()
        {
            if (_new != tmpNew || _total != tmpTotal)
            {
                _new = tmpNew;
                _total = tmpTotal;

                _DN.VoiceMailBox = new SOLLAVEX.Configuration.VMBInformation(tmpTotal, tmpNew);
                Log.Info("Save DNInfo ext=" + _DNid + " Tot=" + tmpTotal + " New=" + tmpNew);

                return true;
            }
            return false;
        }
    }
    public class EmailNotif
    {
        public string fromuser;
        public string mailto;
        public string extnumber;
        public string subject;
        public string message;
        public string attachment;
        public sSmtp smtpRef;

        /// <summary>
        /// Sends synchronously with the caller ID as the display name and the configured sender as
        /// the address, returning the result of Mail.Send.
        /// </summary>
        public bool SendMail()
        {
            Mail mailrxp;
            mailrxp = new GenericUtilsNet.Mail("\"" + fromuser + "\" <" + smtpRef.sender + ">", mailto, message, subject, smtpRef.host,
                smtpRef.port, smtpRef.user, smtpRef.pass);
            mailrxp.MailAttachments[0] = attachment;
            mailrxp.SendAsync = false;

            return mailrxp.Send();
        }
    }
    class AsyncEntry
    {
        public string fullpath;
        public int retries;
        public int timespan;
        public DateTime posted;
    }
    /// <summary>
    /// Retries deletions across calls to Process, which RunIteration makes once per pass. An entry
    /// leaves the queue when the delete succeeds or the file is missing, when it is older than the
    /// age limit, or when its retries run out.
    /// </summary>
    class AsyncFileEraser
    {
        public AsyncFileEraser(int MaxRetrySecs)
        {
            maxWaitTime = new TimeSpan(0, 0, MaxRetrySecs);
            mFilesPending = new List<AsyncEntry>();
        }

        public void Schedule(string fpath, int retries, int tspan)
        {
            AsyncEntry e = new AsyncEntry();
            e.posted = DateTime.UtcNow;
            e.retries = retries;
            e.timespan = tspan;
            e.fullpath = fpath;
            mFilesPending.Add(e);
        }

        public void Process()
        {
            AsyncEntry e;
            // The index only advances when an entry stays, because RemoveAt shifts the following
            // entries down.
            for (int i = 0; i < mFilesPending.Count; )
            {
                e = mFilesPending[i];
                bool pend = false;
                try
                {
                    File.Delete(e.fullpath);
                    pend = true;
                }
                catch (FileNotFoundException)
                {
                    pend = true;
                }
                catch (Exception) { pend = false;}
                // Each Process call uses up one retry, so retries count passes rather than
                // seconds.
                e.retries--;
                if (pend || DateTime.UtcNow - e.posted > maxWaitTime || e.retries <= 0)
                {
                    Log.Info("Post deleted file: ", e.fullpath);
                    e = null;
                    mFilesPending.RemoveAt(i);
                }
                else i++;
            }
        }

        public int Count()
        {
            return mFilesPending.Count;
        }
        private List<AsyncEntry> mFilesPending;
        private TimeSpan maxWaitTime;
    }
}
