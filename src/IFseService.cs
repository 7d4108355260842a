/*
 * COM-visible contract of FSEINI: Init takes one string, and six more methods each take request
 * text and return a string.
 */
using System.Runtime.InteropServices;

namespace FSEINI
{
    [ComVisible(true)]
    public interface IFseService
    {
        void Init(string input);

        string RecuperoInformativa(string xmlRequest);

        string ComunicazioneConsensi(string xmlRequest);

        string StatoConsensi(string xmlRequest);

        string RicercaDocumenti(string xmlRequest);

        string RecuperoDocumento(string xmlRequest);

        string ComunicazioneMetadati(string xmlRequest);
    }
}
