namespace FSEINI.fseRecuperoDocumento {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="recuperoDocumentoBinding", Namespace="http://recuperodocumento.wsdl.fse.ini.finanze.it")]
    public class fseRecuperoDocumento : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public fseRecuperoDocumento() {
            this.Url = global::FSEINI.Properties.Settings.Default.FSEINI_fseRecuperoDocumento_fseRecuperoDocumento;
            if ((this.isLocalhost(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://recuperodocumento.wsdl.fse.ini.finanze.it/RecuperoDocumento", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RecuperoDocumentoRicevuta", Namespace="http://recuperodocumentoricevuta.xsd.fse.ini.finanze.it")]
        [TraceExtension.TraceExtensionAttribute()]
        public RecuperoDocumentoRicevuta recuperoDocumento([System.Xml.Serialization.XmlElementAttribute(Namespace="http://recuperodocumentorichiesta.xsd.fse.ini.finanze.it")] RecuperoDocumentoRichiesta RecuperoDocumentoRichiesta) {
            object[] results = this.Invoke("recuperoDocumento", new object[] {
                        RecuperoDocumentoRichiesta});
            return ((RecuperoDocumentoRicevuta)(results[0]));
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://recuperodocumentorichiesta.xsd.fse.ini.finanze.it")]
    public class RecuperoDocumentoRichiesta {
        
        private string identificativoUtenteField;
        
        private string pinCodeField;
        
        private string identificativoOrganizzazioneField;
        
        private string ruoloUtenteField;
        
        private string contestoOperativoField;
        
        private string identificativoAssistitoField;
        
        private string presaInCaricoField;
        
        private string identificativoApplicativoRichiedenteField;
        
        private string fornitoreApplicativoRichiedenteField;
        
        private string versioneApplicativoRichiedenteField;
        
        private string identificativoOrgDocField;
        
        private string identificativoRepositoryField;
        
        private string identificativoDocumentoField;
        
        public string IdentificativoUtente {
            get {
                return this.identificativoUtenteField;
            }
            set {
                this.identificativoUtenteField = value;
            }
        }
        
        public string pinCode {
            get {
                return this.pinCodeField;
            }
            set {
                this.pinCodeField = value;
            }
        }
        
        public string IdentificativoOrganizzazione {
            get {
                return this.identificativoOrganizzazioneField;
            }
            set {
                this.identificativoOrganizzazioneField = value;
            }
        }
        
        public string RuoloUtente {
            get {
                return this.ruoloUtenteField;
            }
            set {
                this.ruoloUtenteField = value;
            }
        }
        
        public string ContestoOperativo {
            get {
                return this.contestoOperativoField;
            }
            set {
                this.contestoOperativoField = value;
            }
        }
        
        public string IdentificativoAssistito {
            get {
                return this.identificativoAssistitoField;
            }
            set {
                this.identificativoAssistitoField = value;
            }
        }
        
        public string PresaInCarico {
            get {
                return this.presaInCaricoField;
            }
            set {
                this.presaInCaricoField = value;
            }
        }
        
        public string IdentificativoApplicativoRichiedente {
            get {
                return this.identificativoApplicativoRichiedenteField;
            }
            set {
                this.identificativoApplicativoRichiedenteField = value;
            }
        }
        
        public string FornitoreApplicativoRichiedente {
            get {
                return this.fornitoreApplicativoRichiedenteField;
            }
            set {
                this.fornitoreApplicativoRichiedenteField = value;
            }
        }
        
        public string VersioneApplicativoRichiedente {
            get {
                return this.versioneApplicativoRichiedenteField;
            }
            set {
                this.versioneApplicativoRichiedenteField = value;
            }
        }
        
        public string IdentificativoOrgDoc {
            get {
                return this.identificativoOrgDocField;
            }
            set {
                this.identificativoOrgDocField = value;
            }
        }
        
        public string IdentificativoRepository {
            get {
                return this.identificativoRepositoryField;
            }
            set {
                this.identificativoRepositoryField = value;
            }
        }
        
        public string IdentificativoDocumento {
            get {
                return this.identificativoDocumentoField;
            }
            set {
                this.identificativoDocumentoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://recuperodocumentoricevuta.xsd.fse.ini.finanze.it")]
    public class RecuperoDocumentoRicevuta {
        
        private string esitoField;
        
        private erroreType[] elencoErroriField;
        
        private byte[] documentoField;
        
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Errore", Namespace="http://tipodatirecuperodocumento.xsd.fse.ini.finanze.it", IsNullable=false)]
        public erroreType[] ElencoErrori {
            get {
                return this.elencoErroriField;
            }
            set {
                this.elencoErroriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Documento {
            get {
                return this.documentoField;
            }
            set {
                this.documentoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatirecuperodocumento.xsd.fse.ini.finanze.it")]
    public class erroreType {
        
        private string codEsitoField;
        
        private string esitoField;
        
        public string codEsito {
            get {
                return this.codEsitoField;
            }
            set {
                this.codEsitoField = value;
            }
        }
        
        public string esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
    }
}
