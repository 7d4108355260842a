// Stand-in for the national FSE (electronic health record) web services that FSEINI calls, which
// can't be had here: an HttpListener on 127.0.0.1 that answers the SOAP 1.1 document/literal
// services at the paths of FSEINI's default URLs and the REST upload of documents, keeping its
// data in memory. Sign-in is not rebuilt: no password is checked.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FseServer
{
    public class Program
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly FseServices services = new FseServices();

        public Program(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            new Program(int.Parse(args[0])).Start();
            Console.WriteLine("FSE stand-in listening on http://127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    Handle(listener.GetContext());
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            int status = 200;
            string answer;
            try
            {
                if (path == "/ext/v1/sanita/metadata")
                {
                    answer = services.ComunicazioneMetadati(request.ContentType, new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd(),
                        "http://" + request.Url.Authority).ToString();
                }
                else if (path.StartsWith("/FSEInfo/fse") && path.EndsWith(".asmx"))
                {
                    XElement body = XDocument.Load(request.InputStream).Root.Element(soap + "Body");
                    XElement response = services.Soap(path.Substring(12, path.Length - 17), body.Elements().FirstOrDefault());
                    answer = new XElement(soap + "Envelope", new XElement(soap + "Body", response)).ToString();
                }
                else
                {
                    status = 404;
                    answer = "<error>not found: " + path + "</error>";
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(soap + "Fault",
                    new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)))).ToString();
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
