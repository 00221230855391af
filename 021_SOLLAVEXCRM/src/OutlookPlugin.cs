using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;
using System.Windows.Forms;
using SOLLAVEX.CRM.Properties;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// Plugin for the Outlook CRM integration. It reaches the Outlook add-in through .NET Remoting
	/// at the URI stored under "Microsoft Outlook Add-in" / "ChannelUri". It also exposes its own
	/// loopback TCP channel for outbound call requests.
	/// </summary>
	public class OutlookPlugin : IPlugin
    {
        public event OutboundCallRequestHandler OnOutboundCallRequest;

        private ConfigurationManager configurationManager = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
        /// <summary>
        /// This file lives under the machine-wide CommonApplicationData folder, not beside the
        /// per-user ini, so every user on the machine shares the values Start writes into it.
        /// </summary>
        private ConfigurationManager tapiConfigurationManager = new ConfigurationManager(System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA Assistant CRM Integration"), "TAPI Service Provider.ini");
        private OutlookPluginConfigurationControl outlookPluginConfigurationControl = new OutlookPluginConfigurationControl();

        private TcpChannel channel;

        public OutlookPlugin()
        {
            // The handler is attached to a static event and Stop never detaches it, so this
            // instance stays subscribed for as long as the process runs.
            OutboundCallRequestManager.OnOutboundCallRequest += new OutboundCallRequestManager.OutboundCallRequestHandler(notifyOutboundCallRequest);
        }

        #region private members

        private Contact getContactInformation(string contactNumber, bool exactMatch)
        {
            // The generic catch also catches the ApplicationException thrown for IsRunning, so
            // callers always get the same generic message, never the localized not-running text.
            try
            {
                // Only the exact string "True" counts as running; a missing key defaults to
                // "False" and fails fast, before any remote call is made.
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
                }
                // GetObject only builds a proxy, so the Socket/Remoting exceptions surface on the
                // method call below. An empty ChannelUri yields the bare path
                // "/OutlookServiceProvider".
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                Contact contact = outlookServiceProvider.GetContactInformation(contactNumber, exactMatch, outlookPluginConfigurationControl.GetEnabledContactFolderList());
                // A null result stays null. Otherwise a new Contact is built from the returned
                // fields, so contact.Phone must be non-null. If it is null, the
                // NullReferenceException is reported as the not-running error.
                return contact == null ? null : new Contact(contact.FirstName, contact.LastName, contact.Company, contact.JobTitle, contact.Email, contact.Address, new Phone(contact.Phone.Number, contact.Phone.Type), contact.Base64EncodedPicture);
            }
            catch (SocketException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (RemotingException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (Exception)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
        }

        private void notifyOutboundCallRequest(string destination, bool lookupContact)
        {
            if (OnOutboundCallRequest != null)
            {
                try
                {
                    // Outbound lookups use exact matching; incoming lookups through
                    // GetContactInformation do not.
                    Contact contact = lookupContact ? getContactInformation(destination, true) : null;
                    // A failed or empty lookup still raises the event, with a Contact holding only
                    // the dialled number. If a subscriber throws here, the catch raises the event
                    // a second time.
                    OnOutboundCallRequest(this, contact != null ? contact : new Contact(destination));
                }
                catch (Exception)
                {
                    // The CRM may not be available, but we need to show a call pop up anyway for the current outbound call.
                    OnOutboundCallRequest(this, new Contact(destination));
                }
            }
        }

        #endregion

        #region IPlugin members

        #region IService members

        public void Start()
        {
            try
            {
                // Repeated Start calls are no-ops until Stop clears channel.
                if(channel == null)
                {
                    // Create a TCP channel for the Plugin object, so that it may be remoted
                    BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                    // Low limits the types the binary formatter will deserialize from incoming
                    // calls. Raising it widens what remote callers can send.
                    sinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    System.Collections.Hashtable properties = new System.Collections.Hashtable();
                    // Port 0 lets the OS choose a free port. That is why the resulting URI must be
                    // read back from ChannelData and published below.
                    properties.Add("port", 0); // 0 is used to get a random port
                    properties.Add("name", string.Empty);
                    // Listening only on the loopback address means only processes on this machine
                    // can connect.
                    properties.Add("bindTo", System.Net.IPAddress.Loopback.ToString());
                    // Makes the published channel URI use the loopback address instead of the host
                    // name, so it matches the bindTo address.
                    properties.Add("machineName", System.Net.IPAddress.Loopback.ToString());
                    channel = new TcpChannel(properties, null, sinkProvider);

                    // The channel must be registered before its URI is published, or readers of
                    // the ini files could pick up an address nobody is listening on.
                    ChannelServices.RegisterChannel(channel,  /*ensureSecurity*/ false);
                    // SingleCall creates a fresh OutboundCallRequestServiceProvider for each
                    // remote call, so no state survives between requests.
                    RemotingConfiguration.RegisterWellKnownServiceType(typeof(OutboundCallRequestServiceProvider), "OutboundCallRequestServiceProvider", WellKnownObjectMode.SingleCall);

                    tapiConfigurationManager.SetValue("TAPI Service Provider", "WorkingDirectory", LocalizedResourceManager.StartupPath);
                    tapiConfigurationManager.SetValue("TAPI Service Provider", "TapiCallNotifierPath", System.IO.Path.Combine(LocalizedResourceManager.StartupPath, "TapiCallNotifier.exe"));
                    // ChannelUris[0] exists only once the channel has been created and is
                    // listening; the port in it changes on every Start.
                    tapiConfigurationManager.SetValue("TAPI Service Provider", "ChannelUri", ((ChannelDataStore)channel.ChannelData).ChannelUris[0]);

                    // This writes the "Microsoft Outlook Plug-in" section. Proxies are built from
                    // "Microsoft Outlook Add-in" / "ChannelUri", a different key.
                    configurationManager.SetValue("Microsoft Outlook Plug-in", "ChannelUri", ((ChannelDataStore)channel.ChannelData).ChannelUris[0]);

                    // Runs last and throws when the add-in is not running. The channel then stays
                    // registered and channel is non-null, so a later Start skips this whole block.
                    outlookPluginConfigurationControl.RefreshContactFolderList();
                }
            }
            catch (SocketException)
            {
                throw new ApplicationException(string.Format("Your configured CRM application is not running or could not be contacted.", "Call Pop ups will not work until this is resolved."));
            }
            catch (RemotingException)
            {
                throw new ApplicationException(string.Format("Your configured CRM application is not running or could not be contacted.", "Call Pop ups will not work until this is resolved."));
            }
            catch (Exception)
            {
                throw new ApplicationException(string.Format("Your configured CRM application is not running or could not be contacted.", "Call Pop ups will not work until this is resolved."));
            }
        }


        public void Stop()
        {
            if (channel != null)
            {
                ChannelServices.UnregisterChannel(channel);
                // Clearing the field lets a later Start register a new channel on a new random
                // port.
                channel = null;
            }
        }
        
        #endregion

        /// <summary>
        /// Gets the plugin's name.
        /// Used to show in the plugin's selection drop down. 
        /// </summary>
        /// <returns>the plugin's name</returns>
        public string GetName()
        {
            return "Microsoft Outlook";
        }

        /// <summary>
        /// Gets the plugin's icon.
        /// Used to show in the plugin's selection drop down. 
        /// </summary>
        /// <returns>the plugin's icon</returns>
        public System.Drawing.Icon GetIcon()
        {
            return Resources.Outlook;
        }

        /// <summary>
        /// Gets the plugin's configuration control instance.
        /// </summary>
        /// <returns>the plugin's configuration control instance</returns>
        public PluginConfigurationControl GetConfigurationControl()
        {
            return this.outlookPluginConfigurationControl;
        }

        /// <summary>
        /// Called to let the plugin know that something maybe changed on the
        /// plugin's configuration utility section. The plugin should then 
        /// adapt to that change if necessary.
        /// </summary>
        public void ReloadConfiguration()
        {
        }

        /// <summary>
        /// Reports whether or not the plugin has the "store call information" mode activated.
        /// In this mode, the plugin must store some basic call information in the CRM application from each phone call.
        /// </summary>
        /// <value><c>true</c> if plugin must store call information in the CRM application; otherwise, <c>false</c>. Should default to <c>true</c>.</value>
        public bool HasToStoreCallInformation 
        {
            get
            {
                // A missing key counts as true; any stored value other than exactly "True" counts
                // as false.
                return configurationManager.GetValue("Microsoft Outlook Plug-in", "StoreCallInformation", "True") == "True";
            }
            set
            {
                configurationManager.SetValue("Microsoft Outlook Plug-in", "StoreCallInformation", value ? "True" : "False");
            }
        }

        /// <summary>
        /// Returns the contact information of the contact for a given phome number.
        /// </summary>
        /// <param name="contactNumber">The current contact's phone number</param>
        /// <returns>The contact information, or <c>null</c> if no contact is found for the given phone number</returns>
        public Contact GetContactInformation(string contactNumber)
        {
            // Incoming lookups allow non-exact matches, unlike outbound requests.
            return getContactInformation(contactNumber, false);
        }

        /// <summary>
        /// Notifies the CRM to show more information about the provided contact in its user interface
        /// </summary>
        /// <param name="contact">The contact that should be shown in the CRM's user interface</param>
        public void ShowContactRecord(Contact contact)
        {
            try
            {
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
                }
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                outlookServiceProvider.ShowContactRecord(contact, outlookPluginConfigurationControl.GetEnabledContactFolderList());
            }
            catch (SocketException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (RemotingException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (Exception)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
        }

        /// <summary>
        /// Notifies the CRM to create a new entry for the provided contact in its user interface
        /// </summary>
        /// <param name="contact">The contact that should be shown in the CRM's user interface</param>
        public void CreateContactRecord(Contact contact)
        {
            try
            {
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
                }
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                outlookServiceProvider.CreateContactRecord(contact);
            }
            catch (SocketException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (RemotingException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (Exception)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
        }

        /// <summary>
        /// Stores the provided call information in the CRM.
        /// </summary>
        /// <param name="callInformation">The call information to store in the CRM</param>
        public void StoreCallInformation(CallInformation callInformation)
        {
            try
            {
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
                }
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                outlookServiceProvider.StoreCallInformation(callInformation, outlookPluginConfigurationControl.GetEnabledContactFolderList());
            }
            catch (SocketException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (RemotingException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (Exception)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
        }

        /// <summary>
        /// Confirms the plugins current state by verifying that remote connections can be made successfully to the CRM application communication layers, 
        /// throwing exceptions if anything goes wrong.
        /// </summary>
        public void VerifyPluginState() 
        {
            try
            {
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
                }
                // The returned contact is discarded and an empty folder list is passed. Only
                // whether the call completes without throwing matters.
                IOutlookServiceProvider outlookServiceProvider = Activator.GetObject(typeof(IOutlookServiceProvider), string.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
                // This is a very brutal test on the CRM implementation even though we just want to check the communication layers,
                // but unfortunately there's no easy "ping" method on the OutlookServiceProvider.
                outlookServiceProvider.GetContactInformation("55555555", true, new System.Collections.Generic.List<ContactFolder>());
            }
            catch (SocketException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (RemotingException)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
            catch (Exception)
            {
                throw new ApplicationException("Your configured CRM application is not running or could not be contacted. Call Pop ups will not work until this is resolved.");
            }
        }        

        #endregion
    }
}
