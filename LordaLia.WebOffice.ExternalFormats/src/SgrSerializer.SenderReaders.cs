using System;
using System.Xml;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

using LordaLia.WebOffice.Dom;

namespace LordaLia.WebOffice.ExternalFormats {
    public partial class SgrSerializer {
        /// <summary>
        /// Copies the attributes of a RECIPIENT element into Content.Consignee.Recipient, each
        /// attribute to one ClientInfo field. An attribute that is absent leaves its field as it
        /// was, while one that is present but empty stores an empty string. Content, Consignee and
        /// Recipient are created only when missing, so objects filled by earlier reads are kept and
        /// extended. The reader must be positioned on the element, and it is returned there before
        /// the method ends.
        /// </summary>
        private void ReadGU39_40_41_42_43_44_AttributesOfRECIPIENT(XmlReader reader, ConsignmentDocumentData @object) {
            Consignment content;
            bool flag;
            Consignee consignee;
            bool flag2;
            ClientInfo recipient;
            bool flag3;
            bool target = false;
            bool? nullable2;
            bool moveToAttribute = reader.HasAttributes;
            // When the element has no attributes the reader is never moved, so no MoveToElement
            // call is needed on that path.
            if (moveToAttribute) {
                // Each MoveToAttribute call looks the name up from the element itself, so the
                // order of these checks does not depend on the order of attributes in the XML.
                moveToAttribute = reader.MoveToAttribute("type");
                if (moveToAttribute) {
                    // The chain Content, Consignee, Recipient is checked again for every
                    // attribute. Whichever attribute comes first creates the missing objects, and
                    // the later ones reuse them.
                    content = @object.Content;
                    flag = content == null;
                    if (flag) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    consignee = content.Consignee;
                    flag2 = consignee == null;
                    if (flag2) {
                        consignee = new Consignee();
                        content.Consignee = consignee;
                    }
                    recipient = consignee.Recipient;
                    flag3 = recipient == null;
                    if (flag3) {
                        recipient = new ClientInfo();
                        consignee.Recipient = recipient;
                    }
                    // Only the exact strings "0" and "1" are recognised, compared ordinally and
                    // case-sensitively. Any other text, such as "true", " 1" or an empty value,
                    // leaves num null.
                    string value = reader.Value;

                    bool? num = null;
                    if (value != null) {
                        bool flag4;
                        // Example: type="1" sets IsRailwayDepartment to true, type="0" sets it to
                        // false, and type="yes" sets it to null.
                        if (value.Equals("0")) {
                            target = false;
                            flag4 = false;
                        } else if (value.Equals("1")) {
                            target = true;
                            flag4 = false;
                        } else {
                            flag4 = true;
                        }

                        if (!flag4) {
                            num = target;
                        }
                    }

                    // The recipient flag is assigned whenever the attribute is present. An
                    // unrecognised value therefore overwrites any earlier true or false with null
                    // rather than keeping it.
                    bool? isRailwayDepartment = nullable2 = num;
                    recipient.IsRailwayDepartment = nullable2;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_name");
                if (moveToAttribute) {
                    Consignment content2 = @object.Content;
                    bool flag5 = content2 == null;
                    if (flag5) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    Consignee consignee2 = content2.Consignee;
                    bool flag6 = consignee2 == null;
                    if (flag6) {
                        consignee2 = new Consignee();
                        content2.Consignee = consignee2;
                    }
                    ClientInfo recipient2 = consignee2.Recipient;
                    bool flag7 = recipient2 == null;
                    if (flag7) {
                        recipient2 = new ClientInfo();
                        consignee2.Recipient = recipient2;
                    }
                    string value;
                    string carrierName = value = reader.Value;
                    recipient2.CarrierName = value;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_code");
                if (moveToAttribute) {
                    Consignment content3 = @object.Content;
                    bool flag8 = content3 == null;
                    if (flag8) {
                        content3 = new Consignment();
                        @object.Content = content3;
                    }
                    Consignee consignee3 = content3.Consignee;
                    bool flag9 = consignee3 == null;
                    if (flag9) {
                        consignee3 = new Consignee();
                        content3.Consignee = consignee3;
                    }
                    ClientInfo recipient3 = consignee3.Recipient;
                    bool flag10 = recipient3 == null;
                    if (flag10) {
                        recipient3 = new ClientInfo();
                        consignee3.Recipient = recipient3;
                    }
                    string value;
                    string carrierCode = value = reader.Value;
                    recipient3.CarrierCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("nds_pay_code");
                if (moveToAttribute) {
                    Consignment content4 = @object.Content;
                    bool flag11 = content4 == null;
                    if (flag11) {
                        content4 = new Consignment();
                        @object.Content = content4;
                    }
                    Consignee consignee4 = content4.Consignee;
                    bool flag12 = consignee4 == null;
                    if (flag12) {
                        consignee4 = new Consignee();
                        content4.Consignee = consignee4;
                    }
                    ClientInfo recipient4 = consignee4.Recipient;
                    bool flag13 = recipient4 == null;
                    if (flag13) {
                        recipient4 = new ClientInfo();
                        consignee4.Recipient = recipient4;
                    }
                    string value;
                    string vatPayerCode = value = reader.Value;
                    recipient4.VatPayerCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("fax");
                if (moveToAttribute) {
                    Consignment content5 = @object.Content;
                    bool flag14 = content5 == null;
                    if (flag14) {
                        content5 = new Consignment();
                        @object.Content = content5;
                    }
                    Consignee consignee5 = content5.Consignee;
                    bool flag15 = consignee5 == null;
                    if (flag15) {
                        consignee5 = new Consignee();
                        content5.Consignee = consignee5;
                    }
                    ClientInfo recipient5 = consignee5.Recipient;
                    bool flag16 = recipient5 == null;
                    if (flag16) {
                        recipient5 = new ClientInfo();
                        consignee5.Recipient = recipient5;
                    }
                    string value;
                    string faxNumber = value = reader.Value;
                    recipient5.FaxNumber = value;
                }
                moveToAttribute = reader.MoveToAttribute("phone");
                if (moveToAttribute) {
                    Consignment content6 = @object.Content;
                    bool flag17 = content6 == null;
                    if (flag17) {
                        content6 = new Consignment();
                        @object.Content = content6;
                    }
                    Consignee consignee6 = content6.Consignee;
                    bool flag18 = consignee6 == null;
                    if (flag18) {
                        consignee6 = new Consignee();
                        content6.Consignee = consignee6;
                    }
                    ClientInfo recipient6 = consignee6.Recipient;
                    bool flag19 = recipient6 == null;
                    if (flag19) {
                        recipient6 = new ClientInfo();
                        consignee6.Recipient = recipient6;
                    }
                    string value;
                    string phoneNumber = value = reader.Value;
                    recipient6.PhoneNumber = value;
                }
                moveToAttribute = reader.MoveToAttribute("email");
                if (moveToAttribute) {
                    Consignment content7 = @object.Content;
                    bool flag20 = content7 == null;
                    if (flag20) {
                        content7 = new Consignment();
                        @object.Content = content7;
                    }
                    Consignee consignee7 = content7.Consignee;
                    bool flag21 = consignee7 == null;
                    if (flag21) {
                        consignee7 = new Consignee();
                        content7.Consignee = consignee7;
                    }
                    ClientInfo recipient7 = consignee7.Recipient;
                    bool flag22 = recipient7 == null;
                    if (flag22) {
                        recipient7 = new ClientInfo();
                        consignee7.Recipient = recipient7;
                    }
                    string value;
                    string eMailAddress = value = reader.Value;
                    recipient7.EMailAddress = value;
                }
                moveToAttribute = reader.MoveToAttribute("mfo");
                if (moveToAttribute) {
                    Consignment content8 = @object.Content;
                    bool flag23 = content8 == null;
                    if (flag23) {
                        content8 = new Consignment();
                        @object.Content = content8;
                    }
                    Consignee consignee8 = content8.Consignee;
                    bool flag24 = consignee8 == null;
                    if (flag24) {
                        consignee8 = new Consignee();
                        content8.Consignee = consignee8;
                    }
                    ClientInfo recipient8 = consignee8.Recipient;
                    bool flag25 = recipient8 == null;
                    if (flag25) {
                        recipient8 = new ClientInfo();
                        consignee8.Recipient = recipient8;
                    }
                    string value;
                    string mfo = value = reader.Value;
                    recipient8.Mfo = value;
                }
                moveToAttribute = reader.MoveToAttribute("business_unit_num");
                if (moveToAttribute) {
                    Consignment content9 = @object.Content;
                    bool flag26 = content9 == null;
                    if (flag26) {
                        content9 = new Consignment();
                        @object.Content = content9;
                    }
                    Consignee consignee9 = content9.Consignee;
                    bool flag27 = consignee9 == null;
                    if (flag27) {
                        consignee9 = new Consignee();
                        content9.Consignee = consignee9;
                    }
                    ClientInfo recipient9 = consignee9.Recipient;
                    bool flag28 = recipient9 == null;
                    if (flag28) {
                        recipient9 = new ClientInfo();
                        consignee9.Recipient = recipient9;
                    }
                    string value;
                    string businessUnitNum = value = reader.Value;
                    recipient9.BusinessUnitNum = value;
                }
                moveToAttribute = reader.MoveToAttribute("edrpou");
                if (moveToAttribute) {
                    Consignment content10 = @object.Content;
                    bool flag29 = content10 == null;
                    if (flag29) {
                        content10 = new Consignment();
                        @object.Content = content10;
                    }
                    Consignee consignee10 = content10.Consignee;
                    bool flag30 = consignee10 == null;
                    if (flag30) {
                        consignee10 = new Consignee();
                        content10.Consignee = consignee10;
                    }
                    ClientInfo recipient10 = consignee10.Recipient;
                    bool flag31 = recipient10 == null;
                    if (flag31) {
                        recipient10 = new ClientInfo();
                        consignee10.Recipient = recipient10;
                    }
                    string value;
                    string edrpouCode = value = reader.Value;
                    recipient10.EdrpouCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("city");
                if (moveToAttribute) {
                    Consignment content11 = @object.Content;
                    bool flag32 = content11 == null;
                    if (flag32) {
                        content11 = new Consignment();
                        @object.Content = content11;
                    }
                    Consignee consignee11 = content11.Consignee;
                    bool flag33 = consignee11 == null;
                    if (flag33) {
                        consignee11 = new Consignee();
                        content11.Consignee = consignee11;
                    }
                    ClientInfo recipient11 = consignee11.Recipient;
                    bool flag34 = recipient11 == null;
                    if (flag34) {
                        recipient11 = new ClientInfo();
                        consignee11.Recipient = recipient11;
                    }
                    string value;
                    string bankCityName = value = reader.Value;
                    recipient11.BankCityName = value;
                }
                moveToAttribute = reader.MoveToAttribute("bank");
                if (moveToAttribute) {
                    Consignment content12 = @object.Content;
                    bool flag35 = content12 == null;
                    if (flag35) {
                        content12 = new Consignment();
                        @object.Content = content12;
                    }
                    Consignee consignee12 = content12.Consignee;
                    bool flag36 = consignee12 == null;
                    if (flag36) {
                        consignee12 = new Consignee();
                        content12.Consignee = consignee12;
                    }
                    ClientInfo recipient12 = consignee12.Recipient;
                    bool flag37 = recipient12 == null;
                    if (flag37) {
                        recipient12 = new ClientInfo();
                        consignee12.Recipient = recipient12;
                    }
                    string value;
                    string bankFilialName = value = reader.Value;
                    recipient12.BankFilialName = value;
                }
                moveToAttribute = reader.MoveToAttribute("account_no");
                if (moveToAttribute) {
                    Consignment content13 = @object.Content;
                    bool flag38 = content13 == null;
                    if (flag38) {
                        content13 = new Consignment();
                        @object.Content = content13;
                    }
                    Consignee consignee13 = content13.Consignee;
                    bool flag39 = consignee13 == null;
                    if (flag39) {
                        consignee13 = new Consignee();
                        content13.Consignee = consignee13;
                    }
                    ClientInfo recipient13 = consignee13.Recipient;
                    bool flag40 = recipient13 == null;
                    if (flag40) {
                        recipient13 = new ClientInfo();
                        consignee13.Recipient = recipient13;
                    }
                    string value;
                    string account = value = reader.Value;
                    recipient13.Account = value;
                }
                // The attribute name is spelled "adress" here and must stay so to match the
                // incoming format. An "address" attribute would not be read.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content14 = @object.Content;
                    bool flag41 = content14 == null;
                    if (flag41) {
                        content14 = new Consignment();
                        @object.Content = content14;
                    }
                    Consignee consignee14 = content14.Consignee;
                    bool flag42 = consignee14 == null;
                    if (flag42) {
                        consignee14 = new Consignee();
                        content14.Consignee = consignee14;
                    }
                    ClientInfo recipient14 = consignee14.Recipient;
                    bool flag43 = recipient14 == null;
                    if (flag43) {
                        recipient14 = new ClientInfo();
                        consignee14.Recipient = recipient14;
                    }
                    string value;
                    string address = value = reader.Value;
                    recipient14.Address = value;
                }
                // The recipient's "name" goes to ClientInfo.Name. Unlike the sender, the recipient
                // has no agent name read from "fio".
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content15 = @object.Content;
                    bool flag44 = content15 == null;
                    if (flag44) {
                        content15 = new Consignment();
                        @object.Content = content15;
                    }
                    Consignee consignee15 = content15.Consignee;
                    bool flag45 = consignee15 == null;
                    if (flag45) {
                        consignee15 = new Consignee();
                        content15.Consignee = consignee15;
                    }
                    ClientInfo recipient15 = consignee15.Recipient;
                    bool flag46 = recipient15 == null;
                    if (flag46) {
                        recipient15 = new ClientInfo();
                        consignee15.Recipient = recipient15;
                    }
                    string value;
                    string name = value = reader.Value;
                    recipient15.Name = value;
                }
                // "code" is stored as text, unparsed. Leading zeros and any formatting reach
                // ClientInfo.Code unchanged.
                moveToAttribute = reader.MoveToAttribute("code");
                if (moveToAttribute) {
                    Consignment content16 = @object.Content;
                    bool flag47 = content16 == null;
                    if (flag47) {
                        content16 = new Consignment();
                        @object.Content = content16;
                    }
                    Consignee consignee16 = content16.Consignee;
                    bool flag48 = consignee16 == null;
                    if (flag48) {
                        consignee16 = new Consignee();
                        content16.Consignee = consignee16;
                    }
                    ClientInfo recipient16 = consignee16.Recipient;
                    bool flag49 = recipient16 == null;
                    if (flag49) {
                        recipient16 = new ClientInfo();
                        consignee16.Recipient = recipient16;
                    }
                    string value;
                    string code = value = reader.Value;
                    recipient16.Code = value;
                }

                // This puts the reader back on the RECIPIENT element, so the caller can go on to
                // its children. Without it the reader would stay on the last attribute it matched.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Copies the attributes of a SENDER element into Content.Sender, plus the agent name into
        /// Content itself. Unlike the recipient, the sender hangs directly off Consignment with no
        /// Consignee in between. As for the recipient, absent attributes leave fields alone, empty
        /// ones store "", and the reader is returned to the element at the end.
        /// </summary>
        private void ReadAttributesOfSENDER(XmlReader reader, ConsignmentDocumentData @object) {
            Consignment content;
            bool flag;
            string name;
            Consignment content2;
            bool flag2;
            ClientInfo sender;
            bool flag3;
            bool target = false;
            bool? nullable;
            bool moveToAttribute = reader.HasAttributes;
            if (moveToAttribute) {
                // "fio" belongs to the consignment, not to the sender's ClientInfo. Only Content
                // is created here, so a document with just this attribute leaves Sender null.
                moveToAttribute = reader.MoveToAttribute("fio");
                if (moveToAttribute) {
                    content = @object.Content;
                    flag = (content == null);
                    if (flag) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    // The value is stored as read, with no trimming. An empty attribute gives an
                    // empty agent name, not null.
                    name = reader.Value;
                    content.SendersAgentName = name;
                }
                // Content may already have been created by the "fio" branch above; it is reused
                // here rather than replaced.
                moveToAttribute = reader.MoveToAttribute("type");
                if (moveToAttribute) {
                    content2 = @object.Content;
                    flag2 = (content2 == null);
                    if (flag2) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    sender = content2.Sender;
                    flag3 = (sender == null);
                    if (flag3) {
                        sender = new ClientInfo();
                        content2.Sender = sender;
                    }
                    // This parses the sender's flag by the same rule as the recipient's. Only "0"
                    // or "1" give a value, and any other text stores null over whatever was there
                    // before.
                    string value2 = reader.Value;
                    bool? nullable2 = null;
                    if (value2 != null) {
                        bool flag4;
                        if (value2.Equals("0")) {
                            target = false;
                            flag4 = false;
                        } else if (value2.Equals("1")) {
                            target = true;
                            flag4 = false;
                        } else {
                            flag4 = true;
                        }

                        if (!flag4) {
                            nullable2 = new bool? ( target );
                        }
                    }

                    // Example: type="0" stores false, type="1" stores true, and type="Y" stores
                    // null.
                    bool? isRailwayDepartment = nullable = nullable2;
                    sender.IsRailwayDepartment = nullable;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_name");
                if (moveToAttribute) {
                    Consignment content3 = @object.Content;
                    bool flag5 = content3 == null;
                    if (flag5) {
                        content3 = new Consignment();
                        @object.Content = content3;
                    }
                    ClientInfo sender2 = content3.Sender;
                    bool flag6 = sender2 == null;
                    if (flag6) {
                        sender2 = new ClientInfo();
                        content3.Sender = sender2;
                    }
                    string value;
                    string carrierName = value = reader.Value;
                    sender2.CarrierName = value;
                }
                moveToAttribute = reader.MoveToAttribute("carrier_code");
                if (moveToAttribute) {
                    Consignment content4 = @object.Content;
                    bool flag7 = content4 == null;
                    if (flag7) {
                        content4 = new Consignment();
                        @object.Content = content4;
                    }
                    ClientInfo sender3 = content4.Sender;
                    bool flag8 = sender3 == null;
                    if (flag8) {
                        sender3 = new ClientInfo();
                        content4.Sender = sender3;
                    }
                    string value;
                    string carrierCode = value = reader.Value;
                    sender3.CarrierCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("nds_pay_code");
                if (moveToAttribute) {
                    Consignment content5 = @object.Content;
                    bool flag9 = content5 == null;
                    if (flag9) {
                        content5 = new Consignment();
                        @object.Content = content5;
                    }
                    ClientInfo sender4 = content5.Sender;
                    bool flag10 = sender4 == null;
                    if (flag10) {
                        sender4 = new ClientInfo();
                        content5.Sender = sender4;
                    }
                    string value;
                    string vatPayerCode = value = reader.Value;
                    sender4.VatPayerCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("fax");
                if (moveToAttribute) {
                    Consignment content6 = @object.Content;
                    bool flag11 = content6 == null;
                    if (flag11) {
                        content6 = new Consignment();
                        @object.Content = content6;
                    }
                    ClientInfo sender5 = content6.Sender;
                    bool flag12 = sender5 == null;
                    if (flag12) {
                        sender5 = new ClientInfo();
                        content6.Sender = sender5;
                    }
                    string value;
                    string faxNumber = value = reader.Value;
                    sender5.FaxNumber = value;
                }
                moveToAttribute = reader.MoveToAttribute("phone");
                if (moveToAttribute) {
                    Consignment content7 = @object.Content;
                    bool flag13 = content7 == null;
                    if (flag13) {
                        content7 = new Consignment();
                        @object.Content = content7;
                    }
                    ClientInfo sender6 = content7.Sender;
                    bool flag14 = sender6 == null;
                    if (flag14) {
                        sender6 = new ClientInfo();
                        content7.Sender = sender6;
                    }
                    string value;
                    string phoneNumber = value = reader.Value;
                    sender6.PhoneNumber = value;
                }
                moveToAttribute = reader.MoveToAttribute("email");
                if (moveToAttribute) {
                    Consignment content8 = @object.Content;
                    bool flag15 = content8 == null;
                    if (flag15) {
                        content8 = new Consignment();
                        @object.Content = content8;
                    }
                    ClientInfo sender7 = content8.Sender;
                    bool flag16 = sender7 == null;
                    if (flag16) {
                        sender7 = new ClientInfo();
                        content8.Sender = sender7;
                    }
                    string value;
                    string eMailAddress = value = reader.Value;
                    sender7.EMailAddress = value;
                }
                moveToAttribute = reader.MoveToAttribute("mfo");
                if (moveToAttribute) {
                    Consignment content9 = @object.Content;
                    bool flag17 = content9 == null;
                    if (flag17) {
                        content9 = new Consignment();
                        @object.Content = content9;
                    }
                    ClientInfo sender8 = content9.Sender;
                    bool flag18 = sender8 == null;
                    if (flag18) {
                        sender8 = new ClientInfo();
                        content9.Sender = sender8;
                    }
                    string value;
                    string mfo = value = reader.Value;
                    sender8.Mfo = value;
                }
                moveToAttribute = reader.MoveToAttribute("business_unit_num");
                if (moveToAttribute) {
                    Consignment content10 = @object.Content;
                    bool flag19 = content10 == null;
                    if (flag19) {
                        content10 = new Consignment();
                        @object.Content = content10;
                    }
                    ClientInfo sender9 = content10.Sender;
                    bool flag20 = sender9 == null;
                    if (flag20) {
                        sender9 = new ClientInfo();
                        content10.Sender = sender9;
                    }
                    string value;
                    string businessUnitNum = value = reader.Value;
                    sender9.BusinessUnitNum = value;
                }
                moveToAttribute = reader.MoveToAttribute("edrpou");
                if (moveToAttribute) {
                    Consignment content11 = @object.Content;
                    bool flag21 = content11 == null;
                    if (flag21) {
                        content11 = new Consignment();
                        @object.Content = content11;
                    }
                    ClientInfo sender10 = content11.Sender;
                    bool flag22 = sender10 == null;
                    if (flag22) {
                        sender10 = new ClientInfo();
                        content11.Sender = sender10;
                    }
                    string value;
                    string edrpouCode = value = reader.Value;
                    sender10.EdrpouCode = value;
                }
                moveToAttribute = reader.MoveToAttribute("city");
                if (moveToAttribute) {
                    Consignment content12 = @object.Content;
                    bool flag23 = content12 == null;
                    if (flag23) {
                        content12 = new Consignment();
                        @object.Content = content12;
                    }
                    ClientInfo sender11 = content12.Sender;
                    bool flag24 = sender11 == null;
                    if (flag24) {
                        sender11 = new ClientInfo();
                        content12.Sender = sender11;
                    }
                    string value;
                    string bankCityName = value = reader.Value;
                    sender11.BankCityName = value;
                }
                moveToAttribute = reader.MoveToAttribute("bank");
                if (moveToAttribute) {
                    Consignment content13 = @object.Content;
                    bool flag25 = content13 == null;
                    if (flag25) {
                        content13 = new Consignment();
                        @object.Content = content13;
                    }
                    ClientInfo sender12 = content13.Sender;
                    bool flag26 = sender12 == null;
                    if (flag26) {
                        sender12 = new ClientInfo();
                        content13.Sender = sender12;
                    }
                    string value;
                    string bankFilialName = value = reader.Value;
                    sender12.BankFilialName = value;
                }
                moveToAttribute = reader.MoveToAttribute("account_no");
                if (moveToAttribute) {
                    Consignment content14 = @object.Content;
                    bool flag27 = content14 == null;
                    if (flag27) {
                        content14 = new Consignment();
                        @object.Content = content14;
                    }
                    ClientInfo sender13 = content14.Sender;
                    bool flag28 = sender13 == null;
                    if (flag28) {
                        sender13 = new ClientInfo();
                        content14.Sender = sender13;
                    }
                    string value;
                    string account = value = reader.Value;
                    sender13.Account = value;
                }
                // "adress" keeps the spelling of the source format; a correctly spelled "address"
                // attribute would be ignored.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content15 = @object.Content;
                    bool flag29 = content15 == null;
                    if (flag29) {
                        content15 = new Consignment();
                        @object.Content = content15;
                    }
                    ClientInfo sender14 = content15.Sender;
                    bool flag30 = sender14 == null;
                    if (flag30) {
                        sender14 = new ClientInfo();
                        content15.Sender = sender14;
                    }
                    string value;
                    string address = value = reader.Value;
                    sender14.Address = value;
                }
                // The sender's own name goes to ClientInfo.Name. The separate "fio" value went to
                // Consignment.SendersAgentName above.
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content16 = @object.Content;
                    bool flag31 = content16 == null;
                    if (flag31) {
                        content16 = new Consignment();
                        @object.Content = content16;
                    }
                    ClientInfo sender15 = content16.Sender;
                    bool flag32 = sender15 == null;
                    if (flag32) {
                        sender15 = new ClientInfo();
                        content16.Sender = sender15;
                    }
                    string value;
                    string name2 = value = reader.Value;
                    sender15.Name = value;
                }
                moveToAttribute = reader.MoveToAttribute("code");
                if (moveToAttribute) {
                    Consignment content17 = @object.Content;
                    bool flag33 = content17 == null;
                    if (flag33) {
                        content17 = new Consignment();
                        @object.Content = content17;
                    }
                    ClientInfo sender16 = content17.Sender;
                    bool flag34 = sender16 == null;
                    if (flag34) {
                        sender16 = new ClientInfo();
                        content17.Sender = sender16;
                    }
                    string value;
                    string code = value = reader.Value;
                    sender16.Code = value;
                }
                // The reader returns to the SENDER element only when it had attributes. Callers
                // that read children next depend on being back on the element.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Walks the nodes after the SENDER element and hands each SENDER_LOC element to a reader
        /// chosen by its lang attribute. The loop runs until Read returns false, not just to the
        /// end of SENDER, so every later SENDER_LOC in the rest of the document is also handled.
        /// </summary>
        private void ReadChildrenOfSENDER(XmlReader reader, ConsignmentDocumentData @object) {
            while (reader.Read()) {
                // Only element nodes named SENDER_LOC are considered. Text, end tags and other
                // elements are skipped without action.
                bool flag = reader.NodeType == XmlNodeType.Element && "SENDER_LOC".Equals(reader.LocalName);
                if (flag) {
                    // The lang match is exact and case-sensitive: "DE" or "de-DE" does not match.
                    // A missing lang attribute gives null, which matches neither branch, so that
                    // element is skipped.
                    bool flag2 = "de".Equals(reader.GetAttribute("lang"));
                    if (flag2) {
                        bool flag3 = "SENDER_LOC".Equals(reader.LocalName);
                        if (flag3) {
                            // German values go to GermanAddress and GermanName. A second German
                            // SENDER_LOC overwrites the first one's values for any attribute it
                            // also carries.
                            this.ReadAttributesOfSENDER_LOC(reader, @object);
                        }
                    }
                    else
                    {
                        // Tested only when lang is not "de". Any value other than "de" or "en"
                        // leaves the element unread.
                        bool flag4 = "en".Equals(reader.GetAttribute("lang"));
                        if (flag4) {
                            bool flag5 = "SENDER_LOC".Equals(reader.LocalName);
                            if (flag5) {
                                this.ReadEnglishAttributesOfSENDER(reader, @object);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies a German-language SENDER_LOC's "adress" and "name" into Sender.GermanAddress and
        /// Sender.GermanName. Content and Sender are created if missing, so this works even when
        /// the SENDER element had no attributes. Absent attributes leave the German fields
        /// untouched.
        /// </summary>
        private void ReadAttributesOfSENDER_LOC(XmlReader reader, ConsignmentDocumentData @object) {
            bool moveToAttribute = reader.HasAttributes;
            if (moveToAttribute) {
                // The spelling "adress" is the same as on SENDER and RECIPIENT and has to match
                // the source format exactly.
                moveToAttribute = reader.MoveToAttribute("adress");
                if (moveToAttribute) {
                    Consignment content = @object.Content;
                    bool flag = content == null;
                    if (flag) {
                        content = new Consignment();
                        @object.Content = content;
                    }
                    // The same Sender object filled by ReadAttributesOfSENDER is reused, so German
                    // fields sit beside the ones read earlier.
                    ClientInfo sender = content.Sender;
                    bool flag2 = sender == null;
                    if (flag2) {
                        sender = new ClientInfo();
                        content.Sender = sender;
                    }
                    string value;
                    string germanAddress = value = reader.Value;
                    sender.GermanAddress = value;
                }
                moveToAttribute = reader.MoveToAttribute("name");
                if (moveToAttribute) {
                    Consignment content2 = @object.Content;
                    bool flag3 = content2 == null;
                    if (flag3) {
                        content2 = new Consignment();
                        @object.Content = content2;
                    }
                    ClientInfo sender2 = content2.Sender;
                    bool flag4 = sender2 == null;
                    if (flag4) {
                        sender2 = new ClientInfo();
                        content2.Sender = sender2;
                    }
                    string value;
                    string germanName = value = reader.Value;
                    sender2.GermanName = value;
                }

                // The reader returns to SENDER_LOC so the next Read in ReadChildrenOfSENDER moves
                // on from the element and not from one of its attributes.
                reader.MoveToElement();
            }
        }
    }
}
