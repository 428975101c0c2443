// Stand-in for LordaLia.CryptoDoc.Gu27 (a library of another product that can't be had): the signed
// GU-27 document, XML <UZ_RWC_DOC status="0" ...>...<SIGNATURE>base64</SIGNATURE></UZ_RWC_DOC> (see
// Common.cs), and the library's XmlParser for it. Its root is the railway document's: the client reads
// a GU-27's data, the service's UZ_RWC_DOC conversion of the hub's record, as a GU-27 too.
using System.Xml.Schema;
using System.Xml.Serialization;
using LordaLia.CryptoDoc.Common;

namespace LordaLia.CryptoDoc.Gu27
{
    /// <summary>The state written in a GU-27 document.</summary>
    public enum EGU27Status
    {
        /// <summary>New: not sent yet.</summary>
        [XmlEnum("0")]
        Item0,
        /// <summary>Sent.</summary>
        [XmlEnum("1")]
        Item1,
    }

    [XmlRoot("UZ_RWC_DOC")]
    public class EGU27 : SignedDocument
    {
        [XmlAttribute("status")]
        public EGU27Status Status;

        /// <summary>With schemas, a validation error throws.</summary>
        public static EGU27 Load(byte[] content, XmlSchemaSet schemas)
        {
            return XmlParser.Deserialize<EGU27>(content, schemas);
        }
    }

    /// <summary>The same reading and writing as LordaLia.CryptoLib2.Asfpd.Canonicals2.XmlParser.</summary>
    public class XmlParser : LordaLia.CryptoLib2.Asfpd.Canonicals2.XmlParser
    {
    }
}
