// Stand-in for the BRIVOLIA Assistant CRM program (not in the repository), the host of the CRM plug-ins: loads a
// plug-in through IPlugin, shows its configuration control, publishes the service that CallNotifier.exe calls
// and writes each notification (an arriving call with the plug-in's contact for the caller) to standard output.
// Ends when its window is closed or standard input ends.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using SOLLAVEX.CRM;

namespace AssistantCrmStandIn
{
    public static class Program
    {
        /// <summary>"BRIVOLIA Assistant CRM.exe [plug-in dll]" (default: OutlookPlugin.dll beside the program).</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            string pluginPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookPlugin.dll");
            Type pluginType = Assembly.LoadFrom(pluginPath).GetTypes().First(t => typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            IPlugin plugin = (IPlugin)Activator.CreateInstance(pluginType);
            plugin.OnOutboundCallRequest += (sender, contact) => Console.WriteLine("Outbound call request: " + contact.Phone.Number + " " + contact.FirstName + " " + contact.LastName);
            try
            {
                plugin.Start();
            }
            catch (ApplicationException ex)
            {
                Console.WriteLine(plugin.GetName() + ": " + ex.Message);
            }

            CallNotifierServiceProvider.OnCallArrival += (callID, eventType, contactID) =>
            {
                Contact contact = null;
                try { contact = plugin.GetContactInformation(callID); }
                catch (ApplicationException ex) { Console.WriteLine(plugin.GetName() + ": " + ex.Message); }
                Console.WriteLine("Call arrival: " + callID + " type " + eventType + " id " + contactID + (contact == null ? "" : " contact " + contact.FirstName + " " + contact.LastName));
            };
            CallNotifierServiceProvider.OnCallConnected += (eventType, contactID) => Console.WriteLine("Call connected: type " + eventType + " id " + contactID);
            CallNotifierServiceProvider.OnCallEnded += (eventType, contactID) => Console.WriteLine("Call ended: type " + eventType + " id " + contactID);
            CallNotifierServiceProvider.OnMenuSelection += menuKey => Console.WriteLine("Menu selection: " + menuKey);

            Hashtable settings = new Hashtable();
            settings.Add("port", 0);
            settings.Add("name", string.Empty);
            settings.Add("bindTo", System.Net.IPAddress.Loopback.ToString());
            TcpChannel channel = new TcpChannel(settings, null, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(CallNotifierServiceProvider), "CallNotifierServiceProvider", WellKnownObjectMode.SingleCall);
            ConfigurationManager ini = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
            ini.SetValue("BRIVOLIA Assistant CRM Integration", "ChannelUri", ((ChannelDataStore)channel.ChannelData).ChannelUris[0]);
            ini.SetValue("BRIVOLIA Assistant CRM Integration", "IsInitialized", "True");
            Console.WriteLine("BRIVOLIA Assistant CRM stand-in running with the plug-in " + plugin.GetName());

            Form form = new Form { Text = "BRIVOLIA Assistant CRM - " + plugin.GetName(), Width = 400, Height = 400 };
            PluginConfigurationControl control = plugin.GetConfigurationControl();
            control.Dock = DockStyle.Fill;
            Button save = new Button { Text = "Save", Dock = DockStyle.Bottom };
            save.Click += (s, e) => control.Save();
            form.Controls.Add(control);
            form.Controls.Add(save);
            form.Shown += (s, e) => new Thread(() => { while (Console.In.ReadLine() != null) { } form.BeginInvoke(new MethodInvoker(form.Close)); }) { IsBackground = true }.Start();
            Application.Run(form);

            ini.SetValue("BRIVOLIA Assistant CRM Integration", "IsInitialized", "False");
            ChannelServices.UnregisterChannel(channel);
            plugin.Stop();
            return 0;
        }
    }
}
