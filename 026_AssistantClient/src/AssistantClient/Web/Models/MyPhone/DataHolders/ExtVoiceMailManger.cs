/*
 * Keeps one extension's voice mails as a domain-services entity and keeps them in step with what
 * is stored on disk. UpdateVoiceMail rebuilds the list from a scan of the voice-mail folder,
 * newest first. SaveVoiceMailChanges applies the client's updates and deletes from a ChangeSet to
 * the matching loaded items. Both paths share the list field, so the list must be loaded before
 * changes are applied; on an empty list every change is logged as not found and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel.DomainServices.Server;
using Sollavex.Assistant.Utilities;
using VBMutils;
using LoggerNet;
using System.Security;
using AssistantClient.Web.Models.Settings.DataHolders;
using System.Data.Common;
using Npgsql;
using System.IO;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone.DataHolders
{
    public class ExtVoiceMailManger
    {
        [Key]
        public Guid ID { get; set; }
        public int ExtID { get; set; }
        private List<VoiceMail> _voiceMailLst;
        /// <summary>
        /// The association links this entity's ID to each voice mail's FqID, so the child voice
        /// mails are included with the parent and come back as its associated changes.
        /// </summary>
        [Composition]
        [Association("VoiceMail", "ID", "FqID")]
        [Include]
        public List<VoiceMail> VoiceMails
        {
            get { return _voiceMailLst; }
            set { _voiceMailLst = value; }
        }
        public ExtVoiceMailManger()
        {
            Initialize();
        }

        internal ExtVoiceMailManger(int extID)
        {
            ExtID = extID;
            Initialize();
        }

        private void Initialize()
        {
            // Each instance gets a fresh Guid key, and every voice mail built in UpdateVoiceMail
            // is given this key.
            ID = Guid.NewGuid();            
            _voiceMailLst = new List<VoiceMail>();
        }

        internal void UpdateVoiceMail(string extNo)
        {
            try
            {
                // The list is cleared first, so an empty or failed scan leaves no stale entries
                // behind.
                _voiceMailLst.Clear();
                Log.Debug(string.Format("Loading voice mail for extension: {0}", extNo));
                string vmailPath = System.IO.Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.VoiceMailRootPath);
                var vmMgr = new VoiceMailsMgr(vmailPath);
                var currExtVmails = new List<VoiceMailInfo>();
                // Scan fills currExtVmails; a false return and an empty result both end with an
                // empty list.
                if (!vmMgr.Scan(extNo, currExtVmails, true))
                {
                    Log.Info(string.Format("There are no voice mails for extension: {0}", extNo), new object[0]);
                    return;
                }

                if (currExtVmails.Count <= 0)
                {
                    Log.Info(string.Format("There are no voice mails for extension: {0}", extNo), new object[0]);
                    return;
                }

                if (currExtVmails.Count > 1)
                {
                    // Sorting is skipped for a single item, which is already in order.
                    currExtVmails.Sort(CompareVoiceMailInfoByDate);
                }

                foreach (var vmInfo in currExtVmails)
                {
                    var voiceMail = new VoiceMail(this.ID);
                    voiceMail.UpdateVoiceMail(vmInfo);
                    _voiceMailLst.Add(voiceMail);                     
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed; entries added before the failure stay in
                // the list.
                Log.Error(string.Format("An error occurred while loading the voice mail for extension: {0}", extNo));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// Negating CompareTo gives descending order: a later mail compared with an earlier one
        /// yields a positive value, which becomes negative, so the later mail sorts first.
        /// </summary>
        private static int CompareVoiceMailInfoByDate(VoiceMailInfo vmi1, VoiceMailInfo vmi2)
        {
            //proiritize the most recent voicemails
            return -vmi1.DateCreated.CompareTo(vmi2.DateCreated);
        }

        internal void SaveVoiceMailChanges(ChangeSet changedSet, ExtVoiceMailManger upVoiceMailMgr)
        {
            // All updates are applied before any deletes.
            foreach (VoiceMail updatedVoiceMail in changedSet.GetAssociatedChanges(upVoiceMailMgr, vMailContainer => vMailContainer.VoiceMails, ChangeOperation.Update))
            {
                HandleVoiceMailUpdates(updatedVoiceMail, ChangeOperation.Update);
            }

            foreach (VoiceMail updatedVoiceMail in changedSet.GetAssociatedChanges(upVoiceMailMgr, vMailContainer => vMailContainer.VoiceMails, ChangeOperation.Delete))
            {
                HandleVoiceMailUpdates(updatedVoiceMail, ChangeOperation.Delete);
            }
        }

        private void HandleVoiceMailUpdates(VoiceMail updatedVoiceMail, ChangeOperation operation)
        {
            // The submitted copy is matched to a loaded entry through IndexOf, so the match
            // depends on how VoiceMail defines equality.
            int vMailPos = _voiceMailLst.IndexOf(updatedVoiceMail);
            if (vMailPos == -1)
            {
                Log.Error(string.Format("Invalid voicemail update. The following voice mail could not be found: {0}", updatedVoiceMail));
                return;
            }

            if (operation == ChangeOperation.Update)
            {
                _voiceMailLst[vMailPos].SaveVoiceMailChanges(updatedVoiceMail);
            }
            else
            {
                //ChangeOperation.Delete
                _voiceMailLst[vMailPos].VmInfo.Removed(true);
                // The removed flag set just above is saved through SaveInfo before the entry is
                // dropped from the in-memory list.
                _voiceMailLst[vMailPos].VmInfo.SaveInfo();

                _voiceMailLst.RemoveAt(vMailPos);
            }
        }
    }
}
