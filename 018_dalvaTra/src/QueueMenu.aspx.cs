/*
 * Produces the queue-waiting VoiceXML for the queue named by the qdn parameter. It loads
 * QueueMenu.vxml and fills in timeouts, the iteration count, intro audio, hold music and the
 * no-answer transfer target. When the number is not a queue, the template is sent unchanged.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using SOLLAVEX.Configuration;
using System.IO;

public partial class QueueMenu : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string queue_dn = Request.Params.Get("qdn");
        XmlDocument doc = new XmlDocument();
        PrepareStartPage(doc, queue_dn);
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.BufferOutput = true;
        Response.AddHeader("Connection", "close");
        doc.Save(Response.OutputStream);
    }

    private void PrepareStartPage(XmlDocument doc, string qdn)
    {
        doc.Load(Request.PhysicalApplicationPath + "QueueMenu.vxml");
        string op_dn =SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("OPERATOR").Value;
        SOLLAVEX.Configuration.DN dn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(qdn);
        if (dn != null && dn is SOLLAVEX.Configuration.Queue)
        {
            SOLLAVEX.Configuration.Queue queue = dn as SOLLAVEX.Configuration.Queue;
            XmlNode ff_prompt = doc.SelectSingleNode("/vxml/form/field[@name='fldAnnouncement']/prompt");
            XmlNode conf_prompt = doc.SelectSingleNode("/vxml/form/field[@name='fldQ']/prompt");
            // The first child of the fldQ prompt is the start audio. Its src is replaced by the
            // intro file when intro is enabled.
            XmlNode s_audio = conf_prompt.FirstChild; // start audio

			// single or multi annoucnement mode
            if(queue.AnnounceQueuePosition && queue.AnnouncementInterval > 0)
            {
                XmlNode iters = doc.SelectSingleNode("/vxml/var[@name='iterations']");
                // Iterations are the master timeout divided by the announcement interval, rounded
                // up. For example, 100 s with a 30 s interval gives (100+29)/30 = 4.
                iters.Attributes["expr"].Value = ((queue.MasterTimeout + queue.AnnouncementInterval - 1)/queue.AnnouncementInterval).ToString();
                ff_prompt.Attributes["timeout"].Value = queue.AnnouncementInterval.ToString() + "s";
            } else {
                // Without position announcements, the whole wait is one prompt whose timeout is
                // the master timeout.
                conf_prompt.Attributes["timeout"].Value = queue.MasterTimeout.ToString() + "s";
            }

			// set intro audio
            if (queue.EnableIntro)
                s_audio.Attributes["src"].Value = Path.Combine(Utils.GetPromptsPath(), queue.IntroFile);

			// set "on hold file"
            string onhold_file;
            // A queue-specific hold file is combined with the prompt folder; otherwise the system
            // ONHOLD prompt is used. Backslashes become forward slashes before the value is quoted
            // as a string.
            if(queue.OnHoldFile != null && queue.OnHoldFile.Length > 0) {
                onhold_file=  Path.Combine(Utils.GetPromptsPath(),queue.OnHoldFile).Replace("\\", "/");
            } else {
                onhold_file = Utils.GetPrompt("ONHOLD").Replace("\\", "/");
            }

            XmlNode music_node = doc.SelectSingleNode("/vxml/var[@name='q_music']");
            music_node.Attributes["expr"].Value = "'"+ onhold_file +"'";


			// set timeout forwarding
            music_node = doc.SelectSingleNode("/vxml/var[@name='transf_dn']");
            // transf_dn keeps its template value when no forward is set. External targets use the
            // external number; all others use the internal DN's number.
            if(queue.ForwardNoAnswer.To != DestinationType.none) {
                music_node.Attributes["expr"].Value = "'" + (queue.ForwardNoAnswer.To == DestinationType.external ? queue.ForwardNoAnswer.External : queue.ForwardNoAnswer.Internal.Number) + "'";
            }

            // if destination is voicemail then add extra xml attribute - transf_param  set to 'vmail'
            if(queue.ForwardNoAnswer.To == DestinationType.voicemail) {
                music_node = doc.SelectSingleNode("/vxml/var[@name='transf_param']");
                music_node.Attributes["expr"].Value = "'vmail'";
            }

        }
    }
}
