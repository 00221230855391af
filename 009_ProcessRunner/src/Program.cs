/*
 * Starts the program named in the app settings with the configured arguments, optionally waits for
 * it, and reports the result as a Windows Installer custom action exit code: 0 on success, or 1 if
 * any step throws.
 */
using System;
using System.Diagnostics;
using System.Configuration;

namespace ProcessRunner
{
    class Program
    {
        // MSI CustomAction Return values
        // http://msdn.microsoft.com/en-us/library/aa368072.aspx

        const int MSI_SUCCESS = 0;

        const int MSI_ERROR = 1;

        static void Main(string[] args)
        {
            try
            {
                // Create start info
                ProcessStartInfo startInfo = new ProcessStartInfo();

                // App.config
                startInfo.FileName = ConfigurationManager.AppSettings["FileName"];
                startInfo.Arguments = ConfigurationManager.AppSettings["Arguments"];
                startInfo.CreateNoWindow = true;
                // With the shell starting the process, CreateNoWindow has no effect, so whether a
                // window shows depends on WindowStyle below.
                startInfo.UseShellExecute = true;

                // Optional Config Entries
                if (ConfigurationManager.AppSettings["WindowStyle"] == null || !ConfigurationManager.AppSettings["WindowStyle"].ToLower().Equals("visible"))
                {
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }

                using (Process process = Process.Start(startInfo))
                {
                    // Optional Config Entries
                    if (ConfigurationManager.AppSettings["WaitForExit"] == null || ConfigurationManager.AppSettings["WaitForExit"].ToLower().Equals("true"))
                    {
                        // The child's exit code is never read, so a finished wait gives 0 whatever
                        // the child returned.
                        process.WaitForExit();
                        Environment.ExitCode = MSI_SUCCESS;
                        return;
                    }
                }
            }
            catch
            {
                Environment.ExitCode = MSI_ERROR;
                return;
            }

            // Reached when WaitForExit is set to anything but "true" (in any case), so starting
            // the process is enough to count as success.
            Environment.ExitCode = MSI_SUCCESS;
        }
    }
}
