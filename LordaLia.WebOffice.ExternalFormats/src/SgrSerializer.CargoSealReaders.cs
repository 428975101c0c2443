/*
 * Copies the attributes of the reader's current element into Cargo and Seal models. Both methods
 * probe each known attribute name with MoveToAttribute and store its value as a raw string, or
 * convert it through SerializationService. Nested objects such as Danger, InsuranceCompany,
 * Station or SealInfo are created only when one of their attributes is present. The reader ends on
 * the element again, so the caller can go on reading its content.
 */
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Fills cargo from the element's attributes. Danger and insurance data go into nested
        /// objects, while counts, liquid readings, size overage, classification codes and weights
        /// go onto cargo itself. An absent attribute leaves the existing property unchanged, so
        /// values already set on cargo survive.
        /// </summary>
        private void ReadDangerAttributes(XmlReader reader, Cargo cargo)
        {
            // Returning here leaves the reader where it was. The MoveToElement at the end is only
            // needed once MoveToAttribute has moved it.
            if (!reader.HasAttributes) return;

            // The `??` assignment creates Danger on the first danger attribute found and reuses it
            // for the rest. If none of these attributes appear, cargo.Danger keeps whatever value
            // it had, null included.
            if (reader.MoveToAttribute("attached_card_sign")) (cargo.Danger ?? (cargo.Danger = new Danger())).IsCardAttached = SerializationService.DeserializeNullableBool(reader.Value);
            if (reader.MoveToAttribute("danger_proper_name")) (cargo.Danger ?? (cargo.Danger = new Danger())).DangerProperName = reader.Value;
            if (reader.MoveToAttribute("danger_pack_group")) (cargo.Danger ?? (cargo.Danger = new Danger())).DangerPackGroup = reader.Value;
            if (reader.MoveToAttribute("danger_signs")) (cargo.Danger ?? (cargo.Danger = new Danger())).DangerSigns = reader.Value;
            if (reader.MoveToAttribute("danger_code")) (cargo.Danger ?? (cargo.Danger = new Danger())).DangerCode = reader.Value;
            if (reader.MoveToAttribute("danger_text")) (cargo.Danger ?? (cargo.Danger = new Danger())).DangerText = reader.Value;
            // Insurance name and code share one InsuranceCompany, created by whichever comes
            // first. Both blocks also make sure Danger exists, because the company hangs off it.
            if (reader.MoveToAttribute("insur_name"))
            {
                var danger = cargo.Danger ?? (cargo.Danger = new Danger());
                (danger.InsuranceCompany ?? (danger.InsuranceCompany = new InsuranceCompany())).Name = reader.Value;
            }
            if (reader.MoveToAttribute("insur_code"))
            {
                var danger = cargo.Danger ?? (cargo.Danger = new Danger());
                (danger.InsuranceCompany ?? (danger.InsuranceCompany = new InsuranceCompany())).Code = reader.Value;
            }
            if (reader.MoveToAttribute("insur_date")) (cargo.Danger ?? (cargo.Danger = new Danger())).InsuranceContractDate = reader.Value;
            if (reader.MoveToAttribute("insur_cont")) (cargo.Danger ?? (cargo.Danger = new Danger())).InsuranceContractNumber = reader.Value;
            if (reader.MoveToAttribute("crash_card")) (cargo.Danger ?? (cargo.Danger = new Danger())).EmergencyCardNumber = reader.Value;
            if (reader.MoveToAttribute("un_code")) (cargo.Danger ?? (cargo.Danger = new Danger())).UNCode = reader.Value;
            if (reader.MoveToAttribute("dang_subcls")) (cargo.Danger ?? (cargo.Danger = new Danger())).SubClass = reader.Value;
            if (reader.MoveToAttribute("dang_cls")) (cargo.Danger ?? (cargo.Danger = new Danger())).Class_ = reader.Value;

            // These counts are stored as the raw attribute text, with no numeric parsing.
            if (reader.MoveToAttribute("devices_count")) cargo.DevicesCount = reader.Value;
            if (reader.MoveToAttribute("packet_count")) cargo.PacketCount = reader.Value;
            if (reader.MoveToAttribute("packet_sign")) cargo.InPackets = SerializationService.DeserializeNullableBool(reader.Value);

            if (reader.MoveToAttribute("density20deg")) cargo.Density20Deg = reader.Value;
            if (reader.MoveToAttribute("ballast")) cargo.Ballast = reader.Value;
            if (reader.MoveToAttribute("waterlevel")) cargo.WaterLevel = reader.Value;
            if (reader.MoveToAttribute("density")) cargo.Density = reader.Value;
            if (reader.MoveToAttribute("temperature")) cargo.Temperature = reader.Value;
            if (reader.MoveToAttribute("tank_level")) cargo.TankLevel = reader.Value;

            if (reader.MoveToAttribute("size_overage")) cargo.OverageSummary = reader.Value;
            if (reader.MoveToAttribute("size_overage_cargo")) cargo.Overage = reader.Value;
            // Only the pack code is read here, so a newly created PackInfo carries nothing but
            // Code.
            if (reader.MoveToAttribute("pack_id")) (cargo.PackInfo ?? (cargo.PackInfo = new PackInfo())).Code = reader.Value;
            if (reader.MoveToAttribute("nhm_name_de")) cargo.NhmGermanName = reader.Value;
            if (reader.MoveToAttribute("nhm_name")) cargo.NhmRussianName = reader.Value;
            if (reader.MoveToAttribute("nhm_id")) cargo.NhmCode = reader.Value;
            if (reader.MoveToAttribute("gng_name")) (cargo.GngInfo ?? (cargo.GngInfo = new GngInfo())).Name = reader.Value;
            if (reader.MoveToAttribute("gng_id")) (cargo.GngInfo ?? (cargo.GngInfo = new GngInfo())).Code = reader.Value;
            if (reader.MoveToAttribute("cg_name")) (cargo.EtsngInfo ?? (cargo.EtsngInfo = new EtsngInfo())).Name = reader.Value;
            if (reader.MoveToAttribute("cg_id")) (cargo.EtsngInfo ?? (cargo.EtsngInfo = new EtsngInfo())).Code = reader.Value;
            // Only these three attributes go through TryParseUInt32. Every other value in this
            // method is kept as a string or read as a nullable bool.
            if (reader.MoveToAttribute("calc_weight")) cargo.CalculationalWeigth = SerializationService.TryParseUInt32(reader.Value);
            if (reader.MoveToAttribute("send_weight")) cargo.Weight = SerializationService.TryParseUInt32(reader.Value);
            if (reader.MoveToAttribute("places")) cargo.PlacesCount = SerializationService.TryParseUInt32(reader.Value);

            // This moves from the last attribute visited back to the owning element. Without it
            // the caller would go on from an attribute node. If no listed attribute matched, the
            // reader never left the element and this call changes nothing.
            reader.MoveToElement();
        }

        /// <summary>
        /// Fills seal from the element's attributes. Both station codes go into one Station, the
        /// seal and owner codes into their info objects, and the check sign and count directly onto
        /// seal.
        /// </summary>
        private void ReadAttributesOfSEAL(XmlReader reader, Seal seal)
        {
            if (reader.HasAttributes)
            {
                // Either rw_smgs or stn creates the Station, and both write into that same
                // instance. RailwaySmgs is created only for rw_smgs.
                if (reader.MoveToAttribute("rw_smgs"))
                {
                    var station = seal.Station ?? (seal.Station = new Station());
                    (station.RailwaySmgs ?? (station.RailwaySmgs = new RailwaySmgs())).Code = reader.Value;
                }

                if (reader.MoveToAttribute("stn")) (seal.Station ?? (seal.Station = new Station())).EsrCode = reader.Value;

                if (reader.MoveToAttribute("zpu_id")) (seal.SealInfo ?? (seal.SealInfo = new SealInfo())).Code = reader.Value;
                if (reader.MoveToAttribute("owner_zpu")) (seal.SealOwnerKindInfo ?? (seal.SealOwnerKindInfo = new SealOwnerKindInfo())).Code = reader.Value;
                if (reader.MoveToAttribute("check_sign")) seal.ControlSign = reader.Value;
                // Count is the only attribute here that is parsed as a number.
                if (reader.MoveToAttribute("count")) seal.Count = SerializationService.TryParseUInt32(reader.Value);

                // This sits inside the HasAttributes check. When there are no attributes the
                // reader was never moved, so it needs no reset.
                reader.MoveToElement();
            }
        }
    }
}
