/*
 * Holds one extension's client-side preferences and keeps them as XML. LoadData fills the instance
 * from the extension's file, while SaveChanges and SaveLastTimeMissedCallsChecked change fields
 * and rewrite the whole file. The parameterless constructor serves XML deserialization; the other
 * constructors set the number that names the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Xml.Serialization;
using LoggerNet;
using Sollavex.Assistant.Utilities;
using SOLLAVEX.Configuration;

namespace AssistantClient.Web.Models.Settings.DataHolders
{
    /// <summary>
    /// The client's own settings of one extension, kept as one XML file per extension number under
    /// SollavexPaths.ClientsSettingsPath.
    /// </summary>
    public class ClientSettings
    {
        /// <summary>
        /// Private, so it is not written to the XML; it can only come from a constructor, and it
        /// names the file.
        /// </summary>
        private string _number;

        public ClientSettings()
        {
            BlockedChatExts = new List<string>();
        }

        public ClientSettings(string number, int extID) : this()
        {
            _number = number;
            ExtID = extID;
        }

        /// <summary>
        /// A null extension gives a null number, so LoadData returns without reading anything.
        /// </summary>
        public ClientSettings(Extension sysExt, int extID) : this(sysExt != null ? sysExt.Number : null, extID) { }

        [Key]
        public int ExtID { get; set; }

        /// <summary>Log out of the queues while idle.</summary>
        public bool ChangeQStatOnIdle { get; set; }

        public DateTime LastTimeMissedCalledChk { get; set; }

        public List<string> BlockedChatExts { get; set; }

        private string FilePath
        {
            get { return Path.Combine(Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.ClientsSettingsPath), _number + ".xml"); }
        }

        internal void LoadData()
        {
            // Errors are logged and swallowed, and the instance keeps the values it had before the
            // call.
            try
            {
                if (_number == null || !File.Exists(FilePath))
                    return;
                ClientSettings stored;
                using (FileStream fs = File.OpenRead(FilePath))
                    stored = (ClientSettings)new XmlSerializer(typeof(ClientSettings)).Deserialize(fs);
                ChangeQStatOnIdle = stored.ChangeQStatOnIdle;
                LastTimeMissedCalledChk = stored.LastTimeMissedCalledChk;
                // The null check keeps BlockedChatExts non-null even when the stored value is
                // missing.
                BlockedChatExts = stored.BlockedChatExts ?? new List<string>();
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Could not load the client settings of extension {0}", _number));
                Log.Exception(ex);
            }
        }

        internal void SaveChanges(ClientSettings updated)
        {
            // LastTimeMissedCalledChk is not taken from updated; only
            // SaveLastTimeMissedCallsChecked changes it.
            ChangeQStatOnIdle = updated.ChangeQStatOnIdle;
            BlockedChatExts = updated.BlockedChatExts ?? new List<string>();
            Save();
        }

        internal void SaveLastTimeMissedCallsChecked(DateTime time)
        {
            LastTimeMissedCalledChk = time;
            Save();
        }

        private void Save()
        {
            try
            {
                // Creates the settings folder on the first save; File.Create then replaces any
                // earlier file completely.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (FileStream fs = File.Create(FilePath))
                    new XmlSerializer(typeof(ClientSettings)).Serialize(fs, this);
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Could not save the client settings of extension {0}", _number));
                Log.Exception(ex);
            }
        }
    }
}
