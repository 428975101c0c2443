// Stand-in for LordaLia.CryptoDoc.Common (a library of another product that can't be had): what the
// signed documents of LordaLia.CryptoDoc share. Each is an XML element (no namespace) whose attributes
// and child elements are kept as they are, with an optional <SIGNATURE>base64</SIGNATURE> child: a
// detached CMS signature over the document's canonical data (the exc-c14n form of the document
// without SIGNATURE, see CryptoLib2.Asfpd.Canonicals.Canonicalizer). Remarks are <note target="...">text</note>.
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CryptoLib2.Asfpd.Canonicals;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace LordaLia.CryptoDoc.Common
{
    public abstract class SignedDocument
    {
        [XmlAnyAttribute]
        public XmlAttribute[] Attributes;

        [XmlAnyElement]
        public XmlElement[] Elements;

        [XmlElement("SIGNATURE")]
        public byte[] Signature;

        public byte[] GetCanonicalData()
        {
            return Canonicalizer.GetCanonicalData(this, "SIGNATURE");
        }

        /// <summary>
        /// The canonical data signatures were given over before documents signed their own root:
        /// the child elements only, without the root element and its attributes.
        /// </summary>
        public byte[] GetOldCanonicalData()
        {
            return Canonicalizer.GetCanonicalData(this, "SIGNATURE", true);
        }

        public byte[] ToBytes(Encoding encoding, bool addXmlHeader, bool indent)
        {
            using (var stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding, OmitXmlDeclaration = !addXmlHeader, Indent = indent }))
                    XmlParser.Serialize(this, writer);
                return stream.ToArray();
            }
        }
    }

    /// <summary>A remark on a document: what it is about and its text.</summary>
    public class Note
    {
        [XmlAttribute("target")]
        public string Target;

        [XmlText]
        public string Text;
    }
}
