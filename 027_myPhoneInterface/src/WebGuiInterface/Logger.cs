/*
 * Appends lines stamped with the local time to a text file and reports any failure to the user in
 * an error message box instead of throwing. The instance path opens one append writer in the
 * constructor and keeps it for every WriteLog call until Close flushes and releases it, so calls
 * must go constructor, WriteLog as often as needed, then Close. The static LoggMess path needs no
 * instance: it opens, writes, flushes and closes the file for each message while holding one
 * shared lock.
 */
using System;
using System.Web;
using System.IO;
using Gizmox.WebGUI.Forms;
using myPhoneInterface.Base_Controls;

namespace WebGuiInterface
{
    public class Logger
    {
        /// <summary>
        /// Stays null if the constructor's open fails; later WriteLog and Close calls then throw
        /// inside their try blocks, so they show the error box and write nothing.
        /// </summary>
        System.IO.StreamWriter sw;

        public Logger(string filePath)
        {
            try
            {
                // A missing file is created empty and its handle closed at once, so the append
                // writer opened next is the only handle on it.
                if (!File.Exists(filePath))
                {
                    System.IO.FileStream fs = File.Create(filePath);
                    fs.Close();
                }

                sw = File.AppendText(filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void WriteLog(string message)
        {
            try
            {

                // Each line is this stamp, a pipe, then the message; colons separate the year,
                // month and day as well as the time parts.
                string time = DateTime.Now.ToString("yyyy:MM:dd HH:mm:ss");
                // No flush here, so lines can stay in the writer's buffer until Close flushes
                // them.
                sw.WriteLine(time + "|" + message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void Close()
        {
            try
            {
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        /// <summary>
        /// One lock for every call in the process, whatever the path, so two LoggMess calls never
        /// write at the same moment, even to different files.
        /// </summary>
        static readonly object padlock = new object();
        public static void LoggMess(string mess, string filePath)
        {

            try
            {
                lock (padlock)
                {
                    if (!File.Exists(filePath))
                    {
                        System.IO.FileStream fs = File.Create(filePath);
                        fs.Close();
                    }

                    System.IO.StreamWriter sw = File.AppendText(filePath);

                    string time = DateTime.Now.ToString("yyyy:MM:dd HH:mm:ss");
                    sw.WriteLine(time + "|" + mess);
                    // Flushing and closing inside the lock puts the line on disk and releases the
                    // file before the next caller can open it.
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred LogFiles") + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

    }
}
