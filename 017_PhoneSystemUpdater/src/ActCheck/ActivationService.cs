using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services.Description;
using System.Xml.Serialization;
using System.Diagnostics;
namespace PhoneSystemUpdater.ActCheck
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://activation.example/")]
    [System.Xml.Serialization.XmlInclude(typeof(RequestLicenseKeyInfo2))]
    public class RequestLicenseKeyInfo1 {
        
        private byte productMajorVerField;
        
        private byte productMinorVerField;
        
        private ushort productBuildField;
        
        private byte editionIDField;
        
        private byte platformIDField;
        
        private string licenseKeyField;
        
        private string companyNameField;
        
        private string contactNameField;
        
        private string telephoneField;
        
        private string emailField;
        
        private string countryIDField;
        
        private string privateIPField;
        
        private string volumeIDField;
        
        private string mACAddressField;
        
        private string hostNameField;
        
        private string netbiosNameField;
        
        private string domainNameField;
        
        private string installationDirectoryField;
        
        private string customDataField;

        /// <remarks/>
        public byte ProductMajorVer {
            get {
                return this.productMajorVerField;
            }
            set {
                this.productMajorVerField = value;
            }
        }
        
        /// <remarks/>
        public byte ProductMinorVer {
            get {
                return this.productMinorVerField;
            }
            set {
                this.productMinorVerField = value;
            }
        }
        
        /// <remarks/>
        public ushort ProductBuild {
            get {
                return this.productBuildField;
            }
            set {
                this.productBuildField = value;
            }
        }
        
        /// <remarks/>
        public byte EditionID {
            get {
                return this.editionIDField;
            }
            set {
                this.editionIDField = value;
            }
        }
        
        /// <remarks/>
        public byte PlatformID {
            get {
                return this.platformIDField;
            }
            set {
                this.platformIDField = value;
            }
        }
        
        /// <remarks/>
        public string LicenseKey {
            get {
                return this.licenseKeyField;
            }
            set {
                this.licenseKeyField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        /// <remarks/>
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string CountryID {
            get {
                return this.countryIDField;
            }
            set {
                this.countryIDField = value;
            }
        }
        
        /// <remarks/>
        public string PrivateIP {
            get {
                return this.privateIPField;
            }
            set {
                this.privateIPField = value;
            }
        }
        
        /// <remarks/>
        public string VolumeID {
            get {
                return this.volumeIDField;
            }
            set {
                this.volumeIDField = value;
            }
        }
        
        /// <remarks/>
        public string MACAddress {
            get {
                return this.mACAddressField;
            }
            set {
                this.mACAddressField = value;
            }
        }
        
        /// <remarks/>
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        public string NetbiosName {
            get {
                return this.netbiosNameField;
            }
            set {
                this.netbiosNameField = value;
            }
        }
        
        /// <remarks/>
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        /// <remarks/>
        public string InstallationDirectory {
            get {
                return this.installationDirectoryField;
            }
            set {
                this.installationDirectoryField = value;
            }
        }
        
        /// <remarks/>
        public string CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://activation.example/")]
    public class ResponseLicensingInfo1 {
        
        private byte licenseTypeIDField;
        
        private bool unlimitedField;
        
        private int licensesField;

        /// <remarks/>
        public byte LicenseTypeID {
            get {
                return this.licenseTypeIDField;
            }
            set {
                this.licenseTypeIDField = value;
            }
        }
        
        /// <remarks/>
        public bool Unlimited {
            get {
                return this.unlimitedField;
            }
            set {
                this.unlimitedField = value;
            }
        }
        
        /// <remarks/>
        public int Licenses {
            get {
                return this.licensesField;
            }
            set {
                this.licensesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://activation.example/")]
    public class ResponseModuleInfo1 {
        
        private string moduleCodeField;
        
        private bool demoField;
        
        private bool expiredField;
        
        private bool canExpireField;
        
        private System.DateTime expiryDateField;
        
        private ResponseLicensingInfo1[] licensingInfoField;

        /// <remarks/>
        public string ModuleCode {
            get {
                return this.moduleCodeField;
            }
            set {
                this.moduleCodeField = value;
            }
        }
        
        /// <remarks/>
        public bool Demo {
            get {
                return this.demoField;
            }
            set {
                this.demoField = value;
            }
        }
        
        /// <remarks/>
        public bool Expired {
            get {
                return this.expiredField;
            }
            set {
                this.expiredField = value;
            }
        }
        
        /// <remarks/>
        public bool CanExpire {
            get {
                return this.canExpireField;
            }
            set {
                this.canExpireField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        /// <remarks/>
        public ResponseLicensingInfo1[] LicensingInfo {
            get {
                return this.licensingInfoField;
            }
            set {
                this.licensingInfoField = value;
            }
        }

        public ResponseModuleInfo1()
        {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://activation.example/")]
    public class ResponseLicenseKeyInfo1 {
        
        private ErrorCode errorStatusField;
        
        private string errorStringField;
        
        private bool foundField;
        
        private bool enabledField;
        
        private bool alreadyActivatedField;
        
        private System.DateTime firstActivatedField;
        
        private string productCodeField;
        
        private byte productMajorVerField;
        
        private byte productMinorVerField;
        
        private ushort productBuildField;
        
        private byte platformIDField;
        
        private byte editionIDField;
        
        private ResponseModuleInfo1[] moduleInfoField;

        /// <remarks/>
        public ErrorCode ErrorStatus {
            get {
                return this.errorStatusField;
            }
            set {
                this.errorStatusField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorString {
            get {
                return this.errorStringField;
            }
            set {
                this.errorStringField = value;
            }
        }
        
        /// <remarks/>
        public bool Found {
            get {
                return this.foundField;
            }
            set {
                this.foundField = value;
            }
        }
        
        /// <remarks/>
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        public bool AlreadyActivated {
            get {
                return this.alreadyActivatedField;
            }
            set {
                this.alreadyActivatedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FirstActivated {
            get {
                return this.firstActivatedField;
            }
            set {
                this.firstActivatedField = value;
            }
        }
        
        /// <remarks/>
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        /// <remarks/>
        public byte ProductMajorVer {
            get {
                return this.productMajorVerField;
            }
            set {
                this.productMajorVerField = value;
            }
        }
        
        /// <remarks/>
        public byte ProductMinorVer {
            get {
                return this.productMinorVerField;
            }
            set {
                this.productMinorVerField = value;
            }
        }
        
        /// <remarks/>
        public ushort ProductBuild {
            get {
                return this.productBuildField;
            }
            set {
                this.productBuildField = value;
            }
        }
        
        /// <remarks/>
        public byte PlatformID {
            get {
                return this.platformIDField;
            }
            set {
                this.platformIDField = value;
            }
        }
        
        /// <remarks/>
        public byte EditionID {
            get {
                return this.editionIDField;
            }
            set {
                this.editionIDField = value;
            }
        }
        
        /// <remarks/>
        public ResponseModuleInfo1[] ModuleInfo {
            get {
                return this.moduleInfoField;
            }
            set {
                this.moduleInfoField = value;
            }
        }

      
    }
}
