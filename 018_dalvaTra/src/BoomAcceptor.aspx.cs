/*
 * Serves the BoomAcceptor.vxml template uncached, after setting the timeout of the prompt in the
 * field named cfm from the BMACCEPTTOUT parameter. If that prompt is absent, the template goes out
 * exactly as loaded.
 */
using System;
using System.Xml;

public partial class BoomAcceptor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        XmlDocument doc = new XmlDocument();
        PrepareStartPage(doc);
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.BufferOutput = true;
        Response.AddHeader("Connection", "close");
        doc.Save(Response.OutputStream);
    }

    private void PrepareStartPage(XmlDocument doc)
    {
        doc.Load(Request.PhysicalApplicationPath + "BoomAcceptor.vxml");
        XmlNode ff_prompt = doc.SelectSingleNode("/vxml/form/field[@name='cfm']/prompt");
        if(ff_prompt != null)
        {
            try
            {
                SOLLAVEX.Configuration.Parameter mto = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("BMACCEPTTOUT");
                // A value of 30 becomes "30s". Any failure here is swallowed, and the template's
                // own timeout stays.
                ff_prompt.Attributes["timeout"].Value = mto.Value.ToString()+"s";
            }
            catch {}
        }
    }
}
