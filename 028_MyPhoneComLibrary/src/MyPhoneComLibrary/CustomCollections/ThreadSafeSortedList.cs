/*
 * Wraps a SortedList behind one ReaderWriterLockSlim, so many threads can read at once while each
 * write runs alone. Every member takes the read or write lock, forwards to the inner list and
 * releases the lock in a finally block. A lookup by a missing key or an out-of-range position
 * returns the type's default value instead of throwing. Keys and Values hand out copies rather
 * than live views.
 */
using System.Collections.Generic;
using System.Threading;

namespace MyPhoneComLibrary.CustomCollections
{
    public class ThreadSafeSortedList<TKey, TValue>
    {
        /// <summary>
        /// Ordered by the comparer given to the constructor, or by the key type's default ordering;
        /// every access goes through _dictionaryLock.
        /// </summary>
        SortedList<TKey, TValue> _list;
        /// <summary>
        /// With NoRecursion, a thread that already holds this lock and enters it again gets a
        /// LockRecursionException, so code inside a locked block must call _list directly and never
        /// another member of this class.
        /// </summary>
        private ReaderWriterLockSlim _dictionaryLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        public ThreadSafeSortedList()
        {
            _list = new SortedList<TKey, TValue>();
        }

        /// <summary>
        /// SortedList copies the entries of dictionary into its own storage, so later changes to
        /// dictionary are not seen here.
        /// </summary>
        public ThreadSafeSortedList(IDictionary<TKey, TValue> dictionary)
        {
            _list = new SortedList<TKey, TValue>(dictionary);
        }

        /// <summary>
        /// The comparer fixes the order used by GetKey, GetValue, Keys and Values; for example, a
        /// reverse comparer makes index 0 the largest key.
        /// </summary>
        public ThreadSafeSortedList(IComparer<TKey> comparer)
        {
            _list = new SortedList<TKey, TValue>(comparer);
        }

        /// <summary>
        /// Removing a key that is not present leaves the list unchanged.
        /// </summary>
        public virtual void Remove(TKey key)
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                _list.Remove(key);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        public virtual void RemoveAt(int ind)
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                // Indexes at or above Count are ignored; for example, with 3 entries RemoveAt(3)
                // does nothing, while RemoveAt(2) removes the entry with the last key in sort
                // order.
                if (_list.Count > ind)
                    _list.RemoveAt(ind);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        public virtual bool ContainsKey(TKey key)
        {
            _dictionaryLock.EnterReadLock();
            try
            {
                return _list.ContainsKey(key);
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
        }

        public virtual bool TryGetValue(TKey key, out TValue value)
        {
            _dictionaryLock.EnterReadLock();
            try
            {
                return _list.TryGetValue(key, out value);
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
        }

        public virtual TValue this[TKey key]
        {
            // A missing key yields default(TValue) rather than a KeyNotFoundException, so a caller
            // cannot tell a missing key from a stored default. The check and the read share one
            // read lock, so no writer can remove the key between them.
            get
            {
                _dictionaryLock.EnterReadLock();
                try
                {
                    if (_list.ContainsKey(key))
                        return _list[key];
                    else
                        return default(TValue);
                }
                finally
                {
                    _dictionaryLock.ExitReadLock();
                }
            }
            // Assigning inserts a new entry or overwrites the value of an existing key, unlike
            // Add.
            set
            {
                _dictionaryLock.EnterWriteLock();
                try
                {
                    _list[key] = value;
                }
                finally
                {
                    _dictionaryLock.ExitWriteLock();
                }
            }
        }

        public virtual IList<TKey> Keys
        {
            get
            {
                _dictionaryLock.EnterReadLock();
                try
                {
                    // Returns a read-only snapshot taken under the lock, so later writers do not
                    // affect it.
                    return new List<TKey>(_list.Keys).AsReadOnly();
                }
                finally
                {
                    _dictionaryLock.ExitReadLock();
                }
            }
        }

        public virtual IList<TValue> Values
        {
            get
            {
                _dictionaryLock.EnterReadLock();
                try
                {
                    // As with Keys, the values are copied under the lock, in key order, into a
                    // read-only list.
                    return new List<TValue>(_list.Values).AsReadOnly();
                }
                finally
                {
                    _dictionaryLock.ExitReadLock();
                }
            }
        }

        public virtual void Clear()
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                _list.Clear();
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        public virtual int Count
        {
            get
            {
                _dictionaryLock.EnterReadLock();
                try
                {
                    return _list.Count;
                }
                finally
                {
                    _dictionaryLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// SortedList.Add throws ArgumentException when the key already exists; the finally block
        /// still releases the write lock.
        /// </summary>
        public virtual void Add(TKey key, TValue value)
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                _list.Add(key, value);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Any exception from the position lookup, such as for a negative or too-large index, is
        /// swallowed and default(TValue) is returned; for example, with 2 entries GetValue(5)
        /// returns default.
        /// </summary>
        public virtual TValue GetValue(int ind)
        {
            TValue ret;
            ret = default(TValue);
            _dictionaryLock.EnterReadLock();
            try
            {
                try
                {
                    ret = _list.Values[ind];
                }
                catch { }
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
            return ret;
        }

        public virtual TKey GetKey(int ind)
        {
            TKey ret;
            ret = default(TKey);
            _dictionaryLock.EnterReadLock();
            try
            {
                try
                {
                    // The Count test turns too-large indexes into default(TKey); negative ones
                    // throw inside the inner try and are swallowed, giving the same result.
                    if (_list.Keys.Count > ind)
                        ret = _list.Keys[ind];
                }
                catch { }
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
            return ret;
        }
    }
}
