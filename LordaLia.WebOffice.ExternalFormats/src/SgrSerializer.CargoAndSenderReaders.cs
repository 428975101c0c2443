/*
 * Copies the XML attributes of the current element onto document model objects: cargo details,
 * seal details, and the carload agent and cargo sender names of a consignment. Each method returns
 * at once when the element has no attributes. Otherwise it looks up every attribute it knows by
 * name, so the order of attributes in the XML does not matter. Nested objects are created only
 * when one of their attributes is present, and are reused when they already exist. The reader must
 * be on an element when a method is called, and is moved back to that element afterwards.
 */
using System;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;
using System.Xml;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        private void ReadAttributesOfCargo(XmlReader reader, Cargo @object)
        {
            // An element with no attributes leaves @object and the reader untouched, and no
            // sub-objects are created.
            if (reader.HasAttributes)
            {
                // If the attribute is missing, MoveToAttribute returns false and leaves the reader
                // where it was, so each lookup is independent of the ones before it.
                if (reader.MoveToAttribute("attached_card_sign"))
                {
                    Danger danger;
                    // Creates Danger lazily and stores it on the cargo. Every later danger
                    // attribute then fills the same instance. A cargo with no danger attributes
                    // keeps Danger null.
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;

                    // Only the exact strings "0" and "1" count as flags, giving false and true.
                    // Any other text, such as "true", " 1" or "", gives null.
                    bool? isCardAttached;
                    if (text != null)
                        if ("0".Equals(text))
                        {
                            isCardAttached = false;
                        }
                        else if ("1".Equals(text))
                        {
                            isCardAttached = true;
                        }
                        else
                        {
                            isCardAttached = null;
                        }
                    else
                        isCardAttached = null;
                    // A present but unrecognised flag still writes null here, which clears any
                    // earlier value.
                    danger.IsCardAttached = isCardAttached;
                }

                // The danger text attributes are copied verbatim with no trimming or validation.
                // An empty attribute stores an empty string, not null.
                if (reader.MoveToAttribute("danger_proper_name"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());
                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.DangerProperName = value;
                }

                if (reader.MoveToAttribute("danger_pack_group"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.DangerPackGroup = value;
                }

                if (reader.MoveToAttribute("danger_signs"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.DangerSigns = value;
                }

                if (reader.MoveToAttribute("danger_code"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.DangerCode = value;
                }

                if (reader.MoveToAttribute("danger_text"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.DangerText = value;
                }

                // Insurance company data sits two levels down, so both Danger and InsuranceCompany
                // are created if missing. For example, if only insur_code is present, both objects
                // are created with Code set and Name left unset.
                if (reader.MoveToAttribute("insur_name"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());
                    InsuranceCompany company;
                    if ((company = (danger).InsuranceCompany) == null) danger.InsuranceCompany = (company = new InsuranceCompany());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    company.Name = value;
                }

                if (reader.MoveToAttribute("insur_code"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());
                    InsuranceCompany company;
                    if ((company = (danger).InsuranceCompany) == null) danger.InsuranceCompany = (company = new InsuranceCompany());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    company.Code = value;
                }

                // The insurance contract date is kept as the raw attribute text and is not parsed
                // into a date. Any format passes through unchanged.
                if (reader.MoveToAttribute("insur_date"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.InsuranceContractDate = value;
                }

                if (reader.MoveToAttribute("insur_cont"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.InsuranceContractNumber = value;
                }

                // The attributes from crash_card to dang_cls also land on the same Danger
                // instance, each as raw text.
                if (reader.MoveToAttribute("crash_card"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.EmergencyCardNumber = value;
                }

                if (reader.MoveToAttribute("un_code"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.UNCode = value;
                }

                if (reader.MoveToAttribute("dang_subcls"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.SubClass = value;
                }

                if (reader.MoveToAttribute("dang_cls"))
                {
                    Danger danger;
                    if ((danger = (@object).Danger) == null) @object.Danger = (danger = new Danger());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    danger.Class_ = value;
                }

                // From here on, attributes without a sub-object are set directly on the cargo, and
                // reading them never creates a Danger.
                if (reader.MoveToAttribute("devices_count"))
                {
                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    @object.DevicesCount = value;
                }

                if (reader.MoveToAttribute("packet_count"))
                {
                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    @object.PacketCount = value;
                }

                // Uses the same "0"/"1" mapping as attached_card_sign, so values other than those
                // two set InPackets to null.
                if (reader.MoveToAttribute("packet_sign"))
                {
                    string text;
                    text = reader.Value;

                    bool? inPackets;
                    if (text != null)
                        if ("0".Equals(text))
                        {
                            inPackets = false;
                        }
                        else if ("1".Equals(text))
                        {
                            inPackets = true;
                        }
                        else
                        {
                            inPackets = null;
                        }
                    else
                        inPackets = null;
                    @object.InPackets = inPackets;
                }

                // The physical measurements (density, ballast, water level, temperature, tank
                // level) stay strings. A value like "0,85" or "0.85" is stored exactly as written,
                // with no culture-dependent parsing.
                if (reader.MoveToAttribute("density20deg"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.Density20Deg = value;
                }

                if (reader.MoveToAttribute("ballast"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.Ballast = value;
                }

                if (reader.MoveToAttribute("waterlevel"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.WaterLevel = value;
                }

                if (reader.MoveToAttribute("density"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.Density = value;
                }

                if (reader.MoveToAttribute("temperature"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.Temperature = value;
                }

                if (reader.MoveToAttribute("tank_level"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.TankLevel = value;
                }

                // size_overage and size_overage_cargo are separate attributes that fill different
                // properties, OverageSummary and Overage. One never falls back to the other.
                if (reader.MoveToAttribute("size_overage"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.OverageSummary = value;
                }

                if (reader.MoveToAttribute("size_overage_cargo"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.Overage = value;
                }

                // PackInfo is created only when pack_id is present, and pack_id is its only source
                // in this method.
                if (reader.MoveToAttribute("pack_id"))
                {
                    PackInfo packInfo;
                    if ((packInfo = (@object).PackInfo) == null) @object.PackInfo = (packInfo = new PackInfo());

                    string text = reader.Value;
                    string value = text;
                    packInfo.Code = value;
                }

                // The three NHM attributes are set directly on the cargo as independent
                // properties, with no shared sub-object.
                if (reader.MoveToAttribute("nhm_name_de"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.NhmGermanName = value;
                }

                if (reader.MoveToAttribute("nhm_name"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.NhmRussianName = value;
                }

                if (reader.MoveToAttribute("nhm_id"))
                {
                    string text = reader.Value;
                    string value = text;
                    @object.NhmCode = value;
                }

                // gng_name and gng_id share one GngInfo. Whichever comes first creates it, and the
                // second fills the other property on the same instance.
                if (reader.MoveToAttribute("gng_name"))
                {
                    GngInfo gngInfo;
                    if ((gngInfo = (@object).GngInfo) == null) @object.GngInfo = (gngInfo = new GngInfo());

                    string text = reader.Value;
                    string value = text;
                    gngInfo.Name = value;
                }

                if (reader.MoveToAttribute("gng_id"))
                {
                    GngInfo gngInfo;
                    if ((gngInfo = (@object).GngInfo) == null) @object.GngInfo = (gngInfo = new GngInfo());

                    string text = reader.Value;
                    string value = text;
                    gngInfo.Code = value;
                }

                // The cg_name and cg_id attributes fill the EtsngInfo sub-object, created on first
                // use just like GngInfo.
                if (reader.MoveToAttribute("cg_name"))
                {
                    EtsngInfo etsngInfo;
                    if ((etsngInfo = (@object).EtsngInfo) == null) @object.EtsngInfo = (etsngInfo = new EtsngInfo());

                    string text = reader.Value;
                    string value = text;
                    etsngInfo.Name = value;
                }

                if (reader.MoveToAttribute("cg_id"))
                {
                    EtsngInfo etsngInfo;
                    if ((etsngInfo = (@object).EtsngInfo) == null) @object.EtsngInfo = (etsngInfo = new EtsngInfo());

                    string text = reader.Value;
                    string value = text;
                    etsngInfo.Code = value;
                }

                // calc_weight, send_weight and places are the only cargo attributes converted to
                // numbers. All three use the same unsigned parse.
                if (reader.MoveToAttribute("calc_weight"))
                {
                    string text = reader.Value;

                    uint? calculationalWeight;
                    uint parsed;
                    // uint.TryParse with default integer style and current culture accepts
                    // surrounding whitespace but no decimal point, no thousands separator, and no
                    // negative value. For example, "68000" gives 68000, while "68 000", "-1",
                    // "12.5" and "4294967296" (one past uint.MaxValue) all fail.
                    if (text != null && uint.TryParse(text, out parsed))
                    {
                        uint number;
                        number = parsed;
                        calculationalWeight = number;
                    }
                    else
                        calculationalWeight = null;
                    // A failed parse assigns null rather than leaving the property alone, so a
                    // malformed attribute erases a weight that was set earlier.
                    @object.CalculationalWeigth = calculationalWeight;
                }

                if (reader.MoveToAttribute("send_weight"))
                {
                    string text = reader.Value;

                    uint? weight;
                    uint parsed;
                    if (text != null && uint.TryParse(text, out parsed))
                    {
                        uint number;
                        number = parsed;
                        weight = number;
                    }
                    else
                        weight = null;
                    // send_weight follows the same rule: for example, "" or "abc" gives null, and
                    // "20" gives 20.
                    @object.Weight = weight;
                }

                if (reader.MoveToAttribute("places"))
                {
                    string text = reader.Value;

                    uint? placesCount;
                    uint parsed;
                    if (text != null && uint.TryParse(text, out parsed))
                    {
                        uint number;
                        number = parsed;
                        placesCount = number;
                    }
                    else
                        placesCount = null;
                    // An empty or non-numeric places attribute leaves PlacesCount null, not 0.
                    @object.PlacesCount = placesCount;
                }

                // Returns the reader from the last matched attribute to the owning element.
                // Without this step, a caller reading child nodes or calling Read would start from
                // an attribute node.
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Fills a Seal from the current element's attributes. Station data and seal code-list data
        /// go into sub-objects that are created on demand, while the control sign and count are set
        /// on the seal itself.
        /// </summary>
        private void ReadAttributesOfSeal(XmlReader reader, Seal @object)
        {
            if (reader.HasAttributes)
            {
                // The railway code sits two levels down (Station, then RailwaySmgs), so both
                // levels are created if missing. The stn attribute below reuses the same Station,
                // so both values end up on one object.
                if (reader.MoveToAttribute("rw_smgs"))
                {
                    Station station;
                    if ((station = (@object).Station) == null) @object.Station = (station = new Station());
                    RailwaySmgs railway;
                    if ((railway = (station).RailwaySmgs) == null) station.RailwaySmgs = (railway = new RailwaySmgs());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    railway.Code = value;
                }

                // If only stn is present, a Station is created with EsrCode set and RailwaySmgs
                // left null.
                if (reader.MoveToAttribute("stn"))
                {
                    Station station;
                    if ((station = (@object).Station) == null) @object.Station = (station = new Station());
                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    station.EsrCode = value;
                }

                // zpu_id and owner_zpu each get their own sub-object, SealInfo and
                // SealOwnerKindInfo, which is created only when that attribute exists.
                if (reader.MoveToAttribute("zpu_id"))
                {
                    SealInfo sealInfo;
                    if ((sealInfo = (@object).SealInfo) == null) @object.SealInfo = (sealInfo = new SealInfo());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    sealInfo.Code = value;
                }

                if (reader.MoveToAttribute("owner_zpu"))
                {
                    SealOwnerKindInfo ownerKind;
                    if ((ownerKind = (@object).SealOwnerKindInfo) == null) @object.SealOwnerKindInfo = (ownerKind = new SealOwnerKindInfo());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    ownerKind.Code = value;
                }

                // The control sign is copied as raw text, with no check of its length or
                // characters.
                if (reader.MoveToAttribute("check_sign"))
                {
                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    @object.ControlSign = value;
                }

                // Parsed like the cargo weights. For example, "2" gives 2, while "", "two" or "-1"
                // set Count to null.
                if (reader.MoveToAttribute("count"))
                {
                    string text = reader.Value;

                    uint? count;
                    uint parsed;
                    if (text != null && uint.TryParse(text, out parsed))
                    {
                        uint number;
                        number = parsed;
                        count = number;
                    }
                    else
                        count = null;
                    @object.Count = count;
                }

                // Puts the reader back on the seal element so the caller can go on reading from
                // there.
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Reads only the name attribute. It stores the name in Content.TW.CarloadAgentName,
        /// creating Consignment and TransitWaybill if they do not exist yet. Other attributes on
        /// the element are ignored.
        /// </summary>
        private void ReadAttributesOfCARLOAD_AGENT(XmlReader reader, ConsignmentDocumentData @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("name"))
                {
                    Consignment consignment;
                    // This Content/TW chain is the same one the cargo sender reader uses. When
                    // both run on one object, both names end up in a single TransitWaybill.
                    if ((consignment = (@object).Content) == null) @object.Content = (consignment = new Consignment());
                    TransitWaybill waybill;
                    if ((waybill = (consignment).TW) == null) consignment.TW = (waybill = new TransitWaybill());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    waybill.CarloadAgentName = value;
                }

                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Mirrors the carload agent reader, but stores the name attribute in CargoSenderName. The
        /// order in which the two readers run does not matter, because each fills a different
        /// property.
        /// </summary>
        private void ReadAttributesOfCARGO_SENDER(XmlReader reader, ConsignmentDocumentData @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("name"))
                {
                    Consignment consignment;
                    if ((consignment = (@object).Content) == null) @object.Content = (consignment = new Consignment());
                    TransitWaybill waybill;
                    if ((waybill = (consignment).TW) == null) consignment.TW = (waybill = new TransitWaybill());

                    string text;
                    text = reader.Value;
                    string value;
                    value = text;
                    waybill.CargoSenderName = value;
                }

                // Restores the reader to the sender element before returning, matching the other
                // readers in this class.
                reader.MoveToElement();
            }
        }
    }
}
