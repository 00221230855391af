/*
 * Wraps a List<T> so that every IList<T> member runs under a single ReaderWriterLockSlim. Reads
 * such as IndexOf, Contains, Count, CopyTo and the indexer getter share a read lock, while changes
 * take the exclusive write lock. Each member enters the lock inside a try and releases it in
 * finally, so an exception from the inner list, such as an out-of-range index, still frees the
 * lock. Enumeration runs over a copy taken under the read lock, so callers iterate without holding
 * any lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AssistantClient.Web.CustomCollections
{
    public class ThreadSafeList<T> : IList<T>
    {
        private List<T> list;

        /// <summary>
        /// Guards every access to list; no member touches list outside this lock.
        /// </summary>
        private ReaderWriterLockSlim _readWriteLock;

        private object sync;
        
        public ThreadSafeList()
        {
            list = new List<T>();
            sync = new object();
            // With NoRecursion, a thread that already holds the lock and enters it again gets a
            // LockRecursionException. For example, passing this list to its own AddRange makes it
            // read its own Count while the write lock is held, and that call throws.
            _readWriteLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        }

        #region IList Members

        public int IndexOf(T item)
        {
            try
            {
                _readWriteLock.EnterReadLock();
                return list.IndexOf(item);
            }
            finally
            {
                _readWriteLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The index may equal Count, which appends the item. A larger or negative index throws
        /// ArgumentOutOfRangeException from the inner list, and the finally block still releases
        /// the lock.
        /// </summary>
        public void Insert(int index, T item)
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                list.Insert(index, item);
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        public void RemoveAt(int index)
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                T t = list[index];
                list.RemoveAt(index);
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The getter shares the read lock and the setter takes the write lock. Both throw
        /// ArgumentOutOfRangeException for an index outside 0 to Count - 1.
        /// </summary>
        public T this[int index]
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return list[index];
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
                    list[index] = value;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Each member takes the lock separately, so Contains followed by Add is two locked steps,
        /// and another thread can change the list between them.
        /// </summary>
        public void Add(T item)
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                list.Add(item);
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The whole sequence is appended under one write lock, so readers never see the range
        /// halfway through being added.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                list.AddRange(collection);
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        public void Clear()
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                list.Clear();
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        public bool Contains(T item)
        {
            try
            {
                _readWriteLock.EnterReadLock();
                return list.Contains(item);
            }
            finally
            {
                _readWriteLock.ExitReadLock();
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            try
            {
                _readWriteLock.EnterReadLock();
                list.CopyTo(array, arrayIndex);
            }
            finally
            {
                _readWriteLock.ExitReadLock();
            }
        }

        public int Count
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return list.Count;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                try
                {
                    _readWriteLock.EnterReadLock();
                    return false;
                }
                finally
                {
                    _readWriteLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Removes only the first item that equals item. When nothing matches it returns false and
        /// leaves the list unchanged.
        /// </summary>
        public bool Remove(T item)
        {
            try
            {
                _readWriteLock.EnterWriteLock();
                int indexOf = list.IndexOf(item);
                bool res = list.Remove(item);
                return res;
            }
            finally
            {
                _readWriteLock.ExitWriteLock();
            }
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            try
            {
                _readWriteLock.EnterReadLock();
                // The copy costs O(n) on every enumeration, but the returned enumerator never sees
                // later changes and never throws because of them.
                List<T> copy = new List<T>(list);
                return copy.GetEnumerator();
            }
            finally
            {
                _readWriteLock.ExitReadLock();
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator returns the same snapshot.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
