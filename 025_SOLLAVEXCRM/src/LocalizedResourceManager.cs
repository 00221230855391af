/*
 * Looks up localized strings in file-based .resources files found in the assembly's folder,
 * keeping one ResourceManager per base name in a shared cache. One static lock guards the startup
 * path, the culture and the cache, so ChangeLanguage, the StartupPath setter and GetString can be
 * called from any thread. Each lookup uses the most recently set culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace SOLLAVEX.CRM
{
    public class LocalizedResourceManager
    {
        private static object lockObj = new object();
        private static string startupPath = String.Empty;
        private static Dictionary<String, ResourceManager> resourceManagerMap = new Dictionary<String, ResourceManager>();
        private static CultureInfo cultureInfo = CultureInfo.CurrentCulture;

        public static string StartupPath
        {
            get
            {
                lock (lockObj)
                {
                    // An empty value, including one set through the setter, makes the next read
                    // fall back to the folder of this assembly.
                    if (string.IsNullOrEmpty(startupPath))
                    {
                        startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    }
                    return LocalizedResourceManager.startupPath;
                }
            }
            set
            {
                lock (lockObj)
                {
                    LocalizedResourceManager.startupPath = value;
                }
            }
        }

        private LocalizedResourceManager() { }

        public static void ChangeLanguage(String cultureName)
        {
            lock (lockObj)
            {            
                // An unknown culture name throws here and leaves the previous culture in place.
                LocalizedResourceManager.cultureInfo = CultureInfo.GetCultureInfo(cultureName);
            }
        }

        public static String GetString(String fileBaseName, String resourceName)
        {
            lock (lockObj)
            {
                ResourceManager resourceManager;
                if (resourceManagerMap.ContainsKey(fileBaseName))
                {
                    resourceManager = resourceManagerMap[fileBaseName];
                }
                else
                {
                    // A cached manager keeps the StartupPath that was current when it was created.
                    // The StartupPath getter runs under the lock already held here, which works
                    // because C# locks are reentrant.
                    resourceManager = ResourceManager.CreateFileBasedResourceManager(fileBaseName, StartupPath, null);
                    resourceManagerMap.Add(fileBaseName, resourceManager);
                }
                // Any lookup failure is rethrown as an ApplicationException naming the resource,
                // and the original exception is not attached.
                try
                {
                    return resourceManager.GetString(resourceName, cultureInfo);
                }
                catch (Exception)
                {
                    throw new ApplicationException(String.Format("Resource '{0}' could not be found in resource files.", resourceName));
                }
            }
        }

        public static String GetString(String resourceName)
        {
            return GetString("BRIVOLIA Outlook Integration", resourceName);
        }
    }
}
