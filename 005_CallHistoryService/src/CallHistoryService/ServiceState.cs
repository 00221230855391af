/*
 * Takes a signature of the call-history log file (size plus UTC creation and write times) and
 * keeps it in a line-based state file together with read and processing offsets and a stage
 * number. ServiceStateFile.init must run before Refresh, Load or Save, because it sets both paths
 * and creates the signature object. Load reads the six lines in the same order Save writes them.
 */
using System;

namespace CallHistoryService
{
    public class FileSig
    {
        public DateTime dtCreation;
        public DateTime dtModified;
        public long filesize;
        /// <summary>
        /// Returns true only when the file exists; a missing file or an exception from FileInfo
        /// returns false and leaves the fields unchanged.
        /// </summary>
        public bool GetFromFile(string fname)
        {
            try
            {
                System.IO.FileInfo info = new System.IO.FileInfo(fname);
                if (info.Exists)
                { // file exists
                    dtModified = info.LastWriteTimeUtc;
                    dtCreation = info.CreationTimeUtc;
                    filesize = info.Length;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Matches only on exact equality of all three fields. A rewrite that keeps the size and
        /// both timestamps counts as the same file.
        /// </summary>
        public bool IsMatching(FileSig other)
        {
            // Only verification of same sizes, dts
            if ((other.dtCreation == dtCreation) && (other.dtModified == dtModified) && (other.filesize == filesize))
                return true;
            return false;
        }
    }

    class ServiceStateFile
    {
        FileSig mLogSig;
        long offset_read;
        long offset_processing;
        long processing_stage;

        // Paths
        string mStatePath;
        string mLogPath;

        public void init()
        {
            // Both paths are relative, so they resolve against the process's current working
            // directory.
            mStatePath = ".\\CallHistoryService.state";
            mLogPath = "..\\Data\\Logs\\callhistory.log";
            mLogSig = new FileSig();
        }

        public void Refresh()
        {
            // The result is ignored, so a missing log keeps the previous signature values.
            mLogSig.GetFromFile(mLogPath);
        }

        public void Load()
        {
            System.IO.FileStream file = new System.IO.FileStream(mStatePath, System.IO.FileMode.Open);
            System.IO.StreamReader reader = new System.IO.StreamReader(file);

            string sz = reader.ReadLine();
            mLogSig.filesize = System.Convert.ToInt64(sz);

            sz = reader.ReadLine();
            // DateTime equality compares ticks only, so restoring from ticks without the UTC kind
            // still matches values from GetFromFile.
            mLogSig.dtCreation = new DateTime(System.Convert.ToInt64(sz));

            sz = reader.ReadLine();
            mLogSig.dtModified = new DateTime(System.Convert.ToInt64(sz));

            sz = reader.ReadLine();
            offset_read = System.Convert.ToInt64(sz);

            sz = reader.ReadLine();
            offset_processing = System.Convert.ToInt64(sz);

            sz = reader.ReadLine();
            processing_stage = System.Convert.ToInt64(sz);
            reader.Close();
        }

        public void Save()
        {
            // FileMode.Create truncates any existing state file before the six lines are written.
            System.IO.FileStream file = new System.IO.FileStream(mStatePath, System.IO.FileMode.Create);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(file);

            writer.WriteLine(mLogSig.filesize.ToString());
            writer.WriteLine(mLogSig.dtCreation.Ticks.ToString());
            writer.WriteLine(mLogSig.dtModified.Ticks.ToString());
            writer.WriteLine(offset_read.ToString());
            writer.WriteLine(offset_processing.ToString());
            writer.WriteLine(processing_stage.ToString());

            writer.Close();
        }
    }

}
