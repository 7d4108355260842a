namespace FSEINI.fseStatoConsensi {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="statoConsensiBinding", Namespace="http://statoconsensi.wsdl.fse.ini.finanze.it")]
    public class fseStatoConsensi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public fseStatoConsensi() {
            this.Url = global::FSEINI.Properties.Settings.Default.FSEINI_fseStatoConsensi_fseStatoConsensi;
            if ((this.isLocalhost(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://statoconsensi.wsdl.fse.ini.finanze.it/StatoConsensi", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("StatoConsensiRicevuta", Namespace="http://statoconsensiricevuta.xsd.fse.ini.finanze.it")]
        [TraceExtension.TraceExtensionAttribute()]
        public StatoConsensiRicevuta statoConsensi([System.Xml.Serialization.XmlElementAttribute(Namespace="http://statoconsensirichiesta.xsd.fse.ini.finanze.it")] StatoConsensiRichiesta StatoConsensiRichiesta) {
            object[] results = this.Invoke("statoConsensi", new object[] {
                        StatoConsensiRichiesta});
            return ((StatoConsensiRicevuta)(results[0]));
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://statoconsensirichiesta.xsd.fse.ini.finanze.it")]
    public class StatoConsensiRichiesta {
        
        private string identificativoUtenteField;
        
        private string pinCodeField;
        
        private string identificativoOrganizzazioneField;
        
        private string ruoloUtenteField;
        
        private string identificativoAssistitoGenitoreTutoreField;
        
        private string presaInCaricoField;
        
        private string tipoAttivitaField;
        
        private string identificativoAssistitoConsensoField;
        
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
        
        public string IdentificativoAssistitoGenitoreTutore {
            get {
                return this.identificativoAssistitoGenitoreTutoreField;
            }
            set {
                this.identificativoAssistitoGenitoreTutoreField = value;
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
        
        public string TipoAttivita {
            get {
                return this.tipoAttivitaField;
            }
            set {
                this.tipoAttivitaField = value;
            }
        }
        
        public string IdentificativoAssistitoConsenso {
            get {
                return this.identificativoAssistitoConsensoField;
            }
            set {
                this.identificativoAssistitoConsensoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://statoconsensiricevuta.xsd.fse.ini.finanze.it")]
    public class StatoConsensiRicevuta {
        
        private string esitoField;
        
        private erroreType[] elencoErroriField;
        
        private string identificativoInformativaCorrenteField;
        
        private consensoType[] listaConsensiField;
        
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Errore", Namespace="http://tipodatistatoconsensi.xsd.fse.ini.finanze.it", IsNullable=false)]
        public erroreType[] ElencoErrori {
            get {
                return this.elencoErroriField;
            }
            set {
                this.elencoErroriField = value;
            }
        }
        
        public string IdentificativoInformativaCorrente {
            get {
                return this.identificativoInformativaCorrenteField;
            }
            set {
                this.identificativoInformativaCorrenteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Consenso", Namespace="http://tipodatistatoconsensi.xsd.fse.ini.finanze.it", IsNullable=false)]
        public consensoType[] ListaConsensi {
            get {
                return this.listaConsensiField;
            }
            set {
                this.listaConsensiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatistatoconsensi.xsd.fse.ini.finanze.it")]
    public class consensoType {
        
        private string codiceConsensoField;
        
        private string valoreConsensoField;
        
        private string dataField;
        
        public string CodiceConsenso {
            get {
                return this.codiceConsensoField;
            }
            set {
                this.codiceConsensoField = value;
            }
        }
        
        public string ValoreConsenso {
            get {
                return this.valoreConsensoField;
            }
            set {
                this.valoreConsensoField = value;
            }
        }
        
        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatistatoconsensi.xsd.fse.ini.finanze.it")]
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
