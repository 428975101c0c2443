// Stand-in for LordaLia.CryptoLib2.Asfpd.Canonicals2's signed railway document (a library of another
// product that can't be had). A UzRwcDoc is this XML (no namespace):
//   <UZ_RWC_DOC version="1.13" state="ELECTRONIC">
//     <OTPR ...>...<VAGON .../>...</OTPR>      the consignment note (see OTPR)
//     <SIGNATURE>base64</SIGNATURE>             optional: detached CMS signature over CanonicalData
//   </UZ_RWC_DOC>
// state is the document's stage (UzRwcDocChangeKind); a document without it is ELECTRONIC, the stage
// of a note its sender composes and may send. version is set by the versioned classes; in this
// stand-in every version has the same form.
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using CryptoLib2.Asfpd.Canonicals;

namespace LordaLia.CryptoLib2.Asfpd.Canonicals2
{
    /// <summary>
    /// The stage a document is in, or that a signature was given at. The numbers are the action-log
    /// statuses that gohubtest's UzRwcDocStatus fixes (008); each stage is paired with one of them:
    /// DRAFT None, ELECTRONIC Project, SENT Accept, COPY_OF_PAPER Resend, ARCHIVE Arrive, ERROR Review,
    /// DELETED Uncredit, PAPER Foreign, PROCESSING Entered, CLOSED Exited.
    /// </summary>
    public enum UzRwcDocChangeKind
    {
        DRAFT = 0,
        ELECTRONIC = 1,
        SENT = 2,
        COPY_OF_PAPER = 3,
        ARCHIVE = 4,
        ERROR = 5,
        DELETED = 6,
        PAPER = 7,
        PROCESSING = 8,
        CLOSED = 9,
    }

    /// <summary>One signature of a document: the bytes signed, the signature and the stage it was given at.</summary>
    public class UzRwcDocSignedData
    {
        public byte[] data;
        public byte[] signature;
        public UzRwcDocChangeKind change_kind;
    }

    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc
    {
        [XmlAttribute("version")]
        public string Version;

        [XmlAttribute("state")]
        public UzRwcDocChangeKind State = UzRwcDocChangeKind.ELECTRONIC;

        [XmlElement("OTPR")]
        public OTPR OTPR;

        [XmlElement("SIGNATURE")]
        public byte[] Signature;

        /// <summary>What the signature covers: the canonical form of the document without SIGNATURE.</summary>
        [XmlIgnore]
        public byte[] CanonicalData
        {
            get { return Canonicalizer.GetCanonicalData(this, "SIGNATURE"); }
        }

        /// <summary>The document's signatures: the one it carries, given at its current stage.</summary>
        [XmlIgnore]
        public List<UzRwcDocSignedData> SignedData
        {
            get
            {
                var result = new List<UzRwcDocSignedData>();
                if (Signature != null)
                    result.Add(new UzRwcDocSignedData { data = CanonicalData, signature = Signature, change_kind = State });
                return result;
            }
        }

        public static UzRwcDoc Deserialize(byte[] bytes)
        {
            return XmlParser.Deserialize<UzRwcDoc>(bytes);
        }

        /// <summary>UTF-8 XML without a byte order mark.</summary>
        public byte[] Serialize()
        {
            return XmlParser.Serialize(this, new UTF8Encoding(false));
        }

        public OTPR ToOTPR()
        {
            return OTPR;
        }
    }

    /// <summary>
    /// The consignment note of a UzRwcDoc: the protocol form's CONSIGNMENT (Tvklib.Net) with its
    /// attributes and child elements as they are, except that its WAGON children are named VAGON.
    /// </summary>
    [XmlRoot("OTPR")]
    public class OTPR
    {
        [XmlAnyAttribute]
        public XmlAttribute[] Attributes;

        [XmlAnyElement]
        public XmlElement[] Elements;

        public byte[] Serialize(Encoding encoding)
        {
            return XmlParser.Serialize(this, encoding);
        }
    }

    /// <summary>Version 1.2 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_2 : UzRwcDoc
    {
        public UzRwcDoc_v1_2() { Version = "1.2"; }
    }

    /// <summary>The consignment note of version 1.2: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_2 : OTPR
    {
    }

    /// <summary>Version 1.3 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_3 : UzRwcDoc
    {
        public UzRwcDoc_v1_3() { Version = "1.3"; }
    }

    /// <summary>The consignment note of version 1.3: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_3 : OTPR
    {
    }

    /// <summary>Version 1.4 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_4 : UzRwcDoc
    {
        public UzRwcDoc_v1_4() { Version = "1.4"; }
    }

    /// <summary>The consignment note of version 1.4: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_4 : OTPR
    {
    }

    /// <summary>Version 1.5 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_5 : UzRwcDoc
    {
        public UzRwcDoc_v1_5() { Version = "1.5"; }
    }

    /// <summary>The consignment note of version 1.5: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_5 : OTPR
    {
    }

    /// <summary>Version 1.6 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_6 : UzRwcDoc
    {
        public UzRwcDoc_v1_6() { Version = "1.6"; }
    }

    /// <summary>The consignment note of version 1.6: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_6 : OTPR
    {
    }

    /// <summary>Version 1.7 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_7 : UzRwcDoc
    {
        public UzRwcDoc_v1_7() { Version = "1.7"; }
    }

    /// <summary>The consignment note of version 1.7: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_7 : OTPR
    {
    }

    /// <summary>Version 1.8 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_8 : UzRwcDoc
    {
        public UzRwcDoc_v1_8() { Version = "1.8"; }
    }

    /// <summary>The consignment note of version 1.8: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_8 : OTPR
    {
    }

    /// <summary>Version 1.9 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_9 : UzRwcDoc
    {
        public UzRwcDoc_v1_9() { Version = "1.9"; }
    }

    /// <summary>The consignment note of version 1.9: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_9 : OTPR
    {
    }

    /// <summary>Version 1.10 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_10 : UzRwcDoc
    {
        public UzRwcDoc_v1_10() { Version = "1.10"; }
    }

    /// <summary>The consignment note of version 1.10: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_10 : OTPR
    {
    }

    /// <summary>Version 1.11 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_11 : UzRwcDoc
    {
        public UzRwcDoc_v1_11() { Version = "1.11"; }
    }

    /// <summary>The consignment note of version 1.11: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_11 : OTPR
    {
    }

    /// <summary>Version 1.12 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_12 : UzRwcDoc
    {
        public UzRwcDoc_v1_12() { Version = "1.12"; }
    }

    /// <summary>The consignment note of version 1.12: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_12 : OTPR
    {
    }

    /// <summary>Version 1.13 of the document.</summary>
    [XmlRoot("UZ_RWC_DOC")]
    public class UzRwcDoc_v1_13 : UzRwcDoc
    {
        public UzRwcDoc_v1_13() { Version = "1.13"; }
    }

    /// <summary>The consignment note of version 1.13: the same form as OTPR.</summary>
    [XmlRoot("OTPR")]
    public class OTPR_v1_13 : OTPR
    {
    }
}
