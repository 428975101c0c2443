/*
 * Builds the XML for a wagon's nested data by copying fields of domain objects into attributes of
 * elements created on one shared XmlDocument. Wagon-level writers put attributes straight onto the
 * element they are given. The forward document, its REVIEWED part, the RELOAD block, each payment
 * and each cargo each get their own element, filled by a fixed sequence of per-field writers. Each
 * field writer shown here skips a null value, and any null object on the path to it, so absent
 * data leaves no attribute. A container element is appended to its parent only if filling gave it
 * attributes or children, and the order of the writer calls sets the order of attributes in the
 * output.
 */
using System.Collections.Generic;
using System.Xml;
using LordaLia.WebOffice.Dom;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Writes num_ref onto the element passed in when the wagon has a refrigerator section
        /// number. Only null is tested, so an empty string still produces num_ref="" rather than
        /// being skipped.
        /// </summary>
        private void WagonPropertiesFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string refrigeratorSectionNumber = @object.RefrigeratorSectionNumber;
            if (refrigeratorSectionNumber != null)
            {
                XmlAttribute numReffAttribute = document.CreateAttribute("num_ref");
                numReffAttribute.Value = refrigeratorSectionNumber;
                parent_node.Attributes.Append(numReffAttribute);
            }
        }

        /// <summary>
        /// Same pattern as num_ref: tank_type is copied verbatim from TankKindName and left out
        /// only when that value is null.
        /// </summary>
        private void WagonTankTypeFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string tankKindName = @object.TankKindName;
            if (tankKindName != null)
            {
                XmlAttribute tankTypeAttribute = document.CreateAttribute("tank_type");
                tankTypeAttribute.Value = tankKindName;
                parent_node.Attributes.Append(tankTypeAttribute);
            }
        }

        /// <summary>
        /// Puts wagon_num on the element passed in from Wagon.Number. The RELOAD block writes its
        /// own wagon_num from Reload.WagonNumber, so the two attributes sit on different elements
        /// and can carry different values.
        /// </summary>
        private void WagonWagonNumberFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string number = @object.Number;
            if (number != null)
            {
                XmlAttribute wagonNumAttribute = document.CreateAttribute("wagon_num");
                wagonNumAttribute.Value = number;
                parent_node.Attributes.Append(wagonNumAttribute);
            }
        }

        /// <summary>
        /// Adds nothing when the wagon has no forward document. Otherwise
        /// ForwardDocFormattingProcess may add a FORWARD_DOC child under parent_node, rather than
        /// attributes on parent_node itself.
        /// </summary>
        private void ReportFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            ForwardDoc forwardDoc = @object.ForwardDoc;
            if (forwardDoc != null)
            {
                this.ForwardDocFormattingProcess(document, parent_node, forwardDoc);
            }
        }

        private void ForwardDocFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            // The element is created detached and filled first, so nothing reaches parent_node
            // until the emptiness check below has passed.
            XmlElement element = document.CreateElement("FORWARD_DOC");
            // Each of the seven act_* writers rereads @object.Act and null-checks it on its own. A
            // null Act therefore skips all of them, while the doc_* writers further down still
            // run.
            this.ForwardDocActReasonFormattingProcess(document, element, @object);
            this.ForwardDocActCarrierNameFormattingProcess(document, element, @object);
            this.ForwardDocActCarrierCodeFormattingProcess(document, element, @object);
            this.ForwardDocActAdmFormattingProcess(document, element, @object);
            this.ForwardDocActEmrFormattingProcess(document, element, @object);
            this.ForwardDocActDateFormattingProcess(document, element, @object);
            this.ForwardDocActNumFormattingProcess(document, element, @object);
            // From here on the values come from ForwardDoc itself, so they are written whether or
            // not an Act is present.
            this.ForwardDocStatusFormattingProcess(document, element, @object);
            this.ForwardDocIdentFormattingProcess(document, element, @object);
            this.ForwardDocDateFormattingProcess(document, element, @object);
            this.ForwardDocNumFormattingProcess(document, element, @object);
            // Runs last, so REVIEWED is added after all FORWARD_DOC attributes. A non-empty
            // REVIEWED child also counts in the check below and keeps FORWARD_DOC even when every
            // attribute on it is absent.
            this.ForwardDocReviewedFormattingProcess(document, element, @object);
            // Drops the element when it has neither attributes nor child nodes. XmlElement.Value
            // is null for elements, so the third term always yields 0 and the decision rests on
            // the two counts. Example: a ForwardDoc with a null Act, null strings and a null
            // Reviewed produces no FORWARD_DOC element at all.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            // Appending only after the check keeps empty FORWARD_DOC elements out of the tree
            // entirely, instead of adding them and removing them afterwards.
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// Strings are stored unchanged; the XmlDocument escapes characters such as ampersands or
        /// quotes when the document is written out, so no escaping is needed here.
        /// </summary>
        private void ForwardDocActReasonFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                string actReason = act.Reason;
                if (actReason != null)
                {
                    XmlAttribute actReasonAttribute = document.CreateAttribute("act_reason");
                    actReasonAttribute.Value = actReason;
                    parent_node.Attributes.Append(actReasonAttribute);
                }
            }
        }

        /// <summary>
        /// Same two-step null check as act_reason: Act first, then CarrierName.
        /// </summary>
        private void ForwardDocActCarrierNameFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                string carrierName = act.CarrierName;
                if (carrierName != null)
                {
                    XmlAttribute actCarrierNameAttribute = document.CreateAttribute("act_carrier_name");
                    actCarrierNameAttribute.Value = carrierName;
                    parent_node.Attributes.Append(actCarrierNameAttribute);
                }
            }
        }

        /// <summary>
        /// Same two-step null check again. act_carrier_code and act_carrier_name are independent,
        /// so either can appear without the other.
        /// </summary>
        private void ForwardDocActCarrierCodeFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                string carrierCode = act.CarrierCode;
                if (carrierCode != null)
                {
                    XmlAttribute actCarrierCodeAttribute = document.CreateAttribute("act_carrier_code");
                    actCarrierCodeAttribute.Value = carrierCode;
                    parent_node.Attributes.Append(actCarrierCodeAttribute);
                }
            }
        }

        /// <summary>
        /// Walks Act, then Station, then RailwayAdministration, then Code, stopping silently at the
        /// first null link. act_adm appears only when the whole chain is present.
        /// </summary>
        private void ForwardDocActAdmFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                LordaLia.WebOffice.Dom.Nsi.Station station = act.Station;
                if (station != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = station.RailwayAdministration;
                    if (railwayAdministration != null)
                    {
                        string code = railwayAdministration.Code;
                        if (code != null)
                        {
                            XmlAttribute actAdmAttribute = document.CreateAttribute("act_adm");
                            actAdmAttribute.Value = code;
                            parent_node.Attributes.Append(actAdmAttribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the same Act.Station as act_adm but needs only its EsrCode. A station with no
        /// RailwayAdministration therefore still gets act_emr while act_adm is left out.
        /// </summary>
        private void ForwardDocActEmrFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                LordaLia.WebOffice.Dom.Nsi.Station station = act.Station;
                if (station != null)
                {
                    string esrCode = station.EsrCode;
                    if (esrCode != null)
                    {
                        XmlAttribute actEmrAttribute = document.CreateAttribute("act_emr");
                        actEmrAttribute.Value = esrCode;
                        parent_node.Attributes.Append(actEmrAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// Act.Date is a string and is copied verbatim. No parsing or reformatting happens here, so
        /// the stored text sets the format seen in the output.
        /// </summary>
        private void ForwardDocActDateFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                string date = act.Date;
                if (date != null)
                {
                    XmlAttribute actDateAttribute = document.CreateAttribute("act_date");
                    actDateAttribute.Value = date;
                    parent_node.Attributes.Append(actDateAttribute);
                }
            }
        }

        /// <summary>
        /// act_num comes from Act.Number and is separate from doc_num, which
        /// ForwardDocNumFormattingProcess reads from ForwardDoc.Number.
        /// </summary>
        private void ForwardDocActNumFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Act act = @object.Act;
            if (act != null)
            {
                string number = act.Number;
                if (number != null)
                {
                    XmlAttribute actNumAttribute = document.CreateAttribute("act_num");
                    actNumAttribute.Value = number;
                    parent_node.Attributes.Append(actNumAttribute);
                }
            }
        }

        /// <summary>
        /// doc_status is copied as-is from ForwardDoc.Status. An empty string still counts as
        /// present and keeps FORWARD_DOC from being dropped.
        /// </summary>
        private void ForwardDocStatusFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            string status = @object.Status;
            if (status != null)
            {
                XmlAttribute docStatusAttribute = document.CreateAttribute("doc_status");
                docStatusAttribute.Value = status;
                parent_node.Attributes.Append(docStatusAttribute);
            }
        }

        /// <summary>
        /// doc_ident follows the same null-only rule as the other doc_* attributes.
        /// </summary>
        private void ForwardDocIdentFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            string ident = @object.Ident;
            if (ident != null)
            {
                XmlAttribute docIdentAttribute = document.CreateAttribute("doc_ident");
                docIdentAttribute.Value = ident;
                parent_node.Attributes.Append(docIdentAttribute);
            }
        }

        /// <summary>
        /// doc_date reads ForwardDoc.Date, not Act.Date, so act_date and doc_date can differ or
        /// appear independently.
        /// </summary>
        private void ForwardDocDateFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            string date = @object.Date;
            if (date != null)
            {
                XmlAttribute docDateAttribute = document.CreateAttribute("doc_date");
                docDateAttribute.Value = date;
                parent_node.Attributes.Append(docDateAttribute);
            }
        }

        /// <summary>
        /// doc_num is ForwardDoc.Number; compare act_num, which comes from the nested Act.
        /// </summary>
        private void ForwardDocNumFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            string number = @object.Number;
            if (number != null)
            {
                XmlAttribute docNumAttribute = document.CreateAttribute("doc_num");
                docNumAttribute.Value = number;
                parent_node.Attributes.Append(docNumAttribute);
            }
        }

        /// <summary>
        /// Passes the FORWARD_DOC element down as the parent, so REVIEWED nests inside it. A null
        /// Reviewed adds no child, and FORWARD_DOC then survives only through its own attributes.
        /// </summary>
        private void ForwardDocReviewedFormattingProcess(XmlDocument document, XmlElement parent_node, ForwardDoc @object)
        {
            Reviewed reviewed = @object.Reviewed;
            if (reviewed != null)
            {
                this.ReviewedFormattingProcess(document, parent_node, reviewed);
            }
        }

        /// <summary>
        /// Builds REVIEWED from sixteen string fields, in the fixed order of the calls below. Each
        /// field is written only when it is non-null, and an all-null Reviewed is discarded by the
        /// check at the end.
        /// </summary>
        private void ReviewedFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            // Created detached, like FORWARD_DOC, so an empty REVIEWED never touches the parent.
            XmlElement element = document.CreateElement("REVIEWED");
            this.ReviewedDeliveryDateFormattingProcess(document, element, @object);
            this.ReviewedArrivalDateFormattingProcess(document, element, @object);
            this.ReviewedENotificationFormattingProcess(document, element, @object);
            this.ReviewedUncreditDateFormattingProcess(document, element, @object);
            this.ReviewedUncreditCashierFormattingProcess(document, element, @object);
            this.ReviewedDateSignFormattingProcess(document, element, @object);
            this.ReviewedSignerFormattingProcess(document, element, @object);
            this.ReviewedApartmentFormattingProcess(document, element, @object);
            this.ReviewedHouseFormattingProcess(document, element, @object);
            this.ReviewedStreetFormattingProcess(document, element, @object);
            this.ReviewedCityFormattingProcess(document, element, @object);
            this.ReviewedPassportNumberFormattingProcess(document, element, @object);
            this.ReviewedPassportSeriaFormattingProcess(document, element, @object);
            this.ReviewedWarrantDateFormattingProcess(document, element, @object);
            this.ReviewedWarrantNumberFormattingProcess(document, element, @object);
            this.ReviewedWarrantTypeFormattingProcess(document, element, @object);
            // REVIEWED has no child writers, so here only its attributes can keep it. Example: a
            // Reviewed with only Signer set yields a REVIEWED element with a single signer
            // attribute.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// delivery_date is copied verbatim; like every date here it is a string, not a parsed
        /// date.
        /// </summary>
        private void ReviewedDeliveryDateFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string deliveryDate = @object.DeliveryDate;
            if (deliveryDate != null)
            {
                XmlAttribute deliveryDateAttribute = document.CreateAttribute("delivery_date");
                deliveryDateAttribute.Value = deliveryDate;
                parent_node.Attributes.Append(deliveryDateAttribute);
            }
        }

        /// <summary>
        /// arrival_date follows the same null-only rule as delivery_date.
        /// </summary>
        private void ReviewedArrivalDateFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string arrivalDate = @object.ArrivalDate;
            if (arrivalDate != null)
            {
                XmlAttribute arrivalDateAttribute = document.CreateAttribute("arrival_date");
                arrivalDateAttribute.Value = arrivalDate;
                parent_node.Attributes.Append(arrivalDateAttribute);
            }
        }

        /// <summary>
        /// Writes the ENotification value under the lower-case attribute name enotification.
        /// </summary>
        private void ReviewedENotificationFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string eNotification = @object.ENotification;
            if (eNotification != null)
            {
                XmlAttribute enotificationAttribute = document.CreateAttribute("enotification");
                enotificationAttribute.Value = eNotification;
                parent_node.Attributes.Append(enotificationAttribute);
            }
        }

        /// <summary>
        /// uncredit_date and uncredit_cashier are written independently; having one does not
        /// require the other.
        /// </summary>
        private void ReviewedUncreditDateFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string uncreditDate = @object.UncreditDate;
            if (uncreditDate != null)
            {
                XmlAttribute uncreditDateAttribute = document.CreateAttribute("uncredit_date");
                uncreditDateAttribute.Value = uncreditDate;
                parent_node.Attributes.Append(uncreditDateAttribute);
            }
        }

        /// <summary>
        /// A null UncreditCashier leaves the attribute out and does not affect the uncredit_date
        /// attribute.
        /// </summary>
        private void ReviewedUncreditCashierFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string uncreditCashier = @object.UncreditCashier;
            if (uncreditCashier != null)
            {
                XmlAttribute uncreditCashierAttribute = document.CreateAttribute("uncredit_cashier");
                uncreditCashierAttribute.Value = uncreditCashier;
                parent_node.Attributes.Append(uncreditCashierAttribute);
            }
        }

        /// <summary>
        /// date_sign and signer are separate attributes and each is checked for null on its own.
        /// </summary>
        private void ReviewedDateSignFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string dateSign = @object.DateSign;
            if (dateSign != null)
            {
                XmlAttribute dateSignAttribute = document.CreateAttribute("date_sign");
                dateSignAttribute.Value = dateSign;
                parent_node.Attributes.Append(dateSignAttribute);
            }
        }

        /// <summary>
        /// The signer text goes in unchanged, with only the usual XML escaping at output time.
        /// </summary>
        private void ReviewedSignerFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string signer = @object.Signer;
            if (signer != null)
            {
                XmlAttribute signerAttribute = document.CreateAttribute("signer");
                signerAttribute.Value = signer;
                parent_node.Attributes.Append(signerAttribute);
            }
        }

        /// <summary>
        /// Reads the property named Appartment and writes it under the attribute name apartam.
        /// These names differ, so a search for one will not find the other.
        /// </summary>
        private void ReviewedApartmentFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string apartment = @object.Appartment;
            if (apartment != null)
            {
                XmlAttribute apartamAttribute = document.CreateAttribute("apartam");
                apartamAttribute.Value = apartment;
                parent_node.Attributes.Append(apartamAttribute);
            }
        }

        /// <summary>
        /// house, street and city are separate attributes. Any subset of them may appear, depending
        /// on which values are non-null.
        /// </summary>
        private void ReviewedHouseFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string house = @object.House;
            if (house != null)
            {
                XmlAttribute houseAttribute = document.CreateAttribute("house");
                houseAttribute.Value = house;
                parent_node.Attributes.Append(houseAttribute);
            }
        }

        /// <summary>
        /// street is written after house and before city because of the call order in
        /// ReviewedFormattingProcess.
        /// </summary>
        private void ReviewedStreetFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string street = @object.Street;
            if (street != null)
            {
                XmlAttribute streetAttribute = document.CreateAttribute("street");
                streetAttribute.Value = street;
                parent_node.Attributes.Append(streetAttribute);
            }
        }

        /// <summary>
        /// city is copied verbatim and omitted only when null.
        /// </summary>
        private void ReviewedCityFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string city = @object.City;
            if (city != null)
            {
                XmlAttribute cityAttribute = document.CreateAttribute("city");
                cityAttribute.Value = city;
                parent_node.Attributes.Append(cityAttribute);
            }
        }

        /// <summary>
        /// passp_num comes before passp_ser in the output because ReviewedFormattingProcess calls
        /// the number writer first.
        /// </summary>
        private void ReviewedPassportNumberFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string passportNumber = @object.PassportNumber;
            if (passportNumber != null)
            {
                XmlAttribute passpNumAttribute = document.CreateAttribute("passp_num");
                passpNumAttribute.Value = passportNumber;
                parent_node.Attributes.Append(passpNumAttribute);
            }
        }

        /// <summary>
        /// passp_ser is written from PassportSeria and checked independently of passp_num.
        /// </summary>
        private void ReviewedPassportSeriaFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string passportSeria = @object.PassportSeria;
            if (passportSeria != null)
            {
                XmlAttribute passpSerAttribute = document.CreateAttribute("passp_ser");
                passpSerAttribute.Value = passportSeria;
                parent_node.Attributes.Append(passpSerAttribute);
            }
        }

        /// <summary>
        /// warrant_date, warrant_num and warrant_type are three independent attributes. A partly
        /// filled warrant produces just the attributes that are non-null.
        /// </summary>
        private void ReviewedWarrantDateFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string warrantDate = @object.WarrantDate;
            if (warrantDate != null)
            {
                XmlAttribute warrantDateAttribute = document.CreateAttribute("warrant_date");
                warrantDateAttribute.Value = warrantDate;
                parent_node.Attributes.Append(warrantDateAttribute);
            }
        }

        /// <summary>
        /// warrant_num comes from WarrantNumber, copied as text.
        /// </summary>
        private void ReviewedWarrantNumberFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string warrantNumber = @object.WarrantNumber;
            if (warrantNumber != null)
            {
                XmlAttribute warrantNumAttribute = document.CreateAttribute("warrant_num");
                warrantNumAttribute.Value = warrantNumber;
                parent_node.Attributes.Append(warrantNumAttribute);
            }
        }

        /// <summary>
        /// warrant_type is the last REVIEWED attribute, since its writer is the final call before
        /// the emptiness check.
        /// </summary>
        private void ReviewedWarrantTypeFormattingProcess(XmlDocument document, XmlElement parent_node, Reviewed @object)
        {
            string warrantType = @object.WarrantType;
            if (warrantType != null)
            {
                XmlAttribute warrantTypeAttribute = document.CreateAttribute("warrant_type");
                warrantTypeAttribute.Value = warrantType;
                parent_node.Attributes.Append(warrantTypeAttribute);
            }
        }

        /// <summary>
        /// Works like ReportFormattingProcess: a null Reload adds nothing, otherwise a RELOAD child
        /// may be added under parent_node.
        /// </summary>
        private void WagonReloadFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            Reload reload = @object.Reload;
            if (reload != null)
            {
                this.ReloadFormattingProcess(document, parent_node, reload);
            }
        }

        /// <summary>
        /// Mixes three kinds of writer: plain strings, codes taken from reference objects, and
        /// numbers formatted with the invariant culture. The call order below sets the attribute
        /// order in the output.
        /// </summary>
        private void ReloadFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            XmlElement element = document.CreateElement("RELOAD");
            // rod and property both come from Reload.RollingStock, and so do tare and max_weight;
            // each writer checks RollingStock for null separately.
            this.ReloadRollingStockInfoFormattingProcess(document, element, @object);
            this.ReloadOwnerKindInfoFormattingProcess(document, element, @object);
            // The numeric writers sit between the string writers, so tare and max_weight come
            // right after property and before rw_smgs_owner in the output.
            this.WriteReloadEmptyWeight(document, element, @object);
            this.WriteReloadCarryingCapacity(document, element, @object);
            this.ReloadRailwaySmgsOwnerFormattingProcess(document, element, @object);
            this.ReloadRailwayOwnerFormattingProcess(document, element, @object);
            this.ReloadOwnerCompanyNameFormattingProcess(document, element, @object);
            this.ReloadOwnerCompanyCodeFormattingProcess(document, element, @object);
            this.ReloadStationFormattingProcess(document, element, @object);
            this.ReloadUseAsKindInfoFormattingProcess(document, element, @object);
            this.ReloadWeightFormattingProcess(document, element, @object);
            // tech_norm is placed between rw_weight and axis purely by this call position.
            this.WriteReloadTechnicalNorm(document, element, @object);
            this.ReloadAxesCountFormattingProcess(document, element, @object);
            this.ReloadWagonNumberFormattingProcess(document, element, @object);
            // Same drop rule as the other containers. Example: a Reload whose fields are all null,
            // with a null RollingStock, yields no RELOAD element.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// rod is Reload.RollingStock.RollingStockInfo.Code. A rolling stock without info leaves
        /// rod out, while tare and max_weight from the same RollingStock can still be written.
        /// </summary>
        private void ReloadRollingStockInfoFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            RollingStock rollingStock = @object.RollingStock;
            if (rollingStock != null)
            {
                LordaLia.WebOffice.Dom.Nsi.RollingStockInfo rollingStockInfo = rollingStock.RollingStockInfo;
                if (rollingStockInfo != null)
                {
                    string code = rollingStockInfo.Code;
                    if (code != null)
                    {
                        XmlAttribute rodAttribute = document.CreateAttribute("rod");
                        rodAttribute.Value = code;
                        parent_node.Attributes.Append(rodAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// property is taken from RollingStock.OwnerKindInfo.Code. It needs three non-null links
        /// and is independent of rod.
        /// </summary>
        private void ReloadOwnerKindInfoFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            RollingStock rollingStock = @object.RollingStock;
            if (rollingStock != null)
            {
                LordaLia.WebOffice.Dom.Nsi.OwnerKindInfo ownerKindInfo = rollingStock.OwnerKindInfo;
                if (ownerKindInfo != null)
                {
                    string code = ownerKindInfo.Code;
                    if (code != null)
                    {
                        XmlAttribute propertyAttribute = document.CreateAttribute("property");
                        propertyAttribute.Value = code;
                        parent_node.Attributes.Append(propertyAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// rw_smgs_owner and rw_owner come from two separate reference objects on Reload, so either
        /// can appear without the other.
        /// </summary>
        private void ReloadRailwaySmgsOwnerFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs = @object.RailwaySmgs;
            if (railwaySmgs != null)
            {
                string code = railwaySmgs.Code;
                if (code != null)
                {
                    XmlAttribute rwSmgsOwnerAttribute = document.CreateAttribute("rw_smgs_owner");
                    rwSmgsOwnerAttribute.Value = code;
                    parent_node.Attributes.Append(rwSmgsOwnerAttribute);
                }
            }
        }

        /// <summary>
        /// rw_owner uses the RailwayAdministration code held directly on Reload, not the one
        /// reached through a station.
        /// </summary>
        private void ReloadRailwayOwnerFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = @object.RailwayAdministration;
            if (railwayAdministration != null)
            {
                string code = railwayAdministration.Code;
                if (code != null)
                {
                    XmlAttribute rwOwnerAttribute = document.CreateAttribute("rw_owner");
                    rwOwnerAttribute.Value = code;
                    parent_node.Attributes.Append(rwOwnerAttribute);
                }
            }
        }

        /// <summary>
        /// name_firm_owner and code_firm_owner are plain strings on Reload and are checked
        /// separately.
        /// </summary>
        private void ReloadOwnerCompanyNameFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            string ownerCompanyName = @object.OwnerCompanyName;
            if (ownerCompanyName != null)
            {
                XmlAttribute nameFirmOwnerAttribute = document.CreateAttribute("name_firm_owner");
                nameFirmOwnerAttribute.Value = ownerCompanyName;
                parent_node.Attributes.Append(nameFirmOwnerAttribute);
            }
        }

        /// <summary>
        /// code_firm_owner is copied verbatim from OwnerCompanyCode.
        /// </summary>
        private void ReloadOwnerCompanyCodeFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            string ownerCompanyCode = @object.OwnerCompanyCode;
            if (ownerCompanyCode != null)
            {
                XmlAttribute codeFirmOwnerAttribute = document.CreateAttribute("code_firm_owner");
                codeFirmOwnerAttribute.Value = ownerCompanyCode;
                parent_node.Attributes.Append(codeFirmOwnerAttribute);
            }
        }

        /// <summary>
        /// stn is the station's EsrCode, the same kind of value as act_emr but taken from
        /// Reload.Station instead of the act's station.
        /// </summary>
        private void ReloadStationFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string esrCode = station.EsrCode;
                if (esrCode != null)
                {
                    XmlAttribute stnAttribute = document.CreateAttribute("stn");
                    stnAttribute.Value = esrCode;
                    parent_node.Attributes.Append(stnAttribute);
                }
            }
        }

        /// <summary>
        /// use_as is written only when both UseAsKindInfo and its Code are non-null.
        /// </summary>
        private void ReloadUseAsKindInfoFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            LordaLia.WebOffice.Dom.Nsi.UseAsKindInfo useAsKindInfo = @object.UseAsKindInfo;
            if (useAsKindInfo != null)
            {
                string code = useAsKindInfo.Code;
                if (code != null)
                {
                    XmlAttribute useAsAttribute = document.CreateAttribute("use_as");
                    useAsAttribute.Value = code;
                    parent_node.Attributes.Append(useAsAttribute);
                }
            }
        }

        /// <summary>
        /// rw_weight is a string copied unchanged. Unlike tare, max_weight and tech_norm, it gets
        /// no number formatting, so its text decides the decimal separator.
        /// </summary>
        private void ReloadWeightFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            string weight = @object.Weight;
            if (weight != null)
            {
                XmlAttribute rwWeightAttribute = document.CreateAttribute("rw_weight");
                rwWeightAttribute.Value = weight;
                parent_node.Attributes.Append(rwWeightAttribute);
            }
        }

        /// <summary>
        /// axis is taken from AxesCount as text and is not validated as a number here.
        /// </summary>
        private void ReloadAxesCountFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            string axesCount = @object.AxesCount;
            if (axesCount != null)
            {
                XmlAttribute axisAttribute = document.CreateAttribute("axis");
                axisAttribute.Value = axesCount;
                parent_node.Attributes.Append(axisAttribute);
            }
        }

        /// <summary>
        /// This wagon_num goes on RELOAD from Reload.WagonNumber and is independent of the
        /// wagon-level wagon_num.
        /// </summary>
        private void ReloadWagonNumberFormattingProcess(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            string wagonNumber = @object.WagonNumber;
            if (wagonNumber != null)
            {
                XmlAttribute wagonNumAttribute = document.CreateAttribute("wagon_num");
                wagonNumAttribute.Value = wagonNumber;
                parent_node.Attributes.Append(wagonNumAttribute);
            }
        }

        /// <summary>
        /// Writes all arrival payments before any departure payment, each as its own PAYMENT child
        /// of parent_node. A null list is skipped and an empty list adds nothing. Example: two
        /// arrival payments and one departure payment give up to three PAYMENT elements, the first
        /// two with direction="1" and the last with direction="0".
        /// </summary>
        private void PaymentsFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            List<Payment> arrivalPayments = @object.ArrivalPayments;
            if (arrivalPayments != null)
            {
                for (int i = 0; i < arrivalPayments.Count; ++i)
                {
                    Payment payment = arrivalPayments[i];
                    // Arrival payments go through the writer that stamps direction "1".
                    this.IncomingPaymentFormattingProcess(document, parent_node, payment);
                }
            }
            // Checked separately from the arrival list, so a null arrival list does not stop
            // departure payments from being written.
            List<Payment> departurePayments = @object.DeparturePayments;
            if (departurePayments != null)
            {
                for (int i = 0; i < departurePayments.Count; ++i)
                {
                    Payment payment = departurePayments[i];
                    // Departure payments go through the writer that stamps direction "0".
                    this.InvoicePaymentFormattingProcess(document, parent_node, payment);
                }
            }
        }

        /// <summary>
        /// The two PAYMENT writers share the amount and VAT writers and differ only in the
        /// direction value they stamp.
        /// </summary>
        private void IncomingPaymentFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            XmlElement element = document.CreateElement("PAYMENT");
            this.WritePaymentAmount(document, element, @object);
            this.WritePaymentVat(document, element, @object);
            this.IncomingPaymentCurrencyFormattingProcess(document, element, @object);
            this.IncomingPaymentCodeFormattingProcess(document, element, @object);
            // The check runs before direction is set, so direction alone cannot keep a payment
            // whose amount, VAT, currency and code are all absent.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            // SetAttribute adds direction after the other attributes, so it is the last attribute
            // on the element; "1" marks payments from ArrivalPayments.
            element.SetAttribute("direction", "1");
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// currency is Currency.Code and is written only when both the Currency object and its Code
        /// are non-null.
        /// </summary>
        private void IncomingPaymentCurrencyFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Currency currency = @object.Currency;
            if (currency != null)
            {
                string code = currency.Code;
                if (code != null)
                {
                    XmlAttribute currencyAttribute = document.CreateAttribute("currency");
                    currencyAttribute.Value = code;
                    parent_node.Attributes.Append(currencyAttribute);
                }
            }
        }

        /// <summary>
        /// The code attribute takes PaymentInfo.SgrCode. A PaymentInfo without SgrCode leaves code
        /// out.
        /// </summary>
        private void IncomingPaymentCodeFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            LordaLia.WebOffice.Dom.Nsi.PaymentInfo paymentInfo = @object.PaymentInfo;
            if (paymentInfo != null)
            {
                string sgrCode = paymentInfo.SgrCode;
                if (sgrCode != null)
                {
                    XmlAttribute codeAttribute = document.CreateAttribute("code");
                    codeAttribute.Value = sgrCode;
                    parent_node.Attributes.Append(codeAttribute);
                }
            }
        }

        /// <summary>
        /// Identical to IncomingPaymentFormattingProcess apart from the direction value set after
        /// the emptiness check.
        /// </summary>
        private void InvoicePaymentFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            XmlElement element = document.CreateElement("PAYMENT");
            this.WritePaymentAmount(document, element, @object);
            this.WritePaymentVat(document, element, @object);
            this.InvoicePaymentCurrencyFormattingProcess(document, element, @object);
            this.InvoicePaymentCodeFormattingProcess(document, element, @object);
            // As on the arrival side, an otherwise empty payment is dropped before direction could
            // make it look non-empty.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            // "0" marks payments that came from DeparturePayments.
            element.SetAttribute("direction", "0");
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// Same lookup as the arrival currency writer: Currency, then Code, each null-checked.
        /// </summary>
        private void InvoicePaymentCurrencyFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Currency currency = @object.Currency;
            if (currency != null)
            {
                string code = currency.Code;
                if (code != null)
                {
                    XmlAttribute currencyAttribute = document.CreateAttribute("currency");
                    currencyAttribute.Value = code;
                    parent_node.Attributes.Append(currencyAttribute);
                }
            }
        }

        /// <summary>
        /// Same SgrCode source as the arrival code writer.
        /// </summary>
        private void InvoicePaymentCodeFormattingProcess(XmlDocument document, XmlElement parent_node, Payment @object)
        {
            LordaLia.WebOffice.Dom.Nsi.PaymentInfo paymentInfo = @object.PaymentInfo;
            if (paymentInfo != null)
            {
                string sgrCode = paymentInfo.SgrCode;
                if (sgrCode != null)
                {
                    XmlAttribute codeAttribute = document.CreateAttribute("code");
                    codeAttribute.Value = sgrCode;
                    parent_node.Attributes.Append(codeAttribute);
                }
            }
        }

        /// <summary>
        /// Each cargo becomes a separate CARGO child in list order. A null list is skipped and an
        /// empty list adds nothing.
        /// </summary>
        private void CargosFormattingProcess(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            List<Cargo> cargos = @object.Cargos;
            if (cargos != null)
            {
                for (int i = 0; i < cargos.Count; ++i)
                {
                    Cargo cargo = cargos[i];
                    this.CargoFormattingProcess(document, parent_node, cargo);
                }
            }
        }

        /// <summary>
        /// Builds one CARGO element from a long fixed sequence of attribute writers whose call
        /// order decides the attribute order in the output. A cargo that yields nothing is dropped
        /// by the check at the end.
        /// </summary>
        private void CargoFormattingProcess(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            XmlElement element = document.CreateElement("CARGO");
            this.WriteCargoIsCardAttached(document, element, @object);
            this.AddXmlAttributesDanger(document, element, @object);
            this.AddXmlAttributesDangerPackGroup(document, element, @object);
            this.AddXmlAttributesDangerSigns(document, element, @object);
            this.AddXmlAttributesDangerCode(document, element, @object);
            this.AddXmlAttributesDangerText(document, element, @object);
            this.AddXmlAttributesDangerInsurName(document, element, @object);
            this.AddXmlAttributes(document, element, @object);
            this.AddXmlAttributesDangerInsurDate(document, element, @object);
            this.AddXmlAttributesDangerInsurCont(document, element, @object);
            this.AddXmlAttributesDangerCrashCard(document, element, @object);
            this.AddXmlAttributesDangerUnCode(document, element, @object);
            this.AddXmlAttributesDangerDangSubcls(document, element, @object);
            this.AddXmlAttributesDangerDangCls(document, element, @object);
            this.AddXmlAttributesCargo(document, element, @object);
            this.AddXmlAttributesCargoPacketCount(document, element, @object);
            this.WriteCargoInPackets(document, element, @object);
            this.AddXmlAttributesCargoDensity20deg(document, element, @object);
            this.AddXmlAttributesCargoBallast(document, element, @object);
            this.AddXmlAttributesCargoWaterlevel(document, element, @object);
            this.AddXmlAttributesCargoDensity(document, element, @object);
            this.AddXmlAttributesCargoTemperature(document, element, @object);
            this.AddXmlAttributesCargoTankLevel(document, element, @object);
            this.AddXmlAttributesCargoSizeOverage(document, element, @object);
            this.AddXmlAttributesCargoSizeOverageCargo(document, element, @object);
            this.AddXmlAttributesCargoPackId(document, element, @object);
            this.AddXmlAttributesCargoNhmNameDe(document, element, @object);
            this.AddXmlAttributesCargoNhmName(document, element, @object);
            this.AddXmlAttributesCargoNhmId(document, element, @object);
            this.AddXmlAttributesCargoGngName(document, element, @object);
            this.AddXmlAttributesCargoGngId(document, element, @object);
            this.AddXmlAttributesCargoCgName(document, element, @object);
            this.AddXmlAttributesCargoCgId(document, element, @object);
            this.WriteCargoCalculationalWeight(document, element, @object);
            this.WriteCargoWeight(document, element, @object);
            this.WriteCargoPlacesCount(document, element, @object);
            // Same drop rule: a CARGO element stays only if at least one writer added an attribute
            // or child.
            if ((element.Attributes?.Count ?? 0) == 0 && (element.ChildNodes?.Count ?? 0) == 0 && (element.Value?.Length ?? 0) == 0)
            {
                return;
            }
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// Shared by both RELOAD writers.
        /// </summary>
        private void WriteReloadEmptyWeight(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            // RollingStock is tested first so the EmptyWeight check never reads through a null
            // RollingStock. Both must be present for tare to be written.
            if (@object.RollingStock != null && @object.RollingStock.EmptyWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("tare");
                // The invariant culture fixes the decimal separator as a dot, so 23.5 is written
                // as "23.5" even where the thread culture would give "23,5".
                att.Value = @object.RollingStock.EmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteReloadCarryingCapacity(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            // Uses the same RollingStock as tare, but its own null check on CarryingCapacity, so
            // either of the two attributes can appear alone.
            if (@object.RollingStock != null && @object.RollingStock.CarryingCapacity != null)
            {
                XmlAttribute att = document.CreateAttribute("max_weight");
                // Formatted the same invariant way as tare, so readers of the XML see a consistent
                // number format.
                att.Value = @object.RollingStock.CarryingCapacity.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteReloadTechnicalNorm(XmlDocument document, XmlElement parent_node, Reload @object)
        {
            // TechnicalNorm is read straight from Reload rather than from RollingStock, so
            // tech_norm does not depend on RollingStock being present.
            if (@object.TechnicalNorm != null)
            {
                XmlAttribute att = document.CreateAttribute("tech_norm");
                // Invariant formatting again, keeping tech_norm in the same number format as tare
                // and max_weight.
                att.Value = @object.TechnicalNorm.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }
    }
}
