using System.IO;
using System.Text;
using System.Xml;
using SOLLAVEX.Configuration.Templates;

namespace SOLLAVEX.Configuration.Provisioning
{
    /// <summary>
    /// Writes an extension's phone provisioning file into the provisioning folder: the phone
    /// template's "content" text with the extension's values put in for the %%variables%% (console
    /// 034 and setup wizard 011). Phones without a device get the assistant (softphone) file.
    /// </summary>
    public static class ProvisioningWriter
    {
        /// <summary>
        /// Writes the file for the phone (named after its MAC, or the device's provisioning file
        /// name) and returns the file name written.
        /// </summary>
        public static string WriteProvisioningFile(string provisioningPath, Extension ext, PhoneDevice device, PhoneTemplate template)
        {
            string fileName = !string.IsNullOrEmpty(device.ProvisioningFilename) ? device.ProvisioningFilename
                : (device.MAC ?? ext.Number).ToLowerInvariant() + ".cfg";
            XmlNode content = template.Document == null ? null : template.Document.DocumentElement.SelectSingleNode("content");
            string text = content == null ? string.Empty : content.InnerText;
            Write(provisioningPath, fileName, Fill(text, ext, device.MAC));
            device.ProvisioningFilename = fileName;
            return fileName;
        }

        /// <summary>Writes the assistant's file (assistant_&lt;number&gt;.xml) with the extension's account.</summary>
        public static string Provision3CXAssistPhone(string provisioningPath, Extension ext)
        {
            string fileName = string.Format("assistant_{0}.xml", ext.Number);
            string text = Fill("<account><extension>%%extension%%</extension><authid>%%authid%%</authid>" +
                "<authpassword>%%authpassword%%</authpassword><displayname>%%displayname%%</displayname></account>", ext, string.Empty);
            Write(provisioningPath, fileName, text);
            return fileName;
        }

        private static string Fill(string text, Extension ext, string mac)
        {
            return text.Replace("%%extension%%", ext.Number)
                .Replace("%%authid%%", ext.AuthID)
                .Replace("%%authpassword%%", ext.AuthPassword)
                .Replace("%%displayname%%", (ext.FirstName + " " + ext.LastName).Trim())
                .Replace("%%mac%%", mac ?? string.Empty);
        }

        private static void Write(string provisioningPath, string fileName, string text)
        {
            Directory.CreateDirectory(provisioningPath);
            File.WriteAllText(Path.Combine(provisioningPath, fileName), text, Encoding.UTF8);
        }
    }
}
