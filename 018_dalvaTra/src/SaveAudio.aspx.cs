/*
 * Stores an uploaded audio part named msg at the path given in file, then answers with a VoiceXML
 * form that returns saved: 1 on success, 0 otherwise. An empty ext accepts any full path inside
 * the folder two levels above the voicemail path. A non-empty ext accepts only paths starting with
 * /Ivr/Voicemail/, resolved under that same base. Any error, including a path outside the allowed
 * folder, is swallowed and leaves saved at 0.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

public partial class SaveAudio : System.Web.UI.Page
{
    public static string gPathToData = @"C:\Program Files\BRIVOLIA PhoneSystem\Data";
    protected void Page_Load(object sender, EventArgs e)
    {
        String extnum = Request.Params["ext"];
        String fpath = Request.Params["file"];
        System.Web.HttpPostedFile msgFile = Request.Files.Get("msg");

        XmlDocument doc = Utils.CreateVxml();
        XmlNode vxml = doc.FirstChild;
        
        XmlNode form = doc.CreateElement("form");
        vxml.AppendChild(form);
        Utils.AddAttr(form, "id", "frmSaveAudio");

        XmlNode var = doc.CreateElement("var");
        form.AppendChild(var);
        Utils.AddAttr(var, "name", "saved");
        Utils.AddAttr(var, "expr", "0");

        XmlNode block = doc.CreateElement("block");
        form.AppendChild(block);

        // Nothing is saved unless ext, file and a non-empty msg upload are all present.
        if (extnum != null && fpath != null && msgFile != null && msgFile.ContentLength > 0)
        {
            while (msgFile.InputStream.Length < msgFile.ContentLength)
            {
                Response.Flush();
            }

            // Send message in from 
            if(extnum == "")
            {
                try
                {
                    // folder does not exist
                    fpath = Path.GetFullPath(fpath);
                    string dataPath = Path.GetFullPath(Path.Combine(Utils.GetVoicemailPath(), "..", ".."));
                    // The separator appended to the base stops a sibling folder whose name merely
                    // begins with the base name from passing. The comparison ignores case.
                    if (!fpath.StartsWith(dataPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        throw new UnauthorizedAccessException();
                    string folder = Path.GetDirectoryName(fpath);
                    Directory.CreateDirectory(folder);
                    msgFile.SaveAs(fpath);
                    var.Attributes["expr"].Value = "1";
                }
                catch (Exception) { }
            }
            else if (fpath.StartsWith("/Ivr/Voicemail/"))
            {
                try
                {
                    // Get the index folder
                    string vmBasePath = Utils.GetVoicemailPath();
                    vmBasePath = Path.GetFullPath(Path.Combine(vmBasePath, "..", ".."));

                    fpath = fpath.Replace('/', Path.DirectorySeparatorChar);
                    // The leading dot makes the rooted request path relative, so
                    // /Ivr/Voicemail/1/a.wav resolves to <base>/Ivr/Voicemail/1/a.wav. GetFullPath
                    // collapses any .. segments before the prefix check.
                    fpath = Path.GetFullPath(Path.Combine(vmBasePath, "." + fpath));
                    if (!fpath.StartsWith(Path.Combine(vmBasePath, "Ivr", "Voicemail") + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        throw new UnauthorizedAccessException();
                    string folder = Path.GetDirectoryName(fpath);
                    Directory.CreateDirectory(folder);
                    msgFile.SaveAs(fpath);
                    var.Attributes["expr"].Value = "1";
                }
                catch (Exception) { }
            }
        }

        XmlNode returnNode = doc.CreateElement("return");
        block.AppendChild(returnNode);
        Utils.AddAttr(returnNode, "namelist", "saved");

        Response.Buffer = true;
        Response.Charset = Encoding.UTF8.HeaderName;
        Response.BufferOutput = true;
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.Clear();
        doc.Save(Response.OutputStream);
        doc.Save(Console.Out);
    }
}
