/*
 * Answers a prompt request with the text "x-path:" followed by the path Utils.GetPrompt returns
 * for the "id" parameter. The text is sent as UTF-8 bytes without caching.
 */
using System;
using System.Data;
using System.Text;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


// Vxml get the Prompt

public partial class GetPrompt : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sPromptPath = Request.Params.Get("id"); // the name of the prompt

        string newPath = "x-path:" + Utils.GetPrompt(sPromptPath);
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(newPath);
        int len = buf.Length;

        // Content-Length is the UTF-8 byte count rather than the character count, so non-ASCII
        // characters in the path are counted correctly.
        Response.AddHeader("Content-Length", len.ToString());
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.BufferOutput = true;
        Response.OutputStream.Write(buf, 0, len);
        Response.AddHeader("Connection", "close");
        Response.Flush();
    }
}
