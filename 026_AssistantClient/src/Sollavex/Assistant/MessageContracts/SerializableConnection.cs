/*
 * Carries one active phone-system connection as a data contract that can be sent either as a full
 * snapshot or as a delta. CopySysActiveConn pulls values from an ActiveConnection through the
 * property setters, which store a value and raise its changed flag only when it differs, and it
 * reports whether anything changed. Flag-gated getters return the stored value only when its flag
 * is set or an initial send is pending, else a default that EmitDefaultValue = false can omit.
 * Fields sit behind one reader/writer lock, and attached data is snapshotted when serialization
 * starts.
 */
using QStatProcessor.SafeCollections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using SOLLAVEX.Configuration;


namespace Sollavex.Assistant.MessageContracts
{
    /// <summary>
    /// The wire contract name is ActiveConnection, not the class name; changing Name or Namespace
    /// changes the XML that receivers must match.
    /// </summary>
    [DataContract(Name = "ActiveConnection", Namespace = "http://pbx-vendor.example/KnownTypes/2010/11")]
    public class SerializableConnection : NotificationData
    {
        /// <summary>
        /// Live attached data, replaced or edited by CopySysActiveConn and GetDnType; it is never
        /// serialized directly, because StartSerializing copies it into _serAttachedData.
        /// </summary>
        ThreadSafeDictionary<string, string> _attachedData = null;
        /// <summary>
        /// Plain-dictionary snapshot that is actually serialized; refreshed only when the first of
        /// a group of overlapping serializations starts.
        /// </summary>
        Dictionary<string, string> _serAttachedData = null;
        int _callId;
        int _dnID = 0;
        DNType _dnType;
        string _dnNo = null;
        string _additSrcData = null;
        int _internalPartyID = 0;
        DNType _internalPartyType;
        string _internalPartyNo = null;
        string _additionalDstData = null;
        string _externalParty = null;
        /// <summary>
        /// Stays DateTime.MinValue until CopySysActiveConn assigns it, so ChangedStatusTimeSpan
        /// read before that is the whole span since MinValue.
        /// </summary>
        DateTime _lastChangedStatus = DateTime.MinValue;
        SerializeableConnStatus _status;
        bool _isQCall = false;
        bool _direction = false;
        string _historyIDOfTheCall = null;

        /// <summary>
        /// One changed flag per tracked field, raised by the matching setter when the value differs
        /// and cleared together by ResetChangedFlags; _internalPartyChanged is the flag for
        /// InternalPartyNo.
        /// </summary>
        bool _dnIDChanged;
        bool _dnTypeChanged;
        bool _dnNoChanged;
        bool _internalPartyIDChanged;
        bool _internalPartyTypeChanged;
        bool _externalPartyChanged;
        bool _statusChanged;
        bool _dirChanged;
        bool _isQChanged;
        bool _additSrcDataChanged;
        bool _additDstDataChanged;
        bool _internalPartyChanged;
        /// <summary>
        /// True once any tracked setter stores a new value; CopySysActiveConn clears it at its
        /// start and uses it for its result.
        /// </summary>
        bool _hasChanges = false;

        /// <summary>
        /// Set only by the hashID constructor and cleared by Dispose.
        /// </summary>
        ActivConnMessage _messageWrapper = null;
        /// <summary>
        /// Guards the tracked fields; with NoRecursion a getter or setter must not call another
        /// locked member while holding it, or the lock throws.
        /// </summary>
        ReaderWriterLockSlim _readWriteLock = null;
        /// <summary>
        /// Positive while an initial send is in progress; every flag-gated getter then returns the
        /// stored value even if unchanged, giving a full snapshot.
        /// </summary>
        int _sendInitialDataCounter = 0;
        /// <summary>
        /// Positive while a send is in progress; ResetChangedFlags does nothing then, so flags
        /// raised for the outgoing delta are not lost mid-send.
        /// </summary>
        int _sendingDataCounter = 0;
        /// <summary>
        /// Number of serializations between OnSerializing and OnSerialized; the attached-data
        /// snapshot is refreshed only when this is zero.
        /// </summary>
        int _concurentSerializers = 0;
        Object _sendInitialDataLockObj = null;
        Object _sendingDataLockObj = null;

        #region Constructor/Init
        /// <summary>
        /// The hashID goes to the base class; CopySysActiveConn compares the inherited ID with
        /// other connections' GetHashCode values to skip this one when searching an external line.
        /// </summary>
        public SerializableConnection(int hashID, ActivConnMessage messageWrapper)
            : base(hashID)
        {
            _messageWrapper = messageWrapper;
            InitValues();
        }

        /// <summary>
        /// Parameterless constructor. InitValues is not called here, so the lock objects and the
        /// read/write lock stay null, and any locked getter or setter on such an instance throws.
        /// Deserialization runs no constructor; OnDeserializing below creates them.
        /// </summary>
        public SerializableConnection()
        {
            _messageWrapper = null;
        }

        /// <summary>
        /// Shared by the main constructor and OnDeserializing: it zeroes the counters, creates both
        /// lock objects and the reader/writer lock, and clears _hasChanges.
        /// </summary>
        void InitValues()
        {
            _sendInitialDataCounter = 0;
            _sendingDataCounter = 0;
            _concurentSerializers = 0;
            _sendInitialDataLockObj = new Object();
            _sendingDataLockObj = new Object();

            _readWriteLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
            this._hasChanges = false;
        }

        /// <summary>
        /// DataContractSerializer runs no constructors or field initializers, so without this
        /// callback the locks would be null and the first locked setter during deserialization
        /// would throw.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializingInitValues(StreamingContext context)
        {
            InitValues();
        }
        #endregion


        /// <summary>
        /// Exposes the snapshot, not the live dictionary; when it is null nothing is emitted, and
        /// after deserialization the values land here while AttachedData stays null.
        /// </summary>
        [DataMember(Name = "_attachedData", EmitDefaultValue = false)]
        internal Dictionary<string, string> SerializableAttachedData
        {
            get { return _serAttachedData; }
            set { _serAttachedData = value; }
        }

        /// <summary>
        /// Always emitted: there is no EmitDefaultValue = false and no flag check, and the setter
        /// never raises _hasChanges, so a call-id change alone does not make CopySysActiveConn
        /// report a change.
        /// </summary>
        [DataMember(Name = "_callId")]
        internal int CallID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _callId;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (this._callId != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        this._callId = value;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }


        /// <summary>
        /// Flag-gated like the members below it: returns 0 unless DNID changed since the last reset
        /// or an initial send is pending, and EmitDefaultValue = false then omits it. A real id of
        /// 0 is omitted the same way. Example: a refresh that assigns the same hash again leaves
        /// _dnIDChanged false, so a delta carries no DNID.
        /// </summary>
        [DataMember(Name = "_dnID", EmitDefaultValue = false)]
        internal int DNID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_dnIDChanged || _sendInitialDataCounter > 0)
                    {
                        return _dnID;
                    }
                    else
                    {
                        return 0;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                // Assigning the current value returns without locking and leaves the flag
                // untouched; only a different value counts as a change.
                if (_dnID != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _dnID = value;
                        _dnIDChanged = true;
                        _hasChanges = true;

                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }

        /// <summary>
        /// Returns null when unchanged. CopySysActiveConn sets string.Empty, not null, when the
        /// connection has no DN, so that case is still emitted when it differs from the previous
        /// value.
        /// </summary>
        [DataMember(Name = "_dnNo", EmitDefaultValue = false)]
        internal string DNNumber
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_dnNoChanged || _sendInitialDataCounter > 0)
                    {
                        return _dnNo;
                    }
                    else
                    {
                        return null;
                    }

                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }

            }
            set
            {
                if (_dnNo != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _dnNo = value;
                        _dnNoChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Holds the external party when the source DN is an external line, otherwise the source
        /// DN's display name from GetDnType.
        /// </summary>
        [DataMember(Name = "_additSrcData", EmitDefaultValue = false)]
        internal string AdditSrcData
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_additSrcDataChanged || _sendInitialDataCounter > 0)
                    {
                        return _additSrcData;
                    }
                    else
                    {
                        return null;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }

            }
            set
            {
                if (_additSrcData != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _additSrcData = value;
                        _additSrcDataChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Returns DNType.DefaultValue when unchanged; whether that value is then omitted depends
        /// on it matching the enum's default value.
        /// </summary>
        [DataMember(Name = "_dnType", EmitDefaultValue = false)]
        internal DNType DnType
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_dnTypeChanged || _sendInitialDataCounter > 0)
                    {
                        return _dnType;
                    }
                    else
                    {
                        return DNType.DefaultValue;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_dnType != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _dnType = value;
                        _dnTypeChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }

        /// <summary>
        /// Returns 0 when unchanged. CopySysActiveConn stores -1 here when no internal DN could be
        /// resolved, and that value is emitted when it changes.
        /// </summary>
        [DataMember(Name = "_intPartyID", EmitDefaultValue = false)]
        internal int InternalPartyID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_internalPartyIDChanged || _sendInitialDataCounter > 0)
                    {
                        return _internalPartyID;
                    }
                    else
                    {
                        return 0;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_internalPartyID != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _internalPartyID = value;
                        _internalPartyIDChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }

        /// <summary>
        /// Returns null when unchanged; may hold the external party of another leg of the same
        /// call, taken from an external line's connections.
        /// </summary>
        [DataMember(Name = "_extPartyNo", EmitDefaultValue = false)]
        internal string ExternalParty
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_externalPartyChanged || _sendInitialDataCounter > 0)
                    {
                        return _externalParty;
                    }
                    else
                    {
                        return null;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_externalParty != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _externalParty = value;
                        _externalPartyChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }

        /// <summary>
        /// Returns DNType.DefaultValue when unchanged; set to OtherDNType when no internal DN is
        /// found.
        /// </summary>
        [DataMember(Name = "_intPartyType", EmitDefaultValue = false)]
        internal DNType IntPartyType
        {
            get
            {
                try
                {

                    _readWriteLock.EnterReadLock();
                    if (_internalPartyTypeChanged || _sendInitialDataCounter > 0)
                    {
                        return _internalPartyType;
                    }
                    else
                    {
                        return DNType.DefaultValue;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();

                }
            }
            set
            {
                if (_internalPartyType != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _internalPartyType = value;
                        _internalPartyTypeChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Uses _internalPartyChanged as its flag; holds the internal DN's number, or a fallback
        /// number when no internal DN exists.
        /// </summary>
        [DataMember(Name = "_internalPartyNo", EmitDefaultValue = false)]
        internal string InternalPartyNo
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_internalPartyChanged || _sendInitialDataCounter > 0)
                    {
                        return _internalPartyNo;
                    }
                    else
                    {
                        return null;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }

            }
            set
            {
                if (_internalPartyNo != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _internalPartyNo = value;
                        _internalPartyChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Display name of the internal DN from GetDnType; null when no internal DN is found or its
        /// type has no name.
        /// </summary>
        [DataMember(Name = "_additionalDstData", EmitDefaultValue = false)]
        internal string AdditionalDstData
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_additDstDataChanged || _sendInitialDataCounter > 0)
                    {
                        return _additionalDstData;
                    }
                    else
                    {
                        return null;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_additionalDstData != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _additionalDstData = value;
                        _additDstDataChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Computed at each read as DateTime.UtcNow minus LastChangedStatus, so a message carries
        /// elapsed time rather than a timestamp. Example: a status change 90 seconds earlier yields
        /// 00:01:30. It is not flag-gated, and DateTime subtraction ignores Kind, so the result is
        /// an elapsed time only if LastChangeStatus holds a UTC value.
        /// </summary>
        [DataMember(Name = "_changedStatusTimeSpan", EmitDefaultValue = false)]
        internal TimeSpan ChangedStatusTimeSpan
        {
            get
            {
                return (DateTime.UtcNow - this.LastChangedStatus);
            }
            // Incoming values are discarded; on a deserialized instance the getter recomputes from
            // that instance's own LastChangedStatus.
            set
            {

            }
        }

        /// <summary>
        /// Returns Undefined when unchanged; CopySysActiveConn also stores Undefined for any source
        /// status it does not map.
        /// </summary>
        [DataMember(Name = "_status", EmitDefaultValue = false)]
        internal SerializeableConnStatus Status
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_statusChanged || _sendInitialDataCounter > 0)
                    {
                        return _status;
                    }
                    else
                    {
                        return SerializeableConnStatus.Undefined;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_status != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _status = value;
                        _statusChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when unchanged; its contract name has no leading underscore, unlike most
        /// members here.
        /// </summary>
        [DataMember(Name = "IsQCall", EmitDefaultValue = false)]
        internal bool IsQCall
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_isQChanged || _sendInitialDataCounter > 0)
                    {
                        return _isQCall;
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_isQCall != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _isQCall = value;
                        _isQChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }

                }
            }
        }

        /// <summary>
        /// Holds the source connection's IsInbound value, so true means inbound; returns false when
        /// unchanged.
        /// </summary>
        [DataMember(Name = "Direction", EmitDefaultValue = false)]
        internal bool Direction
        {
            get
            {

                try
                {
                    _readWriteLock.EnterReadLock();
                    if (_dirChanged || _sendInitialDataCounter > 0)
                    {
                        return _direction;
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }  
            }
            set
            {
                if (_direction != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _direction = value;
                        _dirChanged = true;
                        _hasChanges = true;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Null for instances built without a wrapper, for deserialized ones and after Dispose.
        /// </summary>
        public ActivConnMessage MessageWrapper
        {
            get { return _messageWrapper; }
        }


        /// <summary>
        /// Unfiltered read of the stored DN id, independent of the changed flags and the
        /// initial-send counter.
        /// </summary>
        internal int LocalDNID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _dnID;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Unfiltered read of the internal party id; -1 when no internal DN was resolved.
        /// </summary>
        internal int LocalInternalID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _internalPartyID;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Unfiltered read of the queue flag, true even when the flag-gated IsQCall would return
        /// false.
        /// </summary>
        internal bool IsQCallIntVal
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _isQCall;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Not serialized and not tracked: setting it never raises _hasChanges;
        /// ChangedStatusTimeSpan is derived from it.
        /// </summary>
        internal DateTime LastChangedStatus
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _lastChangedStatus;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                if (_lastChangedStatus != value)
                {
                    try
                    {
                        _readWriteLock.EnterWriteLock();
                        _lastChangedStatus = value;
                    }
                    finally
                    {
                        _readWriteLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Private and not guarded by _readWriteLock; CopySysActiveConn replaces the instance, and
        /// GetDnType, SetRingGroupDetails and the barge-in step add entries to it.
        /// </summary>
        ThreadSafeDictionary<string, string> AttachedData
        {
            get { return _attachedData; }
            set { _attachedData = value; }
        }


        #region Internal Methods

        /// <summary>
        /// Refreshes this snapshot from con and returns true when connHasChanges is set, when any
        /// tracked setter stored a new value, or when the attached data differs from before.
        /// Attached data is rebuilt first because GetDnType, SetRingGroupDetails and SetQueueCallID
        /// write into it. The source DN fills the DN members, the internal party fills the internal
        /// members, and the external party is taken from the call's other leg when one is found.
        /// </summary>
        internal bool CopySysActiveConn(ActiveConnection con, bool connHasChanges)
        {
            // Cleared first so the result reflects only setters run during this refresh.
            this._hasChanges = false;
            // Flags survive when a send is in progress, so changes made by this refresh add to
            // those not yet sent.
            ResetChangedFlags();
            // Keeps the old instance; the block below assigns a new dictionary instead of editing
            // this one, so the old contents stay available for AttachedDataHasChanges.
            ThreadSafeDictionary<string, string> oldAttachedData = this.AttachedData;
            bool isExternLine = false;

            Dictionary<string, string> newAttachedData = con.AttachedData;
            if (newAttachedData != null)
            {
                // In effect a copy is made only when the incoming dictionary has at least one
                // entry, since the second clause also needs a non-zero count; an empty or null
                // dictionary clears AttachedData.
                if (newAttachedData.Count > 0 || (_attachedData != null && _attachedData.Count
                    != 0 && newAttachedData.Count != 0))
                {
                    // A fresh copy on every refresh, even with identical contents; change
                    // detection compares contents, not references.
                    AttachedData = new ThreadSafeDictionary<string, string>(newAttachedData);

                    // SetRingGroupDetails may add ring-all entries to the copy just made, so it
                    // must run after the assignment.
                    if (newAttachedData.ContainsKey("ringgroup"))
                    {
                        SetRingGroupDetails(newAttachedData["ringgroup"]);
                    }
                }
                else
                {
                    AttachedData = null;
                }
            }
            else
            {
                AttachedData = null;
            }

            string dnName = null;

            DN conDN = con.DN;
            if (conDN != null)
            {
                // DN ids are hash codes, matching the ids used for ParkedByID and for the
                // comparison with ID below.
                DNID = conDN.GetHashCode();
                // GetDnType can add entries to AttachedData for trunk external lines and park DNs,
                // which is why it runs after the attached data is rebuilt.
                DnType = GetDnType(conDN, out dnName);
                DNNumber = conDN.Number;

                // Reads the field just assigned through DnType; external lines get the
                // connection's external party as source data because GetDnType gives them no name.
                if (_dnType == DNType.ExternalLine)
                {
                    isExternLine = true;
                    AdditSrcData = con.ExternalParty;
                }
                else
                {
                    AdditSrcData = dnName;
                }
            }
            else
            {
                // With no source DN the DN members are reset, DNNumber to string.Empty; these
                // count as changes only if they differ from the stored values.
                DNID = 0;
                DnType = DNType.DefaultValue;
                DNNumber = string.Empty;
                AdditSrcData = null;
            }

            // Either the source DN or, below, the internal party being a queue marks the call as a
            // queue call; this method never sets IsQCall back to false.
            if (conDN is Queue)
            {
                IsQCall = true;

                // The queue call id is looked up only when the attached data carries the tag entry
                // that SetQueueCallID matches against.
                if (newAttachedData != null && newAttachedData.ContainsKey("tag3cx"))
                {
                    SetQueueCallID(conDN, con.InternalParty, con.ExternalParty);
                }
            }

            DN intDN = con.InternalParty;

            bool foundConn = false;

            if (intDN == null)
            {
                // Without an internal party, the external party string is tried as a DN number.
                intDN = PhoneSystem.Root.GetDNByNumber(con.ExternalParty);
            }

            if (intDN != null)
            {
                dnName = null;
                DNType intDNType = GetDnType(intDN, out dnName);
                // For an external line, another connection on that line with the same CallID
                // supplies the external party. Example: con has CallID 12 and the line also holds
                // connection B with CallID 12 and a different hash; B's ExternalParty is used and
                // the search stops.
                if (intDNType == DNType.ExternalLine)
                {
                    ActiveConnection[] list = intDN.GetActiveConnections();
                    foreach (ActiveConnection tmpCon in list)
                    {

                        // A connection whose hash equals this instance's ID is skipped.
                        if (tmpCon.GetHashCode() != ID && tmpCon.CallID == con.CallID)
                        {
                            ExternalParty = tmpCon.ExternalParty;
                            foundConn = true;
                            break;
                        }

                    }
                }

                // Without a matching leg the connection's own external party is used, and the
                // literal values MakeCall and PlayFile are then replaced by string.Empty; a value
                // from another leg is kept as found.
                if (!foundConn)
                {
                    ExternalParty = con.ExternalParty;
                }

                if (!foundConn && _externalParty != null)
                {
                    if (_externalParty.Equals("MakeCall") || _externalParty.Equals("PlayFile"))
                    {
                        ExternalParty = string.Empty;

                    }
                }

                // These assignments run whether or not a leg was found; the display name from
                // GetDnType becomes the destination data.
                IntPartyType = intDNType;
                InternalPartyID = intDN.GetHashCode();
                InternalPartyNo = intDN.Number;
                AdditionalDstData = dnName;

            }

            // No internal DN even after the number lookup: InternalPartyID -1 and OtherDNType mark
            // the case, and the number comes from the source DN for an external line or from the
            // external party otherwise.
            if (intDN == null)
            {
                InternalPartyID = -1;
                IntPartyType = DNType.OtherDNType;

                if (isExternLine)
                {
                    // conDN is non-null here because isExternLine is only set inside the conDN !=
                    // null branch.
                    InternalPartyNo = conDN.Number;
                }
                else
                {
                    InternalPartyNo = con.ExternalParty;
                }
                // In this branch ExternalParty is assigned only for MakeCall and PlayFile, kept as
                // they are rather than blanked; any other value leaves ExternalParty as it was
                // after the previous refresh.
                if (con.ExternalParty.Equals("MakeCall") || con.ExternalParty.Equals("PlayFile"))
                {
                    ExternalParty = con.ExternalParty;

                }

                AdditionalDstData = null;
            }

            if (intDN is Queue)
            {
                IsQCall = true;
            }

            // CallID and LastChangedStatus do not raise _hasChanges, so changing only them does
            // not alter the result.
            CallID = con.CallID;
            LastChangedStatus = con.LastChangeStatus;
            // Maps four statuses and folds the rest into Undefined. Example: CS_REMOTE_HOLDING
            // becomes Held; any status not listed becomes Undefined.
            Status = con.Status == ConnectionStatus.Dialing ? SerializeableConnStatus.Dialing
                : con.Status == ConnectionStatus.Ringing ? SerializeableConnStatus.Ringing
                : con.Status == ConnectionStatus.Connected ? SerializeableConnStatus.Connected
                : con.Status == ConnectionStatus.CS_REMOTE_HOLDING ? SerializeableConnStatus.Held
                : SerializeableConnStatus.Undefined;

            // A barge-in connection gets BargeIn and BargedInExtNo entries, the latter the source
            // DN number, string.Empty when there is no DN; they take part in the attached-data
            // comparison below.
            if (con.ExternalParty.Equals("cm_barge_in"))
            {
                if (AttachedData == null)
                {
                    AttachedData = new ThreadSafeDictionary<string, string>();
                }

                AttachedData["BargeIn"] = "True";
                AttachedData["BargedInExtNo"] = _dnNo;
            }
            // Stored directly: not serialized, not flag-tracked and not locked.
            _historyIDOfTheCall = con.HistoryIDOfTheCall;
            Direction = con.IsInbound;

            // The caller's own change indication wins and the attached-data comparison is skipped.
            if (connHasChanges)
            {
                return true;
            }

            if (this._hasChanges)
            {
                return this._hasChanges;
            }
            else
            {
                // Only reached when no tracked field changed; compares the old dictionary with the
                // one built in this refresh.
                return AttachedDataHasChanges(oldAttachedData);
            }

        }

        /// <summary>
        /// Pass true when an initial send starts and false when it ends; calls should pair. While
        /// the counter is positive every flag-gated getter returns its stored value. Example: two
        /// overlapping initial sends raise it to 2, one ending leaves 1, so full values are still
        /// returned.
        /// </summary>
        internal void SendInitialData(bool sendInialData)
        {
            lock (this._sendInitialDataLockObj)
            {
                if (sendInialData)
                {
                    this._sendInitialDataCounter++;
                }
                else
                {
                    this._sendInitialDataCounter--;
                }

                // Clamped so a surplus false call cannot push the counter negative and delay the
                // next full snapshot.
                if (this._sendInitialDataCounter < 0)
                {
                    this._sendInitialDataCounter = 0;
                }
            }
        }

        /// <summary>
        /// Pass true when a send starts and false when it ends; while the counter is positive
        /// ResetChangedFlags keeps the flags. It shares _sendInitialDataLockObj with
        /// ResetChangedFlags, so that check sees a consistent count.
        /// </summary>
        internal void SendingData(bool sendingData)
        {
            lock (this._sendInitialDataLockObj)
            {
                if (sendingData)
                {
                    this._sendingDataCounter++;
                }
                else
                {
                    this._sendingDataCounter--;
                }

                if (this._sendingDataCounter < 0)
                {
                    this._sendingDataCounter = 0;
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Maps a DN to its DNType and outputs a display name where one exists: first and last name
        /// for extensions, Name for queues, ring groups and IVRs, a conference list entry for
        /// conference places, null otherwise. The type checks run in the order written and the
        /// first match wins.
        /// </summary>
        DNType GetDnType(DN dn, out string dnName)
        {
            dnName = null;

            if (dn is Extension)
            {
                Extension tmpExt = (dn as Extension);


                // string.Format turns a null name part into an empty string, so FirstName Ann with
                // no LastName gives Ann followed by a space.
                dnName = string.Format("{0} {1}", tmpExt.FirstName, tmpExt.LastName);
                return DNType.Extension;

            }
            else if (dn is Queue)
            {
                dnName = (dn as Queue).Name;
                return DNType.Queue;

            }
            else if (dn is RingGroup)
            {
                dnName = (dn as RingGroup).Name;
                return DNType.RingGroup;
            }
            else if (dn is IVR)
            {
                dnName = (dn as IVR).Name;
                return DNType.IVR;

            }
            else if (dn is ExternalLine)
            {
                ExternalLine extLine = dn as ExternalLine;

                if (extLine.Gateway != null)
                {
                    // Only analog, BRI and PRI trunk gateways get the IsBridgeCall entry; a line
                    // without a gateway gets none.
                    if (extLine.Gateway.Type == GatewayType.AnalogTrunk
                        || extLine.Gateway.Type == GatewayType.BRITrunk
                        || extLine.Gateway.Type == GatewayType.PRITrunk)
                    {
                        if (AttachedData == null)
                        {
                            AttachedData = new ThreadSafeDictionary<string, string>();
                        }

                        AttachedData["IsBridgeCall"] = "true";
                    }
                }

                return DNType.ExternalLine;
            }
            else if (dn is ParkExtension)
            {
                // A park DN numbered *777 returns OtherDNType here and so never gets a ParkedByID
                // entry.
                if (dn.Number.Equals("*777"))
                {
                    return DNType.OtherDNType;
                }

                // Resolves the ParkedBy number to a DN and stores its hash code as ParkedByID, the
                // same id scheme as DNID; an unknown number adds nothing.
                if (AttachedData != null && AttachedData.ContainsKey("ParkedBy"))
                {
                    string parkedExtNo = AttachedData["ParkedBy"];
                    DN parkedExt = PhoneSystem.Root.GetDNByNumber(parkedExtNo);
                    if (parkedExt != null)
                    {
                        AttachedData["ParkedByID"] = parkedExt.GetHashCode().ToString();
                    }
                }

                return DNType.ParkExtension;

            }
            else if (dn is ConferencePlaceExtension)
            {
                ConferencePlaceExtension confExt = dn as ConferencePlaceExtension;

                // Conference-place DNs that act as gateways are reported as gateway conference
                // extensions. Either way the name comes only from the MyPhone conference list.
                var resType = confExt.IsGateway ? DNType.GatewayConferenceExt : DNType.ConferenceExt;

                // The conference name comes from PBXCommand's singleton list keyed by DN number;
                // an unlisted number yields no name.
                if (AssistantClient.Web.Controller.PBXCommand.SingletonInstance.MyPhoneConferences.ContainsKey(dn.Number))
                {
                    dnName = AssistantClient.Web.Controller.PBXCommand.SingletonInstance.MyPhoneConferences[dn.Number].Name;
                }
                else
                {
                    dnName = null;
                }

                return resType;
            }
            else if (dn is SpecialMenu)
            {
                return DNType.SpecialMenu;
            }
            else
            {
                return DNType.OtherDNType;
            }

        }

        /// <summary>
        /// Adds the ring-all flag and group name when the number resolves to a RingGroup with the
        /// RingAll strategy; other strategies or DN types add nothing. AttachedData is non-null
        /// here because the caller has just assigned it. Exceptions are logged and swallowed so the
        /// refresh continues.
        /// </summary>
        private void SetRingGroupDetails(string ringGroupNo)
        {
            try
            {
                DN ringGroupDn = PhoneSystem.Root.GetDNByNumber(ringGroupNo);
                if (ringGroupDn is RingGroup)
                {
                    RingGroup rg = ringGroupDn as RingGroup;
                    if (rg.RingStrategy == RingGroup.StrategyType.RingAll)
                    {
                        AttachedData["ringAllGrp"] = "true";
                        AttachedData["RingGroupName"] = rg.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while setting ring group call details for ring group: {0}", ringGroupNo));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Clears every field flag but not _hasChanges, which the caller clears itself. It returns
        /// early while a send is in progress so the outgoing delta keeps its flags.
        /// </summary>
        private void ResetChangedFlags()
        {
            lock (_sendInitialDataLockObj)
            {
                if (_sendingDataCounter > 0)
                {
                    return;
                }
            }

            _dnIDChanged = false;
            _dnTypeChanged = false;
            _dnNoChanged = false;
            _additSrcDataChanged = false;
            _internalPartyIDChanged = false;
            _internalPartyTypeChanged = false;
            _internalPartyChanged = false;
            _additDstDataChanged = false;
            _externalPartyChanged = false;
            _statusChanged = false;
            _dirChanged = false;
            _isQChanged = false;
        }

        /// <summary>
        /// Stores the queue's call id as parQCallID. The agent's number is used when an agent
        /// exists, else the given external party number. The id is stored only when the lookup
        /// succeeds, the id is non-empty and the returned tag equals the connection's tag entry;
        /// failures are logged and swallowed.
        /// </summary>
        private void SetQueueCallID(DN queue, DN agent, string extNo)
        {
            try
            {
                if (agent != null)
                {
                    extNo = agent.Number;
                }

                string qCallID = null;
                string tmpUnitTag = null;
                if (QStatProcessor.QueueStatProcessor.Root.GetQueueCallID(queue.Number, extNo, ref qCallID, ref tmpUnitTag))
                {
                    if (!string.IsNullOrEmpty(qCallID))
                    {
                        if (AttachedData.ContainsKey("tag3cx") && AttachedData["tag3cx"] == tmpUnitTag)
                        {
                            AttachedData["parQCallID"] = qCallID;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while obtaining queue call id for polling call from queue: {0} to agent: {1}", queue, extNo));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns true when exactly one dictionary is null, the counts differ, or any key of the
        /// new dictionary is missing from or has another value in the old one; equal counts with
        /// all keys found means identical key sets. Example: {a:1} against {a:2} is a change. Both
        /// null is no change, and any exception counts as a change.
        /// </summary>
        private bool AttachedDataHasChanges(ThreadSafeDictionary<string, string> oldAttachedData)
        {
            try
            {
                if (oldAttachedData == null && _attachedData != null || oldAttachedData != null && _attachedData == null)
                {
                    return true;
                }

                if (oldAttachedData != null && _attachedData != null)
                {
                    if (oldAttachedData.Count != _attachedData.Count)
                    {
                        return true;
                    }

                    foreach (string key in _attachedData.Keys)
                    {
                        if (!oldAttachedData.ContainsKey(key))
                        {
                            return true;
                        }

                        // String inequality compares values ordinally, not references.
                        if (oldAttachedData[key] != _attachedData[key])
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while checking if the current active connection has changes");
                LoggerNet.Log.Exception(ex);

                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Only drops the wrapper reference; the instance stays usable and MessageWrapper then
        /// returns null.
        /// </summary>
        internal void Dispose()
        {
            _messageWrapper = null;
        }

        /// <summary>
        /// Reads through the flag-gated getters, so unchanged fields show as defaults unless an
        /// initial send is pending. Any exception, such as the null lock of a parameterless
        /// instance, yields string.Empty.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("Conn: CallID:{0}; DNNo:{1}; srcAdd:{2}; IntNo:{3}, External:{4}, AddDst:{5} ISQueue:{6};ID={7}", _callId, DNNumber, AdditSrcData, InternalPartyNo,
                    ExternalParty, AdditionalDstData, IsQCall, ID);
            }
            catch { };
            return string.Empty;
        }

        #region Serialization
        /// <summary>
        /// Runs before each serialization. Only the first of overlapping serializations refreshes
        /// _serAttachedData from the live dictionary, so later ones do not overwrite a snapshot
        /// another is still writing. The counter rises even when the copy fails, keeping it
        /// balanced with EndSerializing.
        /// </summary>
        [OnSerializing]
        private void StartSerializing(StreamingContext sc)
        {
            lock (this._sendingDataLockObj)
            {
                if (_concurentSerializers == 0)
                {
                    try
                    {
                        if (_attachedData != null)
                        {
                            this._attachedData.CopyObject<Dictionary<string, string>>(ref this._serAttachedData);

                        }
                        else
                        {
                            // Clears the snapshot so entries from an earlier send are not emitted
                            // again.
                            SerializableAttachedData = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerNet.Log.Error("An error occurred while starting the serialization process on active connection");
                        LoggerNet.Log.Exception(ex);
                    }

                }

                _concurentSerializers++;
            }
        }

        /// <summary>
        /// Pairs with StartSerializing; once the count is back at zero the next serialization takes
        /// a new snapshot.
        /// </summary>
        [OnSerialized]
        private void EndSerializing(StreamingContext sc)
        {
            lock (this._sendingDataLockObj)
            {
                _concurentSerializers--;
            }
        }
        #endregion
    }
}
