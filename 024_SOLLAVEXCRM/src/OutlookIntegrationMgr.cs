/*
 * Connects the CRM to a separate contact add-in through .NET Remoting. Start opens a local TCP
 * channel, registers a service that receives outbound call requests, and publishes the channel URI
 * through the shared configuration file. The contact methods read the add-in's published URI from
 * that file and call it through a proxy. Requests from the add-in's side reach subscribers through
 * OnOutboundCallRequest, and a one-shot timer can hide a shown contact after a delay. One lock
 * covers both the channel and the timer.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace SOLLAVEX.CRM
{
	/// <summary>
	///  Plugin for Microsoft Outlook: plugin interface class
	/// </summary>
	public class OutlookIntegrationMgr
	{
		/// <summary>
		/// Signature for subscribers to outbound call requests; destination is the number the
		/// remote side asked to dial.
		/// </summary>
		public delegate void OutboundCallRequestHandler(OutlookIntegrationMgr sender, string destination);

		private OutboundCallRequestHandler _onOutboundCallRequestHandler;
		/// <summary>
		/// Synchronized accessors lock on the instance, so threads can subscribe and unsubscribe
		/// while requests arrive.
		/// </summary>
		public event OutboundCallRequestHandler OnOutboundCallRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onOutboundCallRequestHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onOutboundCallRequestHandler -= value; }
		}
		/// <summary>
		/// Raises the event on the thread that delivered the request; with no subscribers the
		/// request is dropped.
		/// </summary>
		private void notifyOutboundCallRequest(string destination)
		{
			if (_onOutboundCallRequestHandler != null)
				_onOutboundCallRequestHandler(this, destination);
		}

		/// <summary>
		/// Ini file that both processes share: the add-in publishes its IsRunning flag and
		/// ChannelUri here, and this class writes its own channel URI and reads the pop-up close
		/// settings.
		/// </summary>
		private ConfigurationManager configurationManager = new ConfigurationManager("BRIVOLIA Outlook Integration.ini");
		private OutlookIntegrationConfigurationForm outlookIntegrationConfigurationForm = new OutlookIntegrationConfigurationForm();
		private OutlookIntegrationConfigurationControl outlookIntegrationConfigurationControl = new OutlookIntegrationConfigurationControl();
		private TcpChannel channel = null;
		/// <summary>
		/// Static because the well-known service registration lasts for the whole process, not just
		/// this instance.
		/// </summary>
		private static bool serviceRegistered = false;
		private readonly object lockObj = new object();
		/// <summary>
		/// At most one pending auto-hide; a new ShowContactRecord replaces it.
		/// </summary>
		private System.Threading.Timer hideContactRecordTimer = null;

		public OutlookIntegrationMgr()
		{
			// Forwards the static request manager's event to this instance's event, so remote
			// calls to the service provider reach this instance's subscribers.
			OutboundCallRequestManager.OnOutboundCallRequest += new OutboundCallRequestManager.OutboundCallRequestHandler(this.notifyOutboundCallRequest);
			outlookIntegrationConfigurationForm.AddConfigurationControl(outlookIntegrationConfigurationControl);
		}
		public void Start()
		{
			lock (lockObj)
			{
				try
				{
					// Start is idempotent: a second call while the channel is open does nothing.
					if (channel == null)
					{
						BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
						// Low filter level limits which types the binary formatter accepts from
						// incoming calls.
						sinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
						Hashtable settings = new Hashtable();
						// Port 0 makes the OS pick a free port, so the real URI is only known
						// after the channel exists and must be published.
						settings.Add("port", 0);
						settings.Add("name", String.Empty);
						// Accepts calls from the local machine only.
						settings.Add("rejectRemoteRequests", true);
						channel = new TcpChannel(settings, null, sinkProvider);
						// The false argument turns off channel security.
						ChannelServices.RegisterChannel(channel, false);
						// The service stays registered for the process (a second registration throws "Uri already in use"),
						// so a Start after Stop only opens a new channel.
						if (!serviceRegistered)
						{
							// SingleCall creates a new provider object for each incoming call, so
							// it keeps no state between requests.
							RemotingConfiguration.RegisterWellKnownServiceType(typeof(OutboundCallRequestServiceProvider), "OutboundCallRequestServiceProvider", WellKnownObjectMode.SingleCall);
							serviceRegistered = true;
						}
						// The first URI of the new channel tells the other process where to send
						// calls; it changes on every Start because the port is dynamic.
						configurationManager.SetValue("Microsoft Outlook Integration Mgr", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
						outlookIntegrationConfigurationControl.RefreshContactFolderList();
					}
				}
				catch (System.Net.Sockets.SocketException e)
				{
					// Socket and remoting errors are wrapped so callers need to handle only
					// ApplicationException.
					throw new ApplicationException("Error connecting to Microsoft Outlook.", e);
				}
				catch (System.Runtime.Remoting.RemotingException e)
				{
					throw new ApplicationException("Error in the communication with Microsoft Outlook.", e);
				}
			}
		}
		public void Stop()
		{
			lock (lockObj)
			{
				if (channel != null)
				{
					ChannelServices.UnregisterChannel(channel);
					// Clearing the field lets a later Start open a fresh channel.
					channel = null;
				}
			}
		}
		public bool ShowConfigurationDialog()
		{
			// Returns false without showing the dialog unless the add-in has flagged itself as
			// running.
			if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
				return false;

			outlookIntegrationConfigurationForm.ShowDialog();
			return true;
		}
		public void ShowContactRecord(string contactNumber)
		{
			try
			{
				if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
					throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
				// GetObject only builds a proxy; the network call happens on the next line, which
				// is where socket or remoting errors appear.
				IOutlookServiceProvider proxy = Activator.GetObject(typeof(IOutlookServiceProvider), String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
				proxy.ShowContactRecord(contactNumber, outlookIntegrationConfigurationControl.GetEnabledContactFolderList());
				// In AutoOnTimeout mode a hide is scheduled; the other modes wait for
				// NotifyCallAnswered or NotifyCallEnded.
				if (configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "Manual") == "AutoOnTimeout")
				{
					lock (lockObj)
					{
						// Disposing the old timer cancels the pending hide of the previously shown
						// contact.
						if (hideContactRecordTimer != null)
							hideContactRecordTimer.Dispose();
						// The timeout is in seconds: the default "10" gives 10000 ms; a period of
						// -1 makes the timer fire once.
						hideContactRecordTimer = new System.Threading.Timer(new TimerCallback(hideContactRecord), contactNumber, 1000 * Convert.ToInt32(configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseTimeout", "10")), -1);
					}
				}
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new ApplicationException("Error connecting to Microsoft Outlook.", e);
			}
			catch (System.Runtime.Remoting.RemotingException e)
			{
				throw new ApplicationException("Error in the communication with Microsoft Outlook.", e);
			}
		}
		public void NotifyCallAnswered(string contactNumber)
		{
			try
			{
				// Unlike ShowContactRecord, this does not check IsRunning, so a stopped add-in
				// surfaces as a remoting or socket error.
				if (configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "Manual") == "AutoOnCallAnswer")
					hideContactRecord(contactNumber);
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new ApplicationException("Error connecting to Microsoft Outlook.", e);
			}
			catch (System.Runtime.Remoting.RemotingException e)
			{
				throw new ApplicationException("Error in the communication with Microsoft Outlook.", e);
			}
		}
		public void NotifyCallEnded(string contactNumber)
		{
			try
			{
				if (configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ContactPopUpCloseMode", "Manual") == "AutoOnCallEnd")
					hideContactRecord(contactNumber);
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new ApplicationException("Error connecting to Microsoft Outlook.", e);
			}
			catch (System.Runtime.Remoting.RemotingException e)
			{
				throw new ApplicationException("Error in the communication with Microsoft Outlook.", e);
			}
		}
		/// <summary>
		/// Shared by the call-event path and the timer path; it sends the enabled folder list so
		/// the add-in looks in the same folders used to show the contact.
		/// </summary>
		private void hideContactRecord(string contactNumber)
		{
			IOutlookServiceProvider proxy = Activator.GetObject(typeof(IOutlookServiceProvider), String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
			proxy.HideContactRecord(contactNumber, outlookIntegrationConfigurationControl.GetEnabledContactFolderList());
		}
		/// <summary>
		/// Timer callback; the TimerCallback delegate's object parameter picks this overload, and
		/// state is the contact number passed when the timer was created.
		/// </summary>
		private void hideContactRecord(object state)
		{
			lock (lockObj)
			{
				// Clears the fired timer under the lock so ShowContactRecord never disposes a
				// timer that has already run.
				if (hideContactRecordTimer != null)
				{
					hideContactRecordTimer.Dispose();
					hideContactRecordTimer = null;
				}
			}
			try
			{
				// The remote call runs outside the lock, so a slow add-in does not block Start,
				// Stop or ShowContactRecord.
				hideContactRecord(state.ToString());
			}
			catch (System.Exception e)
			{
				// Errors are logged rather than thrown, because the timer runs on a thread-pool
				// thread and has no caller to catch them.
				LogHelper.Log("Outlook Integration.log", "Error trying to hide contact in Outlook: ", e);
			}
		}
		public void StoreCallInformation(string contactNumber, System.DateTime startDt, System.DateTime endDt, bool isInbound, bool isAnswered)
		{
			try
			{
				// Same running check as ShowContactRecord; the call record goes to the add-in
				// together with the enabled folder list.
				if (configurationManager.GetValue("Microsoft Outlook Add-in", "IsRunning", "False") != "True")
					throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookPlugin.Error.OutlookAddinIsNotRunning"));
				IOutlookServiceProvider proxy = Activator.GetObject(typeof(IOutlookServiceProvider), String.Format("{0}/OutlookServiceProvider", configurationManager.GetValue("Microsoft Outlook Add-in", "ChannelUri", ""))) as IOutlookServiceProvider;
				proxy.StoreCallInformation(contactNumber, startDt, endDt, isInbound, isAnswered, outlookIntegrationConfigurationControl.GetEnabledContactFolderList());
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new ApplicationException("Error connecting to Microsoft Outlook.", e);
			}
			catch (System.Runtime.Remoting.RemotingException e)
			{
				throw new ApplicationException("Error in the communication with Microsoft Outlook.", e);
			}
		}
	}
}
