using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>
    /// Base of every template: a file under &lt;CommonAppData&gt;/&lt;TemplatesPath&gt;/&lt;subfolder&gt;. The document
    /// element holds name, description, url and picture; the derived classes read data/device.
    /// The static Get…Templates methods are the only way templates are created.
    /// </summary>
    public class Template
    {
        protected PhoneSystem _phonesystem;
        private string _templateFilename;
        private string _subfolder;
        private string _name;
        private string _description;
        private string _url;
        private string _picture;

        static readonly Dictionary<string, PhoneTemplate[]> _phoneTemplCache = new Dictionary<string, PhoneTemplate[]>();

        public string Name { get { return _name; } }
        public string Description { get { return _description; } }
        public string URL { get { return _url; } }
        public string Picture { get { return _picture; } }
        /// <summary>The file name inside the template's subfolder, as stored in Gateway/PhoneDevice.TemplateFilename.</summary>
        public string TemplateFilename { get { return _templateFilename; } }

        protected Template(PhoneSystem phonesystem, string Filename, string subfolder, XmlDocument doc)
        {
            _phonesystem = phonesystem;
            _templateFilename = Filename;
            _subfolder = subfolder;
            Initialize();
            LoadFromXml(doc);
        }

        protected virtual void Initialize()
        {
            _name = "";
            _description = "";
            _url = "";
            _picture = "";
        }

        protected virtual void LoadFromXml(XmlDocument doc)
        {
            _name = ChildText(doc, "name", Path.GetFileNameWithoutExtension(_templateFilename));
            _description = ChildText(doc, "description", "");
            _url = ChildText(doc, "url", "");
            _picture = ChildText(doc, "picture", "");
        }

        static string ChildText(XmlDocument doc, string name, string def)
        {
            XmlNode n = doc.DocumentElement.SelectSingleNode(name);
            return n == null ? def : n.InnerText.Trim();
        }

        /// <summary>Folder of the templates below the data folder.</summary>
        public static string TemplatesPath
        {
            get { return Path.Combine("Data", "Templates"); }
        }

        /// <summary>
        /// The product's data folder: the install folder of this tenant (GenericUtilsNet's
        /// GlobalProperties, registry value AppPath), else the machine's common application data
        /// folder.
        /// </summary>
        public static string CommonAppData
        {
            get
            {
                string appPath = GenericUtilsNet.GlobalProperties.AppDataPath;
                if (!string.IsNullOrEmpty(appPath))
                    return appPath;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA");
            }
        }

        /// <summary>
        /// Callers pass either the data folder (the subfolder is then looked up under TemplatesPath)
        /// or the subfolder itself.
        /// </summary>
        static string FolderOf(string path, string subfolder)
        {
            string full = Path.Combine(Path.Combine(path, TemplatesPath), subfolder);
            return Directory.Exists(full) ? full : path;
        }

        delegate T Creator<T>(string filename, XmlDocument doc);

        static T[] Load<T>(string path, string subfolder, Creator<T> create, IComparer<T> comparer)
        {
            List<T> result = new List<T>();
            string folder = FolderOf(path, subfolder);
            if (!Directory.Exists(folder))
                return result.ToArray();
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                // A file that is no template (bad XML, unknown values) is left out of the list.
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(file);
                    result.Add(create(Path.GetFileName(file), doc));
                }
                catch (Exception)
                {
                }
            }
            result.Sort(comparer);
            return result.ToArray();
        }

        public static VoipProviderTemplate[] GetVoipProviderTemplates(PhoneSystem ps, string path)
        {
            return Load<VoipProviderTemplate>(path, "provider", delegate(string f, XmlDocument d) { return new VoipProviderTemplate(ps, f, d); }, new Comparer());
        }

        public static GatewayTemplate[] GetGatewayTemplates(PhoneSystem ps, string path)
        {
            return Load<GatewayTemplate>(path, "gateway", delegate(string f, XmlDocument d) { return new GatewayTemplate(ps, f, d); }, new Comparer());
        }

        /// <summary>Phone templates are read once per folder; ClearPhoneTemplCache drops the copies.</summary>
        public static PhoneTemplate[] GetPhoneTemplates(PhoneSystem ps, string path)
        {
            string folder = FolderOf(path, "phones");
            lock (_phoneTemplCache)
            {
                PhoneTemplate[] result;
                if (!_phoneTemplCache.TryGetValue(folder, out result))
                {
                    result = Load<PhoneTemplate>(folder, "phones", delegate(string f, XmlDocument d) { return new PhoneTemplate(ps, f, d); }, new Comparer());
                    _phoneTemplCache[folder] = result;
                }
                return result;
            }
        }

        public static void ClearPhoneTemplCache()
        {
            lock (_phoneTemplCache)
                _phoneTemplCache.Clear();
        }

        /// <summary>True when the template file exists and holds a device configuration text.</summary>
        public static bool HasConfiguraion(string templateFile, Gateway gateway)
        {
            return ConfigurationText(templateFile) != null;
        }

        static string ConfigurationText(string templateFile)
        {
            if (!File.Exists(templateFile))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(templateFile);
            XmlNode n = doc.DocumentElement.SelectSingleNode("data/device/deviceconfig");
            return n == null || n.InnerText.Trim().Length == 0 ? null : n.InnerText;
        }

        public static string ProcessConfiguration(string appPath, Gateway gateway, string mask, string ip)
        {
            return ProcessConfiguration(appPath, gateway, mask, ip, null);
        }

        /// <summary>
        /// Fills the gateway template's deviceconfig text (%%IP%%, %%MASK%%, %%HOST%%, %%PORT%%,
        /// %%NAME%% and the chosen variables, keyed by their %%name%%) and writes it to
        /// &lt;appPath&gt;/Data/Temp/&lt;deviceconfig filename or gateway name&gt;. Returns that path, "" on failure.
        /// </summary>
        public static string ProcessConfiguration(string appPath, Gateway gateway, string mask, string ip, Dictionary<string, string> vars)
        {
            try
            {
                string templateFile = Path.Combine(Path.Combine(Path.Combine(appPath, TemplatesPath), "gateway"), gateway.TemplateFilename);
                string text = ConfigurationText(templateFile);
                if (text == null)
                    return string.Empty;
                Dictionary<string, string> values = new Dictionary<string, string>();
                values["%%IP%%"] = ip;
                values["%%MASK%%"] = mask;
                values["%%HOST%%"] = gateway.Host;
                values["%%PORT%%"] = gateway.Port.ToString();
                values["%%NAME%%"] = gateway.Name;
                Dictionary<string, string> choices = vars ?? gateway.VariableChoices;
                if (choices != null)
                    foreach (KeyValuePair<string, string> kv in choices)
                        values[kv.Key] = kv.Value;
                foreach (KeyValuePair<string, string> kv in values)
                    text = text.Replace(kv.Key, kv.Value ?? string.Empty);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(templateFile);
                XmlAttribute fn = doc.DocumentElement.SelectSingleNode("data/device/deviceconfig/@filename") as XmlAttribute;
                string name = fn != null && fn.Value != "" ? fn.Value : gateway.Name + ".cfg";
                string dir = Path.Combine(Path.Combine(appPath, "Data"), "Temp");
                Directory.CreateDirectory(dir);
                string outFile = Path.Combine(dir, Path.GetFileName(name));
                File.WriteAllText(outFile, text);
                return outFile;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
