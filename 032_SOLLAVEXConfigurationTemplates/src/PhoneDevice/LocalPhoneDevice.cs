using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration.Templates.PhoneDevice
{
    /// <summary>
    /// Kind of a programmable phone key. The screens name the kinds in three ways (the key editor,
    /// the more-keys editor and the backup of key files); each name stands for one kind.
    /// </summary>
    public enum BLFType
    {
        Undefined = -1,
        BLF = 0, BlfExtension = 0,
        SharedParking = 1, SharedPark = 1, BlfQueueChanServeCallExt = 1,
        SpeedDial = 2, BlfCombo = 2,
        CustomSpeedDial = 3,
        QueueLoginLogout = 4, QueueLogin = 4, BlfTypeHuntGroupLogIn = 4,
        ProfileChange = 5, Profiles = 5, BlfAppLink = 5,
    }

    /// <summary>One programmable key: its slot number, kind, target and the object id behind it.</summary>
    public class BLF
    {
        public string Number = string.Empty;
        public BLFType Type = BLFType.BLF;
        public string BLFValue = string.Empty;
        public string BLFID = "-1";

        /// <summary>The slot as a number (0 when not numeric).</summary>
        public int BlfNumber
        {
            get { int n; return int.TryParse(Number, out n) ? n : 0; }
        }

        /// <summary>The number the key points at.</summary>
        public string Dn
        {
            get { return BLFValue; }
        }
    }

    /// <summary>A codec choice of a phone template with its priority slot.</summary>
    public class CodecPriority
    {
        public string DisplayText = string.Empty;
        public string Value = string.Empty;

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>
    /// The provisioning data the console keeps per extension's phone (keys and codecs), in one XML
    /// file per extension under PhDevConfigPath, cached by extension.
    /// </summary>
    public class LocalPhoneDevice
    {
        public const string PhDevNode = "phonedevice";
        public const string BLFsNode = "blfs";
        public const string BLFNode = "blf";
        public const string CodecsNode = "codecs";
        public const string CodecNode = "codec";
        public const string BLFNoAttr = "number";
        public const string BlfTypeAttr = "type";
        public const string BlfTypeAttrID = "typeid";
        public const string BLFIDAttr = "id";
        public const string BLFValueAttr = "value";

        private static readonly Dictionary<int, LocalPhoneDevice> cache = new Dictionary<int, LocalPhoneDevice>();

        public Dictionary<string, BLF> BLFS = new Dictionary<string, BLF>();
        public Dictionary<string, CodecPriority> Codecs = new Dictionary<string, CodecPriority>();
        public string FileName;
        private int _extHash;

        public static string PhDevConfigPath
        {
            get { return Path.Combine(Path.Combine(Template.CommonAppData, "Data"), "PhoneDevices"); }
        }

        public static LocalPhoneDevice GetPhoneDeviceFromCache(Extension ext)
        {
            LocalPhoneDevice dev;
            lock (cache)
                return cache.TryGetValue(ext.GetHashCode(), out dev) ? dev : null;
        }

        /// <summary>Reads the extension's file (an empty device when there is none) and caches it.</summary>
        public static LocalPhoneDevice GetPhoneDevice(Extension ext)
        {
            LocalPhoneDevice dev = new LocalPhoneDevice();
            dev.FileName = string.Format("phdev_{0}.xml", ext.Number);
            dev._extHash = ext.GetHashCode();
            string path = Path.Combine(PhDevConfigPath, dev.FileName);
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.SelectNodes(PhDevNode + "/" + BLFsNode + "/" + BLFNode))
                {
                    BLF blf = new BLF();
                    blf.Number = Attr(node, BLFNoAttr);
                    blf.Type = (BLFType)Enum.Parse(typeof(BLFType), Attr(node, BlfTypeAttr));
                    blf.BLFID = Attr(node, BLFIDAttr);
                    blf.BLFValue = Attr(node, BLFValueAttr);
                    dev.BLFS[blf.Number] = blf;
                }
                foreach (XmlNode node in doc.SelectNodes(PhDevNode + "/" + CodecsNode + "/" + CodecNode))
                {
                    CodecPriority codec = new CodecPriority();
                    codec.DisplayText = Attr(node, "text");
                    codec.Value = Attr(node, BLFValueAttr);
                    dev.Codecs[Attr(node, "key")] = codec;
                }
            }
            lock (cache)
                cache[dev._extHash] = dev;
            return dev;
        }

        private static string Attr(XmlNode node, string name)
        {
            return node.Attributes[name] == null ? string.Empty : node.Attributes[name].Value;
        }

        /// <summary>Deletes the device file and drops the cached device of the extension (hash -1: none).</summary>
        public static void DeleteFile(string fileName, int extHash)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string path = Path.Combine(PhDevConfigPath, Path.GetFileName(fileName));
                if (File.Exists(path))
                    File.Delete(path);
            }
            lock (cache)
                cache.Remove(extHash);
        }

        /// <summary>Writes the device file of the extension's phone (MAC kept with it).</summary>
        public void Save(Extension ext, string mac)
        {
            MAC = mac;
            Save();
        }

        public string MAC = string.Empty;

        public void Save()
        {
            Directory.CreateDirectory(PhDevConfigPath);
            using (XmlTextWriter writer = new XmlTextWriter(Path.Combine(PhDevConfigPath, FileName), System.Text.Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement(PhDevNode);
                writer.WriteAttributeString("mac", MAC ?? string.Empty);
                writer.WriteStartElement(BLFsNode);
                foreach (BLF blf in BLFS.Values)
                {
                    writer.WriteStartElement(BLFNode);
                    writer.WriteAttributeString(BLFNoAttr, blf.Number);
                    writer.WriteAttributeString(BlfTypeAttr, blf.Type.ToString());
                    writer.WriteAttributeString(BlfTypeAttrID, ((int)blf.Type).ToString());
                    writer.WriteAttributeString(BLFIDAttr, blf.BLFID);
                    writer.WriteAttributeString(BLFValueAttr, blf.BLFValue);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteStartElement(CodecsNode);
                foreach (KeyValuePair<string, CodecPriority> codec in Codecs)
                {
                    writer.WriteStartElement(CodecNode);
                    writer.WriteAttributeString("key", codec.Key);
                    writer.WriteAttributeString("text", codec.Value.DisplayText);
                    writer.WriteAttributeString(BLFValueAttr, codec.Value.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
