// Stand-in for the phone system's licence reader (cmStatus.Licence). No licence can be had here: whatever file it is
// given, it answers unlicensed / free version, and nothing changes that.
namespace cmStatus
{
    public partial class Licence
    {
        /// <summary>Where the real reader keeps its state; not used by the stand-in.</summary>
        public void setRegistryPath(string path) { }

        /// <summary>No file is accepted as a licence.</summary>
        public bool LoadLicenceFile(string path) { return false; }

        public bool IsValid() { return false; }
        public bool IsEnabled() { return false; }
        public bool IsFreeVersion() { return true; }
        public bool IsDemoVersion() { return false; }

        /// <summary>Licence parameters: none are set.</summary>
        public string GetParam(string name) { return ""; }

        /// <summary>State of a licensed module: never licensed.</summary>
        public string GetModuleInfo(string module) { return "n/a"; }
    }
}
