using System;
using System.IO;
using cmStatus;
using GenericUtilsNet;
using LoggerNet;
using Sollavex.Assistant.Utilities;

namespace AssistantClient.Web.Utilities
{
    /// <summary>
    /// Reads the phone system's licence once at start-up and tells which assistant licence level it grants:
    /// Free unless a valid, non-free licence is loaded; CallCenter when the call-centre module (GENERIC2) is enabled.
    /// </summary>
    public class LHandler
    {
        private static readonly LHandler _root = new LHandler();
        private Licence _license;
        private bool _loaded;

        public static LHandler Root { get { return _root; } }

        public void LoadLicense()
        {
            try
            {
                _license = new Licence();
                _license.setRegistryPath(GlobalProperties.RegPath);
                _loaded = _license.LoadLicenceFile(Path.Combine(SollavexPaths.AppDataPath, "Bin/license/PbxLicense.bin"));
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred when loading license");
                Log.Exception(ex);
                _loaded = false;
            }
        }

        public bool HasLicense { get { return _loaded && _license.IsValid() && _license.IsEnabled(); } }

        public bool IsFreeVersion { get { return !HasLicense || _license.IsFreeVersion(); } }

        public MyPhoneLicense License
        {
            get
            {
                if (IsFreeVersion)
                    return MyPhoneLicense.Free;
                string module = _license.GetModuleInfo("GENERIC2");
                return module == "n/a" || module == "Expired" ? MyPhoneLicense.MyPhone : MyPhoneLicense.CallCenter;
            }
        }
    }
}
