/*
 * Process-wide registry of open WallBoardService sessions, guarded by a reader/writer lock.
 * RelayMessage sends a message to each session that watches a given queue and drops any session
 * whose send throws. TryAdd refuses a session that is already present. Remove hands removal to the
 * thread pool, and that removal tells QStatisticsHandler to forget a queue once no session watches
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.ServiceModel.WebSockets;
using System.Linq;

namespace WallBoard.Models
{
    class WallBoardSessions : IDisposable
    {
        static WallBoardSessions root;
        ServiceCollection<WallBoardService> innerCache = new ServiceCollection<WallBoardService>();
        ReaderWriterLockSlim thisLock = new ReaderWriterLockSlim();

        WallBoardSessions() { }

        public static WallBoardSessions Root
        {
            get
            {
                if (root == null)
                {
                    root = new WallBoardSessions();
                }
                return root;
            }
        }

        public void RelayMessage(string value, int queueID)
        {
            // Failed sessions are collected under the read lock and removed afterwards under the
            // write lock, because a plain read lock on ReaderWriterLockSlim cannot be upgraded.
            List<WallBoardService> toBeRemoved = null;
            thisLock.EnterReadLock();
            try
            {
                foreach (WallBoardService connection in this.innerCache)
                {
                    try
                    {
                        if(queueID == connection.QueueID)
                            connection.SendMessage(value);
                    }
                    catch
                    {
                        // Any send failure marks the session for removal, and the exception is
                        // discarded.
                        if (toBeRemoved == null)
                        {
                            toBeRemoved = new List<WallBoardService>();
                        }
                        toBeRemoved.Add(connection);
                    }
                }
            }
            finally
            {
                thisLock.ExitReadLock();
            }
            if (toBeRemoved != null)
            {
                thisLock.EnterWriteLock();
                try
                {
                    // This path only drops the session; unlike RemoveInternal, it does not call
                    // RemoveQueueSession.
                    foreach (WallBoardService service in toBeRemoved)
                    {
                        this.innerCache.Remove(service);
                    }
                }
                finally
                {
                    thisLock.ExitWriteLock();
                }
            }
        }

        public bool TryAdd(WallBoardService entry)
        {
            // Only one thread can hold the upgradeable read lock, so Contains and Add act as one
            // step and two callers cannot both pass the check.
            thisLock.EnterUpgradeableReadLock();
            try
            {
                if (this.innerCache.Contains(entry))
                {
                    return false;
                }
                thisLock.EnterWriteLock();
                try
                {
                    this.innerCache.Add(entry);
                    return true;
                }
                finally
                {
                    thisLock.ExitWriteLock();
                }
            }
            finally
            {
                thisLock.ExitUpgradeableReadLock();
            }
        }

        public void Remove(WallBoardService entry)
        {
            // Returns at once, and the session is removed later on a pool thread. In between, the
            // session can still receive relayed messages.
            ThreadPool.QueueUserWorkItem(RemoveInternal, entry);
        }

        public void Dispose()
        {
            this.thisLock.Dispose();
        }

        private void RemoveInternal(object state)
        {
            WallBoardService entry = state as WallBoardService;

            if (entry != null)
            {
                thisLock.EnterWriteLock();
                try
                {
                    innerCache.Remove(entry);
                    // The count is taken after entry is removed, so 0 means it was the last
                    // session for that queue. Example: with two sessions on queue 5, closing one
                    // leaves a count of 1 and the ID stays; closing the second gives 0 and the ID
                    // is removed.
                    if (innerCache.Count(r => r.QueueID == entry.QueueID) == 0)
                    {
                        QStatisticsHandler.Root.RemoveQueueSession(entry.QueueID);
                    }
                }
                finally
                {
                    thisLock.ExitWriteLock();
                }
            }
        }
    }
}
