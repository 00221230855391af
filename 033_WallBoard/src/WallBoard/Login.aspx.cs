/*
 * Serves the wallboard sign-in form. Every request lists the live queues for the page. A POST
 * checks the fields in turn and shows the message of the first check that fails. On success it
 * sets the forms-authentication cookie and sends the browser to that queue's board.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using SOLLAVEX.Configuration;
using WallBoard.Models;
using WallBoard.Utils;

namespace WallBoard
{
    /// <summary>
    /// Signs a board in: the phone system's web admin ID and password (parameters WEBSERVERUSER,
    /// WEBSERVERPASS), the queue to show, and the call-centre licence.
    /// </summary>
    public partial class Login : WallBoardPage
    {
        protected string Message = string.Empty;
        protected List<QData> Queues = new List<QData>();
        protected List<int> QueueIDs = new List<int>();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are filled on POST too, so a failed sign-in can show the queue list again
            // next to Message.
            foreach (int id in QStatisticsHandler.Root.QueueDataDict.Keys)
            {
                QueueIDs.Add(id);
                Queues.Add(QStatisticsHandler.Root.QueueDataDict[id]);
            }
            if (Request.HttpMethod != "POST")
                return;

            string user = Request.Form["username"];
            string pass = Request.Form["password"];
            string queue = Request.Form["queue"];
            if (string.IsNullOrEmpty(user))
                Message = Resources.WallBoard.Login_UsernameRequired;
            else if (string.IsNullOrEmpty(pass))
                Message = Resources.WallBoard.Login_PasswordRequired;
            else if (string.IsNullOrEmpty(queue))
                Message = Resources.WallBoard.Login_QueueRequired;
            else if (!IsAdmin(user, pass))
                Message = Resources.WallBoard.Login_UsernameOrPasswordNotValid;
            else if (!QStatisticsHandler.Root.IsCCEEnabled())
                Message = Resources.WallBoard.CCE_Message;
            else
            {
                // The cookie outlives the browser session only when the remember box was posted.
                FormsAuthentication.SetAuthCookie(user, Request.Form["remember"] != null);
                Response.Redirect("Default.aspx?queue=" + Server.UrlEncode(queue));
            }
        }

        private static bool IsAdmin(string user, string pass)
        {
            Parameter id = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.AdminID.Name);
            Parameter pwd = PhoneSystem.Root.GetParameterByName(ParameterDefinitions.AdminPass.Name);
            // Both parameters must exist and the admin ID must be non-empty, so an unset ID
            // rejects every user. The password is compared by plain string equality.
            return id != null && pwd != null && !string.IsNullOrEmpty(id.Value) && id.Value == user && pwd.Value == pass;
        }
    }
}
