#region Using Directives

using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Core;
using System;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Globalization;

using EnumParsers = LordaLia.WebOffice.Dom.Nsi.EnumParsers;

#endregion

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// Copies the stamp attributes onto the stamp as raw strings with no validation; each
		/// property changes only when its attribute is present, so values already set on the object
		/// survive when the attribute is missing.
		/// </summary>
		private void ReadAttributesOfSHTEMPEL(XmlReader reader, Stamp @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("npp_gr")) // moves to the attribute "npp_gr"
				{
					string attributeValue = reader.Value;
                    @object.NumPP = attributeValue;
				}

				if (reader.MoveToAttribute("column_num")) // moves to the attribute "column_num"
				{
					string attributeValue = reader.Value;
					@object.ColumnNum = attributeValue;
				}

				if (reader.MoveToAttribute("info")) // moves to the attribute "info"
				{
					string attributeValue = reader.Value;
					@object.Text = attributeValue;
				}

				if (reader.MoveToAttribute("cod")) // moves to the attribute "cod"
				{
					string attributeValue = reader.Value;
					@object.Code = attributeValue;
				}

				// Returning to the element is required so the caller's next Read or ReadSubtree
				// starts from the element rather than from the last attribute visited.
				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Fills a delivery-date change from its attributes. Station, its railway and the carrier
		/// are created on first use, so an element with only "esr" still gets a Station while
		/// Carrier stays null; nothing is created when no related attribute appears.
		/// </summary>
		private void ReadAttributesOfPROLONGATION(XmlReader reader, DeliveryDateChange @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("rw_smgs")) // moves to the attribute "rw_smgs"
				{
					// Station is fetched again in each branch instead of once, so whichever of
					// "rw_smgs", "esr_name" or "esr" comes first creates it and the others reuse
					// that same instance.
					Station station108 = @object.Station;
					if (station108 == null)
					{
						station108 = new Station();
						@object.Station = station108;
					}

					RailwaySmgs railwaySmgs108 = station108.RailwaySmgs;
					if (railwaySmgs108 == null)
					{
						railwaySmgs108 = new RailwaySmgs();
						station108.RailwaySmgs = railwaySmgs108;
					}

					string attributeValue = reader.Value;
					railwaySmgs108.Code = attributeValue;
				}

				if (reader.MoveToAttribute("esr_name")) // moves to the attribute "esr_name"
				{
					Station station109 = @object.Station;
					if (station109 == null)
					{
						station109 = new Station();
						@object.Station = station109;
					}

					string attributeValue = reader.Value;
					station109.Name = attributeValue;
				}

				if (reader.MoveToAttribute("esr")) // moves to the attribute "esr"
				{
					Station station110 = @object.Station;
					if (station110 == null)
					{
						station110 = new Station();
						@object.Station = station110;
					}

					string attributeValue = reader.Value;
					station110.EsrCode = attributeValue;
				}

				if (reader.MoveToAttribute("carrier_name")) // moves to the attribute "carrier_name"
				{
					CarrierSmgsInfo carrierSmgsInfo99 = @object.Carrier;
					if (carrierSmgsInfo99 == null)
					{
						carrierSmgsInfo99 = new CarrierSmgsInfo();
						@object.Carrier = carrierSmgsInfo99;
					}

					string attributeValue = reader.Value;
					carrierSmgsInfo99.ShortName = attributeValue;
				}

				if (reader.MoveToAttribute("carrier_code")) // moves to the attribute "carrier_code"
				{
					CarrierSmgsInfo carrierSmgsInfo100 = @object.Carrier;
					if (carrierSmgsInfo100 == null)
					{
						carrierSmgsInfo100 = new CarrierSmgsInfo();
						@object.Carrier = carrierSmgsInfo100;
					}

					string attributeValue = reader.Value;
					carrierSmgsInfo100.Code = attributeValue;
				}

				if (reader.MoveToAttribute("place")) // moves to the attribute "place"
				{
					string attributeValue = reader.Value;
					@object.Place = attributeValue;
				}

				if (reader.MoveToAttribute("date_to")) // moves to the attribute "date_to"
				{
					string attributeValue = reader.Value;
					// Dates are kept as the raw attribute text; no format is checked here, so an
					// unparsable date passes through unchanged.
					@object.EndDateTime = attributeValue;
				}

				if (reader.MoveToAttribute("date_from")) // moves to the attribute "date_from"
				{
					string attributeValue = reader.Value;
					@object.StartDateTime = attributeValue;
				}

				if (reader.MoveToAttribute("param_de")) // moves to the attribute "param_de"
				{
					string attributeValue = reader.Value;
					// "param_de" and "param" fill separate properties, so a German text and a
					// general text can coexist on the same object.
					@object.GermanReason = attributeValue;
				}

				if (reader.MoveToAttribute("param")) // moves to the attribute "param"
				{
					string attributeValue = reader.Value;
					@object.Reason = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					// The code goes into a lazily created DeliveryDateChangeInfo rather than onto
					// the change itself; an existing info object is reused and only its Code is
					// overwritten.
					DeliveryDateChangeInfo deliveryDateChangeInfo80 = @object.DeliveryDateChangeInfo;
					if (deliveryDateChangeInfo80 == null)
					{
						deliveryDateChangeInfo80 = new DeliveryDateChangeInfo();
						@object.DeliveryDateChangeInfo = deliveryDateChangeInfo80;
					}

					string attributeValue = reader.Value;
					deliveryDateChangeInfo80.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Overload for the other delivery-date change type. It reads "user_reason_name" into
		/// Reason and has no place or German-reason attributes, so those properties are not touched
		/// by this reader.
		/// </summary>
		private void ReadAttributesOfPROLONGATION(XmlReader reader, DeliveryDateChangeSmgs @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("rw_smgs")) // moves to the attribute "rw_smgs"
				{
					Station station111 = @object.Station;
					if (station111 == null)
					{
						station111 = new Station();
						@object.Station = station111;
					}

					RailwaySmgs railwaySmgs111 = station111.RailwaySmgs;
					if (railwaySmgs111 == null)
					{
						railwaySmgs111 = new RailwaySmgs();
						station111.RailwaySmgs = railwaySmgs111;
					}

					string attributeValue = reader.Value;
					railwaySmgs111.Code = attributeValue;
				}

				if (reader.MoveToAttribute("esr_name")) // moves to the attribute "esr_name"
				{
					Station station112 = @object.Station;
					if (station112 == null)
					{
						station112 = new Station();
						@object.Station = station112;
					}

					string attributeValue = reader.Value;
					station112.Name = attributeValue;
				}

				if (reader.MoveToAttribute("esr")) // moves to the attribute "esr"
				{
					Station station113 = @object.Station;
					if (station113 == null)
					{
						station113 = new Station();
						@object.Station = station113;
					}

					string attributeValue = reader.Value;
					station113.EsrCode = attributeValue;
				}

				if (reader.MoveToAttribute("carrier_name")) // moves to the attribute "carrier_name"
				{
					CarrierSmgsInfo carrierSmgsInfo101 = @object.Carrier;
					if (carrierSmgsInfo101 == null)
					{
						carrierSmgsInfo101 = new CarrierSmgsInfo();
						@object.Carrier = carrierSmgsInfo101;
					}

					string attributeValue = reader.Value;
					carrierSmgsInfo101.ShortName = attributeValue;
				}

				if (reader.MoveToAttribute("carrier_code")) // moves to the attribute "carrier_code"
				{
					CarrierSmgsInfo carrierSmgsInfo102 = @object.Carrier;
					if (carrierSmgsInfo102 == null)
					{
						carrierSmgsInfo102 = new CarrierSmgsInfo();
						@object.Carrier = carrierSmgsInfo102;
					}

					string attributeValue = reader.Value;
					carrierSmgsInfo102.Code = attributeValue;
				}

				if (reader.MoveToAttribute("date_to")) // moves to the attribute "date_to"
				{
					string attributeValue = reader.Value;
					@object.EndDateTime = attributeValue;
				}

				if (reader.MoveToAttribute("date_from")) // moves to the attribute "date_from"
				{
					string attributeValue = reader.Value;
					@object.StartDateTime = attributeValue;
				}

				if (reader.MoveToAttribute("user_reason_name")) // moves to the attribute "user_reason_name"
				{
					string attributeValue = reader.Value;
					@object.Reason = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					DeliveryDateChangeInfo deliveryDateChangeInfo81 = @object.DeliveryDateChangeInfo;
					if (deliveryDateChangeInfo81 == null)
					{
						deliveryDateChangeInfo81 = new DeliveryDateChangeInfo();
						@object.DeliveryDateChangeInfo = deliveryDateChangeInfo81;
					}

					string attributeValue = reader.Value;
					deliveryDateChangeInfo81.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Fills an accompanying-document entry. The railway object is created only when "rw_smgs"
		/// is present; the other attributes are stored as given.
		/// </summary>
		private void ReadAttributesOfSENDER_DOC(XmlReader reader, CoverDocInfo @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("rw_smgs")) // moves to the attribute "rw_smgs"
				{
					RailwaySmgs railwaySmgs112 = @object.RailwaySmgs;
					if (railwaySmgs112 == null)
					{
						railwaySmgs112 = new RailwaySmgs();
						@object.RailwaySmgs = railwaySmgs112;
					}

					string attributeValue = reader.Value;
					railwaySmgs112.Code = attributeValue;
				}

				if (reader.MoveToAttribute("doc_count")) // moves to the attribute "doc_count"
				{
					string attributeValue = reader.Value;
					// A present but unparsable or out-of-range count (e.g. "-1", "3.5",
					// "4294967296") sets Count to null rather than failing; an absent attribute
					// leaves Count untouched. The null check never fires, since reader.Value on a
					// found attribute is a string.
					@object.Count = attributeValue == null ? (uint?)null : uint.TryParse(attributeValue, out uint value) ? value : default(uint?);
				}

				if (reader.MoveToAttribute("description")) // moves to the attribute "description"
				{
					string attributeValue = reader.Value;
					@object.Description = attributeValue;
				}

				if (reader.MoveToAttribute("doc_type_name")) // moves to the attribute "doc_type_name"
				{
					string attributeValue = reader.Value;
					@object.TypeName = attributeValue;
				}

				if (reader.MoveToAttribute("doc_type")) // moves to the attribute "doc_type"
				{
					string attributeValue = reader.Value;
					@object.TypeCode = attributeValue;
				}

				if (reader.MoveToAttribute("doc_date")) // moves to the attribute "doc_date"
				{
					string attributeValue = reader.Value;
					// Date and number stay as text, so comparison or validation must happen
					// wherever the document is used.
					@object.RegistrationDate = attributeValue;
				}

				if (reader.MoveToAttribute("doc_num")) // moves to the attribute "doc_num"
				{
					string attributeValue = reader.Value;
					@object.RegistrationNumber = attributeValue;
				}

				if (reader.MoveToAttribute("id")) // moves to the attribute "id"
				{
					string attributeValue = reader.Value;
					@object.Id = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads a commercial condition; the condition code goes into a lazily created
		/// CommercialConditionInfo so the texts can exist without it.
		/// </summary>
		private void ReadAttributesOfCOMMERCIAL_CONDITION(XmlReader reader, CommercialCondition @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("param_de")) // moves to the attribute "param_de"
				{
					string attributeValue = reader.Value;
					@object.GermanText = attributeValue;
				}

				if (reader.MoveToAttribute("param")) // moves to the attribute "param"
				{
					string attributeValue = reader.Value;
					@object.Text = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					CommercialConditionInfo commercialConditionInfo3 = @object.CommercialConditionInfo;
					if (commercialConditionInfo3 == null)
					{
						commercialConditionInfo3 = new CommercialConditionInfo();
						@object.CommercialConditionInfo = commercialConditionInfo3;
					}

					string attributeValue = reader.Value;
					commercialConditionInfo3.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Same layout as the commercial condition reader, with the code going into a lazily
		/// created CarrierStatementInfo.
		/// </summary>
		private void ReadAttributesOfRW_STATEMENT(XmlReader reader, CarrierStatement @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("param_de")) // moves to the attribute "param_de"
				{
					string attributeValue = reader.Value;
					@object.GermanText = attributeValue;
				}

				if (reader.MoveToAttribute("param")) // moves to the attribute "param"
				{
					string attributeValue = reader.Value;
					@object.Text = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					CarrierStatementInfo carrierStatementInfo4 = @object.CarrierStatementInfo;
					if (carrierStatementInfo4 == null)
					{
						carrierStatementInfo4 = new CarrierStatementInfo();
						@object.CarrierStatementInfo = carrierStatementInfo4;
					}

					string attributeValue = reader.Value;
					carrierStatementInfo4.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Same layout as the carrier statement reader, with the code going into a lazily created
		/// SenderStatementInfo.
		/// </summary>
		private void ReadAttributesOfSENDER_STATEMENT(XmlReader reader, SenderStatement @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("param_de")) // moves to the attribute "param_de"
				{
					string attributeValue = reader.Value;
					@object.GermanText = attributeValue;
				}

				if (reader.MoveToAttribute("param")) // moves to the attribute "param"
				{
					string attributeValue = reader.Value;
					@object.Text = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					SenderStatementInfo senderStatementInfo3 = @object.SenderStatementInfo;
					if (senderStatementInfo3 == null)
					{
						senderStatementInfo3 = new SenderStatementInfo();
						@object.SenderStatementInfo = senderStatementInfo3;
					}

					string attributeValue = reader.Value;
					senderStatementInfo3.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// The scrap-metal attributes are stored into the scrap fields, not into the passed object;
		/// Deserialize copies them onto every cargo afterwards.
		/// </summary>
		private void ReadAttributesOfSPECIAL_COND(XmlReader reader, ConsignmentDocumentData @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("scrap_metal_owner")) // moves to the attribute "scrap_metal_owner"
				{
					scrapOwnerInGeneralList = reader.Value;
				}

				if (reader.MoveToAttribute("scrap_metal_name")) // moves to the attribute "scrap_metal_name"
				{
					scrapTypeInList = reader.Value;
				}

				if (reader.MoveToAttribute("scrap_metal_code")) // moves to the attribute "scrap_metal_code"
				{
					scrapTypeInGeneralList = reader.Value;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads a special condition whose "val" becomes Parameter; both values are kept as text.
		/// </summary>
		private void ReadAttributesOfSPECIAL_COND(XmlReader reader, SpecialCondition @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("val")) // moves to the attribute "val"
				{
					string attributeValue = reader.Value;
					@object.Parameter = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					string attributeValue = reader.Value;
					@object.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads a tariff document record. "nds" and "sum" are parsed as decimals; type, series,
		/// number and code stay as text.
		/// </summary>
		private void ReadAttributesOfGU57(XmlReader reader, Gu57 @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("type")) // moves to the attribute "type"
				{
					string attributeValue = reader.Value;
					@object.Type = attributeValue;
				}

				if (reader.MoveToAttribute("nds")) // moves to the attribute "nds"
				{
					string attributeValue = reader.Value;
					// Parsed with NumberStyles.Currency and the invariant culture, so "1,234.50"
					// gives 1234.50 and "(5)" gives -5, while "1234,50" fails; any unparsable text
					// sets VAT to null instead of throwing.
					@object.VAT = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("sum")) // moves to the attribute "sum"
				{
					string attributeValue = reader.Value;
					@object.Amount = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("series")) // moves to the attribute "series"
				{
					string attributeValue = reader.Value;
					@object.Series = attributeValue;
				}

				if (reader.MoveToAttribute("num")) // moves to the attribute "num"
				{
					string attributeValue = reader.Value;
					@object.Number = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					string attributeValue = reader.Value;
					@object.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads the same attributes with the same parsing as ReadAttributesOfGU57, so a change to
		/// one reader has to be made in the other as well to keep imports consistent.
		/// </summary>
		private void ReadGu57Attributes(XmlReader reader, Gu57 @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("type")) // moves to the attribute "type"
				{
					string attributeValue = reader.Value;
					@object.Type = attributeValue;
				}

				if (reader.MoveToAttribute("nds")) // moves to the attribute "nds"
				{
					string attributeValue = reader.Value;
					@object.VAT = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("sum")) // moves to the attribute "sum"
				{
					string attributeValue = reader.Value;
					@object.Amount = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("series")) // moves to the attribute "series"
				{
					string attributeValue = reader.Value;
					@object.Series = attributeValue;
				}

				if (reader.MoveToAttribute("num")) // moves to the attribute "num"
				{
					string attributeValue = reader.Value;
					@object.Number = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					string attributeValue = reader.Value;
					@object.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads a payment. Currency and PaymentInfo are created only when "currency" or "code"
		/// appears, so a payment without them keeps those properties null.
		/// </summary>
		private void ReadAttributesOfPAYMENT(XmlReader reader, Payment @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("sum")) // moves to the attribute "sum"
				{
					string attributeValue = reader.Value;
					// Same parsing rules as in the stamp and tariff readers: invariant culture
					// with currency style, so "12.30" gives 12.30 and text such as "abc" clears
					// Amount to null rather than keeping an earlier value.
					@object.Amount = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("nds")) // moves to the attribute "nds"
				{
					string attributeValue = reader.Value;
					@object.VAT = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("currency")) // moves to the attribute "currency"
				{
					Currency currency3 = @object.Currency;
					if (currency3 == null)
					{
						currency3 = new Currency();
						@object.Currency = currency3;
					}

					string attributeValue = reader.Value;
					currency3.Code = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					PaymentInfo paymentInfo3 = @object.PaymentInfo;
					if (paymentInfo3 == null)
					{
						paymentInfo3 = new PaymentInfo();
						@object.PaymentInfo = paymentInfo3;
					}

					string attributeValue = reader.Value;
					// The payment code is stored as SgrCode, separate from any other code the
					// PaymentInfo may hold.
					paymentInfo3.SgrCode = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Reads the same attributes with the same parsing and lazy creation as
		/// ReadAttributesOfPAYMENT, so both readers have to be changed together.
		/// </summary>
		private void ReadPaymentAttributes(XmlReader reader, Payment @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("sum")) // moves to the attribute "sum"
				{
					string attributeValue = reader.Value;
					@object.Amount = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("nds")) // moves to the attribute "nds"
				{
					string attributeValue = reader.Value;
					@object.VAT = attributeValue == null ? (decimal?)null : decimal.TryParse(attributeValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal value) ? value : default(decimal?);
				}

				if (reader.MoveToAttribute("currency")) // moves to the attribute "currency"
				{
					Currency currency4 = @object.Currency;
					if (currency4 == null)
					{
						currency4 = new Currency();
						@object.Currency = currency4;
					}

					string attributeValue = reader.Value;
					currency4.Code = attributeValue;
				}

				if (reader.MoveToAttribute("code")) // moves to the attribute "code"
				{
					PaymentInfo paymentInfo4 = @object.PaymentInfo;
					if (paymentInfo4 == null)
					{
						paymentInfo4 = new PaymentInfo();
						@object.PaymentInfo = paymentInfo4;
					}

					string attributeValue = reader.Value;
					paymentInfo4.SgrCode = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}

		/// <summary>
		/// Fills tariff data under Content.PayInfo of the document, creating Consignment and
		/// PayInfo on the first tariff attribute found; with no such attribute the document's
		/// Content is left as it was.
		/// </summary>
		private void ReadAttributesOfPAY_INFO(XmlReader reader, ConsignmentDocumentData @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("tariff_code")) // moves to the attribute "tariff_code"
				{
					// Each branch repeats the null check because any subset of attributes may
					// appear; the first present one builds the chain and later ones find it in
					// place.
					Consignment consignment = @object.Content;
					if (consignment == null)
					{
						consignment = new Consignment();
						@object.Content = consignment;
					}

					PayInfo payInfo = consignment.PayInfo;
					if (payInfo == null)
					{
						payInfo = new PayInfo();
						consignment.PayInfo = payInfo;
					}

					string attributeValue = reader.Value;
					payInfo.ExceptionalTariffCode = attributeValue;
				}

				if (reader.MoveToAttribute("distance")) // moves to the attribute "distance"
				{
					Consignment consignment2 = @object.Content;
					if (consignment2 == null)
					{
						consignment2 = new Consignment();
						@object.Content = consignment2;
					}

					PayInfo payInfo2 = consignment2.PayInfo;
					if (payInfo2 == null)
					{
						payInfo2 = new PayInfo();
						consignment2.PayInfo = payInfo2;
					}

					string attributeValue = reader.Value;
					payInfo2.TariffDistance = attributeValue;
				}

				if (reader.MoveToAttribute("carry_sch")) // moves to the attribute "carry_sch"
				{
					Consignment consignment3 = @object.Content;
					if (consignment3 == null)
					{
						consignment3 = new Consignment();
						@object.Content = consignment3;
					}

					PayInfo payInfo3 = consignment3.PayInfo;
					if (payInfo3 == null)
					{
						payInfo3 = new PayInfo();
						consignment3.PayInfo = payInfo3;
					}

					string attributeValue = reader.Value;
					payInfo3.TariffScheme = attributeValue;
				}

				if (reader.MoveToAttribute("calc_reason")) // moves to the attribute "calc_reason"
				{
					Consignment consignment4 = @object.Content;
					if (consignment4 == null)
					{
						consignment4 = new Consignment();
						@object.Content = consignment4;
					}

					PayInfo payInfo4 = consignment4.PayInfo;
					if (payInfo4 == null)
					{
						payInfo4 = new PayInfo();
						consignment4.PayInfo = payInfo4;
					}

					string attributeValue = reader.Value;
					payInfo4.ReckoningReason = attributeValue;
				}

				if (reader.MoveToAttribute("pay_type_old")) // moves to the attribute "pay_type_old"
				{
					Consignment consignment5 = @object.Content;
					if (consignment5 == null)
					{
						consignment5 = new Consignment();
						@object.Content = consignment5;
					}

					PayInfo payInfo5 = consignment5.PayInfo;
					if (payInfo5 == null)
					{
						payInfo5 = new PayInfo();
						consignment5.PayInfo = payInfo5;
					}

					// Both "pay_type_old" and "pay_type" write to one shared
					// TariffKindPaymentInfo, into CodeOld and Code respectively, so either
					// attribute alone still creates the object.
					TariffKindPaymentInfo tariffKindPaymentInfo = payInfo5.TariffKindPaymentInfo;
					if (tariffKindPaymentInfo == null)
					{
						tariffKindPaymentInfo = new TariffKindPaymentInfo();
						payInfo5.TariffKindPaymentInfo = tariffKindPaymentInfo;
					}

					string attributeValue = reader.Value;
					tariffKindPaymentInfo.CodeOld = attributeValue;
				}

				if (reader.MoveToAttribute("pay_type")) // moves to the attribute "pay_type"
				{
					Consignment consignment6 = @object.Content;
					if (consignment6 == null)
					{
						consignment6 = new Consignment();
						@object.Content = consignment6;
					}

					PayInfo payInfo6 = consignment6.PayInfo;
					if (payInfo6 == null)
					{
						payInfo6 = new PayInfo();
						consignment6.PayInfo = payInfo6;
					}

					TariffKindPaymentInfo tariffKindPaymentInfo2 = payInfo6.TariffKindPaymentInfo;
					if (tariffKindPaymentInfo2 == null)
					{
						tariffKindPaymentInfo2 = new TariffKindPaymentInfo();
						payInfo6.TariffKindPaymentInfo = tariffKindPaymentInfo2;
					}

					string attributeValue = reader.Value;
					tariffKindPaymentInfo2.Code = attributeValue;
				}

				reader.MoveToElement(); // moves back to the element containing the attributes
			}
		}
	}
}
