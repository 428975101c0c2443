// Stand-in for LordaLia.CryptoDoc.Gu46 (a library of another product that can't be had): the signed
// GU-46 agreement, XML <GU46 state="Cosigning" ...>...<payer code="" name=""/>...<note target="">text</note>
// <SIGNATURE>base64</SIGNATURE></GU46> (see Common.cs). state is its stage; without it Approving.
using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace LordaLia.CryptoDoc.Gu46
{
    public abstract class EGu46Base : SignedDocument
    {
        [XmlAttribute("state")]
        public EGu46Helper.State State;

        [XmlElement("note")]
        public List<Note> Notes = new List<Note>();

        public byte[] GetSignature() { return Signature; }
        public void SetSignature(byte[] signature) { Signature = signature; }
    }

    [XmlRoot("GU46")]
    public class EGu46 : EGu46Base
    {
    }

    public static class EGu46Helper
    {
        /// <summary>The stage of a GU-46 agreement.</summary>
        public enum State
        {
            /// <summary>Being approved.</summary>
            Approving,
            /// <summary>Waiting for the client's signature.</summary>
            Cosigning,
            /// <summary>Signed.</summary>
            AfterSign,
        }

        public static EGu46Base GeneralDeserialize(byte[] bytes)
        {
            return GeneralDeserialize(bytes, null);
        }

        /// <summary>With schemas, a validation error throws.</summary>
        public static EGu46Base GeneralDeserialize(byte[] bytes, XmlSchemaSet schemas)
        {
            return XmlParser.Deserialize<EGu46>(bytes, schemas);
        }

        /// <summary>Validation errors and warnings go to handler.</summary>
        public static EGu46Base GeneralDeserialize(byte[] bytes, XmlSchemaSet schemas, ValidationEventHandler handler)
        {
            return XmlParser.Deserialize<EGu46>(bytes, schemas, handler);
        }

        /// <summary>UTF-8 XML with its declaration.</summary>
        public static byte[] Serialize(EGu46Base document)
        {
            return Serialize(document, Encoding.UTF8, true, false);
        }

        public static byte[] Serialize(EGu46Base document, Encoding encoding, bool addXmlHeader, bool indent)
        {
            return document.ToBytes(encoding, addXmlHeader, indent);
        }

        public static State GetState(EGu46Base document)
        {
            return document.State;
        }

        public static byte[] GetCanonicalData(EGu46Base document)
        {
            return document.GetCanonicalData();
        }

        /// <summary>The older canonical form (see SignedDocument.GetOldCanonicalData).</summary>
        public static byte[] EmulateOldCanonicalData(EGu46 document)
        {
            return document.GetOldCanonicalData();
        }

        public static List<Note> GetNotes(EGu46Base document)
        {
            return document.Notes;
        }
    }
}
