// Stand-in for LordaLia.CryptoDoc.Fdu92 (a library of another product that can't be had): the signed
// FDU-92 notice, XML <FDU92 state="CheckState" ...>...<payer code="" name=""/>...<note target="">text</note>
// <SIGNATURE>base64</SIGNATURE></FDU92> (see Common.cs). state is its stage; without it CheckState.
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace LordaLia.CryptoDoc.Fdu92
{
    /// <summary>The stage of an FDU-92 notice.</summary>
    public enum Fdu92Status
    {
        /// <summary>Being checked; the payer may sign it.</summary>
        CheckState,
        /// <summary>Signed by one side, waiting for the other side's signature.</summary>
        WaitOtherSide,
        /// <summary>Settled with one side's signature only.</summary>
        OneSide,
    }

    public interface IEFdu92
    {
        byte[] GetSignature();
        void SetSignature(byte[] signature);
        byte[] GetCanonicalData();
        Fdu92Status GetStatus();
        byte[] ToBytes(System.Text.Encoding encoding, bool addXmlHeader, bool indent);
    }

    [XmlRoot("FDU92")]
    public class EFdu92 : SignedDocument, IEFdu92
    {
        [XmlAttribute("state")]
        public Fdu92Status State;

        [XmlElement("note")]
        public List<Note> Notes = new List<Note>();

        public byte[] GetSignature() { return Signature; }
        public void SetSignature(byte[] signature) { Signature = signature; }
        public Fdu92Status GetStatus() { return State; }
    }

    public static class EFdu92Manager
    {
        public static IEFdu92 Load(byte[] bytes)
        {
            return Load(bytes, null);
        }

        /// <summary>With schemas, a validation error throws.</summary>
        public static IEFdu92 Load(byte[] bytes, XmlSchemaSet schemas)
        {
            return XmlParser.Deserialize<EFdu92>(bytes, schemas);
        }

        /// <summary>Validation errors and warnings go to handler.</summary>
        public static IEFdu92 Load(byte[] bytes, XmlSchemaSet schemas, ValidationEventHandler handler)
        {
            return XmlParser.Deserialize<EFdu92>(bytes, schemas, handler);
        }

        public static List<Note> GetNotes(IEFdu92 document)
        {
            return ((EFdu92)document).Notes;
        }
    }
}
