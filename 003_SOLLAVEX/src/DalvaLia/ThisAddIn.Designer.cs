namespace DalvaLia
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using Office = Microsoft.Office.Core;

    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed partial class ThisApplication : Microsoft.Office.Tools.Outlook.Application, Microsoft.VisualStudio.Tools.Applications.Runtime.IStartup
    {
        private System.Runtime.Remoting.Channels.Tcp.TcpChannel channel;
        private bool isShuttingDown = false;

        private string getWorkingDirectory()
        {
            Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\BRIVOLIA\MyPhone", Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
            if (k == null)
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BRIVOLIAMyPhone Client Addin");

            var value = k.GetValue("Path");
            
            return value as string;
        }
    
        System.Collections.ArrayList activeGlobalItemList = new System.Collections.ArrayList();
        List<SOLLAVEX.CRM.OutlookExplorer> explorerList = new List<SOLLAVEX.CRM.OutlookExplorer>();
        List<SOLLAVEX.CRM.OutlookInspector> inspectorList = new List<SOLLAVEX.CRM.OutlookInspector>();
        object missing = System.Type.Missing;
        
        void explorers_NewExplorer(Microsoft.Office.Interop.Outlook.Explorer explorer)
        {
            SOLLAVEX.CRM.OutlookExplorer outlookExplorer = new SOLLAVEX.CRM.OutlookExplorer(explorer);
            explorerList.Add(outlookExplorer);
            outlookExplorer.OnClose += new SOLLAVEX.CRM.OutlookExplorer.OnCloseEventHandler(outlookExplorer_OnClose);
        }
        
        void inspectors_NewInspector(Microsoft.Office.Interop.Outlook.Inspector inspector)
        {
            try
            {
                if (inspector.CurrentItem is Microsoft.Office.Interop.Outlook.ContactItem)
                {
                    Microsoft.Office.Core.CommandBar bar = inspector.CommandBars.Add("ClickToDial", Microsoft.Office.Core.MsoBarPosition.msoBarTop, false, true);
                    bar.Visible = true;
                    System.Collections.ArrayList activeItemList = new System.Collections.ArrayList();

                    Microsoft.Office.Interop.Outlook.ContactItem ci = (Microsoft.Office.Interop.Outlook.ContactItem)inspector.CurrentItem;

                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business"), ci.BusinessTelephoneNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home"), ci.HomeTelephoneNumber, DalvaLia.Properties.Resources.HomePhone, DalvaLia.Properties.Resources.HomePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Mobile"), ci.MobileTelephoneNumber, DalvaLia.Properties.Resources.MobilePhone, DalvaLia.Properties.Resources.MobilePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Other"), ci.OtherTelephoneNumber, DalvaLia.Properties.Resources.OtherPhone, DalvaLia.Properties.Resources.OtherPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Assistant"), ci.AssistantTelephoneNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business_2"), ci.Business2TelephoneNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business_Fax"), ci.BusinessFaxNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Callback"), ci.CallbackTelephoneNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Car"), ci.CarTelephoneNumber, DalvaLia.Properties.Resources.MobilePhone, DalvaLia.Properties.Resources.MobilePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home_2"), ci.Home2TelephoneNumber, DalvaLia.Properties.Resources.HomePhone, DalvaLia.Properties.Resources.HomePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home_Fax"), ci.HomeFaxNumber, DalvaLia.Properties.Resources.HomePhone, DalvaLia.Properties.Resources.HomePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.ISDN"), ci.ISDNNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Other_Fax"), ci.OtherFaxNumber, DalvaLia.Properties.Resources.OtherPhone, DalvaLia.Properties.Resources.OtherPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Pager"), ci.PagerNumber, DalvaLia.Properties.Resources.MobilePhone, DalvaLia.Properties.Resources.MobilePhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Primary"), ci.PrimaryTelephoneNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);
                    AddClickToDialToInspector(activeItemList, bar, SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Telex"), ci.TelexNumber, DalvaLia.Properties.Resources.BusinessPhone, DalvaLia.Properties.Resources.BusinessPhoneMask);

                    SOLLAVEX.CRM.OutlookInspector outlookInspector = new SOLLAVEX.CRM.OutlookInspector(inspector, bar, activeItemList);
                    inspectorList.Add(outlookInspector);
                    outlookInspector.OnClose += new SOLLAVEX.CRM.OutlookInspector.OnCloseEventHandler(outlookInspector_OnClose);

                    Microsoft.Office.Core.CommandBar regionalMenu = null;
                    try
                    {
                        regionalMenu = inspector.CommandBars["Menu Bar"];
                    }
                    catch (Exception)
                    {
                        regionalMenu = SOLLAVEX.CRM.OutlookMenuHelper.FindControl(37, inspector.CommandBars);
                    }
                    if (regionalMenu != null)
                    {
                        Microsoft.Office.Core.CommandBarPopup regionalPopup = SOLLAVEX.CRM.OutlookMenuHelper.FindControl(30130, regionalMenu) as Microsoft.Office.Core.CommandBarPopup;
                        if (regionalPopup != null)
                        {
                            SOLLAVEX.CRM.OutlookMenuHelper.AddClickToDialMenu(activeItemList, regionalPopup.CommandBar, ci);
                            activeItemList.Add(regionalMenu);
                        }
                    }

                }
                else
                {
                    try
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(inspector);
                    }
                    catch (Exception ex)
                    {
                        SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error releasing inspector COM object for a not contact item: ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error adding inspector: ", ex);
            }
        }

        private void outlookInspector_OnClose(SOLLAVEX.CRM.OutlookInspector outlookInspector)
        {
            inspectorList.Remove(outlookInspector);
        }

        private void outlookExplorer_OnClose(SOLLAVEX.CRM.OutlookExplorer outlookExplorer)
        {
            explorerList.Remove(outlookExplorer);
        }

        public static void AddNoClickToDialToInspector(System.Collections.ArrayList activeItemList, Microsoft.Office.Core.CommandBar commandBar)
        {
            try
            {
                Microsoft.Office.Core.CommandBarButton button = commandBar.Controls.Add(Microsoft.Office.Core.MsoControlType.msoControlButton, 1, "", System.Type.Missing, true) as Microsoft.Office.Core.CommandBarButton;
                button.Style = Microsoft.Office.Core.MsoButtonStyle.msoButtonIconAndCaption;
                button.Caption = SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.NoPhones");
                button.TooltipText = SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.ClickToDial.NoPhonesTooltip");
                button.Visible = true;
                button.Enabled = false;
                activeItemList.Add(button);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error adding empty click to dial button: ", ex);
            }
        }
        
        static bool clickToDialDeBounce = false;
        static System.Threading.Timer deBounceTimer;
        private static void button_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancel)
        {
            if (clickToDialDeBounce == false)
            {
                clickToDialDeBounce = true;
                deBounceTimer = new System.Threading.Timer(cancelClickToDialDeBounce, null, 5000, System.Threading.Timeout.Infinite);
    
                try
                {
                    SOLLAVEX.CRM.OutboundCallRequestServiceProvider provider = Activator.GetObject(typeof(SOLLAVEX.CRM.OutboundCallRequestServiceProvider), string.Format("{0}/OutboundCallRequestServiceProvider", SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.GetValue("Microsoft Outlook Integration Mgr", "ChannelUri", ""))) as SOLLAVEX.CRM.OutboundCallRequestServiceProvider;
                    provider.NotifyOutboundCallRequest(ctrl.Tag);
                }
                catch (System.Net.Sockets.SocketException)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), ctrl.Tag), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.NotRunning"), ctrl.Tag), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(SOLLAVEX.CRM.LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.RequestingOutboundCall.General"), ctrl.Tag, ex.Message), "BRIVOLIA Outlook Addin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private static void cancelClickToDialDeBounce(object obj)
        {
            clickToDialDeBounce = false;
        }
        
        private void ThisApplication_Shutdown(object sender, System.EventArgs e)
        {
            try
            {
                if (isShuttingDown == false)
                {
                    isShuttingDown = true;

                    foreach (object activeObject in activeGlobalItemList)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(activeObject))
                        {
                            try
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(activeObject);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    activeGlobalItemList.Clear();

                    if (channel != null)
                    {
                        channel.StopListening(null);
                        System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
                    }

                    SOLLAVEX.CRM.OutlookServiceProvider.configurationManager.SetValue("Microsoft Outlook Add-in", "IsRunning", "False");

                    GC.Collect();
                }
            }
            catch (System.Exception ex)
            {
                SOLLAVEX.CRM.LogHelper.Log("Outlook Add-in.log", "Error shutting down: ", ex);
            }
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisApplication_Startup);
            this.Shutdown += new System.EventHandler(ThisApplication_Shutdown);
        }

        #endregion

        #region VSTO generated code

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private Microsoft.VisualStudio.Tools.Applications.Runtime.IRuntimeServiceProvider RuntimeCallback;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider HostItemHost;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private Microsoft.VisualStudio.Tools.Applications.Runtime.ICachedDataProvider DataHost;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ThisApplication(Microsoft.VisualStudio.Tools.Applications.Runtime.IRuntimeServiceProvider RuntimeCallback) : 
                base(((Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider)(RuntimeCallback.GetService(typeof(Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider)))), RuntimeCallback, "Application", null, "ThisApplication")
        {
            this.RuntimeCallback = RuntimeCallback;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void Initialize()
        {
            this.HostItemHost = ((Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider)(this.RuntimeCallback.GetService(typeof(Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider))));
            this.DataHost = ((Microsoft.VisualStudio.Tools.Applications.Runtime.ICachedDataProvider)(this.RuntimeCallback.GetService(typeof(Microsoft.VisualStudio.Tools.Applications.Runtime.ICachedDataProvider))));
            Globals.ThisApplication = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
            this.BeginInitialization();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void InitializeDataBindings()
        {
            this.BindToData();
            this.EndInitialization();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override void OnShutdown()
        {
            base.OnShutdown();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if ((this.DataHost == null))
            {
                return;
            }
            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }
        #endregion
    }

    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class Globals
    {
        private static DalvaLia.ThisApplication _ThisApplication;

        internal static DalvaLia.ThisApplication ThisApplication
        {
            get
            {
                return _ThisApplication;
            }
            set
            {
                if ((_ThisApplication == null))
                {
                    _ThisApplication = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}
