/*
 * Keeps a list of files to delete and retries them each time Process is called. Schedule records
 * the path with a retry budget and the UTC time of posting. Process tries every pending file once.
 * It drops a file when the delete works, the retries are used up, or the entry is older than the
 * wait limit, which the constructor takes in seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LoggerNet;

namespace VoiceMailScanner
{
    class AsyncEntry
    { 
        public string fullpath;
        public int retries;
	    public int timespan;
        public DateTime posted;
    }

    class AsyncFileEraser
    {
        private List<AsyncEntry> mFilesPending;
        private TimeSpan maxWaitTime;

        public AsyncFileEraser(int MaxRetrySecs)
        {
            maxWaitTime = new TimeSpan(0, 0, MaxRetrySecs);
            mFilesPending = new List<AsyncEntry>();
        }

        public void Schedule(string fpath, int retries, int tspan)
        {
            AsyncEntry aen = new AsyncEntry();
            aen.posted = DateTime.UtcNow;
            aen.retries = retries;
            aen.timespan = tspan;
            aen.fullpath = fpath;
            mFilesPending.Add(aen);
        }

        public void Process()
        {
            AsyncEntry aen;
            int i = 0;
            while (i < mFilesPending.Count)
            {
                bool success = false;
                aen = mFilesPending[i];

                try
                {
                    File.Delete(aen.fullpath);
                    success = true;
                }
                catch (FileNotFoundException)
                {
                    success = true;
                }
                catch (Exception)
                {
                    success = false;
                }

                aen.retries--;
                // Retries count down once per pass, so with retries 3 a file that keeps failing is
                // dropped after the third Process call. A removal doesn't advance i, because
                // RemoveAt moves the next entry into that slot. The log line is also written when
                // a file is given up.
                if (success || (DateTime.UtcNow - aen.posted > maxWaitTime) || (aen.retries <= 0))
                {
                    Log.Info("VMMonitor: Post deleted file: ", aen.fullpath);
                    aen = null;
                    mFilesPending.RemoveAt(i);
                }
                else
                    i++;
            }
        }

        public int Count()
        {
            return mFilesPending.Count;
        }
    }
}
