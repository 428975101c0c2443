// Stand-in for LordaLia.CryptoLib2.Asfpd.Tvklib.Net's CONSIGNMENT (a library of another product that
// can't be had): the consignment note in the ARMGO protocol form that 002's SgrSerializer reads and
// writes (<ARMGO><CONSIGNMENT .../></ARMGO>), kept as its attributes and child elements, and its
// conversion to and from a signed UzRwcDoc, whose OTPR carries the same attributes and children with
// WAGON children named VAGON.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;

namespace LordaLia.CryptoLib2.Asfpd.Tvklib.Net
{
    public class CONSIGNMENT
    {
        /// <summary>The shipment category (the loading structure's kind code).</summary>
        [XmlAttribute]
        public string category;

        [XmlAnyAttribute]
        public XmlAttribute[] Attributes;

        [XmlAnyElement]
        public XmlElement[] Elements;

        public static CONSIGNMENT FromUzRwcDoc(UzRwcDoc document)
        {
            var consignment = new CONSIGNMENT();
            OTPR otpr = document.OTPR;
            if (otpr == null)
                return consignment;
            var attributes = new List<XmlAttribute>();
            foreach (XmlAttribute attribute in otpr.Attributes ?? new XmlAttribute[0])
            {
                if (attribute.LocalName == "category" && attribute.NamespaceURI == "")
                    consignment.category = attribute.Value;
                else
                    attributes.Add(attribute);
            }
            consignment.Attributes = attributes.ToArray();
            consignment.Elements = Rename(otpr.Elements, "VAGON", "WAGON");
            return consignment;
        }

        /// <summary>This note as a signed document of the version TConverter makes (unsigned, ELECTRONIC).</summary>
        public UzRwcDoc ToUzRwcDoc<TDoc, TOtpr, TConverter>()
            where TDoc : UzRwcDoc, new()
            where TOtpr : OTPR
            where TConverter : Consignment2UzRwcDoc<TDoc, TOtpr>, new()
        {
            return new TConverter().Convert(this);
        }

        /// <summary>Copies of elements, those named from renamed to.</summary>
        internal static XmlElement[] Rename(XmlElement[] elements, string from, string to)
        {
            if (elements == null)
                return null;
            return elements.Select(e => e.LocalName == from && e.NamespaceURI == "" ? Renamed(e, to) : (XmlElement)e.CloneNode(true)).ToArray();
        }

        static XmlElement Renamed(XmlElement element, string name)
        {
            XmlElement result = element.OwnerDocument.CreateElement(name);
            foreach (XmlAttribute attribute in element.Attributes)
                result.Attributes.Append((XmlAttribute)attribute.CloneNode(true));
            foreach (XmlNode child in element.ChildNodes)
                result.AppendChild(child.CloneNode(true));
            return result;
        }
    }

    /// <summary>
    /// Converts a CONSIGNMENT into a TDoc. Every version's OTPR has the same form here, so the note
    /// is written as an OTPR; TOtpr names the version's record type.
    /// </summary>
    public class Consignment2UzRwcDoc<TDoc, TOtpr>
        where TDoc : UzRwcDoc, new()
        where TOtpr : OTPR
    {
        public TDoc Convert(CONSIGNMENT consignment)
        {
            var attributes = new List<XmlAttribute>(consignment.Attributes ?? new XmlAttribute[0]);
            if (consignment.category != null)
            {
                XmlAttribute category = new XmlDocument().CreateAttribute("category");
                category.Value = consignment.category;
                attributes.Insert(0, category);
            }
            var otpr = new OTPR
            {
                Attributes = attributes.ToArray(),
                Elements = CONSIGNMENT.Rename(consignment.Elements, "WAGON", "VAGON"),
            };
            return new TDoc { OTPR = otpr };
        }
    }

    public class Consignment2UzRwcDoc_v1_2 : Consignment2UzRwcDoc<UzRwcDoc_v1_2, OTPR_v1_2>
    {
    }

    public class Consignment2UzRwcDoc_v1_3 : Consignment2UzRwcDoc<UzRwcDoc_v1_3, OTPR_v1_3>
    {
    }

    public class Consignment2UzRwcDoc_v1_4 : Consignment2UzRwcDoc<UzRwcDoc_v1_4, OTPR_v1_4>
    {
    }

    public class Consignment2UzRwcDoc_v1_5 : Consignment2UzRwcDoc<UzRwcDoc_v1_5, OTPR_v1_5>
    {
    }

    public class Consignment2UzRwcDoc_v1_6 : Consignment2UzRwcDoc<UzRwcDoc_v1_6, OTPR_v1_6>
    {
    }

    public class Consignment2UzRwcDoc_v1_7 : Consignment2UzRwcDoc<UzRwcDoc_v1_7, OTPR_v1_7>
    {
    }

    public class Consignment2UzRwcDoc_v1_8 : Consignment2UzRwcDoc<UzRwcDoc_v1_8, OTPR_v1_8>
    {
    }

    public class Consignment2UzRwcDoc_v1_9 : Consignment2UzRwcDoc<UzRwcDoc_v1_9, OTPR_v1_9>
    {
    }

    public class Consignment2UzRwcDoc_v1_10 : Consignment2UzRwcDoc<UzRwcDoc_v1_10, OTPR_v1_10>
    {
    }

    public class Consignment2UzRwcDoc_v1_11 : Consignment2UzRwcDoc<UzRwcDoc_v1_11, OTPR_v1_11>
    {
    }

    public class Consignment2UzRwcDoc_v1_12 : Consignment2UzRwcDoc<UzRwcDoc_v1_12, OTPR_v1_12>
    {
    }

    public class Consignment2UzRwcDoc_v1_13 : Consignment2UzRwcDoc<UzRwcDoc_v1_13, OTPR_v1_13>
    {
    }
}
