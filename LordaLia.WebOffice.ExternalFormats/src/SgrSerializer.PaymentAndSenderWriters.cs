/*
 * Turns consignment document data into parts of an XML export. Element writers create a detached
 * element (ACTS, PAYMENT, GU57, SENDER) and run attribute writers on it. Each attribute writer
 * adds one attribute, but only when the source value and every object on the path to it are
 * non-null. The element is then appended to the parent only if something was written into it.
 * Collection writers walk lists under Content and Content.PayInfo and call one element writer per
 * item, arrival items before departure items, marking them with direction "1" and "0". Writers for
 * different source types share method names (CarrierSmgs, CommercialAct, Payment, Gu57,
 * ConsignmentDocumentData), and overload resolution picks the one matching the argument's type.
 */
using System;
using System.Xml;

using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{

	    /// <summary>
	    /// Writes esr_in from the carrier's start station. Both StartStation and its EsrCode must
	    /// be non-null, otherwise the element is left unchanged. An empty EsrCode still yields
	    /// esr_in="", because only null is tested.
	    /// </summary>
	    private void SerializeSgrAtributeEsrIn(XmlDocument document, XmlElement parent_node,
	          CarrierSmgs @object)
	    {
	    	if(@object.StartStation != null)
			    if(@object.StartStation.EsrCode != null)
			    {
				   	// CreateAttribute with a plain name makes an attribute with no namespace,
				   	// matching the other unprefixed names written here.
				   	XmlAttribute attribute = document.CreateAttribute("esr_in");
					attribute.Value = @object.StartStation.EsrCode;
					// Append replaces any attribute of the same name already on the element and
					// puts the new one last, so if two writers use one name, only the later value
					// survives.
					parent_node.Attributes.Append(attribute);
			    }
	    }
	    /// <summary>
	    /// The CarrierSmgs writers from here on read through Info, so a null Info makes each of
	    /// them add nothing.
	    /// </summary>
	    private void SerializeSgrAtributeSectorNum(XmlDocument document, XmlElement parent_node,
	          CarrierSmgs @object)
	    {
	    	if(@object.Info != null)
			    if(@object.Info.SectorNum != null)
			    {
				   	XmlAttribute attribute = document.CreateAttribute("sector_num");
					attribute.Value = @object.Info.SectorNum;
					parent_node.Attributes.Append(attribute);
			    }
	    }
	    private void SerializeSgrAtributeAddress(XmlDocument document, XmlElement parent_node,
	          CarrierSmgs @object)
	    {
	    	if(@object.Info != null)
			    if(@object.Info.Address != null)
			    {
				   	XmlAttribute attribute = document.CreateAttribute("address");
					attribute.Value = @object.Info.Address;
					parent_node.Attributes.Append(attribute);
			    }
	    }
	    /// <summary>
	    /// The name attribute takes Info.ShortName. The ConsignmentDocumentData overload of this
	    /// name reads Sender.Name instead.
	    /// </summary>
	    private void SerializeSgrAtributeName(XmlDocument document, XmlElement parent_node,
	          CarrierSmgs @object)
	    {
	    	if(@object.Info != null)
			    if(@object.Info.ShortName != null)
			    {
				   	XmlAttribute attribute = document.CreateAttribute("name");
					attribute.Value = @object.Info.ShortName;
					parent_node.Attributes.Append(attribute);
			    }
	    }
	    /// <summary>
	    /// Here code comes from Info.Code. The Payment, Gu57 and ConsignmentDocumentData overloads
	    /// each read a different field.
	    /// </summary>
	    private void SerializeSgrAtributeCode(XmlDocument document, XmlElement parent_node,
	          CarrierSmgs @object)
	    {
	    	if(@object.Info != null)
			    if(@object.Info.Code != null)
			    {
				   	XmlAttribute attribute = document.CreateAttribute("code");
					attribute.Value = @object.Info.Code;
					parent_node.Attributes.Append(attribute);
			    }
	    }
	    /*COLLECTION*/
	    private void SerializeCommercialActCollection(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	// A null Content, a null CommercialActs or an empty list writes no ACTS element. Each
	    	// act becomes its own ACTS sibling directly under parent_node, in list order, with no
	    	// wrapping element.
	    	if(@object.Content != null)
		    if(@object.Content.CommercialActs != null)
		    {
			   for(int i=0;i<@object.Content.CommercialActs.Count;i++)
			   SerializeSgrElementActs(document, parent_node, @object.Content.CommercialActs[i]);
		    }
	    
	    }
	    /*STANDART_ELEMENT*/
	    private void SerializeSgrElementActs(XmlDocument document, XmlElement parent_node,
	          CommercialAct @object)
	    {
		    // The element joins the tree only at AppendChild below, so a discarded empty node
		    // leaves the document untouched.
		    XmlElement node = document.CreateElement("ACTS");
		    // These calls resolve to the CommercialAct overloads. Output attribute order follows
		    // call order: carrier_name, carrier_code, rw_smgs.
		    SerializeSgrAtributeCarrierName(document, node, @object);
		    SerializeSgrAtributeCarrierCode(document, node, @object);
		    SerializeSgrAtributeRwSmgs(document, node, @object);
	    	
	    	// Drops ACTS when no writer added anything. For example, an act with CarrierName,
	    	// CarrierCode and RwSmgsCode all null gives no element, while an act with only
	    	// CarrierCode "A1" gives <ACTS carrier_code="A1"/>.
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else
	    	parent_node.AppendChild(node);
	    }
	    private void SerializeSgrAtributeCarrierName(XmlDocument document, XmlElement parent_node,
	          CommercialAct @object)
	    {
	    	// The act itself is the argument and is dereferenced without a check, so each list
	    	// item must be non-null.
	    	if(@object.CarrierName != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("carrier_name");
				attribute.Value = @object.CarrierName;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeCarrierCode(XmlDocument document, XmlElement parent_node,
	          CommercialAct @object)
	    {
	    	if(@object.CarrierCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("carrier_code");
				attribute.Value = @object.CarrierCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /// <summary>
	    /// rw_smgs is taken from RwSmgsCode as written, with no formatting.
	    /// </summary>
	    private void SerializeSgrAtributeRwSmgs(XmlDocument document, XmlElement parent_node,
	          CommercialAct @object)
	    {
	    	if(@object.RwSmgsCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("rw_smgs");
				attribute.Value = @object.RwSmgsCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /*OBJECT_COLLECTION*/
	    private void SerializeSgrElementPayInfo(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	/*ArrivalPayments collection*/
	    	if(@object.Content != null)
		    if(@object.Content.PayInfo != null)
		    if(@object.Content.PayInfo.ArrivalPayments != null)
		    {
			   // Arrival payments go first, each through the Gu29a writer with direction "1".
			   // Departure payments follow with direction "0". All of them are siblings under
			   // parent_node.
			   for(int i=0;i<@object.Content.PayInfo.ArrivalPayments.Count;i++)
			   SerializeSgrElementPaymentGu29a(document, parent_node, @object.Content.PayInfo.ArrivalPayments[i]);
		    }
	    	// The Content and PayInfo checks are repeated for this block, so a null
	    	// ArrivalPayments list does not stop departure payments from being written.
	    	if(@object.Content != null)
		    if(@object.Content.PayInfo != null)
		    if(@object.Content.PayInfo.DeparturePayments != null)
		    {
			   for(int i=0;i<@object.Content.PayInfo.DeparturePayments.Count;i++)
			   SerializeSgrElementPayment(document, parent_node, @object.Content.PayInfo.DeparturePayments[i]);
		    }
	    }
	    /*OBJECT*/
	    private void SerializeSgrElementPaymentGu29a(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
		    // sum and nds come from the shared payment writers. currency and code come from the
		    // Payment overloads.
		    XmlElement node = document.CreateElement("PAYMENT");
		    WritePaymentAmount(document, node, @object);
		    WritePaymentVat(document, node, @object);
		    SerializeSgrAtributeCurrency(document, node, @object);
		    SerializeSgrAtributeCode(document, node, @object);
	    	
	    	// direction is set only after this test, so it alone never keeps a PAYMENT. A payment
	    	// with Amount, VAT, Currency and PaymentInfo all null writes nothing. With Amount 12.5
	    	// and the rest null, the result is <PAYMENT sum="12.5" direction="1"/>.
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else{
		    // SetAttribute places direction after the data attributes. "1" marks entries from
		    // ArrivalPayments.
		    node.SetAttribute("direction", "1");
	    	parent_node.AppendChild(node);
	    	}
	    }
	    private void SerializeSgrAtributeCurrency(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
	    	// currency takes Currency.Code. A Currency object whose Code is null is treated like
	    	// no currency.
	    	if(@object.Currency != null)
		    if(@object.Currency.Code != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("currency");
				attribute.Value = @object.Currency.Code;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeCode(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
	    	// code comes from PaymentInfo.SgrCode, not from a field on the Payment itself.
	    	if(@object.PaymentInfo != null)
		    if(@object.PaymentInfo.SgrCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("code");
				attribute.Value = @object.PaymentInfo.SgrCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /*OBJECT*/
	    private void SerializeSgrElementPayment(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
		    // Writes the same attributes as the arrival writer through departure-named helpers
		    // that read the same Payment fields. Only the direction value differs.
		    XmlElement node = document.CreateElement("PAYMENT");
		    WritePaymentAmount(document, node, @object);
		    WritePaymentVat(document, node, @object);
		    SerializeSgrAtributeDepartureCurrency(document, node, @object);
		    SerializeSgrAtributeDepartureCode(document, node, @object);
	    	
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else{
		    // "0" marks entries from DeparturePayments.
		    node.SetAttribute("direction", "0");
	    	parent_node.AppendChild(node);
	    	}
	    }
	    /// <summary>
	    /// Same logic as the arrival currency writer. Change both together to keep arrival and
	    /// departure PAYMENT elements alike.
	    /// </summary>
	    private void SerializeSgrAtributeDepartureCurrency(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
	    	if(@object.Currency != null)
		    if(@object.Currency.Code != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("currency");
				attribute.Value = @object.Currency.Code;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeDepartureCode(XmlDocument document, XmlElement parent_node,
	          Payment @object)
	    {
	    	if(@object.PaymentInfo != null)
		    if(@object.PaymentInfo.SgrCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("code");
				attribute.Value = @object.PaymentInfo.SgrCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /*OBJECT_COLLECTION*/
	    private void SerializeSgrElementGu57(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	/*ArrivalGu57s collection*/
	    	if(@object.Content != null)
		    if(@object.Content.PayInfo != null)
		    if(@object.Content.PayInfo.ArrivalGu57s != null)
		    {
			   // Same shape as the payment pair: ArrivalGu57s get direction "1", then
			   // DepartureGu57s get "0", and each list is null-checked on its own.
			   for(int i=0;i<@object.Content.PayInfo.ArrivalGu57s.Count;i++)
			   SerializeSgrElementGu57a(document, parent_node, @object.Content.PayInfo.ArrivalGu57s[i]);
		    }
	    	if(@object.Content != null)
		    if(@object.Content.PayInfo != null)
		    if(@object.Content.PayInfo.DepartureGu57s != null)
		    {
			   // Because the argument is a Gu57 item, this resolves to the Gu57 overload of
			   // SerializeSgrElementGu57, not to this method, so there is no recursion.
			   for(int i=0;i<@object.Content.PayInfo.DepartureGu57s.Count;i++)
			   SerializeSgrElementGu57(document, parent_node, @object.Content.PayInfo.DepartureGu57s[i]);
		    }
	    }
	    /*OBJECT*/
	    private void SerializeSgrElementGu57a(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
		    // Attribute order is type, nds, sum, series, num, code. GU57 writes nds before sum,
		    // whereas PAYMENT writes sum before nds.
		    XmlElement node = document.CreateElement("GU57");
		    SerializeSgrAtributeType(document, node, @object);
		    WriteGu57Vat(document, node, @object);
		    WriteGu57Amount(document, node, @object);
		    SerializeSgrAtributeSeries(document, node, @object);
		    SerializeSgrAtributeNum(document, node, @object);
		    SerializeSgrAtributeCode(document, node, @object);
	    	
	    	// As with PAYMENT, direction is added after the emptiness test. A Gu57 with Type, VAT,
	    	// Amount, Series, Number and Code all null produces no element.
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else{
		    node.SetAttribute("direction", "1");
	    	parent_node.AppendChild(node);
	    	}
	    }
	    private void SerializeSgrAtributeType(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	// Type is a string copied as is. An empty string still writes type="".
	    	if(@object.Type != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("type");
				attribute.Value = @object.Type;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeSeries(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Series != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("series");
				attribute.Value = @object.Series;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeNum(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Number != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("num");
				attribute.Value = @object.Number;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /// <summary>
	    /// This overload reads Code directly on the Gu57, unlike the Payment overload, which goes
	    /// through PaymentInfo.SgrCode.
	    /// </summary>
	    private void SerializeSgrAtributeCode(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Code != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("code");
				attribute.Value = @object.Code;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /*OBJECT*/
	    private void SerializeSgrElementGu57(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
		    // Departure twin of SerializeSgrElementGu57a: the same fields in the same order
		    // through Departure-named helpers, with direction "0".
		    XmlElement node = document.CreateElement("GU57");
		    SerializeSgrAtributeDepartureType(document, node, @object);
		    WriteGu57Vat(document, node, @object);
		    WriteGu57Amount(document, node, @object);
		    SerializeSgrAtributeDepartureSeries(document, node, @object);
		    SerializeSgrAtributeDepartureNum(document, node, @object);
		    SerializeSgrAtributeDepartureCode(document, node, @object);
	    	
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else{
		    node.SetAttribute("direction", "0");
	    	parent_node.AppendChild(node);
	    	}
	    }
	    /// <summary>
	    /// Reads the same Type field as SerializeSgrAtributeType. Edit both to keep GU57 elements
	    /// of the two directions alike.
	    /// </summary>
	    private void SerializeSgrAtributeDepartureType(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Type != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("type");
				attribute.Value = @object.Type;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeDepartureSeries(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Series != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("series");
				attribute.Value = @object.Series;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeDepartureNum(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Number != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("num");
				attribute.Value = @object.Number;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeDepartureCode(XmlDocument document, XmlElement parent_node,
	          Gu57 @object)
	    {
	    	if(@object.Code != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("code");
				attribute.Value = @object.Code;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /*OBJECT*/
	    private void SerializeSgrSender(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	// Adds at most one SENDER element built from the whole document data, never a list.
	    	SerializeSgrElementSender(document, parent_node,@object);
	    }
	    /*OBJECT*/
	    private void SerializeSgrElementSender(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
		    // Every attribute here except fio reads Content.Sender, while fio reads
		    // Content.SendersAgentName. So a document with a null Sender but an agent name still
		    // yields <SENDER fio="..."/>.
		    XmlElement node = document.CreateElement("SENDER");
		    SerializeSgrAtributeFio(document, node, @object);
		    // type is written second, right after fio. The following CarrierName, CarrierCode,
		    // Name and Code calls pick the ConsignmentDocumentData overloads by argument type.
		    WriteSenderIsRailwayDepartment(document, node, @object);
		    SerializeSgrAtributeCarrierName(document, node, @object);
		    SerializeSgrAtributeCarrierCode(document, node, @object);
		    SerializeSgrAtributeNdsPayCode(document, node, @object);
		    SerializeSgrAtributeFax(document, node, @object);
		    SerializeSgrAtributePhone(document, node, @object);
		    SerializeSgrAtributeEmail(document, node, @object);
		    SerializeSgrAtributeMfo(document, node, @object);
		    SerializeSgrAtributeBusinessUnitNum(document, node, @object);
		    SerializeSgrAtributeEdrpou(document, node, @object);
		    SerializeSgrAtributeCity(document, node, @object);
		    SerializeSgrAtributeBank(document, node, @object);
		    SerializeSgrAtributeAccountNo(document, node, @object);
		    SerializeSgrAtributeAdress(document, node, @object);
		    SerializeSgrAtributeName(document, node, @object);
		    SerializeSgrAtributeCode(document, node, @object);
		    // This call runs after all attribute writers and before the emptiness test, so
		    // anything it adds counts toward keeping SENDER.
		    SerializeSenderLoc(document, node, @object);
	    	
	    	// SENDER is kept if any attribute or child was added. A document whose sender fields
	    	// and agent name are all null leaves parent_node unchanged.
	    	if((node.Attributes==null || node.Attributes.Count==0) && (node.ChildNodes == null || node.ChildNodes.Count==0) && (node.Value == null || node.Value.Length==0))
	    	{
	    	}
	    	else
	    	parent_node.AppendChild(node);
	    }
	    /// <summary>
	    /// fio reads the agent name on Content, not a field of Sender, so it needs only a non-null
	    /// Content.
	    /// </summary>
	    private void SerializeSgrAtributeFio(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.SendersAgentName != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("fio");
				attribute.Value = @object.Content.SendersAgentName;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeCarrierName(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.CarrierName != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("carrier_name");
				attribute.Value = @object.Content.Sender.CarrierName;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeCarrierCode(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.CarrierCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("carrier_code");
				attribute.Value = @object.Content.Sender.CarrierCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeNdsPayCode(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.VatPayerCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("nds_pay_code");
				attribute.Value = @object.Content.Sender.VatPayerCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeFax(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.FaxNumber != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("fax");
				attribute.Value = @object.Content.Sender.FaxNumber;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributePhone(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.PhoneNumber != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("phone");
				attribute.Value = @object.Content.Sender.PhoneNumber;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeEmail(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.EMailAddress != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("email");
				attribute.Value = @object.Content.Sender.EMailAddress;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeMfo(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.Mfo != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("mfo");
				attribute.Value = @object.Content.Sender.Mfo;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeBusinessUnitNum(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.BusinessUnitNum != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("business_unit_num");
				attribute.Value = @object.Content.Sender.BusinessUnitNum;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeEdrpou(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.EdrpouCode != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("edrpou");
				attribute.Value = @object.Content.Sender.EdrpouCode;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /// <summary>
	    /// city is filled from BankCityName, the bank's city, not from the sender's address.
	    /// </summary>
	    private void SerializeSgrAtributeCity(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.BankCityName != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("city");
				attribute.Value = @object.Content.Sender.BankCityName;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeBank(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.BankFilialName != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("bank");
				attribute.Value = @object.Content.Sender.BankFilialName;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeAccountNo(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.Account != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("account_no");
				attribute.Value = @object.Content.Sender.Account;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    /// <summary>
	    /// Emits the attribute name "adress" exactly as spelled, while the CarrierSmgs writer emits
	    /// "address". The two elements therefore use different keys for an address, and consumers
	    /// must match each spelling.
	    /// </summary>
	    private void SerializeSgrAtributeAdress(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.Address != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("adress");
				attribute.Value = @object.Content.Sender.Address;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeName(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.Name != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("name");
				attribute.Value = @object.Content.Sender.Name;
				parent_node.Attributes.Append(attribute);
		    }
	    }
	    private void SerializeSgrAtributeCode(XmlDocument document, XmlElement parent_node,
	          ConsignmentDocumentData @object)
	    {
	    	if(@object.Content != null)
		    if(@object.Content.Sender != null)
		    if(@object.Content.Sender.Code != null)
		    {
			   	XmlAttribute attribute = document.CreateAttribute("code");
				attribute.Value = @object.Content.Sender.Code;
				parent_node.Attributes.Append(attribute);
		    }
	    }

	    /// <summary>
	    /// Amount and VAT are decimal? values written in invariant form; every PAYMENT writer uses
	    /// these two.
	    /// </summary>
	    private void WritePaymentAmount(XmlDocument document, XmlElement parent_node, Payment @object)
	    {
	    	// A null Amount omits sum. InvariantCulture fixes the decimal point: 1234.5 writes
	    	// "1234.5" under any thread culture, where a comma-decimal culture would give
	    	// "1234,5". A decimal keeps its scale, so 10.50 writes "10.50".
	    	if (@object.Amount != null)
	    	{
	    		XmlAttribute att = document.CreateAttribute("sum");
	    		att.Value = @object.Amount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	    		parent_node.Attributes.Append(att);
	    	}
	    }

	    private void WritePaymentVat(XmlDocument document, XmlElement parent_node, Payment @object)
	    {
	    	// Only null is skipped, so a VAT of 0 still writes nds="0" and keeps the PAYMENT
	    	// element.
	    	if (@object.VAT != null)
	    	{
	    		XmlAttribute att = document.CreateAttribute("nds");
	    		att.Value = @object.VAT.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	    		parent_node.Attributes.Append(att);
	    	}
	    }

	    /// <summary>
	    /// These are Gu57 copies of the payment writers, with the same null rule and invariant
	    /// formatting. Changes to the number format belong in all four.
	    /// </summary>
	    private void WriteGu57Vat(XmlDocument document, XmlElement parent_node, Gu57 @object)
	    {
	    	if (@object.VAT != null)
	    	{
	    		XmlAttribute att = document.CreateAttribute("nds");
	    		att.Value = @object.VAT.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	    		parent_node.Attributes.Append(att);
	    	}
	    }

	    private void WriteGu57Amount(XmlDocument document, XmlElement parent_node, Gu57 @object)
	    {
	    	if (@object.Amount != null)
	    	{
	    		XmlAttribute att = document.CreateAttribute("sum");
	    		att.Value = @object.Amount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	    		parent_node.Attributes.Append(att);
	    	}
	    }

	    /// <summary>
	    /// type is the IsRailwayDepartment flag of the client.
	    /// </summary>
	    private void WriteSenderIsRailwayDepartment(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
	    {
	    	// The && chain stops at the first null, so a missing Content or Sender is skipped
	    	// without error. A null flag writes no type at all, rather than "0".
	    	if (@object.Content != null && @object.Content.Sender != null && @object.Content.Sender.IsRailwayDepartment != null)
	    	{
	    		XmlAttribute att = document.CreateAttribute("type");
	    		// true is written as "1" and false as "0", not as the words true and false.
	    		att.Value = @object.Content.Sender.IsRailwayDepartment.Value ? "1" : "0";
	    		parent_node.Attributes.Append(att);
	    	}
	    }
	}
}
