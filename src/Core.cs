/*
 * Bridges a COM caller to remote services for informativa retrieval, consents and documents: each
 * public method takes an XML string whose inputParams element holds credentials, proxy settings
 * and operation fields, and returns XML rooted at returnParams. Every operation first calls
 * ValidaCampiInput, which also clears the static TraceExtension capture. It then builds its
 * request and takes its endpoint from the registry or a built-in default. The SOAP operations
 * either call the service or replay a forced reply from the debug message manager. Replies become
 * esito, iniMsgErrori and iniMsgWarning elements, while exceptions go through
 * DefineResultMessageBasedOnError, which can lock the password of IdUtenteMw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Eu.Dedalus.MilleCommons.Utility;
using System.Xml;
using DAO.Millewin;



namespace FSEINI
{
    /// <summary>
    /// COM-visible class exposed through IFseService under a fixed ProgId. Its only instance state
    /// is the user identifier of the latest call, which the error mapping reads when it locks a
    /// password.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IFseService))]
    [ComVisible(true)]
    [ProgId("FSEINICom")]
    public class Core: IFseService
    {
        /// <summary>
        /// Backing field for IdUtenteMw. It starts empty in the constructor and is overwritten by
        /// each operation from the UtenteMW input element.
        /// </summary>
        private string _IdUtenteMw;

        public string IdUtenteMw
        {
            get { return _IdUtenteMw; }
            // Stores the value after passing it through esa2string rather than as given, so reads
            // return the converted form, and that converted form is what the password lock
            // receives.
            set { _IdUtenteMw = value.esa2string(); }
        }
        /// <summary>
        /// Shared by all instances and reassigned by every constructor; the methods log through it,
        /// so a Core must have been constructed before any of them runs.
        /// </summary>
        private static log4net.ILog log = null;

        /// <summary>
        /// Registers a debugproxy.log file, in a subfolder of the application base directory, with
        /// the logger manager under the FSEINI name. It then fetches the logger that the whole
        /// class writes to.
        /// </summary>
        public Core()
        {
            _IdUtenteMw = string.Empty;

            string pathFile = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Eu.Dedalus.PICDRS.MillenniumNET"), "debugproxy.log");
            Millennium.Log.LoggerManager.AddToLogger("FSEINI", new FileInfo(pathFile));
            log = log4net.LogManager.GetLogger("FSEINI", "Core");
        }
        public void Init(string input)
        {
            // Shows the input in a modal Windows Forms message box. The call blocks until the box
            // is dismissed and changes no state.
            System.Windows.Forms.MessageBox.Show(input);
        }

        /// <summary>
        /// Retrieves the informativa for cfAssistito. On either success outcome, it writes the
        /// returned informativa and modulistica bytes to the two file paths given in the request.
        /// The reply carries esito, iniIDInformativa, iniMsgErrori, iniMsgWarning and the
        /// serialized service reply.
        /// </summary>
        public string RecuperoInformativa(string xmlRequest)
        {
            string nomeMetodo = "RecuperoInformativa";
            // The raw request is logged only after MaskSecrets has replaced the contents of
            // password, pin, pinCode and ProxyPassword with asterisks.
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));


            // Must come first: besides the per-method checks, it clears TraceExtension, so the
            // finally block below logs only traffic from this call. A malformed XML string throws
            // from here to the caller, since no try block surrounds it.
            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            // The // path takes the first inputParams element anywhere in the document.
            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            // Every indexer read below requires its element to exist. A missing child yields null,
            // and the InnerText access throws a NullReferenceException that reaches the caller,
            // because these reads sit outside the try blocks.
            string user = xmlNod_inputParams["user"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            string pin = xmlNod_inputParams["pin"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string cfAssistito = xmlNod_inputParams["cfAssistito"].InnerText;
            string xmlIniDoc = xmlNod_inputParams["xmlIniDoc"].InnerText;
            string xmlIniMod = xmlNod_inputParams["xmlIniModulistica"].InnerText;
            string proxyUrl = xmlNod_inputParams["ProxyUrl"].InnerText;
            string proxyUser = xmlNod_inputParams["ProxyUser"].InnerText;
            string proxyPassword = xmlNod_inputParams["ProxyPassword"].InnerText;
            // Set through the property so that the error mapping can lock this user's stored
            // password if the call fails with a matching message.
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;
            // Opzioni is optional: the null-conditional read gives null when the element is
            // absent, and the option is attached only for non-blank text.
            string opzioni = xmlNod_inputParams["Opzioni"]?.InnerText;

            fseRecuperoInformativa.RecuperoInformativaRichiesta datiWS = new fseRecuperoInformativa.RecuperoInformativaRichiesta();

            try
            {
                datiWS.IdentificativoUtente = user;
                datiWS.pinCode = pin;
                datiWS.IdentificativoOrganizzazione = codiceFiscaleMedico;
                // Role and activity are fixed values here, and cfAssistito is sent as
                // IdentificativoInformativa.
                datiWS.RuoloUtente = "Medico";
                datiWS.TipoAttivita = "Accesso";
                datiWS.IdentificativoInformativa = cfAssistito;
                if (!string.IsNullOrWhiteSpace(opzioni))
                {
                    // Sent as a single key/value pair under the key VisualizzaLog, carrying the
                    // Opzioni text unchanged.
                    datiWS.OpzioniRequest = new fseRecuperoInformativa.opzioniType[] { new fseRecuperoInformativa.opzioniType { chiave = "VisualizzaLog", valore = opzioni } };
                }

                // Overwrites the process-wide ServicePointManager setting, so from here on every
                // connection in the process that relies on it negotiates TLS 1.2 only.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                fseRecuperoInformativa.fseRecuperoInformativa client = new fseRecuperoInformativa.fseRecuperoInformativa();

                // The registry value wins. A missing key or value yields an empty string, and the
                // built-in address is then used instead.
                string endpointUrl = GetRegistryValue("FSEInfo.URL.RecuperoInformativa");
                if (string.IsNullOrEmpty(endpointUrl))
                {
                    endpointUrl = "https://127.0.0.1/FSEInfo/fseRecuperoInformativa.asmx";
                }
                client.Url = endpointUrl;
                // Timeout is in milliseconds: 30000 gives this call 30 seconds, while the two
                // consent operations allow 10 seconds.
                client.Timeout = 30000;
                log.Debug("FSE RecuperoInformativa - Url Endpoint - " + endpointUrl);

                // NetworkCredential.GetCredential returns the credential itself, so the client
                // carries user and password for Basic authentication. A malformed endpoint makes
                // new Uri throw here, outside the inner catch, so that exception leaves the method
                // after the finally block runs.
                NetworkCredential myNetworkCredential = new NetworkCredential(user, password);
                Uri uri = new Uri(client.Url);
                ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                client.Credentials = credentials;
                client.PreAuthenticate = true;

                // A proxy is set only when ProxyUrl is non-empty, and ProxyUser and ProxyPassword
                // are used as given, even when empty. A malformed ProxyUrl throws from new Uri
                // outside the inner catch and propagates to the caller.
                if (!String.IsNullOrEmpty(proxyUrl))
                {
                    WebProxy myproxy = new WebProxy();
                    myproxy.Address = new Uri(proxyUrl);
                    myproxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
                    client.Proxy = myproxy;
                }

                try
                {
                    fseRecuperoInformativa.RecuperoInformativaRicevuta responseWS;
                    // When the debug message manager returns non-blank text for this service and
                    // operation, that text is used as the reply and the web service is never
                    // called. On that path the request is not logged either.
                    string forcedResponse = ManagerProxy.getInstance().DebugMessageManager.GetForcedExchangeFile("FSEINI", "RecuperoInformativa");
                    if (string.IsNullOrWhiteSpace(forcedResponse))
                    {
                        ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(datiWS.Serialize()), "FSEINI", "RecuperoInformativa");
                        log.Debug(nomeMetodo + " - calling FSE web service to send informativa data and retrieve response");
                        // Blocking SOAP call; a fault, timeout or transport error thrown here is
                        // caught below and turned into a returnParams message.
                        responseWS = client.recuperoInformativa(datiWS);
                        log.Debug(nomeMetodo + " - after call to FSE web service to send informativa data and retrieve response");
                        ManagerProxy.getInstance().DebugLogManager.LogResponse(responseWS.Serialize(), "FSEINI", "RecuperoInformativa");
                    }
                    else
                    {
                        // Deserializing into the same reply type as the live call means the
                        // processing below cannot tell a replayed reply from a real one.
                        responseWS = forcedResponse.Deserialize<fseRecuperoInformativa.RecuperoInformativaRicevuta>();
                    }


                    // Elaborazione del messaggio di risposta del web service del FSE
                    string errori = string.Empty;
                    string warning = string.Empty;

                    string informativaValidaNelTempo = string.Empty;

                    System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
                    // Every reply document gets the same declaration followed by a single
                    // returnParams root element, the shape the caller parses.
                    XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                    docResponse.AppendChild(root);

                    XmlNode returnParams = docResponse.CreateElement("returnParams");

                    // Both success outcomes replace the target files: File.Delete does nothing for
                    // a missing file, and WriteAllBytes then writes exactly the received bytes.
                    // Only these two outcomes report the informativa identifier; for the others,
                    // iniIDInformativa stays empty.
                    if ((responseWS.Esito == "informativaOK" || responseWS.Esito == "recuperoOK"))
                    {
                        File.Delete(xmlIniDoc);
                        File.Delete(xmlIniMod);

                        File.WriteAllBytes(xmlIniDoc, responseWS.Informativa);
                        File.WriteAllBytes(xmlIniMod, responseWS.Modulistica);
                        informativaValidaNelTempo = responseWS.IdentificativoInformativa;
                    }

                    // Errors are joined one per line in service order, each written as the
                    // description followed by its code in brackets, and entries with code R1 are
                    // left out. For example, entries (E1, Bad) and (R1, x) give just "Bad (E1)".
                    if (responseWS.Esito == "informativaKO" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }
                    // Same collection for the WARN outcome, written to the warning text instead of
                    // the error text.
                    if (responseWS.Esito == "informativaWARN" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    // recuperoKO is a known outcome that leaves both message texts empty. Any
                    // value outside the five known ones replaces the warning with "invalid
                    // result:" followed by the value.
                    if (responseWS.Esito != "informativaOK" && responseWS.Esito != "recuperoOK" && responseWS.Esito != "informativaKO" && responseWS.Esito != "informativaWARN" && responseWS.Esito != "recuperoKO")
                    {
                        warning = "invalid result: " + responseWS.Esito;
                    }


                    // The element order defines the reply: esito, iniIDInformativa, iniMsgErrori,
                    // iniMsgWarning, FSEResponse. The serialized reply is stored as escaped text
                    // by InnerText, not as child elements.
                    returnParams.AppendChild(createXmlNode(docResponse, "esito", responseWS.Esito));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniIDInformativa", informativaValidaNelTempo));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                    returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", responseWS.Serialize()));

                    docResponse.AppendChild(returnParams);

                    log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                    return docResponse.InnerXml;
                }
                catch (Exception ex)
                {
                    // The exception is logged in the response slot, then its message is mapped to
                    // a user-facing text. Some keywords in the message also lock the stored
                    // password of IdUtenteMw.
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(ex.Serialize(), "FSEINI", "RecuperoInformativa");
                    log.Error("Error sending informativa message " + nomeMetodo + " ", ex);
                    if (ex.Message != null)
                    {
                        log.Error(ex.Message);
                        return DefineResultMessageBasedOnError(ex.Message);
                    }

                    return "";
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions raised before the service call.
                // Whatever the static TraceExtension captured is logged under the current method's
                // name, with the request masked first.
                if (TraceExtension.TraceExtension.XmlRequest != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(TraceExtension.TraceExtension.XmlRequest.InnerXml), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                if (TraceExtension.TraceExtension.XmlResponse != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(TraceExtension.TraceExtension.XmlResponse.InnerXml, "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Sends consent values for cfAssistito: codes 21 and 22 always, code 23 only when
        /// anagrafica is given, each with its value and date, plus optional guardian identifiers.
        /// The reply carries esito, iniMsgErrori, iniMsgWarning and the serialized service reply.
        /// </summary>
        public string ComunicazioneConsensi(string xmlRequest)
        {
            string nomeMetodo = "ComunicazioneConsensi";
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));

            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string pin = xmlNod_inputParams["pin"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            string user = xmlNod_inputParams["user"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string cfAssistito = xmlNod_inputParams["cfAssistito"].InnerText;
            string cfGenitoreTutore = xmlNod_inputParams["cfGenitoreTutore"].InnerText;
            string cf1 = xmlNod_inputParams["cf1"].InnerText;
            string cf1Opzioni = xmlNod_inputParams["cf1Opzioni"].InnerText;
            string cf2 = xmlNod_inputParams["cf2"].InnerText;
            string cf2Opzioni = xmlNod_inputParams["cf2Opzioni"].InnerText;
            string anagrafica = xmlNod_inputParams["anagrafica"].InnerText;
            string anagraficaOpzioni = xmlNod_inputParams["anagraficaOpzioni"].InnerText;
            string idInformativa = xmlNod_inputParams["idInformativa"].InnerText;
            string proxyUrl = xmlNod_inputParams["ProxyUrl"].InnerText;
            string proxyUser = xmlNod_inputParams["ProxyUser"].InnerText;
            string proxyPassword = xmlNod_inputParams["ProxyPassword"].InnerText;
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;


            // The two guardian codes are optional and default to empty strings when their elements
            // are absent.
            string cfAssistitoConsenso = xmlNod_inputParams["cfAssistitoConsenso"]?.InnerText ?? string.Empty;
            string cfAssistitoConsenso2 = xmlNod_inputParams["cfAssistitoConsenso2"]?.InnerText ?? string.Empty;

            DateTime dtTmp;
            // A date in yyyy-MM-dd form is moved back one minute: midnight of day D minus one
            // minute gives 23:59:00 of the day before, formatted as yyyy-MM-ddTHH:mm:ss. Text that
            // does not parse as exactly that format, such as an empty value or one with a time,
            // passes on unchanged.
            cf1Opzioni = DateTime.TryParseExact(cf1Opzioni, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtTmp) ? dtTmp.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss") : cf1Opzioni;
            cf2Opzioni = DateTime.TryParseExact(cf2Opzioni, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtTmp) ? dtTmp.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss") : cf2Opzioni;
            anagraficaOpzioni = DateTime.TryParseExact(anagraficaOpzioni, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtTmp) ? dtTmp.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss") : anagraficaOpzioni;

            fseComunicazioneConsensi.ComunicazioneConsensiRichiesta datiWS = new fseComunicazioneConsensi.ComunicazioneConsensiRichiesta();
            try
            {
                // Activity is Modifica here, because consents are written, while the read
                // operations send Accesso.
                datiWS.IdentificativoUtente = user;
                datiWS.pinCode = pin;
                datiWS.IdentificativoOrganizzazione = codiceFiscaleMedico;
                datiWS.RuoloUtente = "Medico";
                datiWS.ContestoOperativo = "N.A.";
                datiWS.PresaInCarico = "N.A.";
                datiWS.TipoAttivita = "Modifica";
                datiWS.IdentificativoAssistitoConsenso = cfAssistito;
                // The first guardian code wins when non-blank; otherwise the second is used, so if
                // both are blank an empty value is sent. The same choice fills both guardian
                // identifiers.
                datiWS.IdentificativoGenitoreConsenso = string.IsNullOrWhiteSpace(cfAssistitoConsenso) ? cfAssistitoConsenso2 : cfAssistitoConsenso;
                datiWS.IdentificativoAssistitoGenitoreTutore = string.IsNullOrWhiteSpace(cfAssistitoConsenso) ? cfAssistitoConsenso2 : cfAssistitoConsenso;


                // Aggiunta opzione cf tutore o disabilitato
                if (!string.IsNullOrWhiteSpace(cfAssistitoConsenso) || !string.IsNullOrWhiteSpace(cfAssistitoConsenso2))
                {
                    // Options depend on which codes are present. The first code alone gives one
                    // cf_tutore entry of type pi. The second alone gives cf_tutore of type pi1.
                    // Both give cf_tutore/pi followed by cf_disabilitato/pi1. With both blank,
                    // OpzioniRequest stays unset.
                    System.Collections.Generic.List<fseComunicazioneConsensi.opzioniType> listaOpzioni = new System.Collections.Generic.List<fseComunicazioneConsensi.opzioniType>();

                    if (!string.IsNullOrWhiteSpace(cfAssistitoConsenso))
                    {
                        listaOpzioni.Add(
                            new fseComunicazioneConsensi.opzioniType { chiave = "cf_tutore", valore = cfAssistitoConsenso, tipo = "pi" }
                            );
                    }
                    if (!string.IsNullOrWhiteSpace(cfAssistitoConsenso2))
                    {
                        listaOpzioni.Add(
                            new fseComunicazioneConsensi.opzioniType { chiave = string.IsNullOrWhiteSpace(cfAssistitoConsenso) ? "cf_tutore" : "cf_disabilitato", valore = cfAssistitoConsenso2, tipo = "pi1" }
                            );
                    }

                    datiWS.OpzioniRequest = listaOpzioni.ToArray();
                }


                // The array always has three slots. Slot 2 is filled only when anagrafica is
                // non-empty and otherwise stays null.
                datiWS.ListaConsensi = new fseComunicazioneConsensi.consensoType[3];
                fseComunicazioneConsensi.consensoType consenso1 = new fseComunicazioneConsensi.consensoType();
                consenso1.CodiceConsenso = "21";
                consenso1.ValoreConsenso = cf1;
                consenso1.Data = cf1Opzioni;
                datiWS.ListaConsensi[0] = consenso1;


                fseComunicazioneConsensi.consensoType consenso2 = new fseComunicazioneConsensi.consensoType();
                consenso2.CodiceConsenso = "22";
                consenso2.ValoreConsenso = cf2;
                consenso2.Data = cf2Opzioni;
                datiWS.ListaConsensi[1] = consenso2;


                if (!string.IsNullOrEmpty(anagrafica))
                {
                    fseComunicazioneConsensi.consensoType consenso3 = new fseComunicazioneConsensi.consensoType();
                    consenso3.CodiceConsenso = "23";
                    consenso3.ValoreConsenso = anagrafica;
                    consenso3.Data = anagraficaOpzioni;
                    datiWS.ListaConsensi[2] = consenso3;
                }


                // Links the consents to the informativa identifier given in the request.
                datiWS.IdentificativoInformativa = idInformativa;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                fseComunicazioneConsensi.fseComunicazioneConsensi client = new fseComunicazioneConsensi.fseComunicazioneConsensi();

                string endpointUrl = GetRegistryValue("FSEInfo.URL.ComunicazioneConsensi");
                if (string.IsNullOrEmpty(endpointUrl))
                {
                    endpointUrl = @"https://fse-host.example/FSEInfo/fseComunicazioneConsensi.asmx";
                }
                client.Url = endpointUrl;
                // 10000 ms gives this call 10 seconds, a third of the timeout used by the
                // informativa and document calls.
                client.Timeout = 10000;
                log.Debug("FSE ComunicazioneConsensi - Url Endpoint - " + endpointUrl);

                NetworkCredential myNetworkCredential = new NetworkCredential(user, password);
                Uri uri = new Uri(client.Url);
                ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                client.Credentials = credentials;
                client.PreAuthenticate = true;

                if (!String.IsNullOrEmpty(proxyUrl))
                {
                    WebProxy myproxy = new WebProxy();
                    myproxy.Address = new Uri(proxyUrl);
                    myproxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
                    client.Proxy = myproxy;
                }

                try
                {
                    fseComunicazioneConsensi.ComunicazioneConsensiRicevuta responseWS;
                    // Same replay switch as the other SOAP operations, keyed by this operation's
                    // name.
                    string forcedResponse = ManagerProxy.getInstance().DebugMessageManager.GetForcedExchangeFile("FSEINI", "ComunicazioneConsensi");
                    if (string.IsNullOrWhiteSpace(forcedResponse))
                    {
                        ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(datiWS.Serialize()), "FSEINI", "ComunicazioneConsensi");
                        log.Debug(nomeMetodo + " - calling FSE web service to send communication consensi data and retrieve response");
                        responseWS = client.comunicazioneConsensi(datiWS);
                        log.Debug(nomeMetodo + " - after call to FSE web service to send communication consensi data and retrieve response");
                        ManagerProxy.getInstance().DebugLogManager.LogResponse(responseWS.Serialize(), "FSEINI", "ComunicazioneConsensi");
                    }
                    else
                    {
                        responseWS = forcedResponse.Deserialize<fseComunicazioneConsensi.ComunicazioneConsensiRicevuta>();
                    }


                    string errori = string.Empty;
                    string warning = string.Empty;


                    System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
                    XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                    docResponse.AppendChild(root);

                    XmlNode returnParams = docResponse.CreateElement("returnParams");

                    // Error entries with code 30 are left out here, unlike the R1 filter of the
                    // informativa and document operations; the rest are joined one per line.
                    if (responseWS.Esito == "consensiKO" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "30")
                            {
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }
                    if (responseWS.Esito == "consensiWARN" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "30")
                            {
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }
                    // Only consensiOK, consensiKO and consensiWARN are known; any other value
                    // becomes an "invalid result:" warning.
                    if (responseWS.Esito != "consensiKO" && responseWS.Esito != "consensiOK" && responseWS.Esito != "consensiWARN")
                    {
                        warning = "invalid result: " + responseWS.Esito;
                    }


                    // Unlike RecuperoInformativa, this reply has no informativa identifier
                    // element.
                    returnParams.AppendChild(createXmlNode(docResponse, "esito", responseWS.Esito));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                    returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", responseWS.Serialize()));


                    docResponse.AppendChild(returnParams);

                    log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                    return docResponse.InnerXml;
                }
                catch (Exception ex)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(ex.Serialize(), "FSEINI", "ComunicazioneConsensi");
                    log.Error("Error sending consensi message " + nomeMetodo + " ", ex);
                    if (ex.Message != null)
                    {
                        log.Error(ex.Message);
                        return DefineResultMessageBasedOnError(ex.Message);
                    }

                    return "";
                }
            }
            finally
            {
                if (TraceExtension.TraceExtension.XmlRequest != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(TraceExtension.TraceExtension.XmlRequest.InnerXml), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                if (TraceExtension.TraceExtension.XmlResponse != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(TraceExtension.TraceExtension.XmlResponse.InnerXml, "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Reads the consent state for cfAssistito. It returns each consent that has a date, the
        /// identifier of the current informativa, esito and the message texts.
        /// </summary>
        public string StatoConsensi(string xmlRequest)
        {
            string nomeMetodo = "StatoConsensi";
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));

            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string pin = xmlNod_inputParams["pin"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            string user = xmlNod_inputParams["user"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string cfAssistito = xmlNod_inputParams["cfAssistito"].InnerText;
            string cfGenitoreTutore = xmlNod_inputParams["cfGenitoreTutore"].InnerText;
            string proxyUrl = xmlNod_inputParams["ProxyUrl"].InnerText;
            string proxyUser = xmlNod_inputParams["ProxyUser"].InnerText;
            string proxyPassword = xmlNod_inputParams["ProxyPassword"].InnerText;
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;
            // cf_tutore is optional. When non-blank, it takes precedence over cfGenitoreTutore as
            // the guardian identifier sent to the service.
            string cfTutore = xmlNod_inputParams["cf_tutore"]?.InnerText;


            fseStatoConsensi.StatoConsensiRichiesta datiWS = new fseStatoConsensi.StatoConsensiRichiesta();
            try
            {
                datiWS.IdentificativoUtente = user;
                datiWS.pinCode = pin;
                datiWS.IdentificativoOrganizzazione = codiceFiscaleMedico;
                datiWS.RuoloUtente = "Medico";
                datiWS.PresaInCarico = "N.A.";
                datiWS.TipoAttivita = "Accesso";
                datiWS.IdentificativoAssistitoGenitoreTutore = string.IsNullOrWhiteSpace(cfTutore) ? cfGenitoreTutore : cfTutore;
                datiWS.IdentificativoAssistitoConsenso = cfAssistito;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                fseStatoConsensi.fseStatoConsensi client = new fseStatoConsensi.fseStatoConsensi();

                string endpointUrl = GetRegistryValue("FSEInfo.URL.StatoConsensi");
                if (string.IsNullOrEmpty(endpointUrl))
                {
                    endpointUrl = "https://127.0.0.1/FSEInfo/fseStatoConsensi.asmx";
                }
                client.Url = endpointUrl;
                client.Timeout = 10000;
                log.Debug("FSE StatoConsensi - Url Endpoint - " + endpointUrl);

                NetworkCredential myNetworkCredential = new NetworkCredential(user, password);
                Uri uri = new Uri(client.Url);
                ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                client.Credentials = credentials;
                client.PreAuthenticate = true;

                if (!String.IsNullOrEmpty(proxyUrl))
                {
                    WebProxy myproxy = new WebProxy();
                    myproxy.Address = new Uri(proxyUrl);
                    myproxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
                    client.Proxy = myproxy;
                }

                try
                {
                    fseStatoConsensi.StatoConsensiRicevuta responseWS;
                    string forcedResponse = ManagerProxy.getInstance().DebugMessageManager.GetForcedExchangeFile("FSEINI", "StatoConsensi");
                    if (string.IsNullOrWhiteSpace(forcedResponse))
                    {
                        ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(datiWS.Serialize()), "FSEINI", "StatoConsensi");
                        log.Debug(nomeMetodo + " - calling FSE web service to send consensi status data and retrieve response");
                        responseWS = client.statoConsensi(datiWS);
                        log.Debug(nomeMetodo + " - after call to FSE web service to send consensi status data and retrieve response");
                        ManagerProxy.getInstance().DebugLogManager.LogResponse(responseWS.Serialize(), "FSEINI", "StatoConsensi");
                    }
                    else
                    {
                        responseWS = forcedResponse.Deserialize<fseStatoConsensi.StatoConsensiRicevuta>();
                    }


                    // Elaborazione del messaggio di risposta del web service del FSE
                    string errori = string.Empty;
                    string warning = string.Empty;
                    string IDinformativaCorrente = string.Empty;

                    System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
                    XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                    docResponse.AppendChild(root);

                    XmlNode returnParams = docResponse.CreateElement("returnParams");

                    // The consent list is written for OK and WARN even when it is empty. Entries
                    // whose Data is null are skipped, so only consents with a date appear.
                    if (responseWS.Esito == "OK" || responseWS.Esito == "WARN")
                    {
                        XmlNode listaConsensi = docResponse.CreateElement("listaConsensi");
                        if (responseWS.ListaConsensi != null)
                        {
                            foreach (var consenso in responseWS.ListaConsensi)
                            {
                                if (consenso.Data != null)
                                {
                                    XmlNode listaConsenso = docResponse.CreateElement("listaConsenso");
                                    listaConsenso.AppendChild(createXmlNode(docResponse, "codConsenso", consenso.CodiceConsenso));
                                    listaConsenso.AppendChild(createXmlNode(docResponse, "desConsenso", consenso.ValoreConsenso));
                                    listaConsenso.AppendChild(createXmlNode(docResponse, "dataConsenso", consenso.Data));
                                    listaConsensi.AppendChild(listaConsenso);
                                }
                            }
                        }
                        returnParams.AppendChild(listaConsensi);
                        // A missing current identifier leaves IDinformativaCorrente as an empty
                        // element.
                        if (responseWS.IdentificativoInformativaCorrente != null)
                        {
                            IDinformativaCorrente = responseWS.IdentificativoInformativaCorrente;
                        }
                    }

                    // Outcome codes here are plain OK, WARN and KO, and error code 30 is filtered
                    // as in ComunicazioneConsensi.
                    if (responseWS.Esito == "KO" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "30")
                            {
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    if (responseWS.Esito == "WARN" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "30")
                            {
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    if (responseWS.Esito != "OK" && responseWS.Esito != "WARN" && responseWS.Esito != "KO")
                    {
                        warning = "invalid result: " + responseWS.Esito;
                    }

                    // Written after the list, so for OK and WARN the order is listaConsensi,
                    // IDinformativaCorrente, esito, iniMsgErrori, iniMsgWarning, FSEResponse.
                    returnParams.AppendChild(createXmlNode(docResponse, "IDinformativaCorrente", IDinformativaCorrente));
                    returnParams.AppendChild(createXmlNode(docResponse, "esito", responseWS.Esito));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                    returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", responseWS.Serialize()));


                    docResponse.AppendChild(returnParams);

                    log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                    return docResponse.InnerXml;
                }
                catch (Exception ex)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(ex.Serialize(), "FSEINI", "StatoConsensi");
                    log.Error("Error sending consensi status message " + nomeMetodo + " ", ex);
                    if (ex.Message != null)
                    {
                        log.Error(ex.Message);
                        return DefineResultMessageBasedOnError(ex.Message);
                    }

                    return "";
                }
            }
            finally
            {
                if (TraceExtension.TraceExtension.XmlRequest != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(TraceExtension.TraceExtension.XmlRequest.InnerXml), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                if (TraceExtension.TraceExtension.XmlResponse != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(TraceExtension.TraceExtension.XmlResponse.InnerXml, "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Searches documents of cfAssistito, optionally within a date range, and returns one
        /// datoDocumento per document. The optional filter on top-level type is applied on this
        /// side after the service replies.
        /// </summary>
        public string RicercaDocumenti(string xmlRequest)
        {
            string nomeMetodo = "RicercaDocumenti";
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));

            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }


            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string pin = xmlNod_inputParams["pin"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            string user = xmlNod_inputParams["user"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string enteMedico = xmlNod_inputParams["enteMedico"].InnerText;
            string assistito = xmlNod_inputParams["cfAssistito"].InnerText;
            string proxyUrl = xmlNod_inputParams["ProxyUrl"].InnerText;
            string proxyUser = xmlNod_inputParams["ProxyUser"].InnerText;
            string proxyPassword = xmlNod_inputParams["ProxyPassword"].InnerText;
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;
            // These three elements are optional: GetNodeText yields an empty string when one is
            // absent, which turns off that date bound or the type filter.
            string tipologiaDocumentiAlto = GetNodeText(xmlNod_inputParams, "tipologiaDocumentoAlto");
            string dataInizioRicerca = GetNodeText(xmlNod_inputParams, "dataRicercaDa");
            string dataFineRicerca = GetNodeText(xmlNod_inputParams, "dataRicercaA");
            (string, string, string) identificativoApplicativoRichiedente = ("APP_ID_PLACEHOLDER", "VENDOR_PLACEHOLDER", (string)DAO.Millewin.ManagerProxy.getInstance().PropertiesManager.getResourceForNation("ini.id", "International"));

            fseRicercaDocumenti.RicercaDocumentiRichiesta datiWS = new fseRicercaDocumenti.RicercaDocumentiRichiesta();
            try
            {
                datiWS.IdentificativoUtente = user;
                datiWS.pinCode = pin;
                datiWS.IdentificativoOrganizzazione = codiceFiscaleMedico;
                datiWS.RuoloUtente = "Medico";
                datiWS.ContestoOperativo = "N.A.";
                datiWS.IdentificativoAssistito = assistito;
                datiWS.PresaInCarico = "N.A.";
                // Requester identity comes from the tuple: two fixed values, plus a version read
                // from the properties manager as the ini.id resource for the International nation
                // and cast to string.
                datiWS.IdentificativoApplicativoRichiedente = identificativoApplicativoRichiedente.Item1;
                datiWS.FornitoreApplicativoRichiedente = identificativoApplicativoRichiedente.Item2;
                datiWS.VersioneApplicativoRichiedente = identificativoApplicativoRichiedente.Item3;
                // Date-only bounds are widened to whole days: the start gets T00:00:00 and the end
                // T23:59:59, so a search from D to D covers all of day D. An empty bound is left
                // unset.
                if (!string.IsNullOrEmpty(dataInizioRicerca))
                {
                    datiWS.DataRicercaDA = dataInizioRicerca + "T00:00:00";
                }
                if (!string.IsNullOrEmpty(dataFineRicerca))
                {
                    datiWS.DataRicercaA = dataFineRicerca + "T23:59:59";
                }


                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                fseRicercaDocumenti.fseRicercaDocumenti client = new fseRicercaDocumenti.fseRicercaDocumenti();

                string endpointUrl = GetRegistryValue("FSEInfo.URL.RicercaDocumenti");
                if (string.IsNullOrEmpty(endpointUrl))
                {
                    endpointUrl = "https://127.0.0.1/FSEInfo/fseRicercaDocumenti.asmx";
                }
                client.Url = endpointUrl;
                client.Timeout = 30000;
                log.Debug("FSE RicercaDocumenti - Url Endpoint - " + endpointUrl);


                NetworkCredential myNetworkCredential = new NetworkCredential(user, password);
                Uri uri = new Uri(client.Url);
                ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                client.Credentials = credentials;
                client.PreAuthenticate = true;

                if (!String.IsNullOrEmpty(proxyUrl))
                {
                    WebProxy myproxy = new WebProxy();
                    myproxy.Address = new Uri(proxyUrl);
                    myproxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
                    client.Proxy = myproxy;
                }

                try
                {
                    fseRicercaDocumenti.RicercaDocumentiRicevuta responseWS;
                    string forcedResponse = ManagerProxy.getInstance().DebugMessageManager.GetForcedExchangeFile("FSEINI", "RicercaDocumenti");
                    if (string.IsNullOrWhiteSpace(forcedResponse))
                    {
                        ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(datiWS.Serialize()), "FSEINI", "RicercaDocumenti");
                        log.Debug(nomeMetodo + " - calling FSE web service to get documentation list and retrieve response");
                        responseWS = client.ricercaDocumenti(datiWS);
                        log.Debug(nomeMetodo + " - after call to FSE web service to get documentation list and retrieve response");
                        ManagerProxy.getInstance().DebugLogManager.LogResponse(responseWS.Serialize(), "FSEINI", "RicercaDocumenti");
                    }
                    else
                    {
                        responseWS = forcedResponse.Deserialize<fseRicercaDocumenti.RicercaDocumentiRicevuta>();
                    }


                    // Elaborazione del messaggio di risposta del web service del FSE
                    string errori = string.Empty;
                    string warning = string.Empty;

                    System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
                    XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                    docResponse.AppendChild(root);

                    XmlNode returnParams = docResponse.CreateElement("returnParams");


                    // The datiDocumento element is written for OK and WARN even when no document
                    // matches.
                    if (responseWS.Esito == "ricercaDocumentiOK" || responseWS.Esito == "ricercaDocumentiWARN")
                    {

                        XmlNode datiDocumento = docResponse.CreateElement("datiDocumento");
                        if (responseWS.Metadato != null)
                        {
                            foreach (var documento in responseWS.Metadato)
                            {
                                bool isSelectedType = true;
                                // The filter is a #-delimited list, and each type is wrapped in #
                                // before the substring test. So "#A#B#" selects types A and B but
                                // not AB, because "#AB#" does not occur in it. The first and last
                                // entries match only if the list starts and ends with #.
                                if (!string.IsNullOrEmpty(tipologiaDocumentiAlto))
                                {
                                    isSelectedType = tipologiaDocumentiAlto.Contains("#" + documento.TipologiaDocumentoAlto + "#");
                                }
                                if (isSelectedType)
                                {
                                    // Each selected document is flattened into fixed child
                                    // elements; dataDoc takes the service's DataInizioPrestazione.
                                    XmlNode datoDocumento = docResponse.CreateElement("datoDocumento");
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "tipologiaDocumentoAlto", documento.TipologiaDocumentoAlto));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "tipologiaDocumentoMedio", documento.TipologiaDocumentoMedio));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "tipologiaDocumentoBasso", documento.TipologiaDocumentoBasso));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "tipologiaStrutturaProdDoc", documento.TipologiaStrutturaProdDoc));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "tipoMime", documento.TipoMime));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "idUniDoc", documento.IdentificativoUnivocoDocumento));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "idDoc", documento.IdentificativoDocumento));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "idRepository", documento.IdentificativoRepository));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "orgDoc", documento.IdentificativoOrgDoc));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "dataDoc", documento.DataInizioPrestazione));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "enteAutore", documento.IstituzioneAutore));
                                    datoDocumento.AppendChild(createXmlNode(docResponse, "cfAutore", documento.CodiceFiscaleAutore));
                                    datiDocumento.AppendChild(datoDocumento);
                                }
                            }
                        }
                        returnParams.AppendChild(datiDocumento);

                    }

                    // R1 entries are filtered as in RecuperoInformativa, and the rest are joined
                    // one per line.
                    if (responseWS.Esito == "ricercaDocumentiKO" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    if (responseWS.Esito == "ricercaDocumentiWARN" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    // Only the three ricercaDocumenti outcomes are known; any other value becomes
                    // an "invalid result:" warning.
                    if (responseWS.Esito != "ricercaDocumentiOK" && responseWS.Esito != "ricercaDocumentiKO" && responseWS.Esito != "ricercaDocumentiWARN")
                    {
                        warning = "invalid result: " + responseWS.Esito;
                    }

                    returnParams.AppendChild(createXmlNode(docResponse, "esito", responseWS.Esito));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                    returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", responseWS.Serialize()));

                    docResponse.AppendChild(returnParams);

                    log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                    return docResponse.InnerXml;
                }
                catch (Exception ex)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(ex.Serialize(), "FSEINI", "RicercaDocumenti");
                    log.Error("Error sending documents list message " + nomeMetodo + " ", ex);
                    if (ex.Message != null)
                    {
                        log.Error(ex.Message);
                        return DefineResultMessageBasedOnError(ex.Message);
                    }

                    return "";
                }
            }
            finally
            {
                if (TraceExtension.TraceExtension.XmlRequest != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(TraceExtension.TraceExtension.XmlRequest.InnerXml), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                if (TraceExtension.TraceExtension.XmlResponse != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(TraceExtension.TraceExtension.XmlResponse.InnerXml, "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Fetches one document by its document, repository and organisation identifiers. It
        /// returns the bytes Base64-encoded in iniPdfDoc64, alongside esito and the message texts.
        /// </summary>
        public string RecuperoDocumento(string xmlRequest)
        {
            string nomeMetodo = "RecuperoDocumento";
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));

            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }


            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string pin = xmlNod_inputParams["pin"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            string user = xmlNod_inputParams["user"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string enteMedico = xmlNod_inputParams["enteMedico"].InnerText;
            string assistito = xmlNod_inputParams["cfAssistito"].InnerText;
            string proxyUrl = xmlNod_inputParams["ProxyUrl"].InnerText;
            string proxyUser = xmlNod_inputParams["ProxyUser"].InnerText;
            string proxyPassword = xmlNod_inputParams["ProxyPassword"].InnerText;
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;
            // idDocumento, idReposit and orgDoc are required and passed to the service unchanged.
            string idDocumento = xmlNod_inputParams["idDocumento"].InnerText;
            string idReposit = xmlNod_inputParams["idReposit"].InnerText;
            string orgDoc = xmlNod_inputParams["orgDoc"].InnerText;

            (string, string, string) identificativoApplicativoRichiedente = ("APP_ID_PLACEHOLDER", "VENDOR_PLACEHOLDER", (string)DAO.Millewin.ManagerProxy.getInstance().PropertiesManager.getResourceForNation("ini.id", "International"));


            fseRecuperoDocumento.RecuperoDocumentoRichiesta datiWS = new fseRecuperoDocumento.RecuperoDocumentoRichiesta();
            try
            {
                datiWS.IdentificativoUtente = user;
                datiWS.pinCode = pin;
                datiWS.IdentificativoOrganizzazione = codiceFiscaleMedico;
                datiWS.RuoloUtente = "Medico";
                datiWS.ContestoOperativo = "N.A.";
                datiWS.IdentificativoAssistito = assistito;
                datiWS.PresaInCarico = "N.A.";
                datiWS.IdentificativoApplicativoRichiedente = identificativoApplicativoRichiedente.Item1;
                datiWS.FornitoreApplicativoRichiedente = identificativoApplicativoRichiedente.Item2;
                datiWS.VersioneApplicativoRichiedente = identificativoApplicativoRichiedente.Item3;
                datiWS.IdentificativoOrgDoc = orgDoc;
                datiWS.IdentificativoRepository = idReposit;
                datiWS.IdentificativoDocumento = idDocumento;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                fseRecuperoDocumento.fseRecuperoDocumento client = new fseRecuperoDocumento.fseRecuperoDocumento();

                string endpointUrl = GetRegistryValue("FSEInfo.URL.RecuperoDocumento");
                if (string.IsNullOrEmpty(endpointUrl))
                {
                    endpointUrl = "https://127.0.0.1/FSEInfo/fseRecuperoDocumento.asmx";
                }
                client.Url = endpointUrl;
                client.Timeout = 30000;
                log.Debug("FSE RecuperoDocumento - Url Endpoint - " + endpointUrl);

                NetworkCredential myNetworkCredential = new NetworkCredential(user, password);
                Uri uri = new Uri(client.Url);
                ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                client.Credentials = credentials;
                client.PreAuthenticate = true;

                if (!String.IsNullOrEmpty(proxyUrl))
                {
                    WebProxy myproxy = new WebProxy();
                    myproxy.Address = new Uri(proxyUrl);
                    myproxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
                    client.Proxy = myproxy;
                }

                try
                {
                    fseRecuperoDocumento.RecuperoDocumentoRicevuta responseWS;
                    string forcedResponse = ManagerProxy.getInstance().DebugMessageManager.GetForcedExchangeFile("FSEINI", "RecuperoDocumento");
                    if (string.IsNullOrWhiteSpace(forcedResponse))
                    {
                        ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(datiWS.Serialize()), "FSEINI", "RecuperoDocumento");
                        log.Debug(nomeMetodo + " - calling FSE web service to send document detail data and retrieve response");
                        responseWS = client.recuperoDocumento(datiWS);
                        log.Debug(nomeMetodo + " - after call to FSE web service to send document detail data and retrieve response");
                        ManagerProxy.getInstance().DebugLogManager.LogResponse(responseWS.Serialize(), "FSEINI", "RecuperoDocumento");
                    }
                    else
                    {
                        responseWS = forcedResponse.Deserialize<fseRecuperoDocumento.RecuperoDocumentoRicevuta>();
                    }


                    string errori = string.Empty;
                    string warning = string.Empty;
                    string pdfDocument = string.Empty;

                    System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
                    XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                    docResponse.AppendChild(root);

                    XmlNode returnParams = docResponse.CreateElement("returnParams");


                    // The document is encoded only for OK and WARN; otherwise iniPdfDoc64 stays
                    // empty. A null Documento makes ToBase64String throw, and the catch below
                    // turns that into an error reply.
                    if (responseWS.Esito == "recuperoDocumentoOK" || responseWS.Esito == "recuperoDocumentoWARN")
                    {
                        pdfDocument = System.Convert.ToBase64String(responseWS.Documento);
                    }

                    if (responseWS.Esito == "recuperoDocumentoKO" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    if (responseWS.Esito == "recuperoDocumentoWARN" && responseWS.ElencoErrori != null)
                    {
                        foreach (var errore in responseWS.ElencoErrori)
                        {
                            if (errore.codEsito != "R1")
                            {
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore.codEsito, errore.esito);
                            }
                        }
                    }

                    if (responseWS.Esito != "recuperoDocumentoOK" && responseWS.Esito != "recuperoDocumentoKO" && responseWS.Esito != "recuperoDocumentoWARN")
                    {
                        warning = "invalid result: " + responseWS.Esito;
                    }


                    returnParams.AppendChild(createXmlNode(docResponse, "esito", responseWS.Esito));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                    returnParams.AppendChild(createXmlNode(docResponse, "iniPdfDoc64", pdfDocument));
                    returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", responseWS.Serialize()));

                    docResponse.AppendChild(returnParams);

                    log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                    return docResponse.InnerXml;
                }
                catch (Exception ex)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(ex.Serialize(), "FSEINI", "RecuperoDocumento");
                    log.Error("Error sending document detail message " + nomeMetodo + " ", ex);
                    if (ex.Message != null)
                    {
                        log.Error(ex.Message);
                        return DefineResultMessageBasedOnError(ex.Message);
                    }

                    return "";
                }
            }
            finally
            {
                if (TraceExtension.TraceExtension.XmlRequest != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogRequest(MaskSecrets(TraceExtension.TraceExtension.XmlRequest.InnerXml), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                if (TraceExtension.TraceExtension.XmlResponse != null)
                {
                    ManagerProxy.getInstance().DebugLogManager.LogResponse(TraceExtension.TraceExtension.XmlResponse.InnerXml, "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Publishes a document with its metadata as a multipart/form-data POST through
        /// HttpWebRequest rather than a generated SOAP client. The body has a JSON part from
        /// BuildMetadataHeader and an XML part decoded from pdfDoc64. There is no forced-reply
        /// replay and no finally block, and the raw reply is parsed by
        /// fseComunicazioneMetadati_parse_response.
        /// </summary>
        public string ComunicazioneMetadati(string xmlRequest)
        {
            string nomeMetodo = "ComunicazioneMetadati";
            log.Debug(nomeMetodo + " - XMLInput: " + MaskSecrets(xmlRequest));

            string errorMessage = ValidaCampiInput(xmlRequest, nomeMetodo);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }


            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string user = xmlNod_inputParams["user"].InnerText;
            string password = xmlNod_inputParams["password"].InnerText;
            // The discards still perform the reads, so each element must exist or the method
            // throws before any request is built.
            _ = xmlNod_inputParams["pin"].InnerText;
            _ = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            _ = xmlNod_inputParams["enteMedico"].InnerText;
            _ = xmlNod_inputParams["cfAssistito"].InnerText;
            _ = xmlNod_inputParams["ProxyUrl"].InnerText;
            _ = xmlNod_inputParams["ProxyUser"].InnerText;
            _ = xmlNod_inputParams["ProxyPassword"].InnerText;
            string pdfDocument = xmlNod_inputParams["pdfDoc64"].InnerText;
            IdUtenteMw = xmlNod_inputParams["UtenteMW"].InnerText;

            // pdfDoc64 is Base64 whose bytes are read as UTF-8 text. Invalid Base64 throws a
            // FormatException to the caller, since no try block surrounds it.
            byte[] documentBytes = Convert.FromBase64String(pdfDocument);
            string documentContent = Encoding.UTF8.GetString(documentBytes, 0, documentBytes.Length);

            // If a file with this name sits next to the executable, a message box announces it and
            // the file's text replaces the decoded document in the upload.
            string testFile = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "TESTER_FSE_JSON.txt");
            if (File.Exists(testFile))
            {
                System.Windows.Forms.MessageBox.Show("Simulazione dati in ingresso da file: " + testFile);
                documentContent = File.ReadAllText(testFile);
            }

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string endpointUrl = GetRegistryValue("FSEInfo.URL.ComunicazioneMetadati");
            if (string.IsNullOrEmpty(endpointUrl))
            {
                endpointUrl = "https://fse-api.example/ext/v1/sanita/metadata";
            }
            log.Debug("FSE ComunicazioneMetadati - Url Endpoint - " + endpointUrl);

            // 40000 ms gives 40 seconds. The boundary token named in ContentType must match every
            // delimiter written into the body below.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(endpointUrl);
            req.Timeout = 40000;
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=FseMetadatiBoundary";
            req.Accept = "application/json";
            // Basic credentials are built by hand as Base64 of user:password in UTF-8 and are
            // attached to the request directly, so no authentication challenge is awaited.
            string authInfo = "Basic " + Convert.ToBase64String(new UTF8Encoding().GetBytes(user + ":" + password), Base64FormattingOptions.None);
            req.Headers.Add("Authorization", authInfo);


            // Body layout: a leading CRLF, the JSON part named metadati, then the headers of the
            // file part named documento. The document text and the closing delimiter, which ends
            // in two dashes, are appended when the bytes are built.
            StringBuilder postData = new StringBuilder();
            postData.Append("\r\n");
            postData.Append("--FseMetadatiBoundary\r\n");
            postData.Append("Content-Disposition: form-data; name=\"metadati\"\r\n");
            postData.Append("Content-Type: application/json; charset=utf-8\r\n");
            postData.Append("\r\n");
            postData.Append(BuildMetadataHeader(xmlRequest));
            postData.Append("\r\n");
            postData.Append("--FseMetadatiBoundary\r\n");
            postData.Append("Content-Disposition: form-data; name=\"documento\"; filename=\"documento.xml\"\r\n");
            postData.Append("Content-Type: application/xml\r\n");
            postData.Append("\r\n");

            // A copy of the body goes to a file in an FSEINI folder under the base directory, with
            // the JSON pin masked. The document and closing delimiter are appended to it. That
            // copy is what gets logged, while the bytes sent come from the unmasked text. The
            // folder must already exist, since WriteAllText does not create directories.
            string requestFile = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FSEINI"), "ComunicazioneMetadati.txt");
            File.WriteAllText(requestFile, MaskSecrets(postData.ToString()));
            File.AppendAllText(requestFile, documentContent);
            File.AppendAllText(requestFile, "\r\n--FseMetadatiBoundary--\r\n");
            // The exact bytes sent: header text, document text and closing delimiter, encoded as
            // UTF-8.
            byte[] requestBytes = Encoding.UTF8.GetBytes(postData.ToString() + documentContent + "\r\n--FseMetadatiBoundary--\r\n");

            try
            {
                ManagerProxy.getInstance().DebugLogManager.LogRequest(File.ReadAllText(requestFile), "FSEINI", System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Transport and HTTP failures arrive here as exceptions and are mapped to a
                // returnParams message. A parse failure instead comes back from the parser as an
                // empty string.
                return DoWebRequest(requestBytes, req);
            }
            catch (Exception ex)
            {
                log.Error("Error sending metadata message " + nomeMetodo + " ", ex);
                if (ex.Message != null)
                {
                    log.Error(ex.Message);
                    return DefineResultMessageBasedOnError(ex.Message);
                }

                return "";
            }
        }

        /// <summary>
        /// Re-reads the same request and returns the JSON metadata by filling #NAME# tokens in a
        /// fixed template. The same elements as in the caller must exist, plus
        /// idDocumentoAssociato, whose absence throws.
        /// </summary>
        private string BuildMetadataHeader(string xmlRequest)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            string user = xmlNod_inputParams["user"].InnerText;
            _ = xmlNod_inputParams["password"].InnerText;
            string pin = xmlNod_inputParams["pin"].InnerText;
            string codiceFiscaleMedico = xmlNod_inputParams["codiceFiscaleMedico"].InnerText;
            string enteMedico = xmlNod_inputParams["enteMedico"].InnerText;
            string cfAssistito = xmlNod_inputParams["cfAssistito"].InnerText;
            _ = xmlNod_inputParams["ProxyUrl"].InnerText;
            _ = xmlNod_inputParams["ProxyUser"].InnerText;
            _ = xmlNod_inputParams["ProxyPassword"].InnerText;
            _ = xmlNod_inputParams["pdfDoc64"].InnerText;
            // The associated id is lower-cased and stripped of its urn:uuid: prefix, so
            // "URN:UUID:AB12" becomes "ab12". Lower-casing comes first so that an upper-case
            // prefix is removed too.
            string idDocumentoAssociato = xmlNod_inputParams["idDocumentoAssociato"].InnerText.ToLower();
            idDocumentoAssociato = idDocumentoAssociato.Replace("urn:uuid:", "");

            (string, string, string) identificativoApplicativoRichiedente = ("APP_ID_PLACEHOLDER", "VENDOR_PLACEHOLDER", (string)DAO.Millewin.ManagerProxy.getInstance().PropertiesManager.getResourceForNation("ini.id", "International"));

            StringBuilder template = new StringBuilder();
            template.Append("{");
            template.Append("\"utente\" : {");
            template.Append("\"username\" : \"#USER#\",");
            template.Append("\"pin\" : \"#PIN#\",");
            template.Append("\"codiceFiscale\" : \"#CF_MEDICO#\",");
            template.Append("\"struttura\" : \"#STRUTTURA#\"");
            template.Append("},");
            template.Append("\"assistito\" : {");
            template.Append("\"codiceFiscale\" : \"#CF_ASSISTITO#\"");
            template.Append("},");
            template.Append("\"autore\" : \"#AUTORE#\",");
            template.Append("\"dataCreazione\" : \"#DATA_CREAZIONE#\",");
            template.Append("\"dataValidazione\" : \"#DATA_VALIDAZIONE#\",");
            template.Append("\"dataPrestazione\" : \"#DATA_PRESTAZIONE#\",");
            template.Append("\"applicativo\" : {");
            template.Append("\"identificativo\" : \"#APP_ID#\",");
            template.Append("\"fornitore\" : \"#APP_FORNITORE#\",");
            template.Append("\"versione\" : \"#APP_VERSIONE#\"");
            template.Append("},");
            // The association object is added only for a non-empty associated id. It ends with a
            // comma because mimeType always follows, so the JSON is well formed with or without
            // it.
            if (!string.IsNullOrEmpty(idDocumentoAssociato))
            {
                template.Append("\"associazione\" : {");
                template.Append("\"documentoAssociato\" : \"#ID_ASSOCIATO#\",");
                template.Append("\"setAssociato\" : \"#SET_ASSOCIATO#\",");
                template.Append("\"identificativoAssociazione\" : \"#ID_ASSOCIAZIONE#\",");
                template.Append("\"identificativoSottomissione\" : \"#ID_SOTTOMISSIONE#\"");
                template.Append("},");
            }
            template.Append("\"mimeType\" : \"application/xml\"");
            template.Append("}");

            string header = template.ToString();
            header = header.Replace("#USER#", user);
            header = header.Replace("#PIN#", pin);
            header = header.Replace("#CF_MEDICO#", codiceFiscaleMedico);
            header = header.Replace("#CF_ASSISTITO#", cfAssistito);
            // struttura is codiceFiscaleMedico with enteMedico appended directly, and autore is
            // the user name in upper case.
            header = header.Replace("#STRUTTURA#", codiceFiscaleMedico + enteMedico);
            header = header.Replace("#AUTORE#", user.ToUpper());
            // Three separate local-time readings, each with ".000" appended as fixed milliseconds.
            // The clock can advance between readings, so the values may differ by a second.
            header = header.Replace("#DATA_CREAZIONE#", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + ".000");
            header = header.Replace("#DATA_VALIDAZIONE#", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + ".000");
            header = header.Replace("#DATA_PRESTAZIONE#", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + ".000");
            header = header.Replace("#APP_ID#", identificativoApplicativoRichiedente.Item1);
            header = header.Replace("#APP_FORNITORE#", identificativoApplicativoRichiedente.Item2);
            header = header.Replace("#APP_VERSIONE#", identificativoApplicativoRichiedente.Item3);
            if (!string.IsNullOrEmpty(idDocumentoAssociato))
            {
                header = header.Replace("#ID_ASSOCIATO#", idDocumentoAssociato);
                header = header.Replace("#SET_ASSOCIATO#", idDocumentoAssociato);
                // One new GUID serves as both the association and submission identifier, and the
                // associated id fills both the document and set fields.
                string nuovoIdentificativo = Guid.NewGuid().ToString();
                header = header.Replace("#ID_ASSOCIAZIONE#", nuovoIdentificativo);
                header = header.Replace("#ID_SOTTOMISSIONE#", nuovoIdentificativo);
            }
            return header;
        }

        /// <summary>
        /// Writes the body, reads the reply and returns the parsed returnParams text. Every failure
        /// leaves as an exception for ComunicazioneMetadati to map.
        /// </summary>
        private string DoWebRequest(byte[] postData, HttpWebRequest req)
        {
            string nomeMetodo = "ComunicazioneMetadati";
            string result;

            // The request stream is written and closed before GetResponse, which completes the
            // request and waits for the reply.
            using (System.IO.Stream stream = req.GetRequestStream())
            {
                stream.Write(postData, 0, postData.Length);
                stream.Close();
            }
            result = String.Empty;
            try
            {
                log.Debug(nomeMetodo + " - calling FSE web service to send document metadata and retrieve response");
                // The response is disposed when the using block ends, including when an exception
                // is thrown inside it.
                using (System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse())
                {
                    log.Debug(nomeMetodo + " - after call to FSE web service to send document metadata and retrieve response");
                    if (resp != null)
                    {
                        // HttpWebRequest raises WebException for error statuses, so only success
                        // codes reach this check. Any of them other than 200, such as 201, is
                        // still treated as a failure using its status description.
                        if (resp.StatusCode != HttpStatusCode.OK)
                        {
                            throw new Exception(resp.StatusDescription);
                        }
                        using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                        {
                            result = reader.ReadToEnd();
                            ManagerProxy.getInstance().DebugLogManager.LogResponse(result, "FSEINI", nomeMetodo);

                            // The raw body has already been logged, so it stays in the debug log
                            // even when parsing fails and an empty string is returned.
                            return fseComunicazioneMetadati_parse_response(result);
                        }
                    }
                    // Reached only if GetResponse returns null.
                    throw new Exception("Webservice Response Empty");
                }
            }
            catch (WebException wx)
            {
                // Any failure while closing the request stream again is swallowed, so the HTTP
                // error below is what propagates.
                try
                {
                    if (req.GetRequestStream() != null)
                    {
                        req.GetRequestStream().Close();
                    }
                }
                catch
                {
                }
                // No response means the request failed before any HTTP status arrived, for example
                // a connection error or timeout; only the message is kept.
                if (wx.Response == null)
                {
                    throw new Exception(wx.Message);
                }

                // With a response, its body is read and the status chooses the exception. A 500 or
                // an unlisted code carries the body text, a 503 carries a fixed "Service
                // unavailable", and a 404 carries the WebException message. These are thrown
                // inside this catch, so the sibling catch below never sees them, and they go
                // straight to the caller.
                using (WebResponse response = wx.Response)
                {
                    HttpStatusCode httpResponse = ((HttpWebResponse)response).StatusCode;
                    string resultError = null;
                    using (Stream data = response.GetResponseStream())
                        resultError = new StreamReader(data).ReadToEnd();
                    switch (httpResponse)
                    {
                        case HttpStatusCode.InternalServerError:
                            throw new System.Web.HttpException((int)httpResponse, resultError);
                        case HttpStatusCode.ServiceUnavailable:
                            throw new System.Web.HttpException((int)httpResponse, "Service unavailable");
                        case HttpStatusCode.NotFound:
                            throw new Exception(wx.Message);
                        default:
                            throw new System.Web.HttpException((int)httpResponse, resultError);
                    }
                }
            }
            catch (Exception ex)
            {
                // Handles the non-200 status, the null response and stream errors. After the same
                // silent close attempt, the exception is rethrown to ComunicazioneMetadati.
                try
                {
                    if (req.GetRequestStream() != null)
                    {
                        req.GetRequestStream().Close();
                    }
                }
                catch
                {
                }
                throw ex;
            }
        }

        /// <summary>
        /// Turns the service's XML reply into the returnParams format, adding an assertion element
        /// taken from urlPresaInCarica. Any failure, including a reply that is not XML or has no
        /// esito element, is logged and yields an empty string instead of an exception.
        /// </summary>
        private string fseComunicazioneMetadati_parse_response(string fseResponse)
        {
            string nomeMetodo = "ComunicazioneMetadati";
            try
            {
                XmlDocument fsexmldocumentresponse = new XmlDocument();
                fsexmldocumentresponse.LoadXml(fseResponse);
                // Elements are matched by namespace URI, so the prefixes here only need to agree
                // with the XPath expressions below. esito, the errors and urlPresaInCarica are all
                // read through the ns4 prefix.
                XmlNamespaceManager nsmanager = new XmlNamespaceManager(fsexmldocumentresponse.NameTable);
                nsmanager.AddNamespace("ns2", "http://fse-ges.finest.it/schemas/fse/xds/datatypes");
                nsmanager.AddNamespace("ns3", "http://schemas.xmlsoap.org/soap/envelope/");
                nsmanager.AddNamespace("ns4", "http://finest.it/fse");
                nsmanager.AddNamespace("ns5", "http://syssp.regione.piemonte.it");

                string esito = string.Empty;
                string errori = string.Empty;
                string warning = string.Empty;
                string assertion = string.Empty;


                XmlDocument docResponse = new XmlDocument();
                XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
                docResponse.AppendChild(root);

                XmlNode returnParams = docResponse.CreateElement("returnParams");

                // The first esito anywhere in the reply decides the outcome. A value other than
                // OK, KO or WARN becomes an "invalid result:" warning and skips all other
                // extraction.
                esito = fsexmldocumentresponse.SelectSingleNode("//ns4:esito", nsmanager).InnerText;
                if (esito != "KO" && esito != "OK" && esito != "WARN")
                {
                    warning = "invalid result: " + esito;
                }
                else
                {
                    // For OK and WARN, the urlPresaInCarica text, when present, is returned as
                    // assertion.
                    if (esito == "WARN" || esito == "OK")
                    {
                        XmlNode urlPresaInCaricaNode = fsexmldocumentresponse.SelectSingleNode("//ns4:urlPresaInCarica", nsmanager);
                        if (urlPresaInCaricaNode != null)
                        {
                            assertion = urlPresaInCaricaNode.InnerText;
                        }

                    }
                    if (esito == "KO")
                    {
                        // Each elencoErrori entry needs a codEsito child and, unless its code is
                        // 30, a desEsito child. A missing child throws, and the whole result
                        // becomes an empty string.
                        foreach (XmlNode node in fsexmldocumentresponse.SelectNodes("//ns4:elencoErrori", nsmanager))
                        {
                            string errore = node.SelectSingleNode("ns4:codEsito", nsmanager).InnerText;
                            if (errore != "30")
                            {
                                string descrizioneErrore = node.SelectSingleNode("ns4:desEsito", nsmanager).InnerText;
                                errori += (string.IsNullOrEmpty(errori) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore, descrizioneErrore);
                            }
                        }
                    }
                    else if (esito == "WARN")
                    {
                        foreach (XmlNode node in fsexmldocumentresponse.SelectNodes("//ns4:elencoErrori", nsmanager))
                        {
                            string errore = node.SelectSingleNode("ns4:codEsito", nsmanager).InnerText;
                            if (errore != "30")
                            {
                                string descrizioneErrore = node.SelectSingleNode("ns4:desEsito", nsmanager).InnerText;
                                warning += (string.IsNullOrEmpty(warning) ? string.Empty : System.Environment.NewLine) + createInformativaError(errore, descrizioneErrore);
                            }
                        }
                    }

                }
                returnParams.AppendChild(createXmlNode(docResponse, "esito", esito));
                returnParams.AppendChild(createXmlNode(docResponse, "iniMsgErrori", errori));
                returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", warning));
                returnParams.AppendChild(createXmlNode(docResponse, "assertion", assertion));
                returnParams.AppendChild(createXmlNode(docResponse, "FSEResponse", fseResponse));

                docResponse.AppendChild(returnParams);

                log.Debug(nomeMetodo + " - XMLOutput: " + docResponse.InnerXml);

                return docResponse.InnerXml;
            }
            catch (Exception ex)
            {
                log.Error("Error manage fse response - " + nomeMetodo + " ", ex);
                if (ex.Message != null)
                {
                    log.Error(ex.Message);
                }

                return "";
            }

        }

        /// <summary>
        /// Returns an empty string when the request may proceed, otherwise a ready returnParams
        /// reply that the caller returns as is. It clears the static TraceExtension capture first,
        /// which is why each operation calls it before any service traffic.
        /// </summary>
        private string ValidaCampiInput(string xmlRequest, string nomeMetodo)
        {
            TraceExtension.TraceExtension.ClearAll();

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xmlRequest);

            System.Xml.XmlNode xmlNod_inputParams = doc.SelectSingleNode("//inputParams");

            try
            {
                // codicerisposta must exist: its absence, like a missing inputParams, throws
                // inside the try and becomes a "configurazione non corretta:" reply with the
                // exception message. Two codes, compared case-insensitively, stop the call with
                // fixed texts.
                string codicerisposta = xmlNod_inputParams["codicerisposta"].InnerText;
                if (codicerisposta.ToUpper() == "MWINVE")
                {
                    return CreaXMLRisposta("VERTEX non abilitato");
                }
                else if (codicerisposta.ToUpper() == "MWINNV")
                {
                    return CreaXMLRisposta("versione nazionale non abilitata");
                }
                else
                {
                    // Required values by operation: the consent operations need cfAssistito, the
                    // three document operations need enteMedico, and ComunicazioneMetadati also
                    // needs pdfDoc64. A present but empty element fails the check, while an absent
                    // one throws and is reported as a configuration error.
                    if (nomeMetodo == "StatoConsensi" || nomeMetodo == "ComunicazioneConsensi")
                    {
                        if (string.IsNullOrEmpty(xmlNod_inputParams["cfAssistito"].InnerText))
                        {
                            return CreaXMLRisposta("Codice fiscale assistito non definito");
                        }
                    }

                    if (nomeMetodo == "RicercaDocumenti" || nomeMetodo == "RecuperoDocumento" || nomeMetodo == "ComunicazioneMetadati")
                    {
                        if (string.IsNullOrEmpty(xmlNod_inputParams["enteMedico"].InnerText))
                        {
                            return CreaXMLRisposta("Ente medico non definito");
                        }
                    }

                    if (nomeMetodo == "ComunicazioneMetadati" && string.IsNullOrEmpty(xmlNod_inputParams["pdfDoc64"].InnerText))
                    {
                        return CreaXMLRisposta("Documento non definito");
                    }

                }
            }
            catch (Exception ex)
            {
                string messaggio = "configurazione non corretta: " + ex.Message;
                log.Error(messaggio);
                return CreaXMLRisposta(messaggio);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the minimal reply used for local refusals and mapped errors: esito, MWIN unless
        /// given, and the text in iniMsgWarning. It has no iniMsgErrori or FSEResponse element.
        /// </summary>
        private string CreaXMLRisposta(string messaggio, string codice = "MWIN")
        {
            System.Xml.XmlDocument docResponse = new System.Xml.XmlDocument();
            XmlNode root = docResponse.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
            docResponse.AppendChild(root);

            XmlNode returnParams = docResponse.CreateElement("returnParams");
            returnParams.AppendChild(createXmlNode(docResponse, "esito", codice));
            returnParams.AppendChild(createXmlNode(docResponse, "iniMsgWarning", messaggio));
            docResponse.AppendChild(returnParams);

            return docResponse.InnerXml;
        }

        /// <summary>
        /// Maps an exception message to a user-facing text through case-insensitive substring tests
        /// taken in order, where the first match wins. Unmatched messages come back as "FSE Error:"
        /// followed by the message.
        /// </summary>
        private string DefineResultMessageBasedOnError(string error)
        {
            bool isError = false;
            string errorMsg = string.Empty;
            // Order matters: "spolu" is tested before "spol", so a message containing "spolu"
            // gives the disabled-user text without a lock, while one with only "spol" gives the
            // same text and locks. "noauth" and "autent" give the authentication text, and
            // "attivo" or "timeout" give the connection text.
            if (error.ToLower().Contains("noauth"))
            {
                errorMsg = FSEINIMessage.MSG_SERV_AUTHENTICATION_ERROR;
            }
            else if (error.ToLower().Contains("passwex"))
            {
                isError = true;
                errorMsg = FSEINIMessage.MSG_SERV_PASSW_EXPIRED;
            }
            else if (error.ToLower().Contains("spolu"))
            {
                errorMsg = FSEINIMessage.MSG_SERV_USER_DISABLED;
            }
            else if (error.ToLower().Contains("defaultpassw"))
            {
                isError = true;
                errorMsg = FSEINIMessage.MSG_SERV_CRED_NOT_VALID;
            }
            else if (error.ToLower().Contains("spol"))
            {
                isError = true;
                errorMsg = FSEINIMessage.MSG_SERV_USER_DISABLED;
            }
            else if (error.ToLower().Contains("expiredpw"))
            {
                isError = true;
                errorMsg = FSEINIMessage.MSG_SERV_CRED_NOT_VALID;
            }
            else if (error.ToLower().Contains("autent"))
            {
                errorMsg = FSEINIMessage.MSG_SERV_AUTHENTICATION_ERROR;
            }
            else if (error.ToLower().Contains("attivo") || error.ToLower().Contains("timeout"))
            {
                errorMsg = FSEINIMessage.MSG_SERV_NON_RAGG_TIMEOUT;
            }
            else
            {
                errorMsg = "FSE Error: " + error;
            }

            // Four matches (passwex, defaultpassw, spol, expiredpw) lock the stored FSE password
            // of the user in IdUtenteMw, which the calling operation set from the request before
            // its service call.
            if (isError)
            {
                DAO.Millewin.EncryptedCredentialsWrapper.LockPassword("FSE", IdUtenteMw);
            }

            return CreaXMLRisposta(errorMsg);
        }

        /// <summary>
        /// Formats one service error as the description followed by the code in brackets; for
        /// example, ("E1", "Bad") gives "Bad (E1)".
        /// </summary>
        private string createInformativaError(string codice, string descrizione)
        {
            return descrizione + " (" + codice + ")";
        }

        /// <summary>
        /// Reads a value from a fixed subkey under HKEY_LOCAL_MACHINE, opened read-only and closed
        /// on each call. A missing key or value gives an empty string, which every caller treats as
        /// a signal to use its built-in endpoint.
        /// </summary>
        private string GetRegistryValue(string nome)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("REGISTRY_KEY_PLACEHOLDER", false);
            if (key != null)
            {
                object value = key.GetValue(nome);
                key.Close();
                if (value != null)
                {
                    return value.ToString();
                }
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Optional-element counterpart of the indexer reads: it selects a direct child by name and
        /// returns an empty string instead of throwing when the child is absent.
        /// </summary>
        private string GetNodeText(XmlNode node, string nome)
        {
            XmlNode child = node.SelectSingleNode("./" + nome);
            if (child == null)
            {
                return string.Empty;
            }
            return child.InnerText;
        }

        /// <summary>
        /// Creates a detached element owned by doc. Setting InnerText escapes markup, so XML text
        /// passed in, such as a serialized reply, is stored as text and not parsed into child
        /// elements.
        /// </summary>
        private static XmlNode createXmlNode(XmlDocument doc, string nome, string valore)
        {
            XmlElement element = doc.CreateElement(nome);
            element.InnerText = valore;
            return element;
        }

        /// <summary>
        /// Replaces sensitive values before logging. The first pattern targets the JSON pin written
        /// by BuildMetadataHeader and depends on its exact " : " spacing. The second blanks the
        /// text of password, pin, pinCode and ProxyPassword elements and keeps attributes, so
        /// '&lt;pin a="1"&gt;1234&lt;/pin&gt;' becomes '&lt;pin a="1"&gt;***&lt;/pin&gt;'. Content
        /// containing child markup is not matched. Null or empty input is returned unchanged.
        /// </summary>
        private static string MaskSecrets(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return xml;
            }
            xml = Regex.Replace(xml, "\"pin\" : \"[^\"]*\"", "\"pin\" : \"***\"");
            return Regex.Replace(xml, "<(password|pin|pinCode|ProxyPassword)(\\s[^>]*)?>[^<]*</", "<$1$2>***</");
        }

        /// <summary>
        /// User-facing texts returned by DefineResultMessageBasedOnError. The static constructor
        /// fills them before any field is first read.
        /// </summary>
        public static class FSEINIMessage
        {
            public static string MSG_SERV_NON_RAGG;
            public static string MSG_SERV_NON_RAGG_TIMEOUT;
            public static string MSG_SERV_CRED_NOT_VALID;
            public static string MSG_SERV_AUTHENTICATION_ERROR;

            public static string MSG_SERV_PASSW_EXPIRED;
            public static string MSG_SERV_USER_DISABLED;

            static FSEINIMessage()
            {
                MSG_SERV_NON_RAGG = "Non è possibile procedere, al momento non è possibile raggiungere il servizio del Fascicolo Sanitario Elettronico (FSE).";
                MSG_SERV_NON_RAGG_TIMEOUT = "Per poter consultare e/o inserire nuovi documenti nel Fascicolo Sanitario Elettronico (FSE) è necessario disporre di una connessione Internet";
                MSG_SERV_CRED_NOT_VALID = "Le credenziali utilizzate non sono valide.";
                MSG_SERV_AUTHENTICATION_ERROR = "Errore di autenticazione presso il Servizio FSE.";
                MSG_SERV_PASSW_EXPIRED = "La password è errata oppure è scaduta." + Environment.NewLine + "Contattare il servizio di assistenza tecnica.";
                MSG_SERV_USER_DISABLED = "L'utente è stato disabilitato. Contattare il servizio di assistenza tecnica.";
            }

        }


    }
}
