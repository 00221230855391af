/*
 * Builds the VoiceXML page for the forwarded-call dialog from the BoomCaller.vxml template.
 * PrepareStartPage loads the template and sets its hold-music var and the confirmation prompt's
 * timeout from system parameters. Page_Load then sends the result without caching.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using SOLLAVEX.Configuration;
using Parameter = SOLLAVEX.Configuration.Parameter;

// Vxml boom caller

public partial class BoomCaller : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        XmlDocument doc = new XmlDocument();
        PrepareStartPage(doc);

        // send output
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.BufferOutput = true;
        Response.AddHeader("Connection", "close");
        doc.Save(Response.OutputStream);
    }

    private void PrepareStartPage(XmlDocument doc)
    {
        doc.Load(Request.PhysicalApplicationPath + "BoomCaller.vxml");
        string sVar;
        Parameter param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVR_USEBK_MUSIC");
        Parameter promptPath = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVR_MOH_SOURCE");
        // The configured source is used only when IVR_USEBK_MUSIC is exactly "1" and
        // IVR_MOH_SOURCE is non-empty; otherwise the ONHOLD prompt path is used. Backslashes
        // become forward slashes, so "a\b.wav" becomes "a/b.wav".
        if (param != null && param.Value == "1" && promptPath != null && promptPath.Value != "")
        {
            sVar = promptPath.Value.Replace("\\", "/"); 
        }
        else
        {
            sVar = Utils.GetPrompt("ONHOLD").Replace("\\", "/");                        
        }
        // The template must contain a q_music var with an expr attribute; otherwise this line
        // throws.
        XmlNode setNode = doc.SelectSingleNode("/vxml/var[@name='q_music']");
        setNode.Attributes["expr"].Value = "'" + sVar + "'"; // quoted string
        XmlNode fieldNode = doc.SelectSingleNode("/vxml/form/field[@name='cfm']/prompt");
        if (fieldNode != null)
        {
            try
            {
                Parameter to = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("BMCALLTOUT");
                // BMCALLTOUT becomes a value in seconds, so "20" gives "20s". A missing parameter
                // or timeout attribute throws inside the try, and the template's timeout stays.
                fieldNode.Attributes["timeout"].Value = to.Value.ToString() + "s";
            }
            catch
            {
            }
        }
    }
}
