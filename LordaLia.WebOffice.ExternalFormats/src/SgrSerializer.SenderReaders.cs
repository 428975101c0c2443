/*
 * Copies XML attributes of SENDER, RECIPIENT and SENDER_LOC elements into the
 * ConsignmentDocumentData object graph while the document is parsed. Each attribute reader first
 * checks HasAttributes and then looks up a fixed list of attribute names with MoveToAttribute. For
 * each name found, it creates any missing Consignment, Consignee or ClientInfo along the path and
 * then assigns the attribute text to one property. Attributes that are absent leave existing
 * property values alone, so several reads can add to the same graph. ReadChildrenOfSENDER walks
 * the nodes after SENDER and passes each SENDER_LOC element to a reader chosen by its lang
 * attribute.
 */
using System;
using System.Xml;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

using LordaLia.WebOffice.Dom;

namespace LordaLia.WebOffice.ExternalFormats {
    public partial class SgrSerializer {
        private void ReadGU39_40_41_42_43_44_AttributesOfRECIPIENT(XmlReader reader, ConsignmentDocumentData @object) {
            Consignment content;
            Consignee consignee;
            ClientInfo recipient;
            // target holds the parsed flag only between a successful match and its copy into
            // isRailwayDepartment. Its initial false is never stored by itself, because an
            // unrecognised value leaves isRailwayDepartment null instead.
            bool target = false;
            // Without attributes the method returns at once. The reader stays on the element and
            // the object graph is unchanged, so no empty Consignee or Recipient is created.
            bool moveToAttribute = reader.HasAttributes;
            if (moveToAttribute) {
                // MoveToAttribute looks the name up on the owning element, so it still finds the
                // attribute while the reader sits on an earlier one. If the name is not found, the
                // reader's position does not change.
                moveToAttribute = reader.MoveToAttribute("type");
                if (moveToAttribute) {
                    // Content, Consignee and Recipient are created only when missing, so a
                    // Recipient filled by an earlier call keeps all properties not named here.
                    content = @object.Content;
                    if (content == null) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    consignee = content.Consignee;
                    if (consignee == null) {
                        consignee = new Consignee();
                        content.Consignee = consignee;
                    }
                    recipient = consignee.Recipient;
                    if (recipient == null) {
                        recipient = new ClientInfo();
                        consignee.Recipient = recipient;
                    }
                    // Only the exact strings "0" and "1" are recognised, compared ordinally and
                    // case-sensitively. Any other text, such as "true", " 1" or an empty value,
                    // leaves isRailwayDepartment null.
                    string value = reader.Value;

                    // isRailwayDepartment starts null, so an unrecognised value clears any flag
                    // stored by an earlier call instead of keeping it. For example, a later
                    // type="x" turns a stored true into null.
                    bool? isRailwayDepartment = null;
                    // The null check keeps Equals from being called on null; a null value is
                    // handled like an unrecognised one.
                    if (value != null) {
                        bool unrecognised;
                        if (value.Equals("0")) {
                            target = false;
                            unrecognised = false;
                        } else if (value.Equals("1")) {
                            target = true;
                            unrecognised = false;
                        } else {
                            unrecognised = true;
                        }

                        // For example, "1" sets target to true and unrecognised to false, so
                        // isRailwayDepartment becomes true; "0" gives false by the same path.
                        if (!unrecognised) {
                            isRailwayDepartment = target;
                        }
                    }

                    // This is assigned even when null, so it overwrites whatever value the
                    // Recipient had before.
                    recipient.IsRailwayDepartment = isRailwayDepartment;
                }
                // Each remaining block repeats the same on-demand creation of the Content,
                // Consignee and Recipient chain and copies the raw attribute text. An empty
                // attribute therefore stores an empty string, not null.
                moveToAttribute = reader.MoveToAttribute("carrier_name");
                if (moveToAttribute) {
                    // Content is fetched again rather than reused from the type block, because
                    // that block runs only when type is present. Once created, these lookups
                    // return the same objects.
                    Consignment content2 = @object.Content;
                    if (content2 == null) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    Consignee consignee2 = content2.Consignee;
                    if (consignee2 == null) {
                        consignee2 = new Consignee();
                        content2.Consignee = consignee2;
                    }
                    ClientInfo recipient2 = consignee2.Recipient;
                    if (recipient2 == null) {
                        recipient2 = new ClientInfo();
                        consignee2.Recipient = recipient2;
                    }
                    // carrier_name is stored as written; nothing here trims or validates it.
                    recipient2.CarrierName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_code");
                if (moveToAttribute) {
                    Consignment content3 = @object.Content;
                    if (content3 == null) {
                        content3 = new Consignment();
                        @object.Content = content3;
                    }
                    Consignee consignee3 = content3.Consignee;
                    if (consignee3 == null) {
                        consignee3 = new Consignee();
                        content3.Consignee = consignee3;
                    }
                    ClientInfo recipient3 = consignee3.Recipient;
                    if (recipient3 == null) {
                        recipient3 = new ClientInfo();
                        consignee3.Recipient = recipient3;
                    }
                    // carrier_code is kept as a string with no numeric conversion, so leading
                    // zeros and any other characters are preserved.
                    recipient3.CarrierCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("nds_pay_code");
                if (moveToAttribute) {
                    Consignment content4 = @object.Content;
                    if (content4 == null) {
                        content4 = new Consignment();
                        @object.Content = content4;
                    }
                    Consignee consignee4 = content4.Consignee;
                    if (consignee4 == null) {
                        consignee4 = new Consignee();
                        content4.Consignee = consignee4;
                    }
                    ClientInfo recipient4 = consignee4.Recipient;
                    if (recipient4 == null) {
                        recipient4 = new ClientInfo();
                        consignee4.Recipient = recipient4;
                    }
                    // nds_pay_code is stored as text in VatPayerCode.
                    recipient4.VatPayerCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("fax");
                if (moveToAttribute) {
                    Consignment content5 = @object.Content;
                    if (content5 == null) {
                        content5 = new Consignment();
                        @object.Content = content5;
                    }
                    Consignee consignee5 = content5.Consignee;
                    if (consignee5 == null) {
                        consignee5 = new Consignee();
                        content5.Consignee = consignee5;
                    }
                    ClientInfo recipient5 = consignee5.Recipient;
                    if (recipient5 == null) {
                        recipient5 = new ClientInfo();
                        consignee5.Recipient = recipient5;
                    }
                    // fax, phone and email are copied verbatim; their format is not checked here.
                    recipient5.FaxNumber = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("phone");
                if (moveToAttribute) {
                    Consignment content6 = @object.Content;
                    if (content6 == null) {
                        content6 = new Consignment();
                        @object.Content = content6;
                    }
                    Consignee consignee6 = content6.Consignee;
                    if (consignee6 == null) {
                        consignee6 = new Consignee();
                        content6.Consignee = consignee6;
                    }
                    ClientInfo recipient6 = consignee6.Recipient;
                    if (recipient6 == null) {
                        recipient6 = new ClientInfo();
                        consignee6.Recipient = recipient6;
                    }
                    recipient6.PhoneNumber = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("email");
                if (moveToAttribute) {
                    Consignment content7 = @object.Content;
                    if (content7 == null) {
                        content7 = new Consignment();
                        @object.Content = content7;
                    }
                    Consignee consignee7 = content7.Consignee;
                    if (consignee7 == null) {
                        consignee7 = new Consignee();
                        content7.Consignee = consignee7;
                    }
                    ClientInfo recipient7 = consignee7.Recipient;
                    if (recipient7 == null) {
                        recipient7 = new ClientInfo();
                        consignee7.Recipient = recipient7;
                    }
                    recipient7.EMailAddress = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("mfo");
                if (moveToAttribute) {
                    Consignment content8 = @object.Content;
                    if (content8 == null) {
                        content8 = new Consignment();
                        @object.Content = content8;
                    }
                    Consignee consignee8 = content8.Consignee;
                    if (consignee8 == null) {
                        consignee8 = new Consignee();
                        content8.Consignee = consignee8;
                    }
                    ClientInfo recipient8 = consignee8.Recipient;
                    if (recipient8 == null) {
                        recipient8 = new ClientInfo();
                        consignee8.Recipient = recipient8;
                    }
                    // mfo is stored unchanged in Mfo.
                    recipient8.Mfo = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("business_unit_num");
                if (moveToAttribute) {
                    Consignment content9 = @object.Content;
                    if (content9 == null) {
                        content9 = new Consignment();
                        @object.Content = content9;
                    }
                    Consignee consignee9 = content9.Consignee;
                    if (consignee9 == null) {
                        consignee9 = new Consignee();
                        content9.Consignee = consignee9;
                    }
                    ClientInfo recipient9 = consignee9.Recipient;
                    if (recipient9 == null) {
                        recipient9 = new ClientInfo();
                        consignee9.Recipient = recipient9;
                    }
                    // business_unit_num is kept as a string, not parsed as a number.
                    recipient9.BusinessUnitNum = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("edrpou");
                if (moveToAttribute) {
                    Consignment content10 = @object.Content;
                    if (content10 == null) {
                        content10 = new Consignment();
                        @object.Content = content10;
                    }
                    Consignee consignee10 = content10.Consignee;
                    if (consignee10 == null) {
                        consignee10 = new Consignee();
                        content10.Consignee = consignee10;
                    }
                    ClientInfo recipient10 = consignee10.Recipient;
                    if (recipient10 == null) {
                        recipient10 = new ClientInfo();
                        consignee10.Recipient = recipient10;
                    }
                    // edrpou is stored as text in EdrpouCode, so any length or content passes
                    // through.
                    recipient10.EdrpouCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("city");
                if (moveToAttribute) {
                    Consignment content11 = @object.Content;
                    if (content11 == null) {
                        content11 = new Consignment();
                        @object.Content = content11;
                    }
                    Consignee consignee11 = content11.Consignee;
                    if (consignee11 == null) {
                        consignee11 = new Consignee();
                        content11.Consignee = consignee11;
                    }
                    ClientInfo recipient11 = consignee11.Recipient;
                    if (recipient11 == null) {
                        recipient11 = new ClientInfo();
                        consignee11.Recipient = recipient11;
                    }
                    // city fills BankCityName, not Address; the Recipient's Address comes only
                    // from the adress attribute below.
                    recipient11.BankCityName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("bank");
                if (moveToAttribute) {
                    Consignment content12 = @object.Content;
                    if (content12 == null) {
                        content12 = new Consignment();
                        @object.Content = content12;
                    }
                    Consignee consignee12 = content12.Consignee;
                    if (consignee12 == null) {
                        consignee12 = new Consignee();
                        content12.Consignee = consignee12;
                    }
                    ClientInfo recipient12 = consignee12.Recipient;
                    if (recipient12 == null) {
                        recipient12 = new ClientInfo();
                        consignee12.Recipient = recipient12;
                    }
                    // bank fills BankFilialName.
                    recipient12.BankFilialName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("account_no");
                if (moveToAttribute) {
                    Consignment content13 = @object.Content;
                    if (content13 == null) {
                        content13 = new Consignment();
                        @object.Content = content13;
                    }
                    Consignee consignee13 = content13.Consignee;
                    if (consignee13 == null) {
                        consignee13 = new Consignee();
                        content13.Consignee = consignee13;
                    }
                    ClientInfo recipient13 = consignee13.Recipient;
                    if (recipient13 == null) {
                        recipient13 = new ClientInfo();
                        consignee13.Recipient = recipient13;
                    }
                    // account_no is stored as text in Account.
                    recipient13.Account = reader.Value;
                }
                // The name is matched exactly as spelled here, "adress". An attribute spelled
                // "address" is not read by this block.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content14 = @object.Content;
                    if (content14 == null) {
                        content14 = new Consignment();
                        @object.Content = content14;
                    }
                    Consignee consignee14 = content14.Consignee;
                    if (consignee14 == null) {
                        consignee14 = new Consignee();
                        content14.Consignee = consignee14;
                    }
                    ClientInfo recipient14 = consignee14.Recipient;
                    if (recipient14 == null) {
                        recipient14 = new ClientInfo();
                        consignee14.Recipient = recipient14;
                    }
                    recipient14.Address = reader.Value;
                }
                // name sets the Recipient's Name.
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content15 = @object.Content;
                    if (content15 == null) {
                        content15 = new Consignment();
                        @object.Content = content15;
                    }
                    Consignee consignee15 = content15.Consignee;
                    if (consignee15 == null) {
                        consignee15 = new Consignee();
                        content15.Consignee = consignee15;
                    }
                    ClientInfo recipient15 = consignee15.Recipient;
                    if (recipient15 == null) {
                        recipient15 = new ClientInfo();
                        consignee15.Recipient = recipient15;
                    }
                    recipient15.Name = reader.Value;
                }
                // code is a separate attribute from carrier_code and goes to Code, not
                // CarrierCode.
                moveToAttribute = reader.MoveToAttribute("code");
                if (moveToAttribute) {
                    Consignment content16 = @object.Content;
                    if (content16 == null) {
                        content16 = new Consignment();
                        @object.Content = content16;
                    }
                    Consignee consignee16 = content16.Consignee;
                    if (consignee16 == null) {
                        consignee16 = new Consignee();
                        content16.Consignee = consignee16;
                    }
                    ClientInfo recipient16 = consignee16.Recipient;
                    if (recipient16 == null) {
                        recipient16 = new ClientInfo();
                        consignee16.Recipient = recipient16;
                    }
                    recipient16.Code = reader.Value;
                }

                // Moves the reader back from whichever attribute it last landed on to the element
                // node, so later Read calls continue from the element. This only runs inside the
                // HasAttributes branch; without attributes the reader never left the element.
                reader.MoveToElement();
            }
        }
        private void ReadAttributesOfSENDER(XmlReader reader, ConsignmentDocumentData @object) {
            Consignment content;
            string name;
            Consignment content2;
            ClientInfo sender;
            bool target = false;
            bool moveToAttribute = reader.HasAttributes;
            if (moveToAttribute) {
                // fio is the only attribute here that does not go to the Sender ClientInfo. It
                // sets SendersAgentName on the Consignment and does not create a Sender.
                moveToAttribute = reader.MoveToAttribute("fio");
                if (moveToAttribute) {
                    content = @object.Content;
                    if ((content == null)) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    name = reader.Value;
                    content.SendersAgentName = name;
                }
                // type follows the same rule as on RECIPIENT: "0" maps to false, "1" maps to true,
                // and any other text stores null.
                moveToAttribute = reader.MoveToAttribute("type");
                if (moveToAttribute) {
                    content2 = @object.Content;
                    if ((content2 == null)) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    // The Sender is created on demand here, not in the fio block. A SENDER element
                    // that carries only fio therefore leaves Content.Sender as it was, possibly
                    // null.
                    sender = content2.Sender;
                    if ((sender == null)) {
                        sender = new ClientInfo();
                        content2.Sender = sender;
                    }
                    string value2 = reader.Value;
                    bool? isRailwayDepartment = null;
                    if (value2 != null) {
                        bool unrecognised;
                        if (value2.Equals("0")) {
                            target = false;
                            unrecognised = false;
                        } else if (value2.Equals("1")) {
                            target = true;
                            unrecognised = false;
                        } else {
                            unrecognised = true;
                        }

                        if (!unrecognised) {
                            isRailwayDepartment = target;
                        }
                    }

                    // Null is written as well, so an unrecognised value clears a flag set by an
                    // earlier call.
                    sender.IsRailwayDepartment = isRailwayDepartment;
                }
                // From here on, each block differs from its RECIPIENT counterpart only in its
                // target, Content.Sender instead of Content.Consignee.Recipient.
                // Attribute-to-property mapping is the same, for example city to BankCityName and
                // nds_pay_code to VatPayerCode.
                moveToAttribute = reader.MoveToAttribute("carrier_name");
                if (moveToAttribute) {
                    Consignment content3 = @object.Content;
                    if (content3 == null) {
                        content3 = new Consignment();
                        @object.Content = content3;
                    }
                    ClientInfo sender2 = content3.Sender;
                    if (sender2 == null) {
                        sender2 = new ClientInfo();
                        content3.Sender = sender2;
                    }
                    sender2.CarrierName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_code");
                if (moveToAttribute) {
                    Consignment content4 = @object.Content;
                    if (content4 == null) {
                        content4 = new Consignment();
                        @object.Content = content4;
                    }
                    ClientInfo sender3 = content4.Sender;
                    if (sender3 == null) {
                        sender3 = new ClientInfo();
                        content4.Sender = sender3;
                    }
                    sender3.CarrierCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("nds_pay_code");
                if (moveToAttribute) {
                    Consignment content5 = @object.Content;
                    if (content5 == null) {
                        content5 = new Consignment();
                        @object.Content = content5;
                    }
                    ClientInfo sender4 = content5.Sender;
                    if (sender4 == null) {
                        sender4 = new ClientInfo();
                        content5.Sender = sender4;
                    }
                    sender4.VatPayerCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("fax");
                if (moveToAttribute) {
                    Consignment content6 = @object.Content;
                    if (content6 == null) {
                        content6 = new Consignment();
                        @object.Content = content6;
                    }
                    ClientInfo sender5 = content6.Sender;
                    if (sender5 == null) {
                        sender5 = new ClientInfo();
                        content6.Sender = sender5;
                    }
                    // As with the recipient, contact values are stored exactly as they appear in
                    // the attribute.
                    sender5.FaxNumber = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("phone");
                if (moveToAttribute) {
                    Consignment content7 = @object.Content;
                    if (content7 == null) {
                        content7 = new Consignment();
                        @object.Content = content7;
                    }
                    ClientInfo sender6 = content7.Sender;
                    if (sender6 == null) {
                        sender6 = new ClientInfo();
                        content7.Sender = sender6;
                    }
                    sender6.PhoneNumber = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("email");
                if (moveToAttribute) {
                    Consignment content8 = @object.Content;
                    if (content8 == null) {
                        content8 = new Consignment();
                        @object.Content = content8;
                    }
                    ClientInfo sender7 = content8.Sender;
                    if (sender7 == null) {
                        sender7 = new ClientInfo();
                        content8.Sender = sender7;
                    }
                    sender7.EMailAddress = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("mfo");
                if (moveToAttribute) {
                    Consignment content9 = @object.Content;
                    if (content9 == null) {
                        content9 = new Consignment();
                        @object.Content = content9;
                    }
                    ClientInfo sender8 = content9.Sender;
                    if (sender8 == null) {
                        sender8 = new ClientInfo();
                        content9.Sender = sender8;
                    }
                    sender8.Mfo = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("business_unit_num");
                if (moveToAttribute) {
                    Consignment content10 = @object.Content;
                    if (content10 == null) {
                        content10 = new Consignment();
                        @object.Content = content10;
                    }
                    ClientInfo sender9 = content10.Sender;
                    if (sender9 == null) {
                        sender9 = new ClientInfo();
                        content10.Sender = sender9;
                    }
                    sender9.BusinessUnitNum = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("edrpou");
                if (moveToAttribute) {
                    Consignment content11 = @object.Content;
                    if (content11 == null) {
                        content11 = new Consignment();
                        @object.Content = content11;
                    }
                    ClientInfo sender10 = content11.Sender;
                    if (sender10 == null) {
                        sender10 = new ClientInfo();
                        content11.Sender = sender10;
                    }
                    sender10.EdrpouCode = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("city");
                if (moveToAttribute) {
                    Consignment content12 = @object.Content;
                    if (content12 == null) {
                        content12 = new Consignment();
                        @object.Content = content12;
                    }
                    ClientInfo sender11 = content12.Sender;
                    if (sender11 == null) {
                        sender11 = new ClientInfo();
                        content12.Sender = sender11;
                    }
                    // city again fills BankCityName, so the Sender's Address is set only from
                    // adress.
                    sender11.BankCityName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("bank");
                if (moveToAttribute) {
                    Consignment content13 = @object.Content;
                    if (content13 == null) {
                        content13 = new Consignment();
                        @object.Content = content13;
                    }
                    ClientInfo sender12 = content13.Sender;
                    if (sender12 == null) {
                        sender12 = new ClientInfo();
                        content13.Sender = sender12;
                    }
                    sender12.BankFilialName = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("account_no");
                if (moveToAttribute) {
                    Consignment content14 = @object.Content;
                    if (content14 == null) {
                        content14 = new Consignment();
                        @object.Content = content14;
                    }
                    ClientInfo sender13 = content14.Sender;
                    if (sender13 == null) {
                        sender13 = new ClientInfo();
                        content14.Sender = sender13;
                    }
                    sender13.Account = reader.Value;
                }
                // adress uses the same spelling as on RECIPIENT. The German-language address from
                // a SENDER_LOC element is stored separately in GermanAddress, so both values can
                // exist together.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content15 = @object.Content;
                    if (content15 == null) {
                        content15 = new Consignment();
                        @object.Content = content15;
                    }
                    ClientInfo sender14 = content15.Sender;
                    if (sender14 == null) {
                        sender14 = new ClientInfo();
                        content15.Sender = sender14;
                    }
                    sender14.Address = reader.Value;
                }
                // name sets Name; the de SENDER_LOC reader writes GermanName on the same
                // ClientInfo without touching this value.
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content16 = @object.Content;
                    if (content16 == null) {
                        content16 = new Consignment();
                        @object.Content = content16;
                    }
                    ClientInfo sender15 = content16.Sender;
                    if (sender15 == null) {
                        sender15 = new ClientInfo();
                        content16.Sender = sender15;
                    }
                    sender15.Name = reader.Value;
                }
                moveToAttribute = reader.MoveToAttribute("code");
                if (moveToAttribute) {
                    Consignment content17 = @object.Content;
                    if (content17 == null) {
                        content17 = new Consignment();
                        @object.Content = content17;
                    }
                    ClientInfo sender16 = content17.Sender;
                    if (sender16 == null) {
                        sender16 = new ClientInfo();
                        content17.Sender = sender16;
                    }
                    sender16.Code = reader.Value;
                }
                // Returns the reader to the SENDER element, so later Read calls continue from the
                // element rather than from its last attribute.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Walks the nodes after the SENDER element and hands each SENDER_LOC element to a reader
        /// chosen by its lang attribute. The loop runs until Read returns false, which the caller's
        /// subtree reader does at the end of SENDER, so nodes after it are left for the caller.
        /// </summary>
        private void ReadChildrenOfSENDER(XmlReader reader, ConsignmentDocumentData @object) {
            // Read moves in document order and descends into children, so a SENDER_LOC nested at
            // any depth is matched. Text, comments and other non-element nodes are passed over.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element && "SENDER_LOC".Equals(reader.LocalName)) {
                    // GetAttribute reads lang without moving the reader. The comparison is ordinal
                    // and case-sensitive, so "DE", " de" or a missing lang (GetAttribute returns
                    // null) does not match.
                    if ("de".Equals(reader.GetAttribute("lang"))) {
                        if ("SENDER_LOC".Equals(reader.LocalName)) {
                            // With several de elements, each one overwrites the German fields, so
                            // the last element's attributes are the ones kept.
                            this.ReadAttributesOfSENDER_LOC(reader, @object);
                        }
                    }
                    else
                    {
                        // Only "en" is tried after "de"; a SENDER_LOC with any other lang value,
                        // or none, is skipped without reading its attributes.
                        if ("en".Equals(reader.GetAttribute("lang"))) {
                            if ("SENDER_LOC".Equals(reader.LocalName)) {
                                this.ReadEnglishAttributesOfSENDER(reader, @object);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the attributes of a de SENDER_LOC into German-language fields of the same Sender
        /// ClientInfo that ReadAttributesOfSENDER fills. It creates Content and Sender if they do
        /// not exist yet. Only adress and name are read; any other attribute on the element is
        /// ignored.
        /// </summary>
        private void ReadAttributesOfSENDER_LOC(XmlReader reader, ConsignmentDocumentData @object) {
            bool moveToAttribute = reader.HasAttributes;
            if (moveToAttribute) {
                // adress goes to GermanAddress, leaving the Address set from SENDER unchanged.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content = @object.Content;
                    if (content == null) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    ClientInfo sender = content.Sender;
                    if (sender == null) {
                        sender = new ClientInfo();
                        content.Sender = sender;
                    }
                    sender.GermanAddress = reader.Value;
                }
                // name goes to GermanName. Like the other blocks, it re-fetches Content and Sender
                // in case the adress block did not run.
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content2 = @object.Content;
                    if (content2 == null) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    ClientInfo sender2 = content2.Sender;
                    if (sender2 == null) {
                        sender2 = new ClientInfo();
                        content2.Sender = sender2;
                    }
                    sender2.GermanName = reader.Value;
                }

                // Moves back to the SENDER_LOC element before the loop in ReadChildrenOfSENDER
                // calls Read again, so reading continues from the element as it would if no
                // attribute had been visited.
                reader.MoveToElement();
            }
        }
    }
}
