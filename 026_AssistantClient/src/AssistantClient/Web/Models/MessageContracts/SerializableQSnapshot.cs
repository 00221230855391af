/*
 * Keeps a serializable copy of a queue statistics snapshot so it can travel as notification data.
 * The constructor that takes a QSnapshot copies seven figures through the property setters, and
 * all of those figures share one reader-writer lock. The parameterless constructor and the
 * deserializing hook only create that lock. CompareAndCopySnapshotUpdates can be called again
 * later to refresh the values, and Dispose only drops the message wrapper reference.
 */
namespace AssistantClient.Web.Models.MessageContracts
{
	using System.Runtime.Serialization;
	using System.Threading;
	using QStatProcessor;
	using Sollavex.Assistant.MessageContracts;

	/// <summary>
	/// Serialized peers match on the contract name and namespace set here, so changing either
	/// changes the wire format.
	/// </summary>
	[DataContract(Name = "QSnapshot", Namespace = "http://pbx-vendor.example/KnownTypes/2010/11")]
	public class SerializableQSnapshot : NotificationData
	{
		private QSnapshotMessage _messageWrapper;
		/// <summary>
		/// One lock guards all seven statistic fields. Each property takes it on its own, so a
		/// reader running during CompareAndCopySnapshotUpdates can see some fields already updated
		/// and others not yet.
		/// </summary>
		private ReaderWriterLockSlim _readWriteLock;
		private int _abandonRate;
		private long _completedCalls;
		private int _callersInQueue;
		private int _callersWithAg;
		private double _avgTalkTime;
		private double _avgWaitTime;
		private double _longestWaitTime;

		/// <summary>
		/// The base value and ID both come from snapshot.GetHashCode(), so identity depends on how
		/// QSnapshot defines its hash.
		/// </summary>
		public SerializableQSnapshot(QSnapshot snapshot, QSnapshotMessage messageWrapper)
			: base(snapshot.GetHashCode())
		{
			// The lock must exist before CompareAndCopySnapshotUpdates runs, because every setter
			// enters it.
			this.InitLocalVars();

			this.ID = snapshot.GetHashCode();
			this._messageWrapper = messageWrapper;
			this.CompareAndCopySnapshotUpdates(snapshot);
		}

		public SerializableQSnapshot()
		{
			this.InitLocalVars();
			this._messageWrapper = null;
		}

		private void InitLocalVars()
		{
			this._readWriteLock = new ReaderWriterLockSlim();
		}

		/// <summary>
		/// DataContractSerializer does not run constructors, so the lock is created here; without
		/// it the setters would hit a null lock while values are being read in.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializingInitLocalVars(StreamingContext context)
		{
			this.InitLocalVars();
		}

		/// <summary>
		/// With EmitDefaultValue false, a zero value is left out of the output, and a reader of
		/// this contract then gets the default 0 for it.
		/// </summary>
		[DataMember(Name = "AbandonRate", EmitDefaultValue = false)]
		public int AbandonRate
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._abandonRate;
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
					if (this._abandonRate != value)
					{
						this._abandonRate = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "CompletedCalls", EmitDefaultValue = false)]
		public long CompletedCalls
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._completedCalls;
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
					if (this._completedCalls != value)
					{
						this._completedCalls = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "CallersInQueue", EmitDefaultValue = false)]
		public int CallersInQueue
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._callersInQueue;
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
					if (this._callersInQueue != value)
					{
						this._callersInQueue = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "CallersWithAg", EmitDefaultValue = false)]
		public int CallersWithAg
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._callersWithAg;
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
					if (this._callersWithAg != value)
					{
						this._callersWithAg = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "AvgTalkTime", EmitDefaultValue = false)]
		public double AvgTalkTime
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._avgTalkTime;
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
					if (this._avgTalkTime != value)
					{
						this._avgTalkTime = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "AvgWaitTime", EmitDefaultValue = false)]
		public double AvgWaitTime
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._avgWaitTime;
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
					if (this._avgWaitTime != value)
					{
						this._avgWaitTime = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		[DataMember(Name = "LongestWaitTime", EmitDefaultValue = false)]
		public double LongestWaitTime
		{
			get
			{
				try
				{
					this._readWriteLock.EnterReadLock();
					return this._longestWaitTime;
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
					if (this._longestWaitTime != value)
					{
						this._longestWaitTime = value;
					}
				}
				finally
				{
					this._readWriteLock.ExitWriteLock();
				}
			}
		}

		/// <summary>
		/// This is null for instances made by the parameterless constructor or by deserialization,
		/// and after Dispose.
		/// </summary>
		public QSnapshotMessage MessageWrapper
		{
			get
			{
				return this._messageWrapper;
			}
		}

		/// <summary>
		/// Only the wrapper reference is cleared, and the statistic values stay readable.
		/// </summary>
		internal void Dispose()
		{
			this._messageWrapper = null;
		}

		internal void CompareAndCopySnapshotUpdates(QSnapshot qSnapshot)
		{
			this.AbandonRate = qSnapshot.AbandonRate;
			// The completed count is taken from the snapshot's answered calls.
			this.CompletedCalls = qSnapshot.AnsweredCalls;
			// Callers counted as in queue include both polling and waiting calls, for example 3
			// polling plus 5 waiting gives 8.
			this.CallersInQueue = qSnapshot.CallsInPoll + qSnapshot.CallsInWait;
			this.CallersWithAg = qSnapshot.CallsServicingNow;
			this.AvgTalkTime = qSnapshot.AvTalkTime;
			this.AvgWaitTime = qSnapshot.AvWaitTime;
			this.LongestWaitTime = qSnapshot.LongestWaitTime;
		}

		public override string ToString()
		{
			try
			{
				// This reads the fields directly without taking the lock and reports only the ID
				// and four of the seven statistics.
				return string.Format("ID: {0}; bRate: {1}; ComplCalls: {2}; CallersInQueue: {3}; CallWithAg: {4}", this.ID, this._abandonRate, this._completedCalls, this._callersInQueue, this._callersWithAg);
			}
			catch
			{
			}

			// If formatting throws, the exception is swallowed and an empty string is returned
			// instead.
			return string.Empty;
		}
	}
}
