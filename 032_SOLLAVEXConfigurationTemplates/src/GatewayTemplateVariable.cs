using System.Collections.Generic;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>
    /// A data/device/variable element of a gateway template: its name (the %%key%% replaced in the
    /// device configuration), title, info and option choices.
    /// </summary>
    public class GatewayTemplateVariable
    {
        private string _name;
        private string _title;
        private string _info;
        private StringPair[] _options;

        public string Name { get { return _name; } }
        public string Title { get { return _title; } }
        public string Info { get { return _info; } }
        public StringPair[] Options { get { return _options; } }

        internal GatewayTemplateVariable(PhoneSystem phonesystem, string name, XmlNode node)
        {
            _name = name;
            XmlNode n = node.SelectSingleNode("title");
            _title = n == null ? name : n.InnerText;
            n = node.SelectSingleNode("info");
            _info = n == null ? "" : n.InnerText;
            List<StringPair> options = new List<StringPair>();
            foreach (XmlNode o in node.SelectNodes("option"))
                options.Add(new StringPair(o.Attributes["value"] == null ? o.InnerText : o.Attributes["value"].Value, o.InnerText));
            _options = options.ToArray();
        }
    }

    /// <summary>A name/value pair of a template (variable options, phone language variables).</summary>
    public class StringPair
    {
        public string Name;
        public string Value;

        public StringPair(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
