/*
 * Declares the operator-panel message types: enums for commands, states and rights, and plain
 * field classes carried by the TCX serializer. RegisterSerializableTypes scans this assembly and
 * registers every non-abstract type in this namespace whose name starts with OP. A new class with
 * that prefix is therefore registered without further code. The few methods only add to lists or
 * keyed collections, and keyed setters overwrite the earlier value for a key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sollavex.sip;

namespace sollavex.assistant
{
    /// <summary>
    /// Types of the operator-panel protocol. Every object the server and its clients exchange is registered
    /// here, so that a received object can be rebuilt by its type name.
    /// </summary>
    public static class OPGlobals
    {
        public static void RegisterSerializableTypes()
        {
            foreach (Type t in typeof(OPGlobals).Assembly.GetTypes())
            {
                // Enums here also pass this test, since they are non-abstract and named OP…. A
                // type that lacks the prefix or lives in another namespace is skipped even if it
                // implements ITCXSerializable.
                if (t.Namespace == typeof(OPGlobals).Namespace && t.Name.StartsWith("OP") && !t.IsAbstract)
                    TCXSerializer.RegisterType(t);
            }
        }
    }

    /// <summary>Add/Update/Delete are the names the transfer tracking uses for eInsert/eUpdate/eDelete.</summary>
    public enum OPNotificationType
    {
        /// <summary>
        /// Values run 0, 1, 2 in order. The aliases below reuse these values, so Add equals
        /// eInsert, and ToString may print either name.
        /// </summary>
        eInsert,
        eUpdate,
        eDelete,
        /// <summary>
        /// These continue as 3, 4 and 5.
        /// </summary>
        OPNTAll,
        OPNTChanged,
        DATA_CHANGED,
        Add = eInsert,
        Update = eUpdate,
        Delete = eDelete,
    }

    public enum OPConxDir { Dummy, Incoming, Outgoing, Both }

    public enum OPConStat { None, Dialtone, Dialing, Ringing, Talking }

    public enum OPQueueStatus { None, LoggedIn, LoggedOut }

    public enum OPUserStatus { NotSet, Busy }

    /// <summary>
    /// Each right is its own bit, so rights combine with |; for example, eRecording | eManagement
    /// is 8 + 64 = 72.
    /// </summary>
    [Flags]
    public enum OPRights
    {
        eNoRight = 0,
        eExtensionDispositions = 1,
        eOnlyLogged = 2,
        eAllQueues = 4,
        eRecording = 8,
        eBatchRecording = 16,
        eBatchListening = 32,
        eManagement = 64,
    }

    /// <summary>A change in the phone system: what changed (ConfObject) and how.</summary>
    public class OPPhoneSystemEvent : ITCXSerializable
    {
        public OPNotificationType NotifyType;
        public int RecID;
        public string EntityName;
        /// <summary>
        /// The changed object is typed object so any registered OP type can travel here; NotifyType
        /// tells whether it was inserted, updated or deleted.
        /// </summary>
        public object ConfObject;
    }

    public class OPGroup : ITCXSerializable
    {
        public string Name;
        /// <summary>
        /// OPDN.Groups can point back to the group, so a member and its group may reference each
        /// other.
        /// </summary>
        public List<OPDN> Members = new List<OPDN>();
        public SortedList<string, string> Properties = new SortedList<string, string>();

        public OPGroup() { }
        public OPGroup(string name) { Name = name; }

        public void AddMember(OPDN dn) { Members.Add(dn); }
        /// <summary>
        /// Setting an existing name overwrites its value. SortedList keeps the properties ordered
        /// by name.
        /// </summary>
        public void SetProperty(string name, string value) { Properties[name] = value; }
    }

    public class OPDN : ITCXSerializable
    {
        public string Number;
        public string Mobile;
        public bool Hiden;
        public int VoiceMailTotal;
        public int VoiceMailNew;
        public bool Registered;
        public List<OPGroup> Groups = new List<OPGroup>();

        /// <summary>
        /// There is no duplicate check, so adding the same group twice lists it twice.
        /// </summary>
        public void SetGroup(OPGroup g) { Groups.Add(g); }
    }

    public class OPExtension : OPDN
    {
        public string Name;
        public string LastName;
        public string CurentProfileName;
        public OPQueueStatus QueueStatus;
        public OPUserStatus UserStatus;
    }

    public class OPExternalLine : OPDN
    {
        public string OutboundCallerID;
        public string ExternalNumber;
        public OPConxDir Direction;
    }

    public class OPQueue : OPDN
    {
        public string Name;
        /// <summary>
        /// Null until set, unlike OPGroup.Members, which starts empty.
        /// </summary>
        public List<OPDN> Members;
    }

    public class OPRingGroup : OPDN
    {
        public string Name;
        public List<OPDN> Members;
    }

    public class OPIVR : OPDN
    {
        public string Name;
    }

    public class OPParkExtension : OPDN { }
    public class OPSpecialMenu : OPDN { }
    public class OPConferencePlaceExtension : OPDN { }
    public class OPFaxExtension : OPDN { }

    /// <summary>One leg of a call as the DN SourceDN sees it; a DN alone is sent as a connection with only SourceDN.</summary>
    public class OPActiveConnection : ITCXSerializable
    {
        public int CallID;
        public OPConxDir Direction;
        public string ExternalParty;
        public DateTime LastChangeTime;
        public OPConStat Status;
        public OPDN SourceDN;
        public OPDN ConnectedDN;
        public OPDN ParentDN;
        /// <summary>
        /// Starts empty. SetAttachedDataParameter overwrites an existing name rather than throwing.
        /// </summary>
        public Dictionary<string, object> AttachedData = new Dictionary<string, object>();

        public void SetAttachedDataParameter(string name, object value) { AttachedData[name] = value; }
    }

    public class OPGroupRights : ITCXSerializable
    {
        public string GroupName;
        /// <summary>
        /// Null until set; only the name is filled by the constructor.
        /// </summary>
        public List<string> Members;
        public OPRights Rights;

        public OPGroupRights(string name) { GroupName = name; }
    }

    /// <summary>The groups of one extension with its rights in each; ordered by the extension number.</summary>
    public class OPUserGroupRights : ITCXSerializable, IComparable<OPUserGroupRights>
    {
        public string Number;
        public List<OPGroupRights> GroupRights;

        public OPUserGroupRights(string number) { Number = number; }

        public OPGroupRights GetGroupByName(string name)
        {
            // With no groups yet, the result is null, the same as for a name that is not found.
            if (GroupRights == null) return null;
            return GroupRights.Find(g => g.GroupName == name);
        }

        public void SetGroup(OPGroupRights g)
        {
            if (GroupRights == null) GroupRights = new List<OPGroupRights>();
            // Any entry with the same group name is removed first, so names stay unique; the new
            // entry goes to the end.
            GroupRights.RemoveAll(x => x.GroupName == g.GroupName);
            GroupRights.Add(g);
        }

        public int CompareTo(OPUserGroupRights other)
        {
            // The comparison is ordinal on the strings, so "100" sorts before "20" because '1' <
            // '2', and a null Number sorts before any non-null number.
            return string.CompareOrdinal(Number, other.Number);
        }
    }

    public class OPGlobalParameters : ITCXSerializable
    {
        /// <summary>
        /// Null until set; there is no constructor to fill it.
        /// </summary>
        public SortedList<string, string> NamedParameters;
    }

    public enum OPCustomOperations
    {
        Chat = 2,
        Browse2URL = 3,
    }

    /// <summary>An operation by number with named parameters (licence info is 1 with "m").</summary>
    public class OPCustomOperation : ITCXSerializable
    {
        /// <summary>
        /// The id is a byte, so it ranges from 0 to 255, and OPCustomOperations values must be cast
        /// to it.
        /// </summary>
        public byte OperationID;
        public SortedList<string, object> DataParameters = new SortedList<string, object>();

        public OPCustomOperation(byte id) { OperationID = id; }

        public void SetDataParameter(string name, object value) { DataParameters[name] = value; }

        public object GetDataParameter(string name)
        {
            object v;
            // A missing name and a stored null value both return null.
            return DataParameters.TryGetValue(name, out v) ? v : null;
        }
    }

    public class OPUpdatesURL : ITCXSerializable
    {
        public string UpdatesURL;
    }

    /// <summary>The server's clock when sent.</summary>
    public class OPTimeSync : ITCXSerializable
    {
        /// <summary>
        /// Filled with local time when the object is constructed.
        /// </summary>
        public DateTime ServerTime = DateTime.Now;
    }

    public enum OPPBXCommands
    {
        Divert, Drop, Make, Pickup, Refresh, Transfer, SetOnline, SetOffline, SetCurrentProfile,
        LoginQueues, LogoutQueues, RecordCall, StopRecordCall, BargeCall, ListenCall, InstantConference,
    }

    public class OPPBXCommand : ITCXSerializable
    {
        public int CallID;
        public OPPBXCommands Command;
        public string DNSource;
        public string DNDestination;
        public string Number;
        public bool VMBox;
    }

    [Flags]
    public enum OPFileOptions
    {
        None = 0,
        Compress = 1,
    }

    public class OPFileRequestStoreInfo : ITCXSerializable
    {
        public string StoreName;
    }

    /// <summary>The files of a store: name, size and last write time (UTC) of each.</summary>
    public class OPFileStoreInfo : ITCXSerializable
    {
        public string StoreName;
        /// <summary>
        /// These are parallel lists: index i in each describes the same file, and AddFileInfo
        /// appends to all three together.
        /// </summary>
        public List<string> FileNames = new List<string>();
        public List<long> FileSizes = new List<long>();
        public List<DateTime> FileTimes = new List<DateTime>();

        public OPFileStoreInfo(string storename) { StoreName = storename; }

        public void AddFileInfo(string path)
        {
            // Name keeps only the file name without its directory. Length throws if the file does
            // not exist, before anything is appended, so the lists stay aligned.
            FileInfo fi = new FileInfo(path);
            FileNames.Add(fi.Name);
            FileSizes.Add(fi.Length);
            FileTimes.Add(fi.LastWriteTimeUtc);
        }
    }

    /// <summary>A file of a store (FileName as UTF-8 bytes), or with StoreName "__HTTP__" a raw HTTP request.</summary>
    public class OPFileRequest : ITCXSerializable
    {
        public byte[] FileName;
        public string StoreName;
        public int FileID;
        public OPFileOptions Options;
        /// <summary>
        /// 4096 bytes unless the requester sets another size.
        /// </summary>
        public int FileBlockSize = 4096;
    }

    public class OPFileEnd : ITCXSerializable
    {
        public string FileName;
        public string StoreName;
        public int FileID;
    }

    /// <summary>Block Block of Count of file FileID; Count 0 means the file could not be sent.</summary>
    public class OPFileBlock : ITCXSerializable
    {
        public int FileID;
        public int Block;
        public int Count;
        public OPFileOptions Options;
        public byte[] Data;

        /// <summary>
        /// The constructor fills every field, so a block is built in one step.
        /// </summary>
        public OPFileBlock(int fileid, int block, int count, OPFileOptions options, byte[] data)
        {
            FileID = fileid; Block = block; Count = count; Options = options; Data = data;
        }
    }

    public class OPPhoneBookSearch : ITCXSerializable
    {
        public string SearchTerm;
        public int StateID;
        /// <summary>
        /// The search term, state and result limit are set by the sender; nothing here checks them.
        /// </summary>
        public int MaxResults;
    }

    public class OPPhoneBookEntry : ITCXSerializable
    {
        public string FirstName;
        public string LastName;
        public string PhoneNumber;
        public int StateID;

        /// <summary>
        /// StateID is not set by this constructor and stays 0 until assigned.
        /// </summary>
        public OPPhoneBookEntry(string firstname, string lastname, string number)
        {
            FirstName = firstname; LastName = lastname; PhoneNumber = number;
        }
    }
}
