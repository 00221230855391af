/*
 * Starts the voicemail scanning Windows service. It first takes the log file name and level from
 * an INI file, falling back to fixed defaults, and sets up the logger. It then constructs the
 * service and hands it to ServiceBase.Run. If the service constructor throws, the exception is
 * logged and the process exits without running a service.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using GenericUtilsNet;
using LoggerNet;

namespace VoiceMailScanner
{
    static class Program
    {
        static void Main()
        {
            string logfile = "";
            string commonpath = "";
            int level;

            try
            {
                // If this throws, commonpath stays empty and the log path built below becomes
                // relative.
                commonpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA\\");
                string inipath = Path.GetFullPath(Path.Combine(commonpath, "Bin\\BRIVOLIALogger.ini"));
                IniFile inifile = new IniFile(inipath);
                logfile = inifile.IniReadValue("VoiceBoxManager\\Logger\\Outputs\\LogFile", "File");
                level = Convert.ToInt32(inifile.IniReadValue("VoiceBoxManager\\Logger\\Outputs\\LogFile", "Level"));
            }
            catch
            {
                logfile = "BRIVOLIAVoiceBoxManager.log";
                level = 65535;
            }

            // Only the file name from the INI value is kept; the directory is always forced to
            // Data\Logs under the common path.
            logfile = commonpath + "Data\\Logs\\" + Path.GetFileName(logfile);
            Log.Init(logfile, Log.Severity.All, 65535);
            Log.SetSeverityLevel(Log.Severity.All, level);
            Log.Info("Attempting to start service..");

            ServiceBase[] ServicesToRun;
            Service1 service = null;
            try
            {
                service = new Service1();
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }

            if (service != null)
            {
                ServicesToRun = new ServiceBase[] { service };
                // Run blocks until the service stops, so the exit message is written afterwards.
                ServiceBase.Run(ServicesToRun);
            }
            else
                Log.Info("Could not create VM Service.");

            Log.Info("VMailScanner process exiting.");
        }
    }

    public struct sSmtp
    {
        public string host;
        public string user;
        public string pass;
        public string sender;
        public int port;
        /// <summary>
        /// Equality compares all five fields; GetSMTPSettings uses it to detect changed mail
        /// settings.
        /// </summary>
        public static bool operator ==(sSmtp me, sSmtp o)
        { return (o.host == me.host && o.port == me.port && o.user == me.user && o.pass == me.pass && o.sender == me.sender); }
        public static bool operator !=(sSmtp me, sSmtp o)
        { return (o.host != me.host || o.port != me.port || o.user != me.user || o.pass != me.pass || o.sender != me.sender); }
    };
    
    // Bunch of functions to ease the 'backoff' logic when polling objmodel to see 
    // if we are talking to Config Server (the PBX is alive)
    class Delay
    {
        int _val;
        int _min;
        int _max;
        int _delay;
        public Delay()	{ _val = _min = _max = 0; _delay = 1000; }
        /// <summary>
        /// With bounds 15000..30000, a positive step from 0 clamps _val up to 15000 and returns
        /// that. Each further failure adds 1000, up to 30000. A negative step always returns _min
        /// as the delay, while _val only drops by the step.
        /// </summary>
        public void modify(int v)
        {
            _val += v;
            if (_val < _min)
                _val = _min;
            else if (_val > _max)
                _val = _max;

            if (v < 0)
                _delay = _min;
            else
                _delay = _val;
        }
        public void setBounds(int min, int max)
        {
            _min = min;
            _max = max;
        }
        public int get()
        { return _delay; }
    }

}
