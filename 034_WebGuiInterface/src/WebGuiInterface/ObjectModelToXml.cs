using System.Xml;
using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
    /// <summary>
    /// Writes the configuration for the support bundle: the system parameters and, per tenant, its
    /// numbers (extensions, lines, queues, ring groups, IVRs…) with their type and name. With
    /// namesOnly the parameter values are left out (passwords and keys stay out of the bundle).
    /// </summary>
    public class ObjectModelToXml
    {
        private readonly XmlTextWriter _writer;

        public ObjectModelToXml(XmlTextWriter writer)
        {
            _writer = writer;
        }

        public void Save(bool namesOnly)
        {
            PhoneSystem ps = PhoneSystem.Root;
            _writer.WriteStartElement("PhoneSystem");
            _writer.WriteStartElement("Parameters");
            foreach (Parameter prm in ps.GetParameters())
            {
                _writer.WriteStartElement("Parameter");
                _writer.WriteAttributeString("name", prm.Name);
                if (!namesOnly)
                    _writer.WriteAttributeString("value", prm.Value);
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();
            foreach (Tenant tenant in ps.GetTenants())
            {
                _writer.WriteStartElement("Tenant");
                foreach (DN dn in tenant.GetDN())
                {
                    _writer.WriteStartElement(dn.GetType().Name);
                    _writer.WriteAttributeString("number", dn.Number);
                    Extension ext = dn as Extension;
                    if (ext != null)
                        _writer.WriteAttributeString("name", (ext.FirstName + " " + ext.LastName).Trim());
                    _writer.WriteEndElement();
                }
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();
        }
    }
}
