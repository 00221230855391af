using System;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>The SetFieldFromXml overloads for numbers and flags (the string one is in GatewayTemplate.cs).</summary>
    public partial class GatewayTemplate
    {
        protected void SetFieldFromXml(XmlNode n, ref int Field, ref FieldStatusType StatusType)
        {
            if (n != null)
            {
                Field = Convert.ToInt32(n.InnerText.Trim());
                SetFieldStatusFromXml(n, out StatusType);
            }
        }

        protected void SetFieldFromXml(XmlNode n, ref UInt16 Field, ref FieldStatusType StatusType)
        {
            if (n != null)
            {
                Field = Convert.ToUInt16(n.InnerText.Trim());
                SetFieldStatusFromXml(n, out StatusType);
            }
        }

        /// <summary>"1", "true", "yes" and "on" (any case) are true, everything else false.</summary>
        protected void SetFieldFromXml(XmlNode n, ref bool Field, ref FieldStatusType StatusType)
        {
            if (n != null)
            {
                string v = n.InnerText.Trim().ToLower();
                Field = v == "1" || v == "true" || v == "yes" || v == "on";
                SetFieldStatusFromXml(n, out StatusType);
            }
        }
    }
}
