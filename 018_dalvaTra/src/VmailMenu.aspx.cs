/*
 * A page whose load handler takes no action.
 */
using System;

public partial class VmailMenu : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
