/*
 * Runs once when the wallboard web application starts and once when it ends. Start-up opens the
 * log first. It then copies the config-server port, user and password from the main INI file into
 * PhoneSystem's static settings. Last, it starts the web socket service and the queue statistics,
 * loads the licence and applies the saved display configuration.
 */
using System;
using System.IO;
using System.Web;
using GenericUtilsNet;
using Sollavex.Assistant.Utilities;
using WallBoard.Models;

namespace WallBoard
{
    /// <summary>
    /// Starts the wallboard: its log, the config-server settings from the main INI file, the web socket
    /// service the boards connect to, the queue statistics and the licence.
    /// </summary>
    public class Global : HttpApplication
    {
        public void Application_Start(object sender, EventArgs e)
        {
            string logFile = Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.LogPath);
            Log.Init(logFile, Log.Severity.Medium, 3);
            Log.Info("Wallboard starting");
            // If reading the INI file fails, the error is logged and start-up goes on with
            // PhoneSystem's existing settings.
            try
            {
                IniFile ini = new IniFile(SollavexPaths.MainIniPath);
                int port;
                // Each value replaces its setting only when present: a port that does not parse,
                // or an empty user or password, leaves the setting as it was.
                if (int.TryParse(ini.IniReadValue(SOLLAVEXConst.ConfSrvSectName, SOLLAVEXConst.ConfPortKeyName).Trim(), out port))
                    SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = port;
                string user = ini.IniReadValue(SOLLAVEXConst.ConfSrvSectName, SOLLAVEXConst.ConfUsrKeyName);
                if (!string.IsNullOrEmpty(user))
                    SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = user;
                string pass = ini.IniReadValue(SOLLAVEXConst.ConfSrvSectName, SOLLAVEXConst.ConfPassKeyName);
                if (!string.IsNullOrEmpty(pass))
                    SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = pass;
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while reading the config server settings");
                Log.Exception(ex);
            }
            WebSocketHandler.Root.StartWebSocket();
            QStatisticsHandler.Root.StartQStatProcessor();
            QStatisticsHandler.Root.LoadLicense();
            Config.Apply(QStatisticsHandler.Root.ReadQueuesConfiguration());
        }

        public void Application_End(object sender, EventArgs e)
        {
            WebSocketHandler.Root.CloseWebSocket();
            Log.Close();
        }
    }
}
