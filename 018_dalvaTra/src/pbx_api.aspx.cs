/*
 * Dispatches a plain-text API call by its "func" parameter. "make_call" and "upd_ext" pass all
 * request parameters to the matching Utils method and write its reply. Any other value, including
 * a missing one shown as "<null>", gets a not-supported message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SOLLAVEX.Configuration;

public partial class PbxAPI : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string func = Request.Params["func"];
        if (func == null)
            func = "<null>";
        // The licence load runs before dispatch on every request, including requests for
        // unsupported functions.
        Utils.Load3CXLicense();
        string respStr = null;

        switch (func)
        {
            case "make_call":
                respStr = Utils.MakeCall(Request.Params);
                break;
            case "upd_ext":
                respStr = Utils.UpdateExt(Request.Params);
                break;
            default:
                // The function name is HTML-encoded before it is echoed back in the message.
                respStr = "Function " + HttpUtility.HtmlEncode(func) + " is not supported";
                break;
        }        
        Response.Output.Write(respStr);
        Response.AddHeader("Content-Length", respStr.Length.ToString());
        Response.AddHeader("Connection", "close");
        Response.Flush();
    }
}
