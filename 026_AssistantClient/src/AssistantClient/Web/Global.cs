using System;
using System.Web;
using Sollavex.Assistant.ObjectModel.Operations;

namespace AssistantClient.Web
{
    /// <summary>The site's application (Global.asax): starts the object-model cache once.</summary>
    public class Global : HttpApplication
    {
        public void Application_Start(object sender, EventArgs e)
        {
            ObjectModelProcessor.Root.Initialize(false);
        }
    }
}
