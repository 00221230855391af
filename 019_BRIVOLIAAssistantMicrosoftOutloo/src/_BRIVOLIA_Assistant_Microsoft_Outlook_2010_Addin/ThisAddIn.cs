/*
 * Runs a loopback-only remoting endpoint for OutlookServiceProvider and wraps each Outlook window
 * so that selection changes redraw ribbon controls. Startup stores the add-in and an ini
 * ConfigurationManager in static fields of OutlookServiceProvider. It then opens a TCP channel on
 * a system-chosen port and writes the channel's URI and IsRunning=True to the ini. Explorer and
 * inspector wrappers raise InvalidateControl, which is forwarded to the ribbon once RibbonUI is
 * set. Shutdown is reached from either Outlook's Shutdown or Quit; it closes the channel once and
 * writes IsRunning=False.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using SOLLAVEX.CRM;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace _BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin
{
    /// <summary>
    /// The Outlook 2010 add-in of BRIVOLIA Assistant: publishes the Outlook service for the Assistant's CRM
    /// plug-in over remoting on loopback, records its address and state in the add-in's ini section, adds the
    /// contact ribbon and context menu and has them redrawn when the selection of a window changes.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        private TcpChannel channel;
        /// <summary>
        /// Guards ThisAddIn_Shutdown, which both the Shutdown event and Application.Quit call, so
        /// the channel is unregistered only once.
        /// </summary>
        private bool isShuttingDown = false;
        private List<OutlookExplorer> explorerList = new List<OutlookExplorer>();
        private List<OutlookInspector> inspectorList = new List<OutlookInspector>();

        /// <summary>Set by the ribbon when Outlook loads it.</summary>
        public Microsoft.Office.Core.IRibbonUI RibbonUI { get; set; }

        public ThisAddIn()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        /// <summary>
        /// Globals is set here as well as in Startup, so the ribbon finds the add-in whichever of
        /// the two runs first.
        /// </summary>
        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            Globals.ThisAddIn = this;
            return new ContactContextMenuRibbon();
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                Globals.ThisAddIn = this;
                OutlookServiceProvider.OutlookAddinInstance = this;
                OutlookServiceProvider.configurationManager = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");

                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
                Hashtable settings = new Hashtable();
                // Port 0 lets the system pick a free port, and rejectRemoteRequests accepts only
                // connections from this machine.
                settings.Add("port", 0);
                settings.Add("name", String.Empty);
                settings.Add("rejectRemoteRequests", true);
                channel = new TcpChannel(settings, null, sinkProvider);
                ChannelServices.RegisterChannel(channel, false);
                // SingleCall creates a new OutlookServiceProvider for each call, which is why the
                // add-in and configuration manager are put into its static fields beforehand.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(OutlookServiceProvider), "OutlookServiceProvider", WellKnownObjectMode.SingleCall);

                // The chosen port is known only from the registered channel, so its first URI is
                // read back from the channel data and saved in the ini.
                OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
                OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "True");

                Application.Explorers.NewExplorer += new Outlook.ExplorersEvents_NewExplorerEventHandler(explorers_NewExplorer);
                Application.Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(inspectors_NewInspector);
                // NewExplorer fires only for windows opened later, so explorers already open at
                // startup are wrapped here.
                foreach (Outlook.Explorer explorer in Application.Explorers)
                    explorers_NewExplorer(explorer);
                // Outlook 2010 does not raise Shutdown when it closes quickly, so Quit ends the service too.
                Application.Quit += new Outlook.ApplicationEvents_11_QuitEventHandler(() => ThisAddIn_Shutdown(this, EventArgs.Empty));
            }
            catch (Exception ex)
            {
                LogHelper.Log("Outlook Add-in.log", "Error starting up: ", ex);
            }
        }

        private void explorers_NewExplorer(Outlook.Explorer explorer)
        {
            OutlookExplorer outlookExplorer = new OutlookExplorer(explorer);
            outlookExplorer.InvalidateControl += (s, e) => invalidateControl(e.ControlID);
            // The list keeps a reference to each wrapper while its window is open.
            outlookExplorer.Close += (s, e) => explorerList.Remove(outlookExplorer);
            explorerList.Add(outlookExplorer);
        }

        private void inspectors_NewInspector(Outlook.Inspector inspector)
        {
            OutlookInspector outlookInspector = new OutlookInspector(inspector);
            outlookInspector.InvalidateControl += (s, e) => invalidateControl(e.ControlID);
            outlookInspector.Close += (s, e) => inspectorList.Remove(outlookInspector);
            inspectorList.Add(outlookInspector);
        }

        private void invalidateControl(string controlID)
        {
            // Invalidations that arrive before Outlook has loaded the ribbon are dropped.
            if (RibbonUI != null)
                RibbonUI.InvalidateControl(controlID);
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
                        // Listening stops before the channel is unregistered, and the ini is
                        // marked not running afterwards even when no channel was created.
                        channel.StopListening(null);
                        ChannelServices.UnregisterChannel(channel);
                    }
                    OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "False");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log("Outlook Add-in.log", "Error shutting down: ", ex);
            }
        }
    }

    /// <summary>The add-in object of this add-in, as the VSTO runtime gives it to the add-in's classes.</summary>
    internal sealed class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
