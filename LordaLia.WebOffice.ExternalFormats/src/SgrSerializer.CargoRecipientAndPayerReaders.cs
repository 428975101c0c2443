/*
 * Copies XML attributes from the element the XmlReader currently sits on into a consignment
 * document's recipient and payer objects, or into a standalone transit payer. Each method checks a
 * fixed list of attribute names and creates only the missing objects on the path to each target
 * property. It stores the attribute text (two values are converted first) and then moves the
 * reader back to the element. Objects that already exist are reused, so several of these readers
 * can fill the same Consignee or payer without replacing each other's work. Attributes that are
 * absent leave earlier values untouched.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        private void ReadAttributesOfCARGO_RECIPIENT(XmlReader reader, LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData @object)
        {
            // An element without attributes gives false here, and the reader never leaves the
            // element. That is why MoveToElement sits inside this block rather than after it.
            if (reader.HasAttributes)
            {
                // MoveToAttribute looks up the name, exactly and case-sensitively, among all
                // attributes of the owning element, even while the reader already sits on an
                // earlier attribute. So these checks work whatever the attribute order in the
                // document. On a miss the reader stays put and the property keeps its current
                // value.
                if (reader.MoveToAttribute("name_komp_recipient"))
                {
                    // Each guard creates a link only when it is null. Existing instances are kept,
                    // so values that another reader wrote earlier into the same Consignee survive.
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    // name_komp_recipient and strah_komp_recipient share one InsuranceCompany. The
                    // null check lets the second of them write into the instance the first created
                    // instead of replacing it.
                    if (@object.Content.Consignee.InsuranceCompany == null) @object.Content.Consignee.InsuranceCompany = new LordaLia.WebOffice.Dom.Nsi.InsuranceCompany();
                    // reader.Value is the attribute text after XML entity expansion. Nothing is
                    // trimmed or validated, and an empty attribute stores an empty string rather
                    // than null.
                    string dataValue = reader.Value;
                    @object.Content.Consignee.InsuranceCompany.Name = dataValue;
                }
                if (reader.MoveToAttribute("strah_komp_recipient"))
                {
                    // The guards are repeated in every branch rather than run once up front, so
                    // nothing is built for an element that has only unknown attributes.
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.InsuranceCompany == null) @object.Content.Consignee.InsuranceCompany = new LordaLia.WebOffice.Dom.Nsi.InsuranceCompany();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.InsuranceCompany.Code = dataValue;
                }
                if (reader.MoveToAttribute("date_strah_dog_recipient"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    // Dates are stored as raw strings, so whatever format the source uses passes
                    // through unchanged and no date parsing can fail here.
                    @object.Content.Consignee.InsuranceContractDate = dataValue;
                }
                if (reader.MoveToAttribute("nom_polis_recipient"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.InsuranceContractNumber = dataValue;
                }
                // warrant_type is the only integer attribute in this reader; every other value is
                // kept as text.
                if (reader.MoveToAttribute("warrant_type"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    int parsedValue;
                    // TryParse uses the current culture with integer style, so "3" and " 3 " give
                    // 3 and "-3" gives -3. Values such as "3.0", "abc", an empty string or one
                    // beyond Int32 range such as "3000000000" give null. A present but unparsable
                    // attribute therefore clears an earlier WarrantType rather than keeping it.
                    @object.Content.Consignee.WarrantType = dataValue != null && Int32.TryParse(dataValue, out parsedValue) ? new Int32?(parsedValue) : null;
                }
                if (reader.MoveToAttribute("create_date"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.FillDate = dataValue;
                }
                if (reader.MoveToAttribute("position"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Position = dataValue;
                }
                if (reader.MoveToAttribute("use_recipient_warrant"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    // Only the exact strings "0" and "1" map to false and true. Values such as
                    // "true", "yes", " 1" or an empty string all give null and overwrite any
                    // previous value. Equals resolves to the static object.Equals, which compares
                    // the strings by value.
                    @object.Content.Consignee.ByRecipientWarrant = dataValue != null && Equals("0", dataValue) ? new System.Nullable<bool>(false) : (dataValue != null && Equals("1", dataValue) ? new System.Nullable<bool>(true) : null);
                }
                // apartment, house, street and city each go to a separate Registration field. A
                // missing part leaves its field untouched, so a partial address can end up beside
                // parts set by an earlier read.
                if (reader.MoveToAttribute("apartment"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.RegistrationFlat = dataValue;
                }
                if (reader.MoveToAttribute("house"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.RegistrationHouse = dataValue;
                }
                if (reader.MoveToAttribute("street"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.RegistrationStreet = dataValue;
                }
                if (reader.MoveToAttribute("city"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.RegistrationPlace = dataValue;
                }
                // The generic "name" attribute goes to Consignee.Name here, while the payer
                // readers send the same attribute name to a Payer. The mapping depends only on
                // which reader the caller chooses for the element.
                if (reader.MoveToAttribute("name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Name = dataValue;
                }
                // Passport number and series arrive as separate attributes and are stored
                // separately, without being joined or checked against each other.
                if (reader.MoveToAttribute("passp_num"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.PassportNumber = dataValue;
                }
                if (reader.MoveToAttribute("passp_ser"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.PassportSeries = dataValue;
                }
                // warrant_date and warrant_num fill the LetterOfAttorney fields, while
                // warrant_type and use_recipient_warrant above fill other Consignee fields.
                if (reader.MoveToAttribute("warrant_date"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.LetterOfAttorneyDate = dataValue;
                }
                if (reader.MoveToAttribute("warrant_num"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.LetterOfAttorneyNumber = dataValue;
                }
                // Returns the reader from the last visited attribute to the element node. Without
                // this step, later element-level reads by the caller would start from an attribute
                // node instead.
                reader.MoveToElement();
            }
        }
        private void ReadAttributesOfPAYER(XmlReader reader, LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("adress"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    // DeparturePayerClient is a Payer, the same type the consignee and forwarding
                    // readers fill. The six attributes map onto the same Payer properties in all
                    // three readers; only the owning path differs.
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.DeparturePayerClient.Address = dataValue;
                }
                if (reader.MoveToAttribute("subcode"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.DeparturePayerClient.PayerExpediterSubcode = dataValue;
                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    // carrier_name and carrier_code both write into one CarrierSmgsInfo, created
                    // by whichever is found first and reused by the other. If neither is present,
                    // Carrier stays as it was, possibly null.
                    if (@object.Content.DeparturePayerClient.Carrier == null) @object.Content.DeparturePayerClient.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.DeparturePayerClient.Carrier.ShortName = dataValue;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    if (@object.Content.DeparturePayerClient.Carrier == null) @object.Content.DeparturePayerClient.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.DeparturePayerClient.Carrier.Code = dataValue;
                }
                if (reader.MoveToAttribute("name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    // name goes to the payer's Name and code goes to PayerCode, not to the
                    // carrier's fields, which have their own prefixed attributes.
                    @object.Content.DeparturePayerClient.Name = dataValue;
                }
                if (reader.MoveToAttribute("code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.DeparturePayerClient == null) @object.Content.DeparturePayerClient = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.DeparturePayerClient.PayerCode = dataValue;
                }
                // Moves back to the element, as in the recipient reader.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Uses the same six attributes as the PAYER reader but targets the Payer nested under
        /// Content.Consignee. Because an existing Consignee is reused, this reader and
        /// ReadAttributesOfCARGO_RECIPIENT can run on one document in either order and both sets of
        /// values land on the same Consignee.
        /// </summary>
        private void ReadAttributesOfConsigneePayer(XmlReader reader, LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("adress"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    // Three links are ensured here, Content, Consignee and its Payer; any that is
                    // already set is kept.
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.Address = dataValue;
                }
                if (reader.MoveToAttribute("subcode"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.PayerExpediterSubcode = dataValue;
                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    // This Carrier is created on the consignee's own payer path, separately from
                    // DeparturePayerClient.Carrier and ForwardingPayer.Carrier.
                    if (@object.Content.Consignee.Payer.Carrier == null) @object.Content.Consignee.Payer.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.Carrier.ShortName = dataValue;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    if (@object.Content.Consignee.Payer.Carrier == null) @object.Content.Consignee.Payer.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.Carrier.Code = dataValue;
                }
                if (reader.MoveToAttribute("name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.Name = dataValue;
                }
                if (reader.MoveToAttribute("code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.Consignee == null) @object.Content.Consignee = new LordaLia.WebOffice.Dom.Consignee();
                    if (@object.Content.Consignee.Payer == null) @object.Content.Consignee.Payer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.Consignee.Payer.PayerCode = dataValue;
                }
                // Moves back to the element so the caller reads on from the element node.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Fills Content.ForwardingPayer with the same attribute mapping as the PAYER reader. Each
        /// of the three payer readers lists its names on its own, so a mapping change in one is not
        /// reflected in the others.
        /// </summary>
        private void ReadAttributesOfForwardingPayer(XmlReader reader, LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("adress"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.Address = dataValue;
                }
                if (reader.MoveToAttribute("subcode"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.PayerExpediterSubcode = dataValue;
                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    // As in the other payer readers, the CarrierSmgsInfo is built only if a
                    // carrier attribute is present and is then shared by both carrier attributes.
                    if (@object.Content.ForwardingPayer.Carrier == null) @object.Content.ForwardingPayer.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.Carrier.ShortName = dataValue;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    if (@object.Content.ForwardingPayer.Carrier == null) @object.Content.ForwardingPayer.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.Carrier.Code = dataValue;
                }
                if (reader.MoveToAttribute("name"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.Name = dataValue;
                }
                if (reader.MoveToAttribute("code"))
                {
                    if (@object.Content == null) @object.Content = new LordaLia.WebOffice.Dom.Consignment();
                    if (@object.Content.ForwardingPayer == null) @object.Content.ForwardingPayer = new LordaLia.WebOffice.Dom.Payer();
                    string dataValue = reader.Value;
                    @object.Content.ForwardingPayer.PayerCode = dataValue;
                }
                // Moves back to the element before returning.
                reader.MoveToElement();
            }
        }
        private void ReadAttributesOfPAYER(XmlReader reader, LordaLia.WebOffice.Dom.TransitPayer @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("rw_id"))
                {
                    // RailwayAdministration and Currency are created only when their attribute is
                    // present, and they receive just a Code. Their other fields keep whatever the
                    // constructor set.
                    if (@object.RailwayAdministration == null) @object.RailwayAdministration = new LordaLia.WebOffice.Dom.Nsi.RailwayAdministration();
                    string dataValue = reader.Value;
                    @object.RailwayAdministration.Code = dataValue;
                }
                if (reader.MoveToAttribute("currency"))
                {
                    if (@object.Currency == null) @object.Currency = new LordaLia.WebOffice.Dom.Nsi.Currency();
                    string dataValue = reader.Value;
                    @object.Currency.Code = dataValue;
                }
                if (reader.MoveToAttribute("date_carrier_dog"))
                {
                    string dataValue = reader.Value;
                    // Plain string properties need no guard object. The value is stored as text,
                    // so contract dates are not parsed here either.
                    @object.CarrierContractDate = dataValue;
                }
                if (reader.MoveToAttribute("num_carrier_dog"))
                {
                    string dataValue = reader.Value;
                    @object.CarrierContractNumber = dataValue;
                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    // Carrier is shared by carrier_name and carrier_code in the same way as in the
                    // document payer readers.
                    if (@object.Carrier == null) @object.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Carrier.ShortName = dataValue;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    if (@object.Carrier == null) @object.Carrier = new LordaLia.WebOffice.Dom.Nsi.CarrierSmgsInfo();
                    string dataValue = reader.Value;
                    @object.Carrier.Code = dataValue;
                }
                if (reader.MoveToAttribute("name"))
                {
                    string dataValue = reader.Value;
                    @object.Name = dataValue;
                }
                if (reader.MoveToAttribute("code"))
                {
                    string dataValue = reader.Value;
                    @object.PayerCode = dataValue;
                }
                // Returns to the element. This runs only when the element had attributes, because
                // otherwise the reader never moved.
                reader.MoveToElement();
            }
        }
    }
}
