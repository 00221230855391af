// Stand-in for the Visual Studio Tools for Office add-in runtime: the VSTO 2005 runtime interfaces
// (Microsoft.VisualStudio.Tools.Applications.Runtime) with the Outlook host item base class
// Microsoft.Office.Tools.Outlook.Application, and the VSTO 2010 add-in base class OutlookAddInBase.
using System;


namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    public interface IStartup
    {
        void Initialize();
        void FinishInitialization();
        void InitializeDataBindings();
        void OnShutdown();
    }

    public interface IRuntimeServiceProvider
    {
        object GetService(Type serviceType);
    }

    public interface IHostItemProvider
    {
        object GetHostObject(Type primaryType, string primaryCookie);
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    /// <summary>Marks the class the runtime starts.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>VSTO 2005 host item: the add-in's view of the Outlook application it runs in.</summary>
    public partial class Application
    {
        protected Application(IHostItemProvider hostItemProvider, IRuntimeServiceProvider runtimeServiceProvider, string primaryCookie, object container, string identifier)
        {
            InnerObject = (Outlook.Application)hostItemProvider.GetHostObject(typeof(Outlook.Application), primaryCookie);
        }

        public Outlook.Application InnerObject { get; }
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public Outlook.Explorers Explorers { get { return InnerObject.Explorers; } }
        public Outlook.Inspectors Inspectors { get { return InnerObject.Inspectors; } }
        public Outlook.NameSpace GetNamespace(string Type) { return InnerObject.GetNamespace(Type); }
        public object CreateItem(Outlook.OlItemType ItemType) { return InnerObject.CreateItem(ItemType); }
        public Outlook.Explorer ActiveExplorer() { return InnerObject.ActiveExplorer(); }

        protected void BeginInit() { }
        protected void EndInit() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        public virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>VSTO 2010 add-in base: the runtime sets Application, asks for the ribbon, then raises Startup.</summary>
    public abstract partial class OutlookAddInBase
    {
        public Outlook.Application Application { get; internal set; }
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject() { return null; }

        internal Microsoft.Office.Core.IRibbonExtensibility RequestRibbon() { return CreateRibbonExtensibilityObject(); }
        /// <summary>
        /// Startup fires only when this internal method is called. In VSTO the runtime raises
        /// Startup itself once it has loaded the add-in, and the public class has no such member.
        /// </summary>
        internal void RaiseStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        internal void RaiseShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
    }
}
