/*
 * Copies the attributes of a CARGO_INFO element from an XmlReader into the Consignment held by a
 * ConsignmentDocumentData. Each known attribute is looked up by name, and its value is written
 * into the consignment or into a nested object such as the loading officer, final station,
 * terminal, intermodal train, payer, currency or one of the kind infos. The consignment and each
 * nested object on a value's path are created only when an attribute needs them, and existing ones
 * are reused, so absent attributes leave the object graph as it was. Most values are stored as raw
 * strings; freeze becomes a nullable bool, and cg_value, place_netto and place_brutto become
 * nullable decimals. The reader must be on the element when called, and it is put back on the
 * element before returning.
 */
using System;
using System.Globalization;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		#region CARGO_INFO............................

		private void ReadAttributesOfCARGO_INFO(XmlReader reader, ConsignmentDocumentData @object)
		{
			// With no attributes nothing is touched, and the reader is already on the element, so
			// the closing MoveToElement is not needed on that path.
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("sender_note"))
				{
					// The ?? with assignment either reuses the existing Content or creates and
					// attaches a new one. Each block repeats it, so each attribute works whether
					// or not the others are present.
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					// The value is stored exactly as read, so an empty attribute stores an empty
					// string rather than clearing the property.
					item.SenderNotesText = val;
				}
				if (reader.MoveToAttribute("loader_position"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var structure = item.LoadingStructure ?? (item.LoadingStructure = new LoadingStructure());
					// loader_position and loader_fio share one LoadingOfficer; whichever block
					// runs first creates it and the other fills the same instance.
					var officer = structure.Officer ?? (structure.Officer = new LoadingOfficer());
					var val = reader.Value;

					officer.Position = val;
				}
				if (reader.MoveToAttribute("loader_fio"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var structure = item.LoadingStructure ?? (item.LoadingStructure = new LoadingStructure());
					var officer = structure.Officer ?? (structure.Officer = new LoadingOfficer());
					var val = reader.Value;

					officer.Name = val;
				}
				if (reader.MoveToAttribute("intmd_train_date"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					// The train date is kept as text and is not parsed or validated here.
					item.IntermodalTrainDate = val;
				}
				if (reader.MoveToAttribute("intmd_train_sign"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// intmd_train_sign and intmd_train_num share one IntermodalTrain instance.
					var train = item.IntermodalTrain ?? (item.IntermodalTrain = new IntermodalTrain());
					var val = reader.Value;

					train.Sign = val;
				}
				if (reader.MoveToAttribute("intmd_train_num"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var train = item.IntermodalTrain ?? (item.IntermodalTrain = new IntermodalTrain());
					var val = reader.Value;

					train.Number = val;
				}
				if (reader.MoveToAttribute("final_recipient_address"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.FinalRecipientAddress = val;
				}
				if (reader.MoveToAttribute("final_recipient_name"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.FinalRecipientName = val;
				}
				if (reader.MoveToAttribute("final_country_code"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var station = item.FinalStation ?? (item.FinalStation = new Station());
					// The country code is reached through FinalStation, RailwayAdministration and
					// Country, so up to four objects may be created here. FinalStation is shared
					// with final_station_name and final_station_esr.
					var rwadmin = station.RailwayAdministration ?? (station.RailwayAdministration = new RailwayAdministration());
					var country = rwadmin.Country ?? (rwadmin.Country = new Country());
					var val = reader.Value;

					country.Code = val;
				}
				if (reader.MoveToAttribute("final_station_name"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var station = item.FinalStation ?? (item.FinalStation = new Station());
					var val = reader.Value;

					station.Name = val;
				}
				if (reader.MoveToAttribute("final_station_esr"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var station = item.FinalStation ?? (item.FinalStation = new Station());
					var val = reader.Value;

					station.EsrCode = val;
				}
				if (reader.MoveToAttribute("terminal_agr_date"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					// The contract date is stored as text, like the train date.
					item.TerminalContractDate = val;
				}
				if (reader.MoveToAttribute("terminal_agr_num"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.TerminalContractNumber = val;
				}
				if (reader.MoveToAttribute("terminal_station_adm"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// Every terminal_* attribute except terminal_oper_type writes into the same
					// Terminal, and the three terminal_station_* attributes share its Station.
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var station = terminal.Station ?? (terminal.Station = new Station());
					// On the terminal side the attribute sets the railway administration's own
					// Code, not a country code as on the final station path.
					var rwadmin = station.RailwayAdministration ?? (station.RailwayAdministration = new RailwayAdministration());
					var val = reader.Value;

					rwadmin.Code = val;
				}
				if (reader.MoveToAttribute("terminal_station_name"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var station = terminal.Station ?? (terminal.Station = new Station());
					var val = reader.Value;

					station.Name = val;
				}
				if (reader.MoveToAttribute("terminal_station_esr"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var station = terminal.Station ?? (terminal.Station = new Station());
					var val = reader.Value;

					station.EsrCode = val;
				}
				if (reader.MoveToAttribute("terminal_name"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var val = reader.Value;

					terminal.ShortName = val;
				}
				if (reader.MoveToAttribute("terminal_k_fil"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var val = reader.Value;

					terminal.BusinessUnitNum = val;
				}
				if (reader.MoveToAttribute("terminal_edrpou"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var val = reader.Value;

					terminal.EdrpouCode = val;
				}
				if (reader.MoveToAttribute("terminal_code"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var terminal = item.TerminalInfo ?? (item.TerminalInfo = new Terminal());
					var val = reader.Value;

					terminal.Code = val;
				}
				if (reader.MoveToAttribute("terminal_oper_type"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					// terminal_oper_type is stored on the consignment itself, not on TerminalInfo.
					item.TerminalOperType = val;
				}
				if (reader.MoveToAttribute("outside_payer_code"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var payer = item.OutsidePayer ?? (item.OutsidePayer = new OutsidePayerInfo());
					var val = reader.Value;

					payer.Code = val;
				}
				if (reader.MoveToAttribute("nums"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.NumbersText = val;
				}
				if (reader.MoveToAttribute("marks"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.StampsText = val;
				}
				if (reader.MoveToAttribute("rw_marks"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.RailwayStampText = val;
				}
				if (reader.MoveToAttribute("signs"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.SignsText = val;
				}
				if (reader.MoveToAttribute("cg_info"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.NotesText = val;
				}
				if (reader.MoveToAttribute("freeze"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;
					// Only the exact strings "0" and "1" map to false and true. Any other text,
					// for example "true", "yes" or "", gives null, and that null overwrites any
					// earlier IsFrozen value.
					var flag = val == null
						? (bool?)null
						: "0".Equals(val)
							? (bool?)false
							: "1".Equals(val)
								? (bool?)true
								: null;

					item.IsFrozen = flag;
				}
				if (reader.MoveToAttribute("cg_value"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;
					decimal number;
					decimal? dec = null;

					// NumberStyles.Currency with the invariant culture allows surrounding white
					// space, a leading or trailing sign, parentheses, a thousands separator and a
					// decimal point, so "1,234.50" yields 1234.50. If parsing fails, DeclaredPrice
					// is set to null.
					if (val != null && decimal.TryParse(val, NumberStyles.Currency, CultureInfo.InvariantCulture, out number))
						dec = number;

					item.DeclaredPrice = dec;
				}
				if (reader.MoveToAttribute("cg_currency"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// The currency code is kept separate from the amount. Either one can be
					// present without the other.
					var currency = item.DeclaredPriceCurrency ?? (item.DeclaredPriceCurrency = new Currency());
					var val = reader.Value;

					currency.Code = val;
				}
				if (reader.MoveToAttribute("mount_para"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					// mount_para and mount_chapter are stored independently as text on the
					// consignment.
					item.CargoAnchoredAccorgingToParagraph = val;
				}
				if (reader.MoveToAttribute("mount_chapter"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.CargoAnchoredAccorgingToChapter = val;
				}
				if (reader.MoveToAttribute("place_netto"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;
					decimal number;
					decimal? dec = null;

					// Net weight uses the same lenient parsing as cg_value. An unparseable value
					// stores null and clears any earlier weight.
					if (val != null && decimal.TryParse(val, NumberStyles.Currency, CultureInfo.InvariantCulture, out number))
						dec = number;

					item.NettoWeight = dec;
				}
				if (reader.MoveToAttribute("place_brutto"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;
					decimal number;
					decimal? dec = null;

					// Gross weight is parsed the same way and is independent of the net weight. No
					// check relates the two values.
					if (val != null && decimal.TryParse(val, NumberStyles.Currency, CultureInfo.InvariantCulture, out number))
						dec = number;

					item.BruttoWeight = dec;
				}
				if (reader.MoveToAttribute("measure_equip_num"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var val = reader.Value;

					item.WeighingDeviceSerialNumber = val;
				}
				if (reader.MoveToAttribute("method"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// Only the Code of the weighing method is set; other WeighingMethodKindInfo
					// members are left as they are.
					var method = item.WeighingMethodKindInfo ?? (item.WeighingMethodKindInfo = new WeighingMethodKindInfo());
					var val = reader.Value;

					method.Code = val;
				}
				if (reader.MoveToAttribute("guard"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var kind = item.GuardKindInfo ?? (item.GuardKindInfo = new GuardKindInfo());
					var val = reader.Value;

					kind.Code = val;
				}
				if (reader.MoveToAttribute("unloader"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// unloader and loader both use the LoaderKindInfo type but go to separate
					// properties, UnloaderKindInfo and LoaderKindInfo, so their codes do not
					// overwrite each other.
					var kind = item.UnloaderKindInfo ?? (item.UnloaderKindInfo = new LoaderKindInfo());
					var val = reader.Value;

					kind.Code = val;
				}
				if (reader.MoveToAttribute("loader"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var kind = item.LoaderKindInfo ?? (item.LoaderKindInfo = new LoaderKindInfo());
					var val = reader.Value;

					kind.Code = val;
				}
				if (reader.MoveToAttribute("country_to"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					// country_to and country_from each get their own Country instance, separate
					// from the country under FinalStation.
					var country = item.DestinationCountry ?? (item.DestinationCountry = new Country());
					var val = reader.Value;

					country.Code = val;
				}
				if (reader.MoveToAttribute("country_from"))
				{
					var item = @object.Content ?? (@object.Content = new Consignment());
					var country = item.DepartureCountry ?? (item.DepartureCountry = new Country());
					var val = reader.Value;

					country.Code = val;
				}
				// After the last MoveToAttribute the reader sits on an attribute node. Moving back
				// to the element lets the caller go on reading the element's content or siblings
				// from the expected position.
				reader.MoveToElement();
			}
		}
		#endregion
	}
}
