/*
 * Runs the add-in inside Outlook through the VSTO startup interface; FinishInitialization attaches
 * the Startup and Shutdown handlers before calling OnStartup. Startup hands this instance and an
 * ini-backed configuration manager to OutlookServiceProvider through its static fields. It then
 * opens a TCP remoting channel on a port the OS picks and writes the channel URI and a running
 * flag to the ini. Explorers and contact inspectors are wrapped and held in lists until their
 * close events remove them, and contact windows get dial buttons whose clicks call the plug-in's
 * remoting service. Shutdown closes the channel and clears the flag once.
 */
namespace ObraNex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Serialization.Formatters;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using Office = Microsoft.Office.Core;

    /// <summary>
    /// The Outlook 2003/2007 add-in of BRIVOLIA Assistant (started by the VSTO add-in loader): publishes the Outlook
    /// service for the Assistant's CRM plug-in over remoting on loopback, records its address and state in the
    /// add-in's ini section, and adds the click-to-dial menus to the explorer and contact windows.
    /// </summary>
    [StartupObject(0)]
    public sealed partial class ThisApplication : Microsoft.Office.Tools.Outlook.Application, IStartup
    {
        /// <summary>
        /// Kept so shutdown can stop and unregister the channel; it stays null if startup fails
        /// before the channel is built, which shutdown checks.
        /// </summary>
        private TcpChannel channel;
        /// <summary>
        /// Makes shutdown run its body at most once, so the channel is not unregistered twice if
        /// the handler is raised again.
        /// </summary>
        private bool isShuttingDown = false;
        private IRuntimeServiceProvider runtimeCallback;
        /// <summary>
        /// The lists keep each wrapper referenced while its window is open; each wrapper removes
        /// itself when its OnClose fires.
        /// </summary>
        private List<SOLLAVEX.CRM.OutlookExplorer> explorerList = new List<SOLLAVEX.CRM.OutlookExplorer>();
        private List<SOLLAVEX.CRM.OutlookInspector> inspectorList = new List<SOLLAVEX.CRM.OutlookInspector>();

        /// <summary>
        /// The base constructor gets the host item provider fetched from the loader's service
        /// provider and binds this object to the host item named Application.
        /// </summary>
        public ThisApplication(IRuntimeServiceProvider RuntimeCallback)
            : base((IHostItemProvider)RuntimeCallback.GetService(typeof(IHostItemProvider)), RuntimeCallback, "Application", null, "ThisApplication")
        {
            this.runtimeCallback = RuntimeCallback;
        }

        /// <summary>The Outlook application the add-in runs in (what the Outlook service provider searches).</summary>
        internal Outlook.Application Application { get { return InnerObject; } }

        public void Initialize() { BeginInit(); }
        public void FinishInitialization()
        {
            // The handlers are attached before OnStartup so the Startup event it raises reaches
            // ThisApplication_Startup.
            this.Startup += new EventHandler(ThisApplication_Startup);
            this.Shutdown += new EventHandler(ThisApplication_Shutdown);
            OnStartup();
        }
        public void InitializeDataBindings() { EndInit(); }

        private void ThisApplication_Startup(object sender, EventArgs e)
        {
            try
            {
                // Set before the service type is registered, because every OutlookServiceProvider
                // instance is created per call and reaches Outlook and the ini only through these
                // static fields.
                SOLLAVEX.CRM.OutlookServiceProvider.OutlookAddinInstance = this;
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager = new SOLLAVEX.CRM.ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");

                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                // Full lets remote calls carry object references and delegates that the default
                // Low level of the binary formatter rejects.
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
                Hashtable settings = new Hashtable();
                // Port 0 lets the OS choose a free port, read back from ChannelData below. The
                // empty name lets this channel register beside other TCP channels, and
                // rejectRemoteRequests accepts loopback connections only.
                settings.Add("port", 0);
                settings.Add("name", String.Empty);
                settings.Add("rejectRemoteRequests", true);
                channel = new TcpChannel(settings, null, sinkProvider);
                // false: no encryption or authentication on the channel.
                ChannelServices.RegisterChannel(channel, false);
                // SingleCall builds a fresh provider for every incoming call, so nothing survives
                // between calls except static state.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(SOLLAVEX.CRM.OutlookServiceProvider), "OutlookServiceProvider", WellKnownObjectMode.SingleCall);

                // Because the port can differ on each start, clients must read this URI from the
                // ini and append /OutlookServiceProvider to reach the service.
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
                // Written after the URI, so a reader that sees True also finds the current
                // address.
                SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "True");

                this.Explorers.NewExplorer += new Outlook.ExplorersEvents_NewExplorerEventHandler(explorers_NewExplorer);
                this.Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(inspectors_NewInspector);
                // Windows open before the subscription raise no NewExplorer, so they are wrapped
                // here by hand.
                foreach (Outlook.Explorer explorer in this.Explorers)
                    explorers_NewExplorer(explorer);
            }
            catch (Exception ex)
            {
                // A failure leaves the add-in loaded but only partly set up; the channel may still
                // be null, which shutdown tolerates.
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error starting up: ", ex);
            }
        }

        private void explorers_NewExplorer(Outlook.Explorer explorer)
        {
            SOLLAVEX.CRM.OutlookExplorer outlookExplorer = new SOLLAVEX.CRM.OutlookExplorer(explorer);
            explorerList.Add(outlookExplorer);
            // Removal uses the wrapper passed to OnClose, so it drops exactly the window that
            // closed.
            outlookExplorer.OnClose += e => explorerList.Remove(e);
        }

        /// <summary>A contact window gets the click-to-dial menu in its Actions menu.</summary>
        private void inspectors_NewInspector(Outlook.Inspector inspector)
        {
            try
            {
                // Mail, appointments and other non-contact items return here and get no menu.
                Outlook.ContactItem contactItem = inspector.CurrentItem as Outlook.ContactItem;
                if (contactItem == null)
                    return;
                Office.CommandBar menuBar;
                try
                {
                    // Indexing the bar by name throws when no bar has that name. The fallback then
                    // looks the bar up by id through OutlookMenuHelper.FindControl.
                    menuBar = inspector.CommandBars["Menu Bar"];
                }
                catch (Exception)
                {
                    menuBar = SOLLAVEX.CRM.OutlookMenuHelper.FindControl(37, inspector.CommandBars);
                }
                // If neither the bar nor its Actions popup is found, the inspector gets no buttons
                // and is not tracked.
                Office.CommandBarPopup actionsPopup = menuBar == null ? null : SOLLAVEX.CRM.OutlookMenuHelper.FindControl(30130, menuBar) as Office.CommandBarPopup;
                if (actionsPopup != null)
                {
                    ArrayList activeItemList = new ArrayList();
                    SOLLAVEX.CRM.OutlookMenuHelper.AddClickToDialMenu(activeItemList, actionsPopup.CommandBar, contactItem);
                    SOLLAVEX.CRM.OutlookInspector outlookInspector = new SOLLAVEX.CRM.OutlookInspector(inspector, actionsPopup.CommandBar, activeItemList);
                    inspectorList.Add(outlookInspector);
                    outlookInspector.OnClose += i => inspectorList.Remove(i);
                }
            }
            catch (Exception ex)
            {
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error adding inspector: ", ex);
            }
        }

        /// <summary>
        /// Adds a button dialing the number to the command bar; returns 1, or 0 when the number is empty.
        /// </summary>
        public static int AddClickToDialToInspector(ArrayList activeItemList, Office.CommandBar commandBar, string caption, string number, System.Drawing.Bitmap image, System.Drawing.Bitmap mask)
        {
            // An empty field adds nothing; returning 0 or 1 lets a caller sum the buttons it
            // added.
            if (string.IsNullOrEmpty(number))
                return 0;
            // Temporary is true, so the button is not saved in the command bar. Before is Missing,
            // so it goes to the end of the bar.
            Office.CommandBarButton button = commandBar.Controls.Add(Office.MsoControlType.msoControlButton, 1, "", Type.Missing, true) as Office.CommandBarButton;
            button.Style = Office.MsoButtonStyle.msoButtonIconAndCaption;
            button.Caption = string.Format("{0}: {1}", caption, number);
            button.TooltipText = number;
            // button_Click dials the Tag, not the caption, so the number must be stored here.
            button.Tag = number;
            button.Picture = SOLLAVEX.CRM.ConvertImage.Convert(image);
            button.Mask = SOLLAVEX.CRM.ConvertImage.Convert(mask);
            button.Visible = true;
            button.Enabled = true;
            // The handler is static, so a click needs no add-in instance.
            button.Click += new Office._CommandBarButtonEvents_ClickEventHandler(button_Click);
            // The list keeps the COM button wrapper referenced, so its Click subscription is not
            // lost when the wrapper is collected.
            activeItemList.Add(button);
            return 1;
        }

        /// <summary>Adds the disabled "no phone numbers" entry.</summary>
        public static void AddNoClickToDialToInspector(ArrayList activeItemList, Office.CommandBar commandBar)
        {
            Office.CommandBarButton button = commandBar.Controls.Add(Office.MsoControlType.msoControlButton, 1, "", Type.Missing, true) as Office.CommandBarButton;
            button.Style = Office.MsoButtonStyle.msoButtonIconAndCaption;
            button.Caption = SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.NoPhones");
            button.TooltipText = SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.NoPhonesTooltip");
            button.Visible = true;
            // Disabled and given neither a Tag nor a Click handler, so it cannot start a call.
            button.Enabled = false;
            activeItemList.Add(button);
        }

        /// <summary>Asks the Assistant's CRM plug-in to call the button's number (with the contact looked up).</summary>
        private static void button_Click(Office.CommandBarButton ctrl, ref bool cancel)
        {
            try
            {
                // The URI comes from the "Microsoft Outlook Plug-in" section, not the add-in's own
                // section. GetObject only builds a proxy, so an unreachable service fails at the
                // call below.
                SOLLAVEX.CRM.OutboundCallRequestServiceProvider provider = Activator.GetObject(typeof(SOLLAVEX.CRM.OutboundCallRequestServiceProvider), string.Format("{0}/OutboundCallRequestServiceProvider", SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.GetValue("Microsoft Outlook Plug-in", "ChannelUri", ""))) as SOLLAVEX.CRM.OutboundCallRequestServiceProvider;
                // The number travels as the button's Tag, passed with the flag true.
                provider.NotifyOutboundCallRequest(ctrl.Tag, true);
            }
            catch (System.Net.Sockets.SocketException)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), ctrl.Tag), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemotingException)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), ctrl.Tag), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.General"), ctrl.Tag, ex.Message), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ThisApplication_Shutdown(object sender, EventArgs e)
        {
            try
            {
                // Every call after the first does nothing.
                if (isShuttingDown == false)
                {
                    isShuttingDown = true;
                    if (channel != null)
                    {
                        // Listening stops before the channel is unregistered, so no new call
                        // arrives during teardown.
                        channel.StopListening(null);
                        ChannelServices.UnregisterChannel(channel);
                    }
                    // Reached even if startup failed before the channel existed. If the
                    // configuration manager was never created, this throws and the error is
                    // logged.
                    SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "False");
                }
            }
            catch (Exception ex)
            {
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error shutting down: ", ex);
            }
        }
    }
}
