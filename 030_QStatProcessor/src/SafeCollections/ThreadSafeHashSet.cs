/*
 * Wraps a HashSet behind a reader-writer lock so several threads can read at once while adds,
 * removes and clears run alone. Each call is atomic by itself, but a Contains followed by an Add
 * is not, so callers that need that pairing hold their own lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;


namespace QStatProcessor.SafeCollections
{
    [DebuggerStepThrough]
    public class ThreadSafeHashSet<T>
    {
        HashSet<T> _hashSet;

        /// <summary>
        /// NoRecursion makes a thread that already holds the lock get an exception if it takes it
        /// again; no method here calls another while locked.
        /// </summary>
        ReaderWriterLockSlim _dictionaryLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        public ThreadSafeHashSet()
        {
            _hashSet = new HashSet<T>();
        }

        public ThreadSafeHashSet(IEnumerable<T> collection)
        {
            _hashSet = new HashSet<T>(collection);
        }


        public virtual bool Remove(T key)
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                return _hashSet.Remove(key);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        public virtual bool Contains(T key)
        {
            _dictionaryLock.EnterReadLock();
            try
            {
                return _hashSet.Contains(key);
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
        }

        public virtual void Clear()
        {
            _dictionaryLock.EnterWriteLock();
            try
            {
                _hashSet.Clear();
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
                    return _hashSet.Count;
                }
                finally
                {
                    _dictionaryLock.ExitReadLock();
                }
            }
        }

        public virtual void Add(T value)
        {
            _dictionaryLock.EnterWriteLock();

            try
            {
                // A duplicate value is ignored, and the result of HashSet.Add is not passed back.
                _hashSet.Add(value);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Copies the items under the read lock and returns an enumerator over the copy, so a
        /// foreach sees a fixed snapshot while other threads may change the set. The class does not
        /// implement IEnumerable; foreach works through this public method, but LINQ does not.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            try
            {
                _dictionaryLock.EnterReadLock();

                List<T> clone = new List<T>(_hashSet);

                return clone.GetEnumerator();
            }
            finally
            {
                _dictionaryLock.ExitReadLock();
            }
        }
    }
}
