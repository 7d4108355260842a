/*
 * Runs the Core implementation of IFseService against FseServer, started in this process on a free
 * loopback port by FseServiceFixture, and checks the XML text Core returns, the files it writes
 * and what it appends to the debug log. Each test builds inputParams with Richiesta and parses the
 * answer with Risposta. Where the server would not give the wanted answer, a test leaves a forced
 * response file (ConRispostaForzata) or points one registry URL at a one-shot listener
 * (Risponditore), undoing the change in finally. Server data, registry and files are shared, so
 * tests run one at a time and storing tests use their own assistito code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Eu.Dedalus.MilleCommons.Utility;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FSEINI.Tests
{
    /// <summary>The stand-in FSE service on a free local port, with the registry pointed at it as the host program's install does.</summary>
    public class FseServiceFixture
    {
        /// <summary>
        /// Scheme, loopback address and port with no trailing slash; passed to Configure again
        /// whenever a test has changed the registry.
        /// </summary>
        public readonly string BaseUrl;

        /// <summary>
        /// xUnit builds this once for the whole CoreTests class, so one server serves every test;
        /// its listener runs on a background thread that is never stopped and ends with the test
        /// process.
        /// </summary>
        public FseServiceFixture()
        {
            int port = CoreTests.FreePort();
            new FseServer.Program(port).Start();
            BaseUrl = "http://127.0.0.1:" + port;
            FseHost.Program.Configure(BaseUrl);
        }
    }

    /// <summary>
    /// xUnit creates a new CoreTests, and so a new Core, for each test, while the fixture and the
    /// server's stored data stay.
    /// </summary>
    public class CoreTests : IClassFixture<FseServiceFixture>
    {
        /// <summary>
        /// Must equal the id attribute of informativa.xml beside the tests: FseServices reads its
        /// current informativa from that file, returns it from RecuperoInformativa and
        /// StatoConsensi, and rejects consents sent with any other id with code 11.
        /// </summary>
        private const string Informativa = "INF-STANDIN-0001";
        /// <summary>
        /// Equals Richiesta's default codiceFiscaleMedico followed by its default enteMedico; the
        /// server stores the struttura sent in the upload metadata and returns it as the author's
        /// institution.
        /// </summary>
        private const string Struttura = "RSSMRA70A01H501U080101";
        /// <summary>
        /// Also the base directory of FseServer and of ManagerProxy's files, since both run in this
        /// process, so the informativa files, DebugExchange, DebugLog and LockedPasswords.txt all
        /// resolve here.
        /// </summary>
        private static readonly string HostDir = AppDomain.CurrentDomain.BaseDirectory;

        private readonly FseServiceFixture service;
        private readonly IFseService fse = new Core();

        public CoreTests(FseServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Binds port 0 so the system picks a free port, reads it and releases it; the port is
        /// known to be free only at that moment.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>An inputParams with every field the methods read; a null value leaves the field out.</summary>
        private static string Richiesta(params (string nome, string valore)[] campi)
        {
            // Defaults under which the calls pass Core's input checks, so each test changes only
            // the fields it needs; pdfDoc64 defaults to a document of type 11488-4 with extension
            // DOC.1, and each consent flag has its date option.
            Dictionary<string, string> valori = new Dictionary<string, string>
            {
                ["codicerisposta"] = "OK", ["user"] = "MROSSI", ["password"] = "segreta", ["pin"] = "12345678",
                ["codiceFiscaleMedico"] = "RSSMRA70A01H501U", ["enteMedico"] = "080101", ["cfAssistito"] = "BNCLRA80A41F205X",
                ["cfGenitoreTutore"] = "", ["ProxyUrl"] = "", ["ProxyUser"] = "", ["ProxyPassword"] = "", ["UtenteMW"] = "4D524F535349",
                ["idInformativa"] = Informativa, ["cf1"] = "true", ["cf1Opzioni"] = "2026-12-01", ["cf2"] = "false", ["cf2Opzioni"] = "2026-12-02",
                ["anagrafica"] = "true", ["anagraficaOpzioni"] = "2026-12-03", ["idDocumentoAssociato"] = "", ["xmlIniDoc"] = "", ["xmlIniModulistica"] = "", ["pdfDoc64"] = Cda("11488-4", "DOC.1"),
            };
            // Given fields replace defaults of the same name, and a later pair wins over an
            // earlier one.
            foreach ((string nome, string valore) in campi)
            {
                valori[nome] = valore;
            }
            // Only null removes an element; an empty string still gives an empty one, so the
            // validation rows can test a blank field, while the enteMedico row uses null for a
            // missing one.
            return new XElement("inputParams", valori.Where(v => v.Value != null).Select(v => new XElement(v.Key, v.Value))).ToString();
        }

        /// <summary>
        /// The server takes the document id from this id element as root^extension and the type
        /// from the code attribute, so Cda("11502-2", "DOC.2") is stored under an id ending in
        /// ^DOC.2 with type 11502-2; reusing an extension overwrites the earlier document.
        /// </summary>
        private static string Cda(string code, string extension)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(
                "<ClinicalDocument xmlns=\"urn:hl7-org:v3\"><id root=\"2.16.840.1.113883.2.9.2.80.4.4\" extension=\"" + extension + "\"/><code code=\"" + code + "\"/></ClinicalDocument>"));
        }

        private static XElement Risposta(string xml)
        {
            return XElement.Parse(xml);
        }

        /// <summary>Calls the method with a forced response left for it, as a support technician does.</summary>
        private XElement ConRispostaForzata(string metodo, object ricevuta, string richiesta)
        {
            // Named FSEINI_{metodo}.xml under DebugExchange because DebugMessageManager looks
            // there for {module}_{method}.xml and returns its text.
            string forzata = Path.Combine(HostDir, "DebugExchange", "FSEINI_" + metodo + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(forzata));
            // Written with XmlSerializer, the same form that the Deserialize extension reads back.
            File.WriteAllText(forzata, ricevuta.Serialize());
            try
            {
                // Looked up by name through IFseService so theories can name the method as a
                // string; each of these methods takes the inputParams text and returns XML text.
                return Risposta((string)typeof(IFseService).GetMethod(metodo).Invoke(fse, new object[] { richiesta }));
            }
            finally
            {
                // Deleted even when the call throws, so no later test gets the forced answer
                // instead of the server's.
                File.Delete(forzata);
            }
        }

        /// <summary>Points one service of the registry at a listener that answers its one request with the given status and body.</summary>
        private void Risponditore(string servizio, int status, string body, Action chiamata)
        {
            // A fresh listener on its own port for this call, so the other services keep going to
            // the fixture's server.
            HttpListener listener = new HttpListener();
            string url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            // Answers only the first request and ignores its path and body.
            new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            try
            {
                // Writing under HKEY_LOCAL_MACHINE needs a process allowed to do so.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey("REGISTRY_KEY_PLACEHOLDER"))
                {
                    key.SetValue("FSEInfo.URL." + servizio, url);
                }
                chiamata();
            }
            finally
            {
                listener.Close();
                // Calls Configure with the fixture's URL so later tests reach the fixture's server
                // again.
                FseHost.Program.Configure(service.BaseUrl);
            }
        }

        [Fact]
        public void RecuperoInformativa_WritesBothFilesAndReturnsTheIdentifier()
        {
            string doc = Path.Combine(HostDir, "informativa_test.xml");
            string mod = Path.Combine(HostDir, "modulistica_test.xml");

            // Core writes the decoded informativa and modulistica to the paths given in xmlIniDoc
            // and xmlIniModulistica, which are compared below with the files the server encodes.
            XElement r = Risposta(fse.RecuperoInformativa(Richiesta(("xmlIniDoc", doc), ("xmlIniModulistica", mod))));

            Assert.Equal("informativaOK", (string)r.Element("esito"));
            Assert.Equal(Informativa, (string)r.Element("iniIDInformativa"));
            Assert.Equal("", (string)r.Element("iniMsgWarning"));
            Assert.Equal(File.ReadAllText(Path.Combine(HostDir, "informativa.xml")), File.ReadAllText(doc));
            Assert.Equal(File.ReadAllText(Path.Combine(HostDir, "modulistica.xml")), File.ReadAllText(mod));
        }

        [Fact]
        public void ComunicazioneConsensi_ThenStatoConsensi_GiveBackTheConsentsSent()
        {
            (string, string) assistito = ("cfAssistito", "VRDGPP60B02L219K");

            // Its own assistito code keeps consents sent by other tests out of the state read
            // back.
            XElement inviati = Risposta(fse.ComunicazioneConsensi(Richiesta(assistito)));
            XElement stato = Risposta(fse.StatoConsensi(Richiesta(assistito)));

            Assert.Equal("consensiOK", (string)inviati.Element("esito"));
            Assert.Equal("OK", (string)stato.Element("esito"));
            Assert.Equal(Informativa, (string)stato.Element("IDinformativaCorrente"));
            // The server keeps consents in a SortedDictionary keyed by code, so they come back as
            // 21, 22, 23; each date is the day before its option at 23:59, as in 2026-12-01 giving
            // 2026-11-30T23:59:00.
            Assert.Equal(new[] { "21 true 2026-11-30T23:59:00", "22 false 2026-12-01T23:59:00", "23 true 2026-12-02T23:59:00" },
                stato.Element("listaConsensi").Elements().Select(c => string.Join(" ", c.Elements().Select(e => e.Value))));
        }

        [Fact]
        public void ComunicazioneMetadati_ThenRicercaDocumenti_ThenRecuperoDocumento_GiveBackTheDocument()
        {
            (string, string) assistito = ("cfAssistito", "GLLLCU75C03F839Y");
            string documento = Cda("11502-2", "DOC.2");

            XElement inviato = null;
            // Captures what the upload appends to FSEINI.log while the call runs.
            string scritto = ScrittoNelDebugLog(() => inviato = Risposta(fse.ComunicazioneMetadati(Richiesta(assistito, ("pdfDoc64", documento)))));
            // The request record Core leaves under FSEINI beside the tests; it and the log are
            // checked for the masked pin.
            string richiesta = File.ReadAllText(Path.Combine(HostDir, "FSEINI", "ComunicazioneMetadati.txt"));
            // Only this test uploads for this assistito, so the first datoDocumento found is that
            // upload.
            XElement trovato = Risposta(fse.RicercaDocumenti(Richiesta(assistito))).Element("datiDocumento").Element("datoDocumento");
            // The ids go back as found: the server answers code 20 unless the repository equals
            // its own constant and orgDoc equals the stored struttura.
            XElement recuperato = Risposta(fse.RecuperoDocumento(Richiesta(assistito, ("idDocumento", (string)trovato.Element("idDoc")),
                ("idReposit", (string)trovato.Element("idRepository")), ("orgDoc", (string)trovato.Element("orgDoc")))));

            Assert.Equal("OK", (string)inviato.Element("esito"));
            Assert.Equal("11502-2", (string)trovato.Element("tipologiaDocumentoAlto"));
            Assert.Equal("MROSSI", (string)trovato.Element("cfAutore"));
            Assert.Equal(Struttura, (string)trovato.Element("enteAutore"));
            Assert.Equal("recuperoDocumentoOK", (string)recuperato.Element("esito"));
            // Holds because the server stores the UTF-8 bytes of the posted document part and
            // returns them in base64, so the text matches only if Core posts the decoded document
            // unchanged.
            Assert.Equal(documento, (string)recuperato.Element("iniPdfDoc64"));
            Assert.Contains("\"pin\" : \"***\"", richiesta);
            Assert.DoesNotContain("12345678", richiesta + scritto);
        }

        [Fact]
        public void Init_ShowsItsTextInAMessageBox()
        {
            // Init waits on its message box, so it runs on its own STA thread, as a Windows Forms
            // dialog needs; Join below shows it returned.
            Thread init = new Thread(() => fse.Init("FSEINI pronto"));
            init.SetApartmentState(ApartmentState.STA);
            init.Start();

            Form box = null;
            // Polls for up to 200 × 100 ms, 20 seconds, for the open form whose type is named
            // MessageBoxForm.
            for (int i = 0; i < 200 && box == null; i++)
            {
                Thread.Sleep(100);
                box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            }
            Assert.NotNull(box);
            // Closed through Invoke on the thread that owns the form; Join then checks that Init
            // returned within 10 seconds.
            box.Invoke(new Action(box.Close));
            Assert.True(init.Join(10000));
        }

        [Theory]
        [InlineData("RecuperoInformativa", "codicerisposta", "mwinve", "VERTEX non abilitato")]
        [InlineData("RecuperoInformativa", "codicerisposta", "MWINNV", "versione nazionale non abilitata")]
        [InlineData("StatoConsensi", "cfAssistito", "", "Codice fiscale assistito non definito")]
        [InlineData("RicercaDocumenti", "enteMedico", "", "Ente medico non definito")]
        [InlineData("ComunicazioneMetadati", "pdfDoc64", "", "Documento non definito")]
        [InlineData("RecuperoDocumento", "enteMedico", null, "configurazione non corretta: ")]
        public void ValidaCampiInput_AnswersMwinWithoutCallingTheService(string metodo, string campo, string valore, string messaggio)
        {
            // Each row breaks one field, with an empty value, a null that leaves it out, or a
            // codicerisposta Core refuses; the answer must have esito MWIN and a warning starting
            // with the given text.
            string risposta = (string)typeof(IFseService).GetMethod(metodo).Invoke(fse, new object[] { Richiesta((campo, valore)) });

            XElement r = Risposta(risposta);
            Assert.Equal("MWIN", (string)r.Element("esito"));
            Assert.StartsWith(messaggio, (string)r.Element("iniMsgWarning"));
        }

        [Theory]
        [InlineData("PASSWEX: password scaduta", "La password è errata oppure è scaduta.", true)]
        [InlineData("NOAUTH: utente non autenticato", "Errore di autenticazione presso il Servizio FSE.", false)]
        public void ServiceFault_GivesItsMessage_AndLocksThePasswordOnlyForPasswordErrors(string fault, string messaggio, bool bloccata)
        {
            string bloccate = Path.Combine(HostDir, "LockedPasswords.txt");
            // Removed first so the check sees only what this call locks; a file still missing
            // afterwards counts as no lines.
            File.Delete(bloccate);
            string risposta = null;

            // A SOAP 1.1 Fault with status 500; the fault string's prefix picks the message, and
            // the PASSWEX case must add a line service;user through
            // EncryptedCredentialsWrapper.LockPassword.
            Risponditore("StatoConsensi", 500, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
                "<faultcode>soap:Client</faultcode><faultstring>" + fault + "</faultstring></soap:Fault></soap:Body></soap:Envelope>",
                () => risposta = fse.StatoConsensi(Richiesta()));

            XElement r = Risposta(risposta);
            Assert.Equal("MWIN", (string)r.Element("esito"));
            Assert.StartsWith(messaggio, (string)r.Element("iniMsgWarning"));
            Assert.Equal(bloccata ? new[] { "FSE;MROSSI" } : new string[0], File.Exists(bloccate) ? File.ReadAllLines(bloccate) : new string[0]);
        }

        [Fact]
        public void ForcedResponse_IsUsedInsteadOfCallingTheService()
        {
            // The document id was never uploaded, so the server itself would answer code 20;
            // recuperoDocumentoOK shows the forced file was read instead, and bytes 1, 2, 3 encode
            // to AQID.
            XElement r = ConRispostaForzata("RecuperoDocumento", new fseRecuperoDocumento.RecuperoDocumentoRicevuta { Esito = "recuperoDocumentoOK", Documento = new byte[] { 1, 2, 3 } },
                Richiesta(("idDocumento", "non-caricato"), ("idReposit", "x"), ("orgDoc", "y")));

            Assert.Equal("recuperoDocumentoOK", (string)r.Element("esito"));
            Assert.Equal("AQID", (string)r.Element("iniPdfDoc64"));
            // TraceExtension.XmlRequest holds the traced SOAP request, which the tutor test also
            // reads; null here means this call recorded none.
            Assert.Null(TraceExtension.TraceExtension.XmlRequest);
        }

        /// <summary>
        /// Rows of method, forced receipt, expected iniMsgErrori and expected iniMsgWarning. Errors
        /// coded R1 or 30 are left out and the rest become "esito (codEsito)" lines joined by \n,
        /// going to iniMsgErrori for a KO esito and to iniMsgWarning for a WARN one; E1 primo and
        /// E2 secondo give "primo (E1)\nsecondo (E2)".
        /// </summary>
        public static IEnumerable<object[]> RisposteKoWarn()
        {
            Func<string, string, fseRecuperoInformativa.erroreType> ri = (c, e) => new fseRecuperoInformativa.erroreType { codEsito = c, esito = e };
            Func<string, string, fseStatoConsensi.erroreType> sc = (c, e) => new fseStatoConsensi.erroreType { codEsito = c, esito = e };
            Func<string, string, fseRicercaDocumenti.erroreType> rd = (c, e) => new fseRicercaDocumenti.erroreType { codEsito = c, esito = e };
            yield return new object[] { "RecuperoInformativa", new fseRecuperoInformativa.RecuperoInformativaRicevuta { Esito = "informativaKO",
                ElencoErrori = new[] { ri("R1", "ignorato"), ri("E1", "primo"), ri("E2", "secondo") } }, "primo (E1)\nsecondo (E2)", "" };
            yield return new object[] { "RecuperoInformativa", new fseRecuperoInformativa.RecuperoInformativaRicevuta { Esito = "informativaWARN",
                ElencoErrori = new[] { ri("W1", "avviso"), ri("R1", "ignorato") } }, "", "avviso (W1)" };
            yield return new object[] { "StatoConsensi", new fseStatoConsensi.StatoConsensiRicevuta { Esito = "KO",
                ElencoErrori = new[] { sc("30", "ignorato"), sc("E3", "terzo") } }, "terzo (E3)", "" };
            yield return new object[] { "StatoConsensi", new fseStatoConsensi.StatoConsensiRicevuta { Esito = "WARN",
                ElencoErrori = new[] { sc("W2", "avviso"), sc("30", "ignorato") } }, "", "avviso (W2)" };
            yield return new object[] { "RicercaDocumenti", new fseRicercaDocumenti.RicercaDocumentiRicevuta { Esito = "ricercaDocumentiKO",
                ElencoErrori = new[] { rd("R1", "ignorato"), rd("E4", "quarto") } }, "quarto (E4)", "" };
            // An esito that is none of the method's known values gives the warning "invalid
            // result: " followed by it.
            yield return new object[] { "RicercaDocumenti", new fseRicercaDocumenti.RicercaDocumentiRicevuta { Esito = "sconosciuto" }, "", "invalid result: sconosciuto" };
        }

        [Theory]
        [MemberData(nameof(RisposteKoWarn))]
        public void KoAndWarnAnswers_JoinTheirErrorsLeavingOutR1And30_AndAnUnknownEsitoIsInvalid(string metodo, object ricevuta, string errori, string warning)
        {
            XElement r = ConRispostaForzata(metodo, ricevuta, Richiesta());

            Assert.Equal(errori, (string)r.Element("iniMsgErrori"));
            Assert.Equal(warning, (string)r.Element("iniMsgWarning"));
        }

        [Fact]
        public void ComunicazioneMetadati_KoAnswer_JoinsEachErrorLeavingOut30()
        {
            string risposta = null;

            // The upload is answered by a one-shot listener with status 200; of its two
            // elencoErrori, the one coded 30 must be dropped.
            Risponditore("ComunicazioneMetadati", 200, "<risposta xmlns=\"http://finest.it/fse\"><esito>KO</esito>" +
                "<elencoErrori><codEsito>30</codEsito><desEsito>ignorato</desEsito></elencoErrori>" +
                "<elencoErrori><codEsito>E5</codEsito><desEsito>quinto</desEsito></elencoErrori></risposta>",
                () => risposta = fse.ComunicazioneMetadati(Richiesta()));

            XElement r = Risposta(risposta);
            Assert.Equal("KO", (string)r.Element("esito"));
            Assert.Equal("quinto (E5)", (string)r.Element("iniMsgErrori"));
        }

        [Fact]
        public void RicercaDocumenti_KeepsOnlyTheTypesBetweenHashes()
        {
            (string, string) assistito = ("cfAssistito", "FRRMRC82D04A944T");
            // Two uploads with different extensions, so neither overwrites the other.
            fse.ComunicazioneMetadati(Richiesta(assistito, ("pdfDoc64", Cda("11488-4", "DOC.3"))));
            fse.ComunicazioneMetadati(Richiesta(assistito, ("pdfDoc64", Cda("34105-7", "DOC.4"))));

            // FseServices does not filter on type, so getting back only 34105-7 shows that Core
            // keeps just the types listed between # signs.
            XElement r = Risposta(fse.RicercaDocumenti(Richiesta(assistito, ("tipologiaDocumentoAlto", "#34105-7#60591-5#"))));

            Assert.Equal(new[] { "34105-7" }, r.Descendants("tipologiaDocumentoAlto").Select(t => t.Value));
        }

        [Fact]
        public void ComunicazioneConsensi_WithNoUrlInTheRegistry_GoesToTheServiceOverHttps()
        {
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            string primaRiga = null;
            Thread ascolto = new Thread(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                {
                    // Reads only the first line of what Core sends and then closes the connection,
                    // so the call fails and its result is not checked.
                    primaRiga = new StreamReader(client.GetStream()).ReadLine();
                }
            }) { IsBackground = true };
            ascolto.Start();
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey("REGISTRY_KEY_PLACEHOLDER"))
                {
                    // DeleteValue with only a name throws if the value is absent; the finally
                    // block calls Configure again, as Risponditore does.
                    key.DeleteValue("FSEInfo.URL.ComunicazioneConsensi");
                }
                // With no URL in the registry Core uses its built-in address, and the connection
                // goes to the proxy given in ProxyUrl.
                fse.ComunicazioneConsensi(Richiesta(("ProxyUrl", "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port)));
            }
            finally
            {
                proxy.Stop();
                FseHost.Program.Configure(service.BaseUrl);
            }

            Assert.True(ascolto.Join(10000));
            // A CONNECT to port 443 shows the call was tunnelled through the proxy to an HTTPS
            // address.
            Assert.Equal("CONNECT fse-host.example:443 HTTP/1.1", primaRiga);
        }

        [Theory]
        [InlineData("TUTORE01", "DISABIL01", "cf_tutore=TUTORE01 pi|cf_disabilitato=DISABIL01 pi1", "TUTORE01")]
        [InlineData("", "DISABIL01", "cf_tutore=DISABIL01 pi1", "DISABIL01")]
        public void ComunicazioneConsensi_SendsTheTutorOptions(string tutore, string disabilitato, string opzioni, string genitore)
        {
            // cfAssistitoConsenso is the tutor and cfAssistitoConsenso2 the person with a
            // disability; with both set Core must send cf_tutore with option pi and
            // cf_disabilitato with pi1, and with an empty tutor only cf_tutore holding the second
            // code with pi1, that code also becoming IdentificativoGenitoreConsenso.
            fse.ComunicazioneConsensi(Richiesta(("cfAssistitoConsenso", tutore), ("cfAssistitoConsenso2", disabilitato)));

            // Read from the traced SOAP envelope; each OpzioniRequest is printed as its first
            // child, =, its second child, a space, then its third.
            XElement richiesta = XElement.Parse(TraceExtension.TraceExtension.XmlRequest.OuterXml).Descendants().First(e => e.Name.LocalName == "ComunicazioneConsensiRichiesta");
            Assert.Equal(opzioni, string.Join("|", richiesta.Elements().Where(e => e.Name.LocalName == "OpzioniRequest")
                .Select(o => o.Elements().ElementAt(0).Value + "=" + o.Elements().ElementAt(1).Value + " " + o.Elements().ElementAt(2).Value)));
            Assert.Equal(genitore, richiesta.Elements().Single(e => e.Name.LocalName == "IdentificativoGenitoreConsenso").Value);
        }

        /// <summary>What the call appends to the debug log.</summary>
        private static string ScrittoNelDebugLog(Action chiamata)
        {
            string log = Path.Combine(HostDir, "DebugLog", "FSEINI.log");
            // Length before the call, or 0 when the log does not exist yet; whatever lies past
            // that offset afterwards is what the call appended.
            long prima = File.Exists(log) ? new FileInfo(log).Length : 0;

            chiamata();

            using (FileStream stream = File.OpenRead(log))
            {
                // OpenRead throws if the log still does not exist after the call.
                stream.Position = prima;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        [Fact]
        public void SoapEnvelopesSentAndReceived_ReachTheDebugLog_WithThePinMasked()
        {
            string scritto = ScrittoNelDebugLog(() => fse.StatoConsensi(Richiesta()));

            // Envelopes in both directions must reach the log with their namespaces, and pinCode
            // must appear only as ***.
            Assert.Contains("Body><StatoConsensiRichiesta xmlns=\"http://statoconsensirichiesta.xsd.fse.ini.finanze.it\">", scritto);
            Assert.Contains("Body><StatoConsensiRicevuta xmlns=\"http://statoconsensiricevuta.xsd.fse.ini.finanze.it\">", scritto);
            Assert.Contains("<pinCode>***</pinCode>", scritto);
            Assert.DoesNotContain("12345678", scritto);
        }
    }
}
