/*
 * Reads command-line switches describing a call or menu event, makes sure a companion CRM program
 * is running and has signalled readiness through a shared INI value, then forwards the event to a
 * remoting object whose URI comes from the same INI file. Main only acts when a contact ID is
 * given or the notification is a menu selection; in that case invalid arguments append a usage
 * line to a log file instead. isRunning checks process names and falls back to /proc command
 * lines. Errors from the remote call and from logging are swallowed, so the notifier always exits
 * quietly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace SOLLAVEX.CRM
{
    class Program
    {
        /// <summary>
        /// The starting point of CallNotifier.
        /// </summary>
        static void Main(string[] args)
        {
            string notificationType = string.Empty;
            string callID = string.Empty;
            string eventType = string.Empty;
            string contactID = string.Empty;
            string menuKey = string.Empty;
            bool bInvalidArguments = false;
            // The loop stops at the first bad argument. Each switch is accepted only while its
            // value is still empty, so a repeat such as "/N:S /N:C" falls to the final else and
            // marks the input invalid.
            for (int i = 0; (!bInvalidArguments && (i < args.Length)); ++i)
            {
                string argument = args[i];
                if (argument.StartsWith("/N:") && string.IsNullOrEmpty(notificationType))
                {
                    // Substring(3) drops the three-character prefix, so "/N:S" yields "S". A bare
                    // "/N:" yields an empty string, which matches none of the allowed letters and
                    // is rejected.
                    notificationType = argument.Substring(3);
                    if ((notificationType != "S") && (notificationType != "C") && (notificationType != "E") && (notificationType != "M"))
                    {
                        bInvalidArguments = true;
                    }
                }
                else if (argument.StartsWith("/C:") && string.IsNullOrEmpty(callID))
                {
                    callID = argument.Substring(3);
                    if (string.IsNullOrEmpty(callID))
                    {
                        bInvalidArguments = true;
                    }
                }
                else if (argument.StartsWith("/T:") && string.IsNullOrEmpty(eventType))
                {
                    eventType = argument.Substring(3);
                    if ((eventType != "I") && (eventType != "O"))
                    {
                        bInvalidArguments = true;
                    }
                }
                else if (argument.StartsWith("/I:") && string.IsNullOrEmpty(contactID))
                {
                    contactID = argument.Substring(3);
                    if (string.IsNullOrEmpty(contactID))
                    {
                        bInvalidArguments = true;
                    }
                }
                else if (argument.StartsWith("/M:") && string.IsNullOrEmpty(menuKey))
                {
                    menuKey = argument.Substring(3);
                    if (string.IsNullOrEmpty(menuKey))
                    {
                        bInvalidArguments = true;
                    }
                }
                else
                {
                    bInvalidArguments = true;
                }
            }
            if (string.IsNullOrEmpty(notificationType))
            {
                bInvalidArguments = true;
            }
            // A call ID is required only for incoming arrival notifications; an outgoing arrival
            // may omit it.
            if (string.IsNullOrEmpty(callID) && (notificationType == "S") && (eventType == "I"))
            {
                bInvalidArguments = true;
            }
            // Every notification kind except a menu selection needs an event type.
            if (string.IsNullOrEmpty(eventType) && (notificationType != "M"))
            {
                bInvalidArguments = true;
            }
            if (string.IsNullOrEmpty(menuKey) && (notificationType == "M"))
            {
                bInvalidArguments = true;
            }
            // A non-menu notification without a contact ID ends here with nothing done, even when
            // the arguments were invalid, so no usage line is logged for it.
            if (!string.IsNullOrEmpty(contactID) || (notificationType == "M"))
            {
                if (bInvalidArguments)
                {
                    showUsage();
                    return;
                }
                // The CRM program reports its readiness and its channel URI through this INI file.
                ConfigurationManager configurationManager = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
                if (!isRunning("BRIVOLIA Assistant CRM"))
                {
                    Process.Start(Path.Combine(LocalizedResourceManager.StartupPath, "BRIVOLIA Assistant CRM.exe"));
                }
                // Polls at most 300 times with a 100 ms pause, about 30 seconds in total, until
                // IsInitialized is no longer "False". After the timeout execution continues anyway
                // and relies on the catch below.
                for (int i = 0; (i < 300) && (configurationManager.GetValue("BRIVOLIA Assistant CRM Integration", "IsInitialized", "False") == "False"); ++i)
                {
                    System.Threading.Thread.Sleep(100);
                }
                try
                {
                    // The proxy URI is the ChannelUri value followed by
                    // "/CallNotifierServiceProvider". Any failure while reaching the remote object
                    // is ignored.
                    CallNotifierServiceProvider notifierService = Activator.GetObject(typeof(CallNotifierServiceProvider), string.Format("{0}/CallNotifierServiceProvider", configurationManager.GetValue("BRIVOLIA Assistant CRM Integration", "ChannelUri", ""))) as CallNotifierServiceProvider;
                    switch (notificationType)
                    {
                        case "S":
                            notifierService.NotifyCallArrival(callID, eventType, contactID);
                            break;

                        case "C":
                            notifierService.NotifyCallConnected(eventType, contactID);
                            break;

                        case "E":
                            notifierService.NotifyCallEnded(eventType, contactID);
                            break;

                        case "M":
                            notifierService.NotifyMenuSelection(menuKey);
                            break;

                        // Validation has already rejected every other notification letter, so
                        // nothing reaches this case.
                        default:
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Under Mono every program runs under the name "mono", so a program not found by its name is looked
        /// for in the command lines of the running processes.
        /// </summary>
        static bool isRunning(string processName)
        {
            // Process names are matched without the ".exe" extension.
            if (Process.GetProcessesByName(processName).Length > 0)
                return true;
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    // Looks for "<name>.exe" in each process's command line. If that file is
                    // missing or unreadable, the exception is ignored and the process is skipped.
                    if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(processName + ".exe"))
                        return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Attempts to write a usage message to a text file.
        /// </summary>
        static void showUsage()
        {
            string strAssemblyPath = Assembly.GetExecutingAssembly().Location;
            // Keeps the text after the last backslash; a path without backslashes is kept whole.
            string strAssemblyName = strAssemblyPath.Substring(strAssemblyPath.LastIndexOf('\\') + 1);
            string strBadInvocation = string.Format(LocalizedResourceManager.GetString("CallNotifier.Error.Usage"), strAssemblyName);

            try
            {
                // The logs folder is created under the application-data folder on first use.
                string strCreateLogsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"BRIVOLIA Assistant CRM Integration\Logs");
                if (!Directory.Exists(strCreateLogsDir))
                {
                    Directory.CreateDirectory(strCreateLogsDir);
                }
                // Appends one line per invalid invocation. Any failure to write it is ignored.
                File.AppendAllText(Path.Combine(strCreateLogsDir, @"CallNotifier.log"), @"Invalid invocation: " + strBadInvocation + System.Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
