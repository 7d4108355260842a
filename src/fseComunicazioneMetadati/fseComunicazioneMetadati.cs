namespace FSEINI.fseComunicazioneMetadati
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://comunicazionemetadatiricevuta.xsd.fse.ini.finanze.it")]
    public class ComunicazioneMetadatiRicevuta {
        
        private string esitoField;
        
        private erroreType[] elencoErroriField;
        
        private string[] identificativoDocumentoField;
        
        private opzioniType[] opzioniResponseField;
        
        private cfAssistitoType[] elencoCFAssistitoField;
        
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Errore", Namespace = "http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it", IsNullable=false)]
        public erroreType[] ElencoErrori {
            get {
                return this.elencoErroriField;
            }
            set {
                this.elencoErroriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IdentificativoDocumento")]
        public string[] IdentificativoDocumento {
            get {
                return this.identificativoDocumentoField;
            }
            set {
                this.identificativoDocumentoField = value;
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CFAssistito", Namespace = "http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it", IsNullable=false)]
        public cfAssistitoType[] ElencoCFAssistito {
            get {
                return this.elencoCFAssistitoField;
            }
            set {
                this.elencoCFAssistitoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it")]
    public class metadatoType {
        
        private string tipologiaStrutturaProdDocField;
        
        private string identificativoOrgDocField;
        
        private string identificativoAssistitoField;
        
        private string tipoMimeField;
        
        private string livelloConfidenzialitaField;
        
        private string regoleAccessoField;
        
        private string identificativoRepositoryField;
        
        private string identificativoDocumentoField;
        
        private string tipologiaDocumentoAltoField;
        
        private string tipologiaDocumentoMedioField;
        
        private string tipologiaDocumentoBassoField;
        
        private string riferimentoDocumentoField;
        
        private associazioneType associazioneField;
        
        private string identificativoUnivocoDocumentoField;
        
        private string versioneOggettoDocumentoField;
        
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
        
        private string tipoAttivitaClinicaField;
        
        private string linguaDocumentoField;
        
        private string dataInizioPrestazioneField;
        
        private string dataFinePrestazioneField;
        
        private string rappresentanteLegaleField;
        
        private string statoDocumentoField;
        
        private string[] riferimentoDocPrescrField;
        
        private string conservazioneSostField;
        
        private string dataSottomissioneField;
        
        private string identificativoSottomissioneField;
        
        private string documentoFirmatoField;
        
        private string[] descrizioneField;
        
        private string regimeDocumentoField;
        
        private opzioniType[] elencoOpzioniMetadatiField;
        
        public string TipologiaStrutturaProdDoc {
            get {
                return this.tipologiaStrutturaProdDocField;
            }
            set {
                this.tipologiaStrutturaProdDocField = value;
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
        
        public string RiferimentoDocumento {
            get {
                return this.riferimentoDocumentoField;
            }
            set {
                this.riferimentoDocumentoField = value;
            }
        }
        
        public associazioneType Associazione {
            get {
                return this.associazioneField;
            }
            set {
                this.associazioneField = value;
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
        
        public string VersioneOggettoDocumento {
            get {
                return this.versioneOggettoDocumentoField;
            }
            set {
                this.versioneOggettoDocumentoField = value;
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
        
        public string TipoAttivitaClinica {
            get {
                return this.tipoAttivitaClinicaField;
            }
            set {
                this.tipoAttivitaClinicaField = value;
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
        
        public string RappresentanteLegale {
            get {
                return this.rappresentanteLegaleField;
            }
            set {
                this.rappresentanteLegaleField = value;
            }
        }
        
        public string StatoDocumento {
            get {
                return this.statoDocumentoField;
            }
            set {
                this.statoDocumentoField = value;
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
        
        public string DataSottomissione {
            get {
                return this.dataSottomissioneField;
            }
            set {
                this.dataSottomissioneField = value;
            }
        }
        
        public string IdentificativoSottomissione {
            get {
                return this.identificativoSottomissioneField;
            }
            set {
                this.identificativoSottomissioneField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it")]
    public class associazioneType {
        
        private string associationTypeField;
        
        private string sourceObjectField;
        
        private string targetObjectField;
        
        private string submissionSetStatusField;
        
        private string previousVersionField;
        
        public string associationType {
            get {
                return this.associationTypeField;
            }
            set {
                this.associationTypeField = value;
            }
        }
        
        public string sourceObject {
            get {
                return this.sourceObjectField;
            }
            set {
                this.sourceObjectField = value;
            }
        }
        
        public string targetObject {
            get {
                return this.targetObjectField;
            }
            set {
                this.targetObjectField = value;
            }
        }
        
        public string submissionSetStatus {
            get {
                return this.submissionSetStatusField;
            }
            set {
                this.submissionSetStatusField = value;
            }
        }
        
        public string previousVersion {
            get {
                return this.previousVersionField;
            }
            set {
                this.previousVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tipodaticomunicazionemetadati.xsd.fse.ini.finanze.it")]
    public class cfAssistitoType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class comunicazioneMetadatiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal comunicazioneMetadatiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ComunicazioneMetadatiRicevuta Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ComunicazioneMetadatiRicevuta)(this.results[0]));
            }
        }
    }
}
