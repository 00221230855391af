using System;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Raised by a plug-in when its CRM asks the phone client to call the contact.
    /// </summary>
    public delegate void OutboundCallRequestHandler(IPlugin sender, Contact contact);

    /// <summary>
    /// A service the Assistant CRM program starts when it loads the plug-in and stops when it quits.
    /// </summary>
    public interface IService
    {
        void Start();
        void Stop();
    }

    /// <summary>
    /// A CRM plug-in of the Assistant CRM program: the program shows its name, icon and configuration control,
    /// looks up callers through it and has it show, create and journal contacts.
    /// </summary>
    public interface IPlugin : IService
    {
        event OutboundCallRequestHandler OnOutboundCallRequest;
        string GetName();
        System.Drawing.Icon GetIcon();
        PluginConfigurationControl GetConfigurationControl();
        void ReloadConfiguration();
        bool HasToStoreCallInformation { get; set; }
        Contact GetContactInformation(string contactNumber);
        void ShowContactRecord(Contact contact);
        void CreateContactRecord(Contact contact);
        void StoreCallInformation(CallInformation callInformation);
        void VerifyPluginState();
    }

    /// <summary>
    /// The plug-in's part of the program's settings window; Save is called when the user accepts the settings.
    /// </summary>
    public class PluginConfigurationControl : System.Windows.Forms.UserControl
    {
        /// <summary>Raised when the user changes a value, so the program can offer to save.</summary>
        public event EventHandler ControlChanged;

        public virtual void Save()
        {
        }

        protected void notifyControlChanged()
        {
            if (ControlChanged != null)
                ControlChanged(this, EventArgs.Empty);
        }
    }
}
