/*
 * Takes a snapshot of the settings once, in the constructor, from MainForm and Program. The fields
 * keep what those members returned then. Edits made on the pages afterwards therefore reach the
 * scripts only through a new instance.
 */
using System.IO;

namespace _welriRen
{
    /// <summary>
    /// The values DBCreator writes into the SQL scripts' @TAG@s, taken from the wizard pages
    /// when the save page starts.
    /// </summary>
    public class DBCreatorParams
    {
        public int ExtensionDigits;
        public string Version;
        public string Build;
        public string SmtpServer;
        public string SmtpPort;
        public string EmailAddress;
        public string AdminName;
        public string AdminPassword;
        public string InstallationPath;
        public string PromptPath;
        public string OperatorExt;
        public string SipDomain;
        public string LanguageCode;
        public string VoiceMailExt;

        public DBCreatorParams(MainForm main)
        {
            ExtensionDigits = main.ExtensionDigits;
            // Version and Build become empty strings rather than null when Program has none.
            Version = Program.Version ?? string.Empty;
            Build = Program.Build ?? string.Empty;
            SmtpServer = main.SmtpServer;
            SmtpPort = main.SmtpPort;
            EmailAddress = main.EmailAddress;
            AdminName = main.AdminUsername;
            AdminPassword = main.AdminPassword;
            InstallationPath = Program.GetInstallationPath();
            // The nested Path.Combine calls append Data, Ivr and Prompts to AppPath. On Windows,
            // an AppPath of C:\App gives C:\App\Data\Ivr\Prompts.
            PromptPath = Path.Combine(Path.Combine(Path.Combine(Utility.AppPath, "Data"), "Ivr"), "Prompts");
            OperatorExt = main.OperatorExtension;
            SipDomain = main.SipDomainServer;
            LanguageCode = main.LanguageCode;
            VoiceMailExt = main.VoiceMailExtension;
        }
    }
}
