/*
 * Copies the attributes of one CIM_INFO XML element into the CimInfo part of a consignment
 * document, creating each intermediate object the first time it is needed. A single method checks
 * a fixed list of attribute names with XmlReader.MoveToAttribute. For each attribute that is
 * present, it walks @object.Content, then CimInfo, then any nested Station, Carrier, Currency or
 * similar holder, creating and attaching whatever is null, and then stores the value. Each block
 * re-reads these holders from the object graph rather than from locals, so values from different
 * attributes land on the same shared instances. Text is stored as read, while flags, integers and
 * amounts are parsed, and unparsable text becomes null; at the end the reader is put back on the
 * element node.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
		private void ReadAttributesOfCIM_INFO(XmlReader reader, Dom.Core.ConsignmentDocumentData @object)
		{
			// HasAttributes guards the whole body, so the closing MoveToElement only runs when the
			// reader may have moved onto an attribute; without attributes the reader never leaves
			// the element.
			if (reader.HasAttributes)
			{
				// MoveToAttribute by name searches all of the element's attributes wherever the
				// reader currently sits. The checks therefore work one after another, and the
				// attribute order in the XML has no effect. A miss returns false and leaves the
				// reader where it was.
				if (reader.MoveToAttribute("export_mark"))
				{
					// Content is read from @object every time instead of being kept in a local
					// across blocks. The first block that runs creates the Consignment, and every
					// later block finds and reuses it. The same get-or-create pattern repeats
					// below for CimInfo and each nested holder.
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					// If Content already held a Consignment with a CimInfo, values are written
					// into those existing objects. Attributes absent from this element leave
					// earlier property values untouched.
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					string attributeValue = reader.Value;
					// Only the exact strings "0" and "1" become false and true. Anything else,
					// such as "true", "yes", " 1" or an empty string, yields null. That null still
					// overwrites ExportMark, because the assignment below runs whenever the
					// attribute exists.
					bool? attributeValueOfProperty_ExportMark = (null == @attributeValue) ? null : (
						"0".Equals(@attributeValue) ? false :
						"1".Equals(@attributeValue) ? true : default(bool?)
					);
					@cimInfo.ExportMark = @attributeValueOfProperty_ExportMark;
				}

				if (reader.MoveToAttribute("mrn_condition"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					string attributeValue = reader.Value;
					// int.TryParse here uses the default integer style and the current culture.
					// "12" gives 12. "12.5", "abc", an empty string or a value beyond int range
					// such as "3000000000" all leave the result null, which then replaces any
					// previous TermsOfDeclaration.
					int? attributeValueOfProperty_TermsOfDeclaration = default(int?);
					int attributeIntValueOfProperty_TermsOfDeclaration;
					// A missing value and a value that fails to parse both end as null; the two
					// cases cannot be told apart afterwards.
					if (null != @attributeValue && int.TryParse(@attributeValue, out @attributeIntValueOfProperty_TermsOfDeclaration))
					{
						attributeValueOfProperty_TermsOfDeclaration = @attributeIntValueOfProperty_TermsOfDeclaration;
					}
					@cimInfo.TermsOfDeclaration = attributeValueOfProperty_TermsOfDeclaration;
				}

				// The mapping from attribute to property is fixed here: mrn_code fills
				// IdentificationCustomsNumber, arc_code fills TaxAdministrativeCodeARC and
				// sender_note fills NotesForReciever. All three are stored as unparsed strings.
				if (reader.MoveToAttribute("mrn_code"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					// Plain string attributes are copied verbatim, with no trimming and no length
					// check. An empty attribute stores an empty string rather than null.
					string attributeValue = reader.Value;
					string attributeValueOfProperty_IdentificationCustomsNumber =
					@attributeValue;
					@cimInfo.IdentificationCustomsNumber = attributeValueOfProperty_IdentificationCustomsNumber;
				}

				if (reader.MoveToAttribute("arc_code"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_TaxAdministrativeCodeARC =
					@attributeValue;
					@cimInfo.TaxAdministrativeCodeARC = attributeValueOfProperty_TaxAdministrativeCodeARC;
				}

				if (reader.MoveToAttribute("sender_note"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_NotesForReciever =
					@attributeValue;
					@cimInfo.NotesForReciever = attributeValueOfProperty_NotesForReciever;
				}

				// Arrival carrier 4 is checked first, but order does not matter because each
				// number has its own property. A document carrying only arr_agent_code_1 leaves
				// ArrivalCarrier2 to ArrivalCarrier4 untouched rather than filling them with empty
				// Carriers.
				if (reader.MoveToAttribute("arr_agent_code_4"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// Each numbered arrival agent gets its own Carrier object under its own
					// property. Only that Carrier's Name is set, from the attribute text, even
					// though the attribute name mentions a code.
					Carrier carrier = cimInfo.ArrivalCarrier4;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ArrivalCarrier4 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("arr_agent_code_3"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.ArrivalCarrier3;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ArrivalCarrier3 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("arr_agent_code_2"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.ArrivalCarrier2;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ArrivalCarrier2 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("arr_agent_code_1"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.ArrivalCarrier1;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ArrivalCarrier1 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("dep_agent_code_4"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// The departure agents follow the same scheme as the arrival agents above.
					// Each numbered attribute fills the Name of its own DepartureCarrier property,
					// and a Carrier is only created for numbers that actually appear.
					Carrier carrier = cimInfo.DepartureCarrier4;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.DepartureCarrier4 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("dep_agent_code_3"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.DepartureCarrier3;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.DepartureCarrier3 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("dep_agent_code_2"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.DepartureCarrier2;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.DepartureCarrier2 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("dep_agent_code_1"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.DepartureCarrier1;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.DepartureCarrier1 = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("route_info"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					// The route and German weight texts sit directly on CimInfo, so these blocks
					// need only the Consignment and CimInfo holders.
					string attributeValue = reader.Value;
					string attributeValueOfProperty_RouteInfoText =
					@attributeValue;
					@cimInfo.RouteInfoText = attributeValueOfProperty_RouteInfoText;
				}

				if (reader.MoveToAttribute("weight_name_de"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_GermanWeightText =
					@attributeValue;
					@cimInfo.GermanWeightText = attributeValueOfProperty_GermanWeightText;
				}

				if (reader.MoveToAttribute("place_transhipment_rw"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// This attribute and the four that follow all share one Station instance under
					// TranshipmentStation. The first one present creates it, and the rest fill
					// further fields on it. This one goes a level deeper and writes the Code of
					// the station's RailwayAdministration, creating that holder too if needed.
					Station station = cimInfo.TranshipmentStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.TranshipmentStation = @station;
					}
					RailwayAdministration railwayAdministration = station.RailwayAdministration;
					if (null == railwayAdministration)
					{
						@railwayAdministration = new RailwayAdministration();
						@station.RailwayAdministration = @railwayAdministration;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@railwayAdministration.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("place_transhipment_name_en"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// Reuses the TranshipmentStation that place_transhipment_rw may have created.
					// If that attribute was absent, this block creates the Station itself and
					// leaves its RailwayAdministration null.
					Station station = cimInfo.TranshipmentStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.TranshipmentStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EnglishName =
					@attributeValue;
					@station.EnglishName = attributeValueOfProperty_EnglishName;
				}

				// Each language variant has its own property on the same Station, and none falls
				// back to another. A missing English name is not filled from the German or plain
				// name.
				if (reader.MoveToAttribute("place_transhipment_name_de"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.TranshipmentStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.TranshipmentStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_GermanName =
					@attributeValue;
					@station.GermanName = attributeValueOfProperty_GermanName;
				}

				if (reader.MoveToAttribute("place_transhipment_name"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.TranshipmentStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.TranshipmentStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@station.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("place_transhipment_stn"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.TranshipmentStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.TranshipmentStation = @station;
					}

					string attributeValue = reader.Value;
					// The station code is stored in EsrCode as text, so leading zeros and any
					// non-digit characters are kept exactly as written.
					string attributeValueOfProperty_EsrCode =
					@attributeValue;
					@station.EsrCode = attributeValueOfProperty_EsrCode;
				}

				if (reader.MoveToAttribute("place_rw_smgs_from"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// The receiving station has two separate code holders. place_rw_smgs_from
					// writes RailwaySmgs.Code, while place_rw_from below writes
					// RailwayAdministration.Code on the same Station. Both can be set together
					// without one replacing the other.
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}
					RailwaySmgs railwaySmgs = station.RailwaySmgs;
					if (null == railwaySmgs)
					{
						@railwaySmgs = new RailwaySmgs();
						@station.RailwaySmgs = @railwaySmgs;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@railwaySmgs.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("place_rw_from"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}
					RailwayAdministration railwayAdministration = station.RailwayAdministration;
					if (null == railwayAdministration)
					{
						@railwayAdministration = new RailwayAdministration();
						@station.RailwayAdministration = @railwayAdministration;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@railwayAdministration.Code = attributeValueOfProperty_Code;
				}

				// The English, German and plain names of the receiving station go to EnglishName,
				// GermanName and Name of ReceivePlaceStation. Each is set independently, and an
				// absent attribute leaves its field unchanged.
				if (reader.MoveToAttribute("place_name_from_en"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EnglishName =
					@attributeValue;
					@station.EnglishName = attributeValueOfProperty_EnglishName;
				}

				if (reader.MoveToAttribute("place_name_from_de"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_GermanName =
					@attributeValue;
					@station.GermanName = attributeValueOfProperty_GermanName;
				}

				if (reader.MoveToAttribute("place_name_from"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@station.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("place_from"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// place_from fills EsrCode of the same ReceivePlaceStation used by the name
					// attributes above. A full set of "from" attributes therefore produces one
					// Station holding two railway codes, three names and the station code.
					Station station = cimInfo.ReceivePlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.ReceivePlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EsrCode =
					@attributeValue;
					@station.EsrCode = attributeValueOfProperty_EsrCode;
				}

				if (reader.MoveToAttribute("place_rw_to"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// The "to" attributes mirror the "from" group but target DeliveryPlaceStation,
					// and this one writes its RailwayAdministration.Code. No SMGS attribute exists
					// for the delivery station in this list, so its RailwaySmgs is never created
					// here.
					Station station = cimInfo.DeliveryPlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.DeliveryPlaceStation = @station;
					}
					RailwayAdministration railwayAdministration = station.RailwayAdministration;
					if (null == railwayAdministration)
					{
						@railwayAdministration = new RailwayAdministration();
						@station.RailwayAdministration = @railwayAdministration;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@railwayAdministration.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("place_name_to_en"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// As with the receiving station, the delivery-station name attributes each
					// fill one field of the shared DeliveryPlaceStation, whichever of them arrives
					// first creating it.
					Station station = cimInfo.DeliveryPlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.DeliveryPlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EnglishName =
					@attributeValue;
					@station.EnglishName = attributeValueOfProperty_EnglishName;
				}

				if (reader.MoveToAttribute("place_name_to_de"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.DeliveryPlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.DeliveryPlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_GermanName =
					@attributeValue;
					@station.GermanName = attributeValueOfProperty_GermanName;
				}

				if (reader.MoveToAttribute("place_name_to"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.DeliveryPlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.DeliveryPlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@station.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("place_to"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// place_to sets EsrCode on the delivery station, the counterpart of place_from
					// for the receiving station.
					Station station = cimInfo.DeliveryPlaceStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.DeliveryPlaceStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EsrCode =
					@attributeValue;
					@station.EsrCode = attributeValueOfProperty_EsrCode;
				}

				if (reader.MoveToAttribute("primary_agent"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// primary_agent and responsible_person both write into the single
					// ContractualCarrier. The first sets Name, the second sets Code, and whichever
					// block runs first creates the Carrier.
					Carrier carrier = cimInfo.ContractualCarrier;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ContractualCarrier = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@carrier.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("responsible_person"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Carrier carrier = cimInfo.ContractualCarrier;
					if (null == carrier)
					{
						@carrier = new Carrier();
						@cimInfo.ContractualCarrier = @carrier;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@carrier.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("place_date_from"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					// The receive date is kept as the raw attribute text. No date parsing or
					// format check happens, so any string, including an invalid date, is stored
					// unchanged.
					string attributeValue = reader.Value;
					string attributeValueOfProperty_ReceiveDateTime =
					@attributeValue;
					@cimInfo.ReceiveDateTime = attributeValueOfProperty_ReceiveDateTime;
				}

				if (reader.MoveToAttribute("payment_bill_date"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					// The bill date and the bill number below are also kept as raw strings, with
					// no parsing.
					string attributeValue = reader.Value;
					string attributeValueOfProperty_CashOnDeliveryBillDate =
					@attributeValue;
					@cimInfo.CashOnDeliveryBillDate = attributeValueOfProperty_CashOnDeliveryBillDate;
				}

				if (reader.MoveToAttribute("payment_bill_num"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_CashOnDeliveryPaymentNumber =
					@attributeValue;
					@cimInfo.CashOnDeliveryPaymentNumber = attributeValueOfProperty_CashOnDeliveryPaymentNumber;
				}

				if (reader.MoveToAttribute("payment_currency"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// This Currency holder belongs to the cash-on-delivery amount and is separate
					// from the interest currency further down. Only its Code is set, as text.
					Currency currency = cimInfo.CashOnDeliveryCurrency;
					if (null == currency)
					{
						@currency = new Currency();
						@cimInfo.CashOnDeliveryCurrency = @currency;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@currency.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("payment"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					decimal? attributeValueOfProperty_CashOnDeliveryPrice = default(decimal?);
					decimal attributeDecimalValueOfProperty_CashOnDeliveryPrice;
					// Amounts are parsed with NumberStyles.Currency under the invariant culture.
					// This accepts a period as the decimal point, commas as group separators,
					// leading or trailing signs, parentheses for negatives, surrounding white
					// space and the invariant currency sign. For example, "1,234.50" gives 1234.50
					// and "(5)" gives -5. A comma is never a decimal point here, so "1234,50" is
					// read as 123450. Text that fails, such as "abc", gives null, which overwrites
					// CashOnDeliveryPrice.
					if (null != @attributeValue && decimal.TryParse(@attributeValue, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.InvariantCulture, out @attributeDecimalValueOfProperty_CashOnDeliveryPrice))
					{
						attributeValueOfProperty_CashOnDeliveryPrice = @attributeDecimalValueOfProperty_CashOnDeliveryPrice;
					}
					@cimInfo.CashOnDeliveryPrice = attributeValueOfProperty_CashOnDeliveryPrice;
				}

				if (reader.MoveToAttribute("others_agents"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_OtherCarriersText =
					@attributeValue;
					// others_agents is stored as one free-text string. It is not split into
					// Carrier objects like the numbered agents above.
					@cimInfo.OtherCarriersText = attributeValueOfProperty_OtherCarriersText;
				}

				if (reader.MoveToAttribute("nonexpert_system"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					// Same exact "0"/"1" mapping as export_mark; any other text yields null.
					bool? attributeValueOfProperty_IsNonExpertSystem = (null == @attributeValue) ? null : (
						"0".Equals(@attributeValue) ? false :
						"1".Equals(@attributeValue) ? true : default(bool?)
					);
					@cimInfo.IsNonExpertSystem = attributeValueOfProperty_IsNonExpertSystem;
				}

				if (reader.MoveToAttribute("interest_value"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					decimal? attributeValueOfProperty_InterestedInDeliveryPrice = default(decimal?);
					decimal attributeDecimalValueOfProperty_InterestedInDeliveryPrice;
					// interest_value uses the same currency-style invariant parsing as payment.
					// For example, " 250.00 " gives 250.00 because surrounding white space is
					// allowed, and a malformed or out-of-range value yields null.
					if (null != @attributeValue && decimal.TryParse(@attributeValue, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.InvariantCulture, out @attributeDecimalValueOfProperty_InterestedInDeliveryPrice))
					{
						attributeValueOfProperty_InterestedInDeliveryPrice = @attributeDecimalValueOfProperty_InterestedInDeliveryPrice;
					}
					@cimInfo.InterestedInDeliveryPrice = attributeValueOfProperty_InterestedInDeliveryPrice;
				}

				if (reader.MoveToAttribute("interest_currency"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// The interest currency has its own Currency object under
					// InterestedInDeliveryCurrency. Setting it never changes the cash-on-delivery
					// currency code, and the reverse also holds.
					Currency currency = cimInfo.InterestedInDeliveryCurrency;
					if (null == currency)
					{
						@currency = new Currency();
						@cimInfo.InterestedInDeliveryCurrency = @currency;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Code =
					@attributeValue;
					@currency.Code = attributeValueOfProperty_Code;
				}

				if (reader.MoveToAttribute("incoterms_station"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// incoterms_station and incoterms_code share one IncotermsInformation. The
					// first of the two present creates it, and each writes a different field,
					// StationName or ServiceCode.
					IncotermsInformation incotermsInformation = cimInfo.IncotermsInformation;
					if (null == incotermsInformation)
					{
						@incotermsInformation = new Dom.IncotermsInformation();
						@cimInfo.IncotermsInformation = @incotermsInformation;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_StationName =
					@attributeValue;
					@incotermsInformation.StationName = attributeValueOfProperty_StationName;
				}

				if (reader.MoveToAttribute("incoterms_code"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					IncotermsInformation incotermsInformation = cimInfo.IncotermsInformation;
					if (null == incotermsInformation)
					{
						@incotermsInformation = new Dom.IncotermsInformation();
						@cimInfo.IncotermsInformation = @incotermsInformation;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_ServiceCode =
					@attributeValue;
					@incotermsInformation.ServiceCode = attributeValueOfProperty_ServiceCode;
				}

				if (reader.MoveToAttribute("extraordinarily"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					bool? attributeValueOfProperty_IsExtraordinary = (null == @attributeValue) ? null : (
						"0".Equals(@attributeValue) ? false :
						"1".Equals(@attributeValue) ? true : default(bool?)
					);
					@cimInfo.IsExtraordinary = attributeValueOfProperty_IsExtraordinary;
				}

				if (reader.MoveToAttribute("cuv"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}

					string attributeValue = reader.Value;
					// AcceptsCuv follows the same exact "0"/"1" rule as the other flags. Once this
					// method returns, a null value looks the same whether the attribute was absent
					// on a fresh CimInfo or held unrecognised text.
					bool? attributeValueOfProperty_AcceptsCuv = (null == @attributeValue) ? null : (
						"0".Equals(@attributeValue) ? false :
						"1".Equals(@attributeValue) ? true : default(bool?)
					);
					@cimInfo.AcceptsCuv = attributeValueOfProperty_AcceptsCuv;
				}

				if (reader.MoveToAttribute("custom_stn_name_en"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// The customs-station attributes share one Station under CustomsStation. They
					// fill its English, German and plain names and, from custom_stn_code, its
					// EsrCode. No railway administration or SMGS holder is attached to this
					// station here.
					Station station = cimInfo.CustomsStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.CustomsStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EnglishName =
					@attributeValue;
					@station.EnglishName = attributeValueOfProperty_EnglishName;
				}

				if (reader.MoveToAttribute("custom_stn_name_de"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.CustomsStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.CustomsStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_GermanName =
					@attributeValue;
					@station.GermanName = attributeValueOfProperty_GermanName;
				}

				if (reader.MoveToAttribute("custom_stn_name"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.CustomsStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.CustomsStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_Name =
					@attributeValue;
					@station.Name = attributeValueOfProperty_Name;
				}

				if (reader.MoveToAttribute("custom_stn_code"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					Station station = cimInfo.CustomsStation;
					if (null == station)
					{
						@station = new Station();
						@cimInfo.CustomsStation = @station;
					}

					string attributeValue = reader.Value;
					string attributeValueOfProperty_EsrCode =
					@attributeValue;
					@station.EsrCode = attributeValueOfProperty_EsrCode;
				}

				if (reader.MoveToAttribute("fr_fracht_max"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					// Both franco attributes fill one FrancoPriceRange: fr_fracht_max goes to Max
					// and fr_fracht_sum goes to Min. Each is parsed with the same currency-style
					// invariant rules as the other amounts, so "1,000" gives 1000 and "n/a" gives
					// null.
					FrancoPriceRange francoPriceRange = cimInfo.FrancoPriceRange;
					if (null == francoPriceRange)
					{
						@francoPriceRange = new FrancoPriceRange();
						@cimInfo.FrancoPriceRange = @francoPriceRange;
					}

					string attributeValue = reader.Value;
					decimal? attributeValueOfProperty_Max = default(decimal?);
					decimal attributeDecimalValueOfProperty_Max;
					if (null != @attributeValue && decimal.TryParse(@attributeValue, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.InvariantCulture, out @attributeDecimalValueOfProperty_Max))
					{
						attributeValueOfProperty_Max = @attributeDecimalValueOfProperty_Max;
					}
					@francoPriceRange.Max = attributeValueOfProperty_Max;
				}

				if (reader.MoveToAttribute("fr_fracht_sum"))
				{
					Consignment consignment = @object.Content;
					if (null == consignment)
					{
						@consignment = new Consignment();
						@object.Content = @consignment;
					}
					CimInfo cimInfo = consignment.CimInfo;
					if (null == cimInfo)
					{
						@cimInfo = new CimInfo();
						@consignment.CimInfo = @cimInfo;
					}
					FrancoPriceRange francoPriceRange = cimInfo.FrancoPriceRange;
					if (null == francoPriceRange)
					{
						@francoPriceRange = new FrancoPriceRange();
						@cimInfo.FrancoPriceRange = @francoPriceRange;
					}

					// If only one of the two franco attributes is present, the other bound keeps
					// whatever it held before, or stays null on a newly created range. No check
					// relates Min to Max.
					string attributeValue = reader.Value;
					decimal? attributeValueOfProperty_Min = default(decimal?);
					decimal attributeDecimalValueOfProperty_Min;
					if (null != @attributeValue && decimal.TryParse(@attributeValue, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.InvariantCulture, out @attributeDecimalValueOfProperty_Min))
					{
						attributeValueOfProperty_Min = @attributeDecimalValueOfProperty_Min;
					}
					@francoPriceRange.Min = attributeValueOfProperty_Min;
				}
				// After the checks the reader may be sitting on the last attribute found.
				// MoveToElement puts it back on the owning element, so the caller can continue
				// reading child nodes as if no attributes had been visited. If no listed attribute
				// matched, the reader never left the element, and this call leaves it there.
				reader.MoveToElement();
			}
		}
	}
}
