namespace MILATIA.Windows.WebSvcUpdater {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the update web service (SOAP 1.1, document/literal); KeepAlive and Expect100Continue
    /// are applied to each request.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdaterSoap", Namespace="http://tempuri.org/")]
    public partial class Updater : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool keepAliveField = true;
        
        private bool expect100ContinueField = true;
        
        /// <remarks/>
        public bool KeepAlive {
            get {
                return this.keepAliveField;
            }
            set {
                this.keepAliveField = value;
            }
        }
        
        /// <remarks/>
        public bool Expect100Continue {
            get {
                return this.expect100ContinueField;
            }
            set {
                this.expect100ContinueField = value;
            }
        }
        
        /// <remarks/>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            request.KeepAlive = this.keepAliveField;
            request.ServicePoint.Expect100Continue = this.expect100ContinueField;
            return request;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckForUpdate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckForUpdate(ManagedUpdateRequest request) {
            object[] results = this.Invoke("CheckForUpdate", new object[] {
                        request});
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ManagedUpdateRequest {
        
        private string guidField;
        
        private string versionField;
        
        /// <remarks/>
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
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
