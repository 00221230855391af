/*
 * Starts the Windows Forms application so that only one copy runs for each tenant. A named mutex
 * built from the tenant name decides the path: the first process for that tenant shows the main
 * form, and any later one brings the existing window to the front and exits. Before this, a crash
 * reporter assembly that matches the process bitness is loaded and set up by reflection, if its
 * DLL is present. The mutex stays open until the main form closes and is released in the finally
 * block.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using GenericUtilsNet;

namespace MelnoVio
{
	static class Program
	{
        /// <summary>
        /// Native call that brings the already running instance's main window to the front.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

		[STAThread]
		static void Main()
		{
            Mutex mutex = null;
            // Runs first so the crash reporter is in place for the rest of startup. It looks for
            // its DLL relative to the current directory, which is only set to the executable's
            // folder further down.
            SetupExceptionHandler();
            try
            {
                try
                {
                    // be sure to set current dir in order to look for data in correct folder
                    GenericUtilsNet.GlobalProperties.SetProgramsPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), false);
                }
                catch { }
                bool createdNew;

                // be sure to use different mutex for each tenant
                mutex = new Mutex(true, string.Format("CallLogsReporter_{0}", GlobalProperties.TenantName), out createdNew);
                if (!createdNew)
                {
                    mutex.Close();
                    // switch to this instance if mutex is active

                    Process[] localProcesses = Process.GetProcessesByName("fendaLor");
                    string tenantName = GlobalProperties.TenantName;
                    string windowTitle = "BRIVOLIA Call Reporter";
                    // With a tenant name such as T1, the expected title is the base title, a
                    // space, then T1. With a null or empty tenant name, the base title alone must
                    // match.
                    if (tenantName != null && tenantName != string.Empty)
                        windowTitle = string.Format("{0} {1}", windowTitle, tenantName);
                    foreach (Process aProcess in localProcesses)
                    {
                        if (aProcess.MainWindowHandle == IntPtr.Zero)
                            continue;
                        if (!aProcess.MainWindowTitle.Equals(windowTitle))
                            continue;
                        SetForegroundWindow(aProcess.MainWindowHandle);
                    }
                    return;
                }

                // The user's original culture name is stored in Utility before this thread's
                // culture is forced to en-US.
                Utility.SetCultureInfo = Thread.CurrentThread.CurrentCulture.ToString();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            finally
            {
                // Closing the handle at exit lets a later start for this tenant become the first
                // instance again.
                if (mutex != null)
                {
                    mutex.Close();
                    mutex = null;
                }
            }
		}

		/// <summary>
		/// Sets up the crash reporter through reflection, so there is no compile-time reference to
		/// it. An IntPtr.Size of 4 means a 32-bit process; any other size selects the x64 DLL. A
		/// missing DLL returns silently. Any other failure, such as a missing type or property, is
		/// written to the Windows event log and does not stop startup.
		/// </summary>
		private static void SetupExceptionHandler()
		{
			// Set Exception Handler Information
			// Dynamically load with Reflection to avoid dependency on dynamically loaded (by Environment.Is64BitOperatingSystem System.Runtime.dll)
			try
			{
				Assembly assemblyWithExceptionHandler;
				if (IntPtr.Size == 4)
				{
					if (!System.IO.File.Exists("BugTrapN.dll"))
						return;
					assemblyWithExceptionHandler = Assembly.LoadFrom("BugTrapN.dll");
				}
				else
				{
					if (!System.IO.File.Exists("BugTrapN-x64.dll"))
						return;
					assemblyWithExceptionHandler = Assembly.LoadFrom("BugTrapN-x64.dll");
				}

				Type exceptionHandlerType = assemblyWithExceptionHandler.GetType("IntelleSoft.BugTrap.ExceptionHandler");
				PropertyInfo exceptionHandlerProp = exceptionHandlerType.GetProperty("AppName");
				// These are static properties, so the target argument passed to SetValue is
				// ignored.
				exceptionHandlerProp.SetValue(exceptionHandlerType, "BRIVOLIA Call Reporter", null);
				Type flagsType = assemblyWithExceptionHandler.GetType("IntelleSoft.BugTrap.FlagsType");
				int f1 = (int)flagsType.GetField("DetailedMode").GetValue(flagsType);
				int f2 = (int)flagsType.GetField("ScreenCapture").GetValue(flagsType);
				int f3 = (int)flagsType.GetField("AttachReport").GetValue(flagsType);
				int f4 = (int)flagsType.GetField("EditMail").GetValue(flagsType);
				// The four flag values are OR-ed into one mask. Enum.ToObject then turns the mask
				// back into the library's flags enum, because that type is only known at run time.
				int mask1 = f1 | f2 | f3 | f4;

				exceptionHandlerProp = exceptionHandlerType.GetProperty("Flags");
				exceptionHandlerProp.SetValue(exceptionHandlerType, Enum.ToObject(flagsType, mask1), null);

				Type reportFormatType = assemblyWithExceptionHandler.GetType("IntelleSoft.BugTrap.ReportFormatType");
				exceptionHandlerProp = exceptionHandlerType.GetProperty("ReportFormat");
				exceptionHandlerProp.SetValue(exceptionHandlerType, Enum.ToObject(reportFormatType, (int)reportFormatType.GetField("Xml").GetValue(reportFormatType)), null);

				Type minidumpType = assemblyWithExceptionHandler.GetType("IntelleSoft.BugTrap.MinidumpType");
				exceptionHandlerProp = exceptionHandlerType.GetProperty("DumpType");
				exceptionHandlerProp.SetValue(exceptionHandlerType, Enum.ToObject(minidumpType, (int)minidumpType.GetField("WithFullMemory").GetValue(minidumpType)), null);
				exceptionHandlerProp = exceptionHandlerType.GetProperty("SupportEMail");
				exceptionHandlerProp.SetValue(exceptionHandlerType, "support@vendor.example", null);
				exceptionHandlerProp = exceptionHandlerType.GetProperty("SupportURL");
				exceptionHandlerProp.SetValue(exceptionHandlerType, "http://www.vendor.example", null);
				exceptionHandlerProp = exceptionHandlerType.GetProperty("SupportHost");
				exceptionHandlerProp.SetValue(exceptionHandlerType, "localhost", null);
				exceptionHandlerProp = exceptionHandlerType.GetProperty("SupportPort");
				exceptionHandlerProp.SetValue(exceptionHandlerType, (short)9999, null);
				exceptionHandlerProp = exceptionHandlerType.GetProperty("ReportFilePath");
				string appPath = Utility.AppPath;
				// Report files go to Data\Logs under the application path taken from Utility.
				exceptionHandlerProp.SetValue(exceptionHandlerType, Path.Combine(appPath, @"Data\Logs"), null);
			}
			catch
			{
				EventLog.WriteEntry("BRIVOLIA Call Reporter", "Crash reporter not loaded", EventLogEntryType.Information);
			}
		}
	}
}
