// Stand-in for the voicemail store library (VBMutils: VoiceMailsMgr, VoiceMailInfo). The real
// library is not to be had; this one keeps the called members only, over the store the IVR pages
// write: one folder per extension under the voicemail root, each message a <name>.wav beside a
// <name>.xml of the form
//   <VOICEMSG><FILE DURATION="ms" CALLER=".." CALLER_NAME="..">name.wav</FILE>
//             <CREATED>yyyyMMddHHmmss.ff (UTC)</CREATED><FLAGS>bits</FLAGS>
//             <NOTIFY ATTEMPTS="n" LAST="yyyyMMddHHmmss (UTC)">last failure</NOTIFY></VOICEMSG>
// FLAGS bits: 1 heard, 2 removed, 4 notification sent, 8 notification failed for good.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;

namespace VBMutils
{
    public class VoiceMailsMgr
    {
        public class VoiceMailDir
        {
            public bool mChanged;
            public int mTotal;
            public int mNew;
        }

        public class VoiceMailDirs : Dictionary<string, VoiceMailDir>
        {
            public VoiceMailDirs() : base(StringComparer.OrdinalIgnoreCase) { }
        }

        /// <summary>Pause (ms) between two extension folders of a full scan.</summary>
        public int mInterFolderDelay;

        private readonly string mRoot;
        private readonly VoiceMailDirs mDirs = new VoiceMailDirs();
        private readonly List<VoiceMailInfo> mLoaded = new List<VoiceMailInfo>();

        public VoiceMailsMgr(string root)
        {
            mRoot = root;
        }

        /// <summary>Scans every extension folder; returns the messages whose notification is still due.</summary>
        public List<VoiceMailInfo> Scan(bool countBoxes)
        {
            Dictionary<string, int> all = new Dictionary<string, int>();
            if (Directory.Exists(mRoot))
            {
                foreach (string d in Directory.GetDirectories(mRoot))
                {
                    all[Path.GetFileName(d)] = 0;
                }
            }
            return Scan(countBoxes, all);
        }

        /// <summary>Scans the named extension folders; returns the messages whose notification is still due.</summary>
        public List<VoiceMailInfo> Scan(bool countBoxes, Dictionary<string, int> folders)
        {
            List<VoiceMailInfo> due = new List<VoiceMailInfo>();
            bool first = true;
            foreach (string ext in folders.Keys)
            {
                if (!first && mInterFolderDelay > 0)
                {
                    Thread.Sleep(mInterFolderDelay);
                }
                first = false;
                List<VoiceMailInfo> box = new List<VoiceMailInfo>();
                if (!Scan(ext, box, countBoxes))
                {
                    continue;
                }
                foreach (VoiceMailInfo vm in box)
                {
                    if (vm.IsValid && !vm.IsRemoved && !vm.IsNotificationSent && !vm.IsNotifyFailed)
                    {
                        due.Add(vm);
                    }
                }
            }
            return due;
        }

        /// <summary>Lists every message of one extension; false when it has no voicemail folder.</summary>
        public bool Scan(string extension, List<VoiceMailInfo> list, bool countBox)
        {
            string dir = Path.Combine(mRoot, extension);
            if (!Directory.Exists(dir))
            {
                return false;
            }
            int total = 0, unheard = 0;
            foreach (string xml in Directory.GetFiles(dir, "*.xml"))
            {
                VoiceMailInfo vm = new VoiceMailInfo(extension, xml);
                list.Add(vm);
                mLoaded.Add(vm);
                if (vm.IsValid && !vm.IsRemoved)
                {
                    total++;
                    if (!vm.IsHeard) unheard++;
                }
            }
            if (countBox)
            {
                VoiceMailDir box;
                if (!mDirs.TryGetValue(extension, out box))
                {
                    box = new VoiceMailDir { mTotal = -1 };
                    mDirs[extension] = box;
                }
                if (box.mTotal != total || box.mNew != unheard)
                {
                    box.mTotal = total;
                    box.mNew = unheard;
                    box.mChanged = true;
                }
            }
            return true;
        }

        public VoiceMailDirs getAllFolders()
        {
            return mDirs;
        }

        /// <summary>Writes back every message read by this manager that has unsaved changes.</summary>
        public void SaveAllChanges()
        {
            foreach (VoiceMailInfo vm in mLoaded)
            {
                if (vm.IsDirty) vm.SaveInfo();
            }
            mLoaded.Clear();
        }
    }

    public class VoiceMailInfo
    {
        const int HEARD = 1, REMOVED = 2, SENT = 4, FAILED = 8;
        const string DateFormat = "yyyyMMddHHmmss";

        private readonly string mXmlPath;
        private int mFlags;

        public string Extension { get; private set; }
        /// <summary>The message's name, without extension.</summary>
        public string Filename { get; private set; }
        /// <summary>The sound file, relative to the voicemail root: extension/name.wav.</summary>
        public string SoundFilename { get; private set; }
        public string CallerId { get; private set; }
        public string CallerName { get; private set; }
        /// <summary>Length in milliseconds.</summary>
        public uint Duration { get; private set; }
        public DateTime DateCreated { get; private set; }
        public DateTime DateLastNotifyAttempt { get; private set; }
        public int NotificationAttemptsCount { get; private set; }
        public string NotificationError { get; private set; }
        public bool IsValid { get; private set; }
        public bool IsDirty { get; private set; }
        public bool IsUpdated { get; private set; }

        public bool IsHeard { get { return (mFlags & HEARD) != 0; } }
        public bool IsRemoved { get { return (mFlags & REMOVED) != 0; } }
        public bool IsNotificationSent { get { return (mFlags & SENT) != 0; } }
        public bool IsNotifyFailed { get { return (mFlags & FAILED) != 0; } }
        public bool IsWavPresent { get { return File.Exists(Path.Combine(GetPath(), Filename + ".wav")); } }

        internal VoiceMailInfo(string extension, string xmlPath)
        {
            Extension = extension;
            mXmlPath = xmlPath;
            Filename = Path.GetFileNameWithoutExtension(xmlPath);
            SoundFilename = Path.Combine(extension, Filename + ".wav");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlPath);
                XmlElement file = (XmlElement)doc.SelectSingleNode("/VOICEMSG/FILE");
                SoundFilename = Path.Combine(extension, file.InnerText);
                CallerId = file.GetAttribute("CALLER");
                CallerName = file.GetAttribute("CALLER_NAME");
                uint dur;
                uint.TryParse(file.GetAttribute("DURATION"), out dur);
                Duration = dur;
                DateCreated = ParseDate(doc.SelectSingleNode("/VOICEMSG/CREATED").InnerText);
                mFlags = int.Parse(doc.SelectSingleNode("/VOICEMSG/FLAGS").InnerText);
                XmlElement notify = doc.SelectSingleNode("/VOICEMSG/NOTIFY") as XmlElement;
                if (notify != null)
                {
                    NotificationAttemptsCount = int.Parse(notify.GetAttribute("ATTEMPTS"));
                    DateLastNotifyAttempt = ParseDate(notify.GetAttribute("LAST"));
                    NotificationError = notify.InnerText;
                }
                IsValid = true;
            }
            catch (Exception)
            {
                IsValid = false;
            }
        }

        static DateTime ParseDate(string s)
        {
            string digits = s.Length > DateFormat.Length ? s.Substring(0, DateFormat.Length) : s;
            return DateTime.SpecifyKind(DateTime.ParseExact(digits, DateFormat, CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        /// <summary>The extension's voicemail folder, ending with a separator.</summary>
        public string GetPath()
        {
            return Path.GetDirectoryName(mXmlPath) + Path.DirectorySeparatorChar;
        }

        void SetFlag(int flag, bool on)
        {
            int old = mFlags;
            mFlags = on ? (mFlags | flag) : (mFlags & ~flag);
            if (old != mFlags) IsDirty = true;
        }

        public void Heard(bool heard)
        {
            SetFlag(HEARD, heard);
        }

        /// <summary>Sets the removed flag; returns whether the message was already removed.</summary>
        public bool Removed(bool removed)
        {
            bool was = IsRemoved;
            SetFlag(REMOVED, removed);
            return was;
        }

        public void NotificationDelivered()
        {
            SetFlag(SENT, true);
            SetFlag(FAILED, false);
        }

        public void NotificationFailed(string reason)
        {
            NotificationFailed(reason, false);
        }

        /// <summary>Counts a failed attempt; a final failure stops further notification.</summary>
        public void NotificationFailed(string reason, bool final)
        {
            NotificationAttemptsCount++;
            DateLastNotifyAttempt = DateTime.UtcNow;
            NotificationError = reason;
            IsDirty = true;
            if (final) SetFlag(FAILED, true);
        }

        /// <summary>Writes the flags and notification state back into the message's XML file.</summary>
        public void SaveInfo()
        {
            if (!IsValid || !File.Exists(mXmlPath)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(mXmlPath);
            XmlNode root = doc.SelectSingleNode("/VOICEMSG");
            root.SelectSingleNode("FLAGS").InnerText = mFlags.ToString();
            XmlElement notify = root.SelectSingleNode("NOTIFY") as XmlElement;
            if (NotificationAttemptsCount > 0)
            {
                if (notify == null)
                {
                    notify = doc.CreateElement("NOTIFY");
                    root.AppendChild(notify);
                }
                notify.SetAttribute("ATTEMPTS", NotificationAttemptsCount.ToString());
                notify.SetAttribute("LAST", DateLastNotifyAttempt.ToString(DateFormat, CultureInfo.InvariantCulture));
                notify.InnerText = NotificationError ?? "";
            }
            doc.Save(mXmlPath);
            IsDirty = false;
            IsUpdated = true;
        }
    }
}
