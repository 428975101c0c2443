/*
 * Writes parts of a consignment document into an XmlDocument, and adapts the reader- and
 * writer-based Deserialize and Serialize overloads to streams. Each attribute writer reads one
 * value from the domain object, following nested references and stopping at the first null. It
 * then appends an attribute with a fixed name to the element it is given. The element writers
 * create CARGO_RECIPIENT, CARGO_SENDER or CARLOAD_AGENT off-tree, run their attribute writers in a
 * fixed order that becomes the attribute order in the output, and attach the element to the parent
 * only if something was written into it. The FrontierMark writers instead put their attributes
 * straight onto the caller's element, and every writer creates nodes through the caller's
 * XmlDocument, which must be the one that owns the parent element.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;

using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// Writes the mark's Station name as esr_name onto the caller's element. Nothing is written
		/// when the mark has no Station or the Station's name is null, but an empty name is still
		/// written as esr_name="".
		/// </summary>
		private void WriteXmlFrontierMarkPropertyAttachmentsStationAttributeName(XmlDocument document, XmlElement parent_node, FrontierMark @object)
		{
			Station property = @object.Station;

			// \Dict[entity:FrontierMark, property:Station, attribute:name, xml_node:esr_name]
			if (property != null)
			{
				string attribute = property.Name;

				if (attribute != null)
				{
					XmlAttribute attribute_node = document.CreateAttribute("esr_name");
					attribute_node.Value = attribute;
					parent_node.Attributes.Append(attribute_node);
				} // if
			} // if
		} // WriteXmlFrontierMarkPropertyAttachmentsStationAttributeName(XmlDocument, XmlElement, FrontierMark)
		/// <summary>
		/// Follows the same Station path as the esr_name writer but writes EsrCode as esr. The two
		/// checks are independent, so a Station with a code but no name yields esr alone.
		/// </summary>
		private void WriteXmlFrontierMarkPropertyAttachmentsStationAttributeEsrCode(XmlDocument document, XmlElement parent_node, FrontierMark @object)
		{
			Station property = @object.Station;

			// \Dict[entity:FrontierMark, property:Station, attribute:esr_code, xml_node:esr]
			if (property != null)
			{
				string attribute = property.EsrCode;

				if (attribute != null)
				{
					XmlAttribute attribute_node = document.CreateAttribute("esr");
					attribute_node.Value = attribute;
					parent_node.Attributes.Append(attribute_node);
				} // if
			} // if
		} // WriteXmlFrontierMarkPropertyAttachmentsStationAttributeEsrCode(XmlDocument, XmlElement, FrontierMark)
		/// <summary>
		/// Copies CrossDateTime into cross_date unchanged. The value is already a string, so no
		/// date parsing or formatting happens here and whatever text the model holds is what goes
		/// out.
		/// </summary>
		private void WriteXmlFrontierMarkAttributeCrossDateTime(XmlDocument document, XmlElement parent_node, FrontierMark @object)
		{
			string attribute = @object.CrossDateTime;

			// \Dict[entity:FrontierMark, attribute:cross_date_time, xml_node:cross_date]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("cross_date");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlFrontierMarkAttributeCrossDateTime(XmlDocument, XmlElement, FrontierMark)
		/// <summary>
		/// Writes CarrierName as carrier_name, skipping only a null value; an empty string still
		/// produces the attribute.
		/// </summary>
		private void WriteXmlFrontierMarkAttributeCarrierName(XmlDocument document, XmlElement parent_node, FrontierMark @object)
		{
			string attribute = @object.CarrierName;

			// \Dict[entity:FrontierMark, attribute:carrier_name, xml_node:carrier_name]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("carrier_name");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlFrontierMarkAttributeCarrierName(XmlDocument, XmlElement, FrontierMark)
		/// <summary>
		/// Writes CarrierCode as carrier_code, independently of carrier_name, so either can appear
		/// without the other.
		/// </summary>
		private void WriteXmlFrontierMarkAttributeCarrierCode(XmlDocument document, XmlElement parent_node, FrontierMark @object)
		{
			string attribute = @object.CarrierCode;

			// \Dict[entity:FrontierMark, attribute:carrier_code, xml_node:carrier_code]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("carrier_code");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlFrontierMarkAttributeCarrierCode(XmlDocument, XmlElement, FrontierMark)
		/// <summary>
		/// Descends from the document data to its Content and then to the Consignee, and hands that
		/// on. A missing Content or Consignee writes nothing at all, not even an empty
		/// CARGO_RECIPIENT.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsignee(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment entity = @object.Content;

			// \Dict[entity:ConsignmentDocumentData, object:Consignment, entity:Consignee, xml_node:CARGO_RECIPIENT]
			if (entity != null)
			{
				Consignee @object2 = entity.Consignee;

				if (@object2 != null)
				{
					WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipient(document, parent_node, @object2);
				} // if
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsignee(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// Builds CARGO_RECIPIENT from the Consignee through 17 attribute writers, each writing a
		/// distinct attribute name, so no call overwrites another's attribute.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipient(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			// The element is not attached yet: the attribute writers fill it off-tree, and the
			// decision to attach it is made only after all of them have run.
			XmlElement element = document.CreateElement("CARGO_RECIPIENT");
			// Append adds each attribute at the end, so this call sequence is the attribute order
			// in the output. For example, the insurance company name and code come first and the
			// letter-of-attorney date and number come last.
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNameKomp(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStrahKomp(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeDateStrahDog(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNomPolis(document, element, @object);
			// This call writes warrant_type from WarrantType.
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeInsurance(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCreateDate(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePosition(document, element, @object);
			// This call writes use_recipient_warrant from ByRecipientWarrant.
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeRegistration(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeApartment(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeHouse(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStreet(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCity(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeName(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspNum(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspSer(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantDate(document, element, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantNum(document, element, @object);

			// \Dict[entity:Consignee, xml_node:CARGO_RECIPIENT]
			if ((((element.Attributes == null) || (element.Attributes.Count == 0)) &&
				((element.ChildNodes == null) || (element.ChildNodes.Count == 0))) &&
				((element.Value == null) || (element.Value.Length == 0)))
			{ }
			else
			{
				// No writer here adds child nodes or a value, so CARGO_RECIPIENT is attached
				// exactly when at least one attribute was written. For example, a Consignee whose
				// only non-null field is Name produces a CARGO_RECIPIENT element with just name.
				parent_node.AppendChild(element);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipient(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Reads the consignee's InsuranceCompany and writes its Name as name_komp_recipient; a
		/// null company or a null name writes nothing.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNameKomp(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			InsuranceCompany property = @object.InsuranceCompany;

			// \Dict[entity:Consignee, property:InsuranceCompany, attribute:name, xml_node:name_komp_recipient]
			if (property != null)
			{
				string attribute = property.Name;

				if (attribute != null)
				{
					XmlAttribute attribute_node = document.CreateAttribute("name_komp_recipient");
					attribute_node.Value = attribute;
					parent_node.Attributes.Append(attribute_node);
				} // if
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNameKomp(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Repeats the InsuranceCompany lookup on its own and writes Code as strah_komp_recipient,
		/// so the company's name and code are present or absent independently.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStrahKomp(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			InsuranceCompany property = @object.InsuranceCompany;

			// \Dict[entity:Consignee, property:InsuranceCompany, attribute:code, xml_node:strah_komp_recipient]
			if (property != null)
			{
				string attribute = property.Code;

				if (attribute != null)
				{
					XmlAttribute attribute_node = document.CreateAttribute("strah_komp_recipient");
					attribute_node.Value = attribute;
					parent_node.Attributes.Append(attribute_node);
				} // if
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStrahKomp(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Copies the insurance contract date string unchanged into date_strah_dog_recipient; no
		/// date conversion takes place.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeDateStrahDog(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.InsuranceContractDate;

			// \Dict[entity:Consignee, attribute:insurance_contract_date, xml_node:date_strah_dog_recipient]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("date_strah_dog_recipient");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeDateStrahDog(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes InsuranceContractNumber as nom_polis_recipient; only null is skipped.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNomPolis(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.InsuranceContractNumber;

			// \Dict[entity:Consignee, attribute:insurance_contract_number, xml_node:nom_polis_recipient]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("nom_polis_recipient");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeNomPolis(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes FillDate as create_date, copied as text.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCreateDate(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.FillDate;

			// \Dict[entity:Consignee, attribute:fill_date, xml_node:create_date]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("create_date");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCreateDate(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes Position as position; an empty string still produces position="".
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePosition(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.Position;

			// \Dict[entity:Consignee, attribute:position, xml_node:position]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("position");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePosition(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes RegistrationFlat as apartment. The flat, house, street and place writers are
		/// independent, so a partial address yields only the attributes whose values are non-null.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeApartment(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.RegistrationFlat;

			// \Dict[entity:Consignee, attribute:registration_flat, xml_node:apartment]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("apartment");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeApartment(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes RegistrationHouse as house.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeHouse(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.RegistrationHouse;

			// \Dict[entity:Consignee, attribute:registration_house, xml_node:house]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("house");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeHouse(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes RegistrationStreet as street.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStreet(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.RegistrationStreet;

			// \Dict[entity:Consignee, attribute:registration_street, xml_node:street]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("street");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeStreet(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes RegistrationPlace as city.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCity(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.RegistrationPlace;

			// \Dict[entity:Consignee, attribute:registration_place, xml_node:city]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("city");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeCity(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes the consignee's own Name as name; this is unrelated to the insurance company name
		/// written as name_komp_recipient.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeName(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.Name;

			// \Dict[entity:Consignee, attribute:name, xml_node:name]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("name");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeName(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes PassportNumber as passp_num, independently of the series, so either can appear
		/// alone.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspNum(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.PassportNumber;

			// \Dict[entity:Consignee, attribute:passport_number, xml_node:passp_num]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("passp_num");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspNum(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes PassportSeries as passp_ser.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspSer(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.PassportSeries;

			// \Dict[entity:Consignee, attribute:passport_series, xml_node:passp_ser]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("passp_ser");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributePasspSer(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes LetterOfAttorneyDate as warrant_date, copied as text.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantDate(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.LetterOfAttorneyDate;

			// \Dict[entity:Consignee, attribute:letter_of_attorney_date, xml_node:warrant_date]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("warrant_date");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantDate(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes LetterOfAttorneyNumber as warrant_num; this writer runs last, so warrant_num is
		/// the final attribute when present.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantNum(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			string attribute = @object.LetterOfAttorneyNumber;

			// \Dict[entity:Consignee, attribute:letter_of_attorney_number, xml_node:warrant_num]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("warrant_num");
				attribute_node.Value = attribute;
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeWarrantNum(XmlDocument, XmlElement, Consignee)
		// The two writers below came without bodies. They write the two CARGO_RECIPIENT attributes
		// that ReadAttributesOfCARGO_RECIPIENT reads and no other writer emits, at the places the
		// reader reads them: warrant_type after nom_polis_recipient, use_recipient_warrant after
		// position.
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeInsurance(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			// WarrantType is a nullable int, and null writes nothing. Otherwise it is formatted
			// with the invariant culture so the text does not depend on the thread's culture: 3
			// becomes "3" and -1 becomes "-1".
			int? attribute = @object.WarrantType;

			// \Dict[entity:Consignee, attribute:warrant_type, xml_node:warrant_type]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("warrant_type");
				attribute_node.Value = attribute.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeInsurance(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Writes the nullable ByRecipientWarrant flag as use_recipient_warrant.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeRegistration(XmlDocument document, XmlElement parent_node, Consignee @object)
		{
			bool? attribute = @object.ByRecipientWarrant;

			// \Dict[entity:Consignee, attribute:by_recipient_warrant, xml_node:use_recipient_warrant]
			if (attribute != null)
			{
				XmlAttribute attribute_node = document.CreateAttribute("use_recipient_warrant");
				// Written as a digit rather than "true" or "false": true becomes "1" and false
				// becomes "0". A null flag writes no attribute at all, which differs from writing
				// "0".
				attribute_node.Value = attribute.Value ? "1" : "0";
				parent_node.Attributes.Append(attribute_node);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsigneeNodeCargoRecipientAttributeRegistration(XmlDocument, XmlElement, Consignee)
		/// <summary>
		/// Always builds CARGO_SENDER for the whole document data. The null checks live in the
		/// attribute writer, so with a null Content the element is still created and then dropped
		/// by the emptiness test.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybill(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSender(document, parent_node, @object);
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybill(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// CARGO_SENDER gets a single attribute writer, so whether the element appears depends only
		/// on that one value.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSender(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			XmlElement element = document.CreateElement("CARGO_SENDER");
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSenderAttributeName(document, element, @object);

			// \Dict[entity:TransitWaybill, xml_node:CARGO_SENDER]
			if ((((element.Attributes == null) || (element.Attributes.Count == 0)) &&
				((element.ChildNodes == null) || (element.ChildNodes.Count == 0))) &&
				((element.Value == null) || (element.Value.Length == 0)))
			{ }
			else
			{
				// Reached only when the sender name was written, because nothing else can populate
				// the element.
				parent_node.AppendChild(element);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSender(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// Walks Content and then its TW transit waybill, stopping at the first null, and writes
		/// CargoSenderName as name on CARGO_SENDER.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSenderAttributeName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment property = @object.Content;

			if (property != null)
			{
				TransitWaybill entity = property.TW;

				// \Dict[entity:ConsignmentDocumentData, property:Consignment, entity:TransitWaybill, attribute:cargo_sender_name, xml_node:name]
				if (entity != null)
				{
					string attribute = entity.CargoSenderName;

					if (attribute != null)
					{
						XmlAttribute attribute_node = document.CreateAttribute("name");
						attribute_node.Value = attribute;
						parent_node.Attributes.Append(attribute_node);
					} // if
				} // if
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCargoSenderAttributeName(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// Same pattern as the CARGO_SENDER wrapper: it delegates unconditionally, and emptiness
		/// alone decides whether CARLOAD_AGENT appears.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillCarloadAgent(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgent(document, parent_node, @object);
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillCarloadAgent(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// Builds CARLOAD_AGENT from the transit waybill's carload agent name only.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgent(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			XmlElement element = document.CreateElement("CARLOAD_AGENT");
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgentAttributeName(document, element, @object);

			// \Dict[entity:TransitWaybill, xml_node:CARLOAD_AGENT]
			if ((((element.Attributes == null) || (element.Attributes.Count == 0)) &&
				((element.ChildNodes == null) || (element.ChildNodes.Count == 0))) &&
				((element.Value == null) || (element.Value.Length == 0)))
			{ }
			else
			{
				// Attached only when CarloadAgentName was non-null; with no transit waybill,
				// CARLOAD_AGENT is absent from the output.
				parent_node.AppendChild(element);
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgent(XmlDocument, XmlElement, ConsignmentDocumentData)
		/// <summary>
		/// Walks Content and then TW and writes CarloadAgentName as name. It shares the attribute
		/// name name with CARGO_SENDER, but each lives on its own element, so they do not collide.
		/// </summary>
		private void WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgentAttributeName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment property = @object.Content;

			if (property != null)
			{
				TransitWaybill entity = property.TW;

				// \Dict[entity:ConsignmentDocumentData, property:Consignment, entity:TransitWaybill, attribute:carload_agent_name, xml_node:name]
				if (entity != null)
				{
					string attribute = entity.CarloadAgentName;

					if (attribute != null)
					{
						XmlAttribute attribute_node = document.CreateAttribute("name");
						attribute_node.Value = attribute;
						parent_node.Attributes.Append(attribute_node);
					} // if
				} // if
			} // if
		} // WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillNodeCarloadAgentAttributeName(XmlDocument, XmlElement, ConsignmentDocumentData)

		/// <summary>
		/// Wraps the stream in an XmlReader with default settings and delegates to the reader
		/// overload. With the default settings, DTD processing is prohibited and the input stream
		/// is not closed, so the caller still owns and must dispose the stream.
		/// </summary>
		public ConsignmentDocumentData Deserialize(Stream input)
		{
			ConsignmentDocumentData value;

			// The using block disposes the reader even if the reader overload throws, so the
			// exception propagates without leaving the reader open.
			using (XmlReader reader = XmlReader.Create(input))
			{
				value = Deserialize(reader);
			} // using reader

			return value;
		} // Deserialize(Stream)
		/// <summary>
		/// Writes the document to the stream as indented UTF-8 through the writer overload. With
		/// the default CloseOutput, the stream stays open after the writer is disposed.
		/// </summary>
		public void Serialize(Stream stream, ConsignmentDocumentData packet)
		{
			XmlWriterSettings settings = new XmlWriterSettings
			{
				Encoding = new UTF8Encoding(false),
				Indent = true
			};

			// Disposing the writer at the end of the using block flushes its buffered output, so
			// the stream is complete only after this block exits.
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				Serialize(writer, packet);
			} // using writer
		} // Serialize(Stream, ConsignmentDocumentData)
	}
}
