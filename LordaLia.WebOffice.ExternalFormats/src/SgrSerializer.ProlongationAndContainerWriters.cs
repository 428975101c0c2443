/*
 * Turns delivery-date changes, carrier statements, containers and their payments into XML by
 * creating elements and attributes on a caller-supplied XmlDocument. Each leaf writer reads one
 * domain value through a null-guarded path and appends an attribute with a fixed name only when
 * that value is non-null; an empty string is still written. Builder methods such as
 * AppendProlongation, AppendCarrierStatement, AppendContainer and the two payment writers create a
 * detached element, run their writers in a fixed order that also fixes attribute order in the
 * output, and attach the element to its parent only if it gained an attribute or a child node.
 * Collection walkers go through lists in index order and put each item's element directly under
 * the node they were given, writing nothing for a null or empty list. The writers keep no state of
 * their own; they touch only the document and the elements passed to them.
 */
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Overload for DeliveryDateChangeSmgs. It writes Station.Name as esr_name and quietly
        /// skips when either Station or Name is null. The DeliveryDateChange overload further down
        /// writes the same attribute, and C# picks between the two by the static type of the
        /// argument.
        /// </summary>
        private void AppendStationName(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            if (@object.Station != null)
            {
                var name = @object.Station.Name;
                if (name != null)
                {
                    var attribute = document.CreateAttribute("esr_name");
                    attribute.Value = name;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes Station.EsrCode as esr. A missing Station and a null code both leave the element
        /// untouched, so callers need not check either one first.
        /// </summary>
        private void AppendStationEsrCode(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            if (@object.Station != null)
            {
                var esrCode = @object.Station.EsrCode;
                if (esrCode != null)
                {
                    var attribute = document.CreateAttribute("esr");
                    attribute.Value = esrCode;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Uses the carrier's ShortName, not another name field, as the value of carrier_name; a
        /// null Carrier or a null ShortName skips the attribute.
        /// </summary>
        private void AppendCarrierName(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            if (@object.Carrier != null)
            {
                var shortName = @object.Carrier.ShortName;
                if (shortName != null)
                {
                    var attribute = document.CreateAttribute("carrier_name");
                    attribute.Value = shortName;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes Carrier.Code as carrier_code under the same two-step null guard as the carrier
        /// name, so a carrier with a name but no code yields only carrier_name.
        /// </summary>
        private void AppendCarrierCode(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            if (@object.Carrier != null)
            {
                var code = @object.Carrier.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("carrier_code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// EndDateTime is copied into date_to as it stands, with no parsing or reformatting, so the
        /// text held by the domain object appears in the XML verbatim.
        /// </summary>
        private void AppendEndDateTime(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            var endDateTime = @object.EndDateTime;
            if (endDateTime != null)
            {
                var attribute = document.CreateAttribute("date_to");
                attribute.Value = endDateTime;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// StartDateTime goes into date_from unchanged. Only null is skipped; an empty string still
        /// produces an empty date_from attribute.
        /// </summary>
        private void AppendStartDateTime(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            var startDateTime = @object.StartDateTime;
            if (startDateTime != null)
            {
                var attribute = document.CreateAttribute("date_from");
                attribute.Value = startDateTime;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// In the Smgs variant, Reason is written as user_reason_name, whereas the
        /// DeliveryDateChange variant writes its Reason as param. The same-named property therefore
        /// ends up under different attribute names depending on the source type.
        /// </summary>
        private void AppendUserReasonName(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            var reason = @object.Reason;
            if (reason != null)
            {
                var attribute = document.CreateAttribute("user_reason_name");
                attribute.Value = reason;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Writes DeliveryDateChangeInfo.Code as code; a null info object or a null code both skip
        /// it.
        /// </summary>
        private void AppendDeliveryDateChangeCode(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object)
        {
            if (@object.DeliveryDateChangeInfo != null)
            {
                var code = @object.DeliveryDateChangeInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Builds one PROLONGATION element for a DeliveryDateChange and attaches it to parent_node
        /// only if at least one field was written. The argument's static type is
        /// DeliveryDateChange, so every call below binds to the DeliveryDateChange overloads and
        /// never to the same-named Smgs ones.
        /// </summary>
        private void AppendProlongation(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            // The element is created detached, so nothing reaches parent_node until the emptiness
            // test below passes.
            var xmlElement = document.CreateElement("PROLONGATION");
            // Call order fixes attribute order: rw_smgs, esr_name, esr, carrier_name,
            // carrier_code, place, date_to, date_from, param_de, param, code. These names are all
            // distinct, which matters because XmlAttributeCollection.Append replaces an existing
            // attribute of the same name, so a reused name would overwrite the earlier value.
            AppendStationRailwayCode(document, xmlElement, @object);
            AppendStationName(document, xmlElement, @object);
            AppendStationEsrCode(document, xmlElement, @object);
            AppendCarrierName(document, xmlElement, @object);
            AppendCarrierCode(document, xmlElement, @object);
            AppendPlace(document, xmlElement, @object);
            AppendEndDateTime(document, xmlElement, @object);
            AppendStartDateTime(document, xmlElement, @object);
            AppendGermanReason(document, xmlElement, @object);
            AppendReason(document, xmlElement, @object);
            AppendDeliveryDateChangeCode(document, xmlElement, @object);
            // Emptiness test. With no attributes and no children, every source value was null, and
            // the element is dropped instead of being emitted bare. Example: a change with only
            // Place set to "A" passes and gives PROLONGATION with place="A" and type_pr="0". A
            // change with every field null returns here and leaves parent_node unchanged.
            if ((xmlElement.Attributes == null || xmlElement.Attributes.Count == 0)
            && (xmlElement.ChildNodes == null || xmlElement.ChildNodes.Count == 0)
            && (xmlElement.Value == null || xmlElement.Value.Length == 0))
                return;
            // type_pr is added after the test, so this constant cannot by itself make an empty
            // element look like content. Moving it above the check would emit a PROLONGATION for
            // every change, even when all of its fields are null.
            xmlElement.SetAttribute("type_pr", "0");
            parent_node.AppendChild(xmlElement);
        }

        /// <summary>
        /// Three-level null guard: Station, then RailwaySmgs, then Code. A gap at any level skips
        /// rw_smgs without error, and the station's other attributes are still written by their own
        /// writers.
        /// </summary>
        private void AppendStationRailwayCode(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.Station != null)
            {
                if (@object.Station.RailwaySmgs != null)
                {
                    var code = @object.Station.RailwaySmgs.Code;
                    if (code != null)
                    {
                        var attribute = document.CreateAttribute("rw_smgs");
                        attribute.Value = code;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Same esr_name output as the Smgs overload above; only the source type differs.
        /// </summary>
        private void AppendStationName(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.Station != null)
            {
                var name = @object.Station.Name;
                if (name != null)
                {
                    var attribute = document.CreateAttribute("esr_name");
                    attribute.Value = name;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes the station's EsrCode as esr; independent of rw_smgs, so either can appear
        /// without the other.
        /// </summary>
        private void AppendStationEsrCode(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.Station != null)
            {
                var esrCode = @object.Station.EsrCode;
                if (esrCode != null)
                {
                    var attribute = document.CreateAttribute("esr");
                    attribute.Value = esrCode;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// carrier_name comes from Carrier.ShortName, guarded against a null Carrier and a null
        /// ShortName.
        /// </summary>
        private void AppendCarrierName(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.Carrier != null)
            {
                var shortName = @object.Carrier.ShortName;
                if (shortName != null)
                {
                    var attribute = document.CreateAttribute("carrier_name");
                    attribute.Value = shortName;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// carrier_code from Carrier.Code; a carrier present with a null Code writes nothing here.
        /// </summary>
        private void AppendCarrierCode(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.Carrier != null)
            {
                var code = @object.Carrier.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("carrier_code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Place is written only by this DeliveryDateChange overload set; no place writer exists
        /// among the Smgs overloads.
        /// </summary>
        private void AppendPlace(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            var place = @object.Place;
            if (place != null)
            {
                var attribute = document.CreateAttribute("place");
                attribute.Value = place;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// date_to is written before date_from in PROLONGATION because AppendProlongation calls
        /// this writer first; the text is not reformatted.
        /// </summary>
        private void AppendEndDateTime(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            var endDateTime = @object.EndDateTime;
            if (endDateTime != null)
            {
                var attribute = document.CreateAttribute("date_to");
                attribute.Value = endDateTime;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// date_from from StartDateTime, copied as it stands.
        /// </summary>
        private void AppendStartDateTime(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            var startDateTime = @object.StartDateTime;
            if (startDateTime != null)
            {
                var attribute = document.CreateAttribute("date_from");
                attribute.Value = startDateTime;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// GermanReason goes to param_de and Reason goes to param, a pairing that RW_STATEMENT
        /// repeats with GermanText and Text.
        /// </summary>
        private void AppendGermanReason(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            var germanReason = @object.GermanReason;
            if (germanReason != null)
            {
                var attribute = document.CreateAttribute("param_de");
                attribute.Value = germanReason;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Here Reason becomes param, unlike the Smgs overload, which uses user_reason_name.
        /// </summary>
        private void AppendReason(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            var reason = @object.Reason;
            if (reason != null)
            {
                var attribute = document.CreateAttribute("param");
                attribute.Value = reason;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Last attribute before type_pr; a null DeliveryDateChangeInfo or a null Code leaves code
        /// out.
        /// </summary>
        private void AppendDeliveryDateChangeCode(XmlDocument document, XmlElement parent_node, DeliveryDateChange @object)
        {
            if (@object.DeliveryDateChangeInfo != null)
            {
                var code = @object.DeliveryDateChangeInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Walks Content.CarrierStatements in index order and writes one RW_STATEMENT per item
        /// directly under parent_node, with no wrapping list element. A null Content, a null list
        /// or an empty list writes nothing.
        /// </summary>
        private void AppendCarrierStatements(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if(@object.Content != null)
            {
                var carrierStatements = @object.Content.CarrierStatements;
                if (carrierStatements != null)
                {
                    for (int i = 0; i < carrierStatements.Count; ++i)
                    {
                        var item = carrierStatements[i];
                        // Each statement decides for itself whether it is emitted, so the number
                        // of RW_STATEMENT elements can be lower than the list count when some
                        // statements have no written fields.
                        AppendCarrierStatement(document, parent_node, item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds RW_STATEMENT from a statement's German text, text and info code, attaching it
        /// only when at least one of them was non-null. Unlike PROLONGATION and PAYMENT, no marker
        /// attribute is added after the check.
        /// </summary>
        private void AppendCarrierStatement(XmlDocument document, XmlElement parent_node, CarrierStatement @object)
        {
            var xmlElement = document.CreateElement("RW_STATEMENT");
            AppendCarrierStatementGermanText(document, xmlElement, @object);
            AppendCarrierStatementText(document, xmlElement, @object);
            AppendCarrierStatementCode(document, xmlElement, @object);
            if ((xmlElement.Attributes == null || xmlElement.Attributes.Count == 0)
            && (xmlElement.ChildNodes == null || xmlElement.ChildNodes.Count == 0)
            && (xmlElement.Value == null || xmlElement.Value.Length == 0))
                return;
            parent_node.AppendChild(xmlElement);
        }

        /// <summary>
        /// GermanText becomes param_de, the same attribute name PROLONGATION uses for its German
        /// reason.
        /// </summary>
        private void AppendCarrierStatementGermanText(XmlDocument document, XmlElement parent_node, CarrierStatement @object)
        {
            var germanText = @object.GermanText;
            if (germanText != null)
            {
                var attribute = document.CreateAttribute("param_de");
                attribute.Value = germanText;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Text becomes param; an empty string is still written because only null is skipped.
        /// </summary>
        private void AppendCarrierStatementText(XmlDocument document, XmlElement parent_node, CarrierStatement @object)
        {
            var text = @object.Text;
            if (text != null)
            {
                var attribute = document.CreateAttribute("param");
                attribute.Value = text;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// The code comes from CarrierStatementInfo.Code; a null info object skips it.
        /// </summary>
        private void AppendCarrierStatementCode(XmlDocument document, XmlElement parent_node, CarrierStatement @object)
        {
            if (@object.CarrierStatementInfo != null)
            {
                var code = @object.CarrierStatementInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Reaches the list through Content.LoadingStructure.Containers and guards each level. Each
        /// container's CONTAINER element goes straight under parent_node in list order, and an
        /// empty list adds nothing.
        /// </summary>
        private void AppendContainers(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (@object.Content != null)
            {
                if (@object.Content.LoadingStructure != null)
                {
                    var containers = @object.Content.LoadingStructure.Containers;
                    if (containers != null)
                    {
                        for (int i = 0; i < containers.Count; ++i)
                        {
                            var item = containers[i];
                            AppendContainer(document, parent_node, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a CONTAINER element: scalar attributes first, then PAYMENT children, then
        /// whatever the cargo writers add. The emptiness test runs after all of them, so a
        /// container whose own fields are all null is still emitted if a payment or cargo writer
        /// added a child node.
        /// </summary>
        private void AppendContainer(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var xmlElement = document.CreateElement("CONTAINER");
            // Attributes appear in the order of these calls, and the attribute names the scalar
            // writers produce are distinct, so none overwrites another.
            AppendContainerCountByUZ(document, xmlElement, @object);
            AppendContainerCountBySender(document, xmlElement, @object);
            AppendContainerExciseDate(document, xmlElement, @object);
            AppendContainerExciseEdrpou(document, xmlElement, @object);
            AppendContainerExciseNumber(document, xmlElement, @object);
            AppendContainerCarriageNumberReload(document, xmlElement, @object);
            AppendContainerCarriageNumber(document, xmlElement, @object);
            AppendContainerOrdinalCarriageNumber(document, xmlElement, @object);
            AppendContainerCimGermanName(document, xmlElement, @object);
            AppendContainerCimName(document, xmlElement, @object);
            AppendContainerCimSizeType(document, xmlElement, @object);
            AppendContainerOwnerKind(document, xmlElement, @object);
            AppendContainerVerifiedEmptyWeight(document, xmlElement, @object);
            AppendContainerEmptyWeight(document, xmlElement, @object);
            AppendContainerRailwayOwner(document, xmlElement, @object);
            AppendContainerGrossWeight(document, xmlElement, @object);
            AppendContainerSizeTypeCode(document, xmlElement, @object);
            AppendContainerKind(document, xmlElement, @object);
            AppendContainerRailwayNotes(document, xmlElement, @object);
            AppendContainerNotes(document, xmlElement, @object);
            AppendContainerNumber(document, xmlElement, @object);
            // Payments are added as child elements of this CONTAINER, not as attributes, so they
            // count toward the non-empty test below.
            AppendContainerPayments(document, xmlElement, @object);
            AppendContainerCargos(document, xmlElement, @object);
            Write_Cargo_Container(document, xmlElement, @object);
            // Same emptiness rule as PROLONGATION, but with no marker attribute afterwards; a
            // CONTAINER is emitted only for real content.
            if ((xmlElement.Attributes == null || xmlElement.Attributes.Count == 0)
            && (xmlElement.ChildNodes == null || xmlElement.ChildNodes.Count == 0)
            && (xmlElement.Value == null || xmlElement.Value.Length == 0))
                return;
            parent_node.AppendChild(xmlElement);
        }

        /// <summary>
        /// CountByUZ is already text and is copied into cont_cnt_by_uz unchanged.
        /// </summary>
        private void AppendContainerCountByUZ(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var countByUZ = @object.CountByUZ;
            if (countByUZ != null)
            {
                var attribute = document.CreateAttribute("cont_cnt_by_uz");
                attribute.Value = countByUZ;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// CountBySender goes into cont_cnt_by_sender; the two counts are independent, and either
        /// may be absent.
        /// </summary>
        private void AppendContainerCountBySender(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var countBySender = @object.CountBySender;
            if (countBySender != null)
            {
                var attribute = document.CreateAttribute("cont_cnt_by_sender");
                attribute.Value = countBySender;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// The three excise writers (date, edrpou, number) each check only their own value, so any
        /// subset of them may appear.
        /// </summary>
        private void AppendContainerExciseDate(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var exciseDate = @object.ExciseDate;
            if (exciseDate != null)
            {
                var attribute = document.CreateAttribute("excise_date");
                attribute.Value = exciseDate;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// ExciseEdrpou is copied as it stands into excise_edrpou.
        /// </summary>
        private void AppendContainerExciseEdrpou(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var exciseEdrpou = @object.ExciseEdrpou;
            if (exciseEdrpou != null)
            {
                var attribute = document.CreateAttribute("excise_edrpou");
                attribute.Value = exciseEdrpou;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// ExciseNumber becomes excise_num.
        /// </summary>
        private void AppendContainerExciseNumber(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var exciseNumber = @object.ExciseNumber;
            if (exciseNumber != null)
            {
                var attribute = document.CreateAttribute("excise_num");
                attribute.Value = exciseNumber;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// CarriageNumberReload and CarriageNumber map to separate attributes (wagon_rld_num and
        /// wagon_num), so both can be present on one container.
        /// </summary>
        private void AppendContainerCarriageNumberReload(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var carriageNumberReload = @object.CarriageNumberReload;
            if (carriageNumberReload != null)
            {
                var attribute = document.CreateAttribute("wagon_rld_num");
                attribute.Value = carriageNumberReload;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// wagon_num from CarriageNumber, unchanged text.
        /// </summary>
        private void AppendContainerCarriageNumber(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var carriageNumber = @object.CarriageNumber;
            if (carriageNumber != null)
            {
                var attribute = document.CreateAttribute("wagon_num");
                attribute.Value = carriageNumber;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// CimTypicalContainerCapacityInfo feeds three attributes: cim_name_de, cim_name and
        /// cim_size_type. Each writer repeats the null check on it, so a null info skips all three,
        /// and a null field skips only its own attribute.
        /// </summary>
        private void AppendContainerCimGermanName(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.CimTypicalContainerCapacityInfo != null)
            {
                var germanName = @object.CimTypicalContainerCapacityInfo.GermanName;
                if (germanName != null)
                {
                    var attribute = document.CreateAttribute("cim_name_de");
                    attribute.Value = germanName;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Name of the same Cim info object, written as cim_name.
        /// </summary>
        private void AppendContainerCimName(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.CimTypicalContainerCapacityInfo != null)
            {
                var name = @object.CimTypicalContainerCapacityInfo.Name;
                if (name != null)
                {
                    var attribute = document.CreateAttribute("cim_name");
                    attribute.Value = name;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// The Cim info's Code goes to cim_size_type, not to size_type_code, which comes from
        /// TypicalContainerCapacityInfo instead.
        /// </summary>
        private void AppendContainerCimSizeType(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.CimTypicalContainerCapacityInfo != null)
            {
                var code = @object.CimTypicalContainerCapacityInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("cim_size_type");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Needs RollingStock, its OwnerKindInfo and the Code all non-null before writing property.
        /// RollingStock also feeds u_tare and tare through separate writers.
        /// </summary>
        private void AppendContainerOwnerKind(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if(@object.RollingStock != null)
            {
                if (@object.RollingStock.OwnerKindInfo != null)
                {
                    var code = @object.RollingStock.OwnerKindInfo.Code;
                    if (code != null)
                    {
                        var attribute = document.CreateAttribute("property");
                        attribute.Value = code;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// RailwayAdministration.Code becomes rw_owner.
        /// </summary>
        private void AppendContainerRailwayOwner(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.RailwayAdministration != null)
            {
                var code = @object.RailwayAdministration.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("rw_owner");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// TypicalContainerCapacityInfo, distinct from the Cim info, supplies size_type_code here
        /// and max_weight in AppendContainerGrossWeight.
        /// </summary>
        private void AppendContainerSizeTypeCode(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.TypicalContainerCapacityInfo != null)
            {
                var code = @object.TypicalContainerCapacityInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("size_type_code");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// ContainerKindInfo.Code is written under the name feature.
        /// </summary>
        private void AppendContainerKind(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.ContainerKindInfo != null)
            {
                var code = @object.ContainerKindInfo.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("feature");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// RailwayNotes becomes rw_note, separate from Notes, which becomes info.
        /// </summary>
        private void AppendContainerRailwayNotes(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var railwayNotes = @object.RailwayNotes;
            if (railwayNotes != null)
            {
                var attribute = document.CreateAttribute("rw_note");
                attribute.Value = railwayNotes;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Notes goes to info; an empty string is still emitted.
        /// </summary>
        private void AppendContainerNotes(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var notes = @object.Notes;
            if (notes != null)
            {
                var attribute = document.CreateAttribute("info");
                attribute.Value = notes;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// cont_num is the last scalar attribute written on CONTAINER, after the notes.
        /// </summary>
        private void AppendContainerNumber(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var number = @object.Number;
            if (number != null)
            {
                var attribute = document.CreateAttribute("cont_num");
                attribute.Value = number;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Writes arrival payments before departure payments, both as PAYMENT children of the
        /// container element passed as parent_node, and keeps index order within each list. Either
        /// list may be null on its own without affecting the other.
        /// </summary>
        private void AppendContainerPayments(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var arrivalPayments = @object.ArrivalPayments;
            if (arrivalPayments != null)
            {
                for (int i = 0; i < arrivalPayments.Count; ++i)
                {
                    var item = arrivalPayments[i];
                    AppendArrivalPayment(document, parent_node, item);
                }
            }
            var departurePayments = @object.DeparturePayments;
            if (departurePayments != null)
            {
                for (int i = 0; i < departurePayments.Count; ++i)
                {
                    var item = departurePayments[i];
                    AppendDeparturePayment(document, parent_node, item);
                }
            }
        }

        /// <summary>
        /// Builds an arrival PAYMENT: the shared WritePaymentAmount and WritePaymentVat run first,
        /// then currency and code.
        /// </summary>
        private void AppendArrivalPayment(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            var xmlElement = document.CreateElement("PAYMENT");
            WritePaymentAmount(document, xmlElement, @object);
            WritePaymentVat(document, xmlElement, @object);
            AppendArrivalPaymentCurrency(document, xmlElement, @object);
            AppendArrivalPaymentCode(document, xmlElement, @object);
            if ((xmlElement.Attributes == null || xmlElement.Attributes.Count == 0)
            && (xmlElement.ChildNodes == null || xmlElement.ChildNodes.Count == 0)
            && (xmlElement.Value == null || xmlElement.Value.Length == 0))
                return;
            // direction="1" marks arrival, and the departure builder uses "0". It is set after the
            // test, so a payment for which none of the four writers added anything is dropped
            // instead of being emitted with only direction.
            xmlElement.SetAttribute("direction", "1");
            parent_node.AppendChild(xmlElement);
        }

        /// <summary>
        /// Currency.Code goes to currency; a null Currency skips it.
        /// </summary>
        private void AppendArrivalPaymentCurrency(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            if (@object.Currency != null)
            {
                var code = @object.Currency.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("currency");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// The code attribute takes PaymentInfo.SgrCode rather than another code field.
        /// </summary>
        private void AppendArrivalPaymentCode(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            if (@object.PaymentInfo != null)
            {
                var sgrCode = @object.PaymentInfo.SgrCode;
                if (sgrCode != null)
                {
                    var attribute = document.CreateAttribute("code");
                    attribute.Value = sgrCode;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Same shape as AppendArrivalPayment, but it uses the departure currency and code writers
        /// and marks the element with direction="0".
        /// </summary>
        private void AppendDeparturePayment(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            var xmlElement = document.CreateElement("PAYMENT");
            WritePaymentAmount(document, xmlElement, @object);
            WritePaymentVat(document, xmlElement, @object);
            AppendDeparturePaymentCurrency(document, xmlElement, @object);
            AppendDeparturePaymentCode(document, xmlElement, @object);
            if ((xmlElement.Attributes == null || xmlElement.Attributes.Count == 0)
            && (xmlElement.ChildNodes == null || xmlElement.ChildNodes.Count == 0)
            && (xmlElement.Value == null || xmlElement.Value.Length == 0))
                return;
            // Set after the emptiness test for the same reason as the arrival direction marker.
            xmlElement.SetAttribute("direction", "0");
            parent_node.AppendChild(xmlElement);
        }

        /// <summary>
        /// Body matches the arrival currency writer: Currency.Code into currency.
        /// </summary>
        private void AppendDeparturePaymentCurrency(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            if (@object.Currency != null)
            {
                var code = @object.Currency.Code;
                if (code != null)
                {
                    var attribute = document.CreateAttribute("currency");
                    attribute.Value = code;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Body matches the arrival code writer: PaymentInfo.SgrCode into code.
        /// </summary>
        private void AppendDeparturePaymentCode(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            if (@object.PaymentInfo != null)
            {
                var sgrCode = @object.PaymentInfo.SgrCode;
                if (sgrCode != null)
                {
                    var attribute = document.CreateAttribute("code");
                    attribute.Value = sgrCode;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Passes each cargo, in list order, to Write_Cargo with the CONTAINER element as parent; a
        /// null or empty Cargos list adds nothing.
        /// </summary>
        private void AppendContainerCargos(XmlDocument document, XmlElement parent_node, Container @object)
        {
            var cargos = @object.Cargos;
            if (cargos != null)
            {
                for (int i = 0; i < cargos.Count; ++i)
                {
                    var item = cargos[i];
                    Write_Cargo(document, parent_node, item);
                }
            }
        }

        /// <summary>
        /// OrdinalCarriageNumber is formatted with the invariant culture, so wagon_npp does not
        /// vary with the current thread's culture settings.
        /// </summary>
        private void AppendContainerOrdinalCarriageNumber(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.OrdinalCarriageNumber != null)
            {
                XmlAttribute att = document.CreateAttribute("wagon_npp");
                att.Value = @object.OrdinalCarriageNumber.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Requires both RollingStock and VerifiedEmptyWeight. The invariant culture keeps a dot as
        /// the decimal separator, so a weight of 2250.5 would be written as "2250.5" even under a
        /// culture that uses a comma.
        /// </summary>
        private void AppendContainerVerifiedEmptyWeight(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.RollingStock != null && @object.RollingStock.VerifiedEmptyWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("u_tare");
                att.Value = @object.RollingStock.VerifiedEmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// EmptyWeight becomes tare, next to u_tare from the verified weight; each one is written
        /// only when its own value is present.
        /// </summary>
        private void AppendContainerEmptyWeight(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.RollingStock != null && @object.RollingStock.EmptyWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("tare");
                att.Value = @object.RollingStock.EmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// GrossWeight of TypicalContainerCapacityInfo becomes max_weight, formatted with the
        /// invariant culture like the other numeric attributes.
        /// </summary>
        private void AppendContainerGrossWeight(XmlDocument document, XmlElement parent_node, Container @object)
        {
            if (@object.TypicalContainerCapacityInfo != null && @object.TypicalContainerCapacityInfo.GrossWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("max_weight");
                att.Value = @object.TypicalContainerCapacityInfo.GrossWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }
    }
}
