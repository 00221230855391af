// Stand-in for the log of the operator-panel SIP framework (sollavex.sip.Log, Logger): lines with time and
// level to a file "<program>.log" (backed up to ".bak" past BackupMaxSizeBytes when KeepBackup) and to the console.
using System;
using System.IO;
using sollavex.data;

namespace sollavex.sip
{
    public class Logger
    {
        /// <summary>Least to most detailed: a line is written when its level is at most LogLevel.</summary>
        public enum Level { Error, Information, XTRA }

        public Level LogLevel = Level.Information;
        public bool ToConsole;
        public long BackupMaxSizeBytes = 5242880;
        public bool KeepBackup;

        readonly string m_file;
        readonly object m_lock = new object();

        /// <summary>
        /// The log file is "&lt;program name&gt;.log" in folder, taken below CommonApplicationData when
        /// useApplicationData (else below the program's folder); with bdaily the date is added to the name.
        /// </summary>
        public Logger(bool useApplicationData, bool bdaily, string folder)
        {
            string root = useApplicationData ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                             : AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(root, PathHelpers.NormalizePath(folder));
            string name = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            if (bdaily) name += DateTime.Now.ToString("_yyyyMMdd");
            m_file = Path.Combine(dir, name + ".log");
        }

        public void Write(Level level, string fmt, object[] args)
        {
            if (level > LogLevel) return;
            string text = args == null || args.Length == 0 ? fmt : string.Format(fmt, args);
            string line = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff}|{1}|{2}", DateTime.Now, level.ToString().Substring(0, 1), text);
            lock (m_lock)
            {
                if (ToConsole) Console.WriteLine(line);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(m_file));
                    FileInfo fi = new FileInfo(m_file);
                    if (fi.Exists && fi.Length > BackupMaxSizeBytes)
                    {
                        if (KeepBackup) File.Copy(m_file, m_file + ".bak", true);
                        File.Delete(m_file);
                    }
                    File.AppendAllText(m_file, line + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }
    }

    /// <summary>The process-wide log: E errors, I information, X extra detail. Nothing is written until Logger is set.</summary>
    public static class Log
    {
        public static Logger Logger;

        public static void E(string fmt, params object[] args) { Write(Logger.Level.Error, fmt, args); }
        public static void I(string fmt, params object[] args) { Write(Logger.Level.Information, fmt, args); }
        public static void X(string fmt, params object[] args) { Write(Logger.Level.XTRA, fmt, args); }

        static void Write(Logger.Level level, string fmt, object[] args)
        {
            Logger l = Logger;
            if (l != null) l.Write(level, fmt, args);
        }
    }
}
