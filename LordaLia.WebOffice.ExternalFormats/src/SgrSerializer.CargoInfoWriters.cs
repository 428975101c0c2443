using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    /// <summary>
    /// СГР-сериализатор
    /// </summary>
    public partial class SgrSerializer
    {
        #region Реквизиты накладной

        /// <summary>
        /// Sets primary_agent on parent_node from ContractualCarrier.Name. The carrier and the name
        /// are both checked for null; an empty name is still written as primary_agent="". If
        /// parent_node already carries an attribute of that name, Append replaces it rather than
        /// adding a second one, so calling this twice leaves one attribute with the last value.
        /// </summary>
        private void WritePrimaryAgent(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Carrier _element = @object.ContractualCarrier;
            if (_element != null)
            {
                String _value = _element.Name;
                if (_value != null)
                {
                    // CreateAttribute only makes a detached attribute owned by document; it has no
                    // effect on the output until Append adds it to parent_node, which must belong
                    // to the same document.
                    XmlAttribute _attribute = document.CreateAttribute("primary_agent");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Reads the same ContractualCarrier as WritePrimaryAgent but takes its Code, written as
        /// responsible_person. The two writers are independent, so a carrier with a code and no
        /// name yields only this attribute and no primary_agent.
        /// </summary>
        private void WriteResponsiblePerson(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Carrier _element = @object.ContractualCarrier;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("responsible_person");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Copies ReceiveDateTime as place_date_from unchanged: the value is already a string, so
        /// no date parsing, formatting or validation happens here and whatever format the model
        /// holds reaches the XML as is.
        /// </summary>
        private void WritePlaceDateFrom(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            String _value = @object.ReceiveDateTime;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("place_date_from");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes CashOnDeliveryBillDate as payment_bill_date, passed through as text; a null date
        /// leaves the attribute out.
        /// </summary>
        private void WritePaymentBillDate(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            String _value = @object.CashOnDeliveryBillDate;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("payment_bill_date");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes CashOnDeliveryPaymentNumber as payment_bill_num. Like the other cash-on-delivery
        /// writers it acts on its own, so a number may appear without a date or a currency.
        /// </summary>
        private void WritePaymentBillNum(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            String _value = @object.CashOnDeliveryPaymentNumber;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("payment_bill_num");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes the Code of CashOnDeliveryCurrency as payment_currency; a currency object whose
        /// Code is null gives nothing, the same as having no currency at all.
        /// </summary>
        private void WritePaymentCurrency(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Currency _element = @object.CashOnDeliveryCurrency;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("payment_currency");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes OtherCarriersText, a single free-text value, as others_agents; no per-carrier
        /// structure is built from it here.
        /// </summary>
        private void WriteOthersAgents(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            String _value = @object.OtherCarriersText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("others_agents");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Takes the Code of InterestedInDeliveryCurrency for interest_currency, with the same
        /// two-step null check as WritePaymentCurrency.
        /// </summary>
        private void WriteInterestCurrency(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Currency _element = @object.InterestedInDeliveryCurrency;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("interest_currency");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// WriteIncotermsStation and WriteIncotermsCode both read IncotermsInformation. This one
        /// writes its StationName as incoterms_station, and either attribute can appear without the
        /// other.
        /// </summary>
        private void WriteIncotermsStation(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            IncotermsInformation _element = @object.IncotermsInformation;
            if (_element != null)
            {
                String _value = _element.StationName;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("incoterms_station");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes ServiceCode of IncotermsInformation as incoterms_code.
        /// </summary>
        private void WriteIncotermsCode(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            IncotermsInformation _element = @object.IncotermsInformation;
            if (_element != null)
            {
                String _value = _element.ServiceCode;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("incoterms_code");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// The four custom station writers all read CustomsStation and each emits one field:
        /// EnglishName here, then GermanName, Name and EsrCode in the next three. A null
        /// CustomsStation skips all four; a null field skips only its own attribute.
        /// </summary>
        private void WriteCustomStationNameEn(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Station _element = @object.CustomsStation;
            if (_element != null)
            {
                String _value = _element.EnglishName;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("custom_stn_name_en");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes the customs station's GermanName as custom_stn_name_de.
        /// </summary>
        private void WriteCustomStationNameDe(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Station _element = @object.CustomsStation;
            if (_element != null)
            {
                String _value = _element.GermanName;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("custom_stn_name_de");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes the customs station's Name, with no language suffix, as custom_stn_name.
        /// </summary>
        private void WriteCustomStationName(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Station _element = @object.CustomsStation;
            if (_element != null)
            {
                String _value = _element.Name;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("custom_stn_name");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// The code attribute custom_stn_code is filled from the station's EsrCode, not from a Code
        /// property.
        /// </summary>
        private void WriteCustomStationCode(XmlDocument document, XmlElement parent_node, CimInfo @object)
        {
            Station _element = @object.CustomsStation;
            if (_element != null)
            {
                String _value = _element.EsrCode;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("custom_stn_code");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }
        #endregion

        #region Состав грузов

        /// <summary>
        /// Entry point for CARGO_INFO: a ConsignmentDocumentData without Content writes nothing at
        /// all, not even an empty CARGO_INFO element.
        /// </summary>
        private void WriteCargoInfo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment _element = @object.Content;
            if (_element != null)
                this.WriteCargoInfoNode(document, parent_node, _element);
        }

        /// <summary>
        /// Builds CARGO_INFO from one Consignment. The element is created from document but stays
        /// detached while the writers below fill it, and is appended to parent_node only at the
        /// end. Each writer appends its attribute in call order, so this list fixes the attribute
        /// order in the output, from sender_note first to country_from last; moving a call moves
        /// its attribute.
        /// </summary>
        private void WriteCargoInfoNode(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            XmlElement _node = document.CreateElement("CARGO_INFO");
            this.WriteSenderNote(document, _node, @object);
            this.WriteLoaderPosition(document, _node, @object);
            this.WriteLoaderFio(document, _node, @object);
            this.WriteIntermodalTrainDate(document, _node, @object);
            this.WriteIntermodalTrainSign(document, _node, @object);
            this.WriteIntermodalTrainNum(document, _node, @object);
            this.WriteFinalRecipientAddress(document, _node, @object);
            this.WriteFinalRecipientName(document, _node, @object);
            this.WriteFinalCountryCode(document, _node, @object);
            this.WriteFinalStationName(document, _node, @object);
            this.WriteFinalStationEsr(document, _node, @object);
            this.WriteTerminalAgreementDate(document, _node, @object);
            this.WriteTerminalAgreementNum(document, _node, @object);
            this.WriteTerminalStationAdm(document, _node, @object);
            this.WriteTerminalStationName(document, _node, @object);
            this.WriteTerminalStationEsr(document, _node, @object);
            this.WriteTerminalName(document, _node, @object);
            this.WriteTerminalBusinessUnit(document, _node, @object);
            this.WriteTerminalEdrpou(document, _node, @object);
            this.WriteTerminalCode(document, _node, @object);
            this.WriteTerminalOperType(document, _node, @object);
            this.WriteOutsidePayerCode(document, _node, @object);
            this.WriteNumbers(document, _node, @object);
            this.WriteMarks(document, _node, @object);
            this.WriteRailwayMarks(document, _node, @object);
            this.WriteSigns(document, _node, @object);
            this.WriteCargoNotes(document, _node, @object);
            this.WriteIsFrozen(document, _node, @object);
            this.WriteDeclaredPrice(document, _node, @object);
            this.WriteCargoCurrency(document, _node, @object);
            this.WriteMountParagraph(document, _node, @object);
            this.WriteMountChapter(document, _node, @object);
            this.WriteNettoWeight(document, _node, @object);
            this.WriteBruttoWeight(document, _node, @object);
            this.WriteMeasureEquipmentNum(document, _node, @object);
            this.WriteWeighingMethod(document, _node, @object);
            this.WriteGuard(document, _node, @object);
            this.WriteUnloader(document, _node, @object);
            this.WriteLoader(document, _node, @object);
            this.WriteCountryTo(document, _node, @object);
            this.WriteCountryFrom(document, _node, @object);
            // For an XmlElement, Attributes and ChildNodes are never null and Value is always
            // null, so the test comes down to whether any attribute or child was added. A
            // consignment whose every field is null therefore appends nothing to parent_node.
            if (!((_node.Attributes == null || _node.Attributes.Count == 0) && (_node.ChildNodes == null || _node.ChildNodes.Count == 0) && (_node.Value == null || _node.Value.Length == 0)))
                parent_node.AppendChild(_node);
        }

        /// <summary>
        /// Writes SenderNotesText as sender_note.
        /// </summary>
        private void WriteSenderNote(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.SenderNotesText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("sender_note");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Walks LoadingStructure, then its Officer; a missing structure, a missing officer or a
        /// null Position each leave loader_position out.
        /// </summary>
        private void WriteLoaderPosition(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            LoadingStructure _element = @object.LoadingStructure;
            if (_element != null)
            {
                LoadingOfficer _subelement = _element.Officer;
                if (_subelement != null)
                {
                    String _value = _subelement.Position;
                    if (_value != null)
                    {
                        XmlAttribute _attribute = document.CreateAttribute("loader_position");
                        _attribute.Value = _value;
                        parent_node.Attributes.Append(_attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-level walk as WriteLoaderPosition, taking the officer's Name for loader_fio.
        /// Each writer reads the chain again on its own, so each depends only on its own final
        /// field.
        /// </summary>
        private void WriteLoaderFio(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            LoadingStructure _element = @object.LoadingStructure;
            if (_element != null)
            {
                LoadingOfficer _subelement = _element.Officer;
                if (_subelement != null)
                {
                    String _value = _subelement.Name;
                    if (_value != null)
                    {
                        XmlAttribute _attribute = document.CreateAttribute("loader_fio");
                        _attribute.Value = _value;
                        parent_node.Attributes.Append(_attribute);
                    }
                }
            }
        }

        /// <summary>
        /// intmd_train_date comes from IntermodalTrainDate on the consignment itself, not from the
        /// IntermodalTrain object used by the sign and number writers, so a date can be written
        /// even when no train is set.
        /// </summary>
        private void WriteIntermodalTrainDate(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.IntermodalTrainDate;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("intmd_train_date");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes IntermodalTrain.Sign as intmd_train_sign.
        /// </summary>
        private void WriteIntermodalTrainSign(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            IntermodalTrain _element = @object.IntermodalTrain;
            if (_element != null)
            {
                String _value = _element.Sign;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("intmd_train_sign");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes IntermodalTrain.Number as intmd_train_num; it is a string, so leading zeros or
        /// letters pass through unchanged.
        /// </summary>
        private void WriteIntermodalTrainNum(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            IntermodalTrain _element = @object.IntermodalTrain;
            if (_element != null)
            {
                String _value = _element.Number;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("intmd_train_num");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes FinalRecipientAddress as final_recipient_address.
        /// </summary>
        private void WriteFinalRecipientAddress(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.FinalRecipientAddress;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("final_recipient_address");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes FinalRecipientName as final_recipient_name.
        /// </summary>
        private void WriteFinalRecipientName(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.FinalRecipientName;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("final_recipient_name");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Derives the final country from the final station rather than from a country field:
        /// FinalStation, its RailwayAdministration, that administration's Country, then its Code. A
        /// null anywhere in this four-step chain leaves final_country_code out, even when
        /// WriteCountryTo writes a destination country.
        /// </summary>
        private void WriteFinalCountryCode(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Station _element = @object.FinalStation;
            if (_element != null)
            {
                RailwayAdministration _subelement = _element.RailwayAdministration;
                if (_subelement != null)
                {
                    Country _subsubelement = _subelement.Country;
                    if (_subsubelement != null)
                    {
                        String _value = _subsubelement.Code;
                        if (_value != null)
                        {
                            XmlAttribute _attribute = document.CreateAttribute("final_country_code");
                            _attribute.Value = _value;
                            parent_node.Attributes.Append(_attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes FinalStation.Name as final_station_name.
        /// </summary>
        private void WriteFinalStationName(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Station _element = @object.FinalStation;
            if (_element != null)
            {
                String _value = _element.Name;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("final_station_name");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes FinalStation.EsrCode as final_station_esr.
        /// </summary>
        private void WriteFinalStationEsr(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Station _element = @object.FinalStation;
            if (_element != null)
            {
                String _value = _element.EsrCode;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("final_station_esr");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// terminal_agr_date and terminal_agr_num come from TerminalContractDate and
        /// TerminalContractNumber on the consignment, not from TerminalInfo, so they are written
        /// even when no terminal is set.
        /// </summary>
        private void WriteTerminalAgreementDate(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.TerminalContractDate;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("terminal_agr_date");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes TerminalContractNumber as terminal_agr_num.
        /// </summary>
        private void WriteTerminalAgreementNum(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.TerminalContractNumber;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("terminal_agr_num");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Takes the railway administration Code of the terminal's station, three references deep
        /// from TerminalInfo, as terminal_station_adm. Unlike WriteFinalCountryCode it stops at the
        /// administration and does not go on to its country.
        /// </summary>
        private void WriteTerminalStationAdm(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                Station _subelement = _element.Station;
                if (_subelement != null)
                {
                    RailwayAdministration _subsubelement = _subelement.RailwayAdministration;
                    if (_subsubelement != null)
                    {
                        String _value = _subsubelement.Code;
                        if (_value != null)
                        {
                            XmlAttribute _attribute = document.CreateAttribute("terminal_station_adm");
                            _attribute.Value = _value;
                            parent_node.Attributes.Append(_attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the terminal station's Name as terminal_station_name.
        /// </summary>
        private void WriteTerminalStationName(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                Station _subelement = _element.Station;
                if (_subelement != null)
                {
                    String _value = _subelement.Name;
                    if (_value != null)
                    {
                        XmlAttribute _attribute = document.CreateAttribute("terminal_station_name");
                        _attribute.Value = _value;
                        parent_node.Attributes.Append(_attribute);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the terminal station's EsrCode as terminal_station_esr.
        /// </summary>
        private void WriteTerminalStationEsr(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                Station _subelement = _element.Station;
                if (_subelement != null)
                {
                    String _value = _subelement.EsrCode;
                    if (_value != null)
                    {
                        XmlAttribute _attribute = document.CreateAttribute("terminal_station_esr");
                        _attribute.Value = _value;
                        parent_node.Attributes.Append(_attribute);
                    }
                }
            }
        }

        /// <summary>
        /// terminal_name is taken from ShortName of TerminalInfo; no other name field is read.
        /// </summary>
        private void WriteTerminalName(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                String _value = _element.ShortName;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("terminal_name");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes BusinessUnitNum of TerminalInfo under the attribute name terminal_k_fil.
        /// </summary>
        private void WriteTerminalBusinessUnit(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                String _value = _element.BusinessUnitNum;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("terminal_k_fil");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes EdrpouCode of TerminalInfo as terminal_edrpou.
        /// </summary>
        private void WriteTerminalEdrpou(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                String _value = _element.EdrpouCode;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("terminal_edrpou");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes the terminal's own Code as terminal_code, separate from the station codes written
        /// above.
        /// </summary>
        private void WriteTerminalCode(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Terminal _element = @object.TerminalInfo;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("terminal_code");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// terminal_oper_type is read from the consignment's TerminalOperType, not from
        /// TerminalInfo, so it does not depend on a terminal being set.
        /// </summary>
        private void WriteTerminalOperType(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.TerminalOperType;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("terminal_oper_type");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes OutsidePayer.Code as outside_payer_code.
        /// </summary>
        private void WriteOutsidePayerCode(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            OutsidePayerInfo _element = @object.OutsidePayer;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("outside_payer_code");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes NumbersText as nums.
        /// </summary>
        private void WriteNumbers(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.NumbersText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("nums");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes StampsText as marks. This is a single text value; the per-stamp SHTEMPEL elements
        /// are built separately from StampCollection in WriteStamps.
        /// </summary>
        private void WriteMarks(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.StampsText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("marks");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes RailwayStampText as rw_marks.
        /// </summary>
        private void WriteRailwayMarks(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.RailwayStampText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("rw_marks");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes SignsText as signs.
        /// </summary>
        private void WriteSigns(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.SignsText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("signs");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// The attribute name differs from the source name: cg_info carries NotesText.
        /// </summary>
        private void WriteCargoNotes(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.NotesText;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("cg_info");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// cg_currency is the currency of DeclaredPrice, which WriteDeclaredPrice writes as
        /// cg_value. Each is checked on its own, so a value may appear without a currency and the
        /// other way round.
        /// </summary>
        private void WriteCargoCurrency(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Currency _element = @object.DeclaredPriceCurrency;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("cg_currency");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes CargoAnchoredAccorgingToParagraph as mount_para.
        /// </summary>
        private void WriteMountParagraph(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.CargoAnchoredAccorgingToParagraph;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("mount_para");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes CargoAnchoredAccorgingToChapter as mount_chapter.
        /// </summary>
        private void WriteMountChapter(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.CargoAnchoredAccorgingToChapter;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("mount_chapter");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// Writes WeighingDeviceSerialNumber as measure_equip_num.
        /// </summary>
        private void WriteMeasureEquipmentNum(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            String _value = @object.WeighingDeviceSerialNumber;
            if (_value != null)
            {
                XmlAttribute _attribute = document.CreateAttribute("measure_equip_num");
                _attribute.Value = _value;
                parent_node.Attributes.Append(_attribute);
            }
        }

        /// <summary>
        /// The weighing method kind is written by its Code under the plain attribute name method.
        /// </summary>
        private void WriteWeighingMethod(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            WeighingMethodKindInfo _element = @object.WeighingMethodKindInfo;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("method");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes GuardKindInfo.Code as guard.
        /// </summary>
        private void WriteGuard(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            GuardKindInfo _element = @object.GuardKindInfo;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("guard");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Unloader and loader share the LoaderKindInfo type: this writer reads UnloaderKindInfo
        /// into unloader, WriteLoader reads LoaderKindInfo into loader.
        /// </summary>
        private void WriteUnloader(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            LoaderKindInfo _element = @object.UnloaderKindInfo;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("unloader");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// Writes LoaderKindInfo.Code as loader.
        /// </summary>
        private void WriteLoader(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            LoaderKindInfo _element = @object.LoaderKindInfo;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("loader");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// country_to is the Code of DestinationCountry, a direct field, independent of the
        /// final-station chain behind final_country_code.
        /// </summary>
        private void WriteCountryTo(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Country _element = @object.DestinationCountry;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("country_to");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }

        /// <summary>
        /// country_from is the Code of DepartureCountry, written last on CARGO_INFO.
        /// </summary>
        private void WriteCountryFrom(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            Country _element = @object.DepartureCountry;
            if (_element != null)
            {
                String _value = _element.Code;
                if (_value != null)
                {
                    XmlAttribute _attribute = document.CreateAttribute("country_from");
                    _attribute.Value = _value;
                    parent_node.Attributes.Append(_attribute);
                }
            }
        }
        #endregion

        #region Порядок следования

        /// <summary>
        /// Writes the route part in a fixed order: FROM_TO from the joints comes first, then
        /// WriteFromTo and WriteCurrentRouteFromTo run, so anything they add to parent_node follows
        /// FROM_TO.
        /// </summary>
        private void WriteRoute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            this.WriteFromToNode(document, parent_node, @object);
            this.WriteFromTo(document, parent_node, @object);
            this.WriteCurrentRouteFromTo(document, parent_node, @object);
        }

        /// <summary>
        /// Builds a FROM_TO element from Content.JointsAfter. WriteJoint receives the new element
        /// as its parent, so whatever it writes per joint lands inside FROM_TO.
        /// </summary>
        private void WriteFromToNode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            XmlElement _node = document.CreateElement("FROM_TO");
            this.WriteJointsAfter(document, _node, @object);
            // The test comes down to whether the joints produced any attribute or child; a null
            // Content, a null list or an empty list leaves FROM_TO out.
            if (!((_node.Attributes == null || _node.Attributes.Count == 0) && (_node.ChildNodes == null || _node.ChildNodes.Count == 0) && (_node.Value == null || _node.Value.Length == 0)))
            {
                // ind is set only after the emptiness test: set earlier, it would make every
                // FROM_TO non-empty, and an element carrying just ind="1" would be written for a
                // consignment with no joints.
                _node.SetAttribute("ind", "1");
                parent_node.AppendChild(_node);
            }
        }

        /// <summary>
        /// Hands each joint of Content.JointsAfter to WriteJoint in list order, index 0 first, all
        /// with the same parent_node; with two joints both are passed the one FROM_TO element.
        /// </summary>
        private void WriteJointsAfter(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment _element = @object.Content;
            if (_element != null)
            {
                List<Joint> _elements = _element.JointsAfter;
                if (_elements != null)
                {
                    for (Int32 i = 0; i < _elements.Count; i++)
                    {
                        // Entries are passed to WriteJoint as they are; nothing is filtered here.
                        Joint item = _elements[i];
                        this.WriteJoint(document, parent_node, item);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// freeze is a nullable flag: true becomes "1", false "0", and null writes nothing, so "0"
        /// in the output means an explicit false, not a missing value.
        /// </summary>
        private void WriteIsFrozen(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            if (@object.IsFrozen != null)
            {
                XmlAttribute att = document.CreateAttribute("freeze");
                att.Value = @object.IsFrozen.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteDeclaredPrice(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            if (@object.DeclaredPrice != null)
            {
                XmlAttribute att = document.CreateAttribute("cg_value");
                // Invariant culture keeps the decimal point fixed: a price of 1234.5 is written as
                // "1234.5" even where the current culture would give "1234,5".
                att.Value = @object.DeclaredPrice.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes NettoWeight as place_netto with the same invariant formatting; zero is a value
        /// and gives "0", only null is skipped.
        /// </summary>
        private void WriteNettoWeight(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            if (@object.NettoWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("place_netto");
                att.Value = @object.NettoWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes BruttoWeight as place_brutto; it is not compared with NettoWeight here, so any
        /// pair of values is written as given.
        /// </summary>
        private void WriteBruttoWeight(XmlDocument document, XmlElement parent_node, Consignment @object)
        {
            if (@object.BruttoWeight != null)
            {
                XmlAttribute att = document.CreateAttribute("place_brutto");
                att.Value = @object.BruttoWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// One SHTEMPEL per stamp of Content.StampCollection, in list order. An element that gets
        /// no attribute is left out.
        /// </summary>
        private void WriteStamps(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // A null Content or a null StampCollection writes nothing, the same as an empty
            // collection.
            if (@object.Content != null && @object.Content.StampCollection != null)
            {
                foreach (Stamp item in @object.Content.StampCollection)
                {
                    // A new element is created for each stamp; one that stays empty is never
                    // attached and has no effect on the output.
                    XmlElement element = document.CreateElement("SHTEMPEL");
                    WriteStampNumPP(document, element, item);
                    WriteStampColumnNum(document, element, item);
                    WriteStampText(document, element, item);
                    WriteStampCode(document, element, item);
                    // Only attributes are counted: the four stamp writers add nothing else, so
                    // this matches the emptiness test used for CARGO_INFO.
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One SENDER_DOC per document of Content.CoverDocs, in list order. An element that gets no
        /// attribute is left out.
        /// </summary>
        private void WriteCoverDocs(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // Content and CoverDocs are both checked first; each document is handled on its own,
            // so one without data does not affect its neighbours.
            if (@object.Content != null && @object.Content.CoverDocs != null)
            {
                foreach (CoverDocInfo item in @object.Content.CoverDocs)
                {
                    XmlElement element = document.CreateElement("SENDER_DOC");
                    // rw_smgs comes first and id last in the attribute order of each SENDER_DOC.
                    WriteCoverDocRailwaySmgs(document, element, item);
                    WriteCoverDocCount(document, element, item);
                    WriteCoverDocDescription(document, element, item);
                    WriteCoverDocTypeName(document, element, item);
                    WriteCoverDocTypeCode(document, element, item);
                    WriteCoverDocRegistrationDate(document, element, item);
                    WriteCoverDocRegistrationNumber(document, element, item);
                    WriteCoverDocId(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One DESTINATION_OLD per former destination of Content.DestinationsOld, in list order. An
        /// element that gets no attribute is left out.
        /// </summary>
        private void WriteDestinationsOld(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // Each DESTINATION_OLD draws most attributes from the item's EndStation; a destination
            // without EndStation gets at most npp and date_op.
            if (@object.Content != null && @object.Content.DestinationsOld != null)
            {
                foreach (Destination item in @object.Content.DestinationsOld)
                {
                    XmlElement element = document.CreateElement("DESTINATION_OLD");
                    WriteDestinationNumPP(document, element, item);
                    WriteDestinationOperDate(document, element, item);
                    WriteDestinationRailwaySmgs(document, element, item);
                    WriteDestinationRailway(document, element, item);
                    WriteDestinationEnglishName(document, element, item);
                    WriteDestinationGermanName(document, element, item);
                    WriteDestinationName(document, element, item);
                    WriteDestinationStation(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One FRONTIER_MARK per mark of Content.FrontierMarks, in list order. The station name,
        /// ESR code, cross date and carrier writers are the ones in SgrSerializer.AttachmentWriters.cs. An element
        /// that gets no attribute is left out.
        /// </summary>
        private void WriteFrontierMarks(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // Content and FrontierMarks are both checked before the loop; a null list writes
            // nothing.
            if (@object.Content != null && @object.Content.FrontierMarks != null)
            {
                foreach (FrontierMark item in @object.Content.FrontierMarks)
                {
                    XmlElement element = document.CreateElement("FRONTIER_MARK");
                    WriteFrontierMarkRailwaySmgs(document, element, item);
                    WriteXmlFrontierMarkPropertyAttachmentsStationAttributeName(document, element, item);
                    WriteXmlFrontierMarkPropertyAttachmentsStationAttributeEsrCode(document, element, item);
                    WriteXmlFrontierMarkAttributeCrossDateTime(document, element, item);
                    // direction sits between the cross date and the carrier attributes because the
                    // calls run in this order.
                    WriteFrontierMarkDirection(document, element, item);
                    WriteXmlFrontierMarkAttributeCarrierName(document, element, item);
                    WriteXmlFrontierMarkAttributeCarrierCode(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One PASS_MARK per mark of Content.PassMarks, in list order. An element that gets no
        /// attribute is left out.
        /// </summary>
        private void WritePassMarks(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // A pass mark without Station still gets pass_date and the carrier attributes;
            // rw_smgs, esr_name and esr all depend on Station.
            if (@object.Content != null && @object.Content.PassMarks != null)
            {
                foreach (PassMark item in @object.Content.PassMarks)
                {
                    XmlElement element = document.CreateElement("PASS_MARK");
                    WritePassMarkRailwaySmgs(document, element, item);
                    WritePassMarkStationName(document, element, item);
                    WritePassMarkStation(document, element, item);
                    WritePassMarkDateTime(document, element, item);
                    WritePassMarkCarrierName(document, element, item);
                    WritePassMarkCarrierCode(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One ACT per act of Content.Acts, in list order. An element that gets no attribute is
        /// left out.
        /// </summary>
        private void WriteActs(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // Carrier attributes come first and station attributes last in each ACT, following the
            // call order below.
            if (@object.Content != null && @object.Content.Acts != null)
            {
                foreach (Act item in @object.Content.Acts)
                {
                    XmlElement element = document.CreateElement("ACT");
                    WriteActCarrierName(document, element, item);
                    WriteActCarrierCode(document, element, item);
                    WriteActNumPP(document, element, item);
                    WriteActWagonNumber(document, element, item);
                    WriteActOperDate(document, element, item);
                    WriteActResponsiblePerson(document, element, item);
                    WriteActReason(document, element, item);
                    WriteActDate(document, element, item);
                    WriteActNumber(document, element, item);
                    // type is written only for a non-null Type; WriteActType maps it to a digit.
                    WriteActType(document, element, item);
                    WriteActStationName(document, element, item);
                    WriteActStation(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// One EORDER per loading order of Content.EOrderLoads, in list order. An element that gets
        /// no attribute is left out.
        /// </summary>
        private void WriteEOrderLoads(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // All five EORDER attributes are plain strings copied as is, so no formatting happens
            // in this loop.
            if (@object.Content != null && @object.Content.EOrderLoads != null)
            {
                foreach (EOrderLoadInfo item in @object.Content.EOrderLoads)
                {
                    XmlElement element = document.CreateElement("EORDER");
                    WriteEOrderLoadNumber(document, element, item);
                    WriteEOrderLoadId(document, element, item);
                    WriteEOrderIdMesplan(document, element, item);
                    WriteEOrderNumber(document, element, item);
                    WriteEOrderId(document, element, item);
                    if (element.Attributes.Count != 0)
                        parent_node.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// NumPP of a stamp is a string and is written as is under npp_gr; unlike the numeric NumPP
        /// of Destination it needs no culture formatting.
        /// </summary>
        private void WriteStampNumPP(XmlDocument document, XmlElement parent_node, Stamp @object)
        {
            if (@object.NumPP != null)
            {
                XmlAttribute att = document.CreateAttribute("npp_gr");
                att.Value = @object.NumPP;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes ColumnNum as column_num, as text.
        /// </summary>
        private void WriteStampColumnNum(XmlDocument document, XmlElement parent_node, Stamp @object)
        {
            if (@object.ColumnNum != null)
            {
                XmlAttribute att = document.CreateAttribute("column_num");
                att.Value = @object.ColumnNum;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The stamp Text goes to info.
        /// </summary>
        private void WriteStampText(XmlDocument document, XmlElement parent_node, Stamp @object)
        {
            if (@object.Text != null)
            {
                XmlAttribute att = document.CreateAttribute("info");
                att.Value = @object.Text;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The stamp Code goes to cod.
        /// </summary>
        private void WriteStampCode(XmlDocument document, XmlElement parent_node, Stamp @object)
        {
            if (@object.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("cod");
                att.Value = @object.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// rw_smgs needs both RailwaySmgs and its Code; a RailwaySmgs without a code gives no
        /// attribute. The &amp;&amp; chain stops at the first null, so Code is never read from a
        /// null RailwaySmgs.
        /// </summary>
        private void WriteCoverDocRailwaySmgs(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.RailwaySmgs != null && @object.RailwaySmgs.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("rw_smgs");
                att.Value = @object.RailwaySmgs.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// doc_count is the nullable Count formatted with the invariant culture: a count of 3 gives
        /// "3", a count of 0 still gives "0", and only null is skipped.
        /// </summary>
        private void WriteCoverDocCount(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.Count != null)
            {
                XmlAttribute att = document.CreateAttribute("doc_count");
                att.Value = @object.Count.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Description as description.
        /// </summary>
        private void WriteCoverDocDescription(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.Description != null)
            {
                XmlAttribute att = document.CreateAttribute("description");
                att.Value = @object.Description;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// TypeName goes to doc_type_name, while TypeCode is written separately as doc_type; either
        /// can appear alone.
        /// </summary>
        private void WriteCoverDocTypeName(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.TypeName != null)
            {
                XmlAttribute att = document.CreateAttribute("doc_type_name");
                att.Value = @object.TypeName;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes TypeCode as doc_type.
        /// </summary>
        private void WriteCoverDocTypeCode(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.TypeCode != null)
            {
                XmlAttribute att = document.CreateAttribute("doc_type");
                att.Value = @object.TypeCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// RegistrationDate passes through as doc_date text, with no date formatting.
        /// </summary>
        private void WriteCoverDocRegistrationDate(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.RegistrationDate != null)
            {
                XmlAttribute att = document.CreateAttribute("doc_date");
                att.Value = @object.RegistrationDate;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes RegistrationNumber as doc_num.
        /// </summary>
        private void WriteCoverDocRegistrationNumber(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.RegistrationNumber != null)
            {
                XmlAttribute att = document.CreateAttribute("doc_num");
                att.Value = @object.RegistrationNumber;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Id as id, the last attribute of SENDER_DOC.
        /// </summary>
        private void WriteCoverDocId(XmlDocument document, XmlElement parent_node, CoverDocInfo @object)
        {
            if (@object.Id != null)
            {
                XmlAttribute att = document.CreateAttribute("id");
                att.Value = @object.Id;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// npp is numeric here and formatted with the invariant culture, so 12 becomes "12".
        /// </summary>
        private void WriteDestinationNumPP(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.NumPP != null)
            {
                XmlAttribute att = document.CreateAttribute("npp");
                att.Value = @object.NumPP.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// OperDate is written as date_op, as text.
        /// </summary>
        private void WriteDestinationOperDate(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.OperDate != null)
            {
                XmlAttribute att = document.CreateAttribute("date_op");
                att.Value = @object.OperDate;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Each station attribute of DESTINATION_OLD is read from EndStation; here its RailwaySmgs
        /// code becomes rw_smgs_to, with the same _to suffix as the other end-station attributes.
        /// </summary>
        private void WriteDestinationRailwaySmgs(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.RailwaySmgs != null && @object.EndStation.RailwaySmgs.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("rw_smgs_to");
                att.Value = @object.EndStation.RailwaySmgs.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Takes the code of EndStation's RailwayAdministration as rw_to.
        /// </summary>
        private void WriteDestinationRailway(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.RailwayAdministration != null && @object.EndStation.RailwayAdministration.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("rw_to");
                att.Value = @object.EndStation.RailwayAdministration.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EndStation.EnglishName as name_to_en.
        /// </summary>
        private void WriteDestinationEnglishName(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.EnglishName != null)
            {
                XmlAttribute att = document.CreateAttribute("name_to_en");
                att.Value = @object.EndStation.EnglishName;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EndStation.GermanName as name_to_de.
        /// </summary>
        private void WriteDestinationGermanName(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.GermanName != null)
            {
                XmlAttribute att = document.CreateAttribute("name_to_de");
                att.Value = @object.EndStation.GermanName;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EndStation.Name as name_to.
        /// </summary>
        private void WriteDestinationName(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.Name != null)
            {
                XmlAttribute att = document.CreateAttribute("name_to");
                att.Value = @object.EndStation.Name;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EndStation.EsrCode as stn_to.
        /// </summary>
        private void WriteDestinationStation(XmlDocument document, XmlElement parent_node, Destination @object)
        {
            if (@object.EndStation != null && @object.EndStation.EsrCode != null)
            {
                XmlAttribute att = document.CreateAttribute("stn_to");
                att.Value = @object.EndStation.EsrCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Same rw_smgs rule as for cover documents, read from the frontier mark's Station.
        /// </summary>
        private void WriteFrontierMarkRailwaySmgs(XmlDocument document, XmlElement parent_node, FrontierMark @object)
        {
            if (@object.Station != null && @object.Station.RailwaySmgs != null && @object.Station.RailwaySmgs.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("rw_smgs");
                att.Value = @object.Station.RailwaySmgs.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The digit is inverted relative to the flag: IsExit true writes direction="0", false
        /// writes "1", null writes nothing. Swapping the two would flip the direction of every
        /// frontier mark.
        /// </summary>
        private void WriteFrontierMarkDirection(XmlDocument document, XmlElement parent_node, FrontierMark @object)
        {
            if (@object.IsExit != null)
            {
                XmlAttribute att = document.CreateAttribute("direction");
                att.Value = @object.IsExit.Value ? "0" : "1";
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// rw_smgs for a pass mark, from its Station's RailwaySmgs code.
        /// </summary>
        private void WritePassMarkRailwaySmgs(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.Station != null && @object.Station.RailwaySmgs != null && @object.Station.RailwaySmgs.Code != null)
            {
                XmlAttribute att = document.CreateAttribute("rw_smgs");
                att.Value = @object.Station.RailwaySmgs.Code;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The station Name is written under esr_name, next to its EsrCode under esr.
        /// </summary>
        private void WritePassMarkStationName(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.Station != null && @object.Station.Name != null)
            {
                XmlAttribute att = document.CreateAttribute("esr_name");
                att.Value = @object.Station.Name;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Station.EsrCode as esr.
        /// </summary>
        private void WritePassMarkStation(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.Station != null && @object.Station.EsrCode != null)
            {
                XmlAttribute att = document.CreateAttribute("esr");
                att.Value = @object.Station.EsrCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// PassDateTime is written as pass_date, as text.
        /// </summary>
        private void WritePassMarkDateTime(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.PassDateTime != null)
            {
                XmlAttribute att = document.CreateAttribute("pass_date");
                att.Value = @object.PassDateTime;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// CarrierName is read from the mark itself, not through Station, so it is written even
        /// when Station is null.
        /// </summary>
        private void WritePassMarkCarrierName(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.CarrierName != null)
            {
                XmlAttribute att = document.CreateAttribute("carrier_name");
                att.Value = @object.CarrierName;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes CarrierCode as carrier_code.
        /// </summary>
        private void WritePassMarkCarrierCode(XmlDocument document, XmlElement parent_node, PassMark @object)
        {
            if (@object.CarrierCode != null)
            {
                XmlAttribute att = document.CreateAttribute("carrier_code");
                att.Value = @object.CarrierCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Acts use the same carrier_name and carrier_code attribute names as pass marks.
        /// </summary>
        private void WriteActCarrierName(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.CarrierName != null)
            {
                XmlAttribute att = document.CreateAttribute("carrier_name");
                att.Value = @object.CarrierName;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes the act's CarrierCode as carrier_code.
        /// </summary>
        private void WriteActCarrierCode(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.CarrierCode != null)
            {
                XmlAttribute att = document.CreateAttribute("carrier_code");
                att.Value = @object.CarrierCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// NumPP of an act is a string, written as is under nom_pp_act.
        /// </summary>
        private void WriteActNumPP(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.NumPP != null)
            {
                XmlAttribute att = document.CreateAttribute("nom_pp_act");
                att.Value = @object.NumPP;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes WagonNumber as wagon_num.
        /// </summary>
        private void WriteActWagonNumber(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.WagonNumber != null)
            {
                XmlAttribute att = document.CreateAttribute("wagon_num");
                att.Value = @object.WagonNumber;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// OperDate goes to oper_date, separate from Date, which WriteActDate writes as date.
        /// </summary>
        private void WriteActOperDate(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.OperDate != null)
            {
                XmlAttribute att = document.CreateAttribute("oper_date");
                att.Value = @object.OperDate;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes ResponsiblePerson as responsible_fio.
        /// </summary>
        private void WriteActResponsiblePerson(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.ResponsiblePerson != null)
            {
                XmlAttribute att = document.CreateAttribute("responsible_fio");
                att.Value = @object.ResponsiblePerson;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Reason as reason.
        /// </summary>
        private void WriteActReason(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Reason != null)
            {
                XmlAttribute att = document.CreateAttribute("reason");
                att.Value = @object.Reason;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Date as date, as text.
        /// </summary>
        private void WriteActDate(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Date != null)
            {
                XmlAttribute att = document.CreateAttribute("date");
                att.Value = @object.Date;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Number as act_num.
        /// </summary>
        private void WriteActNumber(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Number != null)
            {
                XmlAttribute att = document.CreateAttribute("act_num");
                att.Value = @object.Number;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Maps the nullable ActType to a digit: Arrival gives "5", ModelAct "4", Commercial "1",
        /// and any other value "0". The tests run top to bottom, so an ActType member without its
        /// own branch here is written as "0".
        /// </summary>
        private void WriteActType(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Type != null)
            {
                XmlAttribute att = document.CreateAttribute("type");
                att.Value = @object.Type == ActType.Arrival ? "5" : @object.Type == ActType.ModelAct ? "4" : @object.Type == ActType.Commercial ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Station.Name as stn_name.
        /// </summary>
        private void WriteActStationName(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Station != null && @object.Station.Name != null)
            {
                XmlAttribute att = document.CreateAttribute("stn_name");
                att.Value = @object.Station.Name;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes Station.EsrCode as stn.
        /// </summary>
        private void WriteActStation(XmlDocument document, XmlElement parent_node, Act @object)
        {
            if (@object.Station != null && @object.Station.EsrCode != null)
            {
                XmlAttribute att = document.CreateAttribute("stn");
                att.Value = @object.Station.EsrCode;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EOrderLoadNumber as load_num.
        /// </summary>
        private void WriteEOrderLoadNumber(XmlDocument document, XmlElement parent_node, EOrderLoadInfo @object)
        {
            if (@object.EOrderLoadNumber != null)
            {
                XmlAttribute att = document.CreateAttribute("load_num");
                att.Value = @object.EOrderLoadNumber;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EOrderLoadId as load_id.
        /// </summary>
        private void WriteEOrderLoadId(XmlDocument document, XmlElement parent_node, EOrderLoadInfo @object)
        {
            if (@object.EOrderLoadId != null)
            {
                XmlAttribute att = document.CreateAttribute("load_id");
                att.Value = @object.EOrderLoadId;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EOrderIdMesplan as mesplan_id.
        /// </summary>
        private void WriteEOrderIdMesplan(XmlDocument document, XmlElement parent_node, EOrderLoadInfo @object)
        {
            if (@object.EOrderIdMesplan != null)
            {
                XmlAttribute att = document.CreateAttribute("mesplan_id");
                att.Value = @object.EOrderIdMesplan;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The order-level fields eorder_num and eorder_id sit beside the load-level ones on the
        /// same EORDER element.
        /// </summary>
        private void WriteEOrderNumber(XmlDocument document, XmlElement parent_node, EOrderLoadInfo @object)
        {
            if (@object.EOrderNumber != null)
            {
                XmlAttribute att = document.CreateAttribute("eorder_num");
                att.Value = @object.EOrderNumber;
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Writes EOrderId as eorder_id, the last attribute of EORDER.
        /// </summary>
        private void WriteEOrderId(XmlDocument document, XmlElement parent_node, EOrderLoadInfo @object)
        {
            if (@object.EOrderId != null)
            {
                XmlAttribute att = document.CreateAttribute("eorder_id");
                att.Value = @object.EOrderId;
                parent_node.Attributes.Append(att);
            }
        }
    }
}
