using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace _welriRen
{
    /// <summary>The two choices of the ConfigurationOptions page.</summary>
    public enum ConfigurationOption
    {
        NEW_CONFIG = 0,
        RESTORE_DB = 1
    }

    /// <summary>
    /// One prompt of a prompt set file (set/prompts/prompt): its code (attribute id), its sound
    /// file (attribute filename) and its transcription (attribute transcription, else the text).
    /// </summary>
    internal class Prompt
    {
        internal string PromptCode;
        internal string Transcription;
        internal string PromptFile;

        internal Prompt(XmlNode node)
        {
            PromptCode = Attr(node, "id");
            PromptFile = Attr(node, "filename");
            Transcription = node.Attributes["transcription"] != null ? node.Attributes["transcription"].Value : node.InnerText.Trim();
        }

        static string Attr(XmlNode node, string name)
        {
            return node.Attributes[name] == null ? string.Empty : node.Attributes[name].Value;
        }
    }

    /// <summary>The fields of the online registration form.</summary>
    internal class _RegistrationData
    {
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Email = string.Empty;
        public string Telephone = string.Empty;
        public string Company = string.Empty;
        public string Product = string.Empty;
    }

    /// <summary>A list entry that shows its text and carries a code.</summary>
    internal class _ListItem
    {
        public string Text;
        public string Value;

        public _ListItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>Random passwords of letters and digits.</summary>
    internal static class RandomPassword
    {
        const string Chars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        public static string Generate(int length)
        {
            byte[] bytes = new byte[length];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            StringBuilder sb = new StringBuilder(length);
            foreach (byte b in bytes)
                sb.Append(Chars[b % Chars.Length]);
            return sb.ToString();
        }
    }

    /// <summary>Edits the IVR scripts the wizard fills in.</summary>
    internal static class xmlFile
    {
        /// <summary>
        /// Sets the text of the element whose id attribute is nodeId; a missing file or element
        /// leaves everything as it is.
        /// </summary>
        public static void ReplaceXMLValue(string path, string nodeId, string value)
        {
            if (!File.Exists(path))
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode(string.Format("//*[@id='{0}']", nodeId));
            if (node == null)
                return;
            node.InnerText = value;
            doc.Save(path);
        }
    }

    /// <summary>
    /// Static INI access for the wizard, through GenericUtilsNet's managed reader/writer (the
    /// kernel32 profile functions are missing on Mono).
    /// </summary>
    internal static class IniFile
    {
        public static string GetKeyValue(string Section, string KeyName, string FileName)
        {
            return new GenericUtilsNet.IniFile(FileName).IniReadValue(Section, KeyName);
        }

        public static void WriteValue(string Section, string KeyName, string KeyValue, string FileName)
        {
            new GenericUtilsNet.IniFile(FileName).IniWriteValue(Section, KeyName, KeyValue);
        }
    }
}
