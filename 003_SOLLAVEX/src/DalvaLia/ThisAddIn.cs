/*
 * Adds the startup and dial-button code to the partial ThisApplication class. Startup hands this
 * instance and an ini-backed configuration manager to OutlookServiceProvider. It then publishes
 * that type on a loopback-only TCP remoting channel and records the channel's URI and a running
 * flag in the ini. Next it subscribes to new explorers and inspectors and runs the explorer
 * handler on the windows already open. The button helper puts one dial button per number on a
 * command bar, storing the number in the Tag for the click handler.
 */
namespace DalvaLia
{
    using System;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Serialization.Formatters;

    public sealed partial class ThisApplication
    {
        /// <summary>
        /// Publishes the Outlook service for the phone client over remoting on loopback, records its address
        /// and state in the add-in's ini section, and adds click-to-dial to the open and new windows.
        /// </summary>
        private void ThisApplication_Startup(object sender, System.EventArgs e)
        {
            try
            {
                SOLLAVEX.CRM.OutlookServiceProvider.OutlookAddinInstance = this;
                // Set before the service is registered, because each per-call
                // OutlookServiceProvider reaches Outlook and the ini only through these static
                // fields.
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager = new SOLLAVEX.CRM.ConfigurationManager("BRIVOLIA Outlook Integration.ini");

                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                // Full lets remote calls carry object references and delegates that the default
                // Low level rejects.
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
                Hashtable settings = new Hashtable();
                // Port 0 lets the OS choose a free port. The empty name avoids a clash with other
                // TCP channels, and rejectRemoteRequests accepts loopback connections only.
                settings.Add("port", 0);
                settings.Add("name", String.Empty);
                settings.Add("rejectRemoteRequests", true);
                channel = new TcpChannel(settings, null, sinkProvider);
                ChannelServices.RegisterChannel(channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(SOLLAVEX.CRM.OutlookServiceProvider), "OutlookServiceProvider", WellKnownObjectMode.SingleCall);

                // The port can differ on each start, so clients read this URI and append
                // /OutlookServiceProvider.
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
                // Written after the URI, so a reader that sees True also finds the current
                // address.
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "True");

                Microsoft.Office.Interop.Outlook.Explorers explorers = this.Explorers;
                Microsoft.Office.Interop.Outlook.Inspectors inspectors = this.Inspectors;
                // Keeping the Explorers and Inspectors objects referenced keeps their event
                // subscriptions alive. A collection fetched once and then dropped could be
                // collected, and its events would stop.
                activeGlobalItemList.Add(explorers);
                activeGlobalItemList.Add(inspectors);
                explorers.NewExplorer += new Microsoft.Office.Interop.Outlook.ExplorersEvents_NewExplorerEventHandler(explorers_NewExplorer);
                inspectors.NewInspector += new Microsoft.Office.Interop.Outlook.InspectorsEvents_NewInspectorEventHandler(inspectors_NewInspector);
                // Windows open before the subscription raise no NewExplorer, so they are handled
                // here.
                foreach (Microsoft.Office.Interop.Outlook.Explorer explorer in explorers)
                    explorers_NewExplorer(explorer);
            }
            catch (Exception ex)
            {
                // A failure leaves the add-in loaded but only partly set up.
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error starting up: ", ex);
            }
        }

        /// <summary>
        /// Adds a button dialing the number to the command bar; returns 1, or 0 when the number is empty.
        /// </summary>
        public static int AddClickToDialToInspector(ArrayList activeItemList, Microsoft.Office.Core.CommandBar commandBar, string caption, string number, System.Drawing.Bitmap image, System.Drawing.Bitmap mask)
        {
            // An empty number adds no button; the 0 or 1 return lets a caller count the buttons
            // added.
            if (string.IsNullOrEmpty(number))
                return 0;
            try
            {
                // Temporary is true, so the button is not saved in the command bar; Before is
                // Missing, so it is appended.
                Microsoft.Office.Core.CommandBarButton button = commandBar.Controls.Add(Microsoft.Office.Core.MsoControlType.msoControlButton, 1, "", System.Type.Missing, true) as Microsoft.Office.Core.CommandBarButton;
                button.Style = Microsoft.Office.Core.MsoButtonStyle.msoButtonIconAndCaption;
                button.Caption = string.Format("{0}: {1}", caption, number);
                button.TooltipText = number;
                // The click handler reads the number from Tag, not from the caption.
                button.Tag = number;
                button.Picture = SOLLAVEX.CRM.ConvertImage.Convert(image);
                button.Mask = SOLLAVEX.CRM.ConvertImage.Convert(mask);
                button.Visible = true;
                button.Enabled = true;
                button.Click += new Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler(button_Click);
                // Only a fully set up button is added to the list, which keeps its COM wrapper and
                // Click subscription referenced.
                activeItemList.Add(button);
                return 1;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // A COM failure midway may leave a partly set up button on the bar. That button is
                // not listed, and 0 is returned just as for an empty number.
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error adding click to dial button: ", ex);
                return 0;
            }
        }
    }
}
