/*
 * Builds the party sections of a consignment note as XML: RECIPIENT elements with flat attributes
 * taken from ClientInfo records, SENDER_LOC and RECIPIENT_LOC elements holding localized names and
 * addresses, and the sequence of payer writers. Each builder creates a detached element with
 * document.CreateElement and lets per-field helpers append one attribute for every non-null
 * property. It attaches the element to parent_node only if the element gained an attribute or a
 * child. Marker attributes such as direction or lang are set after that test, so they cannot keep
 * an otherwise empty element. The ConsignmentDocumentData overloads guard Content and
 * Content.Recipient in every helper, while the ClientInfo overloads expect their caller to pass a
 * non-null record.
 */
using System.Xml;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom;

namespace LordaLia.WebOffice.ExternalFormats
{
    // класс сериализации накладной данных внешние форматы
    public partial class SgrSerializer
    {
        /// <summary>
        /// Writes up to two SENDER_LOC children into parent_node from Content.Sender, the English
        /// variant before the German one. If Content or Sender is null, nothing is written. The
        /// guard is evaluated once per variant, and each variant builds its own element, so either
        /// child can be dropped on its own when its fields are all null while the other still
        /// appears.
        /// </summary>
        private void SerializeSenderLoc(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Sender)
            {
                // The English variant is called first, so its element precedes the German one
                // among parent_node's children.
                SerializeSenderLocRu(document, parent_node, @object.Content.Sender);
            }
            if (null != @object.Content && null != @object.Content.Sender)
            {
                SerializeSenderLocEn(document, parent_node, @object.Content.Sender);
            }
        }

        /// <summary>
        /// Builds one SENDER_LOC from the English fields of the record and tags it lang="en".
        /// Example: EnglishAddress null and EnglishName "X" give &lt;SENDER_LOC name="X"
        /// lang="en"/&gt;. With both fields null the element is discarded, and only the German
        /// variant can still contribute.
        /// </summary>
        private void SerializeSenderLocRu(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            XmlElement current_node = document.CreateElement("SENDER_LOC");

            // Address is appended before name, so the output lists adress first; reordering these
            // calls reorders the attributes.
            SerializeSenderLocRuAddressAttribute(document, current_node, @object);
            SerializeSenderLocRuNameAttribute(document, current_node, @object);


            // The test runs before lang is set, so a SENDER_LOC that holds nothing but lang is not
            // produced.
            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                current_node.SetAttribute("lang", "en");
                parent_node.AppendChild(current_node);
            }
        }

        /// <summary>
        /// Only null skips the attribute. An empty EnglishAddress still writes adress="" and,
        /// because that counts as an attribute, keeps the SENDER_LOC element.
        /// </summary>
        private void SerializeSenderLocRuAddressAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.EnglishAddress;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("adress");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// A null EnglishName leaves the element untouched; if the address was also null, the
        /// caller sees zero attributes and drops the element.
        /// </summary>
        private void SerializeSenderLocRuNameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.EnglishName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Counterpart of the English builder for GermanAddress and GermanName, tagged lang="de".
        /// It works on a fresh element, so the two SENDER_LOC children never share attributes.
        /// Either, both or neither of them can appear.
        /// </summary>
        private void SerializeSenderLocEn(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            XmlElement current_node = document.CreateElement("SENDER_LOC");

            SerializeSenderLocEnAddressAttribute(document, current_node, @object);
            SerializeSenderLocEnNameAttribute(document, current_node, @object);


            // Same emptiness rule: lang="de" is added only to an element that already carries at
            // least one German field.
            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                current_node.SetAttribute("lang", "de");
                parent_node.AppendChild(current_node);
            }
        }

        private void SerializeSenderLocEnAddressAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // Reads the German address; an empty string still produces an adress attribute.
            string field_value = @object.GermanAddress;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("adress");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderLocEnNameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // Reads the German name, written after the address so attribute order matches the
            // English element.
            string field_value = @object.GermanName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Writes two RECIPIENT elements into parent_node. The first comes from
        /// Content.Consignee.Recipient and is stamped direction="1". The second comes from
        /// Content.Recipient and is stamped direction="0". The second call has no guard because
        /// that overload checks each link itself. With Content null it builds an attribute-less
        /// element and discards it. The call order fixes the order of the two elements in the
        /// output.
        /// </summary>
        private void SerializeSenderRecipient(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // All three links are checked here because the ClientInfo overload reads properties
            // from the record directly, with no null checks of its own.
            if (null != @object.Content && null != @object.Content.Consignee && null != @object.Content.Consignee.Recipient)
            {
                SerializeSender(document, parent_node, @object.Content.Consignee.Recipient);
            }

            SerializeSender(document, parent_node, @object);
        }

        /// <summary>
        /// Fills a RECIPIENT element from a single ClientInfo record and adds no RECIPIENT_LOC
        /// children, unlike the overload that takes the whole document data. Example:
        /// IsRailwayDepartment true, Name "A", Code "7" and every other field null give
        /// &lt;RECIPIENT type="1" name="A" code="7" direction="1"/&gt;.
        /// </summary>
        private void SerializeSender(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            XmlElement current_node = document.CreateElement("RECIPIENT");

            // type is written first, so it leads the attribute list ahead of the carrier fields.
            WriteRecipientIsRailwayDepartment(document, current_node, @object);
            SerializeSenderCarrier_nameAttribute(document, current_node, @object);
            SerializeSenderCarrier_codeAttribute(document, current_node, @object);
            SerializeSenderNds_pay_codeAttribute(document, current_node, @object);
            SerializeSenderFaxAttribute(document, current_node, @object);
            SerializeSenderPhoneAttribute(document, current_node, @object);
            SerializeSenderEmailAttribute(document, current_node, @object);
            SerializeSenderMfoAttribute(document, current_node, @object);
            SerializeSenderBusiness_unit_numAttribute(document, current_node, @object);
            SerializeSenderEdrpouAttribute(document, current_node, @object);
            SerializeSenderCityAttribute(document, current_node, @object);
            SerializeSenderBankAttribute(document, current_node, @object);
            SerializeSenderAccount_noAttribute(document, current_node, @object);
            SerializeSenderAdressAttribute(document, current_node, @object);
            SerializeSenderNameAttribute(document, current_node, @object);
            // code is the last field attribute; direction, set below, follows it because
            // SetAttribute appends a new attribute at the end.
            SerializeSenderCodeAttribute(document, current_node, @object);

            // The type attribute written first counts toward non-emptiness here.
            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                // Set only after the emptiness test. A record whose fields are all null therefore
                // yields no RECIPIENT at all, rather than one carrying only direction="1".
                current_node.SetAttribute("direction", "1");
                parent_node.AppendChild(current_node);
            }
        }

        /// <summary>
        /// Each ClientInfo helper from here on maps one property to one attribute of the same
        /// element and skips it only when the value is null, so empty strings still become empty
        /// attributes. Each attribute name is written once per element.
        /// </summary>
        private void SerializeSenderCarrier_nameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.CarrierName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("carrier_name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderCarrier_codeAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.CarrierCode;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("carrier_code");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// The VatPayerCode property is written under the attribute name nds_pay_code.
        /// </summary>
        private void SerializeSenderNds_pay_codeAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.VatPayerCode;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("nds_pay_code");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderFaxAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.FaxNumber;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("fax");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderPhoneAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.PhoneNumber;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("phone");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderEmailAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.EMailAddress;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("email");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// The Mfo value is written unchanged as the mfo attribute.
        /// </summary>
        private void SerializeSenderMfoAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.Mfo;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("mfo");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// BusinessUnitNum is written under business_unit_num.
        /// </summary>
        private void SerializeSenderBusiness_unit_numAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.BusinessUnitNum;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("business_unit_num");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// EdrpouCode is written under the attribute name edrpou.
        /// </summary>
        private void SerializeSenderEdrpouAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.EdrpouCode;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("edrpou");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// The city attribute holds BankCityName, and the bank attribute written next holds
        /// BankFilialName, so both describe the bank rather than the party's own address.
        /// </summary>
        private void SerializeSenderCityAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.BankCityName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("city");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderBankAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.BankFilialName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("bank");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Account is written under account_no.
        /// </summary>
        private void SerializeSenderAccount_noAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.Account;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("account_no");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Reads the plain Address. The English and German addresses are written only by the _LOC
        /// builders, under the same adress attribute name but on separate elements.
        /// </summary>
        private void SerializeSenderAdressAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.Address;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("adress");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Reads the plain Name; localized names go to the _LOC elements instead.
        /// </summary>
        private void SerializeSenderNameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.Name;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderCodeAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            string field_value = @object.Code;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("code");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Builds the RECIPIENT element for Content.Recipient and stamps it direction="0". Besides
        /// the flat attributes, it nests RECIPIENT_LOC children. Those children count in the
        /// emptiness test, so a recipient whose only data are localized names still produces a
        /// RECIPIENT element. With Content or Recipient null, every helper writes nothing, and the
        /// element is dropped.
        /// </summary>
        private void SerializeSender(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            XmlElement current_node = document.CreateElement("RECIPIENT");

            // The type attribute comes from Content.Recipient.IsRailwayDepartment through the
            // guarded overload.
            WriteRecipientIsRailwayDepartment(document, current_node, @object);
            SerializeSenderCarrier_nameAttribute(document, current_node, @object);
            SerializeSenderCarrier_codeAttribute(document, current_node, @object);
            SerializeSenderNds_pay_codeAttribute(document, current_node, @object);
            SerializeSenderFaxAttribute(document, current_node, @object);
            SerializeSenderPhoneAttribute(document, current_node, @object);
            SerializeSenderEmailAttribute(document, current_node, @object);
            SerializeSenderMfoAttribute(document, current_node, @object);
            SerializeSenderBusiness_unit_numAttribute(document, current_node, @object);
            SerializeSenderEdrpouAttribute(document, current_node, @object);
            SerializeSenderCityAttribute(document, current_node, @object);
            SerializeSenderBankAttribute(document, current_node, @object);
            SerializeSenderAccount_noAttribute(document, current_node, @object);
            SerializeSenderAdressAttribute(document, current_node, @object);
            SerializeSenderNameAttribute(document, current_node, @object);
            SerializeSenderCodeAttribute(document, current_node, @object);
            // Called after all attributes, with current_node as the parent, so the RECIPIENT_LOC
            // elements become children of this RECIPIENT and not of parent_node.
            SerializeSenderRecipientLoc(document, current_node, @object);


            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                // direction="0" distinguishes this element from the consignee's recipient, which
                // is written with direction="1".
                current_node.SetAttribute("direction", "0");
                parent_node.AppendChild(current_node);
            }
        }

        /// <summary>
        /// The helpers from here on mirror the ClientInfo ones but reach the record through
        /// Content.Recipient. They skip silently when either link is null, which lets
        /// SerializeSender call all of them without checks of its own.
        /// </summary>
        private void SerializeSenderCarrier_nameAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.CarrierName;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("carrier_name");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderCarrier_codeAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.CarrierCode;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("carrier_code");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Reads VatPayerCode into nds_pay_code, as the ClientInfo version does.
        /// </summary>
        private void SerializeSenderNds_pay_codeAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.VatPayerCode;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("nds_pay_code");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderFaxAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.FaxNumber;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("fax");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderPhoneAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.PhoneNumber;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("phone");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderEmailAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.EMailAddress;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("email");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Reads Mfo into mfo, guarded by the same two null checks as the other helpers in this
        /// group.
        /// </summary>
        private void SerializeSenderMfoAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.Mfo;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("mfo");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderBusiness_unit_numAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.BusinessUnitNum;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("business_unit_num");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderEdrpouAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.EdrpouCode;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("edrpou");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// BankCityName is written under city, matching the ClientInfo mapping.
        /// </summary>
        private void SerializeSenderCityAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.BankCityName;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("city");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// BankFilialName is written under bank.
        /// </summary>
        private void SerializeSenderBankAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.BankFilialName;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("bank");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderAccount_noAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.Account;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("account_no");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// The plain Address goes into adress; only null skips it.
        /// </summary>
        private void SerializeSenderAdressAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.Address;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("adress");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        private void SerializeSenderNameAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.Name;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("name");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Last field helper in the SerializeSender sequence; its attribute precedes direction in
        /// the output.
        /// </summary>
        private void SerializeSenderCodeAttribute(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                string field_value = @object.Content.Recipient.Code;

                if (null != field_value)
                {
                    XmlAttribute attribute = document.CreateAttribute("code");
                    attribute.Value = field_value;
                    parent_node.Attributes.Append(attribute);
                }
            }
        }

        /// <summary>
        /// Same pattern as SerializeSenderLoc, but it reads Content.Recipient and produces
        /// RECIPIENT_LOC children inside the RECIPIENT element passed in as parent_node. The
        /// English variant is written before the German one, and each is dropped separately when
        /// its two fields are null.
        /// </summary>
        private void SerializeSenderRecipientLoc(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                SerializeSenderRecipientLocRu(document, parent_node, @object.Content.Recipient);
            }
            if (null != @object.Content && null != @object.Content.Recipient)
            {
                SerializeSenderRecipientLocEn(document, parent_node, @object.Content.Recipient);
            }
        }

        /// <summary>
        /// Builds one RECIPIENT_LOC from EnglishAddress and EnglishName and tags it lang="en".
        /// Example: EnglishAddress "Y" and EnglishName null give &lt;RECIPIENT_LOC adress="Y"
        /// lang="en"/&gt;.
        /// </summary>
        private void SerializeSenderRecipientLocRu(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            XmlElement current_node = document.CreateElement("RECIPIENT_LOC");

            SerializeSenderRecipientLocRuAddressAttribute(document, current_node, @object);
            SerializeSenderRecipientLocRuNameAttribute(document, current_node, @object);


            // lang is added after this test, so it never rescues an element that received no
            // English fields.
            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                current_node.SetAttribute("lang", "en");
                parent_node.AppendChild(current_node);
            }
        }

        private void SerializeSenderRecipientLocRuAddressAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // An empty EnglishAddress still counts and keeps the element.
            string field_value = @object.EnglishAddress;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("adress");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderRecipientLocRuNameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // A null EnglishName is simply omitted; the element survives if the address was
            // present.
            string field_value = @object.EnglishName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// German counterpart, built from GermanAddress and GermanName on a fresh element and
        /// tagged lang="de".
        /// </summary>
        private void SerializeSenderRecipientLocEn(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            XmlElement current_node = document.CreateElement("RECIPIENT_LOC");

            SerializeSenderRecipientLocEnAddressAttribute(document, current_node, @object);
            SerializeSenderRecipientLocEnNameAttribute(document, current_node, @object);


            // The German element is kept only when at least one German field is non-null,
            // independently of the English one.
            if ((null != current_node.Attributes && current_node.Attributes.Count != 0) || (null != current_node.ChildNodes && current_node.ChildNodes.Count != 0) || (null != current_node.Value && current_node.Value.Length != 0))
            {
                current_node.SetAttribute("lang", "de");
                parent_node.AppendChild(current_node);
            }
        }

        private void SerializeSenderRecipientLocEnAddressAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // Reads the German address into adress.
            string field_value = @object.GermanAddress;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("adress");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        private void SerializeSenderRecipientLocEnNameAttribute(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            // Reads the German name into name, after the address.
            string field_value = @object.GermanName;

            if (null != field_value)
            {
                XmlAttribute attribute = document.CreateAttribute("name");
                attribute.Value = field_value;
                parent_node.Attributes.Append(attribute);
            }
        }

        /// <summary>
        /// Hands each payer to its own writer in a fixed order: every transit payer in list order,
        /// then the forwarding payer, then the consignee's payer, then the departure payer. Each
        /// group is skipped when its source is null, and an empty TransitPayers list writes nothing
        /// for that group. Changing the order of these blocks changes the order of the payer
        /// elements under parent_node.
        /// </summary>
        private void SerializePayer(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (null != @object.Content && null != @object.Content.TransitPayers)
            {
                // n is read once before the loop, and indexing from 0 to n-1 emits the transit
                // payers in list order.
                int i = 0, n = @object.Content.TransitPayers.Count;
                while (i < n)
                {
                    TransitPayer @item = @object.Content.TransitPayers[i];
                    WriteTransitPayer(document, parent_node, @item);
                    ++i;
                }
            }
            if (null != @object.Content && null != @object.Content.ForwardingPayer)
            {
                // The forwarding payer is passed to WritePayerDirection3 after all transit payers
                // have been written.
                WritePayerDirection3(document, parent_node, @object.Content.ForwardingPayer);
            }
            if (null != @object.Content && null != @object.Content.Consignee && null != @object.Content.Consignee.Payer)
            {
                // The consignee's payer requires Content, Consignee and Payer to be non-null, and
                // it is handed to WritePayerDirection1.
                WritePayerDirection1(document, parent_node, @object.Content.Consignee.Payer);
            }
            if (null != @object.Content && null != @object.Content.DeparturePayerClient)
            {
                // The departure payer is written last, through WritePayerDirection0.
                WritePayerDirection0(document, parent_node, @object.Content.DeparturePayerClient);
            }
        }

        /// <summary>
        /// Writes type from the nullable flag: true gives "1" and false gives "0". Null leaves the
        /// attribute out entirely, so no default value is assumed for a record with an unknown
        /// flag.
        /// </summary>
        private void WriteRecipientIsRailwayDepartment(XmlDocument document, XmlElement parent_node, ClientInfo @object)
        {
            if (@object.IsRailwayDepartment != null)
            {
                XmlAttribute att = document.CreateAttribute("type");
                att.Value = @object.IsRailwayDepartment.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Same mapping for Content.Recipient. Each link is guarded because SerializeSender calls
        /// this overload without checking Content or Recipient first.
        /// </summary>
        private void WriteRecipientIsRailwayDepartment(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            if (@object.Content != null && @object.Content.Recipient != null && @object.Content.Recipient.IsRailwayDepartment != null)
            {
                XmlAttribute att = document.CreateAttribute("type");
                att.Value = @object.Content.Recipient.IsRailwayDepartment.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }
    }
}   
