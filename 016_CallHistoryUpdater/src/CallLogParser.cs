/*
 * Reads a call event log line by line, turns each comma-separated line into an EventData and hands
 * it to the HistoryProcessing object, which later groups and processes the calls. parsefile must
 * run before ProcessContents, because parsefile is where the processing object is stored. A file
 * access error stops the read and is logged and printed. A bad line is logged and skipped without
 * stopping the rest of the file.
 */
using System;
using LoggerNet;
using GenericUtilsNet;

namespace CallHistoryUpdater
{
    class CallLogParser : ICallLogParser
    {
        /// <summary>
        /// Set only by parsefile. ParseLine and ProcessContents dereference it, so parsefile has to
        /// be called first.
        /// </summary>
        private HistoryProcessing mHistProc;

        public void parsefile(IHistoryProcessing hist, string fname)
        {
            try
        {
            System.IO.StreamReader file = new System.IO.StreamReader(fname);

            // The interface argument must really be a HistoryProcessing, because the cast needs
            // the concrete type.
            mHistProc = (HistoryProcessing)hist;

            while (file.EndOfStream == false)
            {
                string line = file.ReadLine();
                ParseLine(line);
            }
            
            file.Close();
        }
            catch (UnauthorizedAccessException ex)
            {
                Log.Exception(ex);
                Console.WriteLine(ex.Message);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                Log.Exception(ex);
                Console.WriteLine("File not found {0:s}", ex.FileName);
            }
            catch (System.IO.IOException ex)
            {
                Log.Exception(ex);
                Console.WriteLine(ex.Message);
            }
        }

        public void ParseLine(string ln)
        {
            try
            {
                //eventType, eventTime, callid, CallFrom, CallTo
                string[] words = ln.Split(',');
                // Fields are event type, time, call id, from and to. A missing field or a
                // non-numeric type throws, and the outer catch drops the whole line.
                int evt = Convert.ToInt32(words[0]);
                words[1] = words[1].Trim();
                DateTime dtm;
                // The first time layout is tried first. If it fails, the compact layout is tried,
                // and if that fails too the line is dropped.
                try
                {
                    dtm = DateTime.ParseExact(words[1], "HH:mm:ss.fff dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    dtm = DateTime.ParseExact(words[1], "yyyyMMddHHmmss.fff", null);
                }

                DateTime dtmLocal = dtm;
                // Parsed times are treated as UTC and converted to the configured zone. If
                // conversion fails, the unconverted time is kept and a warning is logged.
                try
                {
                    dtmLocal = TimeZoneInformation.FromUniversalTime(Params.inst().mTimeZoneIdx, dtm);
                }
                catch (Exception)
                {
                    Log.Info("Warning: using UTC time\n");
                }

                string cid = words[2];
                string fromPrt = words[3];
                string toPrt = words[4];                

                fromPrt = fromPrt.Trim();
                toPrt = toPrt.Trim();
                if(fromPrt.Length < 1)
                {
                    fromPrt = "";
                }
                if (toPrt.Length < 1)
                {
                    toPrt = "";
                }
                // The raw line goes along so it can be written back to the log if the call is not
                // yet finished.
                mHistProc.OneLine(new EventData( evt, cid, dtmLocal, fromPrt, toPrt, ln));
            }
            catch (Exception e)
            {
                Log.Exception(e);
                Console.WriteLine("error parsing line: {0}", e.Message);
            }
        }

        public void ProcessContents()
        {
            mHistProc.ProcessCalls();
        }

    }
}
