#pragma warning disable 1591

namespace FSEINI.fseRicercaDocumenti {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it")]
    public class metadatoRicercaType {
        
        private string tipologiaStrutturaProdDocField;
        
        private string identificativoAssistitoField;
        
        private string tipoMimeField;
        
        private string identificativoOrgDocField;
        
        private string identificativoRepositoryField;
        
        private string identificativoDocumentoField;
        
        private string versioneOggettoDocumentoField;
        
        private string tipologiaDocumentoAltoField;
        
        private string tipologiaDocumentoMedioField;
        
        private string tipologiaDocumentoBassoField;
        
        private string identificativoUnivocoDocumentoField;
        
        private string dataValidazioneDocumentoField;
        
        private string ruoloAutoreField;
        
        private string istituzioneAutoreField;
        
        private string codiceFiscaleAutoreField;
        
        private string specialitaAutoreField;
        
        private string telecAutoreField;
        
        private string hashDocField;

        private string sizeDocField;
        
        private string assettoOrganizzativoField;
        
        private string identificativoPazienteField;
        
        private string linguaDocumentoField;
        
        private string dataInizioPrestazioneField;
        
        private string dataFinePrestazioneField;
        
        private string[] riferimentoDocPrescrField;
        
        private string conservazioneSostField;
        
        private string livelloConfidenzialitaField;
        
        private string regoleAccessoField;
        
        private string lIDField;
        
        private string documentoFirmatoField;
        
        private string[] descrizioneField;
        
        private string regimeDocumentoField;
        
        private eventCodeListType[] eventCodeListField;
        
        private opzioniType[] elencoOpzioniMetadatiField;
        
        public string TipologiaStrutturaProdDoc {
            get {
                return this.tipologiaStrutturaProdDocField;
            }
            set {
                this.tipologiaStrutturaProdDocField = value;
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
        
        public string TipoMime {
            get {
                return this.tipoMimeField;
            }
            set {
                this.tipoMimeField = value;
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
        
        public string VersioneOggettoDocumento {
            get {
                return this.versioneOggettoDocumentoField;
            }
            set {
                this.versioneOggettoDocumentoField = value;
            }
        }
        
        public string TipologiaDocumentoAlto {
            get {
                return this.tipologiaDocumentoAltoField;
            }
            set {
                this.tipologiaDocumentoAltoField = value;
            }
        }
        
        public string TipologiaDocumentoMedio {
            get {
                return this.tipologiaDocumentoMedioField;
            }
            set {
                this.tipologiaDocumentoMedioField = value;
            }
        }
        
        public string TipologiaDocumentoBasso {
            get {
                return this.tipologiaDocumentoBassoField;
            }
            set {
                this.tipologiaDocumentoBassoField = value;
            }
        }
        
        public string IdentificativoUnivocoDocumento {
            get {
                return this.identificativoUnivocoDocumentoField;
            }
            set {
                this.identificativoUnivocoDocumentoField = value;
            }
        }
        
        public string DataValidazioneDocumento {
            get {
                return this.dataValidazioneDocumentoField;
            }
            set {
                this.dataValidazioneDocumentoField = value;
            }
        }
        
        public string RuoloAutore {
            get {
                return this.ruoloAutoreField;
            }
            set {
                this.ruoloAutoreField = value;
            }
        }
        
        public string IstituzioneAutore {
            get {
                return this.istituzioneAutoreField;
            }
            set {
                this.istituzioneAutoreField = value;
            }
        }
        
        public string CodiceFiscaleAutore {
            get {
                return this.codiceFiscaleAutoreField;
            }
            set {
                this.codiceFiscaleAutoreField = value;
            }
        }
        
        public string SpecialitaAutore {
            get {
                return this.specialitaAutoreField;
            }
            set {
                this.specialitaAutoreField = value;
            }
        }
        
        public string TelecAutore {
            get {
                return this.telecAutoreField;
            }
            set {
                this.telecAutoreField = value;
            }
        }
        
        public string HashDoc {
            get {
                return this.hashDocField;
            }
            set {
                this.hashDocField = value;
            }
        }
        
        public string SizeDoc {
            get {
                return this.sizeDocField;
            }
            set {
                this.sizeDocField = value;
            }
        }
        
        public string AssettoOrganizzativo {
            get {
                return this.assettoOrganizzativoField;
            }
            set {
                this.assettoOrganizzativoField = value;
            }
        }
        
        public string IdentificativoPaziente {
            get {
                return this.identificativoPazienteField;
            }
            set {
                this.identificativoPazienteField = value;
            }
        }
        
        public string LinguaDocumento {
            get {
                return this.linguaDocumentoField;
            }
            set {
                this.linguaDocumentoField = value;
            }
        }
        
        public string DataInizioPrestazione {
            get {
                return this.dataInizioPrestazioneField;
            }
            set {
                this.dataInizioPrestazioneField = value;
            }
        }
        
        public string DataFinePrestazione {
            get {
                return this.dataFinePrestazioneField;
            }
            set {
                this.dataFinePrestazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RiferimentoDocPrescr")]
        public string[] RiferimentoDocPrescr {
            get {
                return this.riferimentoDocPrescrField;
            }
            set {
                this.riferimentoDocPrescrField = value;
            }
        }
        
        public string ConservazioneSost {
            get {
                return this.conservazioneSostField;
            }
            set {
                this.conservazioneSostField = value;
            }
        }
        
        public string LivelloConfidenzialita {
            get {
                return this.livelloConfidenzialitaField;
            }
            set {
                this.livelloConfidenzialitaField = value;
            }
        }
        
        public string RegoleAccesso {
            get {
                return this.regoleAccessoField;
            }
            set {
                this.regoleAccessoField = value;
            }
        }
        
        public string LID {
            get {
                return this.lIDField;
            }
            set {
                this.lIDField = value;
            }
        }
        
        public string DocumentoFirmato {
            get {
                return this.documentoFirmatoField;
            }
            set {
                this.documentoFirmatoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Descrizione")]
        public string[] Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
            }
        }
        
        public string RegimeDocumento {
            get {
                return this.regimeDocumentoField;
            }
            set {
                this.regimeDocumentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eventCodeList")]
        public eventCodeListType[] eventCodeList {
            get {
                return this.eventCodeListField;
            }
            set {
                this.eventCodeListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("elencoOpzioniMetadati")]
        public opzioniType[] elencoOpzioniMetadati {
            get {
                return this.elencoOpzioniMetadatiField;
            }
            set {
                this.elencoOpzioniMetadatiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ricercadocumentiricevuta.xsd.fse.ini.finanze.it")]
    public class RicercaDocumentiRicevuta {
        
        private string esitoField;
        
        private metadatoRicercaType[] metadatoField;
        
        private erroreType[] elencoErroriField;
        
        private opzioniType[] opzioniResponseField;
        
        private cfAssistitoType[] elencoCFAssistitoField;
        
        /// <remarks/>
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Metadato")]
        public metadatoRicercaType[] Metadato {
            get {
                return this.metadatoField;
            }
            set {
                this.metadatoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Errore", Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it", IsNullable=false)]
        public erroreType[] ElencoErrori {
            get {
                return this.elencoErroriField;
            }
            set {
                this.elencoErroriField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OpzioniResponse")]
        public opzioniType[] OpzioniResponse {
            get {
                return this.opzioniResponseField;
            }
            set {
                this.opzioniResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("CFAssistito", Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it", IsNullable=false)]
        public cfAssistitoType[] ElencoCFAssistito {
            get {
                return this.elencoCFAssistitoField;
            }
            set {
                this.elencoCFAssistitoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it")]
    public class erroreType {
        
        private string codEsitoField;
        
        private string esitoField;
        
        /// <remarks/>
        public string codEsito {
            get {
                return this.codEsitoField;
            }
            set {
                this.codEsitoField = value;
            }
        }
        
        /// <remarks/>
        public string esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it")]
    public class cfAssistitoType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodatiricercadocumenti.xsd.fse.ini.finanze.it")]
    public class eventCodeListType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ricercadocumentirichiesta.xsd.fse.ini.finanze.it")]
    public class RicercaDocumentiRichiesta {
        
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
        
        private string dataRicercaDAField;
        
        private string dataRicercaAField;
        
        /// <remarks/>
        public string IdentificativoUtente {
            get {
                return this.identificativoUtenteField;
            }
            set {
                this.identificativoUtenteField = value;
            }
        }
        
        /// <remarks/>
        public string pinCode {
            get {
                return this.pinCodeField;
            }
            set {
                this.pinCodeField = value;
            }
        }
        
        /// <remarks/>
        public string IdentificativoOrganizzazione {
            get {
                return this.identificativoOrganizzazioneField;
            }
            set {
                this.identificativoOrganizzazioneField = value;
            }
        }
        
        /// <remarks/>
        public string RuoloUtente {
            get {
                return this.ruoloUtenteField;
            }
            set {
                this.ruoloUtenteField = value;
            }
        }
        
        /// <remarks/>
        public string ContestoOperativo {
            get {
                return this.contestoOperativoField;
            }
            set {
                this.contestoOperativoField = value;
            }
        }
        
        /// <remarks/>
        public string IdentificativoAssistito {
            get {
                return this.identificativoAssistitoField;
            }
            set {
                this.identificativoAssistitoField = value;
            }
        }
        
        /// <remarks/>
        public string PresaInCarico {
            get {
                return this.presaInCaricoField;
            }
            set {
                this.presaInCaricoField = value;
            }
        }
        
        /// <remarks/>
        public string IdentificativoApplicativoRichiedente {
            get {
                return this.identificativoApplicativoRichiedenteField;
            }
            set {
                this.identificativoApplicativoRichiedenteField = value;
            }
        }
        
        /// <remarks/>
        public string FornitoreApplicativoRichiedente {
            get {
                return this.fornitoreApplicativoRichiedenteField;
            }
            set {
                this.fornitoreApplicativoRichiedenteField = value;
            }
        }
        
        /// <remarks/>
        public string VersioneApplicativoRichiedente {
            get {
                return this.versioneApplicativoRichiedenteField;
            }
            set {
                this.versioneApplicativoRichiedenteField = value;
            }
        }
        
        /// <remarks/>
        public string DataRicercaDA {
            get {
                return this.dataRicercaDAField;
            }
            set {
                this.dataRicercaDAField = value;
            }
        }
        
        /// <remarks/>
        public string DataRicercaA {
            get {
                return this.dataRicercaAField;
            }
            set {
                this.dataRicercaAField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ricercaDocumentiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ricercaDocumentiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RicercaDocumentiRicevuta Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RicercaDocumentiRicevuta)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
