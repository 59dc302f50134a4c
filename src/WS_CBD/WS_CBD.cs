namespace DemoTree.WS_CBD {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WS_CBDSoap", Namespace="http://tempuri.org/")]
    public class WS_CBD : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback saveCBDLogOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WS_CBD() {
            this.Url = global::DemoTree.Properties.Settings.Default.DemoTree_WS_CBD_WS_CBD;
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
        public event saveCBDLogCompletedEventHandler saveCBDLogCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/saveCBDLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int saveCBDLog(string inPlace, string inUsed_by, string inActivity, string inDetail, string inDepartment, string inPosition) {
            object[] results = this.Invoke("saveCBDLog", new object[] {
                        inPlace,
                        inUsed_by,
                        inActivity,
                        inDetail,
                        inDepartment,
                        inPosition});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void saveCBDLogAsync(string inPlace, string inUsed_by, string inActivity, string inDetail, string inDepartment, string inPosition) {
            this.saveCBDLogAsync(inPlace, inUsed_by, inActivity, inDetail, inDepartment, inPosition, null);
        }
        
        /// <remarks/>
        public void saveCBDLogAsync(string inPlace, string inUsed_by, string inActivity, string inDetail, string inDepartment, string inPosition, object userState) {
            if ((this.saveCBDLogOperationCompleted == null)) {
                this.saveCBDLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsaveCBDLogOperationCompleted);
            }
            this.InvokeAsync("saveCBDLog", new object[] {
                        inPlace,
                        inUsed_by,
                        inActivity,
                        inDetail,
                        inDepartment,
                        inPosition}, this.saveCBDLogOperationCompleted, userState);
        }
        
        private void OnsaveCBDLogOperationCompleted(object arg) {
            if ((this.saveCBDLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.saveCBDLogCompleted(this, new saveCBDLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class saveCBDLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal saveCBDLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}
