// Stands in for the phone system's provisioning writer (SOLLAVEX.Configuration.Provisioning), which the
// setup wizard (011) calls for each new extension: it writes the file a phone fetches at start-up.
using System.IO;
using System.Text;

namespace SOLLAVEX.Configuration.Provisioning
{
    public static class ProvisioningWriter
    {
        /// <summary>
        /// Writes &lt;path&gt;/&lt;device.ProvisioningFilename&gt;.xml: the extension's SIP account and the
        /// device's MAC, interface and phone template. (template is the phone template the device
        /// was made from; its file name is also on the device.)
        /// </summary>
        public static void WriteProvisioningFile(string path, Extension ext, PhoneDevice device, object template)
        {
            Write(path, device.ProvisioningFilename, ext, string.Format("  <device mac=\"{0}\" interface=\"{1}\" template=\"{2}\" />\n",
                Esc(device.MAC), Esc(device.Interface), Esc(device.TemplateFilename)));
        }

        /// <summary>Writes &lt;path&gt;/&lt;number&gt;.xml for the assistant softphone of an extension without a phone.</summary>
        public static void Provision3CXAssistPhone(string path, Extension ext)
        {
            Write(path, ext.Number, ext, "");
        }

        static void Write(string path, string name, Extension ext, string device)
        {
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, name + ".xml"), string.Format(
                "<provisioning>\n  <extension number=\"{0}\" authid=\"{1}\" authpassword=\"{2}\" firstname=\"{3}\" lastname=\"{4}\" />\n{5}</provisioning>\n",
                Esc(ext.Number), Esc(ext.AuthID), Esc(ext.AuthPassword), Esc(ext.FirstName), Esc(ext.LastName), device), Encoding.UTF8);
        }

        static string Esc(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }
    }
}
