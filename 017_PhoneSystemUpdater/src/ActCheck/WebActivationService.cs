using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services.Description;

namespace PhoneSystemUpdater.ActCheck
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="WebActivationServiceSoap", Namespace="http://activation.example/")]
    public partial class WebActivationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ActivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Activate2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKeyInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKeyInfo2OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public WebActivationService() {
            this.Url = global::PhoneSystemUpdater.Properties.Settings.Default.PhoneSystemUpdater_ActCheck_WebActivationService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ActivateCompletedEventHandler ActivateCompleted;
        
        /// <remarks/>
        public event Activate2CompletedEventHandler Activate2Completed;
        
        /// <remarks/>
        public event GetKeyInfoCompletedEventHandler GetKeyInfoCompleted;
        
        /// <remarks/>
        public event GetKeyInfo2CompletedEventHandler GetKeyInfo2Completed;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://activation.example/Activate", RequestNamespace="http://activation.example/", ResponseNamespace="http://activation.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseLicenseKeyInfo1 Activate(RequestLicenseKeyInfo1 keyRequest) {
            object[] results = this.Invoke("Activate", new object[] {
                        keyRequest});
            return ((ResponseLicenseKeyInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void ActivateAsync(RequestLicenseKeyInfo1 keyRequest) {
            this.ActivateAsync(keyRequest, null);
        }
        
        /// <remarks/>
        public void ActivateAsync(RequestLicenseKeyInfo1 keyRequest, object userState) {
            if ((this.ActivateOperationCompleted == null)) {
                this.ActivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateOperationCompleted);
            }
            this.InvokeAsync("Activate", new object[] {
                        keyRequest}, this.ActivateOperationCompleted, userState);
        }
        
        private void OnActivateOperationCompleted(object arg) {
            if ((this.ActivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://activation.example/Activate2", RequestNamespace="http://activation.example/", ResponseNamespace="http://activation.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseLicenseKeyInfo1 Activate2(RequestLicenseKeyInfo2 keyRequest) {
            object[] results = this.Invoke("Activate2", new object[] {
                        keyRequest});
            return ((ResponseLicenseKeyInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void Activate2Async(RequestLicenseKeyInfo2 keyRequest) {
            this.Activate2Async(keyRequest, null);
        }
        
        /// <remarks/>
        public void Activate2Async(RequestLicenseKeyInfo2 keyRequest, object userState) {
            if ((this.Activate2OperationCompleted == null)) {
                this.Activate2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivate2OperationCompleted);
            }
            this.InvokeAsync("Activate2", new object[] {
                        keyRequest}, this.Activate2OperationCompleted, userState);
        }
        
        private void OnActivate2OperationCompleted(object arg) {
            if ((this.Activate2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Activate2Completed(this, new Activate2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://activation.example/GetKeyInfo", RequestNamespace="http://activation.example/", ResponseNamespace="http://activation.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseLicenseKeyInfo1 GetKeyInfo(RequestLicenseKeyInfo1 keyRequest) {
            object[] results = this.Invoke("GetKeyInfo", new object[] {
                        keyRequest});
            return ((ResponseLicenseKeyInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void GetKeyInfoAsync(RequestLicenseKeyInfo1 keyRequest) {
            this.GetKeyInfoAsync(keyRequest, null);
        }
        
        /// <remarks/>
        public void GetKeyInfoAsync(RequestLicenseKeyInfo1 keyRequest, object userState) {
            if ((this.GetKeyInfoOperationCompleted == null)) {
                this.GetKeyInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKeyInfoOperationCompleted);
            }
            this.InvokeAsync("GetKeyInfo", new object[] {
                        keyRequest}, this.GetKeyInfoOperationCompleted, userState);
        }
        
        private void OnGetKeyInfoOperationCompleted(object arg) {
            if ((this.GetKeyInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetKeyInfoCompleted(this, new GetKeyInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://activation.example/GetKeyInfo2", RequestNamespace="http://activation.example/", ResponseNamespace="http://activation.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseLicenseKeyInfo1 GetKeyInfo2(RequestLicenseKeyInfo2 keyRequest) {
            object[] results = this.Invoke("GetKeyInfo2", new object[] {
                        keyRequest});
            return ((ResponseLicenseKeyInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void GetKeyInfo2Async(RequestLicenseKeyInfo2 keyRequest) {
            this.GetKeyInfo2Async(keyRequest, null);
        }
        
        /// <remarks/>
        public void GetKeyInfo2Async(RequestLicenseKeyInfo2 keyRequest, object userState) {
            if ((this.GetKeyInfo2OperationCompleted == null)) {
                this.GetKeyInfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKeyInfo2OperationCompleted);
            }
            this.InvokeAsync("GetKeyInfo2", new object[] {
                        keyRequest}, this.GetKeyInfo2OperationCompleted, userState);
        }
        
        private void OnGetKeyInfo2OperationCompleted(object arg) {
            if ((this.GetKeyInfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetKeyInfo2Completed(this, new GetKeyInfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
