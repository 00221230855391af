/*
 * Wraps a HashSet so several threads can share it: Contains and Count take the shared read lock
 * and may run together, while Add, Remove and Clear take the exclusive write lock and wait until
 * no reader holds it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;


namespace AssistantClient.CustomTypes
{
    /// <summary>
    /// The debugger steps over these members instead of into them.
    /// </summary>
    [DebuggerStepThrough]
    public class ThreadSafeHashSet<T>
    {

        private HashSet<T> _hashSet;
        /// <summary>
        /// With NoRecursion, a thread already holding this lock that tries to take it again gets a
        /// LockRecursionException.
        /// </summary>
        private ReaderWriterLockSlim _dictionaryLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        public ThreadSafeHashSet()
        {
            _hashSet = new HashSet<T>();
        }

        public virtual bool Remove(T key)
        {
            // The finally block releases the lock even if the set throws, so later callers are not
            // blocked.
            _dictionaryLock.EnterWriteLock();
            try
            {
                // Returns false when the key was absent.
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
                    // The value can be out of date as soon as the read lock is released.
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
                // A value already present is not added twice, and the caller is not told which
                // case occurred.
                _hashSet.Add(value);
            }
            finally
            {
                _dictionaryLock.ExitWriteLock();
            }
        }
    }
}
