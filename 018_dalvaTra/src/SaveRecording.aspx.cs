/*
 * Saves the uploaded msg file as fname inside a folder under the voicemail path. It replies with a
 * VoiceXML form that logs any error message and then returns.
 */
using System;
using System.IO;
using System.Xml;
using System.Web;

public class SaveRecording : System.Web.UI.Page
{
    public static string basePath = @"C:\Program Files\BRIVOLIA PhoneSystem\Data\Ivr\Voicemail\Extensions\";

    protected void Page_Load(object sender, EventArgs e)
    {
        string name = Request.Params.Get("fname");
        string folder = Request.Params["folder"];
        if (folder == null)
            folder = "";

        // The static field is overwritten on every request, so its initial value is replaced once
        // a request has run.
        basePath = Utils.GetVoicemailPath();

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

        string errMsg = null;
        try
        {
            // Guard against escaping base folder
            string folderPath = Path.GetFullPath(Path.Combine(basePath, folder));
            // The folder is resolved first so that .. segments are collapsed before the prefix
            // test. A folder outside the base throws, and the message goes into the log element.
            if (!folderPath.StartsWith(Path.GetFullPath(basePath), StringComparison.OrdinalIgnoreCase))
                throw new Exception("Invalid folder");

            Directory.CreateDirectory(folderPath);

            HttpPostedFile file = Request.Files.Get("msg");
            // GetFileName keeps only the last segment of fname, so the name cannot add subfolders.
            file.SaveAs(Path.Combine(folderPath, Path.GetFileName(name)));  
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
        }

        XmlNode root = doc.CreateElement("vxml");
        doc.AppendChild(root);
        Utils.AddAttr(root, "version", "2.0");
        Utils.AddAttr(root, "application", "root.vxml");
        XmlNode form = doc.CreateElement("form");
        root.AppendChild(form);
        XmlNode block = doc.CreateElement("block");
        form.AppendChild(block);
        if (errMsg != null)
        {
            XmlNode emsgl = doc.CreateElement("log");
            block.AppendChild(emsgl);
            emsgl.InnerText = errMsg;
        }
        XmlNode ret = doc.CreateElement("return");
        block.AppendChild(ret);

        Response.Buffer = true;
        Response.BufferOutput = true;
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.Clear();
        doc.Save(Response.OutputStream);
        doc.Save(Console.Out);
    }
}
