/*
 * Appends timestamped, level-tagged lines to one log file under the user's application data
 * folder, creating the folder on every write. One lock serialises writers from all threads, and
 * any I/O failure is swallowed, so logging never throws into the caller.
 */
using System;
using System.IO;

namespace MyPhoneComLibrary.Utils
{
    /// <summary>
    /// The library's log: %AppData%\BRIVOLIAMyPhone Client Addin\MyPhoneComLibrary.log.
    /// </summary>
    public static class Log
    {
        static readonly object _lock = new object();

        /// <summary>
        /// Formats only when args are given, so a message containing literal braces and no args is
        /// written as-is.
        /// </summary>
        public static void Info(string msg, params object[] args) { Write("INFO", args.Length == 0 ? msg : string.Format(msg, args)); }
        public static void Error(string msg) { Write("ERROR", msg); }
        public static void Trace(string msg) { Write("TRACE", msg); }
        public static void Exception(Exception ex) { Write("ERROR", ex.ToString()); }

        static void Write(string level, string msg)
        {
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIAMyPhone Client Addin");
                lock (_lock)
                {
                    Directory.CreateDirectory(dir);
                    // Each line holds a timestamp to the millisecond, the level, the message and a
                    // newline.
                    File.AppendAllText(Path.Combine(dir, "MyPhoneComLibrary.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, level, msg, Environment.NewLine));
                }
            }
            catch
            {
            }
        }
    }
}
