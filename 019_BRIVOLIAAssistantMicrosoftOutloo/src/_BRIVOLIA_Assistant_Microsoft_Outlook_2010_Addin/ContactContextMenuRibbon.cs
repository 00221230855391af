/*
 * Gives Outlook a localized ribbon and context-menu definition for contact items and answers its
 * callbacks. The constructor reads the XML once from an embedded resource and fills in translated
 * labels, and GetCustomUI then hands it out for the main window and the contact window. Every
 * callback first finds the single contact the control refers to through getContactItem.
 * getTelephoneNumber then picks a number from the end of the control ID, and both the visibility
 * callbacks and OnCallButtonClick depend on that pair. A click sends the chosen number through a
 * .NET Remoting proxy and shows any failure in a message box.
 */
using System;
using System.Text;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using System.Runtime.InteropServices;
using SOLLAVEX.CRM;

namespace _BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin
{
    /// <summary>
    /// COM-visible because Office calls IRibbonExtensibility and the named ribbon callbacks through
    /// COM.
    /// </summary>
    [ComVisible(true)]
    public class ContactContextMenuRibbon : Microsoft.Office.Core.IRibbonExtensibility
    {
        private Microsoft.Office.Core.IRibbonUI ribbon;
        /// <summary>
        /// Format result built once in the constructor and returned unchanged for each matching
        /// ribbon ID.
        /// </summary>
        private String customUI;
        
        /// <summary>
        /// Finds the contact a ribbon control acts on from the context Outlook passes: a main
        /// window, an open item window, a context-menu selection or the contact itself. A selection
        /// counts only when it holds exactly one item and that item is a contact. Outlook
        /// collections are indexed from 1, so selection[1] is that single item. Any other case,
        /// such as two selected contacts or an open mail item, yields null.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.ContactItem getContactItem(IRibbonControl control)
        {
            if (control.Context is Microsoft.Office.Interop.Outlook.Explorer)
            {
                Microsoft.Office.Interop.Outlook.Explorer explorer = control.Context as Microsoft.Office.Interop.Outlook.Explorer;
                Microsoft.Office.Interop.Outlook.Selection selection = explorer.Selection;
                if ((selection.Count == 1) && (selection[1] is Microsoft.Office.Interop.Outlook.ContactItem))
                    return selection[1] as Microsoft.Office.Interop.Outlook.ContactItem;
            }
            else if (control.Context is Microsoft.Office.Interop.Outlook.Inspector)
            {
                Microsoft.Office.Interop.Outlook.Inspector inpector = control.Context as Microsoft.Office.Interop.Outlook.Inspector;
                if (inpector.CurrentItem is Microsoft.Office.Interop.Outlook.ContactItem)
                    return inpector.CurrentItem as Microsoft.Office.Interop.Outlook.ContactItem;
            }
            else if (control.Context is Microsoft.Office.Interop.Outlook.Selection)
            {
                Microsoft.Office.Interop.Outlook.Selection selection = control.Context as Microsoft.Office.Interop.Outlook.Selection;
                if ((selection.Count == 1) && (selection[1] is Microsoft.Office.Interop.Outlook.ContactItem))
                    return selection[1] as Microsoft.Office.Interop.Outlook.ContactItem;
            }
            else if (control.Context is Microsoft.Office.Interop.Outlook.ContactItem)
                return control.Context as Microsoft.Office.Interop.Outlook.ContactItem;

            return null;
        }

        private String getTelephoneNumber(IRibbonControl control)
        {
            Microsoft.Office.Interop.Outlook.ContactItem contactItem = getContactItem(control);
            if (contactItem != null)
            {
                // Matching on the end of the ID lets the tab button and the context-menu button
                // share a branch. TabCallMobileVia3CXButton and CallMobileVia3CXButton both end in
                // CallMobileVia3CXButton, so both return MobileTelephoneNumber. No suffix in this
                // list is the ending of another, so the order of the tests does not change the
                // result.
                if (control.Id.EndsWith("CallBusinessVia3CXButton"))
                    return contactItem.BusinessTelephoneNumber;
                else if (control.Id.EndsWith("CallHomeVia3CXButton"))
                    return contactItem.HomeTelephoneNumber;
                else if (control.Id.EndsWith("CallMobileVia3CXButton"))
                    return contactItem.MobileTelephoneNumber;
                else if (control.Id.EndsWith("CallOtherVia3CXButton"))
                    return contactItem.OtherTelephoneNumber;
                else if (control.Id.EndsWith("CallAssistantVia3CXButton"))
                    return contactItem.AssistantTelephoneNumber;
                else if (control.Id.EndsWith("CallBusiness2Via3CXButton"))
                    return contactItem.Business2TelephoneNumber;
                else if (control.Id.EndsWith("CallBusinessFaxVia3CXButton"))
                    return contactItem.BusinessFaxNumber;
                else if (control.Id.EndsWith("CallCallbackVia3CXButton"))
                    return contactItem.CallbackTelephoneNumber;
                else if (control.Id.EndsWith("CallCarVia3CXButton"))
                    return contactItem.CarTelephoneNumber;
                else if (control.Id.EndsWith("CallHome2Via3CXButton"))
                    return contactItem.Home2TelephoneNumber;
                else if (control.Id.EndsWith("CallHomeFaxVia3CXButton"))
                    return contactItem.HomeFaxNumber;
                else if (control.Id.EndsWith("CallIsdnVia3CXButton"))
                    return contactItem.ISDNNumber;
                else if (control.Id.EndsWith("CallOtherFaxVia3CXButton"))
                    return contactItem.OtherFaxNumber;
                else if (control.Id.EndsWith("CallPagerVia3CXButton"))
                    return contactItem.PagerNumber;
                else if (control.Id.EndsWith("CallPrimaryVia3CXButton"))
                    return contactItem.PrimaryTelephoneNumber;
                else if (control.Id.EndsWith("CallTelexVia3CXButton"))
                    return contactItem.TelexNumber;
            }

            // Reached when no single contact is found or the ID matches none of the sixteen
            // suffixes; callers treat this like a contact with no number. A number property that
            // is null on the contact is returned as null, and callers also catch that with
            // IsNullOrEmpty.
            return string.Empty;
        }

        public ContactContextMenuRibbon()
        {
            // The resource text is used as a format string, so the order of the arguments fixes
            // the placeholders. {0} is the main menu label, and {1} to {16} are the call labels in
            // this order: Business, Home, Mobile, Other, Assistant, Business 2, Business Fax,
            // Callback, Car, Home 2, Home Fax, ISDN, Other Fax, Pager, Primary, Telex. Each call
            // label is the localized Call text, one space, then the localized kind. Any literal
            // braces in the XML must be doubled for string.Format to accept it.
            this.customUI = string.Format(GetResourceText("_BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin.ContactContextMenuRibbon.xml"),
                LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.MainMenu"),

                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Mobile")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Other")),

                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Assistant")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business_2")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business_Fax")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Callback")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Car")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home_2")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home_Fax")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.ISDN")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Other_Fax")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Pager")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Primary")),
                string.Format("{0} {1}", LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Call"), LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Telex"))
                );
        }

        /// <summary>
        /// The same XML serves the main window and the contact window; the empty string gives every
        /// other ribbon ID no custom UI.
        /// </summary>
        public String GetCustomUI(String ribbonID)
        {
            if (ribbonID == "Microsoft.Outlook.Explorer" || ribbonID == "Microsoft.Outlook.Contact")
                return customUI;

            return String.Empty;
        }

        /// <summary>
        /// Office calls this when the ribbon XML loads; the IRibbonUI is stored here and also in
        /// the add-in's RibbonUI property.
        /// </summary>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
            Globals.ThisAddIn.RibbonUI = ribbonUI;
        }

        public stdole.IPictureDisp Ribbon_LoadImage(String imageId)
        {
            // Only three image IDs have a picture of their own; any other ID, including an unknown
            // one, gets the OtherPhone image.
            switch (imageId)
            {
                case "BusinessPhone":
                    return SOLLAVEX.CRM.ConvertImage.Convert(Properties.Resources.BusinessPhone);
                case "HomePhone":
                    return SOLLAVEX.CRM.ConvertImage.Convert(Properties.Resources.HomePhone);
                case "MobilePhone":
                    return SOLLAVEX.CRM.ConvertImage.Convert(Properties.Resources.MobilePhone);
                default:
                    return SOLLAVEX.CRM.ConvertImage.Convert(Properties.Resources.OtherPhone);
            }
        }

        public void OnCallButtonClick(IRibbonControl control)
        {
            String telephoneNumber = getTelephoneNumber(control);

            // A button whose contact has no number of that kind does nothing when clicked.
            if (!String.IsNullOrEmpty(telephoneNumber))
            {
                // The ChannelUri setting, empty by default, is put in front of
                // /OutboundCallRequestServiceProvider to form the remoting URL.
                // Activator.GetObject only builds a proxy, so connection problems appear on the
                // NotifyOutboundCallRequest call and reach the handlers below.
                try
                {
                   (Activator.GetObject(typeof(SOLLAVEX.CRM.OutboundCallRequestServiceProvider), string.Format("{0}/OutboundCallRequestServiceProvider", OutlookServiceProvider.configurationManager.GetValue("Microsoft Outlook Plug-in", "ChannelUri", ""))) as SOLLAVEX.CRM.OutboundCallRequestServiceProvider).NotifyOutboundCallRequest(telephoneNumber, true);
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // Socket failures and remoting failures share the not-running message, which
                    // is formatted with the number alone.
                    System.Windows.Forms.MessageBox.Show(String.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), telephoneNumber), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), telephoneNumber), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // Any other failure uses the general message, whose format takes the number
                    // and then the exception text.
                    System.Windows.Forms.MessageBox.Show(String.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.Error.RequestingOutboundCall.General"), telephoneNumber, ex.Message), "BRIVOLIA Assistant Microsoft Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A call button is visible only when its own number on the found contact is non-empty;
        /// with no single contact found it is hidden.
        /// </summary>
        public bool CallVia3CXButton_GetVisible(IRibbonControl control)
        {
            return !String.IsNullOrEmpty(getTelephoneNumber(control));
        }

        /// <summary>
        /// The tab is visible whenever a single contact is found, even if that contact has no
        /// numbers.
        /// </summary>
        public bool Tab3CX_GetVisible(IRibbonControl control)
        {
            return getContactItem(control) != null;
        }

        /// <summary>
        /// Looks up an embedded resource by name without regard to case and returns its whole text;
        /// the first match in the manifest order is used.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceNames = asm.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (var resourceReader = new System.IO.StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            // Reached when no embedded resource matches the name.
            return null;
        }
    }
}
