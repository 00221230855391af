/*
 * Holds relative paths for the log, wall board configuration and licence files, and exposes the
 * application data and program folders from GlobalProperties. QStatisticsHandler combines the
 * relative constants with AppDataPath to build full paths.
 */
using System.IO;
using GenericUtilsNet;

namespace Sollavex.Assistant.Utilities
{
    static class SollavexPaths
    {
        public const string LogPath = "Data/Logs/PbxWallBoard.log";
        public const string WallBoardPath = "Data/Http/Interface/WallBoard/Config/Config.xml";
        public const string LicencePath = "Bin/license/PbxLicense.bin";

        public static string AppDataPath
        {
            get { return GlobalProperties.AppDataPath; }
        }

        public static string AppProgramsPath
        {
            get { return GlobalProperties.AppPath; }
        }

        /// <summary>
        /// Plain settable property with no default; it stays null until some caller assigns it.
        /// </summary>
        public static string PackageResPath { get; set; }

        public static string MainIniPath
        {
            get { return Path.Combine(AppProgramsPath, "Bin/BRIVOLIAPhoneSystem.ini"); }
        }
    }
}
