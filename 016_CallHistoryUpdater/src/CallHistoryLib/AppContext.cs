/*
 * Static getters read settings from the configuration file's appSettings section, so callers need
 * no instance. Each call reads the setting again.
 */
using System;
using System.Configuration;

namespace CallHistoryLib
{
    public class AppContext
    {
        public AppContext()
        {

        }
        
        public static string GetConnectionStr()
        {
            // Joins five settings with single spaces. A missing key adds nothing but its
            // separator, so with only Server "db" and Port "1433" set the result is "db 1433"
            // followed by three spaces.
            string connect_str = ConfigurationManager.AppSettings["Server"] + " " +
                        ConfigurationManager.AppSettings["Port"] + " " +
                        ConfigurationManager.AppSettings["User Id"] + " " +
                        ConfigurationManager.AppSettings["Password"] + " " +
                        ConfigurationManager.AppSettings["Database"];
            return connect_str;
        }

        public static string GetProcessingModeStr()
        {
            try
            {
                // A missing key gives null here, not an exception.
                return System.Configuration.ConfigurationManager.AppSettings["HistProcessingMode"];
            }
            catch
            {
                return "";
            }
        }

        public static string GetLogPath()
        {
            return ConfigurationManager.AppSettings["LogPath"];
         }
 
        public static string GetLogName()
        {
            return ConfigurationManager.AppSettings["LogName"];
         }

        public static bool GetErrorLogging()
        {
            try
            {
                // The match ignores case. A missing key makes ToLower throw, so error logging
                // defaults to on.
                return ConfigurationManager.AppSettings["ErrorLogging"].ToLower().Equals("true");
            }
            catch (Exception)
            {
                return true;
            }
         }
        
        public static bool GetSQLLogging()
        {
            try
            {
                // This uses the same pattern, but SQL logging defaults to off when the key is
                // absent.
                return ConfigurationManager.AppSettings["SQLLogging"].ToLower().Equals("true");
            }
            catch (Exception)
            {
                return false;
            }
         }
   }
}
