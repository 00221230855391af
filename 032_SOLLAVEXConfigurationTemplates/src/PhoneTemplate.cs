using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>A phone provisioning template from the "phones" subfolder; Name is the phone model.</summary>
    public partial class PhoneTemplate : Template
    {
        private XmlDocument _doc;

        /// <summary>The template's file name in the phones folder.</summary>
        public string ActualFileName { get { return TemplateFilename; } }

        /// <summary>The template document as last read.</summary>
        public XmlDocument Document { get { return _doc; } }

        /// <summary>Codecs offered per priority slot (codecs/priority[@no]/codec[@name,@rfcname]).</summary>
        public Dictionary<string, List<PhoneDevice.CodecPriority>> CodecPrToCodecs = new Dictionary<string, List<PhoneDevice.CodecPriority>>();

        /// <summary>Variables per phone language (languages/language[@name]/variable[@name]).</summary>
        public Dictionary<string, List<StringPair>> LangNameToVars = new Dictionary<string, List<StringPair>>();

        internal PhoneTemplate(PhoneSystem phonesystem, string Filename, XmlDocument doc)
            : base(phonesystem, Filename, "phones", doc)
        {
            _doc = doc;
        }

        protected override void LoadFromXml(XmlDocument doc)
        {
            base.LoadFromXml(doc);
            CodecPrToCodecs = new Dictionary<string, List<PhoneDevice.CodecPriority>>();
            foreach (XmlElement p in doc.DocumentElement.SelectNodes("codecs/priority"))
            {
                List<PhoneDevice.CodecPriority> list = new List<PhoneDevice.CodecPriority>();
                foreach (XmlElement c in p.SelectNodes("codec"))
                    list.Add(new PhoneDevice.CodecPriority(c.GetAttribute("name"), c.GetAttribute("rfcname")));
                CodecPrToCodecs[p.GetAttribute("no")] = list;
            }
            LangNameToVars = new Dictionary<string, List<StringPair>>();
            foreach (XmlElement l in doc.DocumentElement.SelectNodes("languages/language"))
            {
                List<StringPair> vars = new List<StringPair>();
                foreach (XmlElement v in l.SelectNodes("variable"))
                    vars.Add(new StringPair(v.GetAttribute("name"), v.InnerText));
                LangNameToVars[l.GetAttribute("name")] = vars;
            }
        }

        /// <summary>
        /// Reads the template file again from &lt;path&gt;/&lt;TemplatesPath&gt;/phones (or from path itself);
        /// false when the file is gone or no longer loads.
        /// </summary>
        public bool Refresh(string path)
        {
            string file = Path.Combine(Path.Combine(Path.Combine(path, TemplatesPath), "phones"), TemplateFilename);
            if (!File.Exists(file))
                file = Path.Combine(path, TemplateFilename);
            if (!File.Exists(file))
                return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                Initialize();
                LoadFromXml(doc);
                _doc = doc;
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
