using System.Collections.Generic;
using System.Xml;
using SOLLAVEX.Configuration.Templates.PhoneDevice;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>
    /// The phone template's choices the console's provisioning screen offers: the phone languages
    /// (each a set of template variables) and the codecs per priority slot, read from the
    /// template's languages/language[@name]/variable and codecs/priority[@id]/codec elements.
    /// </summary>
    public partial class PhoneTemplate
    {
        /// <summary>Language name to the variables (name, value) it sets; null when the template has none.</summary>
        public Dictionary<string, List<StringPair>> LangNameToVars
        {
            get
            {
                if (_doc == null || _doc.DocumentElement.SelectSingleNode("languages") == null)
                    return null;
                Dictionary<string, List<StringPair>> langs = new Dictionary<string, List<StringPair>>();
                foreach (XmlNode lang in _doc.DocumentElement.SelectNodes("languages/language[@name]"))
                {
                    List<StringPair> vars = new List<StringPair>();
                    foreach (XmlNode v in lang.SelectNodes("variable[@name]"))
                        vars.Add(new StringPair(v.Attributes["name"].Value, v.Attributes["value"] == null ? v.InnerText : v.Attributes["value"].Value));
                    langs[lang.Attributes["name"].Value] = vars;
                }
                return langs;
            }
        }

        /// <summary>Priority slot ("1".."4") to the codecs it may take, in template order.</summary>
        public Dictionary<string, List<CodecPriority>> CodecPrToCodecs
        {
            get
            {
                Dictionary<string, List<CodecPriority>> slots = new Dictionary<string, List<CodecPriority>>();
                if (_doc == null)
                    return slots;
                foreach (XmlNode priority in _doc.DocumentElement.SelectNodes("codecs/priority[@id]"))
                {
                    List<CodecPriority> codecs = new List<CodecPriority>();
                    foreach (XmlNode c in priority.SelectNodes("codec"))
                    {
                        CodecPriority codec = new CodecPriority();
                        codec.DisplayText = c.Attributes["name"] == null ? c.InnerText : c.Attributes["name"].Value;
                        codec.Value = c.Attributes["value"] == null ? c.InnerText : c.Attributes["value"].Value;
                        codecs.Add(codec);
                    }
                    slots[priority.Attributes["id"].Value] = codecs;
                }
                return slots;
            }
        }
    }
}
