// Stand-in for LordaLia.CryptoDoc.Gu45 (a library of another product that can't be had): the signed
// GU-45 document, XML <GU45 ...>...<SIGNATURE>base64</SIGNATURE></GU45> (see Common.cs).
using System.Text;
using System.Xml.Serialization;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace LordaLia.CryptoDoc.Gu45
{
    [XmlRoot("GU45")]
    public class EGu45 : SignedDocument
    {
    }

    public static class EGu45Helper
    {
        public static EGu45 Deserialize(byte[] bytes)
        {
            return XmlParser.Deserialize<EGu45>(bytes);
        }

        /// <summary>UTF-8 XML with its declaration.</summary>
        public static byte[] Serialize(EGu45 document)
        {
            return document.ToBytes(Encoding.UTF8, true, false);
        }

        public static byte[] GetCanonicalData(EGu45 document)
        {
            return document.GetCanonicalData();
        }

        /// <summary>The older canonical form (see SignedDocument.GetOldCanonicalData).</summary>
        public static byte[] EmulateOldCanonicalData(EGu45 document)
        {
            return document.GetOldCanonicalData();
        }
    }
}
