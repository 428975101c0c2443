/*
 * Fills Cargo, Container and Payment objects from the attributes and child elements of CARGO,
 * CONTAINER and PAYMENT elements, read forward-only through an XmlReader. ReadChildrenOfCONTAINER
 * walks the nodes after a container. It sends PAYMENT elements to the departure or arrival list by
 * their direction attribute, and makes one Cargo or Seal per CARGO or SEAL element, passing each
 * to its own reader method. The attribute readers look up each known attribute by name, so
 * attribute order in the XML does not matter. They create nested objects such as Danger or
 * RollingStock only when one of their attributes is present, and they end with MoveToElement so
 * the caller finds the reader back on the element. Text values are stored exactly as read, flags
 * accept only "0" and "1", and numbers that fail to parse are stored as null instead of raising an
 * error.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Schema;

using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    /// <summary>
    /// Провайдер по сериализации документов формата "Экспорт СУ-2".
    /// </summary>
    public partial class SgrSerializer
    {
             
        /// <summary>
        /// Copies the known CARGO attributes onto the given Cargo. The reader must be positioned on
        /// the CARGO element, and it is left on that element afterwards. Attributes with unknown
        /// names are ignored. A known attribute that is absent leaves the matching property as it
        /// was.
        /// </summary>
        private void ReadAttributesOfCARGO(XmlReader reader, Cargo @object)
        {
            // With no attributes the reader never leaves the element, so the method returns
            // without changes and without needing MoveToElement.
            if (reader.HasAttributes)
            {
                // MoveToAttribute searches all attributes of the current element by name, even
                // while the reader sits on another attribute. That is why the checks below can run
                // in any order. When the name is missing it returns false and the reader position
                // does not change.
                if (reader.MoveToAttribute("attached_card_sign"))
                {
                    // Get-or-create: the first danger attribute found creates the Danger and
                    // attaches it to the cargo, and every later danger attribute reuses that same
                    // instance. If none of them is present, Cargo.Danger is never touched.
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    // Three-valued flag: only the exact text "0" gives false and only "1" gives
                    // true. Anything else, such as "", " 1", "true" or "2", gives null because the
                    // comparison is ordinal and untrimmed.
                    bool? _isCardAttached = null;
                    if (attribValue != null)
                    {
                        if ("0".Equals(attribValue)) {
                            _isCardAttached = false;
                        } else if ("1".Equals(attribValue)) {
                            _isCardAttached = true;
                        }
                    }
                    // The null from an unrecognised flag is still assigned, so a bad value clears
                    // any flag already set on a reused Danger instead of keeping it.
                    _Danger.IsCardAttached = _isCardAttached;
                }
                if (reader.MoveToAttribute("danger_proper_name"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // Stored verbatim: no trimming, and no check of length or content.
                    _Danger.DangerProperName = format1;
                }
                if (reader.MoveToAttribute("danger_pack_group"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.DangerPackGroup = format1;
                }
                if (reader.MoveToAttribute("danger_signs"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.DangerSigns = format1;
                }
                if (reader.MoveToAttribute("danger_code"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.DangerCode = format1;
                }
                if (reader.MoveToAttribute("danger_text"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // As with the other danger text fields, an empty attribute is stored as an
                    // empty string, not as null.
                    _Danger.DangerText = format1;
                }
                if (reader.MoveToAttribute("insur_name"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    // Second level of get-or-create: insur_name and insur_code share one
                    // InsuranceCompany hanging off the same Danger, which may itself have been
                    // created a moment earlier.
                    InsuranceCompany _InsuranceCompany = _Danger.InsuranceCompany;
                    if (_InsuranceCompany == null)
                    {
                        _InsuranceCompany = new InsuranceCompany();
                        _Danger.InsuranceCompany = _InsuranceCompany;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // Only the company name and code go to InsuranceCompany. The insurance date
                    // and contract number below are stored on Danger directly.
                    _InsuranceCompany.Name = format1;
                }
                if (reader.MoveToAttribute("insur_code"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    InsuranceCompany _InsuranceCompany = _Danger.InsuranceCompany;
                    if (_InsuranceCompany == null)
                    {
                        _InsuranceCompany = new InsuranceCompany();
                        _Danger.InsuranceCompany = _InsuranceCompany;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _InsuranceCompany.Code = format1;
                }
                if (reader.MoveToAttribute("insur_date"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // The date is kept as raw text with no date parsing, so its format is whatever
                    // the XML supplies.
                    _Danger.InsuranceContractDate = format1;
                }
                if (reader.MoveToAttribute("insur_cont"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.InsuranceContractNumber = format1;
                }
                if (reader.MoveToAttribute("crash_card"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.EmergencyCardNumber = format1;
                }
                // Like all the danger attributes, this lands on the shared Danger and not on Cargo
                // itself.
                if (reader.MoveToAttribute("un_code"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.UNCode = format1;
                }
                if (reader.MoveToAttribute("dang_subcls"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.SubClass = format1;
                }
                if (reader.MoveToAttribute("dang_cls"))
                {
                    Danger _Danger = @object.Danger;
                    if (_Danger == null)
                    {
                        _Danger = new Danger();
                        @object.Danger = _Danger;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Danger.Class_ = format1;
                }
                // Although named as counts, devices_count and packet_count are kept as strings
                // with no numeric check. Compare calc_weight, send_weight and places, which are
                // parsed as uint.
                if (reader.MoveToAttribute("devices_count"))
                {
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.DevicesCount = format1;
                }
                if (reader.MoveToAttribute("packet_count"))
                {
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.PacketCount = format1;
                }
                if (reader.MoveToAttribute("packet_sign"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    string attribValue = reader.Value;
                    // Same 0/1/other-to-false/true/null mapping as attached_card_sign, but written
                    // on Cargo directly rather than on Danger.
                    bool? _inPackets = null;
                    if (attribValue != null)
                    {
                        if ("0".Equals(attribValue)) {
                            _inPackets = false;
                        } else if ("1".Equals(attribValue)) {
                            _inPackets = true;
                        }
                    }
                    bool? _InPackets = _inPackets;
                    @object.InPackets = _InPackets;
                }
                if (reader.MoveToAttribute("density20deg"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string null_ = attribValue;
                    // Stored unchanged as text; density, temperature and the other measurement
                    // attributes below are likewise not parsed as numbers.
                    @object.Density20Deg = null_;
                }
                if (reader.MoveToAttribute("ballast"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.Ballast = format1;
                }
                if (reader.MoveToAttribute("waterlevel"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string _waterLevel = attribValue;
                    @object.WaterLevel = _waterLevel;
                }
                if (reader.MoveToAttribute("density"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string _density = attribValue;
                    @object.Density = _density;
                }
                if (reader.MoveToAttribute("temperature"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.Temperature = format1;
                }
                if (reader.MoveToAttribute("tank_level"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.TankLevel = format1;
                }
                if (reader.MoveToAttribute("size_overage"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // size_overage fills OverageSummary, while size_overage_cargo on the next
                    // attribute fills Overage. The two are separate properties.
                    @object.OverageSummary = format1;
                }
                if (reader.MoveToAttribute("size_overage_cargo"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.Overage = format1;
                }
                if (reader.MoveToAttribute("pack_id"))
                {
                    // PackInfo is created only when pack_id is present; it is the sole CARGO
                    // attribute that reaches this object.
                    PackInfo _PackInfo = @object.PackInfo;
                    if (_PackInfo == null)
                    {
                        _PackInfo = new PackInfo();
                        @object.PackInfo = _PackInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _PackInfo.Code = format1;
                }
                if (reader.MoveToAttribute("nhm_name_de"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // The two name variants and the code sit on Cargo directly, unlike the GNG and
                    // cg values, which are grouped in their own objects below.
                    @object.NhmGermanName = format1;
                }
                if (reader.MoveToAttribute("nhm_name"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.NhmRussianName = format1;
                }
                if (reader.MoveToAttribute("nhm_id"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.NhmCode = format1;
                }
                if (reader.MoveToAttribute("gng_name"))
                {
                    // gng_name and gng_id share one GngInfo, created by whichever of the two is
                    // met first.
                    GngInfo _GngInfo = @object.GngInfo;
                    if (_GngInfo == null)
                    {
                        _GngInfo = new GngInfo();
                        @object.GngInfo = _GngInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _GngInfo.Name = format1;
                }
                if (reader.MoveToAttribute("gng_id"))
                {
                    GngInfo _GngInfo = @object.GngInfo;
                    if (_GngInfo == null)
                    {
                        _GngInfo = new GngInfo();
                        @object.GngInfo = _GngInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _GngInfo.Code = format1;
                }
                if (reader.MoveToAttribute("cg_name"))
                {
                    // The cg_ attributes fill EtsngInfo, not GngInfo; both objects expose Name and
                    // Code, so mixing them up compiles without error.
                    EtsngInfo _EtsngInfo = @object.EtsngInfo;
                    if (_EtsngInfo == null)
                    {
                        _EtsngInfo = new EtsngInfo();
                        @object.EtsngInfo = _EtsngInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _EtsngInfo.Name = format1;
                }
                if (reader.MoveToAttribute("cg_id"))
                {
                    EtsngInfo _EtsngInfo = @object.EtsngInfo;
                    if (_EtsngInfo == null)
                    {
                        _EtsngInfo = new EtsngInfo();
                        @object.EtsngInfo = _EtsngInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _EtsngInfo.Code = format1;
                }
                if (reader.MoveToAttribute("calc_weight"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    // Nullable unsigned result: null unless the text is a valid uint.
                    uint? _calculationalWeigth = null;
                    // uint.TryParse with no style argument uses NumberStyles.Integer and the
                    // current culture. So " 42 " gives 42 and "+42" gives 42, while "42.5", "1e3",
                    // "-1", "" and "4294967296" (above uint.MaxValue 4294967295) all fail and
                    // leave null.
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _calculationalWeigth = _uint;
                    }
                    uint? format2 = _calculationalWeigth;
                    // On failure null is still assigned, so the property never keeps a value from
                    // before this attribute was read.
                    @object.CalculationalWeigth = format2;
                }
                if (reader.MoveToAttribute("send_weight"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    uint? _weight = null;
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _weight = _uint;
                    }
                    uint? format2 = _weight;
                    // send_weight fills Weight; calc_weight above fills CalculationalWeigth. Both
                    // use the same uint parsing rules.
                    @object.Weight = format2;
                }
                if (reader.MoveToAttribute("places"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    uint? _placesCount = null;
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _placesCount = _uint;
                    }
                    uint? format2 = _placesCount;
                    // places fills PlacesCount, again null for text that is not a valid uint.
                    @object.PlacesCount = format2;
                }
                // Returns the reader from whichever attribute it last stood on to the CARGO
                // element. Without this, a following Read would start from an attribute node, and
                // LocalName or GetAttribute in the caller would refer to that attribute instead of
                // the element.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Copies the known CONTAINER attributes onto the given Container, following the same rules
        /// as the CARGO reader. Lookup is by name, nested objects are created only on demand,
        /// unparseable numbers become null, and the reader ends on the element.
        /// </summary>
        private void ReadAttributesOfCONTAINER(XmlReader reader, Container @object)
        {
            // No attributes means no changes and the reader is still on the element.
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("cont_cnt_by_uz"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // Both count attributes are kept as text without numeric validation.
                    @object.CountByUZ = format1;
                }
                if (reader.MoveToAttribute("cont_cnt_by_sender"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.CountBySender = format1;
                }
                if (reader.MoveToAttribute("excise_date"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // The excise date stays as raw text; no date format is applied or checked.
                    @object.ExciseDate = format1;
                }
                if (reader.MoveToAttribute("excise_edrpou"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.ExciseEdrpou = format1;
                }
                if (reader.MoveToAttribute("excise_num"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.ExciseNumber = format1;
                }
                if (reader.MoveToAttribute("wagon_rld_num"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string _carriageNumberReload = attribValue;
                    // Reload and regular carriage numbers go to separate properties, and both stay
                    // as plain strings.
                    @object.CarriageNumberReload = _carriageNumberReload;
                }
                if (reader.MoveToAttribute("wagon_num"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string _carriageNumber = attribValue;
                    @object.CarriageNumber = _carriageNumber;
                }
                if (reader.MoveToAttribute("wagon_npp"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    // wagon_npp is the only carriage value parsed as a number here. For example,
                    // "7" gives 7, while "07a" or "-3" give null.
                    uint? _ordinalCarriageNumber = null;
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _ordinalCarriageNumber = _uint;
                    }
                    uint? format2 = _ordinalCarriageNumber;
                    @object.OrdinalCarriageNumber = format2;
                }
                if (reader.MoveToAttribute("cim_name_de"))
                {
                    // cim_name_de, cim_name and cim_size_type share one
                    // CimTypicalContainerCapacityInfo, created by whichever of them is read first.
                    CimTypicalContainerCapacityInfo _CimTypicalContainerCapacityInfo = @object.CimTypicalContainerCapacityInfo;
                    if (_CimTypicalContainerCapacityInfo == null)
                    {
                        _CimTypicalContainerCapacityInfo = new CimTypicalContainerCapacityInfo();
                        @object.CimTypicalContainerCapacityInfo = _CimTypicalContainerCapacityInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _CimTypicalContainerCapacityInfo.GermanName = format1;
                }
                if (reader.MoveToAttribute("cim_name"))
                {
                    CimTypicalContainerCapacityInfo _CimTypicalContainerCapacityInfo = @object.CimTypicalContainerCapacityInfo;
                    if (_CimTypicalContainerCapacityInfo == null)
                    {
                        _CimTypicalContainerCapacityInfo = new CimTypicalContainerCapacityInfo();
                        @object.CimTypicalContainerCapacityInfo = _CimTypicalContainerCapacityInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _CimTypicalContainerCapacityInfo.Name = format1;
                }
                if (reader.MoveToAttribute("cim_size_type"))
                {
                    CimTypicalContainerCapacityInfo _CimTypicalContainerCapacityInfo = @object.CimTypicalContainerCapacityInfo;
                    if (_CimTypicalContainerCapacityInfo == null)
                    {
                        _CimTypicalContainerCapacityInfo = new CimTypicalContainerCapacityInfo();
                        @object.CimTypicalContainerCapacityInfo = _CimTypicalContainerCapacityInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // cim_size_type fills Code on the Cim object. It is a separate property from
                    // size_type_code, which fills TypicalContainerCapacityInfo.Code further down.
                    _CimTypicalContainerCapacityInfo.Code = format1;
                }
                if (reader.MoveToAttribute("property"))
                {
                    // property, u_tare and tare all share one RollingStock. For property, a second
                    // get-or-create level adds OwnerKindInfo beneath it.
                    RollingStock _RollingStock = @object.RollingStock;
                    if (_RollingStock == null)
                    {
                        _RollingStock = new RollingStock();
                        @object.RollingStock = _RollingStock;
                    }
                    OwnerKindInfo _OwnerKindInfo = _RollingStock.OwnerKindInfo;
                    if (_OwnerKindInfo == null)
                    {
                        _OwnerKindInfo = new OwnerKindInfo();
                        _RollingStock.OwnerKindInfo = _OwnerKindInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // The owner kind is kept only as a code string, with no lookup against a
                    // reference list in this method.
                    _OwnerKindInfo.Code = format1;
                }
                if (reader.MoveToAttribute("u_tare"))
                {
                    RollingStock _RollingStock = @object.RollingStock;
                    if (_RollingStock == null)
                    {
                        _RollingStock = new RollingStock();
                        @object.RollingStock = _RollingStock;
                    }
                    // Here the value is read after the RollingStock exists, so an unparseable
                    // u_tare still creates an empty RollingStock whose VerifiedEmptyWeight is
                    // null.
                    string attribValue = reader.Value;
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    uint? _verifiedEmptyWeight = null;
                    // Same uint rules as the cargo weights: " 1200 " gives 1200, and "1200.0" or
                    // "-5" give null.
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _verifiedEmptyWeight = _uint;
                    }
                    uint? format2 = _verifiedEmptyWeight;
                    _RollingStock.VerifiedEmptyWeight = format2;
                }
                if (reader.MoveToAttribute("tare"))
                {
                    RollingStock _RollingStock = @object.RollingStock;
                    if (_RollingStock == null)
                    {
                        _RollingStock = new RollingStock();
                        @object.RollingStock = _RollingStock;
                    }
                    string attribValue = reader.Value;
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    uint? _emptyWeight = null;
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _emptyWeight = _uint;
                    }
                    uint? format2 = _emptyWeight;
                    // tare fills EmptyWeight and u_tare fills VerifiedEmptyWeight on the same
                    // RollingStock. When both attributes occur, both values are kept.
                    _RollingStock.EmptyWeight = format2;
                }
                if (reader.MoveToAttribute("rw_owner"))
                {
                    // RailwayAdministration is created only when rw_owner is present and receives
                    // only its Code from this element.
                    RailwayAdministration _RailwayAdministration = @object.RailwayAdministration;
                    if (_RailwayAdministration == null)
                    {
                        _RailwayAdministration = new RailwayAdministration();
                        @object.RailwayAdministration = _RailwayAdministration;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _RailwayAdministration.Code = format1;
                }
                if (reader.MoveToAttribute("max_weight"))
                {
                    // max_weight and size_type_code share one TypicalContainerCapacityInfo,
                    // separate from the Cim object above. The weight is parsed as uint and the
                    // code is kept as text.
                    TypicalContainerCapacityInfo _TypicalContainerCapacityInfo = @object.TypicalContainerCapacityInfo;
                    if (_TypicalContainerCapacityInfo == null)
                    {
                        _TypicalContainerCapacityInfo = new TypicalContainerCapacityInfo();
                        @object.TypicalContainerCapacityInfo = _TypicalContainerCapacityInfo;
                    }
                    string attribValue = reader.Value;
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //целочисленный тип данных, допускающий пустые значения
                    uint? _grossWeight = null;
                    if (attribValue != null && uint.TryParse(attribValue, out uint _uint))
                    {
                        _grossWeight = _uint;
                    }
                    uint? format2 = _grossWeight;
                    // When max_weight does not parse, GrossWeight is set to null, but the
                    // TypicalContainerCapacityInfo that was just created stays attached to the
                    // container.
                    _TypicalContainerCapacityInfo.GrossWeight = format2;
                }
                if (reader.MoveToAttribute("size_type_code"))
                {
                    TypicalContainerCapacityInfo _TypicalContainerCapacityInfo = @object.TypicalContainerCapacityInfo;
                    if (_TypicalContainerCapacityInfo == null)
                    {
                        _TypicalContainerCapacityInfo = new TypicalContainerCapacityInfo();
                        @object.TypicalContainerCapacityInfo = _TypicalContainerCapacityInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _TypicalContainerCapacityInfo.Code = format1;
                }
                if (reader.MoveToAttribute("feature"))
                {
                    // ContainerKindInfo exists only when feature is present, and it gets the code
                    // alone.
                    ContainerKindInfo _ContainerKindInfo = @object.ContainerKindInfo;
                    if (_ContainerKindInfo == null)
                    {
                        _ContainerKindInfo = new ContainerKindInfo();
                        @object.ContainerKindInfo = _ContainerKindInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _ContainerKindInfo.Code = format1;
                }
                if (reader.MoveToAttribute("rw_note"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string _railwayNotes = attribValue;
                    // rw_note and info fill two distinct note properties, RailwayNotes and Notes.
                    @object.RailwayNotes = _railwayNotes;
                }
                if (reader.MoveToAttribute("info"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    @object.Notes = format1;
                }
                if (reader.MoveToAttribute("cont_num"))
                {
                    //преобразование значения в типе "строка" не требуется
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    // The container number is stored exactly as written, with no format check.
                    @object.Number = format1;
                }
                // Puts the reader back on the CONTAINER element so the caller can go on to its
                // children with Read.
                reader.MoveToElement();
            }
        }
        
        /// <summary>
        /// Reads the nodes after the CONTAINER start and builds Payment, Cargo and Seal objects
        /// into the container's lists in document order. It acts only on element nodes named
        /// PAYMENT, CARGO or SEAL. Every other node, including text and end elements, is passed
        /// over, and the loop keeps going for as long as Read returns true.
        /// </summary>
        private void ReadChildrenOfCONTAINER(XmlReader reader, Container @object)
        {
             // Each pass moves the reader one node forward; the handlers below work on whatever
             // node the reader has just reached.
             while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // The name match is exact and case-sensitive, so "payment" or a prefixed form
                    // with another local name is ignored.
                    if ("PAYMENT".Equals(reader.LocalName))
                    {
                        // GetAttribute reads the value without moving the reader. Direction "0"
                        // sends the payment to DeparturePayments and "1" sends it to
                        // ArrivalPayments. A missing attribute or any other value, such as "2" or
                        // " 0", matches neither branch and the PAYMENT element is dropped.
                        if ("0".Equals(reader.GetAttribute("direction")))
                        {
                            if ("PAYMENT".Equals(reader.LocalName))
                            {
                                // The list is created only when the first departure payment
                                // appears, so a container with none leaves DeparturePayments as it
                                // was.
                                List<Payment> _DeparturePayments = @object.DeparturePayments;
                                if (_DeparturePayments == null)
                                {
                                    _DeparturePayments = new List<Payment>();
                                    @object.DeparturePayments = _DeparturePayments;
                                }
                                // A fresh Payment per element keeps list entries independent, and
                                // it is added even when it has no attributes and all its fields
                                // stay unset.
                                Payment _payment = new Payment();
                                ReadAttributesOfDeparturePAYMENT(reader, _payment);
                                _DeparturePayments.Add(_payment);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction")))
                        {
                            if ("PAYMENT".Equals(reader.LocalName))
                            {
                                // Arrival payments get their own lazily created list, just like
                                // departure ones, and a container may hold both.
                                List<Payment> _ArrivalPayments = @object.ArrivalPayments;
                                if (_ArrivalPayments == null)
                                {
                                    _ArrivalPayments = new List<Payment>();
                                    @object.ArrivalPayments = _ArrivalPayments;
                                }
                                Payment _payment = new Payment();
                                // The arrival reader applies the same mapping as the departure
                                // reader; the direction only decides which list receives the
                                // object.
                                ReadAttributesOfArrivalPAYMENT(reader, _payment);
                                _ArrivalPayments.Add(_payment);
                            }
                        }
                    }
                    // This is a separate if, not an else, but the payment reader ends with
                    // MoveToElement, so after a PAYMENT the reader is still on that element and
                    // this name check fails.
                    if ("CARGO".Equals(reader.LocalName))
                    {
                        // The Cargos list is created on the first CARGO element and then reused
                        // for every later cargo of this container.
                        List<Cargo> _Cargos = @object.Cargos;
                        if (_Cargos == null)
                        {
                            _Cargos = new List<Cargo>();
                            @object.Cargos = _Cargos;
                        }
                        Cargo _cargo = new Cargo();
                        // The cargo is added to the list only after ReadDangerAttributes returns, so the list
                        // holds it in document order with its attributes and children already
                        // read.
                        ReadDangerAttributes(reader, _cargo);
                        _Cargos.Add(_cargo);
                    }
                    // SEAL elements are collected into SealCollection in the order they appear,
                    // with the list created on the first seal.
                    if ("SEAL".Equals(reader.LocalName))
                    {
                        List<Seal> _SealCollection = @object.SealCollection;
                        if (_SealCollection == null)
                        {
                            _SealCollection = new List<Seal>();
                            @object.SealCollection = _SealCollection;
                        }
                        // ReadAttributesOfSEAL receives the new Seal before it is added, so the
                        // list holds only seals whose attributes have already been read.
                        Seal _seal = new Seal();
                        ReadAttributesOfSEAL(reader, _seal);
                        _SealCollection.Add(_seal);
                    }
                }
            }
        }
        /// <summary>
        /// Maps a direction-"0" PAYMENT element's attributes onto a Payment. The amount and VAT are
        /// parsed as decimals, and the currency and payment code go into nested objects created on
        /// demand. It returns with the reader on the element.
        /// </summary>
        private void ReadAttributesOfDeparturePAYMENT(XmlReader reader, Payment @object)
        {
            // A PAYMENT with no attributes yields a Payment with nothing set; the caller still
            // adds it to the list.
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("sum"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //дробный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    // Nullable decimal: stays null unless the text parses.
                    decimal? _sum = null;
                    // NumberStyles.Currency with InvariantCulture accepts surrounding whitespace,
                    // a leading or trailing sign, parentheses, "." as the decimal point and "," as
                    // the group separator, independent of server culture. For example, "1,234.50"
                    // gives 1234.50 and "(7.25)" gives -7.25. Exponent forms such as "1e3",
                    // "12.5%" or empty text fail and leave null.
                    if (attribValue != null && decimal.TryParse(attribValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal _decimal))
                    {
                        _sum = _decimal;
                    }
                    decimal? _Sum = _sum;
                    // Null is assigned on a failed parse as well, so Amount reflects only this
                    // attribute.
                    @object.Amount = _Sum;
                }
                if (reader.MoveToAttribute("nds"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //дробный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    decimal? _nDS = null;
                    // Parsed with the same Currency style and invariant culture as sum, so both
                    // values follow identical number rules.
                    if (attribValue != null && decimal.TryParse(attribValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal _decimal))
                    {
                        _nDS = _decimal;
                    }
                    decimal? _VAT = _nDS;
                    @object.VAT = _VAT;
                }
                if (reader.MoveToAttribute("currency"))
                {
                    // Currency is created only when the currency attribute exists, and it gets
                    // only its Code.
                    Currency _Currency = @object.Currency;
                    if (_Currency == null)
                    {
                        _Currency = new Currency();
                        @object.Currency = _Currency;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Currency.Code = format1;
                }
                if (reader.MoveToAttribute("code"))
                {
                    // The code attribute fills PaymentInfo.SgrCode; PaymentInfo is otherwise left
                    // empty by this method.
                    PaymentInfo _PaymentInfo = @object.PaymentInfo;
                    if (_PaymentInfo == null)
                    {
                        _PaymentInfo = new PaymentInfo();
                        @object.PaymentInfo = _PaymentInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _PaymentInfo.SgrCode = format1;
                }
                // Back on the PAYMENT element; ReadChildrenOfCONTAINER relies on this when it
                // tests the element's name again after this call.
                reader.MoveToElement();
            }
        }
        /// <summary>
        /// Maps a direction-"1" PAYMENT element's attributes onto a Payment. The body matches the
        /// departure reader attribute for attribute, so any change to one mapping must be repeated
        /// in the other to keep the two payment lists consistent.
        /// </summary>
        private void ReadAttributesOfArrivalPAYMENT(XmlReader reader, Payment @object)
        {
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("sum"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //дробный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    decimal? _sum = null;
                    // Same invariant Currency-style decimal parsing as the departure reader, so
                    // "1,234.50" gives 1234.50 and text that does not parse gives null.
                    if (attribValue != null && decimal.TryParse(attribValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal _decimal))
                    {
                        _sum = _decimal;
                    }
                    decimal? _Sum = _sum;
                    @object.Amount = _Sum;
                }
                if (reader.MoveToAttribute("nds"))
                {
                    //последовательный способ разбора значения атрибута опционально присутствующих элементов
                    //дробный тип данных, допускающий пустые значения
                    string attribValue = reader.Value;
                    decimal? _nDS = null;
                    // The nds value becomes VAT under the same parsing rules; a value like "20%"
                    // does not parse and gives null.
                    if (attribValue != null && decimal.TryParse(attribValue, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal _decimal))
                    {
                        _nDS = _decimal;
                    }
                    decimal? _VAT = _nDS;
                    @object.VAT = _VAT;
                }
                if (reader.MoveToAttribute("currency"))
                {
                    // Get-or-create of Currency, attached only when the attribute is present.
                    Currency _Currency = @object.Currency;
                    if (_Currency == null)
                    {
                        _Currency = new Currency();
                        @object.Currency = _Currency;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _Currency.Code = format1;
                }
                if (reader.MoveToAttribute("code"))
                {
                    // Arrival payments also store their code in PaymentInfo.SgrCode, just like
                    // departure ones.
                    PaymentInfo _PaymentInfo = @object.PaymentInfo;
                    if (_PaymentInfo == null)
                    {
                        _PaymentInfo = new PaymentInfo();
                        @object.PaymentInfo = _PaymentInfo;
                    }
                    string attribValue = reader.Value;
                    string format1 = attribValue;
                    _PaymentInfo.SgrCode = format1;
                }
                // Leaves the reader on the PAYMENT element for the caller's next name checks and
                // Read.
                reader.MoveToElement();
            }
        }
    }
}
