/*
 * Holds a serializable copy of one agent's queue statistics, sent in the body of an
 * AgSnapshotMessage. The constructor that takes a source snapshot sets the agent and queue IDs and
 * stores the wrapper back-reference. It then copies the changing counters through
 * CompareAndCopySnapshotUpdates, which can be called again later to refresh them. Every data
 * property reads and writes its field under one shared ReaderWriterLockSlim, so that lock must
 * exist before any property is touched, including during deserialization.
 */
using System;
using System.Threading;
using QStatProcessor;
using Sollavex.Assistant.MessageContracts;
using System.Runtime.Serialization;


namespace AssistantClient.Web.Models.MessageContracts
{
    /// <summary>
    /// The contract name is the source snapshot type's name, so the serialized element appears
    /// under that name rather than this class's name.
    /// </summary>
    [DataContract(Name = "AgentSnashot", Namespace = "http://brivolia.com/KnownTypes/2010/11")]
    public class SerializableAgSnapshot : NotificationData
    {
        /// <summary>
        /// Back-reference to the message that owns this copy; only the snapshot constructor sets
        /// it, and Dispose clears it.
        /// </summary>
        AgSnapshotMessage _messageWrapper;
        /// <summary>
        /// Guards the data fields through the properties; ReaderWriterLockSlim rejects recursive
        /// entry by default, so code holding it must not read or write another property.
        /// </summary>
        ReaderWriterLockSlim _readWriteLock;

        int _q_ID;
        long _servicedCalls;
        long _droppedCalls;
        double _totalTalkTime;
        DateTime _lastLogInUtc;
        DateTime _lastLogOutUtc;
        bool _isLoggedIn;

        public SerializableAgSnapshot(AgentSnashot agSnapshot, AgSnapshotMessage messageWrapper)
            : base(agSnapshot.GetHashCode())
        {
            // The lock is created first because the property setters called below enter it.
            InitLocalVars();

            // Replaces the hash-code ID passed to the base constructor, so the ID that is kept and
            // serialized is the agent ID.
            ID = agSnapshot.AgentID;
            _q_ID = agSnapshot.QueueID;

            _messageWrapper = messageWrapper;

            // Copies the counters and login state; for example, a snapshot with 12 serviced and 3
            // dropped calls leaves SerivedCalls at 12 and DroppedCalls at 3.
            CompareAndCopySnapshotUpdates(agSnapshot);
        }

        /// <summary>
        /// Leaves ID at 0 through the base constructor, every counter at its default and
        /// MessageWrapper null.
        /// </summary>
        public SerializableAgSnapshot()
        {
            InitLocalVars();
        }

        /// <summary>
        /// The data contract serializer does not run constructors when deserialising, so the lock
        /// is also created by the OnDeserializing callback below.
        /// </summary>
        private void InitLocalVars()
        {
            //Microsoft's ReadWrite lock
            _readWriteLock = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// Runs before the serializer assigns any data member; without it each setter would enter a
        /// null lock and throw NullReferenceException.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializingInitLocalVars(StreamingContext context)
        {
            InitLocalVars();
        }

        /// <summary>
        /// QID has no EmitDefaultValue setting, so it is written even when it is 0, unlike the
        /// members below.
        /// </summary>
        [DataMember(Name = "QID")]
        public int QID
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _q_ID;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
               
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_q_ID != value)
                    {
                        _q_ID = value;
                    }

                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        /// <summary>
        /// EmitDefaultValue = false leaves zero counts out of the output, so a receiver finds the
        /// member missing and keeps 0.
        /// </summary>
        [DataMember(Name = "SerivedCalls", EmitDefaultValue = false)]
        public long SerivedCalls
        {
            get 
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _servicedCalls;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                try
                {
                    // The write lock keeps readers out while the value changes; for long and
                    // double fields this also matters because their writes are not guaranteed
                    // atomic on every platform.
                    _readWriteLock.EnterWriteLock();

                    if (_servicedCalls != value)
                    {
                        _servicedCalls = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        [DataMember(Name = "DroppedCalls", EmitDefaultValue = false)]
        public long DroppedCalls
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _droppedCalls;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
                
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_droppedCalls != value)
                    {
                        _droppedCalls = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        [DataMember(Name = "TotalkTime", EmitDefaultValue = false)]
        public double TotalkTime
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _totalTalkTime;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_totalTalkTime != value)
                    {
                        _totalTalkTime = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        /// <summary>
        /// DateTime.MinValue is not emitted, so a login time that was never set is absent from the
        /// serialized data.
        /// </summary>
        [DataMember(Name = "LastLogInUtc", EmitDefaultValue = false)]
        public DateTime LastLogInUtc
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _lastLogInUtc;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_lastLogInUtc != value)
                    {
                        _lastLogInUtc = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        [DataMember(Name = "LastLogOutUtc", EmitDefaultValue = false)]
        public DateTime LastLogOutUtc
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _lastLogOutUtc;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_lastLogOutUtc != value)
                    {
                        _lastLogOutUtc = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// A logged-out agent's false value is left out of the output and comes back as false by
        /// default.
        /// </summary>
        [DataMember(Name = "IsLoggedIn", EmitDefaultValue = false)]
        public bool IsLoggedIn
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return _isLoggedIn;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
                
            }
            set
            {
                try
                {
                    _readWriteLock.EnterWriteLock();

                    if (_isLoggedIn != value)
                    {
                        _isLoggedIn = value;
                    }
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
                
            }
        }

        /// <summary>
        /// Not a data member, so it is null on any deserialized copy.
        /// </summary>
        public AgSnapshotMessage MessageWrapper
        {
            get { return _messageWrapper; }
        }

        /// <summary>
        /// Only drops the wrapper back-reference; the lock and data stay usable, and MessageWrapper
        /// returns null afterwards.
        /// </summary>
        internal void Dispose()
        {
            _messageWrapper = null;
        }

        /// <summary>
        /// Each assignment takes and releases the write lock on its own, so a concurrent reader can
        /// see a mix of old and new values across properties.
        /// </summary>
        internal void CompareAndCopySnapshotUpdates(AgentSnashot agSnapshot)
        {
            //no risk of changing the ID or QueueID, too static
            SerivedCalls = agSnapshot.ServicedCalls;
            DroppedCalls = agSnapshot.DroppedCalls;
            TotalkTime = agSnapshot.TotalTalkTime;
            LastLogInUtc = agSnapshot.LastLogInUtc;
            LastLogOutUtc = agSnapshot.LastLogOutUtc;
            IsLoggedIn = agSnapshot.IsLoggedIn;
        }

        public override string ToString()
        {
            try
            {
                // For example, ID 7, QID 2, 12 serviced and 3 dropped calls gives "ID: 7; QID: 2;
                // SrvCalls: 12; DroppedCalls: 3".
                return String.Format("ID: {0}; QID: {1}; SrvCalls: {2}; DroppedCalls: {3}", ID, _q_ID, _servicedCalls, _droppedCalls);
            }
            catch
            {
            }

            // Reached only if formatting throws; it falls back to the default type-name string.
            return base.ToString();
        }
    }
}
