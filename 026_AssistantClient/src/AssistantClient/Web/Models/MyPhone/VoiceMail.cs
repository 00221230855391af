/*
 * Models one voice mail for the web layer. It copies fields from a VoiceMailInfo record, writes a
 * change to the heard flag back to that record, and serves a voice mail's sound file by name.
 * UpdateVoiceMail must run before SaveVoiceMailChanges, because saving goes through the VmInfo
 * that UpdateVoiceMail stores. GetMusicFile is static: it scans one extension's voice mails under
 * the app-data voice mail root, matches the file name and returns the bytes with a status.
 * Equality and hashing use only ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using Sollavex.Assistant.Utilities;
using VBMutils;
using LoggerNet;

namespace AssistantClient.Web.Models.MyPhone
{
    public class VoiceMail
    {
        /// <summary>
        /// fqID is stored as given, but ID is always a fresh Guid, so two instances built for the
        /// same fqID are not equal.
        /// </summary>
        public VoiceMail(Guid fqID)
        {
            this.FqID = fqID;
            this.Initialize();
        }

        public VoiceMail()
        {
            this.Initialize();
        }

        /// <summary>
        /// Both constructors call this, so every instance starts with a new ID; a caller may
        /// overwrite it later through the setter.
        /// </summary>
        private void Initialize()
        {
            this.ID = Guid.NewGuid();
        }

        [Key]
        public Guid ID { get; set; }
        public Guid FqID { get; set; }
        public string CallerID { get; set; }
        internal VoiceMailInfo VmInfo { get; set; }
        public string Duration { get; set; }
        public DateTime DateCreated { get; set; }
        public string Extension { get; set; }
        public string Filename { get; set; }
        public bool IsDirty { get; set; }
        public bool IsHeard { get; set; }
        public bool IsRemoved { get; set; }
        public bool IsUpdated { get; set; }
        public bool IsValid { get; set; }

        internal void UpdateVoiceMail(VoiceMailInfo inf)
        {
            this.CallerID = inf.CallerId;
            // The input is in milliseconds. Hours and minutes are unpadded and seconds use two
            // digits, so 125000 ms gives "0:2:05". Whole days are not shown: 25 hours prints as
            // "1:0:00".
            this.Duration = TimeSpan.FromMilliseconds(inf.Duration).ToString(@"%h\:%m\:ss", DateTimeFormatInfo.InvariantInfo);
            this.DateCreated = inf.DateCreated;
            this.Extension = inf.Extension;
            this.Filename = inf.SoundFilename;
            this.IsDirty = inf.IsDirty;
            this.IsHeard = inf.IsHeard;
            this.IsRemoved = inf.IsRemoved;
            this.IsUpdated = inf.IsUpdated;
            this.IsValid = inf.IsValid;
            // SaveVoiceMailChanges writes back through this stored record.
            this.VmInfo = inf;
        }

        internal void SaveVoiceMailChanges(VoiceMail updatedVoiceMail)
        {
            try
            {
                // Only the heard flag is compared and persisted. Other fields of updatedVoiceMail
                // are ignored, and nothing is saved when the flag is unchanged. If VmInfo is null,
                // the exception is caught and logged below.
                if (this.IsHeard != updatedVoiceMail.IsHeard)
                {
                    this.IsHeard = updatedVoiceMail.IsHeard;
                    this.VmInfo.Heard(this.IsHeard);
                    this.VmInfo.SaveInfo();
                }
            }
            catch (Exception ex)
            {

                Log.Error(String.Format("An error occurred while updating voice mail:{0} for extension: {1}", updatedVoiceMail.Extension, updatedVoiceMail));
                Log.Exception(ex);

            }
        }

        /// <summary>
        /// The status is 200 with the bytes when the file is found, 500 when the scan reports
        /// failure, and 404 in every other case.
        /// </summary>
        internal static WebFile GetMusicFile(string fileName, string extNo)
        {
            WebFile file = new WebFile();
            try
            {
                file.FileName = fileName;
                VoiceMailsMgr voiceMailManger = new VoiceMailsMgr(Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.VoiceMailRootPath));
                List<VoiceMailInfo> vmailsInfoList = new List<VoiceMailInfo>();
                // Scan fills vmailsInfoList; a false return stops the lookup with a 500 status.
                if (!voiceMailManger.Scan(extNo, vmailsInfoList, true))
                {
                    file.StatusCode = 500;
                    file.Status = "500 Internal server error";
                    return file;
                }

                foreach (VoiceMailInfo voiceMailInfo in vmailsInfoList)
                {
                    // The comparison ignores case, and the first matching entry decides the
                    // result.
                    if (String.Compare(voiceMailInfo.SoundFilename, fileName, true) == 0)
                    {
                        // The path joins the voice mail root with SoundFilename only; extNo is not
                        // part of it.
                        String curFilePath = Path.Combine(Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.VoiceMailRootPath), voiceMailInfo.SoundFilename);
                        if (!File.Exists(curFilePath))
                        {
                            // A listed file that is missing on disk ends the search, and the
                            // method falls through to 404.
                            break;
                        }
                        else
                        {
                            // The switch matches extensions with case, so ".WAV" gets an empty
                            // content type while the bytes are still returned.
                            switch (Path.GetExtension(voiceMailInfo.SoundFilename))
                            {
                                case ".wav":
                                    {
                                        file.ContentType = "audio/x-wav";
                                    }
                                    break;
                                case ".mp3":
                                    {
                                        file.ContentType = "audio/mpeg";
                                    }
                                    break;
                                default:
                                    {
                                        file.ContentType = string.Empty;
                                    }
                                    break;
                            }
                            file.StatusCode = 200;
                            file.Status = "OK";
                            file.FileContent = File.ReadAllBytes(curFilePath);
                            return file;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed read, is logged here and then reported as 404,
                // not 500.
                LoggerNet.Log.Error(String.Format("An error occurred while reading the voice mail file for extension: {0} File: {1}", extNo, fileName));
                LoggerNet.Log.Exception(ex);
            }
            file.StatusCode = 404;
            file.Status = "404 File not found";
            return file;
        }
        /// <summary>
        /// Equality uses only ID, which keeps it consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            VoiceMail other = obj as VoiceMail;
            return other != null && other.ID == this.ID;
        }
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
}
