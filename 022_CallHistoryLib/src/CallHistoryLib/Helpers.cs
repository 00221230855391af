/*
 * Loads the settings the call history service needs, in two steps. ObjModelInitialization sets the
 * application name on the static SOLLAVEX.Configuration.PhoneSystem properties and fills in the
 * Configuration Service port, user and password from an INI file under the application path.
 * ParamsFromObjModel then reads named parameters from PhoneSystem.Root into the static Params
 * fields. It also clears XTInst entries whose template text has changed. Both methods log failures
 * rather than throw; only ParamsFromObjModel reports success or failure to its caller.
 */
using System;
using LoggerNet;
using System.IO;
using GenericUtilsNet;

namespace CallHistoryLib
{
    public class Helpers
    {
        private static string appPath = string.Empty;

        public Helpers()
        {

        }

        /// <summary>
        /// The three INI reads share one try block, so a failure stops at the first bad value and
        /// the later properties keep their previous values; the error is logged and not rethrown.
        /// </summary>
        public static void ObjModelInitialization(string ObjModelAppName)
        {
            try
            { 
                SOLLAVEX.Configuration.PhoneSystem.ApplicationName = ObjModelAppName;
                IniFile ini = new IniFile(Path.Combine(GenericUtilsNet.GlobalProperties.AppPath, @"bin\BRIVOLIAPhoneSystem.ini"));
                // Convert.ToInt32 throws on non-numeric text, which skips the user and password
                // assignments below.
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = Convert.ToInt32(ini.IniReadValue("ConfService", "confPort"));
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = ini.IniReadValue("ConfService", "ConfUser");
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = ini.IniReadValue("ConfService", "ConfPass");
            }
            catch (Exception ex)
            {
                Log.Error("Error getting params from Ini file");
                Log.Exception(ex);
            }
            // Runs after the catch as well, so it logs whatever the properties hold even when the
            // INI read failed; the password is always written as asterisks.
            Log.Info("Configuration Service (port,user,pass) = " +
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort.ToString() + "," +
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser + "," +
                "***");
            
        }

        /// <summary>
        /// Retrieve call history service parameters from the Configuration Service
        /// </summary>
        public static bool ParamsFromObjModel()
        {
            // Any lookup or conversion that throws lands in the outer catch and returns false, but
            // Params fields assigned before that point keep their new values.
            try
            {
                string pvalue;
                Log.Info("Getting parameters from Configuration Service");
                SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
                // The mode has its own try so a missing or failing CALLHISTMODE lookup falls back
                // to "-h3" instead of aborting the whole read.
                try
                {
                    Params.mServiceProcessingMode = root.GetParameterByName("CALLHISTMODE").Value;
                    // Any value other than exactly "-h3" or "-h4" (case-sensitive) is replaced by
                    // "-h3".
                    if ((Params.mServiceProcessingMode != "-h3") && (Params.mServiceProcessingMode != "-h4"))
                    {
                        Params.mServiceProcessingMode = "-h3";
                    }
                }
                catch (Exception)
                {
                    Params.mServiceProcessingMode = "-h3";
                }

                pvalue = root.GetParameterByName("CALLHISTTODB").Value;
                // Database output needs both the text "true" (any case) and a mode other than
                // "-h4"; for example "TRUE" with mode "-h4" gives false.
                Params.mbOutputToDB = pvalue.ToLower() == "true" && (Params.mServiceProcessingMode != "-h4");

                pvalue = root.GetParameterByName("CALLHISTWEEKLY").Value;
                Params.mbWeeklyLogs = pvalue.ToLower() == "true";

                pvalue = root.GetParameterByName("CALLHISTITERIVL").Value;
                Params.mServiceIterationInterval = Convert.ToInt32(pvalue);

                pvalue = root.GetParameterByName("CDRENABLE").Value;
                // Convert.ToUInt32 throws on negative or non-numeric text, and the cast to CDRType
                // stores the number even when the enum has no member with that value.
                Params.CDREnable = (Params.CDRType)Convert.ToUInt32(pvalue);

                pvalue = root.GetParameterByName("CALLHISTTEMPLSINGLE").Value;
                // The comparison must come before the assignment on the following lines, so
                // XTInst.Single is cleared only when the template text actually changed. The same
                // pattern repeats for the other three templates.
                if (pvalue != Params.msOutputTemplate)
                {
                    XTInst.Single = null;
                }
                Params.msOutputTemplate = pvalue;

                pvalue = root.GetParameterByName("CALLHISTTEMPLPERCALL").Value;
                if (pvalue != Params.msPerCallOutputTemplate)
                {
                    XTInst.PerCall = null;
                }
                Params.msPerCallOutputTemplate = pvalue;

                pvalue = root.GetParameterByName("CALLHISTTEMPLSOCK").Value;
                if (pvalue != Params.msSocketTemplate)
                {
                    XTInst.Sock = null;
                }
                Params.msSocketTemplate = pvalue;

                pvalue = root.GetParameterByName("CALLHISTTEMPLSOCKLISTEN").Value;
                if (pvalue != Params.msListenSocketTemplate)
                {
                    XTInst.ListenSock = null;
                }
                Params.msListenSocketTemplate = pvalue;


                pvalue = root.GetParameterByName("SMDRHOSTPORT").Value;
                // Host and port are reset on every call, so an empty SMDRHOSTPORT leaves host ""
                // and port 1752 rather than the previous values.
                Params.mSMDRHost = "";
                Params.mSMDRPort = 1752;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    Params.mSMDRHost = pvalue;
                    // Splits at the last colon. "smdr:2000" gives host "smdr" and port 2000, while
                    // "smdr" with no colon keeps port 1752.
                    int colonpos = pvalue.LastIndexOf(':');
                    if (colonpos >= 0)
                    {
                        try
                        {
                            Params.mSMDRHost = pvalue.Substring(0, colonpos);
                            // With "smdr:abc" the host is already set to "smdr" before this
                            // conversion throws, so the port stays 1752 and only a log entry
                            // records the error.
                            Params.mSMDRPort = Convert.ToInt32(pvalue.Substring(colonpos + 1));
                        } catch (Exception ex)
                        {
                            Log.Info("Error parsing SMDR host:port");
                            Log.Exception(ex);
                        }
                    }
                }


                // Stored as the raw parameter text, with no parsing or checks.
                Params.mIntercom = root.GetParameterByName("INTERCOM").Value;


                Log.Info("Retrieved params from Configuration Service ");
                Log.Info("  Processing Mode = " + Params.mServiceProcessingMode);
                Log.Info("  Output to DB = " + Params.mbOutputToDB.ToString());
                Log.Info("  CDR enable = " + Params.CDREnable.ToString());
                Log.Info("  Weekly Logs = " + Params.mbWeeklyLogs.ToString());
                Log.Info("  Iteration Interval = " + Params.mServiceIterationInterval.ToString());
                Log.Info("  Output Template = " + Params.msOutputTemplate);
                Log.Info("  Per Call Output Template = " + Params.msPerCallOutputTemplate);
                Log.Info("  Socket Output Template = " + Params.msSocketTemplate);
                Log.Info("  Listen Socket Output Template = " + Params.msListenSocketTemplate);
                Log.Info("  SMDRHOSTPORT = " + Params.mSMDRHost + ":" + Params.mSMDRPort.ToString());
            }
            catch (Exception ex)
            {
                Log.Error("Error getting [CallHistoryService] params from Configuration Service");
                Log.Exception(ex);
                return false;
            }
            return true;
        }
    }
}
