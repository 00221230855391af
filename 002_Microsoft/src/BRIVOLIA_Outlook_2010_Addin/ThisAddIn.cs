/*
 * Runs as an Outlook add-in whose constructor attaches the Startup and Shutdown handlers; the host
 * gets the ribbon from CreateRibbonExtensibilityObject. Startup stores this instance and the
 * configuration manager in OutlookServiceProvider's static fields. It then opens a loopback-only
 * TCP remoting channel on an OS-chosen port and writes its URI and IsRunning=True to the ini.
 * Shutdown can be reached from both Shutdown and Application.Quit; it closes the channel once and
 * writes IsRunning=False.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using SOLLAVEX.CRM;

namespace BRIVOLIA_Outlook_2010_Addin
{
    /// <summary>
    /// The Outlook 2010 add-in: publishes the Outlook service for the phone client over remoting on loopback,
    /// records its address and state in the add-in's ini section and adds the click-to-dial ribbon.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        /// <summary>
        /// Stays null if startup fails before the channel is built; shutdown checks for this.
        /// </summary>
        private TcpChannel channel;
        /// <summary>
        /// Both Quit and Shutdown can call ThisAddIn_Shutdown; this flag makes every call after the
        /// first do nothing.
        /// </summary>
        private bool isShuttingDown = false;

        public ThisAddIn()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            // The ribbon's click handler reads the ini through
            // OutlookServiceProvider.configurationManager, which startup sets.
            return new ClickToDialRibbon();
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                OutlookServiceProvider.OutlookAddinInstance = this;
                OutlookServiceProvider.configurationManager = new ConfigurationManager("BRIVOLIA Outlook Integration.ini");

                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                // Full lets remote calls carry object references and delegates that the default
                // Low level rejects.
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
                Hashtable settings = new Hashtable();
                // Port 0 lets the OS choose a free port. The empty name avoids a clash with other
                // TCP channels in the process, and rejectRemoteRequests accepts loopback clients
                // only.
                settings.Add("port", 0);
                settings.Add("name", String.Empty);
                settings.Add("rejectRemoteRequests", true);
                channel = new TcpChannel(settings, null, sinkProvider);
                ChannelServices.RegisterChannel(channel, false);
                // SingleCall builds a new provider for each call, so it reaches the add-in only
                // through the static fields set above.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(OutlookServiceProvider), "OutlookServiceProvider", WellKnownObjectMode.SingleCall);

                // The port can change on each start, so clients read this URI from the ini and
                // append /OutlookServiceProvider.
                OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
                // Written after the URI, so a reader that sees True also finds the current
                // address.
                OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "True");

                // Outlook 2010 does not raise Shutdown when it closes quickly, so Quit ends the service too.
                Application.Quit += new Microsoft.Office.Interop.Outlook.ApplicationEvents_11_QuitEventHandler(() => ThisAddIn_Shutdown(this, EventArgs.Empty));
            }
            catch (Exception ex)
            {
                // If startup fails before Quit is hooked, only the Shutdown event can reset the
                // flag.
                LogHelper.Log("Outlook Add-in.log", "Error starting up: ", ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            try
            {
                if (isShuttingDown == false)
                {
                    isShuttingDown = true;
                    if (channel != null)
                    {
                        channel.StopListening(null);
                        ChannelServices.UnregisterChannel(channel);
                    }
                    // If startup failed before the configuration manager was set, this throws and
                    // the error is logged.
                    OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "False");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log("Outlook Add-in.log", "Error shutting down: ", ex);
            }
        }
    }
}
