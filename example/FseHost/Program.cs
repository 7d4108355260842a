// Does the host program's part, to run FSEINI here: points the registry values that FSEINI reads at
// the FSE services, creates the folder FSEINI beside itself, then calls one method of FSEINI.Core
// through IFseService with the text of a request file and prints what it returns.
// Usage: FseHost <base url of the FSE services> <method> <request file>
using System;
using System.IO;
using FSEINI;
using Microsoft.Win32;

namespace FseHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: FseHost <base url> <method> <request file>");
                return 2;
            }
            Configure(args[0]);
            IFseService fse = new Core();
            object result = typeof(IFseService).GetMethod(args[1]).Invoke(fse, new object[] { File.ReadAllText(args[2]) });
            Console.WriteLine(result);
            return 0;
        }

        /// <summary>What the host program's install sets up for FSEINI.</summary>
        public static void Configure(string baseUrl)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("REGISTRY_KEY_PLACEHOLDER"))
            {
                foreach (string service in new[] { "RecuperoInformativa", "ComunicazioneConsensi", "StatoConsensi", "RicercaDocumenti", "RecuperoDocumento" })
                {
                    key.SetValue("FSEInfo.URL." + service, baseUrl + "/FSEInfo/fse" + service + ".asmx");
                }
                key.SetValue("FSEInfo.URL.ComunicazioneMetadati", baseUrl + "/ext/v1/sanita/metadata");
            }
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FSEINI"));
        }
    }
}
