/*
 * Appends timestamped lines to named log files in a Logs folder under the user's application data.
 * One lock serializes writers, and any failure while creating the folder or writing the file is
 * swallowed.
 */
using System;
using System.IO;

namespace SOLLAVEX.CRM
{
    public class LogHelper
    {
        private static object lockObj = new object();

        /// <summary>
        /// Joins the messages of the exception chain, outermost first: an error "A" with inner "B"
        /// gives "A --&gt; B".
        /// </summary>
        private static string getErrorDescription(Exception exc)
        {
            string excInfoMsg = exc.Message;
            if (exc.InnerException != null)
            {
                excInfoMsg = excInfoMsg + " --> " + getErrorDescription(exc.InnerException);
            }
            return excInfoMsg;
        }

        public static void Log(string fileName, string text)
        {
            lock (lockObj)
            {
                try
                {
                    string logFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIA Outlook Integration\\Logs");

                    if (!System.IO.Directory.Exists(logFolder))
                    {
                        System.IO.Directory.CreateDirectory(logFolder);
                    }

                    string logFilePath = System.IO.Path.Combine(logFolder, fileName);

                    System.IO.File.AppendAllText(logFilePath, System.DateTime.Now.ToString() + " - " + text + Environment.NewLine);
                }
                catch (Exception) { return; }
            }
        }

        public static void Log(string fileName, string text, Exception exc)
        {
            // The text is joined to the messages with no separator, and exc must not be null
            // because it is read outside Log's try block.
            Log(fileName, text + getErrorDescription(exc));
        }
    }
}
