/*
 * Starts the Windows Forms management console and lets only one copy run per tenant. It refuses to
 * run without administrator rights, then sets the programs path before it reads the tenant name
 * for the mutex name and the window title. If another process already holds the per-tenant global
 * mutex, the running window is found by that same title and brought to the front. Otherwise it
 * loads and configures a crash reporter by reflection, sends unhandled exceptions to the event
 * log, and runs a main form that holds a login form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using GenericUtilsNet;
using WebGuiInterface;

namespace WebInterfaceWin
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]


        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Windows Forms needs a single-threaded COM apartment on the UI thread, so this attribute
        /// must stay on the entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string appName = "BRIVOLIA Phone System Management Console";
            string htmltitle = "";

            // The check runs before the mutex is created, so a refused start never blocks a later
            // run by an administrator.
            if (!IsAdmin())
            {
                MessageBox.Show("Forbidden! You need administrator rights to run this application.", "BRIVOLIA Phone System Management Console", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // A failure here is swallowed so startup can still go on; the tenant name read
                // next then depends on whatever state the call left.
                try
                {
                    GlobalProperties.SetProgramsPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), false);
                }
                catch { }

                bool createdNew;
                // The Global prefix makes the name visible across all logon sessions. The tenant
                // suffix lets tenant T1 and tenant T2 run side by side while a second T1 is
                // refused. createdNew is false when another process already created this name.
                Mutex mutex = new Mutex(true, String.Format(@"Global\brivoliaIntefaceWin{0}", GlobalProperties.TenantName), out createdNew);
                if (!createdNew)
                {
                    Process newProcess = Process.GetCurrentProcess();
                    bool AlreadyRunning = false;
                    htmltitle = GlobalProperties.TenantName;
                    // This must build the same title as the one set on MainForm1 below, or the
                    // running window is never matched. For example, tenant "T1" gives "BRIVOLIA
                    // Phone System Management Console T1".
                    if ((htmltitle != null) && (!htmltitle.Equals(String.Empty)))
                        appName = String.Format(@"{0} {1}", appName, htmltitle);

                    // Only processes with the same executable name and a main window are compared
                    // by title. Every match is restored and activated, not just the first one.
                    foreach (Process process in Process.GetProcessesByName(newProcess.ProcessName))
                    {
                        if (!(process.MainWindowHandle == IntPtr.Zero))
                            if (process.MainWindowTitle.Equals(appName))
                            {
                                // A show value of 1 is the standard Win32 show-normal command,
                                // which restores a minimized window before it is brought forward.
                                ShowWindowAsync(process.MainWindowHandle, 1);
                                SetForegroundWindow(process.MainWindowHandle);
                                AlreadyRunning = true;
                            }
                    }
                    // This process drops its handle before returning, so it holds nothing on the
                    // name once it exits.
                    mutex.Close();
                    // Falls through here when no window matches, for example when the other
                    // instance has no main window yet.
                    if (!AlreadyRunning)
                    {
                        MessageBox.Show("There is another instance of this application already running in the system.", "BRIVOLIA Phone System Management Console", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The crash reporter is set up before any form is built, so failures while the
                // form is created are covered too.
                SetupExceptionHandler();

                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
                MainForm MainForm1 = new MainForm();
                htmltitle = GlobalProperties.TenantName;
                if ((htmltitle != null) && (!htmltitle.Equals(String.Empty)))
                    appName = String.Format(@"{0} {1}", appName, htmltitle);
                MainForm1.Text = appName;
                MainForm1.BackColor = System.Drawing.Color.White;

                LoginForm LoginForm1 = new LoginForm();

                Gizmox.WebGUI.Forms.Context.Init(MainForm1, LoginForm1);
                // Clears whatever the form already holds, so the login form is the only child and
                // can fill the whole client area.
                MainForm1.Controls.Clear();

                LoginForm1.Dock = DockStyle.Fill;
                MainForm1.Controls.Add(LoginForm1);

                ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
                MainForm1.Icon = ((System.Drawing.Icon)(resources.GetObject("BRIVOLIA")));
                // Blocks until the main form closes. The mutex is only closed after this returns,
                // and that later use keeps it alive for the whole run, so other starts stay
                // refused.
                Application.Run(MainForm1);
                mutex.Close();
                mutex = null;
            }
            catch (Exception ex)
            {
                // Catches startup failures and any exception that escapes the message loop, and
                // shows the message with the stack trace.
                MessageBox.Show(String.Format("An error occurred while launching/running the application. Error: {0} \r\n Stack Trace: {1}", ex.Message, ex.StackTrace), "BRIVOLIA Phone System Management Console", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the role of the current process token. Under UAC, an administrator who has not
        /// elevated gets false here.
        /// </summary>
        public static bool IsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private static string AppDir()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Writes the message and stack of an exception that no handler caught to the application
        /// event log under the console's source name.
        /// </summary>
        private static void OnUnhandledException(object o, UnhandledExceptionEventArgs e)
        {
            Exception threadExceptionReport = e.ExceptionObject as Exception;
            String ExceptionMessage = String.Format("An Unhandled Exception occurred. Error: {0} \r\n Stack: {1}\r\n", threadExceptionReport.Message, threadExceptionReport.StackTrace);
            EventLog.WriteEntry("BRIVOLIA Phone System Management Console", ExceptionMessage, EventLogEntryType.Error);
        }

        /// <summary>
        /// Picks the 32-bit or 64-bit crash-reporter assembly to match the process. It then sets
        /// the reporter's static properties by reflection, without referencing its types at compile
        /// time. Any reflection or load failure is caught below, so the console still starts, just
        /// without a reporter.
        /// </summary>
        private static void SetupExceptionHandler()
        {
            try
            {
                Assembly assembly;

                // A pointer size of 4 bytes means the process runs as 32-bit.
                if (IntPtr.Size == 4)
                {
                    // The file name resolves against the executable's folder, not the current
                    // working directory. A missing file silently leaves the reporter off.
                    if (!File.Exists(Path.Combine(AppDir(), "BugTrapN.dll")))
                        return;
                    assembly = Assembly.LoadFrom(Path.Combine(AppDir(), "BugTrapN.dll"));
                }
                else
                {
                    if (!File.Exists(Path.Combine(AppDir(), "BugTrapN-x64.dll")))
                        return;
                    assembly = Assembly.LoadFrom(Path.Combine(AppDir(), "BugTrapN-x64.dll"));
                }

                // The properties are static, so the type object passed as the target is ignored by
                // SetValue.
                Type exceptionHandlerType = assembly.GetType("IntelleSoft.BugTrap.ExceptionHandler");

                PropertyInfo appNameProperty = exceptionHandlerType.GetProperty("AppName");
                appNameProperty.SetValue(exceptionHandlerType, "BRIVOLIA Mangement", null);

                Type flagsTypeType = assembly.GetType("IntelleSoft.BugTrap.FlagsType");
                // Each flag value is read from its enum field and the values are ORed into one
                // int. Enum.ToObject then turns that int back into the reporter's flags type,
                // because the property needs that enum type and not a plain int.
                int detailedModeFlag = (int)flagsTypeType.GetField("DetailedMode").GetValue(flagsTypeType);
                int screenCaptureFlag = (int)flagsTypeType.GetField("ScreenCapture").GetValue(flagsTypeType);
                int attachReportFlag = (int)flagsTypeType.GetField("AttachReport").GetValue(flagsTypeType);
                int editMailFlag = (int)flagsTypeType.GetField("EditMail").GetValue(flagsTypeType);
                int FlagsValue = detailedModeFlag | screenCaptureFlag | attachReportFlag | editMailFlag;

                // The same PropertyInfo variable is reused for every property set from here on.
                appNameProperty = exceptionHandlerType.GetProperty("Flags");
                appNameProperty.SetValue(exceptionHandlerType, Enum.ToObject(flagsTypeType, FlagsValue), null);

                Type reportFormatType = assembly.GetType("IntelleSoft.BugTrap.ReportFormatType");
                appNameProperty = exceptionHandlerType.GetProperty("ReportFormat");
                // The Xml field is read from the enum type and converted back into it, so reports
                // are written as XML.
                appNameProperty.SetValue(exceptionHandlerType, Enum.ToObject(reportFormatType, (int)reportFormatType.GetField("Xml").GetValue(reportFormatType)), null);

                Type minidumpType = assembly.GetType("IntelleSoft.BugTrap.MinidumpType");
                appNameProperty = exceptionHandlerType.GetProperty("DumpType");
                // Asks for minidumps that include full process memory.
                appNameProperty.SetValue(exceptionHandlerType, Enum.ToObject(minidumpType, (int)minidumpType.GetField("WithFullMemory").GetValue(minidumpType)), null);


                appNameProperty = exceptionHandlerType.GetProperty("SupportEMail");
                appNameProperty.SetValue(exceptionHandlerType, "support@vendor.example", null);

                appNameProperty = exceptionHandlerType.GetProperty("SupportURL");
                appNameProperty.SetValue(exceptionHandlerType, "http://www.vendor.example", null);

                appNameProperty = exceptionHandlerType.GetProperty("SupportHost");
                appNameProperty.SetValue(exceptionHandlerType, "localhost", null);

                appNameProperty = exceptionHandlerType.GetProperty("SupportPort");
                // The port is passed as a short, matching the type the code supplies for this
                // property.
                appNameProperty.SetValue(exceptionHandlerType, (short)9999, null);

                appNameProperty = exceptionHandlerType.GetProperty("ReportFilePath");
                // Reports are written under the application's logs folder.
                appNameProperty.SetValue(exceptionHandlerType, Path.Combine(WebGuiInterface.Utilities.AppPath, WebGuiInterface.Utilities.LogsDir), null);
            }
            catch
            {
                // Leaves only an informational entry, so a missing or mismatched reporter never
                // stops the application.
                EventLog.WriteEntry("BRIVOLIA Phone System Management Console", "Crash reporter not loaded", EventLogEntryType.Information);
            }
        }
    }
}
