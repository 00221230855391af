/*
 * Wraps a Dictionary behind a ReaderWriterLock so that several threads can share it. Reads take
 * the reader lock and may run together, while Add, Remove, Clear and the indexer setter take the
 * writer lock and run alone. Every lock waits without a timeout and is released in a finally
 * block, so an exception from the inner dictionary still frees it. Keys and Values hand out
 * copies, so callers can walk them while others write.
 */
using System.Collections.Generic;
using System.Threading;

namespace SOLLAVEX.ExtSheduller
{
    public class ThreadSafeDictionary<TKey, TValue>
    {
        private Dictionary<TKey, TValue> _dict;
        /// <summary>
        /// Each instance owns its lock, and only access through these members is guarded.
        /// </summary>
        private ReaderWriterLock _dictionaryLock = new ReaderWriterLock();

        public ThreadSafeDictionary()
        {
            _dict = new Dictionary<TKey, TValue>();
        }

        public ThreadSafeDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // Copies the given entries, so later changes to the source dictionary don't show up
            // here.
            _dict = new Dictionary<TKey, TValue>(dictionary);
        }

        public ThreadSafeDictionary(IEqualityComparer<TKey> comparer)
        {
            // The comparer decides key equality; DateTimeComparer, for instance, would make times
            // with the same hour and minute one key.
            _dict = new Dictionary<TKey, TValue>(comparer);
        }

        public virtual void Remove(TKey key)
        {
            _dictionaryLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // A missing key is ignored, because the false from Dictionary.Remove is dropped.
                _dict.Remove(key);
            }
            finally
            {
                _dictionaryLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Each member locks on its own, so a ContainsKey followed by an Add are two separate lock
        /// holds, and another thread can act between them.
        /// </summary>
        public virtual bool ContainsKey(TKey key)
        {
            _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                return _dict.ContainsKey(key);
            }
            finally
            {
                _dictionaryLock.ReleaseReaderLock();
            }
        }

        public virtual bool TryGetValue(TKey key, out TValue value)
        {
            _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                return _dict.TryGetValue(key, out value);
            }
            finally
            {
                _dictionaryLock.ReleaseReaderLock();
            }
        }

        public virtual TValue this[TKey key]
        {
            get
            {
                _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    // A missing key throws KeyNotFoundException, and the finally still releases
                    // the lock.
                    return _dict[key];
                }
                finally
                {
                    _dictionaryLock.ReleaseReaderLock();
                }
            }
            set
            {
                _dictionaryLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    // The setter adds or replaces, unlike Add, which throws ArgumentException on a
                    // duplicate key.
                    _dict[key] = value;
                }
                finally
                {
                    _dictionaryLock.ReleaseWriterLock();
                }
            }
        }

        public virtual List<TKey> Keys
        {
            get
            {
                _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    // A snapshot taken under the lock; entries added or removed afterwards don't
                    // appear in the returned list.
                    return new List<TKey>(_dict.Keys);
                }
                finally
                {
                    _dictionaryLock.ReleaseReaderLock();
                }
            }
        }

        public virtual List<TValue> Values
        {
            get
            {
                _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    return new List<TValue>(_dict.Values);
                }
                finally
                {
                    _dictionaryLock.ReleaseReaderLock();
                }
            }
        }

        public virtual void Clear()
        {
            _dictionaryLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                _dict.Clear();
            }
            finally
            {
                _dictionaryLock.ReleaseWriterLock();
            }
        }

        public virtual int Count
        {
            get
            {
                _dictionaryLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    return _dict.Count;
                }
                finally
                {
                    _dictionaryLock.ReleaseReaderLock();
                }
            }
        }

        public virtual void Add(TKey key, TValue value)
        {
            _dictionaryLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                _dict.Add(key, value);
            }
            finally
            {
                _dictionaryLock.ReleaseWriterLock();
            }
        }
    }
}
