/*
 * Restarts Windows services chosen by the first command-line argument and logs each step to a file
 * under the application data path. Main only fixes the working directory and builds a
 * ServiceStarter, whose constructor does all the work: it sets up the log, appends the tenant
 * suffix to the shared static names in ServicesNames, then dispatches to a full restart or a
 * single-service restart. The full restart stops the selected services and the web host, starts
 * the configuration service first, then the remaining services, then the web host. StopService and
 * StartService recurse over dependents and prerequisites, and KillSrv is the fallback when a stop
 * throws. The tenant suffix must be applied before any name comparison, since every match reads
 * the ServicesNames fields.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using GenericUtilsNet;
using DirectoryServices = System.DirectoryServices;
using Microsoft.Win32;
using LoggerNet;

namespace mivoFen
{
    static class Program
    {
        /// <summary>
        /// Les arguments en ligne de commande :
        /// 
        /// 1 - restartAll : arrête les services BRIVOLIA (sauf le serveur de base de données) et le serveur web, démarre le service de configuration puis redémarre les services
        /// 2 - database : redémarre le serveur de base de données
        /// 3 - confServ : redémarre le service de configuration
        /// 
        /// </summary>

        [STAThread]
        static void Main(string[] args)
        {
            // Relative paths used later then resolve next to the executable rather than in the
            // caller's directory.
            System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The constructor performs the whole run; the instance is not kept.
            ServiceStarter s = new ServiceStarter(args);
        }
    }

    /// <summary>
    /// Holds no state of its own; it works through ServicesNames, the log and the service control
    /// manager.
    /// </summary>
    public class ServiceStarter
    {
        public ServiceStarter(string[] args)
        {
            Log.Init(System.IO.Path.Combine(GlobalProperties.AppDataPath, @"Data\Logs\brivoliaSrvStarter.log"), Log.Severity.maximum, (int)Log.Severity.maximum);
            Log.SetSeverityLevel(Log.Severity.maximum, (int)Log.Severity.maximum);
            Log.mMaxSize = 2048;

            // With no arguments only the log is initialized and nothing is restarted.
            if (args.Length == 0)
                return;

            if (!String.IsNullOrEmpty(GlobalProperties.TenantName))
            {
                // The tenant suffix is appended once, before any name matching. For example, with
                // tenant T1 the configuration service becomes BRIVOLIACfgServT1.
                ServicesNames.ConfigurationService = string.Format("{0}{1}", ServicesNames.ConfigurationService, GlobalProperties.TenantName);
                ServicesNames.DataBaseServer = string.Format("{0}{1}", ServicesNames.DataBaseServer, GlobalProperties.TenantName);
                ServicesNames.PhoneSystem = string.Format("{0}{1}", ServicesNames.PhoneSystem, GlobalProperties.TenantName);
            }

            // Only the first argument is read and the match is case-sensitive; any other value
            // falls through and the program exits without touching services.
            switch (args[0])
            {
                case "restartAll":
                    RestartAllServices();
                    break;
                case "database":
                    RestartService(ServicesNames.DataBaseServer);
                    break;
                case "confServ":
                    RestartService(ServicesNames.ConfigurationService);
                    break;
            }
        }

        /// <summary>
        /// The order matters: dependent services and the web host go down first, the configuration
        /// service comes up before the others, and the web host comes up last. The database server
        /// is left running throughout.
        /// </summary>
        private void RestartAllServices()
        {
            // One 120-second limit is shared by every wait; WaitForStatus throws a
            // TimeoutException when the status is not reached in time.
            TimeSpan span = new TimeSpan(0, 0, 120);
            // The list is taken once and reused for both the stop and the start pass.
            ServiceController[] services = ServiceController.GetServices();

            // When IsCassiniInstl returns true, the web host is the service named by GetAbyssName;
            // otherwise it is the IIS application pool at the ADSI path built below.
            bool useKestral = GlobalFcts.IsCassiniInstl();
            string kestralName = GlobalFcts.GetAbyssName();
            string iisService = string.Format("IIS://{0}/W3SVC/AppPools/BRIVOLIAApplicationPool{1}", Environment.MachineName, GlobalProperties.TenantName);

            string tenant = GlobalProperties.TenantName.ToLower();
            bool ismultiTenant = !string.IsNullOrEmpty(tenant);

            foreach (ServiceController service in services)
            {
                // In multi-tenant mode only services whose name ends with the lowercased tenant
                // suffix are touched. For example, with tenant T1, a service named FooT1 passes
                // and one named Foo is skipped.
                if (ismultiTenant && !service.ServiceName.ToLower().EndsWith(tenant))
                    continue;

                // Selection is by display name, case-insensitive. The database server is excluded
                // so it keeps running while the other services restart.
                if (service.DisplayName.ToLower().Contains("brivolia") && !service.ServiceName.ToLower().Equals(ServicesNames.DataBaseServer, StringComparison.OrdinalIgnoreCase))
                    StopService(service, span);
            }

            if (useKestral)
            {
                // Declared outside the try so the catch can use it. If the constructor itself
                // throws, it stays null and no kill is attempted.
                ServiceController kestral = null;
                try
                {
                    kestral = new ServiceController(kestralName);
                    if (kestral.CanStop)
                    {
                        kestral.Stop();
                        kestral.WaitForStatus(ServiceControllerStatus.Stopped, span);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Error when stopping: " + kestralName + " " + e.Message + " " + e.StackTrace);
                    Log.Exception(e);

                    // A failed or timed-out stop falls back to killing the host process.
                    if (kestral != null)
                        KillSrv(kestral.ServiceName);
                }
            }
            else
                RestartIIS(iisService, false);

            // Started on its own before the second pass; StartService then pauses 10 seconds after
            // it.
            ServiceController configurationService = new ServiceController(ServicesNames.ConfigurationService);
            StartService(configurationService, span);

            foreach (ServiceController service in services)
            {
                if (ismultiTenant && !service.ServiceName.ToLower().EndsWith(tenant))
                    continue;

                // Also skips the configuration service, which was already started above.
                if (service.DisplayName.ToLower().Contains("brivolia") && !service.ServiceName.ToLower().Equals(ServicesNames.DataBaseServer, StringComparison.OrdinalIgnoreCase) && !service.ServiceName.ToLower().Equals(ServicesNames.ConfigurationService, StringComparison.OrdinalIgnoreCase))
                    StartService(service, span);
            }

            if (useKestral)
            {
                try
                {
                    ServiceController kestral = new ServiceController(kestralName);
                    // The host is started only when it is neither running nor already starting.
                    if (kestral.Status != ServiceControllerStatus.Running && kestral.Status != ServiceControllerStatus.StartPending)
                    {
                        kestral.Start();
                        kestral.WaitForStatus(ServiceControllerStatus.Running, span);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Error when stopping: " + kestralName + " " + e.Message + " " + e.StackTrace);
                    Log.Exception(e);
                }
            }
            else
                RestartIIS(iisService, true);
        }

        /// <summary>
        /// Starts or stops the pool through ADSI. Returns true only when the entry exists and the
        /// call succeeded, and false when the path is missing or the call threw. The only caller
        /// ignores the result.
        /// </summary>
        private bool RestartIIS(string path, bool start)
        {
            try
            {
                Log.Info("Begin restart iis");
                if (DirectoryServices.DirectoryEntry.Exists(path))
                {
                    DirectoryServices.DirectoryEntry appPool = new DirectoryServices.DirectoryEntry(path);
                    if (start)
                        appPool.Invoke("Start", null);
                    else
                        appPool.Invoke("Stop", null);

                    return true;
                }
            }
            catch (Exception ee)
            {
                Log.Error(string.Format("Error while {0} application pool. Error: {1}", start ? "starting" : "stopping", ee.Message));
                Log.Exception(ee);
            }
            finally
            {
                Log.Info("End restart iis");
            }

            return false;
        }

        /// <summary>
        /// Matches ServiceName exactly and case-sensitively. The service is stopped (its dependents
        /// first), restarted and awaited, and then its direct dependents are started again. A
        /// timeout or failure before the dependent loop lands in the outer catch, so the dependents
        /// are then not restarted.
        /// </summary>
        private void RestartService(string name)
        {
            try
            {
                TimeSpan span = new TimeSpan(0, 0, 120);
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName.Equals(name))
                    {
                        StopService(service, span);

                        // If the service was already stopped, StopService did nothing and this
                        // simply starts it.
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, span);

                        if (service.Status != ServiceControllerStatus.Running)
                        {
                            Log.Error(service.DisplayName + " could not be started");
                        }
                        System.Threading.Thread.Sleep(1500);
                        // Only the direct dependents are revisited here, whatever StopService
                        // stopped further down.
                        foreach (ServiceController dependantService in service.DependentServices)
                        {
                            // The dependent's status is stale after the stop and start above, so
                            // it is refreshed before it is checked.
                            dependantService.Refresh();
                            if (dependantService.Status != ServiceControllerStatus.Running && dependantService.Status != ServiceControllerStatus.StartPending)
                            {
                                try
                                {
                                    dependantService.Start();
                                    // Only these two dependents are awaited and followed by a
                                    // pause; the others are started without waiting.
                                    if (dependantService.ServiceName.ToLower().Equals(ServicesNames.PhoneSystem, StringComparison.OrdinalIgnoreCase)
                                       || dependantService.ServiceName.ToLower().Equals(ServicesNames.ConfigurationService, StringComparison.OrdinalIgnoreCase))
                                    {
                                        dependantService.WaitForStatus(ServiceControllerStatus.Running, span);
                                        if (dependantService.Status != ServiceControllerStatus.Running)
                                        {
                                            Log.Error(dependantService.DisplayName + " could not be started");
                                        }
                                        System.Threading.Thread.Sleep(1500);
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.Error("Error when starting: " + dependantService.DisplayName + " " + e.Message);
                                    Log.Exception(e);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error when starting: " + name + " " + e.Message);
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Finds the service executable from its ImagePath registry value and kills every running
        /// process with that file name, waiting for each to exit. Errors are logged only.
        /// </summary>
        private void KillSrv(string srvName)
        {
            try
            {
                Log.Info(string.Format("The following service could not be stopped: {0} Trying to kill the process", srvName));
                RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(@"System\CurrentControlSet\Services\{0}", srvName));
                if (key != null)
                {
                    object val = key.GetValue("ImagePath");
                    if (val == null)
                    {
                        Log.Info("Process was not found. The rollback will be triggered if the updater tries to one of the files used by this process");
                        return;
                    }

                    // Surrounding quotes and trailing slashes are removed. For example,
                    // "C:\x\svc.exe" in quotes becomes C:\x\svc.exe.
                    string path = val.ToString().TrimEnd('"').TrimStart('"').TrimEnd('/', '\\');

                    if (!string.IsNullOrEmpty(path))
                    {
                        Log.Info("Process was found. Killing the process");

                        // The process name is the file name without its extension; continuing the
                        // example, svc.exe gives svc.
                        Process[] processes = Process.GetProcessesByName(Path.GetFileName(path).Replace(Path.GetExtension(path), string.Empty));
                        foreach (Process p in processes)
                        {
                            p.Kill();
                            p.WaitForExit();
                            Log.Info(string.Format("Process {0} has be stopped", p.ProcessName));
                        }
                    }
                    else
                    {
                        Log.Info("Process was not found. The rollback will be triggered if the updater tries to one of the files used by this process");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error while trying to kill the services.");
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Acts only when the service can stop and is running or paused. Dependents are stopped
        /// first, depth-first, each through this method so each gets its own wait and kill
        /// fallback. Any exception, including a timeout, leads to KillSrv.
        /// </summary>
        private void StopService(ServiceController service, TimeSpan span)
        {
            try
            {
                service.Refresh();
                if (service.CanStop)
                {
                    if (service.Status == ServiceControllerStatus.Running || service.Status == ServiceControllerStatus.Paused)
                    {
                        if (service.DependentServices.Length > 0)
                        {
                            foreach (ServiceController dependantService in service.DependentServices)
                            {
                                StopService(dependantService, span);
                            }
                        }
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, span);

                        if (service.Status != ServiceControllerStatus.Stopped)
                        {
                            Log.Error(service.DisplayName + " could not be stopped");
                        }
                        // After the configuration service stops, the run pauses 10 seconds before
                        // moving on.
                        if (service.ServiceName.ToLower().Equals(ServicesNames.ConfigurationService, StringComparison.OrdinalIgnoreCase))
                        {
                            System.Threading.Thread.Sleep(10000);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error when stopping: " + service.DisplayName + " " + e.Message);
                Log.Exception(e);

                if (service != null)
                    KillSrv(service.ServiceName);
            }
        }

        /// <summary>
        /// Acts only when the service is stopped or paused. Services it depends on are started
        /// first, recursively. It waits for Running only when other services depend on this one;
        /// otherwise Start returns without waiting. Exceptions are logged and there is no kill
        /// fallback.
        /// </summary>
        private void StartService(ServiceController service, TimeSpan span)
        {
            try
            {
                service.Refresh();
                if (service.Status == ServiceControllerStatus.Stopped || service.Status == ServiceControllerStatus.Paused)
                {
                    if (service.ServicesDependedOn.Length > 0)
                    {
                        foreach (ServiceController dependantService in service.ServicesDependedOn)
                        {
                            StartService(dependantService, span);
                        }
                    }
                    service.Start();
                    if (service.DependentServices.Length > 0)
                    {
                        service.WaitForStatus(ServiceControllerStatus.Running, span);
                        if (service.Status != ServiceControllerStatus.Running)
                        {
                            Log.Error(service.DisplayName + " could not be started");
                        }
                    }
                    // The same 10-second pause follows starting the configuration service, before
                    // the caller starts anything else.
                    if (service.ServiceName.ToLower().Equals(ServicesNames.ConfigurationService, StringComparison.OrdinalIgnoreCase))
                    {
                        System.Threading.Thread.Sleep(10000);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error when starting: " + service.DisplayName + " " + e.Message);
                Log.Exception(e);
            }
        }
    }

    /// <summary>
    /// These are mutable process-wide names. The ServiceStarter constructor appends the tenant
    /// suffix once, and every later comparison reads the suffixed values.
    /// </summary>
    public static class ServicesNames
    {
        public static string ConfigurationService = "BRIVOLIACfgServ";
        public static string PhoneSystem = "BRIVOLIA PhoneSystem";
        public static string DataBaseServer = "BRIVOLIA PhoneSystem Database Server";
    }
}
