/*
 * Gives Outlook the ribbon XML for explorer and contact windows and handles its call buttons. The
 * constructor loads the XML from an embedded resource and replaces each label whose value starts
 * with OutlookAddin by that key's localized string. On a click, OnCallButtonClick finds the single
 * contact behind the control and reads the phone property named by the button's tag. It then sends
 * the number over remoting to the outbound call service at the URI stored in the ini.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using SOLLAVEX.CRM;

namespace BRIVOLIA_Outlook_2010_Addin
{
    /// <summary>
    /// The click-to-dial ribbon: a button per phone field of the contact, in the contact window and in the
    /// contact context menu; a click asks the phone client to call the number.
    /// </summary>
    [ComVisible(true)]
    public class ClickToDialRibbon : IRibbonExtensibility
    {
        /// <summary>
        /// Holds the ribbon handle Office passes to Ribbon_Load.
        /// </summary>
        private IRibbonUI ribbon;
        private string customUI;

        public ClickToDialRibbon()
        {
            // Labels are localized once, when the object is built, not on each GetCustomUI call.
            using (StreamReader reader = new StreamReader(typeof(ClickToDialRibbon).Assembly.GetManifestResourceStream("BRIVOLIA_Outlook_2010_Addin.ClickToDialRibbon.xml")))
                customUI = Regex.Replace(reader.ReadToEnd(), "label=\"(OutlookAddin[^\"]*)\"",
                    m => "label=\"" + System.Security.SecurityElement.Escape(LocalizedResourceManager.GetString("Microsoft Outlook Integration", m.Groups[1].Value)) + "\"");
        }

        public string GetCustomUI(string ribbonID)
        {
            // Any other ribbon id gets an empty string, which adds no custom ribbon to that window
            // type.
            if (ribbonID == "Microsoft.Outlook.Explorer" || ribbonID == "Microsoft.Outlook.Contact")
                return customUI;
            return string.Empty;
        }

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        /// <summary>
        /// The single contact of the control's window: the explorer's selection or the inspector's item.
        /// </summary>
        private Outlook.ContactItem getContactItem(IRibbonControl control)
        {
            // An Explorer context yields its current selection, and a context that is itself a
            // Selection is used directly; both then take the same path.
            Outlook.Selection selection = control.Context is Outlook.Explorer ? ((Outlook.Explorer)control.Context).Selection : control.Context as Outlook.Selection;
            if (selection != null)
                return selection.Count == 1 ? selection[1] as Outlook.ContactItem : null;
            if (control.Context is Outlook.Inspector)
                return ((Outlook.Inspector)control.Context).CurrentItem as Outlook.ContactItem;
            // Otherwise the context may itself be the contact item; anything else gives null.
            return control.Context as Outlook.ContactItem;
        }

        private string getTelephoneNumber(Outlook.ContactItem contactItem, string field)
        {
            // Each button's tag names a ContactItem property. An unknown tag returns null, which
            // the click handler treats as no number.
            switch (field)
            {
                case "BusinessTelephoneNumber": return contactItem.BusinessTelephoneNumber;
                case "HomeTelephoneNumber": return contactItem.HomeTelephoneNumber;
                case "MobileTelephoneNumber": return contactItem.MobileTelephoneNumber;
                case "OtherTelephoneNumber": return contactItem.OtherTelephoneNumber;
                case "AssistantTelephoneNumber": return contactItem.AssistantTelephoneNumber;
                case "Business2TelephoneNumber": return contactItem.Business2TelephoneNumber;
                case "BusinessFaxNumber": return contactItem.BusinessFaxNumber;
                case "CallbackTelephoneNumber": return contactItem.CallbackTelephoneNumber;
                case "CarTelephoneNumber": return contactItem.CarTelephoneNumber;
                case "Home2TelephoneNumber": return contactItem.Home2TelephoneNumber;
                case "HomeFaxNumber": return contactItem.HomeFaxNumber;
                case "ISDNNumber": return contactItem.ISDNNumber;
                case "OtherFaxNumber": return contactItem.OtherFaxNumber;
                case "PagerNumber": return contactItem.PagerNumber;
                case "PrimaryTelephoneNumber": return contactItem.PrimaryTelephoneNumber;
                case "TelexNumber": return contactItem.TelexNumber;
                default: return null;
            }
        }

        public void OnCallButtonClick(IRibbonControl control)
        {
            Outlook.ContactItem contactItem = getContactItem(control);
            string number = contactItem == null ? null : getTelephoneNumber(contactItem, control.Tag);
            // No contact, an unknown tag or an empty field all return silently without a message.
            if (string.IsNullOrEmpty(number))
                return;
            try
            {
                // The URI comes from the "Microsoft Outlook Integration Mgr" section. GetObject
                // only makes a proxy, so an absent service fails on the call below.
                OutboundCallRequestServiceProvider provider = Activator.GetObject(typeof(OutboundCallRequestServiceProvider), string.Format("{0}/OutboundCallRequestServiceProvider", OutlookServiceProvider.configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ChannelUri", ""))) as OutboundCallRequestServiceProvider;
                provider.NotifyOutboundCallRequest(number);
            }
            catch (System.Net.Sockets.SocketException)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), number), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), number), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.General"), number, ex.Message), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
