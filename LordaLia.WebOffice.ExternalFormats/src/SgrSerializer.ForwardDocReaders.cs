/*
 * Fills a Wagon object from SGR XML by copying the attributes of FORWARD_DOC, REVIEWED and RELOAD
 * elements onto nested properties of the Wagon. Each attribute handler looks up its attribute by
 * name, builds any missing object on the path to the target property, and then assigns the value,
 * so the Wagon graph grows only where the input carries data. ReadChildrenOfFORWARD_DOC walks the
 * nodes that follow and hands each REVIEWED element to ReadAttributesOfREVIEWED, which writes into
 * the same ForwardDoc that ReadAttributesOfFORWARD_DOC fills. Each attribute reader ends by
 * returning the XmlReader to the owning element so the caller can keep reading from there.
 */
using System;
using System.Xml;
using System.Globalization;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    /// <summary>
    /// Provides methods for serialization or deserialization data between object of type Dom.Wagon and XML-model of SGR format. 
    /// </summary>
    public partial class SgrSerializer
    {
        #region Private Methods

        /// <summary>
        /// Copies the FORWARD_DOC attributes into Wagon.ForwardDoc and its Act. The reader must be
        /// positioned on the element itself, because attributes are looked up by name from there,
        /// and the order of attributes in the XML does not matter. An absent attribute leaves its
        /// property as it was, and existing objects are reused, so calling this on a Wagon that
        /// already holds a ForwardDoc merges into it rather than replacing it.
        /// </summary>
        private void ReadAttributesOfFORWARD_DOC( XmlReader reader, Wagon @object )
        {
            // An element without attributes is left alone: no ForwardDoc is created and the reader
            // is not moved, so the closing MoveToElement is not needed in that case.
            if (reader.HasAttributes)
            {
                // MoveToAttribute returns false and leaves the reader where it was when the
                // attribute is missing, so each block below runs independently and only for
                // attributes present in the input.
                if (reader.MoveToAttribute("act_reason"))
                {
                    #region Wagon.ForwardDoc
                    // Each block creates the objects on its path only while they are still null,
                    // which keeps values written by earlier blocks (for example Act.Reason) when
                    // later blocks such as act_carrier_name reach into the same Act.
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    // Values are stored as the raw attribute text, with no trimming or validation;
                    // an empty attribute yields an empty string rather than leaving the property
                    // untouched.
                    @object.ForwardDoc.Act.Reason = reader.Value;
                }
                if (reader.MoveToAttribute("act_carrier_name"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    // Carrier name and carrier code are separate strings on Act, so either may
                    // appear in the input without the other.
                    @object.ForwardDoc.Act.CarrierName = reader.Value;
                }
                if (reader.MoveToAttribute("act_carrier_code"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    @object.ForwardDoc.Act.CarrierCode = reader.Value;
                }
                if (reader.MoveToAttribute("act_adm"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    #region Wagon.ForwardDoc.Act.Station
                    // act_adm reaches two levels below Act: Station and then RailwayAdministration
                    // are created on demand, and act_emr later reuses the same Station for its
                    // EsrCode, so both attributes end up on one Station object.
                    if (@object.ForwardDoc.Act.Station == null)
                        @object.ForwardDoc.Act.Station = new Station();
                    #endregion Wagon.ForwardDoc.Act.Station
                    #region Wagon.ForwardDoc.Act.Station.RailwayAdministration
                    if (@object.ForwardDoc.Act.Station.RailwayAdministration == null)
                        @object.ForwardDoc.Act.Station.RailwayAdministration = new RailwayAdministration();
                    #endregion Wagon.ForwardDoc.Act.Station.RailwayAdministration
                    @object.ForwardDoc.Act.Station.RailwayAdministration.Code = reader.Value;
                }
                if (reader.MoveToAttribute("act_emr"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    #region Wagon.ForwardDoc.Act.Station
                    if (@object.ForwardDoc.Act.Station == null)
                        @object.ForwardDoc.Act.Station = new Station();
                    #endregion Wagon.ForwardDoc.Act.Station
                    @object.ForwardDoc.Act.Station.EsrCode = reader.Value;
                }
                if (reader.MoveToAttribute("act_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    // The act date is kept as text exactly as written; no date format is parsed or
                    // checked here, unlike the numeric attributes of RELOAD.
                    @object.ForwardDoc.Act.Date = reader.Value;
                }
                if (reader.MoveToAttribute("act_num"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Act
                    if (@object.ForwardDoc.Act == null)
                        @object.ForwardDoc.Act = new Act();
                    #endregion Wagon.ForwardDoc.Act
                    @object.ForwardDoc.Act.Number = reader.Value;
                }

                // The doc_* attributes sit directly on ForwardDoc, so only ForwardDoc is created
                // here; an element carrying only these attributes leaves ForwardDoc.Act null.
                if (reader.MoveToAttribute("doc_status"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    @object.ForwardDoc.Status = reader.Value;
                }
                if (reader.MoveToAttribute("doc_ident"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    @object.ForwardDoc.Ident = reader.Value;
                }
                if (reader.MoveToAttribute("doc_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    @object.ForwardDoc.Date = reader.Value;
                }
                if (reader.MoveToAttribute("doc_num"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    @object.ForwardDoc.Number = reader.Value;
                }
                // After MoveToAttribute the reader sits on an attribute node; moving back to the
                // element restores NodeType and LocalName for the caller, whose next Read then
                // continues with this element's content.
                reader.MoveToElement();
            } // if
        }
                    
        /// <summary>
        /// Scans the nodes that follow the current one and passes each element whose local name is
        /// REVIEWED to ReadAttributesOfREVIEWED. Every other node is skipped, but its descendants
        /// are still visited because Read walks the tree depth-first. With two REVIEWED elements,
        /// the second overwrites the attributes it shares with the first and keeps the first one's
        /// values for attributes it lacks, since both write into the same Reviewed object.
        /// </summary>
        private void ReadChildrenOfFORWARD_DOC( XmlReader reader, Wagon @object )
        {
            // The loop ends only when Read returns false, meaning no nodes remain in the input;
            // end tags are treated like any other non-element node and skipped.
            do
            { 
                // Read is called before the first check, so the node the reader was on when the
                // method was entered is never examined itself.
                if (!reader.Read()) 
                    break;
                // Text, whitespace, comments and end tags are passed over here, so LocalName is
                // compared only for elements.
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                #region Child element
                // The comparison is ordinal and case-sensitive on the local name, so a namespace
                // prefix is ignored but a lowercase reviewed element is not matched.
                if ("REVIEWED".Equals(reader.LocalName))
                    ReadAttributesOfREVIEWED(reader, @object);
                #endregion Child element
            } while ( true );
        }
                    
        /// <summary>
        /// Copies the REVIEWED attributes into Wagon.ForwardDoc.Reviewed, creating ForwardDoc and
        /// Reviewed on first use. A ForwardDoc already built from FORWARD_DOC attributes is reused,
        /// so both sets of values live on one object. As with the other readers, the reader must be
        /// on the element and is returned to it at the end.
        /// </summary>
        private void ReadAttributesOfREVIEWED( XmlReader reader, Wagon @object )
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("delivery_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    // Dates such as delivery_date, arrival_date, uncredit_date and date_sign are
                    // stored as the raw attribute strings; nothing is parsed, so any format in the
                    // input passes through unchanged.
                    @object.ForwardDoc.Reviewed.DeliveryDate = reader.Value;
                }
                if (reader.MoveToAttribute("arrival_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.ArrivalDate = reader.Value;
                }
                if (reader.MoveToAttribute("enotification"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    // enotification is stored as the attribute text, without interpretation or
                    // conversion to another type.
                    @object.ForwardDoc.Reviewed.ENotification = reader.Value;
                }
                if (reader.MoveToAttribute("uncredit_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.UncreditDate = reader.Value;
                }
                if (reader.MoveToAttribute("uncredit_cashier"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.UncreditCashier = reader.Value;
                }
                if (reader.MoveToAttribute("date_sign"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.DateSign = reader.Value;
                }
                if (reader.MoveToAttribute("signer"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.Signer = reader.Value;
                }

                // The attribute named apartam lands on the property Appartment; the address fields
                // apartam, house, street and city are independent, so any subset of them may be
                // present.
                if (reader.MoveToAttribute("apartam"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.Appartment = reader.Value;
                }
                if (reader.MoveToAttribute("house"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.House = reader.Value;
                }
                if (reader.MoveToAttribute("street"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.Street = reader.Value;
                }
                if (reader.MoveToAttribute("city"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.City = reader.Value;
                }

                // Passport number and series are kept as separate strings with no format check, so
                // leading zeros in either are preserved.
                if (reader.MoveToAttribute("passp_num"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.PassportNumber = reader.Value;
                }
                if (reader.MoveToAttribute("passp_ser"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.PassportSeria = reader.Value;
                }

                // The warrant attributes are copied as text as well; warrant_type is not mapped to
                // any lookup here and is stored exactly as given.
                if (reader.MoveToAttribute("warrant_date"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.WarrantDate = reader.Value;
                }
                if (reader.MoveToAttribute("warrant_num"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.WarrantNumber = reader.Value;
                }
                if (reader.MoveToAttribute("warrant_type"))
                {
                    #region Wagon.ForwardDoc
                    if (@object.ForwardDoc == null)
                        @object.ForwardDoc = new ForwardDoc();
                    #endregion Wagon.ForwardDoc
                    #region Wagon.ForwardDoc.Reviewed
                    if (@object.ForwardDoc.Reviewed == null)
                        @object.ForwardDoc.Reviewed = new Reviewed();
                    #endregion Wagon.ForwardDoc.Reviewed
                    @object.ForwardDoc.Reviewed.WarrantType = reader.Value;
                }
                // Returns the reader to the REVIEWED element so that NodeType and LocalName again
                // describe the element while ReadChildrenOfFORWARD_DOC continues from it.
                reader.MoveToElement();
            } // if
        }
                    
        /// <summary>
        /// Copies the RELOAD attributes into Wagon.Reload and the objects under it: RollingStock
        /// with its RollingStockInfo and OwnerKindInfo, RailwaySmgs, RailwayAdministration, Station
        /// and UseAsKindInfo. Most values are stored as text, while tare, max_weight and tech_norm
        /// are parsed into nullable numbers. The reader must be on the RELOAD element and is left
        /// on it again when the method returns.
        /// </summary>
        private void ReadAttributesOfRELOAD( XmlReader reader, Wagon @object )
        {
            if (reader.HasAttributes)
            {
                // rod and property both reach into Reload.RollingStock, which is created once and
                // shared, and their codes are stored in separate child objects under it.
                if (reader.MoveToAttribute("rod"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RollingStock
                    if (@object.Reload.RollingStock == null)
                        @object.Reload.RollingStock = new RollingStock();
                    #endregion Wagon.Reload.RollingStock
                    #region Wagon.Reload.RollingStock.RollingStockInfo
                    if (@object.Reload.RollingStock.RollingStockInfo == null)
                        @object.Reload.RollingStock.RollingStockInfo = new RollingStockInfo();
                    #endregion Wagon.Reload.RollingStock.RollingStockInfo
                    @object.Reload.RollingStock.RollingStockInfo.Code = reader.Value;
                }
                if (reader.MoveToAttribute("property"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RollingStock
                    if (@object.Reload.RollingStock == null)
                        @object.Reload.RollingStock = new RollingStock();
                    #endregion Wagon.Reload.RollingStock
                    #region Wagon.Reload.RollingStock.OwnerKindInfo
                    if (@object.Reload.RollingStock.OwnerKindInfo == null)
                        @object.Reload.RollingStock.OwnerKindInfo = new OwnerKindInfo();
                    #endregion Wagon.Reload.RollingStock.OwnerKindInfo
                    @object.Reload.RollingStock.OwnerKindInfo.Code = reader.Value;
                }
                if (reader.MoveToAttribute("tare"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RollingStock
                    if (@object.Reload.RollingStock == null)
                        @object.Reload.RollingStock = new RollingStock();
                    #endregion Wagon.Reload.RollingStock
                    // tare is parsed as an unsigned integer using the current culture and the
                    // default integer style: "21500" gives 21500, while "21.5", "-1" or an empty
                    // value give null. A failed parse writes null, so an unreadable tare replaces
                    // any empty weight set before.
                    @object.Reload.RollingStock.EmptyWeight =
                            (reader.Value != null && uint.TryParse(reader.Value, out uint value)) ?
                                    (uint?) value : null;
                }
                if (reader.MoveToAttribute("max_weight"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RollingStock
                    if (@object.Reload.RollingStock == null)
                        @object.Reload.RollingStock = new RollingStock();
                    #endregion Wagon.Reload.RollingStock
                    // max_weight is parsed with NumberStyles.Currency under the invariant culture,
                    // so the decimal point is always a dot, and group separators, surrounding
                    // whitespace and parentheses are accepted: "1,250.5" gives 1250.5 and "(3)"
                    // gives -3. Because a comma is read as a group separator, "68,5" gives 685.
                    // Unparsable text writes null.
                    @object.Reload.RollingStock.CarryingCapacity =
                        (reader.Value != null && decimal.TryParse(reader.Value,
                            NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value)) ?
                                (decimal?)value : null;
                }
                if (reader.MoveToAttribute("rw_smgs_owner"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RailwaySmgs
                    // rw_smgs_owner and rw_owner are separate codes on two different objects,
                    // RailwaySmgs and RailwayAdministration, and each object is created only when
                    // its own attribute appears.
                    if (@object.Reload.RailwaySmgs == null)
                        @object.Reload.RailwaySmgs = new RailwaySmgs();
                    #endregion Wagon.Reload.RailwaySmgs
                    @object.Reload.RailwaySmgs.Code = reader.Value;
                }
                if (reader.MoveToAttribute("rw_owner"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.RailwayAdministration
                    if (@object.Reload.RailwayAdministration == null)
                        @object.Reload.RailwayAdministration = new RailwayAdministration();
                    #endregion Wagon.Reload.RailwayAdministration
                    @object.Reload.RailwayAdministration.Code = reader.Value;
                }
                if (reader.MoveToAttribute("name_firm_owner"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    // The owner company name and code sit directly on Reload, so these two
                    // attributes need no object below Reload.
                    @object.Reload.OwnerCompanyName = reader.Value;
                }
                if (reader.MoveToAttribute("code_firm_owner"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    @object.Reload.OwnerCompanyCode = reader.Value;
                }
                if (reader.MoveToAttribute("stn"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.Station
                    if (@object.Reload.Station == null)
                        @object.Reload.Station = new Station();
                    #endregion Wagon.Reload.Station
                    // stn fills only the EsrCode of a Station under Reload; this Station is
                    // separate from the one under ForwardDoc.Act.
                    @object.Reload.Station.EsrCode = reader.Value;
                }
                if (reader.MoveToAttribute("use_as"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    #region Wagon.Reload.UseAsKindInfo
                    if (@object.Reload.UseAsKindInfo == null)
                        @object.Reload.UseAsKindInfo = new UseAsKindInfo();
                    #endregion Wagon.Reload.UseAsKindInfo
                    @object.Reload.UseAsKindInfo.Code = reader.Value;
                }
                if (reader.MoveToAttribute("rw_weight"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    // Unlike tare and max_weight, rw_weight stays a string, so its text is kept
                    // even when it is not a number.
                    @object.Reload.Weight = reader.Value;
                }
                if (reader.MoveToAttribute("tech_norm"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    // tech_norm uses the same invariant, currency-style parse as max_weight:
                    // "12.5" gives 12.5, and any text that fails to parse, including an empty
                    // value, writes null over a previous norm.
                    @object.Reload.TechnicalNorm =
                            (reader.Value != null && decimal.TryParse(reader.Value,
                                NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value)) ?
                                    (decimal?) value : null;
                }
                if (reader.MoveToAttribute("axis"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    // axis and wagon_num are stored verbatim as strings; no count or number check
                    // is made here.
                    @object.Reload.AxesCount = reader.Value;
                }
                if (reader.MoveToAttribute("wagon_num"))
                {
                    #region Wagon.Reload
                    if (@object.Reload == null)
                        @object.Reload = new Reload();
                    #endregion Wagon.Reload
                    @object.Reload.WagonNumber = reader.Value;
                }
                // Restores the reader to the RELOAD element before returning, for the same reason
                // as in the other attribute readers.
                reader.MoveToElement();
            } // if
        }
        #endregion Private Methods
    }
}
