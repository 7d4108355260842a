// Stand-in for the work of the national FSE services (see Program.cs): the current informativa,
// the patients' consents and the documents uploaded with their metadata, kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace FseServer
{
    public class FseServices
    {
        private const string Repository = "FSE-STANDIN";

        private class Documento
        {
            public string Id, Assistito, Autore, Struttura, Data, Tipo, Mime;
            public byte[] Contenuto;
        }

        private readonly object sync = new object();
        private readonly Dictionary<string, SortedDictionary<string, string[]>> consensi = new Dictionary<string, SortedDictionary<string, string[]>>();
        private readonly Dictionary<string, Documento> documenti = new Dictionary<string, Documento>();
        private readonly string informativaCorrente = (string)XDocument.Load(Beside("informativa.xml")).Root.Attribute("id");

        private static string Beside(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        private static XNamespace Ns(string prefix, string service, string suffix)
        {
            return "http://" + prefix + service.ToLowerInvariant() + suffix + ".xsd.fse.ini.finanze.it";
        }

        /// <summary>Answers the request element of a SOAP service with its response element.</summary>
        public XElement Soap(string service, XElement richiesta)
        {
            XNamespace rq = Ns("", service, "richiesta");
            if (richiesta == null || richiesta.Name != rq + service + "Richiesta")
            {
                throw new InvalidOperationException("fse" + service + ": unexpected request element " + richiesta?.Name);
            }
            XNamespace r = Ns("", service, "ricevuta");
            XNamespace t = Ns("tipodati", service, "");
            Func<string, string> campo = nome => (string)richiesta.Element(rq + nome);
            Func<string, object[], XElement> ricevuta = (esito, contenuto) => new XElement(r + service + "Ricevuta", new XElement(r + "Esito", esito), contenuto);
            Func<string, string, string, XElement> errore = (esito, codice, testo) => ricevuta(esito, new object[] {
                new XElement(r + "ElencoErrori", new XElement(t + "Errore", new XElement(t + "codEsito", codice), new XElement(t + "esito", testo))) });

            lock (sync)
            {
                switch (service)
                {
                    case "RecuperoInformativa":
                        return ricevuta("informativaOK", new object[] {
                            new XElement(r + "IdentificativoInformativa", informativaCorrente),
                            new XElement(r + "Informativa", Convert.ToBase64String(File.ReadAllBytes(Beside("informativa.xml")))),
                            new XElement(r + "TipoMimeInformativa", "application/xml"),
                            new XElement(r + "Modulistica", Convert.ToBase64String(File.ReadAllBytes(Beside("modulistica.xml")))),
                            new XElement(r + "TipoMimeModulistica", "application/xml") });

                    case "ComunicazioneConsensi":
                        string assistito = campo("IdentificativoAssistitoConsenso");
                        if (string.IsNullOrEmpty(assistito))
                        {
                            return errore("consensiKO", "10", "Assistito non indicato");
                        }
                        if (campo("IdentificativoInformativa") != informativaCorrente)
                        {
                            return errore("consensiKO", "11", "L'informativa " + campo("IdentificativoInformativa") + " non e' quella corrente (" + informativaCorrente + ")");
                        }
                        if (!consensi.ContainsKey(assistito))
                        {
                            consensi[assistito] = new SortedDictionary<string, string[]>();
                        }
                        foreach (XElement consenso in richiesta.Elements(rq + "ListaConsensi").Elements(t + "Consenso"))
                        {
                            consensi[assistito][(string)consenso.Element(t + "CodiceConsenso")] =
                                new[] { (string)consenso.Element(t + "ValoreConsenso"), (string)consenso.Element(t + "Data") };
                        }
                        return ricevuta("consensiOK", new object[0]);

                    case "StatoConsensi":
                        SortedDictionary<string, string[]> dati;
                        consensi.TryGetValue(campo("IdentificativoAssistitoConsenso") ?? string.Empty, out dati);
                        return ricevuta("OK", new object[] {
                            new XElement(r + "IdentificativoInformativaCorrente", informativaCorrente),
                            new XElement(r + "ListaConsensi", (dati ?? new SortedDictionary<string, string[]>()).Select(c => new XElement(t + "Consenso",
                                new XElement(t + "CodiceConsenso", c.Key), new XElement(t + "ValoreConsenso", c.Value[0]), new XElement(t + "Data", c.Value[1])))) });

                    case "RicercaDocumenti":
                        DateTime da = string.IsNullOrEmpty(campo("DataRicercaDA")) ? DateTime.MinValue : Data(campo("DataRicercaDA"));
                        DateTime a = string.IsNullOrEmpty(campo("DataRicercaA")) ? DateTime.MaxValue : Data(campo("DataRicercaA"));
                        return ricevuta("ricercaDocumentiOK", documenti.Values
                            .Where(d => d.Assistito == campo("IdentificativoAssistito") && Data(d.Data) >= da && Data(d.Data) <= a)
                            .Select(d => new XElement(r + "Metadato",
                                new XElement(t + "IdentificativoAssistito", d.Assistito),
                                new XElement(t + "TipoMime", d.Mime),
                                new XElement(t + "IdentificativoOrgDoc", d.Struttura),
                                new XElement(t + "IdentificativoRepository", Repository),
                                new XElement(t + "IdentificativoDocumento", d.Id),
                                new XElement(t + "TipologiaDocumentoAlto", d.Tipo),
                                new XElement(t + "IstituzioneAutore", d.Struttura),
                                new XElement(t + "CodiceFiscaleAutore", d.Autore),
                                new XElement(t + "DataInizioPrestazione", d.Data))).ToArray());

                    case "RecuperoDocumento":
                        Documento documento;
                        if (!documenti.TryGetValue(campo("IdentificativoDocumento") ?? string.Empty, out documento)
                            || campo("IdentificativoRepository") != Repository || campo("IdentificativoOrgDoc") != documento.Struttura)
                        {
                            return errore("recuperoDocumentoKO", "20", "Documento " + campo("IdentificativoDocumento") + " non trovato");
                        }
                        return ricevuta("recuperoDocumentoOK", new object[] { new XElement(r + "Documento", Convert.ToBase64String(documento.Contenuto)) });

                    default:
                        throw new InvalidOperationException("unknown service fse" + service);
                }
            }
        }

        private static DateTime Data(string testo)
        {
            return DateTime.Parse(testo, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores a document posted as multipart/form-data (the JSON part "metadati", the XML part
        /// "documento") and answers in the namespace http://finest.it/fse.
        /// </summary>
        public XElement ComunicazioneMetadati(string contentType, string body, string baseUrl)
        {
            XNamespace f = "http://finest.it/fse";
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
            Dictionary<string, string> parti = new Dictionary<string, string>();
            foreach (string parte in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int inizio = parte.IndexOf("\r\n\r\n");
                Match nome = Regex.Match(inizio < 0 ? string.Empty : parte.Substring(0, inizio), "name=\"([^\"]*)\"");
                if (nome.Success)
                {
                    string contenuto = parte.Substring(inizio + 4);
                    parti[nome.Groups[1].Value] = contenuto.EndsWith("\r\n") ? contenuto.Substring(0, contenuto.Length - 2) : contenuto;
                }
            }

            XElement cda;
            try
            {
                cda = XElement.Parse(parti["documento"]);
            }
            catch (XmlException ex)
            {
                return new XElement(f + "risposta", new XElement(f + "esito", "KO"),
                    new XElement(f + "elencoErrori", new XElement(f + "codEsito", "01"), new XElement(f + "desEsito", "Documento non valido: " + ex.Message)));
            }

            Dictionary<string, object> metadati = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(parti["metadati"]);
            XElement id = cda.Element(cda.Name.Namespace + "id");
            Documento documento = new Documento
            {
                Id = id == null ? Guid.NewGuid().ToString() : (string)id.Attribute("root") + "^" + (string)id.Attribute("extension"),
                Assistito = (string)((Dictionary<string, object>)metadati["assistito"])["codiceFiscale"],
                Autore = (string)metadati["autore"],
                Struttura = (string)((Dictionary<string, object>)metadati["utente"])["struttura"],
                Data = (string)metadati["dataPrestazione"],
                Mime = (string)metadati["mimeType"],
                Tipo = (string)cda.Element(cda.Name.Namespace + "code")?.Attribute("code"),
                Contenuto = Encoding.UTF8.GetBytes(parti["documento"]),
            };
            lock (sync)
            {
                documenti[documento.Id] = documento;
            }
            return new XElement(f + "risposta", new XElement(f + "esito", "OK"),
                new XElement(f + "urlPresaInCarica", baseUrl + "/ext/v1/sanita/presaInCarica/" + Uri.EscapeDataString(documento.Id)));
        }
    }
}
