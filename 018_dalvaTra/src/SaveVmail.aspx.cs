/*
 * Stores a recorded voicemail message and answers the voice browser with a short VoiceXML reply.
 * Page_Load resolves the Extensions folder under the voicemail path and saves the posted "msg"
 * file as a .wav in the box's subfolder. It then writes a matching XML descriptor with caller,
 * duration, creation stamp and unread flag, the format VMInfo reads. Any failure in that step is
 * caught, and the reply then logs the exception message and plays the failure prompt instead of
 * the saved prompt before returning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

// Vxml save voice message from voicemail record of extension (vmail_rec.aspx)

public partial class SaveVmail : System.Web.UI.Page
{
    public static string basePath = @"C:\Program Files\BRIVOLIA PhoneSystem\Data\Ivr\Voicemail\Extensions\";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The static default is replaced on every request by the configured voicemail path.
        basePath = Utils.GetVoicemailPath();
        // GetFullPath normalises the folder, and the added trailing separator makes the prefix
        // check below match only paths inside it, so a sibling folder such as ExtensionsOld does
        // not match.
        basePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, "Extensions") + System.IO.Path.DirectorySeparatorChar);

        XmlDocument doc;

        string callerNum = Request.Params.Get("CallerNum");
        string callerName = Request.Params.Get("CallerName");
        if (callerName != null && callerName != "")
        {
            // Reverses the two HtmlEncode passes applied to the caller name on the start page.
            callerName = System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.HtmlDecode(callerName));
        }
                
        string msgDur = Request.Params["msg_duration"];
        string msgBox = Request.Params["VMBox"];
        if (callerNum == null)
            callerNum = "anon";

        string le_error = null;

        try
        {
            string xml_path, base_name;
            // GetFullPath resolves any ".." segments in the box name, so a name that leads outside
            // the Extensions folder fails the prefix test and ends in the failure prompt.
            xml_path = System.IO.Path.GetFullPath(basePath + msgBox);
            if (!xml_path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid voicemail box: " + msgBox);
            }
            {
                // CreateDirectory does nothing when the folder already exists.
                System.IO.Directory.CreateDirectory(xml_path);
            }
            string sDate = string.Format("{0:yyyy}{0:MM}{0:dd}{0:HH}{0:mm}{0:ss}", DateTime.UtcNow);
            // Because the stamp stops at seconds, two messages from the same caller to the same
            // box within one second get the same base name, and the later files replace the
            // earlier ones.
            base_name = "vmail_" + callerNum + "_" + msgBox + "_" + sDate;
            // Rejects caller numbers or box names that contain characters not allowed in file
            // names, including path separators, before the recording is saved.
            if (base_name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Invalid voicemail file name: " + base_name);
            }
            // A request without a "msg" file gives null here, so the next call throws and the
            // failure prompt is played.
            System.Web.HttpPostedFile hPf = Request.Files.Get("msg");
            hPf.SaveAs(System.IO.Path.Combine(xml_path, base_name) + ".wav");
            // prepare xml
            doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);
            XmlNode rootNode, callNode,childNode;
            rootNode = doc.CreateElement("VOICEMSG");
            doc.AppendChild(rootNode);
            callNode = doc.CreateElement("FILE");
            rootNode.AppendChild(callNode);
            // DURATION is written only when msg_duration was supplied.
            if (msgDur != null)
            {
                Utils.AddAttr(callNode, "DURATION", msgDur);
            }
            Utils.AddAttr(callNode, "CALLER", callerNum);
            Utils.AddAttr(callNode, "CALLER_NAME", callerName);
            callNode.InnerText = base_name + ".wav";

            childNode = doc.CreateElement("CREATED");
            rootNode.AppendChild(childNode);
            // CREATED adds hundredths of a second to the stamp. Every field has a fixed width,
            // which lets VMInfo order messages by comparing these strings.
            childNode.InnerText = string.Format("{0:yyyy}{0:MM}{0:dd}{0:HH}{0:mm}{0:ss}.{0:ff}", DateTime.UtcNow);
            childNode = doc.CreateElement("FLAGS");
            rootNode.AppendChild(childNode);
            childNode.InnerText = "0";   // must be unread
            doc.Save(System.IO.Path.Combine(xml_path, base_name) + ".xml");
        }
        catch (Exception ex)
        {
            // Only the message is kept; it becomes the text of the reply's log element.
            le_error = ex.Message;            
        }

        doc = new XmlDocument();
        // The reply is built whether or not saving worked. Naming root.vxml as the application
        // gives this page that document's shared vars.
        XmlNode voxlmlNode = doc.CreateElement("vxml"); // vxml [app=root]
        doc.AppendChild(voxlmlNode);
        Utils.AddAttr(voxlmlNode, "version", "2.0");
        Utils.AddAttr(voxlmlNode, "application", "root.vxml");
        XmlNode formNode = doc.CreateElement("form");
        voxlmlNode.AppendChild(formNode);
        XmlNode blckNode = doc.CreateElement("block");
        formNode.AppendChild(blckNode);

        string promptName = "MSGSVD";
        if (le_error != null)
        {
            XmlNode logNode = doc.CreateElement("log");   // save message failed
            blckNode.AppendChild(logNode);
            logNode.InnerText = le_error;
            promptName = "MSGSAVFAIL";
        }
        XmlNode promptNode = doc.CreateElement("prompt");   // and say so
        blckNode.AppendChild(promptNode);
        // With bargein false the caller cannot interrupt the confirmation prompt.
        Utils.AddAttr(promptNode, "bargein", "false");
        Utils.AddAttr(promptNode, "timeout", "1ms");
        XmlNode audioNode = doc.CreateElement("audio");
        promptNode.AppendChild(audioNode);
        Utils.AddAttr(audioNode, "src", "GetPrompt.aspx?id=" + promptName);
        // The return element ends this dialog and hands control back to the dialog that called it.
        XmlNode returnNode = doc.CreateElement("return");
        blckNode.AppendChild(returnNode);        
        // send output
        Response.Buffer = true;
        Response.BufferOutput = true;
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.Clear();
        doc.Save(Response.OutputStream);
        // The same document is also written to the console output.
        doc.Save(Console.Out);        
    }
}
