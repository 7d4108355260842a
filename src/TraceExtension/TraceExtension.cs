/*
 * Captures SOAP envelopes of client methods marked with TraceExtensionAttribute: ChainStream puts
 * a memory buffer in front of the wire stream, and ProcessMessage parses that buffer into
 * XmlRequest after serialization and into XmlResponse before deserialization. The captures are
 * static, so they hold only the latest call; ClearAll resets them.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using System.Xml;

namespace FSEINI.TraceExtension
{
    /// <summary>
    /// Keeps the SOAP envelope last sent and last received by a client method that carries <see cref="TraceExtensionAttribute"/>.
    /// </summary>
    public class TraceExtension : SoapExtension
    {
        public static XmlDocument XmlRequest { get; private set; }

        public static XmlDocument XmlResponse { get; private set; }

        private Stream oldStream;
        private Stream newStream;

        public static void ClearAll()
        {
            XmlRequest = null;
            XmlResponse = null;
        }

        public override Stream ChainStream(Stream stream)
        {
            oldStream = stream;
            newStream = new MemoryStream();
            return newStream;
        }

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return null;
        }

        public override object GetInitializer(Type serviceType)
        {
            return null;
        }

        public override void Initialize(object initializer)
        {
        }

        public override void ProcessMessage(SoapMessage message)
        {
            switch (message.Stage)
            {
                case SoapMessageStage.AfterSerialize:
                    XmlRequest = LoadEnvelope(newStream);
                    // The serializer wrote into the buffer; without copying it to the wire stream
                    // the request would never be sent.
                    newStream.CopyTo(oldStream);
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    // Fill the buffer from the wire first so both the parse and the deserializer
                    // read the response from it.
                    oldStream.CopyTo(newStream);
                    XmlResponse = LoadEnvelope(newStream);
                    break;
            }
        }

        private static XmlDocument LoadEnvelope(Stream stream)
        {
            // Rewinds before parsing and again after, so the next reader starts at the first byte.
            stream.Position = 0;
            XmlDocument envelope = new XmlDocument();
            envelope.Load(stream);
            stream.Position = 0;
            return envelope;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class TraceExtensionAttribute : SoapExtensionAttribute
    {
        public override Type ExtensionType
        {
            get { return typeof(TraceExtension); }
        }

        public override int Priority { get; set; }
    }
}
