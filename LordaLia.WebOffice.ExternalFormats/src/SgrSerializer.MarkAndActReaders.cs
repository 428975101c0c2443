/*
 * Copies the attributes of the element the reader is positioned on into DOM objects for a carrier,
 * a destination, frontier and pass marks, an act, and e-order load data. Each method first checks
 * HasAttributes, then looks up each known attribute by name with MoveToAttribute and stores its
 * value in a property. Nested Station, RailwaySmgs, RailwayAdministration and CarrierSmgsInfo
 * objects are created only when an attribute needs them, and objects that already exist are
 * reused. Attributes the code does not name are ignored, and a missing attribute leaves its
 * property unchanged. Each method ends with MoveToElement, so the caller gets the reader back on
 * the element itself.
 */
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Attributes ending in "_out" go to EndStation and those ending in "_in" go to
        /// StartStation. The remaining attributes go into Info, which is created on first use, so
        /// Info stays null when none of them appear. Because XmlReader.MoveToAttribute(string) can
        /// be called while the reader sits on another attribute, the order of the checks does not
        /// depend on the order of the attributes in the XML.
        /// </summary>
        private void ReadAttributesOfCARRIER(XmlReader reader, Dom.CarrierSmgs @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("rw_smgs_out"))
                {
                    // The ?? assignment reuses an EndStation that an earlier attribute, or the
                    // caller, already set, so several attributes fill one Station object. Without
                    // it, a later attribute would replace the station and drop the fields already
                    // read.
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    var endStationRailwaySmgs = endStation.RailwaySmgs ??
                        (endStation.RailwaySmgs = new RailwaySmgs());
                    string value = reader.Value;
                    endStationRailwaySmgs.Code = value;
                }
                if (reader.MoveToAttribute("esr_name_out"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.Name = value;
                }
                if (reader.MoveToAttribute("esr_out"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.EsrCode = value;
                }
                if (reader.MoveToAttribute("rw_smgs_in"))
                {
                    var startStation = @object.StartStation ??
                        (@object.StartStation = new Station());
                    var startStationRailwaySmgs = startStation.RailwaySmgs ??
                        (startStation.RailwaySmgs = new RailwaySmgs());
                    string value = reader.Value;
                    startStationRailwaySmgs.Code = value;
                }
                if (reader.MoveToAttribute("esr_name_in"))
                {
                    var startStation = @object.StartStation ??
                        (@object.StartStation = new Station());
                    string value = reader.Value;
                    startStation.Name = value;
                }
                if (reader.MoveToAttribute("esr_in"))
                {
                    var startStation = @object.StartStation ??
                        (@object.StartStation = new Station());
                    string value = reader.Value;
                    startStation.EsrCode = value;
                }
                if (reader.MoveToAttribute("sector_num"))
                {
                    var info = @object.Info ??
                        (@object.Info = new CarrierSmgsInfo());
                    string value = reader.Value;
                    info.SectorNum = value;
                }
                if (reader.MoveToAttribute("status"))
                {
                    var info = @object.Info ??
                        (@object.Info = new CarrierSmgsInfo());
                    string value = reader.Value;
                    // TryParse turns "12" into 12. A non-numeric value such as "abc", or one
                    // beyond int range, becomes null and overwrites any Status already set.
                    int? parsedValue = value != null && int.TryParse(value, out var parsed) ? (int?)parsed :
                        null;
                    info.Status = parsedValue;
                }
                if (reader.MoveToAttribute("address"))
                {
                    var info = @object.Info ??
                        (@object.Info = new CarrierSmgsInfo());
                    string value = reader.Value;
                    info.Address = value;
                }
                if (reader.MoveToAttribute("name"))
                {
                    var info = @object.Info ??
                        (@object.Info = new CarrierSmgsInfo());
                    string value = reader.Value;
                    info.ShortName = value;
                }
                if (reader.MoveToAttribute("code"))
                {
                    var info = @object.Info ??
                        (@object.Info = new CarrierSmgsInfo());
                    string value = reader.Value;
                    info.Code = value;
                }
                // Without this call the reader stays on the last attribute it matched, and the
                // caller's next step would start from that attribute instead of from the element.
                // The call is only needed inside this branch, because the reader never leaves the
                // element when there are no attributes.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Fills a Destination whose end station is described by attributes ending in "_to".
        /// "rw_smgs_to" and "rw_to" write codes into two different child objects of the same
        /// station, RailwaySmgs and RailwayAdministration.
        /// </summary>
        private void ReadAttributesOfDESTINATION_OLD(XmlReader reader, Dom.Destination @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("npp"))
                {
                    string value = reader.Value;
                    // NumPP is unsigned, so "3" becomes 3, while "-1" or non-numeric text becomes
                    // null and replaces any earlier value.
                    uint? parsedValue = value != null && uint.TryParse(value, out var parsed) ? (uint?)parsed :
                        null;

                    @object.NumPP = parsedValue;

                }
                if (reader.MoveToAttribute("date_op"))
                {
                    string value = reader.Value;
                    // OperDate is stored as the raw attribute text; no date parsing takes place
                    // here.
                    @object.OperDate = value;
                }
                if (reader.MoveToAttribute("rw_smgs_to"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    var endStationRailwaySmgs = endStation.RailwaySmgs ??
                        (endStation.RailwaySmgs = new RailwaySmgs());
                    string value = reader.Value;
                    endStationRailwaySmgs.Code = value;
                }
                if (reader.MoveToAttribute("rw_to"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    var endStationRailwayAdministration = endStation.RailwayAdministration ??
                        (endStation.RailwayAdministration = new RailwayAdministration());
                    string value = reader.Value;
                    endStationRailwayAdministration.Code = value;
                }
                // The English, German and default names are three separate attributes, and each
                // one lands in its own property on the same EndStation.
                if (reader.MoveToAttribute("name_to_en"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.EnglishName = value;
                }
                if (reader.MoveToAttribute("name_to_de"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.GermanName = value;
                }
                if (reader.MoveToAttribute("name_to"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.Name = value;
                }
                if (reader.MoveToAttribute("stn_to"))
                {
                    var endStation = @object.EndStation ??
                        (@object.EndStation = new Station());
                    string value = reader.Value;
                    endStation.EsrCode = value;
                }
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Reads the station for the mark from "rw_smgs", "esr_name" and "esr". It also reads the
        /// crossing time, the direction and the carrier fields, which are set directly on the mark.
        /// </summary>
        private void ReadAttributesOfFRONTIER_MARK(XmlReader reader, Dom.FrontierMark @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("rw_smgs"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    var stationRailwaySmgs = station.RailwaySmgs ??
                        (station.RailwaySmgs = new RailwaySmgs());
                    string value = reader.Value;
                    stationRailwaySmgs.Code = value;
                }
                if (reader.MoveToAttribute("esr_name"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.Name = value;
                }
                if (reader.MoveToAttribute("esr"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.EsrCode = value;
                }
                if (reader.MoveToAttribute("cross_date"))
                {
                    string value = reader.Value;
                    // CrossDateTime keeps the attribute's text unchanged.
                    @object.CrossDateTime = value;
                }
                if (reader.MoveToAttribute("direction"))
                {
                    string value = reader.Value;

                    // The mapping is inverted relative to the digit: "0" means IsExit is true and
                    // "1" means IsExit is false. Any other text, such as "2" or " 1" with a
                    // leading space, gives null, because Equals compares exactly.
                    bool? parsedValue = value != null ? "1".Equals(value) ? false :
                        "0".Equals(value) ? true :
                        (bool?)null :
                        null;

                    @object.IsExit = parsedValue;

                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    string value = reader.Value;
                    @object.CarrierName = value;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    string value = reader.Value;
                    @object.CarrierCode = value;
                }
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Uses the same station and carrier attributes as the frontier mark, but stores
        /// "pass_date" and has no direction attribute.
        /// </summary>
        private void ReadAttributesOfPASS_MARK(XmlReader reader, Dom.PassMark @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("rw_smgs"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    var stationRailwaySmgs = station.RailwaySmgs ??
                        (station.RailwaySmgs = new RailwaySmgs());
                    string value = reader.Value;
                    stationRailwaySmgs.Code = value;
                }
                if (reader.MoveToAttribute("esr_name"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.Name = value;
                }
                if (reader.MoveToAttribute("esr"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.EsrCode = value;
                }
                if (reader.MoveToAttribute("pass_date"))
                {
                    string value = reader.Value;
                    // PassDateTime is stored as the raw string, with no parsing.
                    @object.PassDateTime = value;
                }
                if (reader.MoveToAttribute("carrier_name"))
                {
                    string value = reader.Value;
                    @object.CarrierName = value;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    string value = reader.Value;
                    @object.CarrierCode = value;
                }
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Unlike the destination, an act keeps "nom_pp_act" as text in NumPP rather than parsing
        /// it as a number. The station is built only from "stn_name" and "stn"; this method sets no
        /// railway codes on it.
        /// </summary>
        private void ReadAttributesOfACT(XmlReader reader, Dom.Act @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("carrier_name"))
                {
                    string value = reader.Value;
                    @object.CarrierName = value;
                }
                if (reader.MoveToAttribute("carrier_code"))
                {
                    string value = reader.Value;
                    @object.CarrierCode = value;
                }
                if (reader.MoveToAttribute("nom_pp_act"))
                {
                    string value = reader.Value;
                    @object.NumPP = value;
                }
                if (reader.MoveToAttribute("wagon_num"))
                {
                    string value = reader.Value;
                    @object.WagonNumber = value;
                }
                if (reader.MoveToAttribute("oper_date"))
                {
                    string value = reader.Value;
                    // Both "oper_date" and "date" are copied as plain strings into two distinct
                    // properties.
                    @object.OperDate = value;
                }
                if (reader.MoveToAttribute("responsible_fio"))
                {
                    string value = reader.Value;
                    @object.ResponsiblePerson = value;
                }
                if (reader.MoveToAttribute("reason"))
                {
                    string value = reader.Value;
                    @object.Reason = value;
                }
                if (reader.MoveToAttribute("date"))
                {
                    string value = reader.Value;
                    @object.Date = value;
                }
                if (reader.MoveToAttribute("act_num"))
                {
                    string value = reader.Value;
                    @object.Number = value;
                }
                if (reader.MoveToAttribute("type"))
                {
                    string value = reader.Value;

                    // The type codes map as follows: "5" to Arrival, "4" to ModelAct, "1" to
                    // Commercial and "0" to NonCommercial. Any other value, for example "2" or
                    // "3", yields null and clears a previously set Type.
                    ActType? parsedValue = value != null ? "5".Equals(value) ? ActType.Arrival :
                        "4".Equals(value) ? ActType.ModelAct :
                        "1".Equals(value) ? ActType.Commercial :
                        "0".Equals(value) ? ActType.NonCommercial :
                        (ActType?)null :
                        null;

                    @object.Type = parsedValue;

                }
                if (reader.MoveToAttribute("stn_name"))
                {
                    // The station is created only when "stn_name" or "stn" is present, so an act
                    // without them keeps Station as null.
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.Name = value;
                }
                if (reader.MoveToAttribute("stn"))
                {
                    var station = @object.Station ??
                        (@object.Station = new Station());
                    string value = reader.Value;
                    station.EsrCode = value;
                }
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Copies the five e-order attributes as plain strings, without conversion. An absent
        /// attribute leaves its property as it was.
        /// </summary>
        private void ReadAttributesOfEORDER(XmlReader reader, Dom.EOrderLoadInfo @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("load_num"))
                {
                    string value = reader.Value;
                    @object.EOrderLoadNumber = value;
                }
                if (reader.MoveToAttribute("load_id"))
                {
                    string value = reader.Value;
                    @object.EOrderLoadId = value;
                }
                if (reader.MoveToAttribute("mesplan_id"))
                {
                    string value = reader.Value;
                    @object.EOrderIdMesplan = value;
                }
                if (reader.MoveToAttribute("eorder_num"))
                {
                    string value = reader.Value;
                    @object.EOrderNumber = value;
                }
                if (reader.MoveToAttribute("eorder_id"))
                {
                    string value = reader.Value;
                    @object.EOrderId = value;
                }
                // Returns the reader to the element, as in the other methods, so the caller's
                // reading of content or children continues from the right node.
                reader.MoveToElement();
            }
        }
    }
}
