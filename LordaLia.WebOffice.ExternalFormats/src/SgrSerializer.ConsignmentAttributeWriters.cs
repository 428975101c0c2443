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
        /// Each AddAttrAllNN method writes at most one attribute onto parent_node. It checks every
        /// step of the path from Content to the value for null, and stays silent when any of them
        /// is missing. An empty string is not null, so it still produces an attribute with an empty
        /// value.
        /// </summary>
        private void AddAttrAll01(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                ReaddressationInfo @internal = @current.ReaddressationInfo;
                if (@internal != null)
                {
                    string @attr = @internal.DocumentNumber;
                    if (@attr != null)
                    {
                        // num_old holds the number of the document before readdressing. It is kept
                        // apart from "num", which AddAttrAll37 writes from Content.DocumentNumber.
                        XmlAttribute @dominant = document.CreateAttribute("num_old");
                        @dominant.Value = @attr;
                        // Attributes.Append replaces any existing attribute with the same name.
                        // Because of this, calling the method twice leaves one attribute, not a
                        // duplicate.
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll02(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.ReloadTime;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("reload_time");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll03(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                Station @internal = @current.ReloadStation;
                if (@internal != null)
                {
                    // The station is written by its EsrCode only. A station without a code is left
                    // out entirely, even when the station object itself is present.
                    string @attr = @internal.EsrCode;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("reload_stn");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll04(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                Station @internal = @current.MountStation;
                if (@internal != null)
                {
                    string @attr = @internal.EsrCode;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("stn_mount");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll05(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.SenderTrackNumber;
                if (@attr != null)
                {
                    // The attribute name "branch" does not follow the property name. The value
                    // written is SenderTrackNumber.
                    XmlAttribute @dominant = document.CreateAttribute("branch");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll06(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                Gu3ReportKindInfo @internal = @current.Gu3ReportKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("gu3");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll07(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.DoubleOperCount;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("double_op_cnt");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll08(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                // Wagon counts are copied as strings without parsing, so the output holds whatever
                // text the source held, and no numeric range is checked.
                string @attr = @current.UZWagonsCountByUZ;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("uz_wags_cnt_by_uz");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll09(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.UZWagonsCountBySender;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("uz_wags_cnt_by_sender");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll10(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.UZWagonsRodByUZ;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("uz_wags_rod_by_uz");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll11(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.UZWagonsRodBySender;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("uz_wags_rod_by_sender");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll12(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.WagonsSignBySender;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("wags_sign_by_sender");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll13(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.ImporterExporterContractNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("expimp_contract");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll14(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                LoadSignKindInfo @internal = @current.LoadSignKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("disload");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll15(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                // The date is passed through as a string with no formatting. Any date layout
                // required by the exchange format must already be in the source value.
                string @attr = @current.DateOfContract;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("create_date");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll16(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                // create_place_de and create_place are independent attributes, and either one may
                // appear without the other.
                string @attr = @current.GermanPlaceOfContract;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("create_place_de");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll17(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.PlaceOfContract;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("create_place");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll18(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                SenderStationWorkKindInfo @internal = @current.StationWorkKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("trans_kind");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll19(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                SpeedKindInfo @internal = @current.SpeedKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("speed");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll20(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                LocomotiveKindInfo @internal = @current.LocomotiveKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("locom");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll21(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                TransportationKindInfo @internal = @current.TransportationKindInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        XmlAttribute @dominant = document.CreateAttribute("trans_type");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll22(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.Language;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("doc_lang");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll23(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.SenderApplicationFormText;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("statement");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll24(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.SenderDocumentsText;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("adddoc");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll25(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.RailwayOptionalNotes;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("optional_note");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll26(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.SenderParkNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("park_num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll27(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.RouteNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("route_num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll28(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.PlanLoadDate;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("plan_date");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll29(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.DispatchNumber;
                if (@attr != null)
                {
                    // The attribute name "rtt_edoc" is taken from DispatchNumber. The name alone
                    // does not show which property feeds it.
                    XmlAttribute @dominant = document.CreateAttribute("rtt_edoc");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll30(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.PlanNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("plan_num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll31(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.FrdArrivalDate;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("frd_arrival_date");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll32(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.RouteTrainNum;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("route_train_num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll33(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.FrdNum;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("frd_num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll34(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.RailwayContractNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("contract");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll35(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                BlankInfo @internal = @current.BlankInfo;
                if (@internal != null)
                {
                    string @attr = @internal.Code;
                    if (@attr != null)
                    {
                        // docset_id is the BlankInfo code, not a document identifier. The document
                        // identifier goes into "ident", which AddAttrAll41 writes from OID.
                        XmlAttribute @dominant = document.CreateAttribute("docset_id");
                        @dominant.Value = @attr;
                        parent_node.Attributes.Append(@dominant);
                    }
                }
            }
        }

        private void AddAttrAll36(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.DocumentSeries;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("seria");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll37(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.DocumentNumber;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("num");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll38(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment @current = @object.Content;
            if (@current != null)
            {
                string @attr = @current.DocumentName;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("document_name");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll39(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string @current;
            // Unlike the Content-based attributes, status, sign_mode and ident are read straight
            // from the document data. They are written even when Content is null.
            current = @object.StateName;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("status");
                // Each known state name is mapped to a numeric status code, for example
                // "DraftStateName" becomes "0", "DeletedStateName" becomes "-1" and
                // "RecReclaimingStateName" becomes "54". The comparison is ordinal and
                // case-sensitive, so a name that differs only in case matches nothing. Any
                // unmatched name still produces a status attribute, holding the fall-through
                // marker text instead of a number.
                dominant.Value = ((!@current.Equals("RecReclaimingStateName")) ? ((!@current.Equals("RecievedStateName")) ? ((!@current.Equals("RecSendingStateName")) ? ((!@current.Equals("RecDraftStateName")) ? ((!@current.Equals("UncreditedStateName")) ? ((!@current.Equals("DeliveredStateName")) ? ((!@current.Equals("CanceledStateName")) ? ((!@current.Equals("AcceptedStateName")) ? ((!@current.Equals("ReclaimingStateName")) ? ((!@current.Equals("RegisteredStateName")) ? ((!@current.Equals("SendingStateName")) ? ((!@current.Equals("DraftStateName")) ? ((!@current.Equals("DeletedStateName")) ? "<<The value falled through all patterns!!!>>" : "-1") : "0") : "10") : "11") : "12") : "2") : "3") : "5") : "6") : "51") : "52") : "53") : "54");
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll40(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string @current;
            // SignMode is copied verbatim. Unlike status, it is not mapped to a code.
            current = @object.SignMode;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("sign_mode");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll41(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            string @current;
            current = @object.OID;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("ident");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        /// <summary>
        /// PAY_INFO is added only when both Content and its PayInfo are present. Any child elements
        /// come after the attributes written by the AddAttrAll methods.
        /// </summary>
        private void AddElements01(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            SgrSerializer @internal = this;
            Consignment @private = @object.Content;
            if (@private != null)
            {
                PayInfo @current = @private.PayInfo;
                if (@current != null)
                {
                    @internal.AddElement(document, parent_node, @current);
                }
            }
        }

        /// <summary>
        /// This builds one PAY_INFO element from the payment details. Its attributes are written in
        /// a fixed order: tariff_code, distance, carry_sch, calc_reason, pay_type_old and pay_type.
        /// Each attribute is skipped when its source is null.
        /// </summary>
        private void AddElement(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            SgrSerializer @outer = this;
            XmlElement @private = document.CreateElement("PAY_INFO");
            // The unnumbered AddAttrAll and AddAttrAll02–06 here are the PayInfo overloads, not
            // the ConsignmentDocumentData ones with the same names. The overload is chosen by the
            // type of the object argument.
            @outer.AddAttrAll(document, @private, @object);
            @outer.AddAttrAll02(document, @private, @object);
            @outer.AddAttrAll03(document, @private, @object);
            @outer.AddAttrAll04(document, @private, @object);
            @outer.AddAttrAll05(document, @private, @object);
            @outer.AddAttrAll06(document, @private, @object);
            XmlAttributeCollection attributes10;
            attributes10 = @private.Attributes;
            // An element with no attributes, no child nodes and an empty value is dropped rather
            // than appended. For example, a PayInfo whose six source values are all null adds no
            // empty PAY_INFO tag. The null checks on Attributes and ChildNodes make a null
            // collection count as zero.
            if (((attributes10 != null) ? attributes10.Count : 0) == 0)
            {
                XmlNodeList childNodes10;
                childNodes10 = @private.ChildNodes;
                if (((childNodes10 != null) ? childNodes10.Count : 0) == 0)
                {
                    string value10;
                    value10 = @private.Value;
                    // A null Value and an empty string are treated alike here, both as length 0.
                    if (((value10 != null) ? value10.Length : 0) == 0)
                    {
                        return;
                    }
                }
            }
            // The element is attached only after all attributes have been written, so the
            // emptiness check sees the finished element.
            parent_node.AppendChild(@private);
        }

        /// <summary>
        /// ExceptionalTariffCode is written as tariff_code. When it is null the attribute is
        /// omitted, and this can leave PAY_INFO empty and therefore dropped.
        /// </summary>
        private void AddAttrAll(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string @current;
            @current = @object.ExceptionalTariffCode;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("tariff_code");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll02(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string @current;
            @current = @object.TariffDistance;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("distance");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll03(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string @current;
            @current = @object.TariffScheme;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("carry_sch");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll04(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            string @current;
            @current = @object.ReckoningReason;
            if (@current != null)
            {
                XmlAttribute @dominant = document.CreateAttribute("calc_reason");
                dominant.Value = @current;
                parent_node.Attributes.Append(@dominant);
            }
        }

        private void AddAttrAll05(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            TariffKindPaymentInfo @current;
            @current = @object.TariffKindPaymentInfo;
            if (@current != null)
            {
                // Both pay_type_old and pay_type come from the same TariffKindPaymentInfo. If that
                // object is null, both attributes are left out together.
                string @attr = @current.CodeOld;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("pay_type_old");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddAttrAll06(XmlDocument document, XmlElement parent_node, PayInfo @object)
        {
            TariffKindPaymentInfo @current;
            @current = @object.TariffKindPaymentInfo;
            if (@current != null)
            {
                string @attr = @current.Code;
                if (@attr != null)
                {
                    XmlAttribute @dominant = document.CreateAttribute("pay_type");
                    @dominant.Value = @attr;
                    parent_node.Attributes.Append(@dominant);
                }
            }
        }

        private void AddElements02(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            SgrSerializer @dominant = this;
            Consignment @private = @object.Content;
            if (@private != null)
            {
                List<SpecialCondition> conditions;
                conditions = @private.SpecialConditionCollection;
                if (conditions != null)
                {
                    int count = conditions.Count;
                    // The count is read once before the loop, so the list must not change while
                    // the elements are being written. Null entries in the list are not filtered
                    // here.
                    for (int index = 0; index < count; index++)
                    {
                        SpecialCondition @current;
                        @current = conditions[index];
                        @dominant.AddElement(document, parent_node, @current);
                    }
                }
            }
            // Content is read a second time for the loading structure. Because this check is
            // separate, the loading structure is written after all special conditions, whatever
            // happens in the first block.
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
                    @dominant.WriteSpecialCondition(document, parent_node, loadingStructure);
                }
            }
        }

        /// <summary>
        /// This builds one SPECIAL_COND element from a single special condition: val, then code.
        /// </summary>
        private void AddElement(XmlDocument document, XmlElement parent_node, SpecialCondition @object)
        {
            SgrSerializer @outer = this;
            XmlElement @private = document.CreateElement("SPECIAL_COND");
            @outer.WriteSpecialConditionParameter(document, @private, @object);
            @outer.WriteSpecialConditionCode(document, @private, @object);
            XmlAttributeCollection attributes02;
            attributes02 = @private.Attributes;
            // This uses the same emptiness rule as PAY_INFO: a SPECIAL_COND element that gets
            // neither a tariff nor any other attribute is left out of the output.
            if (((attributes02 != null) ? attributes02.Count : 0) == 0)
            {
                XmlNodeList childNodes02;
                childNodes02 = @private.ChildNodes;
                if (((childNodes02 != null) ? childNodes02.Count : 0) == 0)
                {
                    string value02;
                    value02 = @private.Value;
                    if (((value02 != null) ? value02.Length : 0) == 0)
                    {
                        return;
                    }
                }
            }
            // Each special condition becomes its own SPECIAL_COND sibling under parent_node, in
            // list order.
            parent_node.AppendChild(@private);
        }
    }
}
