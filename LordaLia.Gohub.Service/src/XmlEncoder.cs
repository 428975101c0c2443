/*
 * Converts between bytes and protocol content: outgoing Content is wrapped in a Reply and
 * serialized as UTF-8 XML, and incoming bytes are parsed as a Request and unwrapped; null passes
 * through as null.
 */
using System.Text;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;


namespace LordaLia.Gohub.Service
{
    /// <summary>
    /// XML encoder for request and reply content
    /// </summary>
    internal class XmlEncoder : IEncoder
    {
        public byte[] Encode(object item)
        {
            if (item == null) return null;

            return XmlParser.Serialize(new Reply() {Content = (Content)item}, Encoding.UTF8);
        }

        public object Decode(byte[] bytes)
        {
            if (bytes == null) return null;

            return XmlParser.Deserialize<Request>(bytes).Content;
        }
    }
}
