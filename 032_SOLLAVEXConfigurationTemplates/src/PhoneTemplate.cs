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

        internal PhoneTemplate(PhoneSystem phonesystem, string Filename, XmlDocument doc)
            : base(phonesystem, Filename, "phones", doc)
        {
            _doc = doc;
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
