/*
 * Writes cargo, dangerous-goods, seal and wagon data from the DOM model into an XmlDocument that
 * is being built. Most methods copy one string from a Cargo, Seal or Wagon into one fixed-name
 * attribute on the element they are given. Some reach that string through one or two nested
 * objects, and nothing is added when any link in the chain, or the value itself, is null.
 * AddXmlElementConsignmentDocumentData walks from the document data down to its wagon list and
 * hands each wagon to AddXmlElementWagon, which builds a WAGON_RLD element by calling a fixed
 * sequence of writers. AddXmlElementWagonSeals does the same for SEAL elements through
 * AddXmlElementSeal, and both builders attach their element only if it ended up holding something.
 * Nothing is kept between calls: the XmlDocument passed in is the only shared state, and every
 * attribute and element is created from it.
 */
using System.Collections.Generic;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Core;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {

        /// <summary>
        /// Writes danger_proper_name from the cargo's Danger object onto the given element. A
        /// missing Danger or a null name adds nothing. Only null is skipped: an empty string still
        /// produces danger_proper_name="", and this holds for every string writer in this class.
        /// </summary>
        private void AddXmlAttributesDanger(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // Each danger writer reads Danger again and checks it for null on its own, so any of
            // them can be called alone and in any order without relying on another writer's check.
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string DangerProperName = Danger.DangerProperName;
                if (DangerProperName != null)
                {
                    // The attribute is created by the same document that owns parent_node.
                    // XmlAttributeCollection.Append throws if it is given a node from another
                    // document, which is why every writer takes the document as a parameter.
                    XmlAttribute attr = document.CreateAttribute("danger_proper_name");
                    attr.Value = DangerProperName;
                    // If the element already has an attribute with this name, Append removes the
                    // old one and adds this one at the end. Calling a writer twice therefore
                    // leaves a single attribute holding the later value.
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes danger_pack_group from Danger.DangerPackGroup, with the same two null checks as
        /// the other single-level danger writers.
        /// </summary>
        private void AddXmlAttributesDangerPackGroup(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string DangerPackGroup = Danger.DangerPackGroup;
                if (DangerPackGroup != null)
                {
                    XmlAttribute attr = document.CreateAttribute("danger_pack_group");
                    attr.Value = DangerPackGroup;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes danger_signs from Danger.DangerSigns, copied exactly as stored. Nothing is
        /// written if Danger or the value is null.
        /// </summary>
        private void AddXmlAttributesDangerSigns(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string DangerSigns = Danger.DangerSigns;
                if (DangerSigns != null)
                {
                    XmlAttribute attr = document.CreateAttribute("danger_signs");
                    attr.Value = DangerSigns;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes danger_code from Danger.DangerCode, copied verbatim as a string. It adds nothing
        /// when either the Danger object or the code is null.
        /// </summary>
        private void AddXmlAttributesDangerCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string DangerCode = Danger.DangerCode;
                if (DangerCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("danger_code");
                    attr.Value = DangerCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes danger_text from Danger.DangerText. The text goes in as an attribute value, and
        /// XmlDocument escapes characters such as quotes and ampersands when the document is saved.
        /// </summary>
        private void AddXmlAttributesDangerText(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string DangerText = Danger.DangerText;
                if (DangerText != null)
                {
                    XmlAttribute attr = document.CreateAttribute("danger_text");
                    attr.Value = DangerText;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Reaches two levels down, from Danger to its InsuranceCompany, and writes insur_name from
        /// the company's Name. For example, a Danger with a class set but no InsuranceCompany still
        /// gets dang_cls from its own writer, but gets no insur_name.
        /// </summary>
        private void AddXmlAttributesDangerInsurName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                InsuranceCompany InsuranceCompany = Danger.InsuranceCompany;
                if (InsuranceCompany != null)
                {
                    string InsuranceContractName = InsuranceCompany.Name;
                    if (InsuranceContractName != null)
                    {
                        XmlAttribute attr = document.CreateAttribute("insur_name");
                        attr.Value = InsuranceContractName;
                        parent_node.Attributes.Append(attr);
                    }
                }
            }
        }

        /// <summary>
        /// Despite its generic name, this writes only insur_code, taken from
        /// Danger.InsuranceCompany.Code, behind the same two null checks as
        /// AddXmlAttributesDangerInsurName. Both read the same company object, so insur_name and
        /// insur_code always describe one company.
        /// </summary>
        private void AddXmlAttributes(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                InsuranceCompany InsuranceCompany = Danger.InsuranceCompany;
                if (InsuranceCompany != null)
                {
                    string InsuranceContractInsurer = InsuranceCompany.Code;
                    if (InsuranceContractInsurer != null)
                    {
                        XmlAttribute attr = document.CreateAttribute("insur_code");
                        attr.Value = InsuranceContractInsurer;
                        parent_node.Attributes.Append(attr);
                    }
                }
            }
        }

        /// <summary>
        /// Writes insur_date from Danger.InsuranceContractDate. That value is already a string and
        /// is copied as is, with no date parsing or formatting, so its format is whatever the model
        /// holds.
        /// </summary>
        private void AddXmlAttributesDangerInsurDate(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string InsuranceContractDate = Danger.InsuranceContractDate;
                if (InsuranceContractDate != null)
                {
                    XmlAttribute attr = document.CreateAttribute("insur_date");
                    attr.Value = InsuranceContractDate;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes insur_cont from Danger.InsuranceContractNumber. It reads the Danger directly, not
        /// its InsuranceCompany, so it can appear even when insur_name and insur_code are absent.
        /// </summary>
        private void AddXmlAttributesDangerInsurCont(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string InsuranceContractNumber = Danger.InsuranceContractNumber;
                if (InsuranceContractNumber != null)
                {
                    XmlAttribute attr = document.CreateAttribute("insur_cont");
                    attr.Value = InsuranceContractNumber;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes crash_card from Danger.EmergencyCardNumber, skipped when the Danger or the number
        /// is null.
        /// </summary>
        private void AddXmlAttributesDangerCrashCard(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string EmergencyCardNumber = Danger.EmergencyCardNumber;
                if (EmergencyCardNumber != null)
                {
                    XmlAttribute attr = document.CreateAttribute("crash_card");
                    attr.Value = EmergencyCardNumber;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes un_code from Danger.UNCode, copied unchanged. The attribute is absent for cargo
        /// with no Danger.
        /// </summary>
        private void AddXmlAttributesDangerUnCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string UNCode = Danger.UNCode;
                if (UNCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("un_code");
                    attr.Value = UNCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes dang_subcls from Danger.SubClass. It is independent of dang_cls, so either one
        /// can appear without the other.
        /// </summary>
        private void AddXmlAttributesDangerDangSubcls(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string SubClass = Danger.SubClass;
                if (SubClass != null)
                {
                    XmlAttribute attr = document.CreateAttribute("dang_subcls");
                    attr.Value = SubClass;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes dang_cls from Danger.Class_. It follows the same null rules as the rest of the
        /// danger writers.
        /// </summary>
        private void AddXmlAttributesDangerDangCls(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            Danger Danger = @object.Danger;
            if (Danger != null)
            {
                string Class_ = Danger.Class_;
                if (Class_ != null)
                {
                    XmlAttribute attr = document.CreateAttribute("dang_cls");
                    attr.Value = Class_;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Despite its generic name, this writes devices_count from the Cargo itself rather than
        /// through Danger. It is therefore written whether or not the cargo has a Danger.
        /// </summary>
        private void AddXmlAttributesCargo(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string DevicesCount = @object.DevicesCount;
            if (DevicesCount != null)
            {
                XmlAttribute attr = document.CreateAttribute("devices_count");
                attr.Value = DevicesCount;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes packet_count from a string property, copied without parsing. For example, "12"
        /// gives packet_count="12", and a non-numeric string would be written just as it is.
        /// </summary>
        private void AddXmlAttributesCargoPacketCount(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string PacketCount = @object.PacketCount;
            if (PacketCount != null)
            {
                XmlAttribute attr = document.CreateAttribute("packet_count");
                attr.Value = PacketCount;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes density20deg from Cargo.Density20Deg. It is separate from the plain density
        /// attribute, and both can appear on the same element.
        /// </summary>
        private void AddXmlAttributesCargoDensity20deg(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string Density20Deg = @object.Density20Deg;
            if (Density20Deg != null)
            {
                XmlAttribute attr = document.CreateAttribute("density20deg");
                attr.Value = Density20Deg;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes ballast from Cargo.Ballast, skipped only when the value is null.
        /// </summary>
        private void AddXmlAttributesCargoBallast(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string Ballast = @object.Ballast;
            if (Ballast != null)
            {
                XmlAttribute attr = document.CreateAttribute("ballast");
                attr.Value = Ballast;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes waterlevel from Cargo.WaterLevel. The attribute name has no underscore, unlike
        /// tank_level below.
        /// </summary>
        private void AddXmlAttributesCargoWaterlevel(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string WaterLevel = @object.WaterLevel;
            if (WaterLevel != null)
            {
                XmlAttribute attr = document.CreateAttribute("waterlevel");
                attr.Value = WaterLevel;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes density from Cargo.Density, which has no link to Density20Deg. Each attribute is
        /// written only from its own property.
        /// </summary>
        private void AddXmlAttributesCargoDensity(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string Density = @object.Density;
            if (Density != null)
            {
                XmlAttribute attr = document.CreateAttribute("density");
                attr.Value = Density;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes temperature from Cargo.Temperature as a string. No units or number formatting are
        /// applied here.
        /// </summary>
        private void AddXmlAttributesCargoTemperature(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string Temperature = @object.Temperature;
            if (Temperature != null)
            {
                XmlAttribute attr = document.CreateAttribute("temperature");
                attr.Value = Temperature;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes tank_level from Cargo.TankLevel, skipped when null.
        /// </summary>
        private void AddXmlAttributesCargoTankLevel(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string TankLevel = @object.TankLevel;
            if (TankLevel != null)
            {
                XmlAttribute attr = document.CreateAttribute("tank_level");
                attr.Value = TankLevel;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes size_overage from Cargo.OverageSummary. It is not derived from Cargo.Overage,
        /// which has its own size_overage_cargo writer.
        /// </summary>
        private void AddXmlAttributesCargoSizeOverage(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string OverageSummary = @object.OverageSummary;
            if (OverageSummary != null)
            {
                XmlAttribute attr = document.CreateAttribute("size_overage");
                attr.Value = OverageSummary;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes size_overage_cargo from Cargo.Overage. With the writer above, the two overage
        /// properties map to two distinct attributes.
        /// </summary>
        private void AddXmlAttributesCargoSizeOverageCargo(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string CargoOverage = @object.Overage;
            if (CargoOverage != null)
            {
                XmlAttribute attr = document.CreateAttribute("size_overage_cargo");
                attr.Value = CargoOverage;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes pack_id from PackInfo.Code. A cargo with no PackInfo, or a PackInfo with a null
        /// Code, gets no pack_id.
        /// </summary>
        private void AddXmlAttributesCargoPackId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            PackInfo PackInfo = @object.PackInfo;
            if (PackInfo != null)
            {
                string WrapperType = PackInfo.Code;
                if (WrapperType != null)
                {
                    XmlAttribute attr = document.CreateAttribute("pack_id");
                    attr.Value = WrapperType;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes nhm_name_de from Cargo.NhmGermanName, skipped when null.
        /// </summary>
        private void AddXmlAttributesCargoNhmNameDe(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string NhmGermanName = @object.NhmGermanName;
            if (NhmGermanName != null)
            {
                XmlAttribute attr = document.CreateAttribute("nhm_name_de");
                attr.Value = NhmGermanName;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes nhm_name from Cargo.NhmRussianName. The unsuffixed attribute name carries this
        /// property, while the German one gets the _de suffix.
        /// </summary>
        private void AddXmlAttributesCargoNhmName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string NhmRussianName = @object.NhmRussianName;
            if (NhmRussianName != null)
            {
                XmlAttribute attr = document.CreateAttribute("nhm_name");
                attr.Value = NhmRussianName;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes nhm_id from Cargo.NhmCode. The NHM values are plain Cargo properties, unlike GNG
        /// and ETSNG, which sit behind their own info objects.
        /// </summary>
        private void AddXmlAttributesCargoNhmId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            string NhmCode = @object.NhmCode;
            if (NhmCode != null)
            {
                XmlAttribute attr = document.CreateAttribute("nhm_id");
                attr.Value = NhmCode;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes gng_name from GngInfo.Name. A null GngInfo suppresses both this attribute and
        /// gng_id.
        /// </summary>
        private void AddXmlAttributesCargoGngName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            GngInfo GngInfo = @object.GngInfo;
            if (GngInfo != null)
            {
                string GngItemName = GngInfo.Name;
                if (GngItemName != null)
                {
                    XmlAttribute attr = document.CreateAttribute("gng_name");
                    attr.Value = GngItemName;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes gng_id from GngInfo.Code. It re-reads the same GngInfo as gng_name, so a code can
        /// be written without a name and the reverse.
        /// </summary>
        private void AddXmlAttributesCargoGngId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            GngInfo GngInfo = @object.GngInfo;
            if (GngInfo != null)
            {
                string GngItemCode = GngInfo.Code;
                if (GngItemCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("gng_id");
                    attr.Value = GngItemCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes cg_name from the cargo's EtsngInfo.Name. The cg_ prefix is the attribute name
        /// used for the ETSNG data.
        /// </summary>
        private void AddXmlAttributesCargoCgName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            EtsngInfo EtsngInfo = @object.EtsngInfo;
            if (EtsngInfo != null)
            {
                string EtsngItemName = EtsngInfo.Name;
                if (EtsngItemName != null)
                {
                    XmlAttribute attr = document.CreateAttribute("cg_name");
                    attr.Value = EtsngItemName;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes cg_id from EtsngInfo.Code, with the same two-step null checks as cg_name.
        /// </summary>
        private void AddXmlAttributesCargoCgId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            EtsngInfo EtsngInfo = @object.EtsngInfo;
            if (EtsngInfo != null)
            {
                string EtsngItemCode = EtsngInfo.Code;
                if (EtsngItemCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("cg_id");
                    attr.Value = EtsngItemCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Each seal becomes a SEAL element placed directly under parent_node, with no wrapping
        /// element, in list-index order. A null or empty SealCollection adds nothing.
        /// </summary>
        private void AddXmlElementsWagonSeals(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            List<Seal> SealCollection = @object.SealCollection;
            if (SealCollection != null)
            {
                for (int index = 0; index < SealCollection.Count; index++)
                {
                    // A null entry in the list would throw when AddXmlElementSeal reads its
                    // properties, because entries are not checked here.
                    Seal item = SealCollection[index];
                    AddXmlElementSeal(document, parent_node, item);
                }
            }
        }

        /// <summary>
        /// Builds one SEAL element for a seal. The call order fixes the attribute order in the
        /// output: rw_smgs, stn, zpu_id, owner_zpu, check_sign, then count.
        /// </summary>
        private void AddXmlElementSeal(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // The element starts out detached and is filled in before anything decides whether it
            // is kept. A dropped seal therefore never touches the parent.
            XmlElement node = document.CreateElement("SEAL");
            AddXmlAttributesSeal(document, node, @object);
            AddXmlAttributesSealStn(document, node, @object);
            AddXmlAttributesSealZpuId(document, node, @object);
            AddXmlAttributesSealOwnerZpu(document, node, @object);
            AddXmlAttributesSealCheckSign(document, node, @object);
            WriteSealCount(document, node, @object);
            // An element's Value is always null and its Attributes collection is not null, so in
            // effect this tests for no attributes and no child nodes. For example, a seal with no
            // Station, SealInfo, owner kind, sign or count leaves an empty SEAL, and nothing is
            // appended.
            if ((node.Attributes == null || node.Attributes.Count == 0) && (node.ChildNodes == null || node.ChildNodes.Count == 0) && (node.Value == null || node.Value.Length == 0))
                return;
            // The element is attached only after all its attributes are set, so the parent never
            // holds a half-filled SEAL.
            parent_node.AppendChild(node);
        }

        /// <summary>
        /// Goes three levels deep, Seal to Station to RailwaySmgs to Code, and writes rw_smgs. Any
        /// null along that chain skips only this attribute.
        /// </summary>
        private void AddXmlAttributesSeal(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            Station Station = @object.Station;
            if (Station != null)
            {
                RailwaySmgs RailwaySmgs = Station.RailwaySmgs;
                if (RailwaySmgs != null)
                {
                    string RailwayCodeSmgs = RailwaySmgs.Code;
                    if (RailwayCodeSmgs != null)
                    {
                        XmlAttribute attr = document.CreateAttribute("rw_smgs");
                        attr.Value = RailwayCodeSmgs;
                        parent_node.Attributes.Append(attr);
                    }
                }
            }
        }

        /// <summary>
        /// Writes stn from Station.EsrCode. It shares the Station with the rw_smgs writer, so a
        /// seal whose Station has no RailwaySmgs still gets stn.
        /// </summary>
        private void AddXmlAttributesSealStn(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            Station Station = @object.Station;
            if (Station != null)
            {
                string EsrCode = Station.EsrCode;
                if (EsrCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("stn");
                    attr.Value = EsrCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes zpu_id from SealInfo.Code, skipped when SealInfo or its Code is null.
        /// </summary>
        private void AddXmlAttributesSealZpuId(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            SealInfo SealInfo = @object.SealInfo;
            if (SealInfo != null)
            {
                string SealTypeCode = SealInfo.Code;
                if (SealTypeCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("zpu_id");
                    attr.Value = SealTypeCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes owner_zpu from SealOwnerKindInfo.Code, with the same two-level null checks.
        /// </summary>
        private void AddXmlAttributesSealOwnerZpu(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            SealOwnerKindInfo SealOwnerKindInfo = @object.SealOwnerKindInfo;
            if (SealOwnerKindInfo != null)
            {
                string SealOwnerKindCode = SealOwnerKindInfo.Code;
                if (SealOwnerKindCode != null)
                {
                    XmlAttribute attr = document.CreateAttribute("owner_zpu");
                    attr.Value = SealOwnerKindCode;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes check_sign straight from the seal's ControlSign, with a single null check.
        /// </summary>
        private void AddXmlAttributesSealCheckSign(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            string ControlSign = @object.ControlSign;
            if (ControlSign != null)
            {
                XmlAttribute attr = document.CreateAttribute("check_sign");
                attr.Value = ControlSign;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Walks Content, then LoadingStructure, then ContainerRouteHistory, and a null at any step
        /// ends the walk quietly. No element of its own is created: each wagon becomes a WAGON_RLD
        /// directly under parent_node, in list order. Empty wagons are dropped by
        /// AddXmlElementWagon, so a list of 3 wagons with one carrying no data yields 2 WAGON_RLD
        /// elements.
        /// </summary>
        private void AddXmlElementConsignmentDocumentData(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            Consignment Consignment = @object.Content;
            if (Consignment != null)
            {
                LoadingStructure LoadingStructure = Consignment.LoadingStructure;
                if (LoadingStructure != null)
                {
                    List<Wagon> ContainerRouteHistory = LoadingStructure.ContainerRouteHistory;
                    if (ContainerRouteHistory != null)
                    {
                        for (int index = 0; index < ContainerRouteHistory.Count; index++)
                        {
                            // A null Wagon entry is passed on unchecked and would throw at its
                            // first property read inside AddXmlElementWagon.
                            Wagon item = ContainerRouteHistory[index];
                            AddXmlElementWagon(document, parent_node, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one WAGON_RLD element for a wagon. Attributes come out in the order they are
        /// first written and child nodes in the order they are appended, so reordering these calls
        /// changes the XML even for the same data. The list-valued writers near the end, such as
        /// SerializeWagonListCargo and SerializeWagonListSeal, run after all the single-value
        /// writers.
        /// </summary>
        private void AddXmlElementWagon(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            // The element is created detached, as in AddXmlElementSeal, so a wagon that produces
            // nothing never appears under the parent.
            XmlElement node = document.CreateElement("WAGON_RLD");
            AddXmlAttributesWagon(document, node, @object);
            AddXmlAttributesWagonExciseDate(document, node, @object);
            AddXmlAttributesWagonExciseEdrpou(document, node, @object);
            AddXmlAttributesWagonExciseNum(document, node, @object);
            AddXmlAttributesWagonTankReleaseDate(document, node, @object);
            WriteWagonTankResidualPressure(document, node, @object);
            AddXmlAttributesWagonTankState(document, node, @object);
            WriteWagonPromotedBy(document, node, @object);
            AddXmlAttributesWagonRwSmgsOwner(document, node, @object);
            AddXmlAttributesWagonNameFirmRenter(document, node, @object);
            AddXmlAttributesWagonNameFirmOperator(document, node, @object);
            AddXmlAttributesWagonNameFirmOwner(document, node, @object);
            AddXmlAttributesWagonCodeFirmOwner(document, node, @object);
            AddXmlAttributesWagonEdrpouFirmOwner(document, node, @object);
            AddXmlAttributesWagonEorderHolderName(document, node, @object);
            AddXmlAttributesWagonEorderHolderEdrpou(document, node, @object);
            AddXmlAttributesWagonEorderProperty(document, node, @object);
            AddXmlAttributesWagonClearingSpan(document, node, @object);
            AddXmlAttributesWagonInspectionInfo(document, node, @object);
            AddXmlAttributesWagonOpusNum(document, node, @object);
            AddXmlAttributesWagonDoubleOper(document, node, @object);
            SerializeWagon_CutDate(document, node, @object);
            SerializeWagon_DetachmentStation(document, node, @object);
            SerializeWagon_NextDocumentSer(document, node, @object);
            SerializeWagon_NextDocumentNum(document, node, @object);
            SerializeWagon_ActReason(document, node, @object);
            SerializeWagon_ActDate(document, node, @object);
            SerializeWagon_ActNumber(document, node, @object);
            WriteWagonIsRemoved(document, node, @object);
            SerializeWagon_EquipmentOverage(document, node, @object);
            SerializeWagon_Overage(document, node, @object);
            SerializeWagon_UnloadGngInfo(document, node, @object);
            SerializeWagon_UnloadEtsngInfo(document, node, @object);
            SerializeWagon_UseAsKindInfo(document, node, @object);
            SerializeWagon_RollingStock_SubmittedInsteadKindInfo(document, node, @object);
            SerializeWagon_RollingStock_RollingStockInfo(document, node, @object);
            SerializeWagon_RollingStock_OwnerKindInfo(document, node, @object);
            WriteWagonVerifiedEmptyWeight(document, node, @object);
            WriteWagonEmptyWeight(document, node, @object);
            WriteWagonCarryingCapacity(document, node, @object);
            SerializeWagon_RailwayAdministration(document, node, @object);
            SerializeWagon_KRSCode(document, node, @object);
            WriteWagonAxesCount(document, node, @object);
            WriteWagonConductorsCount(document, node, @object);
            SerializeWagon_RefrigeratorSectionNumber(document, node, @object);
            WriteWagonFrameLength(document, node, @object);
            WriteWagonRailwayEmptyWeight(document, node, @object);
            SerializeWagon_TankKindName(document, node, @object);
            WriteWagonTechnicalNorm(document, node, @object);
            WriteWagonUnremovableEquipmentWeight(document, node, @object);
            WriteWagonRemovableEquipmentWeight(document, node, @object);
            WriteWagonRollersWeight(document, node, @object);
            SerializeWagon_Number(document, node, @object);
            SerializeWagonListPayment(document, node, @object);
            SerializeWagon_ForwardDoc(document, node, @object);
            SerializeWagon_Reload(document, node, @object);
            SerializeWagonListCargo(document, node, @object);
            SerializeWagonListSeal(document, node, @object);
            // This uses the same emptiness test as for SEAL. A wagon is kept as soon as any single
            // writer has added an attribute or a child node.
            if ((node.Attributes == null || node.Attributes.Count == 0) && (node.ChildNodes == null || node.ChildNodes.Count == 0) && (node.Value == null || node.Value.Length == 0))
                return;
            parent_node.AppendChild(node);
        }

        /// <summary>
        /// Writes load_num from Wagon.EOrderLoadNumber. The attribute name differs from the
        /// property name, so searches for one will not find the other.
        /// </summary>
        private void AddXmlAttributesWagon(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string EOrderNumber = @object.EOrderLoadNumber;
            if (EOrderNumber != null)
            {
                XmlAttribute attr = document.CreateAttribute("load_num");
                attr.Value = EOrderNumber;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes excise_date from Wagon.ExciseDate, a string copied without date handling.
        /// </summary>
        private void AddXmlAttributesWagonExciseDate(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string ExciseDate = @object.ExciseDate;
            if (ExciseDate != null)
            {
                XmlAttribute attr = document.CreateAttribute("excise_date");
                attr.Value = ExciseDate;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes excise_edrpou from Wagon.ExciseEdrpou, skipped when null.
        /// </summary>
        private void AddXmlAttributesWagonExciseEdrpou(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string ExciseEdrpou = @object.ExciseEdrpou;
            if (ExciseEdrpou != null)
            {
                XmlAttribute attr = document.CreateAttribute("excise_edrpou");
                attr.Value = ExciseEdrpou;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes excise_num from Wagon.ExciseNumber. The three excise attributes are independent,
        /// so any subset can appear.
        /// </summary>
        private void AddXmlAttributesWagonExciseNum(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string ExciseNumber = @object.ExciseNumber;
            if (ExciseNumber != null)
            {
                XmlAttribute attr = document.CreateAttribute("excise_num");
                attr.Value = ExciseNumber;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes tank_release_date from Wagon.TankReleaseDate as a verbatim string.
        /// </summary>
        private void AddXmlAttributesWagonTankReleaseDate(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string TankReleaseDate = @object.TankReleaseDate;
            if (TankReleaseDate != null)
            {
                XmlAttribute attr = document.CreateAttribute("tank_release_date");
                attr.Value = TankReleaseDate;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes tank_state from the Code of the wagon's TankState object. A TankState with a null
        /// Code writes nothing, just like a missing TankState.
        /// </summary>
        private void AddXmlAttributesWagonTankState(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            TankStateInfo TankStateCode = @object.TankState;
            if (TankStateCode != null)
            {
                string Code = TankStateCode.Code;
                if (Code != null)
                {
                    XmlAttribute attr = document.CreateAttribute("tank_state");
                    attr.Value = Code;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes rw_smgs_owner from the wagon's own RailwaySmgs.Code. Seals reach the same
        /// RailwaySmgs type through their Station, but they write it as rw_smgs.
        /// </summary>
        private void AddXmlAttributesWagonRwSmgsOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            RailwaySmgs RailwayOwner = @object.RailwaySmgs;
            if (RailwayOwner != null)
            {
                string NumberInformationSystemOwner = RailwayOwner.Code;
                if (NumberInformationSystemOwner != null)
                {
                    XmlAttribute attr = document.CreateAttribute("rw_smgs_owner");
                    attr.Value = NumberInformationSystemOwner;
                    parent_node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Writes name_firm_renter from Wagon.RenterCompanyName.
        /// </summary>
        private void AddXmlAttributesWagonNameFirmRenter(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string RenterCompanyName = @object.RenterCompanyName;
            if (RenterCompanyName != null)
            {
                XmlAttribute attr = document.CreateAttribute("name_firm_renter");
                attr.Value = RenterCompanyName;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes name_firm_operator from Wagon.OperatorCompanyName, skipped when null.
        /// </summary>
        private void AddXmlAttributesWagonNameFirmOperator(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string OperatorCompanyName = @object.OperatorCompanyName;
            if (OperatorCompanyName != null)
            {
                XmlAttribute attr = document.CreateAttribute("name_firm_operator");
                attr.Value = OperatorCompanyName;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes name_firm_owner from Wagon.OwnerCompanyName. It is independent of the owner's
        /// code and EDRPOU attributes below.
        /// </summary>
        private void AddXmlAttributesWagonNameFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string OwnerCompanyName = @object.OwnerCompanyName;
            if (OwnerCompanyName != null)
            {
                XmlAttribute attr = document.CreateAttribute("name_firm_owner");
                attr.Value = OwnerCompanyName;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes code_firm_owner from Wagon.OwnerCompanyCode, skipped when null.
        /// </summary>
        private void AddXmlAttributesWagonCodeFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string OwnerCompanyCode = @object.OwnerCompanyCode;
            if (OwnerCompanyCode != null)
            {
                XmlAttribute attr = document.CreateAttribute("code_firm_owner");
                attr.Value = OwnerCompanyCode;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes edrpou_firm_owner from Wagon.OwnerCompanyEdrpou, copied as a string, so any
        /// leading zeros are kept.
        /// </summary>
        private void AddXmlAttributesWagonEdrpouFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string OwnerCompanyEdrpou = @object.OwnerCompanyEdrpou;
            if (OwnerCompanyEdrpou != null)
            {
                XmlAttribute attr = document.CreateAttribute("edrpou_firm_owner");
                attr.Value = OwnerCompanyEdrpou;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes eorder_holder_name from Wagon.EOrderHolderName.
        /// </summary>
        private void AddXmlAttributesWagonEorderHolderName(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string EOrderInvoiceSender = @object.EOrderHolderName;
            if (EOrderInvoiceSender != null)
            {
                XmlAttribute attr = document.CreateAttribute("eorder_holder_name");
                attr.Value = EOrderInvoiceSender;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes eorder_holder_edrpou from Wagon.EOrderHolderEdrpou, copied unchanged.
        /// </summary>
        private void AddXmlAttributesWagonEorderHolderEdrpou(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string EOrderInvoiceSenderCode = @object.EOrderHolderEdrpou;
            if (EOrderInvoiceSenderCode != null)
            {
                XmlAttribute attr = document.CreateAttribute("eorder_holder_edrpou");
                attr.Value = EOrderInvoiceSenderCode;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes eorder_property from Wagon.EOrderWagonProperty, skipped when null.
        /// </summary>
        private void AddXmlAttributesWagonEorderProperty(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string EOrderProperty = @object.EOrderWagonProperty;
            if (EOrderProperty != null)
            {
                XmlAttribute attr = document.CreateAttribute("eorder_property");
                attr.Value = EOrderProperty;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes clearing_span from Wagon.ClearingSpan as given.
        /// </summary>
        private void AddXmlAttributesWagonClearingSpan(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string ClearingSpan = @object.ClearingSpan;
            if (ClearingSpan != null)
            {
                XmlAttribute attr = document.CreateAttribute("clearing_span");
                attr.Value = ClearingSpan;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes inspection_info from Wagon.InspectionInfo. Free text is escaped by XmlDocument
        /// when saved, not here.
        /// </summary>
        private void AddXmlAttributesWagonInspectionInfo(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string InspectionInfo = @object.InspectionInfo;
            if (InspectionInfo != null)
            {
                XmlAttribute attr = document.CreateAttribute("inspection_info");
                attr.Value = InspectionInfo;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes opus_num from Wagon.OpusNum, skipped when null.
        /// </summary>
        private void AddXmlAttributesWagonOpusNum(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string OpusNum = @object.OpusNum;
            if (OpusNum != null)
            {
                XmlAttribute attr = document.CreateAttribute("opus_num");
                attr.Value = OpusNum;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Writes double_oper from Wagon.DoubleOperType. It is the last single-string writer called
        /// from AddXmlElementWagon in this group.
        /// </summary>
        private void AddXmlAttributesWagonDoubleOper(XmlDocument document, XmlElement parent_node, Wagon @object)
        {
            string DoubleOperType = @object.DoubleOperType;
            if (DoubleOperType != null)
            {
                XmlAttribute attr = document.CreateAttribute("double_oper");
                attr.Value = DoubleOperType;
                parent_node.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Shared by every SEAL writer.
        /// </summary>
        private void WriteSealCount(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // Unlike the string writers, this tests Count for null and then reads its Value. A
            // missing count writes nothing, while any set value, zero included, is written, for
            // example count="0".
            if (@object.Count != null)
            {
                XmlAttribute att = document.CreateAttribute("count");
                // Formatting with the invariant culture keeps the text independent of the current
                // thread's culture, so digits and any decimal separator come out the same on every
                // machine.
                att.Value = @object.Count.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // AddXmlElementSeal calls this writer last, so count is always the final attribute
                // on a SEAL element.
                parent_node.Attributes.Append(att);
            }
        }
    }
}
