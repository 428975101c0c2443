/*
 * Builds the PAYER and CARGO parts of an XML document with System.Xml, turning payer and cargo
 * objects into elements whose data sits almost entirely in attributes. Each element writer creates
 * a detached element and runs a fixed sequence of per-field writers, each of which adds one
 * attribute when its source value is non-null. Only after that does it append the element to the
 * caller's parent node, and only if anything was written. Fixed marker attributes such as lang and
 * direction are added after that emptiness test, so they never keep an otherwise empty element
 * alive. Attribute order in the output follows the order of the calls in each element writer.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
public partial class SgrSerializer
{
/// <summary>
/// Writes one PAYER element for a transit payer under parent_node. The calls fill it with
/// attributes from the payer and from its railway administration, currency and carrier, then add
/// the PAYER_LOC children. The element is kept only if at least one of them produced output.
/// </summary>
private void WriteTransitPayer(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
var that = this;
// The element is created but not yet attached, so the field writers can fill it and the emptiness
// check below can discard it without touching the parent.
var xmlElement = document.CreateElement("PAYER");
that.WriteTransitPayerRailwayId(document, xmlElement, @object);
// The currency code is read through the Currency reference; a null Currency or a null Code both
// leave the currency attribute out.
that.WriteTransitPayerCurrency(document, xmlElement, @object);
that.WriteTransitPayerContractDate(document, xmlElement, @object);
that.WriteTransitPayerContractNumber(document, xmlElement, @object);
that.WriteTransitPayerCarrierName(document, xmlElement, @object);
that.WriteTransitPayerCarrierCode(document, xmlElement, @object);
that.WriteTransitPayerName(document, xmlElement, @object);
that.WriteTransitPayerCode(document, xmlElement, @object);
// Localizations run after all attributes are set. Since PAYER_LOC entries are child nodes, a payer
// with only an English or German name still gets a PAYER element.
that.WriteTransitPayerLocalizations(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
// Drops the element when nothing was written, meaning no attributes and no children. Value of an
// XmlElement is null in System.Xml, so the third test passes whenever the first two do. For
// example, a payer whose every source value is null produces no PAYER at all. A payer with Name
// set to "" produces PAYER name="", because only null values are skipped.
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    parent_node.AppendChild(xmlElement);
}

private void WriteTransitPayerRailwayId(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
// Two-level null guard: a missing railway administration and an administration without a code both
// leave rw_id out rather than throwing or writing an empty value.
LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = @object.RailwayAdministration;
if (railwayAdministration != null)
{
string code = railwayAdministration.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("rw_id");
xmlAttribute.Value = code;
// Appending through the Attributes collection adds the attribute at the end, so rw_id becomes the
// first attribute of PAYER because this writer is called first.
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteTransitPayerCurrency(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
LordaLia.WebOffice.Dom.Nsi.Currency currency = @object.Currency;
if (currency != null)
{
string code = currency.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("currency");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteTransitPayerContractDate(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
// The contract date is passed through as the string already held on the payer. No date parsing or
// formatting happens here, so its text form is whatever the object holds.
string carrierContractDate = @object.CarrierContractDate;
if (carrierContractDate != null)
{
var xmlAttribute = document.CreateAttribute("date_carrier_dog");
xmlAttribute.Value = carrierContractDate;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteTransitPayerContractNumber(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
string carrierContractNumber = @object.CarrierContractNumber;
if (carrierContractNumber != null)
{
var xmlAttribute = document.CreateAttribute("num_carrier_dog");
xmlAttribute.Value = carrierContractNumber;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteTransitPayerCarrierName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
// carrier_name and carrier_code read the same Carrier reference in separate writers, each with its
// own null checks, so a carrier with only a code yields carrier_code alone.
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string shortName = carrier.ShortName;
if (shortName != null)
{
var xmlAttribute = document.CreateAttribute("carrier_name");
xmlAttribute.Value = shortName;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteTransitPayerCarrierCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string code = carrier.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("carrier_code");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteTransitPayerName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
// The payer's own name goes onto PAYER; the English and German names are written to separate
// PAYER_LOC children instead.
string name = @object.Name;
if (name != null)
{
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = name;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteTransitPayerCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
// The payer's PayerCode goes into the attribute named code, while the carrier's code goes into
// carrier_code, so the two stay distinct on the same element.
string payerCode = @object.PayerCode;
if (payerCode != null)
{
var xmlAttribute = document.CreateAttribute("code");
xmlAttribute.Value = payerCode;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// English is written before German, so when both names exist the en PAYER_LOC precedes the de one
/// inside PAYER.
/// </summary>
private void WriteTransitPayerLocalizations(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
var that = this;
that.WriteTransitPayerEnglish(document, parent_node, @object);
that.WriteTransitPayerGerman(document, parent_node, @object);
}

/// <summary>
/// Builds a separate PAYER_LOC element for the English name. It is appended to the PAYER element
/// passed in as parent_node, not to the outer parent.
/// </summary>
private void WriteTransitPayerEnglish(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
var that = this;
var xmlElement = document.CreateElement("PAYER_LOC");
that.WriteTransitPayerEnglishName(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    // The lang marker is set only after the emptiness check. Setting it earlier would give every
    // PAYER_LOC one attribute, so the check would never drop it and payers without an English name
    // would still get a lang="en" entry.
    xmlElement.SetAttribute("lang", "en");
    parent_node.AppendChild(xmlElement);
}

private void WriteTransitPayerEnglishName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
string englishName = @object.EnglishName;
if (englishName != null)
{
// Uses the same attribute name as the payer's own name, which works because it lands on PAYER_LOC.
// Append replaces an existing attribute of the same name, so writing it onto PAYER would overwrite
// the payer's name.
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = englishName;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// Mirrors the English writer with GermanName and lang="de"; each language gets its own element so
/// the two name attributes never meet.
/// </summary>
private void WriteTransitPayerGerman(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
var that = this;
var xmlElement = document.CreateElement("PAYER_LOC");
that.WriteTransitPayerGermanName(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    // Same ordering reason as for the English element: the lang marker goes on after the check, so
    // an element without a German name is discarded.
    xmlElement.SetAttribute("lang", "de");
    parent_node.AppendChild(xmlElement);
}

private void WriteTransitPayerGermanName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.TransitPayer @object)
{
string germanName = @object.GermanName;
if (germanName != null)
{
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = germanName;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// Writes a PAYER element for a Payer marked direction="3". It reads the same fields, in the same
/// order and with the same attribute names, as the direction 0 and 1 writers, which differ from it
/// only in the direction value.
/// </summary>
private void WritePayerDirection3(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
var that = this;
var xmlElement = document.CreateElement("PAYER");
// Address comes first and code last, so the attributes appear as adress, subcode, carrier_name,
// carrier_code, name, code, followed by direction.
that.WritePayerDirection3Address(document, xmlElement, @object);
that.WritePayerDirection3Subcode(document, xmlElement, @object);
that.WritePayerDirection3CarrierName(document, xmlElement, @object);
that.WritePayerDirection3CarrierCode(document, xmlElement, @object);
that.WritePayerDirection3Name(document, xmlElement, @object);
that.WritePayerDirection3Code(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    // As with lang, direction is added after the emptiness test, so a payer with no filled fields
    // yields no element instead of one carrying only direction="3".
    xmlElement.SetAttribute("direction", "3");
    parent_node.AppendChild(xmlElement);
}

private void WritePayerDirection3Address(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
// The address is copied unchanged; an empty string still produces the attribute and therefore
// keeps the PAYER element.
string address = @object.Address;
if (address != null)
{
var xmlAttribute = document.CreateAttribute("adress");
xmlAttribute.Value = address;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection3Subcode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
// The subcode attribute is filled from PayerExpediterSubcode, not from any carrier field.
string payerExpediterSubcode = @object.PayerExpediterSubcode;
if (payerExpediterSubcode != null)
{
var xmlAttribute = document.CreateAttribute("subcode");
xmlAttribute.Value = payerExpediterSubcode;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection3CarrierName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
// Same two-level null guard as for transit payers: a null carrier skips both carrier attributes,
// and a carrier with a null ShortName skips only carrier_name.
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string shortName = carrier.ShortName;
if (shortName != null)
{
var xmlAttribute = document.CreateAttribute("carrier_name");
xmlAttribute.Value = shortName;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection3CarrierCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string code = carrier.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("carrier_code");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection3Name(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string name = @object.Name;
if (name != null)
{
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = name;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection3Code(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string payerCode = @object.PayerCode;
if (payerCode != null)
{
var xmlAttribute = document.CreateAttribute("code");
xmlAttribute.Value = payerCode;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// Direction 1 variant of the payer writer; it uses the same fields and order as direction 3, with
/// direction="1" added last.
/// </summary>
private void WritePayerDirection1(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
var that = this;
var xmlElement = document.CreateElement("PAYER");
that.WritePayerDirection1Address(document, xmlElement, @object);
that.WritePayerDirection1Subcode(document, xmlElement, @object);
that.WritePayerDirection1CarrierName(document, xmlElement, @object);
that.WritePayerDirection1CarrierCode(document, xmlElement, @object);
that.WritePayerDirection1Name(document, xmlElement, @object);
that.WritePayerDirection1Code(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    // Set after the check for the same reason as in the other direction writers, so an empty payer
    // leaves no element behind.
    xmlElement.SetAttribute("direction", "1");
    parent_node.AppendChild(xmlElement);
}

private void WritePayerDirection1Address(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string address = @object.Address;
if (address != null)
{
var xmlAttribute = document.CreateAttribute("adress");
xmlAttribute.Value = address;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection1Subcode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string payerExpediterSubcode = @object.PayerExpediterSubcode;
if (payerExpediterSubcode != null)
{
var xmlAttribute = document.CreateAttribute("subcode");
xmlAttribute.Value = payerExpediterSubcode;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection1CarrierName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string shortName = carrier.ShortName;
if (shortName != null)
{
var xmlAttribute = document.CreateAttribute("carrier_name");
xmlAttribute.Value = shortName;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection1CarrierCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string code = carrier.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("carrier_code");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection1Name(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string name = @object.Name;
if (name != null)
{
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = name;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection1Code(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string payerCode = @object.PayerCode;
if (payerCode != null)
{
var xmlAttribute = document.CreateAttribute("code");
xmlAttribute.Value = payerCode;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// Direction 0 variant; it uses the same fields and order, with direction="0" added last.
/// </summary>
private void WritePayerDirection0(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
var that = this;
var xmlElement = document.CreateElement("PAYER");
that.WritePayerDirection0Address(document, xmlElement, @object);
that.WritePayerDirection0Subcode(document, xmlElement, @object);
that.WritePayerDirection0CarrierName(document, xmlElement, @object);
that.WritePayerDirection0CarrierCode(document, xmlElement, @object);
that.WritePayerDirection0Name(document, xmlElement, @object);
that.WritePayerDirection0Code(document, xmlElement, @object);
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    // Added last, so direction is always the final attribute on a direction 0 PAYER.
    xmlElement.SetAttribute("direction", "0");
    parent_node.AppendChild(xmlElement);
}

private void WritePayerDirection0Address(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string address = @object.Address;
if (address != null)
{
var xmlAttribute = document.CreateAttribute("adress");
xmlAttribute.Value = address;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection0Subcode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string payerExpediterSubcode = @object.PayerExpediterSubcode;
if (payerExpediterSubcode != null)
{
var xmlAttribute = document.CreateAttribute("subcode");
xmlAttribute.Value = payerExpediterSubcode;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection0CarrierName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string shortName = carrier.ShortName;
if (shortName != null)
{
var xmlAttribute = document.CreateAttribute("carrier_name");
xmlAttribute.Value = shortName;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection0CarrierCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo carrier = @object.Carrier;
if (carrier != null)
{
string code = carrier.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("carrier_code");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WritePayerDirection0Name(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string name = @object.Name;
if (name != null)
{
var xmlAttribute = document.CreateAttribute("name");
xmlAttribute.Value = name;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WritePayerDirection0Code(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Payer @object)
{
string payerCode = @object.PayerCode;
if (payerCode != null)
{
var xmlAttribute = document.CreateAttribute("code");
xmlAttribute.Value = payerCode;
parent_node.Attributes.Append(xmlAttribute);
}
}

/// <summary>
/// Writes one CARGO element per cargo straight under parent_node, with no wrapping element. A null
/// Content, LoadingStructure or Cargos list writes nothing and raises no error.
/// </summary>
private void WriteCargos(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData @object)
{
var that = this;
LordaLia.WebOffice.Dom.Consignment content = @object.Content;
if (content != null)
{
LordaLia.WebOffice.Dom.LoadingStructure loadingStructure = content.LoadingStructure;
if (loadingStructure != null)
{
System.Collections.Generic.List<LordaLia.WebOffice.Dom.Cargo> cargos = loadingStructure.Cargos;
if (cargos != null)
{
// The count is read once before the loop, and cargos are written in list order, so output order
// matches list order. For example, a list of three cargos where the second has no filled fields
// produces two CARGO elements, because WriteCargo drops the empty one.
for (int i = 0, count = cargos.Count; i < count; i++)
{
LordaLia.WebOffice.Dom.Cargo item = cargos[i];
that.WriteCargo(document, parent_node, item);
}
}
}
}
}

/// <summary>
/// Builds one CARGO element from a cargo and its Danger data. Each field writer adds at most one
/// attribute, and the element is kept only if something was written.
/// </summary>
private void WriteCargo(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
var that = this;
var xmlElement = document.CreateElement("CARGO");
// The call order sets the attribute order of CARGO, so moving a call moves its attribute in the
// output.
that.WriteCargoIsCardAttached(document, xmlElement, @object);
that.WriteCargoDangerProperName(document, xmlElement, @object);
that.WriteCargoDangerPackGroup(document, xmlElement, @object);
that.WriteCargoDangerSigns(document, xmlElement, @object);
that.WriteCargoDangerCode(document, xmlElement, @object);
that.WriteCargoDangerText(document, xmlElement, @object);
that.WriteCargoInsuranceName(document, xmlElement, @object);
that.WriteCargoInsuranceCode(document, xmlElement, @object);
that.WriteCargoInsuranceDate(document, xmlElement, @object);
that.WriteCargoInsuranceContract(document, xmlElement, @object);
that.WriteCargoEmergencyCard(document, xmlElement, @object);
that.WriteCargoUNCode(document, xmlElement, @object);
that.WriteCargoDangerSubClass(document, xmlElement, @object);
that.WriteCargoDangerClass(document, xmlElement, @object);
that.WriteCargoDevicesCount(document, xmlElement, @object);
that.WriteCargoPacketCount(document, xmlElement, @object);
that.WriteCargoInPackets(document, xmlElement, @object);
that.WriteCargoDensity20Deg(document, xmlElement, @object);
that.WriteCargoBallast(document, xmlElement, @object);
that.WriteCargoWaterLevel(document, xmlElement, @object);
that.WriteCargoDensity(document, xmlElement, @object);
that.WriteCargoTemperature(document, xmlElement, @object);
that.WriteCargoSpecializationTankLevel(document, xmlElement, @object);
that.WriteCargoSpecializationSizeOverage(document, xmlElement, @object);
that.WriteCargoSpecializationSizeOverageCargo(document, xmlElement, @object);
that.WriteCargoSpecializationPackId(document, xmlElement, @object);
that.WriteCargoSpecializationNhmNameDe(document, xmlElement, @object);
that.WriteCargoSpecializationNhmName(document, xmlElement, @object);
that.WriteCargoSpecializationNhmId(document, xmlElement, @object);
that.WriteCargoSpecializationGngName(document, xmlElement, @object);
that.WriteCargoSpecializationGngId(document, xmlElement, @object);
that.WriteCargoSpecializationCgName(document, xmlElement, @object);
that.WriteCargoSpecializationCgId(document, xmlElement, @object);
that.WriteCargoCalculationalWeight(document, xmlElement, @object);
that.WriteCargoWeight(document, xmlElement, @object);
that.WriteCargoPlacesCount(document, xmlElement, @object);
// Same emptiness check as for PAYER: a cargo with no Danger and only null fields produces no CARGO
// element.
var attributes = xmlElement.Attributes;
if (attributes == null || attributes.Count == 0)
{
var childNodes = xmlElement.ChildNodes;
if (childNodes == null || childNodes.Count == 0)
{
var value = xmlElement.Value;
if (value == null || value.Length == 0)
{
return;
}
}
}
    parent_node.AppendChild(xmlElement);
}

private void WriteCargoDangerProperName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// All danger-derived attributes come from the cargo's Danger object. When Danger is null, each of
// these writers returns without adding anything, so the danger, insurance, crash card and UN code
// attributes all disappear together.
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string dangerProperName = danger.DangerProperName;
if (dangerProperName != null)
{
var xmlAttribute = document.CreateAttribute("danger_proper_name");
xmlAttribute.Value = dangerProperName;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerPackGroup(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string dangerPackGroup = danger.DangerPackGroup;
if (dangerPackGroup != null)
{
var xmlAttribute = document.CreateAttribute("danger_pack_group");
xmlAttribute.Value = dangerPackGroup;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerSigns(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string dangerSigns = danger.DangerSigns;
if (dangerSigns != null)
{
var xmlAttribute = document.CreateAttribute("danger_signs");
xmlAttribute.Value = dangerSigns;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string dangerCode = danger.DangerCode;
if (dangerCode != null)
{
var xmlAttribute = document.CreateAttribute("danger_code");
xmlAttribute.Value = dangerCode;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerText(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string dangerText = danger.DangerText;
if (dangerText != null)
{
var xmlAttribute = document.CreateAttribute("danger_text");
xmlAttribute.Value = dangerText;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoInsuranceName(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
// Insurance name and code need a third level, the InsuranceCompany on Danger. insur_date and
// insur_cont are read directly from Danger, so a contract date can be written without any
// insurance company.
LordaLia.WebOffice.Dom.Nsi.InsuranceCompany insuranceCompany = danger.InsuranceCompany;
if (insuranceCompany != null)
{
string name = insuranceCompany.Name;
if (name != null)
{
var xmlAttribute = document.CreateAttribute("insur_name");
xmlAttribute.Value = name;
parent_node.Attributes.Append(xmlAttribute);
}
}
}
}

private void WriteCargoInsuranceCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
LordaLia.WebOffice.Dom.Nsi.InsuranceCompany insuranceCompany = danger.InsuranceCompany;
if (insuranceCompany != null)
{
string code = insuranceCompany.Code;
if (code != null)
{
var xmlAttribute = document.CreateAttribute("insur_code");
xmlAttribute.Value = code;
parent_node.Attributes.Append(xmlAttribute);
}
}
}
}

private void WriteCargoInsuranceDate(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
// The insurance date is copied as text from Danger, with no parsing or reformatting.
string insuranceContractDate = danger.InsuranceContractDate;
if (insuranceContractDate != null)
{
var xmlAttribute = document.CreateAttribute("insur_date");
xmlAttribute.Value = insuranceContractDate;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoInsuranceContract(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string insuranceContractNumber = danger.InsuranceContractNumber;
if (insuranceContractNumber != null)
{
var xmlAttribute = document.CreateAttribute("insur_cont");
xmlAttribute.Value = insuranceContractNumber;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoEmergencyCard(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
// The emergency card number is written as crash_card, read directly from Danger like the other
// danger fields.
string emergencyCardNumber = danger.EmergencyCardNumber;
if (emergencyCardNumber != null)
{
var xmlAttribute = document.CreateAttribute("crash_card");
xmlAttribute.Value = emergencyCardNumber;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoUNCode(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
// The UN code is copied as the string held on Danger.
string uNCode = danger.UNCode;
if (uNCode != null)
{
var xmlAttribute = document.CreateAttribute("un_code");
xmlAttribute.Value = uNCode;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerSubClass(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
string subClass = danger.SubClass;
if (subClass != null)
{
var xmlAttribute = document.CreateAttribute("dang_subcls");
xmlAttribute.Value = subClass;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDangerClass(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
LordaLia.WebOffice.Dom.Danger danger = @object.Danger;
if (danger != null)
{
// Class_ supplies dang_cls and SubClass supplies dang_subcls. Each is checked independently, so
// either can appear without the other.
string class_ = danger.Class_;
if (class_ != null)
{
var xmlAttribute = document.CreateAttribute("dang_cls");
xmlAttribute.Value = class_;
parent_node.Attributes.Append(xmlAttribute);
}
}
}

private void WriteCargoDevicesCount(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// Counts are held as strings and copied unchanged, so no number formatting or range check happens
// here; an empty string still produces devices_count="".
string devicesCount = @object.DevicesCount;
if (devicesCount != null)
{
var xmlAttribute = document.CreateAttribute("devices_count");
xmlAttribute.Value = devicesCount;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoPacketCount(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
string packetCount = @object.PacketCount;
if (packetCount != null)
{
var xmlAttribute = document.CreateAttribute("packet_count");
xmlAttribute.Value = packetCount;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoDensity20Deg(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// Density at 20 degrees and plain density are separate string fields feeding separate attributes,
// density20deg here and density further down.
string density20Deg = @object.Density20Deg;
if (density20Deg != null)
{
var xmlAttribute = document.CreateAttribute("density20deg");
xmlAttribute.Value = density20Deg;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoBallast(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// Ballast is copied as text; only a null value leaves the attribute out.
string ballast = @object.Ballast;
if (ballast != null)
{
var xmlAttribute = document.CreateAttribute("ballast");
xmlAttribute.Value = ballast;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoWaterLevel(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// The water level string is written unchanged to the waterlevel attribute.
string waterLevel = @object.WaterLevel;
if (waterLevel != null)
{
var xmlAttribute = document.CreateAttribute("waterlevel");
xmlAttribute.Value = waterLevel;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoDensity(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
string density = @object.Density;
if (density != null)
{
var xmlAttribute = document.CreateAttribute("density");
xmlAttribute.Value = density;
parent_node.Attributes.Append(xmlAttribute);
}
}

private void WriteCargoTemperature(System.Xml.XmlDocument document, System.Xml.XmlElement parent_node, LordaLia.WebOffice.Dom.Cargo @object)
{
// The temperature is copied verbatim; no unit conversion or numeric check is applied before it
// reaches the attribute.
string temperature = @object.Temperature;
if (temperature != null)
{
var xmlAttribute = document.CreateAttribute("temperature");
xmlAttribute.Value = temperature;
parent_node.Attributes.Append(xmlAttribute);
}
}

}
}
