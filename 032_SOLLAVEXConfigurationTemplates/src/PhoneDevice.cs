using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>
    /// The console's (034) provisioning data of one phone beside the configuration server: its
    /// BLF keys and codec priorities, kept per extension in
    /// &lt;CommonAppData&gt;/Data/PhoneDevices/&lt;extension&gt;.xml (phonedevice/blfs/blf[@no,@id,@type,@typeid]
    /// with the value as text, phonedevice/codecs/codec[@no,@name,@rfcname]).
    /// </summary>
    public static class PhoneDevice
    {
        public enum BLFType
        {
            Undefined, BLF, SharedPark, SpeedDial, CustomSpeedDial, QueueLogin, Profiles, SharedParking,
            QueueLoginLogout, ProfileChange, BlfQueueChanServeCallExt, BlfExtension, BlfCombo, BlfAppLink, BlfTypeHuntGroupLogIn
        }

        /// <summary>One programmable key: its type, the number or code it dials and its ID.</summary>
        public class BLF
        {
            public BLFType Type = BLFType.BLF;
            public string BLFValue = string.Empty;
            public string BLFID = string.Empty;
            public string Number = string.Empty;
        }

        /// <summary>A codec a phone template offers for one priority slot.</summary>
        public class CodecPriority
        {
            public string Name;
            public string RFCName;

            public CodecPriority(string name, string rfcName)
            {
                Name = name;
                RFCName = rfcName;
            }

            public string DisplayText { get { return Name; } }
        }

        public class LocalPhoneDevice
        {
            public const string PhDevNode = "phonedevice";
            public const string BLFsNode = "blfs";
            public const string BLFNode = "blf";
            public const string BLFNoAttr = "no";
            public const string BLFIDAttr = "id";
            public const string BlfTypeAttr = "type";
            public const string BlfTypeAttrID = "typeid";

            static readonly Dictionary<int, LocalPhoneDevice> cache = new Dictionary<int, LocalPhoneDevice>();

            public readonly Dictionary<string, BLF> BLFS = new Dictionary<string, BLF>();
            public readonly Dictionary<string, CodecPriority> Codecs = new Dictionary<string, CodecPriority>();
            public string FileName;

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
                dev.FileName = ext.Number + ".xml";
                string path = Path.Combine(PhDevConfigPath, dev.FileName);
                if (File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(path);
                    foreach (XmlElement n in doc.SelectNodes(PhDevNode + "/" + BLFsNode + "/" + BLFNode))
                    {
                        BLF blf = new BLF();
                        blf.BLFID = n.GetAttribute(BLFIDAttr);
                        blf.BLFValue = n.InnerText;
                        try { blf.Type = (BLFType)Enum.Parse(typeof(BLFType), n.GetAttribute(BlfTypeAttr)); }
                        catch (ArgumentException) { blf.Type = BLFType.Undefined; }
                        dev.BLFS[n.GetAttribute(BLFNoAttr)] = blf;
                    }
                    foreach (XmlElement n in doc.SelectNodes(PhDevNode + "/codecs/codec"))
                        dev.Codecs[n.GetAttribute("no")] = new CodecPriority(n.GetAttribute("name"), n.GetAttribute("rfcname"));
                }
                lock (cache)
                    cache[ext.GetHashCode()] = dev;
                return dev;
            }

            /// <summary>Deletes a device file; hashCode names the cached copy to drop (-1: all).</summary>
            public static void DeleteFile(string fileName, int hashCode)
            {
                string path = Path.Combine(PhDevConfigPath, Path.GetFileName(fileName ?? ""));
                if (File.Exists(path))
                    File.Delete(path);
                lock (cache)
                {
                    if (hashCode == -1)
                        cache.Clear();
                    else
                        cache.Remove(hashCode);
                }
            }

            public void Save(Extension ext, string mac)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(PhDevNode);
                root.SetAttribute("extension", ext.Number);
                root.SetAttribute("mac", mac);
                doc.AppendChild(root);
                XmlElement blfs = doc.CreateElement(BLFsNode);
                root.AppendChild(blfs);
                foreach (KeyValuePair<string, BLF> kv in BLFS)
                {
                    XmlElement n = doc.CreateElement(BLFNode);
                    n.SetAttribute(BLFNoAttr, kv.Key);
                    n.SetAttribute(BLFIDAttr, kv.Value.BLFID);
                    n.SetAttribute(BlfTypeAttr, kv.Value.Type.ToString());
                    n.SetAttribute(BlfTypeAttrID, ((int)kv.Value.Type).ToString());
                    n.InnerText = kv.Value.BLFValue;
                    blfs.AppendChild(n);
                }
                XmlElement codecs = doc.CreateElement("codecs");
                root.AppendChild(codecs);
                foreach (KeyValuePair<string, CodecPriority> kv in Codecs)
                {
                    XmlElement n = doc.CreateElement("codec");
                    n.SetAttribute("no", kv.Key);
                    n.SetAttribute("name", kv.Value.Name);
                    n.SetAttribute("rfcname", kv.Value.RFCName);
                    codecs.AppendChild(n);
                }
                Directory.CreateDirectory(PhDevConfigPath);
                FileName = ext.Number + ".xml";
                doc.Save(Path.Combine(PhDevConfigPath, FileName));
            }
        }
    }
}
