// Stand-in for the part of Outlook that loads add-ins (the VSTO AddinLoader / add-in runtime), the ribbon host,
// and the host program: starts the stand-in Outlook with a contacts and a journal folder, loads an add-in
// through its start class and keeps it running until Enter is pressed (or stdin ends).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>Loads and unloads add-ins the way the runtime does.</summary>
    public static class AddinHost
    {
        private class Services : IRuntimeServiceProvider, IHostItemProvider
        {
            private readonly Outlook.Application application;
            public Services(Outlook.Application application) { this.application = application; }
            public object GetService(Type serviceType) { return serviceType == typeof(IHostItemProvider) ? this : null; }
            public object GetHostObject(Type primaryType, string primaryCookie) { return application; }
        }

        /// <summary>
        /// Starts the add-in of the assembly: a VSTO 2005 start class ([StartupObject], IStartup) is built with the
        /// runtime's services and initialized; a VSTO 2010 add-in (OutlookAddInBase) gets Application, its ribbon
        /// is loaded, and Startup is raised. Returns the add-in object.
        /// </summary>
        public static object Load(Outlook.Application application, Assembly assembly)
        {
            Type type = assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(StartupObjectAttribute), false).Length > 0 && typeof(IStartup).IsAssignableFrom(t))
                ?? assembly.GetTypes().FirstOrDefault(t => typeof(OutlookAddInBase).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null) throw new ArgumentException("No add-in start class in " + assembly.FullName);
            if (typeof(IStartup).IsAssignableFrom(type))
            {
                var startup = (IStartup)Activator.CreateInstance(type, new object[] { new Services(application) });
                startup.Initialize();
                startup.FinishInitialization();
                startup.InitializeDataBindings();
                return startup;
            }
            var addIn = (OutlookAddInBase)Activator.CreateInstance(type, true);
            addIn.Application = application;
            IRibbonExtensibility ribbon = addIn.RequestRibbon();
            if (ribbon != null) Ribbons[addIn] = new RibbonHost(ribbon);
            addIn.RaiseStartup();
            return addIn;
        }

        public static void Unload(object addIn)
        {
            if (addIn is IStartup startup) startup.OnShutdown();
            else ((OutlookAddInBase)addIn).RaiseShutdown();
        }

        /// <summary>The ribbon host of each loaded VSTO 2010 add-in that returned a ribbon.</summary>
        public static readonly Dictionary<object, RibbonHost> Ribbons = new Dictionary<object, RibbonHost>();
    }

    /// <summary>
    /// Shows an add-in's ribbon XML: calls its onLoad callback with the ribbon, and on Click the onAction
    /// callback of the control with the window as its context.
    /// </summary>
    public class RibbonHost : IRibbonUI
    {
        private class Control : IRibbonControl
        {
            public string Id { get; set; }
            public object Context { get; set; }
            public string Tag { get; set; }
        }

        private readonly IRibbonExtensibility ribbon;
        private readonly HashSet<string> loaded = new HashSet<string>();

        public RibbonHost(IRibbonExtensibility ribbon) { this.ribbon = ribbon; }

        /// <summary>Ids of the controls invalidated since the last call (all when the whole ribbon was).</summary>
        public List<string> Invalidated { get; } = new List<string>();
        public void Invalidate() { lock (Invalidated) Invalidated.Add("*"); }
        public void InvalidateControl(string ControlID) { lock (Invalidated) Invalidated.Add(ControlID); }

        public XDocument GetCustomUI(string ribbonId)
        {
            string xml = ribbon.GetCustomUI(ribbonId);
            if (string.IsNullOrEmpty(xml)) return null;
            XDocument doc = XDocument.Parse(xml);
            string onLoad = (string)doc.Root.Attribute("onLoad");
            if (onLoad != null && loaded.Add(onLoad)) Invoke(onLoad, this);
            return doc;
        }

        /// <summary>Clicks the control with the id in the ribbon of ribbonId, in the window context.</summary>
        public void Click(string ribbonId, string controlId, object context)
        {
            XElement element = GetCustomUI(ribbonId)?.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == controlId);
            if (element == null) throw new ArgumentException("No control " + controlId + " in " + ribbonId);
            Invoke((string)element.Attribute("onAction"), new Control { Id = controlId, Context = context, Tag = (string)element.Attribute("tag") });
        }

        private object Invoke(string method, params object[] args)
        {
            return ribbon.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ribbon, args);
        }
    }

    public static class Program
    {
        /// <summary>Outlook.exe &lt;add-in dll&gt;: runs the stand-in Outlook with the add-in.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Outlook.exe <add-in dll>");
                return 1;
            }
            var application = new Outlook.Application();
            Outlook.MAPIFolder store = application.Session.Folders.Add("Personal Folders");
            Outlook.MAPIFolder contacts = store.Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
            store.Folders.Add("Journal", Outlook.OlItemType.olJournalItem);
            var contact = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
            contact.FullName = "Sample Contact";
            contact.BusinessTelephoneNumber = "+1 555 0100";
            contact.Save();
            application.Inspectors.NewInspector += i => { var c = i.CurrentItem as Outlook.ContactItem; Console.WriteLine("Inspector opened: " + (string.IsNullOrEmpty(c?.FullName) ? "(new contact) " + c?.BusinessTelephoneNumber : c.FullName)); };

            object addIn = AddinHost.Load(application, Assembly.LoadFrom(args[0]));
            application.Explorers.Add(contacts);
            Console.WriteLine("Outlook stand-in running with " + addIn.GetType().FullName + "; press Enter to quit.");
            Console.ReadLine();
            application.Exit();
            AddinHost.Unload(addIn);
            return 0;
        }
    }
}
