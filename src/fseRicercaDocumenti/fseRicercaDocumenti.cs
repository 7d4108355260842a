namespace FSEINI.fseRicercaDocumenti {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ricercaDocumentiBinding", Namespace="http://ricercadocumenti.wsdl.fse.ini.finanze.it")]
    public class fseRicercaDocumenti : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public fseRicercaDocumenti() {
            this.Url = global::FSEINI.Properties.Settings.Default.FSEINI_fseRicercaDocumenti_fseRicercaDocumenti;
            if ((this.isLocalhost(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ricercadocumenti.wsdl.fse.ini.finanze.it/RicercaDocumenti", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RicercaDocumentiRicevuta", Namespace="http://ricercadocumentiricevuta.xsd.fse.ini.finanze.it")]
        [TraceExtension.TraceExtensionAttribute()]
        public RicercaDocumentiRicevuta ricercaDocumenti([System.Xml.Serialization.XmlElementAttribute(Namespace="http://ricercadocumentirichiesta.xsd.fse.ini.finanze.it")] RicercaDocumentiRichiesta RicercaDocumentiRichiesta) {
            object[] results = this.Invoke("ricercaDocumenti", new object[] {
                        RicercaDocumentiRichiesta});
            return ((RicercaDocumentiRicevuta)(results[0]));
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.HttpWebRequest request = ((System.Net.HttpWebRequest)(base.GetWebRequest(uri)));
            if (this.PreAuthenticate) {
                System.Net.NetworkCredential networkCredential = this.Credentials.GetCredential(uri, "Basic");
                if (networkCredential != null) {
                    byte[] credentialBuffer = new System.Text.UTF8Encoding().GetBytes(networkCredential.UserName + ":" + networkCredential.Password);
                    request.Headers["Authorization"] = "Basic " + System.Convert.ToBase64String(credentialBuffer);
                }
                else {
                    throw new System.ApplicationException("No network credential is available. Please provide a valid network cred" +
                            "ential instance.");
                }
            }
            return request;
        }

        bool isLocalhost(string url) {
            if ((url == null) || (url == string.Empty)) {
                return false;
            }
            System.Uri netUri = new System.Uri(url);
            if ((netUri.Port >= 1024) && (string.Compare(netUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)) {
                return true;
            }
            return false;
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if (((this.isLocalhost(base.Url) == true) 
                            && ((this.useDefaultCredentialsSetExplicitly == false) 
                            && (this.isLocalhost(value) == false)))) {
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
    }
}
