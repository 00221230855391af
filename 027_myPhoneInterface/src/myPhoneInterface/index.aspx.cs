/*
 * Entry page that copies request parameters into the session and then always sends the browser on
 * to UserMain.wgx.
 */
using System;
using SOLLAVEX.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace myPhoneInterface
{
    public class index : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request.Params.Get("id");
            string page = Request.Params.Get("page");
            // The page and lang values are stored only when an id is present, and either may be
            // stored as null.
            if (id != null)
            {
                Context.Session.Add("id", id);
                Context.Session.Add("page", page);
                Context.Session.Add("lang", Request.Params.Get("lang"));
                // Records whether the session was created by this very request.
                Context.Session.Add("newses", Context.Session.IsNewSession);
            }
            string reset_lang = Request.Params.Get("reset_lang");
            // Only the exact value "reset" clears the cached language list; any other value leaves
            // it alone.
            if (reset_lang != null && reset_lang.Equals("reset"))
            {

                Utilities.AvLAnguages = null;

            }
            // Redirect ends the current response, so nothing after this line runs.
            Response.Redirect("./UserMain.wgx");
        }
    }
}
