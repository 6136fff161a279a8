namespace MILATIA.WinApp.Updater.VersionChecker {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the update web service (SOAP 1.1, document/literal); the URL comes from the
    /// application setting MILATIA_WinApp_Updater_VersionChecker_Service.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdaterSoap", Namespace="http://tempuri.org/")]
    public partial class Updater : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Updater() {
            this.Url = global::MILATIA.WinApp.Updater.Properties.Settings.Default.MILATIA_WinApp_Updater_VersionChecker_Service;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckForUpdate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckForUpdate(ManagedUpdateRequest request) {
            object[] results = this.Invoke("CheckForUpdate", new object[] {
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFilesForUpdate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedUpdateResponse GetFilesForUpdate(ManagedUpdateRequest request) {
            object[] results = this.Invoke("GetFilesForUpdate", new object[] {
                        request});
            return ((ManagedUpdateResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ManagedUpdateRequest {
        
        /// <remarks/>
        public string Guid;
        
        /// <remarks/>
        public string Version;
        
        /// <remarks/>
        public ManagedFile[] Files;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ManagedUpdateResponse {
        
        /// <remarks/>
        public string Version;
        
        /// <remarks/>
        public ManagedFile[] Files;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ManagedFile {
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public string FullName;
        
        /// <remarks/>
        public string MD5;
        
        /// <remarks/>
        public string Url;
        
        /// <remarks/>
        public long Size;
    }
    
    /// <remarks/>
    public partial class CheckForUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal CheckForUpdateCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public partial class GetFilesForUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetFilesForUpdateCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
