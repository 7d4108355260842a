namespace FSEINI.fseComunicazioneConsensi {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="comunicazioneConsensiBinding", Namespace="http://comunicazioneconsensi.wsdl.fse.ini.finanze.it")]
    public class fseComunicazioneConsensi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback comunicazioneConsensiOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public fseComunicazioneConsensi() {
            this.Url = global::FSEINI.Properties.Settings.Default.FSEINI_fseComunicazioneConsensi_fseComunicazioneConsensi;
            if ((this.isLocalhost(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://comunicazioneconsensi.wsdl.fse.ini.finanze.it/ComunicazioneConsensi", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ComunicazioneConsensiRicevuta", Namespace="http://comunicazioneconsensiricevuta.xsd.fse.ini.finanze.it")]
        [TraceExtension.TraceExtension()]
        public ComunicazioneConsensiRicevuta comunicazioneConsensi([System.Xml.Serialization.XmlElementAttribute(Namespace="http://comunicazioneconsensirichiesta.xsd.fse.ini.finanze.it")] ComunicazioneConsensiRichiesta ComunicazioneConsensiRichiesta) {
            object[] results = this.Invoke("comunicazioneConsensi", new object[] {
                        ComunicazioneConsensiRichiesta});
            return ((ComunicazioneConsensiRicevuta)(results[0]));
        }

        public void comunicazioneConsensiAsync(ComunicazioneConsensiRichiesta ComunicazioneConsensiRichiesta) {
            this.comunicazioneConsensiAsync(ComunicazioneConsensiRichiesta, null);
        }
        
        public void comunicazioneConsensiAsync(ComunicazioneConsensiRichiesta ComunicazioneConsensiRichiesta, object userState) {
            if ((this.comunicazioneConsensiOperationCompleted == null)) {
                this.comunicazioneConsensiOperationCompleted = new System.Threading.SendOrPostCallback(this.OncomunicazioneConsensiOperationCompleted);
            }
            this.InvokeAsync("comunicazioneConsensi", new object[] {
                        ComunicazioneConsensiRichiesta}, this.comunicazioneConsensiOperationCompleted, userState);
        }
        
        private void OncomunicazioneConsensiOperationCompleted(object arg) {
            if ((this.comunicazioneConsensiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.comunicazioneConsensiCompleted(this, new comunicazioneConsensiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
        
        public event comunicazioneConsensiCompletedEventHandler comunicazioneConsensiCompleted;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://comunicazioneconsensirichiesta.xsd.fse.ini.finanze.it")]
    public class ComunicazioneConsensiRichiesta {
        
        private string identificativoUtenteField;
        
        private string pinCodeField;
        
        private string identificativoOrganizzazioneField;
        
        private string descrizioneOrganizzazioneField;
        
        private string strutturaUtenteField;
        
        private string ruoloUtenteField;
        
        private string contestoOperativoField;
        
        private string identificativoAssistitoGenitoreTutoreField;
        
        private string presaInCaricoField;
        
        private string tipoAttivitaField;
        
        private string identificativoAssistitoConsensoField;
        
        private string identificativoGenitoreConsensoField;
        
        private consensoType[] listaConsensiField;
        
        private string identificativoInformativaField;
        
        private opzioniType[] opzioniRequestField;
        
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
        
        public string DescrizioneOrganizzazione {
            get {
                return this.descrizioneOrganizzazioneField;
            }
            set {
                this.descrizioneOrganizzazioneField = value;
            }
        }
        
        public string StrutturaUtente {
            get {
                return this.strutturaUtenteField;
            }
            set {
                this.strutturaUtenteField = value;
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
        
        public string IdentificativoGenitoreConsenso {
            get {
                return this.identificativoGenitoreConsensoField;
            }
            set {
                this.identificativoGenitoreConsensoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Consenso", Namespace="http://tipodaticomunicazioneconsensi.xsd.fse.ini.finanze.it", IsNullable=false)]
        public consensoType[] ListaConsensi {
            get {
                return this.listaConsensiField;
            }
            set {
                this.listaConsensiField = value;
            }
        }
        
        public string IdentificativoInformativa {
            get {
                return this.identificativoInformativaField;
            }
            set {
                this.identificativoInformativaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OpzioniRequest")]
        public opzioniType[] OpzioniRequest {
            get {
                return this.opzioniRequestField;
            }
            set {
                this.opzioniRequestField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://comunicazioneconsensiricevuta.xsd.fse.ini.finanze.it")]
    public class ComunicazioneConsensiRicevuta {
        
        private string esitoField;
        
        private erroreType[] elencoErroriField;
        
        private string regioneAssistenzaField;
        
        private opzioniType[] opzioniResponseField;
        
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Errore", Namespace="http://tipodaticomunicazioneconsensi.xsd.fse.ini.finanze.it", IsNullable=false)]
        public erroreType[] ElencoErrori {
            get {
                return this.elencoErroriField;
            }
            set {
                this.elencoErroriField = value;
            }
        }
        
        public string RegioneAssistenza {
            get {
                return this.regioneAssistenzaField;
            }
            set {
                this.regioneAssistenzaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OpzioniResponse")]
        public opzioniType[] OpzioniResponse {
            get {
                return this.opzioniResponseField;
            }
            set {
                this.opzioniResponseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazioneconsensi.xsd.fse.ini.finanze.it")]
    public class consensoType {
        
        private string codiceConsensoField;
        
        private string valoreConsensoField;
        
        private string dataField;
        
        private string noteField;
        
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
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazioneconsensi.xsd.fse.ini.finanze.it")]
    public class erroreType {
        
        private string codEsitoField;
        
        private string esitoField;
        
        private string tipoErroreField;
        
        private string fonteField;
        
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
        
        public string tipoErrore {
            get {
                return this.tipoErroreField;
            }
            set {
                this.tipoErroreField = value;
            }
        }
        
        public string fonte {
            get {
                return this.fonteField;
            }
            set {
                this.fonteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazioneconsensi.xsd.fse.ini.finanze.it")]
    public class opzioniType {
        
        private string chiaveField;
        
        private string valoreField;
        
        private string tipoField;
        
        public string chiave {
            get {
                return this.chiaveField;
            }
            set {
                this.chiaveField = value;
            }
        }
        
        public string valore {
            get {
                return this.valoreField;
            }
            set {
                this.valoreField = value;
            }
        }
        
        public string tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void comunicazioneConsensiCompletedEventHandler(object sender, comunicazioneConsensiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class comunicazioneConsensiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal comunicazioneConsensiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ComunicazioneConsensiRicevuta Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ComunicazioneConsensiRicevuta)(this.results[0]));
            }
        }
    }
}
