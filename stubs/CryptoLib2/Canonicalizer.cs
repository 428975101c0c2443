// Stand-in for the canonical-form part of LordaLia.CryptoLib2 (namespace CryptoLib2.Asfpd.Canonicals,
// a library of another product that can't be had): the bytes a signed document's signature covers.
// They are the Exclusive XML Canonicalization (W3C exc-c14n, no comments) of the document as
// XmlParser writes it, without whitespace-only text, the root's signature element and its state, so
// they don't change when a document is written out and read back.
using System.IO;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace CryptoLib2.Asfpd.Canonicals
{
    public static class Canonicalizer
    {
        /// <summary>
        /// The canonical bytes of document without its root's child elements named signatureElement.
        /// contentOnly leaves out the root element itself (its name and attributes): the bytes are
        /// then those of its remaining child elements, one after another.
        /// </summary>
        public static byte[] GetCanonicalData(object document, string signatureElement, bool contentOnly = false)
        {
            XmlDocument xml = XmlParser.ToXml(document);
            XmlElement root = xml.DocumentElement;
            foreach (XmlElement signature in root.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == signatureElement).ToList())
                root.RemoveChild(signature);
            // The document's stage (its root's state) moves on as the document travels: it is not signed.
            root.RemoveAttribute("state");

            using (var result = new MemoryStream())
            {
                if (!contentOnly)
                {
                    Canonicalize(xml, result);
                }
                else
                {
                    foreach (XmlElement child in root.ChildNodes.OfType<XmlElement>())
                    {
                        var part = new XmlDocument();
                        part.AppendChild(part.ImportNode(child, true));
                        Canonicalize(part, result);
                    }
                }
                return result.ToArray();
            }
        }

        static void Canonicalize(XmlDocument xml, Stream output)
        {
            var transform = new XmlDsigExcC14NTransform();
            transform.LoadInput(xml);
            using (var canonical = (Stream)transform.GetOutput(typeof(Stream)))
                canonical.CopyTo(output);
        }
    }
}
