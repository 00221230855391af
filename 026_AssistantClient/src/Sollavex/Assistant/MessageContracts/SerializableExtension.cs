/*
 * Keeps a serializable, lock-guarded snapshot of one phone extension's settings, filled from a
 * configuration Extension. The constructor copies the initial values. CompareAndCopySysExtension
 * and UpdateVoiceMail later refresh the snapshot and report whether anything changed, while group
 * membership changes go out through the GrpUpdated event instead. UpdateProfileDst derives the
 * forwarding destination text and type from the current profile's rules. Web sessions are tracked
 * per extension: CreateUserExtension registers the current session and LogOutUsr removes it,
 * disposing the per-user object once no session remains; voice mail counts serialize as zero, and
 * so are omitted, until SendVoiceMailMissedCallData has raised its counter above zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Web;
using LoggerNet;
using QStatProcessor.SafeCollections;

using AssistantClient.Web.Controller;
using AssistantClient.Web.Models.MyPhone;
using AssistantClient.Web.Utilities;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.Utilities;

namespace Sollavex.Assistant.MessageContracts
{
    /// <summary>
    /// The contract name and namespace fix the serialized type identity. Each DataMember Name below
    /// likewise sets the element name, so renaming a property leaves the serialized form alone but
    /// changing a Name changes it.
    /// </summary>
    [DataContract(Name = "Extension", Namespace = "http://contracts.example/KnownTypes/2010/11")]
    public class SerializableExtension : NotificationData
    {
        #region Local Cache

        private string _number;
        private string _mobileNumber;
        private string _firstName;
        private string _lastName;
        private string _pin;
        private bool _isRegistered;
        private string _currentProfile;
        private bool _queueStatus;
        private bool _isVisible;
        private MyPhoneLicense _license;
        private bool _usePhoneStatus;
        private bool _hideCallerID;
        private string _fwNo;
        private DstType _dstType;
        private int _newVM;
        private int _totalVM;
        /// <summary>
        /// Maps a group's GetHashCode value to its name. CompareAndCopySysExtension and
        /// CheckUpdateGroups compare these keys against configuration groups' hash codes, so group
        /// identity here is the hash code, not the name.
        /// </summary>
        private Dictionary<int, string> _grpIdToGrpName;

        #endregion Local Cache
        /// <summary>
        /// Set by the first constructor; it is null after the parameterless constructor and after
        /// Dispose.
        /// </summary>
        private ExtensionMessage _messageWrapper;

        /// <summary>
        /// Arguments: the extension, the hash-code key of the group, whether it was added (false
        /// means removed), and sendUpdate. sendUpdate is false for single adds or removes and true
        /// when CheckUpdateGroups rebuilds the whole map.
        /// </summary>
        public delegate void GrpUpdatedEvHandler(SerializableExtension ext, int grpID, bool added, bool sendUpdate);

        public event GrpUpdatedEvHandler GrpUpdated;

        /// <summary>
        /// Guards the cached fields through the property accessors. With NoRecursion, a thread that
        /// tried to take the lock while already holding it would throw, so each accessor takes and
        /// releases the lock within itself.
        /// </summary>
        ReaderWriterLockSlim _readWriteLock;

    
        private SOLLAVEX.Configuration.Extension _sysExt;
        private MyPhoneExtension _myPhoneExt;
        /// <summary>
        /// A separate monitor, used only by SendVoiceMailMissedCallData when it changes
        /// _sendAdditionalDataCounter.
        /// </summary>
        object _sendVoiceMailMissedLockObj;
        /// <summary>
        /// Counts outstanding requests for voice mail data. SendVoiceMailMissedCallData(true)
        /// raises it and (false) lowers it, clamped at zero; the voice mail getters return 0 unless
        /// it is above zero.
        /// </summary>
        int _sendAdditionalDataCounter;




        /// <summary>
        /// The base constructor gets the configuration object's hash code. sysExt must not be null,
        /// since its hash code is taken before any other step.
        /// </summary>
        public SerializableExtension(SOLLAVEX.Configuration.Extension sysExt, ExtensionMessage messageWrapper)
            : base(sysExt.GetHashCode())
        {
            // Runs first so the group map and the lock exist before the loop and the Visible
            // setter below use them.
            InitLocalVars();

            this._messageWrapper = messageWrapper;

            foreach (SOLLAVEX.Configuration.Group currGrp in sysExt.Groups)
            {
                // Keys each group by its hash code, the same key CompareAndCopySysExtension later
                // uses to detect group changes.
                this._grpIdToGrpName[currGrp.GetHashCode()] = currGrp.Name;
            }

            // Without a license, the registration flag keeps its false default from InitLocalVars.
            if (LHandler.Root.HasLicense)
                this._isRegistered = sysExt.IsRegistered;

            _number = sysExt.Number;

            SOLLAVEX.Configuration.DNProperty mobileNumberProp = sysExt.GetPropertyByName("MOBILENUMBER");

            if (mobileNumberProp != null)
            {
                _mobileNumber = mobileNumberProp.Value;
            }

            SOLLAVEX.Configuration.DNProperty hideExt = sysExt.GetPropertyByName("HIDEEXTENSION");
            // Any value other than "0" hides the extension; a missing property leaves it visible.
            if (hideExt != null && !hideExt.Value.Equals("0"))
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }



            SOLLAVEX.Configuration.DNProperty hideCallerID = sysExt.GetPropertyByName("HIDECALLERID");
            if (hideCallerID != null && !hideCallerID.Value.Equals("0"))
            {
                _hideCallerID = true;
            }
            else
            {
                _hideCallerID = false;
            }


            _queueStatus = Convert.ToBoolean(sysExt.QueueStatus);
            _firstName = sysExt.FirstName;
            _lastName = sysExt.LastName;
            _pin = sysExt.VMPIN;
            // A missing current profile leaves the name null, which EmitDefaultValue=false then
            // drops from the serialized data.
            _currentProfile = sysExt.CurrentProfile != null ? sysExt.CurrentProfile.Name : null;

            _license = LHandler.Root.License;
            _usePhoneStatus = sysExt.BusyDetection == SOLLAVEX.Configuration.BusyDetectionType.Phone;

            // Without a voice mail box, both counts keep their field default of 0.
            if (sysExt.VoiceMailBox != null)
            {
                _newVM = sysExt.VoiceMailBox.New;
                _totalVM = sysExt.VoiceMailBox.Total;
            }

            // Fills FwNo and DstType from the current profile's forwarding rules; its
            // changed/unchanged result is not needed for a new object.
            UpdateProfileDst(sysExt);

            // Kept so SysExtension can hand out the latest configuration object;
            // CompareAndCopySysExtension replaces it on each refresh.
            _sysExt = sysExt;
        }



        /// <summary>
        /// Leaves every cache field at the InitLocalVars defaults, with no message wrapper and no
        /// configuration object.
        /// </summary>
        public SerializableExtension()
        {

            InitLocalVars();

            _messageWrapper = null;
        }

        /// <summary>
        /// Shared by both constructors and the OnDeserializing callback below (the data contract
        /// serializer runs no constructor), so the lock, the group map and the counter exist even
        /// for an instance created by deserialisation.
        /// </summary>
        private void InitLocalVars()
        {
            _sendAdditionalDataCounter =0;
            _sendVoiceMailMissedLockObj = new object();

            _number = _mobileNumber = _firstName = _lastName = string.Empty;
            _queueStatus = false;
            _grpIdToGrpName = new Dictionary<int, string>();
            _isRegistered = false;
            _usePhoneStatus = false;
            _fwNo = null;
            _dstType = DstType.DefaultValue;
            this._readWriteLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
            _myPhoneExt = null;
        }

        /// <summary>
        /// OnDeserializing runs before member values are read in, so the InitLocalVars defaults are
        /// then overwritten by whatever the serialized data contains.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializingInitLocalVars(StreamingContext context)
        {
            InitLocalVars();
        }



        /// <summary>
        /// Each serialized property below uses the same pattern: a read lock in the getter and a
        /// write lock in the setter, each released in finally. Reads through these accessors
        /// therefore wait for a write through them to finish.
        /// </summary>
        [DataMember(Name = "_number")]
        public string Number
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._number;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._number = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "_mobileNumber")]
        public string MobileNumber
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._mobileNumber;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._mobileNumber = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "_queueStatus")]
        public bool QueueStatus
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._queueStatus;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._queueStatus = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "FirstName")]
        public string FirstName
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._firstName;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._firstName = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "LastName")]
        public string LastName
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._lastName;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._lastName = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "_isRegistered")]
        public bool IsRegistered
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._isRegistered;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._isRegistered = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// With EmitDefaultValue false, a null profile name is left out of the serialized data
        /// rather than written as null.
        /// </summary>
        [DataMember(Name = "_currentProfile", EmitDefaultValue = false)]
        public string CurrentProfile
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._currentProfile;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._currentProfile = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// The serialized value depends on the counter. With _sendAdditionalDataCounter at 0, the
        /// getter returns 0, and since EmitDefaultValue is false the member is omitted; with the
        /// counter at 1 and _newVM at 3, it returns 3. The setter stores the value whatever the
        /// counter is.
        /// </summary>
        [DataMember(Name = "_newVoiceMails", EmitDefaultValue = false)]
        public int NewVoiceMails
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    if (this._sendAdditionalDataCounter > 0)
                    {
                        return this._newVM;
                    }
                    else
                    {
                        return 0;
                    }
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._newVM = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Uses the same gating as NewVoiceMails: the stored total is returned only while
        /// _sendAdditionalDataCounter is above zero, otherwise 0, which is omitted from the output.
        /// </summary>
        [DataMember(Name = "_totalVoiceMails", EmitDefaultValue = false)]
        public int TotalVoiceMails
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();
                    if (this._sendAdditionalDataCounter > 0)
                    {
                        return this._totalVM;
                    }
                    else
                    {
                        return 0;
                    }
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._totalVM = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// UpdateProfileDst sets this to the forwarding destination type plus one, or to
        /// DstType.DefaultValue when no qualifying rule applies.
        /// </summary>
        [DataMember(Name = "_dstType", EmitDefaultValue = false)]
        public DstType DstType
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._dstType;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._dstType = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Forwarding destination text from UpdateProfileDst. It is an external number as stored in
        /// the rule, an internal number with the destination's name in brackets, an empty string
        /// for an internal rule with no destination, or null by default; null is omitted from the
        /// output.
        /// </summary>
        [DataMember(Name = "_fwNo", EmitDefaultValue = false)]
        public string FwNo
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._fwNo;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._fwNo = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// With EmitDefaultValue false, a visible extension (true) is written out but a hidden one
        /// (false) is left out of the serialized data.
        /// </summary>
        [DataMember(Name = "Visible", EmitDefaultValue = false)]
        public bool Visible
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._isVisible;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._isVisible = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Copied from LHandler.Root.License in the first constructor only;
        /// CompareAndCopySysExtension does not refresh it.
        /// </summary>
        [DataMember(Name = "License", EmitDefaultValue = false)]
        public MyPhoneLicense License
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._license;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._license = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "UsePhoneStatus")]
        public bool UsePhoneStatus
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._usePhoneStatus;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._usePhoneStatus = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        [DataMember(Name = "HideCallerID")]
        public bool HideCallerID
        {
            get
            {
                try
                {
                    this._readWriteLock.EnterReadLock();

                    return this._hideCallerID;
                }
                finally
                {
                    this._readWriteLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    this._readWriteLock.EnterWriteLock();

                    this._hideCallerID = value;
                }
                finally
                {
                    this._readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// The voice mail PIN is not a DataMember, so it stays out of the serialized data.
        /// </summary>
        internal string Pin
        {
            get { return this._pin; }
        }

        /// <summary>
        /// Returns the live map itself, so a caller that changes it changes this extension's
        /// groups.
        /// </summary>
        internal Dictionary<int, string> GroupIDToGrpName
        {
            get
            {
                return this._grpIdToGrpName;
            }
        }

        /// <summary>
        /// True when at least one of the extension's groups is present in ObjModelLocalCache and
        /// reports CanSeePresence for this extension's ID. An extension with no groups, or whose
        /// groups are all missing from the cache, gives false.
        /// </summary>
        internal bool CanRecActiveConns
        {
            get
            {
                if (this._grpIdToGrpName.Count == 0)
                    return false;

                foreach (KeyValuePair<int, string> currGroup in this._grpIdToGrpName)
                {
                    if (ObjModelLocalCache.SingletonInstance.Groups.ContainsKey(currGroup.Key) &&
                        ObjModelLocalCache.SingletonInstance.Groups[currGroup.Key].CanSeePresence(this.ID))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        internal ExtensionMessage MessageWrapper
        {
            get { return this._messageWrapper; }
        }

        internal SOLLAVEX.Configuration.Extension SysExtension
        {
            get { return _sysExt; }
        }

        /// <summary>
        /// Null until CreateUserExtension runs, and null again after LogOutUsr removes the last
        /// session.
        /// </summary>
        internal MyPhoneExtension LoggedInExt
        {
            get
            {
                return _myPhoneExt;
            }
        }



        /// <summary>
        /// Holds the session IDs of web sessions logged in as this extension. It is created on
        /// first login, and its private setter is not used to reset it to null.
        /// </summary>
        internal ThreadSafeHashSet<string> LoggedInSessions { get; private set; }

        /// <summary>
        /// Must run inside a web request with a session, since it reads
        /// HttpContext.Current.Session. A repeated login from the same session adds nothing. All
        /// sessions of this extension share one MyPhoneExtension object, which is created once.
        /// </summary>
        internal void CreateUserExtension()
        {
            if (this.LoggedInSessions == null)
            {
                this.LoggedInSessions = new ThreadSafeHashSet<string>();
            }

            string currentSessionID = HttpContext.Current.Session.SessionID;

            if (!this.LoggedInSessions.Contains(currentSessionID))
            {
                this.LoggedInSessions.Add(currentSessionID);
            }

            if (this._myPhoneExt == null)
            {
                _myPhoneExt = new MyPhoneExtension(this);
            }

            // Set on every login, including a later session that reuses the existing object.
            _myPhoneExt.CheckMissedCalls = true;
        }



        /// <summary>
        /// Also needs HttpContext.Current.Session. A session that was never registered is not
        /// logged out of polling. The per-user object is disposed only when the set is empty or was
        /// never created: with two sessions logged in, one logging out leaves the object alive.
        /// </summary>
        internal void LogOutUsr()
        {
            string sessionID = HttpContext.Current.Session.SessionID;

            if (this.LoggedInSessions != null && this.LoggedInSessions.Contains(sessionID))
            {
                LogOutPollingClient(sessionID);
                this.LoggedInSessions.Remove(sessionID);
            }


            if (this.LoggedInSessions == null || this.LoggedInSessions.Count == 0)
            {
                if (_myPhoneExt != null)
                    _myPhoneExt.Dispose();

                _myPhoneExt = null;
            }
        }

        /// <summary>
        /// Loops over a copy of the user list, so changes to the shared list do not affect the
        /// enumeration. It stops at the first user whose MainSessID matches, so each call logs out
        /// at most one polling client.
        /// </summary>
        private void LogOutPollingClient(string sessionID)
        {
            if (AssistPubSubSrv.UsrIDToUsrLst.ContainsKey(this.ID))
            {
                List<LoggedInUser> usrs = new List<LoggedInUser>(AssistPubSubSrv.UsrIDToUsrLst[this.ID]);

                foreach (LoggedInUser currUser in usrs)
                {
                    if (currUser.MainSessID == sessionID)
                    {
                        AssistPubSubSrv.LogOutUsr(currUser.SessionID, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the stored configuration object first, then compares field by field and copies
        /// any difference; returns true if any serialized field or the PIN changed. Group changes
        /// are not counted in the result but are reported through GrpUpdated. License and voice
        /// mail are not refreshed here.
        /// </summary>
        internal bool CompareAndCopySysExtension(SOLLAVEX.Configuration.Extension sysExt)
        {
            this._sysExt = sysExt;

            bool updated = false;

            // Registration is compared only when licensed, matching the constructor, which copies
            // it only then.
            if (LHandler.Root.HasLicense && this.IsRegistered != sysExt.IsRegistered)
            {
                this.IsRegistered = sysExt.IsRegistered;
                updated = true;
            }

            if (this.Number != sysExt.Number)
            {
                this.Number = sysExt.Number;
                updated = true;
            }

            if (this.FirstName != sysExt.FirstName)
            {
                this.FirstName = sysExt.FirstName;
                updated = true;
            }

            if (this.LastName != sysExt.LastName)
            {
                updated = true;
                this.LastName = sysExt.LastName;
            }

            // A changed PIN marks the extension as updated, although the PIN itself is not
            // serialized.
            if (this._pin != sysExt.VMPIN)
            {
                this._pin = sysExt.VMPIN;
                updated = true;
            }

            if (this.UsePhoneStatus != (sysExt.BusyDetection == SOLLAVEX.Configuration.BusyDetectionType.Phone))
            {
                this.UsePhoneStatus = sysExt.BusyDetection == SOLLAVEX.Configuration.BusyDetectionType.Phone;
                updated = true;
            }

            // When the property is missing, the cached mobile number is kept rather than cleared.
            SOLLAVEX.Configuration.DNProperty mobileNumberProp = sysExt.GetPropertyByName("MOBILENUMBER");
            if (mobileNumberProp != null &&
                this._mobileNumber != mobileNumberProp.Value)
            {
                updated = true;
                this._mobileNumber = mobileNumberProp.Value;
            }

            // Visible becomes true exactly when the value is "0"; a missing property leaves
            // Visible as it was.
            SOLLAVEX.Configuration.DNProperty hideExt = sysExt.GetPropertyByName("HIDEEXTENSION");
            if (hideExt != null &&
                this.Visible != hideExt.Value.Equals("0"))
            {
                updated = true;
                this.Visible = hideExt.Value.Equals("0");
            }

            SOLLAVEX.Configuration.DNProperty hideCallerID = sysExt.GetPropertyByName("HIDECALLERID");
            // Here the flag becomes true only for the exact value "1"; a missing property leaves
            // it unchanged.
            if (hideCallerID != null &&
                this.HideCallerID != hideCallerID.Value.Equals("1"))
            {
                updated = true;
                this.HideCallerID = hideCallerID.Value.Equals("1");
            }

            bool queueStatus = Convert.ToBoolean(sysExt.QueueStatus);

            if (this.QueueStatus != queueStatus)
            {
                this.QueueStatus = queueStatus;
                updated = true;
            }

            string currentProfileName = sysExt.CurrentProfile != null ? sysExt.CurrentProfile.Name :  null;

            if (this._currentProfile != currentProfileName)
            {
                this.CurrentProfile = currentProfileName;
                updated = true;
            }

            // CheckUpdateGroups runs when the counts differ or when the first configured group's
            // hash code is not a key in the map. An empty array against an empty map does nothing.
            SOLLAVEX.Configuration.Group[] grpArr = sysExt.Groups;

            if (grpArr.Length != this._grpIdToGrpName.Count ||
                (grpArr.Length > 0 && !this._grpIdToGrpName.ContainsKey(grpArr[0].GetHashCode())))
            {
                CheckUpdateGroups(grpArr);
            }

            // Also counts forwarding destination changes found by UpdateProfileDst.
            if (UpdateProfileDst(sysExt))
                updated = true;

            return updated;
        }

        /// <summary>
        /// Copies the mailbox counts, storing 0 as -1. Example: New goes from 3 to 0; 0 differs
        /// from 3, so -1 is stored and true is returned. A later call with New still 0 sees _newVM
        /// at -1, skips, and returns false. While the counter allows output, -1 is written rather
        /// than dropped as 0 would be. Without a mailbox, nothing changes and false is returned.
        /// </summary>
        internal bool UpdateVoiceMail(SOLLAVEX.Configuration.Extension sysExt)
        {
            bool updated = false;
            if (sysExt.VoiceMailBox != null)
            {
                if (sysExt.VoiceMailBox.New != _newVM && !(sysExt.VoiceMailBox.New == 0 && _newVM == -1))
                {
                    this.NewVoiceMails = sysExt.VoiceMailBox.New == 0 ? -1 : sysExt.VoiceMailBox.New;
                    updated = true;

                }
                if (sysExt.VoiceMailBox.Total != _totalVM && !(sysExt.VoiceMailBox.Total == 0 && _totalVM == -1))
                {
                    this.TotalVoiceMails = sysExt.VoiceMailBox.Total == 0 ? -1 : sysExt.VoiceMailBox.Total;
                    updated = true;
                }
            }

            return updated;
        }

        /// <summary>
        /// Three cases by count. With more configured groups, it adds each missing key and raises
        /// GrpUpdated(added true, sendUpdate false) per addition. With fewer, it removes only the
        /// first cached key not found in the array and raises one removal event. With equal counts,
        /// it raises a removal with sendUpdate true for every cached key, clears the map, then
        /// re-adds all configured groups with added and sendUpdate true.
        /// </summary>
        private void CheckUpdateGroups(SOLLAVEX.Configuration.Group[] grpArr)
        {
            if (grpArr.Length > this._grpIdToGrpName.Count)
            {
                foreach (SOLLAVEX.Configuration.Group currGrp in grpArr)
                {
                    if (!this._grpIdToGrpName.ContainsKey(currGrp.GetHashCode()))
                    {
                        this._grpIdToGrpName[currGrp.GetHashCode()] = currGrp.Name;

                       

                        if (this.GrpUpdated != null)
                        {
                            this.GrpUpdated(this, currGrp.GetHashCode(), true, false);
                        }
                    }
                }
            }

            else if (grpArr.Length < this._grpIdToGrpName.Count)
            {
                bool found;
                int idToDelete = -1;

                // Keys are compared by hash code, and the loop stops at the first key missing from
                // the array. The removal happens after the loop ends, so the dictionary is not
                // changed while it is being enumerated.
                foreach (KeyValuePair<int, string> toBeDeleted in this._grpIdToGrpName)
                {
                    found = false;
                    foreach (SOLLAVEX.Configuration.Group currActGrp in grpArr)
                    {
                        if (toBeDeleted.Key == currActGrp.GetHashCode())
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        idToDelete = toBeDeleted.Key;
                        break;
                    }
                }

  
                if (idToDelete != -1)
                {
                    this._grpIdToGrpName.Remove(idToDelete);

                    if (this.GrpUpdated != null)
                    {
                        this.GrpUpdated(this, idToDelete, false, false);
                    }
                }
            }
            else if (grpArr.Length == this._grpIdToGrpName.Count)
            {
                // Example: map {hA:"Sales"} and array [group B] both have length 1. This branch
                // raises a removal for hA, clears the map, stores B's name under hB, and raises
                // the add event for hB.
                foreach (KeyValuePair<int, string> toBeDeleted in this._grpIdToGrpName)
                {
                    if (this.GrpUpdated != null)
                    {
                        this.GrpUpdated(this, toBeDeleted.Key, false, true);
                    }
                }
                this._grpIdToGrpName.Clear();

                foreach (SOLLAVEX.Configuration.Group currGrp in grpArr)
                {
                    this._grpIdToGrpName[currGrp.GetHashCode()] = currGrp.Name;

                    if (this.GrpUpdated != null)
                    {
                        this.GrpUpdated(this, currGrp.GetHashCode(), true, true);
                    }
                }
            }                     
        }

        /// <summary>
        /// Clears only the message wrapper and the configuration object; the session set and the
        /// per-user object are left as they are.
        /// </summary>
        internal void Dispose()
        {
            this._messageWrapper = null;
            this._sysExt = null;
        }

        /// <returns> true if the forwarding destination number or its type has changed</returns>
        private bool UpdateProfileDst(SOLLAVEX.Configuration.Extension sysExt)
        {
            // Stays false on an early return or when nothing differs. If an exception is thrown
            // partway, any change already made is still reported.
            bool res = false;

            // Retrieve the unique destination of the first forwarding rule
            // satisfying conditions 4, 1 (or 2), 2, (or 1, or 4, or 5).

            try
            {
                SOLLAVEX.Configuration.FwdProfile curProf = sysExt.CurrentProfile;
                if (curProf == null)
                {
                    return false;
                }

                // Profiles named "Available" or "Custom 1" take the default destination, whatever
                // their rules say.
                if (!curProf.Name.Equals("Available") &&
                    !curProf.Name.Equals("Custom 1"))
                {

                    SOLLAVEX.Configuration.ExtensionRule retRule = null;
                    SOLLAVEX.Configuration.ExtensionRule[] rules = curProf.ForwardingRules;

                    // The first rule wins if its condition is Status, its call type is Internal or
                    // External, and its hours type is After, Before, OutsideHours or WithinHours;
                    // later rules are not looked at.
                    foreach (SOLLAVEX.Configuration.ExtensionRule er in rules)
                    {
                        if (retRule == null &&
                            er.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.Status)
                        {
                            if (er.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.Internal ||
                                er.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.External)
                            {
                                if (er.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.After ||
                                    er.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.Before ||
                                    er.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.OutsideHours ||
                                    er.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.WithinHours)
                                {
                                    retRule = er;
                                    break;
                                }
                            }
                        }

                    }


                    // When no rule qualifies, the destination is reset to the default.
                    if (retRule == null)
                    {
                        res = this.DefaultDstUpdated();
                    }

                    else
                    {
                        // These three destination types are shown by their external number string;
                        // every other type is shown by its internal destination.
                        bool isExternalNumber =  
                            retRule.Forward.To == SOLLAVEX.Configuration.DestinationType.External ||
                            retRule.Forward.To == SOLLAVEX.Configuration.DestinationType.FixedStaticExt ||
                            retRule.Forward.To == SOLLAVEX.Configuration.DestinationType.FixedMobile;

                        SOLLAVEX.Configuration.DN internalDest = retRule.Forward.Internal;
                        // For external destinations only the number text is compared; an unchanged
                        // number leaves res as it is.
                        if (isExternalNumber &&
                            FwNo != retRule.Forward.External)
                        {
                            FwNo = retRule.Forward.External;
                            res = true;
                        }
                        else if (!isExternalNumber)
                        {
                            // Starts empty, so an internal rule without a destination yields ""
                            // rather than null, which still counts as a change from the null
                            // default.
                            string newFwNo = string.Empty;
                            string name;
                            if (internalDest != null )
                            {
                                name = this.GetDNName(internalDest);
                                if (!string.IsNullOrWhiteSpace(name))
                                {
                                    // Example: internal queue number 800 named "Support " gives
                                    // "800 [Support]"; a name that is null or only spaces gives
                                    // just "800".
                                    newFwNo = string.Format("{0} [{1}]", internalDest.Number, name.Trim());
                                }
                                else
                                {
                                    newFwNo = internalDest.Number;
                                }
                            }
                            
                            if (newFwNo != FwNo)
                            {
                                FwNo = newFwNo;
                                res = true;
                            }
                        }


                        // DstType is the destination type's integer value plus one; for example, a
                        // destination whose underlying value is 2 maps to DstType 3. Renumbering
                        // either enum changes this mapping.
                        if ((int)retRule.Forward.To + 1 != (int)this.DstType)
                        {
                            this.DstType = (DstType)( (int)retRule.Forward.To + 1);
                            res = true;
                        }
                    }
                }
                else
                {
                    res = this.DefaultDstUpdated();
                }
            }
            catch (Exception ex)
            {
                // Logs the extension number and the exception, then returns res as it stood when
                // the error happened.
                Log.Error(string.Format("An error occurred while obtaining the profile unique \r\n                                        destination for extension: {0}",
                                           sysExt != null ? sysExt.Number : ""));
                Log.Exception(ex);
            }

            return res;
        }

        /// <summary>
        /// Sets FwNo to null and DstType to its default, returning true if either was different
        /// before.
        /// </summary>
        private bool DefaultDstUpdated()
        {
            bool res = false;
            
            if (FwNo != null)
            {
                FwNo = null;
                res = true;
            }
   
            if (this.DstType != DstType.DefaultValue)
            {
                this.DstType = DstType.DefaultValue;
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Returns a label for an internal destination. An extension gives its first and last name;
        /// a queue, ring group or IVR gives its Name; a conference place gives the name from
        /// PBXCommand's MyPhoneConferences when its number is registered there. Anything else gives
        /// null. An extension with both names empty yields " ", which the caller treats as no name.
        /// </summary>
        private string GetDNName(SOLLAVEX.Configuration.DN dn)
        {
            if (dn is SOLLAVEX.Configuration.Extension)
            {
                SOLLAVEX.Configuration.Extension ext = dn as SOLLAVEX.Configuration.Extension;
                return String.Format("{0} {1}", ext.FirstName, ext.LastName);
            }
            else if (dn is SOLLAVEX.Configuration.Queue)
            {
                return (dn as SOLLAVEX.Configuration.Queue).Name;
            }
            else if (dn is SOLLAVEX.Configuration.RingGroup)
            {
                return (dn as SOLLAVEX.Configuration.RingGroup).Name;
            }
            else if (dn is SOLLAVEX.Configuration.IVR)
            {
                return (dn as SOLLAVEX.Configuration.IVR).Name;
            }
            else if (dn is SOLLAVEX.Configuration.ConferencePlaceExtension &&
                     PBXCommand.SingletonInstance.MyPhoneConferences.ContainsKey(dn.Number))
            {
                return PBXCommand.SingletonInstance.MyPhoneConferences[dn.Number].Name;
            }

            return null;
        }

        /// <summary>
        /// true registers one more request for voice mail data and false withdraws one. The counter
        /// is clamped at zero: from 0, a false call goes to -1 and is reset to 0, and a following
        /// true call gives 1, so the voice mail counts start to be serialized.
        /// </summary>
        internal void SendVoiceMailMissedCallData(bool sendData)
        {
            bool takenLock = false;
            try
            {
                // Monitor.Enter with ref takenLock sets the flag only once the lock is held, so
                // the finally block releases only a lock that was actually taken.
                System.Threading.Monitor.Enter(_sendVoiceMailMissedLockObj, ref takenLock);

                if (sendData)
                {
                    this._sendAdditionalDataCounter++;
                }
                else
                {
                    this._sendAdditionalDataCounter--;
                }

                if (_sendAdditionalDataCounter < 0)
                {
                    _sendAdditionalDataCounter = 0;
                }
            }
            finally
            {
                if (takenLock)
                    System.Threading.Monitor.Exit(_sendVoiceMailMissedLockObj);
            }

        }


    }
}
