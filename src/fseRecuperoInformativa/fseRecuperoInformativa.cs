namespace FSEINI.fseRecuperoInformativa {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="recuperoInformativaBinding", Namespace="http://recuperoinformativa.wsdl.fse.ini.finanze.it")]
    public class fseRecuperoInformativa : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback recuperoInformativaOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.HttpWebRequest request = ((System.Net.HttpWebRequest)(base.GetWebRequest(uri)));
            if (this.PreAuthenticate) {
                System.Net.NetworkCredential credential = this.Credentials.GetCredential(uri, LookupHelpers.StringDecoder.Decode(1970126601 ^ 1970125945));
                if ((credential != null)) {
                    byte[] credentialBytes = new System.Text.UTF8Encoding().GetBytes(credential.UserName + LookupHelpers.StringDecoder.Decode(-207862358 ^ -207858950) + credential.Password);
                    request.Headers[LookupHelpers.StringDecoder.Decode((573807832 << 3) ^ 295498134)] = LookupHelpers.StringDecoder.Decode(-2030192765 ^ -2030198589) + System.Convert.ToBase64String(credentialBytes);
                }
                else {
                    throw new System.ApplicationException(LookupHelpers.StringDecoder.Decode(2030270965 ^ 2030252047));
                }
            }
            return request;
        }
        
        /// <remarks/>
        public fseRecuperoInformativa() {
            this.Url = global::FSEINI.Properties.Settings.Default.FSEINI_fseRecuperoInformativa_fseRecuperoInformativa;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        public event recuperoInformativaCompletedEventHandler recuperoInformativaCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://recuperoinformativa.wsdl.fse.ini.finanze.it/RecuperoInformativa", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RecuperoInformativaRicevuta", Namespace="http://recuperoinformativaricevuta.xsd.fse.ini.finanze.it")]
        [TraceExtension.TraceExtensionAttribute()]
        public RecuperoInformativaRicevuta recuperoInformativa([System.Xml.Serialization.XmlElementAttribute(Namespace="http://recuperoinformativarichiesta.xsd.fse.ini.finanze.it")] RecuperoInformativaRichiesta RecuperoInformativaRichiesta) {
            object[] results = this.Invoke("recuperoInformativa", new object[] {
                        RecuperoInformativaRichiesta});
            return ((RecuperoInformativaRicevuta)(results[0]));
        }
        
        /// <remarks/>
        public void recuperoInformativaAsync(RecuperoInformativaRichiesta RecuperoInformativaRichiesta) {
            this.recuperoInformativaAsync(RecuperoInformativaRichiesta, null);
        }
        
        /// <remarks/>
        public void recuperoInformativaAsync(RecuperoInformativaRichiesta RecuperoInformativaRichiesta, object userState) {
            if ((this.recuperoInformativaOperationCompleted == null)) {
                this.recuperoInformativaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrecuperoInformativaOperationCompleted);
            }
            this.InvokeAsync("recuperoInformativa", new object[] {
                        RecuperoInformativaRichiesta}, this.recuperoInformativaOperationCompleted, userState);
        }
        
        private void OnrecuperoInformativaOperationCompleted(object arg) {
            if ((this.recuperoInformativaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.recuperoInformativaCompleted(this, new recuperoInformativaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

#pragma warning restore 1591
