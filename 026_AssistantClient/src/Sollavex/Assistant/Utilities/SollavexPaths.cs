/*
 * Collects fixed relative locations for logs, settings, voicemail and provisioning data, plus
 * absolute application data and program folders taken from GlobalProperties.
 */
using System.Web;
using System.IO;
using GenericUtilsNet;

namespace Sollavex.Assistant.Utilities
{
    internal static class SollavexPaths
    {
        public const string LogPath = "Data/Logs/BRIVOLIAMyPhoneWeb.log";
        public const string ClientsSettingsPath = "Data/Http/Interface/myPhone/MyPhoneClientSettings";

        public static string AppDataPath
        {
            get { return GlobalProperties.AppDataPath; }
        }

        public static string AppProgramsPath
        {
            get { return GlobalProperties.AppPath; }
        }

        /// <summary>
        /// Has no default; it stays null until some caller assigns it.
        /// </summary>
        public static string PackageResPath
        {
            get;
            set;
        }

        public static string MainIniPath
        {
            get
            {
                // Path.Combine joins the program folder with the relative ini location; if the
                // program path is empty, the relative path is returned unchanged.
                return Path.Combine(SollavexPaths.AppProgramsPath, "Bin/BRIVOLIAPhoneSystem.ini");
            }
        }

        public static string VoiceMailRootPath
        {
            get
            {
                return "Data/Ivr/Voicemail/Extensions";
            }
        }

        public static string ProvisioningPath
        {
            get
            {
                return "Data/Http/Interface/provisioning";
            }
        }
    }
}
