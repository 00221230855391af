/*
 * Caches phone book entries either for one extension or for the tenant-wide book (ExtID -1), and
 * writes client edits back to the phone system. LoadPhoneBook fills two dictionaries keyed by
 * system ID: one holds the client-side copy and the other the phone system object.
 * SavePhoneBookChanges and HandlePhoneBookChanges send each edited entry, by its EventType,
 * through HandlePhoneBookUpdate, which updates, inserts or deletes system entries and keeps both
 * dictionaries in step. After a save, PhoneBookUpdateDirectory rebuilds the provisioning directory
 * files from all named tenant extensions and tenant entries. SavePersPhoneBook may then add a
 * per-device file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using System.Text;
using System.Threading;
using System.Xml;
using Sollavex.Assistant.ObjectModel.Operations;
using QStatProcessor.SafeCollections;
using SOLLAVEX.Configuration;
using AssistantUtils = Sollavex.Assistant.Utilities.Utils;
using System.ComponentModel.DataAnnotations;
using MyPhoneSrv.Enums;
using LoggerNet;
using Sollavex.Assistant.Utilities;

namespace AssistantClient.Web.Models.MyPhone
{
    public class ExtPhoneBookManager
    {
        /// <summary>
        /// Client-side entry for each system phone book ID (SysID); exposed as PhBookDict and used
        /// to find the entry that an update or delete refers to.
        /// </summary>
        ThreadSafeDictionary<int, LocalPhoneBookEntry> _phBookEntriesDict;
        /// <summary>
        /// Uses the same keys as _phBookEntriesDict but points at the phone system object that gets
        /// saved or deleted; read through GetPhoneBookEntry.
        /// </summary>
        ThreadSafeDictionary<int, PhoneBookEntry> _phBookIDToSysPhBook;
        /// <summary>
        /// Exposed as PhoneBookEntries; on a manager passed into SavePhoneBookChanges it carries
        /// the edited entries, which are removed one by one as they are applied.
        /// </summary>
        List<LocalPhoneBookEntry> _phBookLst;
        /// <summary>
        /// Held for the whole of LoadPhoneBook, SavePhoneBookChanges and HandlePhoneBookChanges, so
        /// loads and saves on one manager run one at a time.
        /// </summary>
        object _lockObject;
        /// <summary>
        /// Taken around each insert in AddPhoneBookToDict, and around the save of an insert that
        /// replaces an entry whose number changed.
        /// </summary>
        object _insertLock;
        /// <summary>
        /// Set as soon as the first load enters its lock, so every later LoadPhoneBook call returns
        /// at once, whether or not that load succeeded.
        /// </summary>
        bool _loaded;
        /// <summary>
        /// Extension number, or the text "global phone book", set by LoadPhoneBook and used only in
        /// log messages.
        /// </summary>
        string Number;

        /// <summary>
        /// An extID of -1 marks the tenant-wide book; CreateSysPhoneBook and SavePhoneBookChanges
        /// branch on that value.
        /// </summary>
        public ExtPhoneBookManager(int extID)
        {
            ExtID = extID;
            _lockObject = new object();
            _insertLock = new object();
            _phBookEntriesDict = new ThreadSafeDictionary<int, LocalPhoneBookEntry>();
            _phBookIDToSysPhBook = new ThreadSafeDictionary<int, PhoneBookEntry>();
            InitializePhBook();
        }

        /// <summary>
        /// Creates only the entry list and a new ID; the dictionaries and lock objects are created
        /// by the constructor that takes an extension ID.
        /// </summary>
        public ExtPhoneBookManager()
        {
            InitializePhBook();
        }

        private void InitializePhBook()
        {
            _phBookLst = new List<LocalPhoneBookEntry>();
            // The Guid is this manager's key, and each entry in PhoneBookEntries links back to it
            // through its FQID.
            ID = Guid.NewGuid();
            _loaded = false;
        }

        [Key]
        public Guid ID { get; set; }

        /// <summary>
        /// The association matches this ID against each entry's FQID, and Include makes the domain
        /// service send the entries along with the manager.
        /// </summary>
        [Include]
        [Association("PhoneBookAssociation", "ID", "FQID")]
        public List<LocalPhoneBookEntry> PhoneBookEntries
        {
            get { return _phBookLst; }
            set { _phBookLst = value; }
        }

        public int ExtID { get; set; }

        internal ThreadSafeDictionary<int, LocalPhoneBookEntry> PhBookDict { get { return _phBookEntriesDict; } }

        /// <summary>
        /// With a null ext it loads the current tenant's shared entries; otherwise it loads that
        /// extension's own entries. Each entry goes through AddPhoneBookToDict, so a repeated SysID
        /// overwrites the earlier one.
        /// </summary>
        internal void LoadPhoneBook(Extension ext)
        {
            // Checked before taking the lock, so callers that arrive after a load has finished
            // skip the lock entirely.
            if (_loaded)
            {
                return;
            }
            lock (_lockObject)
            {
                _loaded = true;
                try
                {
                    Log.Debug(string.Format("Update extension phone book: {0} before sending it to client", ext != null ? ext.Number : "global phone book"));
                    PhoneBookEntry[] allPhBookEntries;
                    if (ext == null)
                    {
                        allPhBookEntries = PhoneSystem.Root.GetTenants()[AssistantUtils.SingletonInstance.CurrentTenant].GetPhoneBookEntries();
                        Number = "global phone book";
                    }
                    else
                    {
                        Number = ext.Number;
                        allPhBookEntries = ext.GetPhoneBookEntries();
                    }
                    for (int i = 0; i < allPhBookEntries.Length; i++)
                    {
                        AddPhoneBookToDict(allPhBookEntries[i]);
                    }
                }
                catch (Exception ex)
                {
                    // The failure is only logged; any entries added before the exception stay in
                    // both dictionaries, and _loaded stays true.
                    Log.Error(string.Format("An error occurred while updating the phone book for extension: {0}", ext != null ? ext.Number : string.Empty));
                    Log.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Builds the client copy from the system entry and this manager's ExtID, stores both
        /// objects under the copy's SysID, and returns the copy.
        /// </summary>
        internal LocalPhoneBookEntry AddPhoneBookToDict(PhoneBookEntry phBookEntry)
        {
            LocalPhoneBookEntry lclPhBook;
            lock (_insertLock)
            {
                lclPhBook = lclPhBook = new LocalPhoneBookEntry(phBookEntry, ExtID);
                _phBookEntriesDict[lclPhBook.SysID] = lclPhBook;
                _phBookIDToSysPhBook[lclPhBook.SysID] = phBookEntry;
            }            
            return lclPhBook;
        }

        /// <summary>
        /// Expects phBookID to be loaded already. It first replaces the stored system object, then
        /// lets the client copy compare itself with the new values, and returns that comparison's
        /// result.
        /// </summary>
        internal bool UpdatePhBookEntry(PhoneBookEntry phBookEntry, int phBookID)
        {
            _phBookIDToSysPhBook[phBookID] = phBookEntry;
            return _phBookEntriesDict[phBookID].CheckUpdatePhBook(phBookEntry);
        }

        /// <summary>
        /// Removes the ID from both dictionaries; an ID missing from either one is simply skipped.
        /// </summary>
        internal void RemovePhBookEntry(int phBookID)
        {
            if (_phBookEntriesDict.ContainsKey(phBookID))
            {
                _phBookEntriesDict.Remove(phBookID);
            }
            if (_phBookIDToSysPhBook.ContainsKey(phBookID))
            {
                _phBookIDToSysPhBook.Remove(phBookID);
            }            
        }

        /// <summary>
        /// Applies the entries carried by upPhBookManager. When this manager belongs to an
        /// extension (ExtID not -1), entries marked tenant-wide (ExtID -1) are collected and
        /// forwarded to the global manager; all other entries are applied here, removed from the
        /// incoming list and reset. Example: an extension manager receives three entries, one with
        /// ExtID -1. Two are saved here and one is forwarded.
        /// </summary>
        internal void SavePhoneBookChanges(ExtPhoneBookManager upPhBookManager, object phBookParent)
        {
            Log.Info(string.Format("Saving imported phone books for extension: {0}", Number));
            List<LocalPhoneBookEntry> globalPhBookToUpate = null;
            lock (_lockObject)
            {
                // The loop works on a copy because it removes applied entries from
                // upPhBookManager.PhoneBookEntries while iterating.
                List<LocalPhoneBookEntry> localPhBooks = new List<LocalPhoneBookEntry>(upPhBookManager.PhoneBookEntries);
                foreach (LocalPhoneBookEntry phBook in localPhBooks)
                {
                    if (ExtID != -1 && phBook.ExtID == -1)
                    {
                        if (globalPhBookToUpate == null)
                        {
                            globalPhBookToUpate = new List<LocalPhoneBookEntry>();
                        }
                        globalPhBookToUpate.Add(phBook);
                    }
                    else
                    {
                        HandlePhoneBookUpdate(phBookParent, phBook, phBook.EvType);
                        upPhBookManager.PhoneBookEntries.Remove(phBook);

                        // Clearing FQID and EvType detaches the applied entry and stops it from
                        // being saved again.
                        phBook.FQID = Guid.Empty;
                        phBook.EvType = EventType.None;
                    }
                }
                // The directory is rebuilt here only when nothing is forwarded; otherwise the
                // global manager's own SavePhoneBookChanges call rebuilds it.
                if (globalPhBookToUpate == null)
                {
                    PhoneBookUpdateDirectory(phBookParent as DN, ExtID != -1);
                }
            }
            // Runs after this manager's lock is released, so the global manager takes only its own
            // lock.
            if (globalPhBookToUpate != null)
            {
                // The incoming manager is reused as the carrier: it is marked tenant-wide and
                // holds only the forwarded entries, and the current tenant becomes the parent
                // under which new entries are created.
                upPhBookManager.ExtID = -1;
                upPhBookManager.PhoneBookEntries = globalPhBookToUpate;
                ObjModelLocalCache.SingletonInstance.GlobalPhoneBook.SavePhoneBookChanges(upPhBookManager, PhoneSystem.Root.GetTenants()[AssistantUtils.SingletonInstance.CurrentTenant]);
            }
        }

        /// <summary>
        /// Applies a single entry under the lock, then always rebuilds the directory, generating
        /// the personal file only for an extension manager.
        /// </summary>
        internal void HandlePhoneBookChanges(object phBookParent, LocalPhoneBookEntry upPhoneBookEntry, EventType evType)
        {
            Log.Info(string.Format("Saving {0} phone books for extension: {1}", evType, Number));
            lock (_lockObject)
            {
                HandlePhoneBookUpdate(phBookParent, upPhoneBookEntry, evType);
                // The check reads the entry's own EvType, not the evType argument, so an entry
                // that is still marked Replaced keeps that mark.
                if (upPhoneBookEntry.EvType != EventType.Replaced)
                {
                    upPhoneBookEntry.EvType = EventType.None;//to not be re-saved
                }
                PhoneBookUpdateDirectory(phBookParent as DN, ExtID != -1);
            }
        }

        /// <summary>
        /// Dispatches on evType. The optional replace flag is read only in the Inserted case. Any
        /// exception is logged and rethrown, so a caller such as SavePhoneBookChanges stops at the
        /// first failing entry.
        /// </summary>
        private void HandlePhoneBookUpdate(object phBookParent, LocalPhoneBookEntry upPhoneBookEntry, EventType evType, params bool[] replace)
        {
            try
            {
                switch (evType)
                {
                    case EventType.Updated:
                    case EventType.Replaced:
                        // Updated and Replaced share one path: an entry whose SysID is unknown is
                        // inserted instead, and a known entry that has no stored system object is
                        // left untouched.
                        LocalPhoneBookEntry localPhoneBook = null;
                        if (_phBookEntriesDict.ContainsKey(upPhoneBookEntry.SysID))
                        {
                            localPhoneBook = _phBookEntriesDict[upPhoneBookEntry.SysID];
                        }
                        if (localPhoneBook != null)
                        {
                            PhoneBookEntry existingPhoneBook = GetPhoneBookEntry(localPhoneBook.SysID);
                            if (existingPhoneBook != null)
                            {
                                // When the phone number is unchanged, the existing system object
                                // is saved in place; any result other than -1 counts as success,
                                // and the system object is then stored again under the same ID.
                                if (_phBookEntriesDict[localPhoneBook.SysID].PhoneNumber == upPhoneBookEntry.PhoneNumber)
                                {
                                    Log.Trace(string.Format("Save phone book updates for client with number: {0} Phone book: {1}", Number, upPhoneBookEntry));
                                    if (_phBookEntriesDict[localPhoneBook.SysID].SavePhoneBook(existingPhoneBook, false, upPhoneBookEntry) != -1)
                                    {
                                        _phBookIDToSysPhBook[localPhoneBook.SysID] = existingPhoneBook;
                                    }
                                }
                                else
                                {
                                    // When the number changed, the old system entry is deleted and
                                    // a new one is created with the replace flag. Example: the
                                    // entry at SysID 40 changes its number from 100 to 200, so
                                    // system entry 40 is deleted and a new system entry is saved
                                    // under whatever ID SavePhoneBook returns.
                                    Log.Info(string.Format("Phone book number updated. delete the old phone book and create a new one", upPhoneBookEntry));
                                    HandlePhoneBookUpdate(phBookParent, upPhoneBookEntry, EventType.Deleted);
                                    HandlePhoneBookUpdate(phBookParent, upPhoneBookEntry, EventType.Inserted, new bool[] { true });
                                }

                            }
                        }
                        else
                        {
                            HandlePhoneBookUpdate(phBookParent, upPhoneBookEntry, EventType.Inserted);
                        }
                        break;

                    case EventType.Inserted:
                        LocalPhoneBookEntry newPhBook = new LocalPhoneBookEntry(upPhoneBookEntry.RIAID, -1, ExtID);
                        bool lockInserts = false;
                        // The replace flag marks the new entry as Replaced and holds _insertLock
                        // for the duration of the save.
                        if (replace.Length > 0 && replace[0])
                        {
                            lockInserts = true;
                            newPhBook.EvType = EventType.Replaced;
                        }
                        // Whether the new system entry is created under the tenant or under the DN
                        // depends on ExtID; see CreateSysPhoneBook.
                        PhoneBookEntry newPhoneBookEntry = CreateSysPhoneBook(phBookParent);
                        Log.Trace(string.Format("Save phone book updates for client with number: {0} Phone book: {1}", Number, upPhoneBookEntry));
                        try
                        {
                            if (lockInserts)
                            {
                                Monitor.Enter(_insertLock);
                            }
                            // The ID returned by the save becomes the key in both dictionaries; a
                            // result of -1 leaves both dictionaries unchanged.
                            int sysID = newPhBook.SavePhoneBook(newPhoneBookEntry, true, upPhoneBookEntry);
                            if (sysID != -1)
                            {
                                newPhBook.SysID = sysID;
                                _phBookEntriesDict[sysID] = newPhBook;
                                _phBookIDToSysPhBook[sysID] = newPhoneBookEntry;
                            }
                        }
                        finally
                        {
                            // Runs in finally, so _insertLock is released even if SavePhoneBook
                            // throws.
                            if (lockInserts)
                            {
                                Monitor.Exit(_insertLock);
                            }
                        }
                        break;

                    // Only the phone system object is deleted here; both dictionaries keep the
                    // entry until RemovePhBookEntry is called.
                    case EventType.Deleted:
                        LocalPhoneBookEntry phBook = null;
                        if (_phBookEntriesDict.ContainsKey(upPhoneBookEntry.SysID))
                        {
                            phBook = _phBookEntriesDict[upPhoneBookEntry.SysID];
                        }
                        if (phBook != null)
                        {
                            PhoneBookEntry existingPhBook = GetPhoneBookEntry(phBook.SysID);
                            if (existingPhBook != null)
                            {
                                Log.Trace(string.Format("Delete phone book for client with number: {0} Phone book: {1}", Number, upPhoneBookEntry));
                                existingPhBook.Delete();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while handling phone book operaton: {0} on extension : {1} for phone book {2}", evType, Number, upPhoneBookEntry));
                Log.Exception(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for an ID that has no stored system object; the update and delete paths
        /// skip such entries.
        /// </summary>
        private PhoneBookEntry GetPhoneBookEntry(int id)
        {
            if (_phBookIDToSysPhBook.ContainsKey(id))
            {
                return _phBookIDToSysPhBook[id];
            }
            return null;
        }

        /// <summary>
        /// When ExtID is -1, phBookParent is read as a Tenant; otherwise it is read as a DN. Each
        /// is asked to create a new system entry.
        /// </summary>
        private PhoneBookEntry CreateSysPhoneBook(object phBookParent)
        {
            if (ExtID == -1)
            {               
                return (phBookParent as Tenant).CreatePhoneBookEntry();                
            }
            else
            {
                return (phBookParent as DN).CreatePhoneBookEntry();
            }
        }

        /// <summary>
        /// Rebuilds the shared provisioning directory files for the current tenant in the
        /// provisioning folder under the application data path, overwriting the previous files. The
        /// CSV and every XML file receive the same sorted contact list. When genPersPhoneBook is
        /// true, the device-specific file for dn is written as well. Errors are logged and not
        /// rethrown.
        /// </summary>
        internal static void PhoneBookUpdateDirectory(DN dn, bool genPersPhoneBook)
        {
            try
            {
                // With no tenants at all the method returns without touching any file.
                Tenant[] allTenants = PhoneSystem.Root.GetTenants();
                if (allTenants.Length == 0)
                {
                    return;
                }
                Tenant tenant = PhoneSystem.Root.GetTenants()[AssistantUtils.SingletonInstance.CurrentTenant];
                UTF8Encoding enc = new UTF8Encoding();
                string provisioningPath = Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.ProvisioningPath);
                StreamWriter aastraStream = new StreamWriter(Path.Combine(provisioningPath, "aastra_phonebook.csv"));
                // The writers are keyed by name so that SavePhoneBookEntry can write the same
                // contact into every format in one call.
                Dictionary<string, XmlTextWriter> streamDict = new Dictionary<string, XmlTextWriter>();
                streamDict["grandStreamXml"] = new XmlTextWriter(Path.Combine(provisioningPath, "gs_phonebook.xml"), enc);
                streamDict["snomXml"] = new XmlTextWriter(Path.Combine(provisioningPath, "snom_phonebook.xml"), enc);
                streamDict["polycomXml"] = new XmlTextWriter(Path.Combine(provisioningPath, "000000000000-directory.xml"), enc);
                streamDict["yealinkXml"] = new XmlTextWriter(Path.Combine(provisioningPath, "yealink_phonebook.xml"), enc);
                streamDict["ciscoXml"] = new XmlTextWriter(Path.Combine(provisioningPath, "cisco_phonebook.xml"), enc);
                streamDict["sollavexPhone"] = new XmlTextWriter(Path.Combine(provisioningPath, "BRIVOLIAPhone-directory.xml"), enc);

                //---Polycom XML write start------------

                streamDict["polycomXml"].Formatting = Formatting.Indented;
                // Each XML writer gets its declaration and opening element(s) before any entry is
                // written; this writer alone opens two levels, directory and item_list.
                streamDict["polycomXml"].WriteStartDocument();
                streamDict["polycomXml"].WriteComment("$RCSfile: 000000000000-directory~.xml,v $  $Revision: 1.3 $ ");
                streamDict["polycomXml"].WriteStartElement("directory");
                streamDict["polycomXml"].WriteStartElement("item_list");
                //---Polycom XML write stop----------

                //---GrandStream XML write start------
                streamDict["grandStreamXml"].Formatting = Formatting.Indented;
                streamDict["grandStreamXml"].WriteStartDocument();
                streamDict["grandStreamXml"].WriteStartElement("AddressBook");
                //---GrandStream XML write stop-------

                //---Snom XML write start------------
                streamDict["snomXml"].Formatting = Formatting.Indented;
                streamDict["snomXml"].WriteStartDocument();
                streamDict["snomXml"].WriteStartElement("tbook");
                //---Snom XML write stop--------------

                //---Yealink XML write start----------
                streamDict["yealinkXml"].Formatting = Formatting.Indented;
                streamDict["yealinkXml"].WriteStartDocument();
                streamDict["yealinkXml"].WriteStartElement("XXXIPPhoneDirectory");
                streamDict["yealinkXml"].WriteAttributeString("clearlight", "true");
                streamDict["yealinkXml"].WriteElementString("Title", "Phonelist");
                streamDict["yealinkXml"].WriteElementString("Prompt", "Prompt");
                //---Yealink XML write stop-----------

                //---Cisco XML write start------------
                streamDict["ciscoXml"].Formatting = Formatting.Indented;
                streamDict["ciscoXml"].WriteStartDocument();
                streamDict["ciscoXml"].WriteStartElement("CiscoIPPhoneDirectory");
                //---Cisco XML write stop-------------

                //---Softphone XML -------
                streamDict["sollavexPhone"].Formatting = Formatting.Indented;
                streamDict["sollavexPhone"].WriteStartDocument();
                streamDict["sollavexPhone"].WriteStartElement("tbook");
                //---Softphone XML -------

                Extension[] availExts = tenant.GetExtensions();
                int count = 0;
                List<PhoneBookObj> phoneBookList = new List<PhoneBookObj>();
                // Extensions whose first and last names are both blank after trimming are skipped;
                // tenant phone book entries are always added, with a trimmed number and an empty
                // email.
                foreach (Extension ext in availExts)
                {
                    if (ext.FirstName.Trim() == string.Empty && ext.LastName.Trim() == string.Empty)
                    {
                        continue;
                    }
                    phoneBookList.Add(new PhoneBookObj(ext.FirstName, ext.LastName, ext.Number, ext.EmailAddress));
                }
                PhoneBookEntry[] allPhoneBookEntries = tenant.GetPhoneBookEntries();
                for (int i = 0; i < allPhoneBookEntries.Length; i++)
                {                    
                    phoneBookList.Add(new PhoneBookObj(allPhoneBookEntries[i].FirstName, allPhoneBookEntries[i].LastName, allPhoneBookEntries[i].PhoneNumber.Trim(), string.Empty));
                }
                // The list is sorted by trimmed full name using culture-sensitive string
                // comparison, so every file lists contacts in the same order.
                phoneBookList.Sort(ComparePhoneObj);
                foreach (PhoneBookObj phObj in phoneBookList)
                {
                    count++;
                    SavePhoneBookEntry(streamDict, aastraStream, phObj, count);
                }
                //-------Polycom Write END------------
                //---------Polycom XML write END------
                streamDict["polycomXml"].WriteEndElement();
                foreach (KeyValuePair<string, XmlTextWriter> pair in streamDict)
                {
                    pair.Value.WriteEndElement();
                    pair.Value.Close();
                }
                aastraStream.Flush();
                aastraStream.Close();
                // The same list is passed on, and SavePersPhoneBook may clear or extend it; the
                // shared files are already closed by then.
                if (genPersPhoneBook)
                {
                    SavePersPhoneBook(provisioningPath, phoneBookList, enc, dn);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the phone book directory");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// The type parameter shares the class's name, so each argument is cast back to the
        /// concrete PhoneBookObj to reach FullName. Names compare after trimming, so " Ann" and
        /// "Ann" sort as equal.
        /// </summary>
        private static int ComparePhoneObj<PhoneBookObj>(PhoneBookObj x, PhoneBookObj y)
        {
            return string.Compare((x as AssistantClient.Web.Models.MyPhone.PhoneBookObj).FullName.Trim(), (y as AssistantClient.Web.Models.MyPhone.PhoneBookObj).FullName.Trim());
        }

        /// <summary>
        /// Writes a directory file for one extension's first phone device, named after its MAC
        /// address. It does so only when dn is an Extension whose first device template name
        /// contains the text checked below, and only when the extension has its own entries or the
        /// file already exists.
        /// </summary>
        private static void SavePersPhoneBook(string provisioningPath, List<PhoneBookObj> phoneBookList, UTF8Encoding enc, DN dn)
        {
            PhoneSystem phSys = PhoneSystem.Root;
            if (dn == null || !(dn is Extension))
            {
                return;
            }
            Extension ext = (Extension)dn;            
            // Refresh reloads the extension so that its current device list and template are
            // checked.
            ext.Refresh();
            if (ext.PhoneDevices.Length > 0 && ext.PhoneDevices[0].TemplateFilename.ToLower().Contains("polycom"))
            {
                string phDirFileName = Path.Combine(provisioningPath, string.Format("{0}-directory.xml", ext.PhoneDevices[0].MAC));
                PhoneBookEntry[] extPhBookEntries = ext.GetPhoneBookEntries();
                // An existing file is rewritten even when the extension no longer has entries of
                // its own, so removed entries disappear from it.
                if (extPhBookEntries.Length > 0 || File.Exists(phDirFileName))
                {                    
                    Parameter persPhBookParam = PhoneSystem.Root.GetParameterByName("PERS_PHBK_ONLY");
                    // When the PERS_PHBK_ONLY parameter is "1", the shared contacts are dropped
                    // and only the extension's own entries are written.
                    if (persPhBookParam != null && persPhBookParam.Value.Equals("1"))
                    {
                        phoneBookList.Clear();
                    }
                    foreach (PhoneBookEntry extPhBook in extPhBookEntries)
                    {
                        phoneBookList.Add(new PhoneBookObj(extPhBook.FirstName, extPhBook.LastName, extPhBook.PhoneNumber.Trim(), string.Empty));
                    }
                    phoneBookList.Sort(ComparePhoneObj);
                    XmlTextWriter phDirXml = new XmlTextWriter(phDirFileName, enc);
                    phDirXml.Formatting = Formatting.Indented;
                    phDirXml.WriteStartDocument();
                    phDirXml.WriteComment("$RCSfile: 000000000000-directory~.xml,v $  $Revision: 1.3 $ ");
                    phDirXml.WriteStartElement("directory");
                    phDirXml.WriteStartElement("item_list");
                    int count = 0;                    
                    foreach (PhoneBookObj phObj in phoneBookList)
                    {
                        count++;
                        phDirXml.WriteStartElement("item");
                        phDirXml.WriteElementString("ln", phObj.LName);
                        phDirXml.WriteElementString("fn", phObj.FName);
                        phDirXml.WriteElementString("ct", phObj.PhoneNo);
                        phDirXml.WriteElementString("rt", "3");
                        phDirXml.WriteElementString("dc", null);
                        phDirXml.WriteElementString("ad", "0");
                        phDirXml.WriteElementString("ar", "0");
                        phDirXml.WriteElementString("bw", "1");
                        phDirXml.WriteElementString("bb", "0");
                        phDirXml.WriteEndElement();
                    }
                    phDirXml.WriteEndElement();
                    phDirXml.WriteEndElement();
                    phDirXml.Close();
                    try
                    {
                        // A file with no contacts is deleted right after being written, and any
                        // failure to delete it is ignored. Example: PERS_PHBK_ONLY is 1, the
                        // extension has no entries and an old file exists, so the list is cleared,
                        // the empty file is written and then deleted.
                        if (phoneBookList.Count == 0)
                        {
                            File.Delete(phDirFileName);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes one contact to the CSV stream and to each of the six XML writers. It expects all
        /// six keys to be present, with their opening elements already written by
        /// PhoneBookUpdateDirectory.
        /// </summary>
        public static void SavePhoneBookEntry(Dictionary<string, XmlTextWriter> streamDict, StreamWriter astraStream, PhoneBookObj phObj, int count)
        {
            //Write the aastra Phone Book entry into a file
            astraStream.WriteLine(phObj.FName + " " + phObj.LName + "," + phObj.PhoneNo);

            //Write the GrandStream Phone Book XML entry
            streamDict["grandStreamXml"].WriteStartElement("Contact");
            streamDict["grandStreamXml"].WriteElementString("LastName", phObj.LName);
            streamDict["grandStreamXml"].WriteElementString("FirstName", phObj.FName);
            streamDict["grandStreamXml"].WriteStartElement("Phone");
            streamDict["grandStreamXml"].WriteElementString("phonenumber", phObj.PhoneNo);
            streamDict["grandStreamXml"].WriteElementString("accountindex", "0");
            streamDict["grandStreamXml"].WriteEndElement();
            streamDict["grandStreamXml"].WriteEndElement();

            //Write the Snom Phone Book XML entry
            streamDict["snomXml"].WriteStartElement("item");
            streamDict["snomXml"].WriteAttributeString("context", "active");
            streamDict["snomXml"].WriteAttributeString("type", "colleagues");

            // The two name parts are joined with a space only when both are present; otherwise
            // they are concatenated, so LName "Lee" with an empty FName gives "Lee".
            if (phObj.LName != string.Empty &&
                phObj.FName != string.Empty)
            {
                streamDict["snomXml"].WriteElementString("name", phObj.LName + " " + phObj.FName);
            }
            else
            {
                streamDict["snomXml"].WriteElementString("name", phObj.LName + phObj.FName);
            }
            streamDict["snomXml"].WriteElementString("number", phObj.PhoneNo);
            streamDict["snomXml"].WriteStartElement("search");
            streamDict["snomXml"].WriteEndElement();
            streamDict["snomXml"].WriteEndElement();

            //Write Polycom Phone Book XML entry 
            streamDict["polycomXml"].WriteStartElement("item");
            streamDict["polycomXml"].WriteElementString("ln", phObj.LName);
            streamDict["polycomXml"].WriteElementString("fn", phObj.FName);
            streamDict["polycomXml"].WriteElementString("ct", phObj.PhoneNo);
            streamDict["polycomXml"].WriteElementString("rt", "3");
            // Passing null writes an empty element, so the entry keeps the same shape as the
            // others.
            streamDict["polycomXml"].WriteElementString("dc", null);
            streamDict["polycomXml"].WriteElementString("ad", "0");
            streamDict["polycomXml"].WriteElementString("ar", "0");
            streamDict["polycomXml"].WriteElementString("bw", "1");
            streamDict["polycomXml"].WriteElementString("bb", "0");
            streamDict["polycomXml"].WriteEndElement();

            //Write Yealink and Cisco Phone Book XML entry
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

            // This format carries the full name and email as well as the number, and writes an
            // empty PictureURL.
            streamDict["sollavexPhone"].WriteStartElement("contact");
            streamDict["sollavexPhone"].WriteElementString("Number", phObj.PhoneNo);
            streamDict["sollavexPhone"].WriteElementString("DisplayName", phObj.FullName);
            streamDict["sollavexPhone"].WriteElementString("FirstName", phObj.FName);
            streamDict["sollavexPhone"].WriteElementString("LastName", phObj.LName);
            streamDict["sollavexPhone"].WriteElementString("eMail", phObj.Email);
            streamDict["sollavexPhone"].WriteElementString("PictureURL", string.Empty);
            streamDict["sollavexPhone"].WriteEndElement();
        }
    }
}
