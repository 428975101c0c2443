/*
 * Builds part of an XML form of a consignment document on an element the caller supplies, using
 * the given XmlDocument to create every attribute and element. Each AddAttr method follows one
 * null-checked path to a string and appends one named attribute holding that string. The path
 * starts at ConsignmentDocumentData, its Consignment content, a PayInfo, or a code-info object
 * such as SpeedKindInfo. The two AddElement overloads build PAY_INFO and SPECIAL_COND on a
 * detached element, fill it through their own writers, and attach it only when something was
 * written. Output order follows call order, and every method reads its data object without
 * checking it for null.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using LordaLia.WebOffice.Dom;
    using LordaLia.WebOffice.Dom.Core;
    using LordaLia.WebOffice.Dom.Nsi;

    public partial class SgrSerializer
    {
        /// <summary>
        /// Each AddAttr method writes at most one attribute onto parent_node. It checks every
        /// step of the path from Content to the value for null, and stays silent when any of them
        /// is missing. An empty string is not null, so it still produces an attribute with an empty
        /// value.
        /// </summary>
        private void AddAttrNumOld(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // @object itself is dereferenced without a check, so a null argument throws
            // NullReferenceException here; the same holds for every writer in this class.
            Consignment content = @object.Content;
            if (content != null)
            {
                // The number is read from ReaddressationInfo rather than from Content, so a
                // consignment without readdressing data writes no num_old even when its own
                // DocumentNumber is set.
                ReaddressationInfo readdressationInfo = content.ReaddressationInfo;
                if (readdressationInfo != null)
                {
                    string value = readdressationInfo.DocumentNumber;
                    if (value != null)
                    {
                        // num_old holds the number of the document before readdressing. It is kept
                        // apart from "num", which AddAttrNum writes from Content.DocumentNumber.
                        XmlAttribute attribute = document.CreateAttribute("num_old");
                        // Value is stored as plain text; characters such as & or < are escaped
                        // when the document is saved, so no escaping is needed here.
                        attribute.Value = value;
                        // XmlAttributeCollection.Append puts the attribute at the end of the
                        // collection. If parent_node already had an attribute with this name, the
                        // old one is removed first, so calling a writer twice leaves a single
                        // attribute holding the later value.
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Copies Content.ReloadTime unchanged into reload_time. The value is already a string, so
        /// no date parsing or formatting happens and the text is written exactly as the model holds
        /// it.
        /// </summary>
        private void AddAttrReloadTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.ReloadTime;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("reload_time");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes the reload station's EsrCode as reload_stn. A ReloadStation whose EsrCode is null
        /// is handled like a missing station: nothing is written.
        /// </summary>
        private void AddAttrReloadStn(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                Station station = content.ReloadStation;
                if (station != null)
                {
                    string value = station.EsrCode;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("reload_stn");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same station path as AddAttrReloadStn but starts from MountStation and
        /// writes stn_mount. The two writers are independent, so either, both or neither attribute
        /// may appear.
        /// </summary>
        private void AddAttrStnMount(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                Station station = content.MountStation;
                if (station != null)
                {
                    string value = station.EsrCode;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("stn_mount");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Content.SenderTrackNumber under the attribute name branch. The pairing of
        /// property and name is fixed by the literal below, not derived from the property name.
        /// </summary>
        private void AddAttrBranch(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.SenderTrackNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("branch");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// gu3 takes the Code of Gu3ReportKindInfo rather than the info object itself. An info
        /// object that is present but has a null Code produces no attribute.
        /// </summary>
        private void AddAttrGu3(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                Gu3ReportKindInfo gu3ReportKindInfo = content.Gu3ReportKindInfo;
                if (gu3ReportKindInfo != null)
                {
                    string value = gu3ReportKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("gu3");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// double_op_cnt is written from DoubleOperCount as text. Because the count is already a
        /// string, a value such as "02" keeps its leading zero, and nothing checks that it is
        /// numeric.
        /// </summary>
        private void AddAttrDoubleOpCnt(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DoubleOperCount;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("double_op_cnt");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes UZWagonsCountByUZ as uz_wags_cnt_by_uz. This writer and the next three read four
        /// separate string properties of Content, so each of the four attributes appears
        /// independently of the others.
        /// </summary>
        private void AddAttrUzWagsCntByUz(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.UZWagonsCountByUZ;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("uz_wags_cnt_by_uz");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Sender-side counterpart of uz_wags_cnt_by_uz, read from UZWagonsCountBySender. No
        /// agreement between the two counts is checked.
        /// </summary>
        private void AddAttrUzWagsCntBySender(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.UZWagonsCountBySender;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("uz_wags_cnt_by_sender");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes UZWagonsRodByUZ as uz_wags_rod_by_uz. No relation to the count attributes is
        /// enforced.
        /// </summary>
        private void AddAttrUzWagsRodByUz(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.UZWagonsRodByUZ;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("uz_wags_rod_by_uz");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes UZWagonsRodBySender as uz_wags_rod_by_sender, the sender-side counterpart of the
        /// previous writer.
        /// </summary>
        private void AddAttrUzWagsRodBySender(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.UZWagonsRodBySender;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("uz_wags_rod_by_sender");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// wags_sign_by_sender comes straight from the string WagonsSignBySender. The kind-info
        /// writers instead go one level deeper to a Code property.
        /// </summary>
        private void AddAttrWagsSignBySender(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.WagonsSignBySender;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("wags_sign_by_sender");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes ImporterExporterContractNumber as expimp_contract. AddAttrContract writes a
        /// separate attribute, contract, from RailwayContractNumber, so both may be present with
        /// different values.
        /// </summary>
        private void AddAttrExpimpContract(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.ImporterExporterContractNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("expimp_contract");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// disload is the Code of LoadSignKindInfo. Three checks (Content, the info object and its
        /// Code) must all pass before anything is written.
        /// </summary>
        private void AddAttrDisload(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                LoadSignKindInfo loadSignKindInfo = content.LoadSignKindInfo;
                if (loadSignKindInfo != null)
                {
                    string value = loadSignKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("disload");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// create_date comes from DateOfContract as stored text, so its format is whatever the
        /// model holds; no conversion to an XML date type takes place.
        /// </summary>
        private void AddAttrCreateDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DateOfContract;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("create_date");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// create_place_de is filled from GermanPlaceOfContract, while AddAttrCreatePlace uses
        /// PlaceOfContract. The two are written independently, so one can appear without the other.
        /// </summary>
        private void AddAttrCreatePlaceDe(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.GermanPlaceOfContract;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("create_place_de");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Writes PlaceOfContract as create_place, unrelated to the _de variant above.
        /// </summary>
        private void AddAttrCreatePlace(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.PlaceOfContract;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("create_place");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// trans_kind reads the Code of the object returned by Content.StationWorkKindInfo, whose
        /// declared type is SenderStationWorkKindInfo.
        /// </summary>
        private void AddAttrTransKind(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                SenderStationWorkKindInfo senderStationWorkKindInfo = content.StationWorkKindInfo;
                if (senderStationWorkKindInfo != null)
                {
                    string value = senderStationWorkKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("trans_kind");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// speed is the Code of SpeedKindInfo, copied without translation.
        /// </summary>
        private void AddAttrSpeed(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                SpeedKindInfo speedKindInfo = content.SpeedKindInfo;
                if (speedKindInfo != null)
                {
                    string value = speedKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("speed");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// locom is the Code of LocomotiveKindInfo. A missing info object and a null Code both
        /// produce no attribute.
        /// </summary>
        private void AddAttrLocom(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                LocomotiveKindInfo locomotiveKindInfo = content.LocomotiveKindInfo;
                if (locomotiveKindInfo != null)
                {
                    string value = locomotiveKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("locom");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// trans_type is the Code of TransportationKindInfo. It is written separately from
        /// trans_kind, which comes from the station work kind, so the two can differ.
        /// </summary>
        private void AddAttrTransType(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                TransportationKindInfo transportationKindInfo = content.TransportationKindInfo;
                if (transportationKindInfo != null)
                {
                    string value = transportationKindInfo.Code;
                    if (value != null)
                    {
                        XmlAttribute attribute = document.CreateAttribute("trans_type");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// doc_lang copies Content.Language verbatim, with no normalisation of case or format.
        /// </summary>
        private void AddAttrDocLang(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.Language;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("doc_lang");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Free text from SenderApplicationFormText goes into one attribute value rather than into
        /// element text. However long it is, it stays in the statement attribute.
        /// </summary>
        private void AddAttrStatement(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.SenderApplicationFormText;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("statement");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// adddoc carries SenderDocumentsText the same way, as a single attribute value.
        /// </summary>
        private void AddAttrAdddoc(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.SenderDocumentsText;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("adddoc");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// optional_note comes from RailwayOptionalNotes, copied unchanged.
        /// </summary>
        private void AddAttrOptionalNote(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.RailwayOptionalNotes;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("optional_note");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// park_num is SenderParkNumber written as text.
        /// </summary>
        private void AddAttrParkNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.SenderParkNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("park_num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// route_num is RouteNumber. It is a different attribute from route_train_num, which
        /// AddAttrRouteTrainNum writes from RouteTrainNum.
        /// </summary>
        private void AddAttrRouteNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.RouteNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("route_num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// plan_date is PlanLoadDate as stored text. Like the other dates here, it is not parsed or
        /// reformatted.
        /// </summary>
        private void AddAttrPlanDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.PlanLoadDate;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("plan_date");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// rtt_edoc is taken from DispatchNumber; the attribute name and the property name differ,
        /// and the pairing lives in the literal below.
        /// </summary>
        private void AddAttrRttEdoc(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DispatchNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("rtt_edoc");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// plan_num is PlanNumber. It is written independently of plan_date, so either may appear
        /// alone.
        /// </summary>
        private void AddAttrPlanNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.PlanNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("plan_num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// frd_arrival_date copies FrdArrivalDate unchanged as text.
        /// </summary>
        private void AddAttrFrdArrivalDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.FrdArrivalDate;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("frd_arrival_date");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// route_train_num copies RouteTrainNum.
        /// </summary>
        private void AddAttrRouteTrainNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.RouteTrainNum;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("route_train_num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// frd_num copies FrdNum.
        /// </summary>
        private void AddAttrFrdNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.FrdNum;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("frd_num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// contract is RailwayContractNumber, kept apart from expimp_contract.
        /// </summary>
        private void AddAttrContract(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.RailwayContractNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("contract");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// docset_id needs the full chain Content, BlankInfo and Code; a gap at any level means no
        /// attribute.
        /// </summary>
        private void AddAttrDocsetId(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                BlankInfo blankInfo = content.BlankInfo;
                if (blankInfo != null)
                {
                    string value = blankInfo.Code;
                    if (value != null)
                    {
                        // docset_id is the BlankInfo code, not a document identifier. The document
                        // identifier goes into "ident", which AddAttrIdent writes from OID.
                        XmlAttribute attribute = document.CreateAttribute("docset_id");
                        attribute.Value = value;
                        parent_node.Attributes.Append(attribute);
                    }
                }
            }
        }

        /// <summary>
        /// seria is DocumentSeries, written as its own attribute next to num; the two are never
        /// joined into one value.
        /// </summary>
        private void AddAttrSeria(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DocumentSeries;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("seria");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Reads the current document number. Nothing here compares it with num_old, so both
        /// attributes can carry the same value.
        /// </summary>
        private void AddAttrNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DocumentNumber;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("num");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// document_name copies DocumentName as given.
        /// </summary>
        private void AddAttrDocumentName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment content = @object.Content;
            if (content != null)
            {
                string value = content.DocumentName;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("document_name");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// status is the one writer here that translates instead of copying: it maps StateName to a
        /// short numeric code string.
        /// </summary>
        private void AddAttrStatus(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string stateName;
            stateName = @object.StateName;
            // StateName is read from the data object itself, not from Content, so status is
            // written even when Content is null; a null StateName writes nothing.
            if (stateName != null)
            {
                XmlAttribute attribute = document.CreateAttribute("status");
                // Equals(string) is ordinal and case-sensitive, so "draftstatename" does not
                // match. The mappings are: Draft 0, Deleted -1, Sending 10, Registered 11,
                // Reclaiming 12, Accepted 2, Canceled 3, Delivered 5, Uncredited 6, RecDraft 51,
                // RecSending 52, Recieved 53, RecReclaiming 54 (each name ending in StateName).
                // For example, "SendingStateName" gives status="10". Any other non-null name still
                // produces the attribute, holding the fixed fall-through text.
                attribute.Value = ((!stateName.Equals("RecReclaimingStateName")) ? ((!stateName.Equals("RecievedStateName")) ? ((!stateName.Equals("RecSendingStateName")) ? ((!stateName.Equals("RecDraftStateName")) ? ((!stateName.Equals("UncreditedStateName")) ? ((!stateName.Equals("DeliveredStateName")) ? ((!stateName.Equals("CanceledStateName")) ? ((!stateName.Equals("AcceptedStateName")) ? ((!stateName.Equals("ReclaimingStateName")) ? ((!stateName.Equals("RegisteredStateName")) ? ((!stateName.Equals("SendingStateName")) ? ((!stateName.Equals("DraftStateName")) ? ((!stateName.Equals("DeletedStateName")) ? "<<The value falled through all patterns!!!>>" : "-1") : "0") : "10") : "11") : "12") : "2") : "3") : "5") : "6") : "51") : "52") : "53") : "54");
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// sign_mode, like ident below, reads directly from the data object without going through
        /// Content, so it does not depend on Content being present.
        /// </summary>
        private void AddAttrSignMode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string value;
            value = @object.SignMode;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("sign_mode");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// ident is written from OID as a string; no format check is done.
        /// </summary>
        private void AddAttrIdent(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string value;
            value = @object.OID;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("ident");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// PAY_INFO is added only when both Content and its PayInfo are present. Any child elements
        /// come after the attributes written by the AddAttr methods.
        /// </summary>
        private void AddPayInfoElement(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // With no Content there is nothing to read PayInfo from, so no PAY_INFO element is
            // built at all.
            Consignment content = @object.Content;
            if (content != null)
            {
                PayInfo payInfo = content.PayInfo;
                if (payInfo != null)
                {
                    // This resolves to the PayInfo overload of AddElement, chosen by the static
                    // type of payInfo.
                    AddElement(document, parent_node, payInfo);
                }
            }
        }

        /// <summary>
        /// PAY_INFO is created detached from the tree. Its attributes come out in a fixed order:
        /// tariff_code, distance, carry_sch, calc_reason, pay_type_old, pay_type.
        /// </summary>
        private void AddElement(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            XmlElement element = document.CreateElement("PAY_INFO");
            AddAttrTariffCode(document, element, @object);
            AddAttrDistance(document, element, @object);
            AddAttrCarrySch(document, element, @object);
            AddAttrCalcReason(document, element, @object);
            AddAttrPayTypeOld(document, element, @object);
            AddAttrPayType(document, element, @object);
            // The element is attached only if it gained an attribute or a child. XmlElement.Value
            // is always null, so the third test never blocks the return. Example: a PayInfo with
            // only TariffDistance "120" gets one attribute and is appended; one with all six
            // sources null is dropped.
            XmlAttributeCollection attributes10;
            attributes10 = element.Attributes;
            if (((attributes10 != null) ? attributes10.Count : 0) == 0)
            {
                XmlNodeList childNodes10;
                childNodes10 = element.ChildNodes;
                if (((childNodes10 != null) ? childNodes10.Count : 0) == 0)
                {
                    string value10;
                    value10 = element.Value;
                    if (((value10 != null) ? value10.Length : 0) == 0)
                    {
                        // The element was created by document but never inserted, so returning
                        // simply discards it and leaves parent_node unchanged.
                        return;
                    }
                }
            }
            // AppendChild adds PAY_INFO after any children parent_node already has, so child order
            // follows call order.
            parent_node.AppendChild(element);
        }

        /// <summary>
        /// tariff_code is ExceptionalTariffCode. Like every PayInfo writer, it assumes a non-null
        /// PayInfo, which AddPayInfoElement guarantees.
        /// </summary>
        private void AddAttrTariffCode(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string value;
            value = @object.ExceptionalTariffCode;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("tariff_code");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// distance is TariffDistance as text; no unit or numeric check is applied.
        /// </summary>
        private void AddAttrDistance(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string value;
            value = @object.TariffDistance;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("distance");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// carry_sch is TariffScheme, copied unchanged.
        /// </summary>
        private void AddAttrCarrySch(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string value;
            value = @object.TariffScheme;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("carry_sch");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// calc_reason is ReckoningReason, copied unchanged.
        /// </summary>
        private void AddAttrCalcReason(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string value;
            value = @object.ReckoningReason;
            if (value != null)
            {
                XmlAttribute attribute = document.CreateAttribute("calc_reason");
                attribute.Value = value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// pay_type_old and pay_type both come from TariffKindPaymentInfo, through CodeOld and Code
        /// respectively. If the info object is null, neither appears; if only one code is null,
        /// only the other is written.
        /// </summary>
        private void AddAttrPayTypeOld(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            TariffKindPaymentInfo tariffKindPaymentInfo;
            tariffKindPaymentInfo = @object.TariffKindPaymentInfo;
            if (tariffKindPaymentInfo != null)
            {
                string value = tariffKindPaymentInfo.CodeOld;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("pay_type_old");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// pay_type reads Code, the counterpart of CodeOld above; it is appended after pay_type_old
        /// because AddElement calls it last.
        /// </summary>
        private void AddAttrPayType(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            TariffKindPaymentInfo tariffKindPaymentInfo;
            tariffKindPaymentInfo = @object.TariffKindPaymentInfo;
            if (tariffKindPaymentInfo != null)
            {
                string value = tariffKindPaymentInfo.Code;
                if (value != null)
                {
                    XmlAttribute attribute = document.CreateAttribute("pay_type");
                    attribute.Value = value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Appends one SPECIAL_COND child per special condition, then the loading-structure output.
        /// Content is read and checked twice, so a null Content skips both parts.
        /// </summary>
        private void AddSpecialConditionElements(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment conditionsContent = @object.Content;
            if (conditionsContent != null)
            {
                List<SpecialCondition> conditions;
                conditions = conditionsContent.SpecialConditionCollection;
                if (conditions != null)
                {
                    // Count is captured once before the loop, so the list must not change while it
                    // runs. An empty list writes no SPECIAL_COND but still lets the loading
                    // structure be written.
                    int count = conditions.Count;
                    for (int index = 0; index < count; index++)
                    {
                        SpecialCondition condition;
                        condition = conditions[index];
                        // Each condition goes to the SpecialCondition overload, which may drop an
                        // empty element. Equal conditions listed twice produce two separate
                        // elements.
                        AddElement(document, parent_node, condition);
                    }
                }
            }
            // Content is read again independently of the loop above; a null LoadingStructure adds
            // nothing after the conditions.
            Consignment content = @object.Content;
            if (content != null)
            {
                LoadingStructure loadingStructure;
                loadingStructure = content.LoadingStructure;
                if (loadingStructure != null)
                {
                    // The loading structure's scrap-metal block goes into parent_node after the
                    // SPECIAL_COND elements, so the order of child elements is conditions first, then loading
                    // structure.
                    WriteSpecialCondition(document, parent_node, loadingStructure);
                }
            }
        }

        /// <summary>
        /// This builds one SPECIAL_COND element from a single special condition: val, then code.
        /// </summary>
        private void AddElement(XmlDocument document, XmlElement parent_node, SpecialCondition @object)
        {
            // SPECIAL_COND is built detached and filled by the two writers in this order; the
            // order fixes the order of whatever they add.
            XmlElement element = document.CreateElement("SPECIAL_COND");
            WriteSpecialConditionParameter(document, element, @object);
            WriteSpecialConditionCode(document, element, @object);
            XmlAttributeCollection attributes02;
            attributes02 = element.Attributes;
            // The same emptiness rule as for PAY_INFO applies. Element.Value is null for an
            // element, so in effect a SPECIAL_COND with no attributes and no children is skipped.
            if (((attributes02 != null) ? attributes02.Count : 0) == 0)
            {
                XmlNodeList childNodes02;
                childNodes02 = element.ChildNodes;
                if (((childNodes02 != null) ? childNodes02.Count : 0) == 0)
                {
                    string value02;
                    value02 = element.Value;
                    if (((value02 != null) ? value02.Length : 0) == 0)
                    {
                        return;
                    }
                }
            }
            // Non-empty elements are appended in list order, after any children parent_node
            // already holds.
            parent_node.AppendChild(element);
        }
    }
}
