/*
 * Keeps a process-wide cache of the phone system's directory numbers as LocalDN records, built
 * from the first tenant's configuration and kept current by change notifications.
 * BuildDNCollection fills it at start through the Add methods, and HandleDnUpdate then routes each
 * later add, change or delete to the matching Add, Update or removal. Every record sits both in a
 * dictionary keyed by its configuration object's hash code and in one per-type list that has a
 * changed flag. DnList sorts only the flagged lists by number and rebuilds the combined list from
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Sollavex.Assistant.Utilities;
using static Sollavex.Assistant.Utilities.Utils;
using AssistantClient.Web.Utilities;
using QStatProcessor.SafeCollections;
using AssistantClient.Web.CustomCollections;
using Sollavex.Assistant.MessageContracts;

namespace AssistantClient.Web.Controller
{
    /// <summary>
    /// Only reachable through SingletonInstance, because the constructor is private.
    /// </summary>
    public class DNCollection
    {

        /// <summary>
        /// Created on the first read of SingletonInstance and reused on every read after that.
        /// </summary>
        private static DNCollection stSingletonInstance = null;

        /// <summary>
        /// Holds all the DN related to the request
        /// </summary>
        /// 
        private ThreadSafeDictionary<int, LocalDN> _dnsDict;
        /// <summary>
        /// Combined, sorted view that DnList rebuilds; the same object is returned to every caller,
        /// so it is cleared and refilled in place rather than replaced.
        /// </summary>
        private ThreadSafeList<LocalDN> _dnsLst;

        /// <summary>
        /// Sorted lists - for the Agent Console only !
        /// </summary>
        private List<LocalDN> _extList;
        /// <summary>
        /// Each per-type list below has a flag that is set when an item is added, removed or has
        /// its Number changed; DnList re-sorts a list only when its flag is set and clears all
        /// flags after rebuilding.
        /// </summary>
        private bool _extListChanged;

        private List<LocalDN> _queueList;
        private bool _queueListChanged;

        private List<LocalDN> _ringGrpList;
        private bool _ringGrpListChanged;

        private List<LocalDN> _faxExtsList;
        private bool _faxExtListChanged;

        private List<LocalDN> _ivrList;
        private bool _ivrListChanged;

        /// <summary>
        /// for the Assistant
        /// </summary>
        private List<LocalDN> _confExtList;
        private bool _confExtListChanged;

        /// <summary>
        /// Holds SpecialMenu entries, which are typed SpecialMenuExt; its flag is _specListChanged.
        /// </summary>
        private List<LocalDN> _specialMenuList;

        private bool _specListChanged;

        /// <summary>
        /// All collections start empty and all flags false, so DnList returns an empty list until
        /// something has been added.
        /// </summary>
        private DNCollection()
        {
            _dnsDict = new ThreadSafeDictionary<int, LocalDN>();
            _dnsLst = new ThreadSafeList<LocalDN>();

            _extList = new List<LocalDN>();
            _queueList = new List<LocalDN>();
            _ringGrpList = new List<LocalDN>();
            _faxExtsList = new List<LocalDN>();
            _ivrList = new List<LocalDN>();
            _confExtList = new List<LocalDN>();
            _specialMenuList = new List<LocalDN>();
        }

        /// <summary>
        /// Creates the single instance the first time it is read.
        /// </summary>
        internal static DNCollection SingletonInstance
        {
            get
            {
                if (stSingletonInstance == null)
                    stSingletonInstance = new DNCollection();

                return stSingletonInstance;
            }
        }

        /// <summary>
        /// Fills the collections from the configuration of the first tenant only. With no tenants
        /// it logs and returns with nothing added. An exception in any step is logged and
        /// swallowed, so entries added before the failure stay in place and the later categories
        /// are missing.
        /// </summary>
        internal void BuildDNCollection()
        {
            try
            {
                Tenant TenantDN = null;
                PhoneSystem pSys = PhoneSystem.Root;
                Tenant[] tens = pSys.GetTenants();
                if (tens.Length == 0)
                {
                    LoggerNet.Log.Error("Invalid phone system configuration");
                    LoggerNet.Log.Error("Abandon building the DN collection");
                    return;
                }
                else
                    TenantDN = tens[0];

                //////// add the extensions to the DNs
                Extension[] internalDNs = TenantDN.GetExtensions();
                foreach (SOLLAVEX.Configuration.Extension dn in internalDNs)
                {
                    AddExtension(dn);
                }

                /////// now, add queues to the DNs
                SOLLAVEX.Configuration.Queue[] queuesDN = TenantDN.GetQueues();
                foreach (SOLLAVEX.Configuration.Queue q in queuesDN)
                {
                    AddQueue(q);
                }

                //////// update the Ring Groups
                SOLLAVEX.Configuration.RingGroup[] rGroupsDN = TenantDN.GetRingGroups();
                foreach (SOLLAVEX.Configuration.RingGroup rGroup in rGroupsDN)
                {
                    AddRingGroup(rGroup);
                }

                ////// update the Fax extensions
                SOLLAVEX.Configuration.FaxExtension[] faxExtsDN = TenantDN.GetFaxExtensions();
                foreach (SOLLAVEX.Configuration.FaxExtension fExt in faxExtsDN)
                    AddFaxExtension(fExt);

                ////// update the IVRs
                SOLLAVEX.Configuration.IVR[] iVRsDN = TenantDN.GetIVRs();
                foreach (SOLLAVEX.Configuration.IVR iVR in iVRsDN)
                    AddIVR(iVR);                

                ////// update the ConfPlaceExt
                SOLLAVEX.Configuration.ConferencePlaceExtension[] confExtsDN = TenantDN.GetConferencePlaceExtensions();
                foreach (SOLLAVEX.Configuration.ConferencePlaceExtension confExt in confExtsDN)
                {
                    // Only gateway conference place extensions are cached; the others are skipped
                    // here, and HandleDnUpdate skips them too when it first sees them.
                    if (confExt.IsGateway)
                        AddConfplaceExt(confExt);
                }

                SOLLAVEX.Configuration.SpecialMenu[] specialMenuExts = TenantDN.GetSpecialMenus();
                foreach (SOLLAVEX.Configuration.SpecialMenu specExt in specialMenuExts)
                    AddSpecialMenuExt(specExt);
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error("An error appeared while building the DN collection");
                LoggerNet.Log.Exception(e);
            }
        }

        /// <summary>
        /// Applies one configuration notification. The key is the object's hash code, the same
        /// value the Add methods store as ID, which is how a notification finds its cached record.
        /// A deletion with an unknown key is ignored; other events update the record when the key
        /// is known and add it otherwise.
        /// </summary>
        internal void HandleDnUpdate(NotificationEventArgs notifEv, OmEvType evType)
        {
            DN dn = notifEv.ConfObject as DN;

            int key = dn.GetHashCode();
            if (evType == OmEvType.Deleted)
            {
                if (_dnsDict.ContainsKey(key))
                {
                    LocalDN ldn = _dnsDict[key];
                    // The record's Type picks the list to remove it from: Fax and FaxExtension
                    // share the fax list, and SpecialMenu and SpecialMenuExt share the special
                    // menu list. Setting the flag makes the next DnList call rebuild without the
                    // removed entry.
                    switch(ldn.Type) 
                    {
                        case DNType.Extension:
                            RemoveDnFromList(ldn, _extList);
                            _extListChanged = true;
                            break;

                        case DNType.Queue:
                            RemoveDnFromList(ldn, _queueList);
                            _queueListChanged = true;
                            break;

                        case DNType.IVR:
                            RemoveDnFromList(ldn, _ivrList);
                            _ivrListChanged = true;
                            break;

                        case DNType.RingGroup:
                            RemoveDnFromList(ldn, _ringGrpList);
                            _ringGrpListChanged = true;
                            break;

                        case DNType.Fax:
                        case DNType.FaxExtension:
                            RemoveDnFromList(ldn, _faxExtsList);
                            _faxExtListChanged = true;
                            break;

                        case DNType.ConferenceExt:
                            RemoveDnFromList(ldn, _confExtList);
                            _confExtListChanged = true;
                            break;

                        case DNType.SpecialMenu:
                        case DNType.SpecialMenuExt:
                            RemoveDnFromList(ldn, _specialMenuList);
                            _specListChanged = true;
                            break;
                    }

                    // The record leaves the dictionary in every case, even for a Type that matched
                    // none of the cases above.
                    _dnsDict.Remove(key);
                }
            }
            else
            {
                // The type tests run in this order and the first match wins.
                if (dn is Extension)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateExtension(dn as Extension, _dnsDict[key]);
                    else
                        AddExtension(dn as Extension);
                }
                else if (dn is Queue)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateQueue(dn as Queue, _dnsDict[key]);
                    else
                        AddQueue(dn as Queue);
                }
                else if (dn is IVR)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateIvr(dn as IVR, _dnsDict[key]);
                    else
                        AddIVR(dn as IVR);
                }
                else if (dn is RingGroup)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateRGroup(dn as RingGroup, _dnsDict[key]);
                    else
                        AddRingGroup(dn as RingGroup);
                }
                else if (dn is FaxExtension)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateFaxExtension(dn as FaxExtension, _dnsDict[key]);
                    else
                        AddFaxExtension(dn as FaxExtension);
                }
                else if (dn is ConferencePlaceExtension)
                {
                    // A known conference place extension is updated whether or not it is still a
                    // gateway; an unknown one is added only if it is a gateway.
                    if (_dnsDict.ContainsKey(key))
                        UpdateConfExt(dn as ConferencePlaceExtension, _dnsDict[key]);
                    else if ((dn as ConferencePlaceExtension).IsGateway)
                        AddConfplaceExt(dn as ConferencePlaceExtension);
                }
                else if (dn is SpecialMenu)
                {
                    if (_dnsDict.ContainsKey(key))
                        UpdateSpecMenuExt(dn as SpecialMenu, _dnsDict[key]);
                    else
                        AddSpecialMenuExt(dn as SpecialMenu);
                }
            }
        }

        /// <summary>
        /// Scans linearly by ID, removes only the first match and leaves the list unchanged if
        /// nothing matches.
        /// </summary>
        private void RemoveDnFromList(LocalDN dn, List<LocalDN> dnList)
        {
            for (int j = 0; j < dnList.Count; j++)
            {
                if (dnList[j].ID == dn.ID)
                {
                    dnList.RemoveAt(j);
                    break;
                }
            }
        }

        /// <summary>
        /// Gives callers the live dictionary keyed by configuration hash code, not a copy.
        /// </summary>
        internal ThreadSafeDictionary<int, LocalDN> DNS
        {
            get
            {
                return _dnsDict;
            }
        }

        /// <summary>
        /// Returns the combined list, ordered by category (extensions, queues, IVRs, ring groups,
        /// fax, conference, special menu) and by number within each category. Only flagged lists
        /// are re-sorted. If any flag was set, the combined list is cleared and refilled from all
        /// seven lists, since a change in one category shifts the positions of the categories after
        /// it. With no flag set, the previous contents are returned unchanged.
        /// </summary>
        internal ThreadSafeList<LocalDN> DnList()
        {
            bool updated = false;
            if (_extListChanged)
            {
                updated = true;
                _extList.Sort(CompareExtensions);
            }

            if (_queueListChanged)
            {
                updated = true;
                _queueList.Sort(CompareExtensions);
            }

            if (_ivrListChanged)
            {
                updated = true;
                _ivrList.Sort(CompareExtensions);
            }

            if (_ringGrpListChanged)
            {
                updated = true;
                _ringGrpList.Sort(CompareExtensions);
            }

            if (_faxExtListChanged)
            {
                updated = true;
                _faxExtsList.Sort(CompareExtensions);
            }

            if (_confExtListChanged)
            {
                updated = true;
                _confExtList.Sort(CompareExtensions);
            }

            if (_specListChanged)
            {
                updated = true;
                _specialMenuList.Sort(CompareExtensions);
            }

            if (updated)
            {
                //// update the dn list
                _dnsLst.Clear();
                _dnsLst.AddRange(_extList);
                _dnsLst.AddRange(_queueList);
                _dnsLst.AddRange(_ivrList);
                _dnsLst.AddRange(_ringGrpList);
                _dnsLst.AddRange(_faxExtsList);
                _dnsLst.AddRange(_confExtList);
                _dnsLst.AddRange(_specialMenuList);
                // Clearing every flag here means later calls skip sorting and rebuilding until
                // another add, number change or removal sets one.
                _extListChanged = false; _queueListChanged = false; _ivrListChanged = false;                _ringGrpListChanged = false; _faxExtListChanged = false;                _confExtListChanged = false; _specListChanged = false;
            }

            return _dnsLst;
        }

        /// <summary>
        /// Stores the extension's hash code as ID so that notifications for the same object find
        /// it, copies the number and first and last name, and flags the list for re-sorting. It
        /// appends without checking for an existing entry; HandleDnUpdate calls it only when the
        /// key is absent.
        /// </summary>
        private void AddExtension(SOLLAVEX.Configuration.Extension ext)
        {
            LocalDN localExt = new LocalDN();
            localExt.ID = ext.GetHashCode();
            localExt.Number = ext.Number;
            localExt.Name = ext.FirstName;
            localExt.LastName = ext.LastName;
            localExt.Type = DNType.Extension;

            _extList.Add(localExt);
            _extListChanged = true;
            _dnsDict[localExt.ID] = localExt;
        }

        /// <summary>
        /// Orders by the int values TypeConvertors.StringToInt returns for the two Number strings,
        /// ascending. With values 20 and 101 it returns -1, so 20 sorts first; equal values give 0.
        /// The first branch returns the same sign CompareTo would.
        /// </summary>
        private int CompareExtensions(LocalDN ext1, LocalDN ext2)
        {
            if (TypeConvertors.StringToInt(ext1.Number) < TypeConvertors.StringToInt(ext2.Number))
                return -1;
            else
                return TypeConvertors.StringToInt(ext1.Number).CompareTo(TypeConvertors.StringToInt(ext2.Number));
        }

        /// <summary>
        /// Copies changed fields onto the cached record. Only a Number change sets the flag,
        /// because Number is the only sort key; name changes take effect without re-sorting.
        /// </summary>
        private void UpdateExtension(SOLLAVEX.Configuration.Extension ext, LocalDN localExt)
        {
            if (ext.Number != localExt.Number)
            {
                localExt.Number = ext.Number;
                _extListChanged = true;
            }

            if (ext.FirstName != localExt.Name)
            {
                localExt.Name = ext.FirstName;
            }

            if (ext.LastName != localExt.LastName)
            {
                localExt.LastName = ext.LastName;
            }
        }

        /// <summary>
        /// Follows the same pattern as AddExtension: the hash code becomes the ID, the number and
        /// name are copied, the list is flagged and the dictionary entry is set.
        /// </summary>
        private void AddQueue(SOLLAVEX.Configuration.Queue queue)
        {
            LocalDN localQueue = new LocalDN();
            localQueue.ID = queue.GetHashCode();
            localQueue.Number = queue.Number;
            localQueue.Name = queue.Name;
            localQueue.Type = DNType.Queue;

            _queueList.Add(localQueue);
            _queueListChanged = true;

            _dnsDict[localQueue.ID] = localQueue;
        }

        /// <summary>
        /// A name change is copied without flagging; a Number change flags the queue list for
        /// re-sorting.
        /// </summary>
        private void UpdateQueue(SOLLAVEX.Configuration.Queue queue, LocalDN localQueue)
        {
            if (localQueue.Name != queue.Name)
            {
                localQueue.Name = queue.Name;
            }
            if (localQueue.Number != queue.Number)
            {
                localQueue.Number = queue.Number;
                _queueListChanged = true;
            }
        }

        /// <summary>
        /// Builds a ring group record with the hash code as ID plus number and name, and flags the
        /// ring group list.
        /// </summary>
        private void AddRingGroup(SOLLAVEX.Configuration.RingGroup rGroup)
        {
            LocalDN localGroup = new LocalDN();
            localGroup.ID = rGroup.GetHashCode();
            localGroup.Number = rGroup.Number;
            localGroup.Name = rGroup.Name;
            localGroup.Type = DNType.RingGroup;

            _ringGrpList.Add(localGroup);
            _ringGrpListChanged = true;

            _dnsDict[localGroup.ID] = localGroup;
        }

        /// <summary>
        /// Only Number affects the order, so only a Number change sets the flag.
        /// </summary>
        private void UpdateRGroup(SOLLAVEX.Configuration.RingGroup group, LocalDN localGrp)
        {
            if (group.Number != localGrp.Number)
            {
                localGrp.Number = group.Number;
                _ringGrpListChanged = true;
            }
            if (group.Name != localGrp.Name)
            {
                localGrp.Name = group.Name;
            }
        }


        /// <summary>
        /// Chooses the Type by comparing the number with the value of the FaxOverEmailGateway
        /// system parameter. If the parameter exists and its value equals this number (for example
        /// both "888"), the type is FaxExtension; otherwise, including when the parameter is
        /// missing, it is Fax. No name is copied.
        /// </summary>
        private void AddFaxExtension(SOLLAVEX.Configuration.FaxExtension faxExt)
        {
            LocalDN localExt = new LocalDN();
            localExt.ID = faxExt.GetHashCode();
            localExt.Number = faxExt.Number;
            SOLLAVEX.Configuration.Parameter param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
            if ((param != null) && (param.Value.Equals(localExt.Number)))
            {
                localExt.Type = DNType.FaxExtension;
            }
            else
            {
                localExt.Type = DNType.Fax;
            }
            _faxExtsList.Add(localExt);
            _faxExtListChanged = true;

            _dnsDict[localExt.ID] = localExt;
        }

        /// <summary>
        /// Refreshes only Number; the Fax or FaxExtension Type chosen when the record was added is
        /// not recomputed here.
        /// </summary>
        private void UpdateFaxExtension(SOLLAVEX.Configuration.FaxExtension sysFaxExt, LocalDN localFaxExt)
        {
            if (sysFaxExt.Number != localFaxExt.Number)
            {
                localFaxExt.Number = sysFaxExt.Number;
                _faxExtListChanged = true;
            }
        }

        /// <summary>
        /// Builds an IVR record with the hash code as ID plus name and number, and flags the IVR
        /// list.
        /// </summary>
        private void AddIVR(SOLLAVEX.Configuration.IVR ivr)
        {
            LocalDN localIvr = new LocalDN();
            localIvr.ID = ivr.GetHashCode();
            localIvr.Name = ivr.Name;
            localIvr.Number = ivr.Number;
            localIvr.Type = DNType.IVR;

            _ivrList.Add(localIvr);
            _ivrListChanged = true;

            _dnsDict[localIvr.ID] = localIvr;
        }

        private void UpdateIvr(SOLLAVEX.Configuration.IVR sysIvr, LocalDN localIvr)
        {
            if (sysIvr.Number != localIvr.Number)
            {
                localIvr.Number = sysIvr.Number;
                _ivrListChanged = true;
            }
            if (sysIvr.Name != localIvr.Name)
            {
                localIvr.Name = sysIvr.Name;
            }
        }

        /// <summary>
        /// Conference place records carry only ID, number and type; no name is stored.
        /// </summary>
        private void AddConfplaceExt(SOLLAVEX.Configuration.ConferencePlaceExtension confExt)
        {
            LocalDN localExt = new LocalDN();
            localExt.ID = confExt.GetHashCode();
            localExt.Number = confExt.Number;
            localExt.Type = DNType.ConferenceExt;
            _confExtList.Add(localExt); 
            _confExtListChanged = true;
            _dnsDict[localExt.ID] = localExt;
        }

        private void UpdateConfExt(SOLLAVEX.Configuration.ConferencePlaceExtension sysConfExt, LocalDN localConfExt)
        {
            if (sysConfExt.Number != localConfExt.Number)
            {
                localConfExt.Number = sysConfExt.Number;
                _confExtListChanged = true;
            }
        }

        /// <summary>
        /// Special menus are always typed SpecialMenuExt here and carry no name.
        /// </summary>
        private void AddSpecialMenuExt(SOLLAVEX.Configuration.SpecialMenu specMenu)
        {
            LocalDN localExt = new LocalDN();
            localExt.ID = specMenu.GetHashCode();
            localExt.Number = specMenu.Number;
            localExt.Type = DNType.SpecialMenuExt;
            _specialMenuList.Add(localExt); 
            _specListChanged = true;
            _dnsDict[localExt.ID] = localExt;
        }

        /// <summary>
        /// A Number change re-flags the special menu list for sorting.
        /// </summary>
        private void UpdateSpecMenuExt(SOLLAVEX.Configuration.SpecialMenu specMenu, LocalDN localSpecMenuExt)
        {
            if (specMenu.Number != localSpecMenuExt.Number)
            {
                localSpecMenuExt.Number = specMenu.Number;
                _specListChanged = true;
            }
        }
    }
}
