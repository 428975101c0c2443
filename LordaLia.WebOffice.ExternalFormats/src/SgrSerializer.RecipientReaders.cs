/*
 * Copies XML attribute values from PAYER and RECIPIENT elements, and from their language-tagged
 * PAYER_LOC and RECIPIENT_LOC child elements, onto a TransitPayer or onto the recipient ClientInfo
 * of a ConsignmentDocumentData. The ReadChildrenOf methods move forward with Read, pick out the
 * _LOC elements and send each one, by its lang attribute, to a German or an English attribute
 * reader. Each attribute reader looks up the attributes it knows by name, stores their string
 * values and returns the reader to the element node. The recipient readers share one ClientInfo
 * under the document's Content and create it, along with its Consignment, the first time any known
 * attribute is found.
 */
using System;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Scans nodes after the current position and applies each PAYER_LOC element's name
        /// attribute to the payer's German or English name, as chosen by its lang value.
        /// </summary>
        private void ReadChildrenOfPAYER(XmlReader reader, TransitPayer @object)
        {
            // The loop stops only when Read returns false at the end of the input, so it scans
            // every node that follows and not just the current element's children.
            while (reader.Read())
            {
                
                if (reader.NodeType == XmlNodeType.Element)
                {
                    
                    if ("PAYER_LOC".Equals(reader.LocalName))
                    {	
            			// A missing lang attribute makes GetAttribute return null, and any other
            			// value, such as "fr", matches neither branch, so that PAYER_LOC element
            			// changes nothing. The comparison is exact and case-sensitive, so "DE" is
            			// also skipped.
            			if ("de".Equals(reader.GetAttribute("lang")))
            			{
						    if ("PAYER_LOC".Equals(reader.LocalName))
						    {
                                // The reader still sits on the element node here, so the callee
                                // can read that element's attributes before the loop moves on.
                                ReadAttributesOfPAYER_LOC(reader, @object);
						    }
            			}
            			else if ("en".Equals(reader.GetAttribute("lang")))
            			{
						    if ("PAYER_LOC".Equals(reader.LocalName))
						    {
                                ReadAttributesOfPAYER_LOC_1(reader, @object);
						    }
            			}
                    }
                }
            }
        }

        /// <summary>
        /// Sets GermanName from the name attribute of a PAYER_LOC element tagged "de"; a second
        /// such element overwrites the first.
        /// </summary>
        private void ReadAttributesOfPAYER_LOC(XmlReader reader, TransitPayer @object)
        {
			// With no attributes the reader never leaves the element, so MoveToElement is only
			// needed inside this block.
			if (reader.HasAttributes)
			{
				// When name is absent, MoveToAttribute returns false and GermanName keeps whatever
				// value it already had.
				if (reader.MoveToAttribute("name"))
				{
					string __valueString;
					__valueString = reader.Value;
					@object.GermanName = (System.String)(__valueString);
				}
		
				// Move the reader back to the element node.
				reader.MoveToElement();
			}
        }

        /// <summary>
        /// English counterpart of ReadAttributesOfPAYER_LOC: the same name attribute fills
        /// EnglishName for elements tagged "en".
        /// </summary>
        private void ReadAttributesOfPAYER_LOC_1(XmlReader reader, TransitPayer @object)
        {
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("name"))
				{
					string __valueString;
					__valueString = reader.Value;
					@object.EnglishName = (System.String)(__valueString);
				}
		
				// Move the reader back to the element node.
				reader.MoveToElement();
			}
        }
		

        /// <summary>
        /// Maps the attributes of a RECIPIENT element onto consignment.Recipient, a ClientInfo.
        /// Every block first ensures that Content and Recipient exist, so whichever known attribute
        /// comes first creates them and the later blocks reuse them. An element with no known
        /// attributes leaves Content untouched. Attributes the element lacks leave their properties
        /// as they were, so values from earlier calls carry over.
        /// </summary>
        private void ReadAttributesOfRECIPIENT(XmlReader reader, ConsignmentDocumentData @object)
        {
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("type"))
				{

					// Existing Content is reused rather than replaced, so fields set elsewhere on
					// the consignment survive.
					LordaLia.WebOffice.Dom.Consignment consignment =  @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					// The type attribute becomes a three-state flag: "0" gives false, "1" gives
					// true, and any other text gives null.
					string __valueString;
					bool? __valueNullable;
					__valueString = reader.Value;
					__valueNullable = null;
					if (__valueString != null)
					{
						bool __value = false;
						bool __autoNullableCheck;
						// Only the exact strings "0" and "1" count. For example, "true", " 1" or
						// an empty value sets __autoNullableCheck to true, so __valueNullable
						// stays null.
						if ("0".Equals(__valueString))
						{
							__value = false;
							__autoNullableCheck = false;
						}
						else if ("1".Equals(__valueString))
						{
							__value = true;
							__autoNullableCheck = false;
						}
						else
						{
							__autoNullableCheck = true;
						}
						// __autoNullableCheck is false only when one of the two recognized strings
						// matched, so only then is the parsed bool wrapped.
						if (__autoNullableCheck == false)
						{
							__valueNullable = (System.Boolean)(__value);
						}
					}
					// The assignment runs even when the value was not recognized, so an
					// unrecognized type overwrites an earlier true or false with null.
					recipient.IsRailwayDepartment = (System.Boolean?)(__valueNullable);
				}
		
				// MoveToAttribute finds an attribute by name from any position, including another
				// attribute, so these lookups do not depend on the order of attributes in the XML.
				if (reader.MoveToAttribute("carrier_name"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.CarrierName = (System.String)(__valueString);
				}
		
				if (reader.MoveToAttribute("carrier_code"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.CarrierCode = (System.String)(__valueString);
				}
	
				// The nds_pay_code attribute is stored as VatPayerCode.
				if (reader.MoveToAttribute("nds_pay_code"))
				{
	
						LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
	
						if (consignment == null)
						{
							consignment =  new LordaLia.WebOffice.Dom.Consignment();
							@object.Content = consignment;
						}
	
						LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;
	
						if (recipient == null)
						{
							recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
							consignment.Recipient = recipient;
						}
	
					    string __valueString;
					    __valueString = reader.Value;
					    recipient.VatPayerCode = (System.String)(__valueString);
				}
		
				// Each contact attribute is copied verbatim, with no trimming or format check, so
				// an empty attribute stores an empty string.
				if (reader.MoveToAttribute("fax"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.FaxNumber = (System.String)(__valueString);
				}
		
				if (reader.MoveToAttribute("phone"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.PhoneNumber = (System.String)(__valueString);
				}
		
				if (reader.MoveToAttribute("email"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.EMailAddress = (System.String)(__valueString);
				}
		
				// The mfo attribute is stored unchanged in Mfo.
				if (reader.MoveToAttribute("mfo"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.Mfo = (System.String)(__valueString);
				}
		
				if (reader.MoveToAttribute("business_unit_num"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.BusinessUnitNum = (System.String)(__valueString);
				}
		
				// The edrpou attribute fills EdrpouCode as plain text, so leading zeros are kept.
				if (reader.MoveToAttribute("edrpou"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.EdrpouCode = (System.String)(__valueString);
				}
		
				// The city attribute fills BankCityName, the bank's city, rather than a city in
				// the recipient's address.
				if (reader.MoveToAttribute("city"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.BankCityName = (System.String)(__valueString);
				}
		
				// The bank attribute is stored as BankFilialName.
				if (reader.MoveToAttribute("bank"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.BankFilialName = (System.String)(__valueString);
				}
		
				// The account_no attribute is stored as Account.
				if (reader.MoveToAttribute("account_no"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.Account = (System.String)(__valueString);
				}
		
				// The attribute is matched by the exact spelling "adress", so an element spelled
				// "address" leaves Address unset.
				if (reader.MoveToAttribute("adress"))
				{
					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}
					
					string __valueString;
					__valueString = reader.Value;
					recipient.Address = (System.String)(__valueString);
				}
		
				// The unqualified name attribute fills Name, separate from the localized names
				// that the RECIPIENT_LOC readers store.
				if (reader.MoveToAttribute("name"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.Name = (System.String)(__valueString);
				}
		
				// The code attribute fills Code, separate from CarrierCode, which comes from
				// carrier_code.
				if (reader.MoveToAttribute("code"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.Code = (System.String)(__valueString);
				}
		
				// Move the reader back to the element node.
				reader.MoveToElement();
			}
        }

        /// <summary>
        /// Same scan as ReadChildrenOfPAYER, applied to RECIPIENT_LOC elements and writing into the
        /// recipient ClientInfo of the document.
        /// </summary>
        private void ReadChildrenOfRECIPIENT(XmlReader reader, ConsignmentDocumentData @object)
        {
            while (reader.Read())
            {
                
                if (reader.NodeType == XmlNodeType.Element)
                {
                    
                    if ("RECIPIENT_LOC".Equals(reader.LocalName))
                    {	
            			// Only "de" and "en" are routed, and elements with a missing or other lang
            			// value are skipped. Since the scan runs to the end of input, a later
            			// RECIPIENT_LOC with the same lang overwrites the earlier values.
            			if ("de".Equals(reader.GetAttribute("lang")))
            			{
						    if ("RECIPIENT_LOC".Equals(reader.LocalName))
						    {
                                ReadAttributesOfRECIPIENT_LOC(reader, @object);
						    }
            			}
            			else if ("en".Equals(reader.GetAttribute("lang")))
            			{
						    if ("RECIPIENT_LOC".Equals(reader.LocalName))
						    {
                                ReadAttributesOfRECIPIENT_LOC_1(reader, @object);
						    }
            			}
                    }
                }
            }
        }

        /// <summary>
        /// Stores the adress and name attributes of a "de" RECIPIENT_LOC as GermanAddress and
        /// GermanName on the same ClientInfo that ReadAttributesOfRECIPIENT fills, creating Content
        /// and Recipient if they are still missing.
        /// </summary>
        private void ReadAttributesOfRECIPIENT_LOC(XmlReader reader, ConsignmentDocumentData @object)
        {
			if (reader.HasAttributes)
			{
				// The same "adress" spelling is required here; a missing attribute leaves
				// GermanAddress unchanged.
				if (reader.MoveToAttribute("adress"))
				{
					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.GermanAddress = (System.String)(__valueString);
				}
		
				// GermanName is separate from Name, so the German name does not replace the name
				// taken from the RECIPIENT element.
				if (reader.MoveToAttribute("name"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.GermanName = (System.String)(__valueString);
				}
		
				// Move the reader back to the element node.
				reader.MoveToElement();
			}
        }

        /// <summary>
        /// English counterpart of ReadAttributesOfRECIPIENT_LOC: adress and name fill
        /// EnglishAddress and EnglishName.
        /// </summary>
        private void ReadAttributesOfRECIPIENT_LOC_1(XmlReader reader, ConsignmentDocumentData @object)
        {
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("adress"))
				{
					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.EnglishAddress = (System.String)(__valueString);
				}
		
				// This lookup succeeds even though the previous one left the reader on the adress
				// attribute, because MoveToAttribute searches by name across the element's
				// attributes.
				if (reader.MoveToAttribute("name"))
				{

					LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;

					if (consignment == null)
					{
						consignment =  new LordaLia.WebOffice.Dom.Consignment();
						@object.Content = consignment;
					}

					LordaLia.WebOffice.Dom.Nsi.ClientInfo recipient = consignment.Recipient;

					if (recipient == null)
					{
						recipient = new LordaLia.WebOffice.Dom.Nsi.ClientInfo();
						consignment.Recipient = recipient;
					}

					string __valueString;
					__valueString = reader.Value;
					recipient.EnglishName = (System.String)(__valueString);
				}
		
				// Move the reader back to the element node.
				reader.MoveToElement();
			}
        }
		
	}
}
