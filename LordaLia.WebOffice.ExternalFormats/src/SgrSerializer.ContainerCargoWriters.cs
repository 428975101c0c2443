/*
 * Turns a cargo object model into XML elements inside an XmlDocument. Write_Cargo builds one CARGO
 * element, Write_Cargo_Container writes one SEAL element per seal, and
 * Write_Cargo_DangerProperPacking writes up to four CASHIER elements for a consignment. Each
 * element builder creates a detached element and runs a series of small writers on it. Most
 * writers copy one non-null string from the model into one attribute and stop quietly at the first
 * null link in a chain of nested objects. The builder appends the element to the parent only if
 * something was written. Attributes appear in the order the writers are called, because each is
 * appended at the end of the collection.
 */
using System.Collections.Generic;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        #region Cargo ----------------------------------------------------------

        private void Write_Cargo(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            System.Xml.XmlElement subroot = document.CreateElement("CARGO");

            // Свойства ----------
            
            WriteCargoIsCardAttached(document, subroot, @object);
            // The danger writers from here through DangCls each re-read @object.Danger and return
            // without output when it is null. A cargo without danger data therefore gets none of
            // the danger_, insur_, crash_card, un_code or dang_ attributes.
            Write_Cargo_Attr_DangerProperName(document, subroot, @object);
            Write_Cargo_Attr_DangerPackGroup(document, subroot, @object);
            Write_Cargo_Attr_DangerSigns(document, subroot, @object);
            Write_Cargo_Attr_DangerCode(document, subroot, @object);
            Write_Cargo_Attr_DangerText(document, subroot, @object);
            // insur_name and insur_code come from the nested InsuranceCompany, so both disappear
            // when it is null. insur_date and insur_cont are read directly from the danger data
            // and can appear without them.
            Write_Cargo_Attr_InsurName(document, subroot, @object);
            Write_Cargo_Attr_InsurCode(document, subroot, @object);
            Write_Cargo_Attr_InsurDate(document, subroot, @object);
            Write_Cargo_Attr_InsurCont(document, subroot, @object);
            Write_Cargo_Attr_CrashCard(document, subroot, @object);
            Write_Cargo_Attr_UnCode(document, subroot, @object);
            Write_Cargo_Attr_DangSubCls(document, subroot, @object);
            Write_Cargo_Attr_DangCls(document, subroot, @object);
            // From DevicesCount on, the attribute writers read the cargo itself or its
            // reference-info objects (PackInfo, GngInfo, EtsngInfo) rather than Danger.
            Write_Cargo_Attr_DevicesCount(document, subroot, @object);
            Write_Cargo_Attr_PacketCount(document, subroot, @object); 
            WriteCargoInPackets(document, subroot, @object);
            Write_Cargo_Attr_Density20Deg(document, subroot, @object);
            Write_Cargo_Attr_Ballast(document, subroot, @object);
            Write_Cargo_Attr_Waterlevel(document, subroot, @object);
            Write_Cargo_Attr_Density(document, subroot, @object);
            Write_Cargo_Attr_Temperature(document, subroot, @object);
            Write_Cargo_Attr_TankLevel(document, subroot, @object);
            Write_Cargo_Attr_SizeOverage(document, subroot, @object);
            Write_Cargo_Attr_SizeOverageCargo(document, subroot, @object);
            Write_Cargo_Attr_PackInfoCode(document, subroot, @object);
            Write_Cargo_Attr_NhmGermanName(document, subroot, @object);
            Write_Cargo_Attr_NhmRussianName(document, subroot, @object);
            Write_Cargo_Attr_NhmId(document, subroot, @object);
            Write_Cargo_Attr_GngName(document, subroot, @object);
            Write_Cargo_Attr_GngId(document, subroot, @object);
            Write_Cargo_Attr_CgName(document, subroot, @object);
            Write_Cargo_Attr_CgId(document, subroot, @object);
            WriteCargoCalculationalWeight(document, subroot, @object);
            WriteCargoWeight(document, subroot, @object);
            WriteCargoPlacesCount(document, subroot, @object);

            // Drops an element that received nothing. On an XmlElement, Attributes and ChildNodes
            // are present and Value is null, so the ?. and ?? guards come down to checking for
            // zero attributes and zero child nodes. When no writer produced output, parent_node is
            // left unchanged, so callers cannot count on a CARGO child existing.
            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            // Appending last means the element enters the tree already fully populated, in a
            // single step.
            parent_node.AppendChild(subroot);
        }

        //Danger/@danger_proper_name
        private void Write_Cargo_Attr_DangerProperName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // Pattern shared by the attribute writers: read the value, skip on null, otherwise
            // create the attribute through document and append it to parent_node. Only null is
            // skipped. Any other string, including an empty one, produces an attribute and makes
            // the element count as non-empty in the emptiness check. The attribute writers in this
            // region use distinct names. An Append with a name already present would remove the
            // earlier attribute and add the new one at the end.
            var danger = @object.Danger;
            if (danger != null)
            {
                string attr = danger.DangerProperName;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("danger_proper_name");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@danger_pack_group
        private void Write_Cargo_Attr_DangerPackGroup(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // The pack group is copied as stored text; no validation against a list of groups
                // happens here.
                string attr = danger.DangerPackGroup;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("danger_pack_group");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@danger_signs
        private void Write_Cargo_Attr_DangerSigns(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // danger_signs is written as a single string value, not split into separate
                // attributes or elements.
                string attr = danger.DangerSigns;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("danger_signs");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@danger_code
        private void Write_Cargo_Attr_DangerCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // danger_code and un_code are read from different properties (DangerCode and
                // UNCode), so either can be present without the other.
                string attr = danger.DangerCode;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("danger_code");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@danger_text
        private void Write_Cargo_Attr_DangerText(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // danger_text is copied unchanged; XmlDocument escapes any markup characters when
                // the document is saved.
                string attr = danger.DangerText;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("danger_text");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@insur_name
        private void Write_Cargo_Attr_InsurName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // insur_name is two links below the cargo: Danger, then InsuranceCompany, then its
            // Name. A null at any link drops the attribute. Example: Danger is present and
            // InsuranceCompany has Name set but Code null. That cargo gets insur_name from here
            // and no insur_code from the next writer.
            var danger = @object.Danger;
            if (danger != null)
            {
                InsuranceCompany attr = danger.InsuranceCompany;
                if (attr != null)
                {
                    string value = attr.Name;
                    if (value != null)
                    {
                        System.Xml.XmlAttribute attr_node = document.CreateAttribute("insur_name");
                        attr_node.Value = value;
                        parent_node.Attributes.Append(attr_node);
                    }
                }
            }
        }
        //Danger/@insur_code
        private void Write_Cargo_Attr_InsurCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // Repeats the Danger and InsuranceCompany null checks independently of the previous
            // writer, so each insurance attribute can be called or removed on its own.
            var danger = @object.Danger;
            if (danger != null)
            {
                InsuranceCompany attr = danger.InsuranceCompany;
                if (attr != null)
                {
                    string value = attr.Code;
                    if (value != null)
                    {
                        System.Xml.XmlAttribute attr_node = document.CreateAttribute("insur_code");
                        attr_node.Value = value;
                        parent_node.Attributes.Append(attr_node);
                    }
                }
            }
        }
        //Danger/@insur_date
        private void Write_Cargo_Attr_InsurDate(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // The contract date is passed through as the stored string, with no date parsing
                // or formatting. Its text in the output is exactly what the model holds.
                string attr = danger.InsuranceContractDate;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("insur_date");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@insur_cont
        private void Write_Cargo_Attr_InsurCont(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // insur_cont takes InsuranceContractNumber; the attribute name and the property
                // name differ, which matters when tracing where a value comes from.
                string attr = danger.InsuranceContractNumber;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("insur_cont");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@crash_card
        private void Write_Cargo_Attr_CrashCard(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // crash_card takes EmergencyCardNumber. The XML name does not follow the property
                // name, so search by attribute name when tracing this value.
                string attr = danger.EmergencyCardNumber;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("crash_card");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@un_code
        private void Write_Cargo_Attr_UnCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // un_code copies UNCode as text; leading zeros or other formatting in the stored
                // string are kept as they are.
                string attr = danger.UNCode;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("un_code");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@dang_subcls
        private void Write_Cargo_Attr_DangSubCls(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // dang_subcls is written before dang_cls because Write_Cargo calls the writers in
                // that order, so the subclass attribute precedes the class attribute in the
                // output.
                string attr = danger.SubClass;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("dang_subcls");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //Danger/@dang_cls
        private void Write_Cargo_Attr_DangCls(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            var danger = @object.Danger;
            if (danger != null)
            {
                // The class is read from Class_, and only null suppresses the attribute.
                string attr = danger.Class_;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("dang_cls");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //@devices_count
        private void Write_Cargo_Attr_DevicesCount(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // devices_count is written as the raw string from the model. No numeric parsing or
            // range check happens here, so any text passes through unchanged.
            string attr = @object.DevicesCount;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("devices_count");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //@packet_count
        private void Write_Cargo_Attr_PacketCount(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // packet_count is written right after devices_count, before the in-packet data,
            // following the call order in Write_Cargo.
            string attr = @object.PacketCount;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("packet_count");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@density20deg
        private void Write_Cargo_Attr_Density20Deg(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // density20deg, density, temperature and tank_level are all plain strings in the
            // model. No unit conversion or number formatting happens here, so the output holds
            // exactly the stored text.
            string attr = @object.Density20Deg;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("density20deg");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@ballast
        private void Write_Cargo_Attr_Ballast(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // ballast is independent of the other tank-related values; each is written or skipped
            // on its own null check.
            string attr = @object.Ballast;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("ballast");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@waterlevel
        private void Write_Cargo_Attr_Waterlevel(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // waterlevel reads WaterLevel; the XML name has no separator, unlike the other
            // multi-word attributes here.
            string attr = @object.WaterLevel;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("waterlevel");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@density
        private void Write_Cargo_Attr_Density(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // density and density20deg come from separate properties, so either can appear without
            // the other.
            string attr = @object.Density;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("density");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@temperature
        private void Write_Cargo_Attr_Temperature(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // temperature is copied as text, with no unit attached by this writer.
            string attr = @object.Temperature;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("temperature");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@tank_level
        private void Write_Cargo_Attr_TankLevel(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // tank_level reads TankLevel and follows the same null rule as its neighbours.
            string attr = @object.TankLevel;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("tank_level");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //@size_overage
        private void Write_Cargo_Attr_SizeOverage(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // size_overage takes OverageSummary while the next writer's size_overage_cargo takes
            // Overage. Swapping these two reads would silently exchange the attributes.
            string attr = @object.OverageSummary;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("size_overage");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@size_overage_cargo
        private void Write_Cargo_Attr_SizeOverageCargo(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // size_overage_cargo is written only when Overage is non-null, regardless of whether
            // size_overage was written.
            string attr = @object.Overage;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("size_overage_cargo");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //@PackInfo/@code
        private void Write_Cargo_Attr_PackInfoCode(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // PackInfo.Code is written under pack_id. A null PackInfo or a null Code both leave
            // the attribute out.
            PackInfo attr = @object.PackInfo;
            if (attr != null)
            {
                string value = attr.Code;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("pack_id");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //@nhm_name_de
        private void Write_Cargo_Attr_NhmGermanName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // The German and Russian NHM names and the NHM code are three separate direct
            // properties. Each is written or skipped on its own.
            string attr = @object.NhmGermanName;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("nhm_name_de");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@nhm_name
        private void Write_Cargo_Attr_NhmRussianName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // The property NhmRussianName is written under nhm_name, without a language suffix,
            // unlike nhm_name_de.
            string attr = @object.NhmRussianName;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("nhm_name");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //@nhm_id
        private void Write_Cargo_Attr_NhmId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // nhm_id takes NhmCode; the XML name says id while the property says code.
            string attr = @object.NhmCode;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("nhm_id");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //@GngInfo/@name
        private void Write_Cargo_Attr_GngName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // gng_name and gng_id both hang off GngInfo, so a null GngInfo drops both. A GngInfo
            // with only one of Name or Code set yields only that attribute.
            GngInfo attr = @object.GngInfo;
            if (attr != null)
            {
                string value = attr.Name;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("gng_name");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //@GngInfo/@code
        private void Write_Cargo_Attr_GngId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // GngInfo.Code is written under gng_id.
            GngInfo attr = @object.GngInfo;
            if (attr != null)
            {
                string value = attr.Code;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("gng_id");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //@EtsngInfo/@name
        private void Write_Cargo_Attr_CgName(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // The cg_ attributes come from EtsngInfo: Name becomes cg_name and Code becomes cg_id.
            // A null EtsngInfo drops both.
            EtsngInfo attr = @object.EtsngInfo;
            if (attr != null)
            {
                string value = attr.Name;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("cg_name");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }
        //@EtsngInfo/@code
        private void Write_Cargo_Attr_CgId(XmlDocument document, XmlElement parent_node, Cargo @object)
        {
            // cg_id is checked separately from cg_name, so a code without a name is still written.
            EtsngInfo attr = @object.EtsngInfo;
            if (attr != null)
            {
                string value = attr.Code;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("cg_id");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //Container/Seal[]
        private void Write_Cargo_Container(XmlDocument document, XmlElement parent_node, Container @object)
        {
            // Writes one SEAL element per seal directly under parent_node, with no wrapping
            // container element. n is taken once before the loop, so the list must not change
            // while the loop runs. A null list writes nothing. A null item reaches the seal
            // writers, which dereference it.
            List<Seal> col = @object.SealCollection;
            if (col != null)
            {
                int i = 0, n = col.Count;
                while (i < n)
                {
                    Seal item = col[i];
                    // Seals are written in list order. A seal that yields no attributes is dropped
                    // by Write_Cargo_Container_Seal, so the number of SEAL elements can be smaller
                    // than col.Count.
                    Write_Cargo_Container_Seal(document, parent_node, item);
                    ++i;
                }
            }
        }
        /// <summary>
        /// Builds one SEAL element, fills it from the station, the seal info, the owner kind, the
        /// control sign and WriteSealCount, and appends it only if something was written. The
        /// station-based writers run first, so rw_smgs and stn lead the attribute list.
        /// </summary>
        private void Write_Cargo_Container_Seal(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            System.Xml.XmlElement subroot = document.CreateElement("SEAL");

            // Свойства ----------

            Write_Cargo_Container_Seal_Attr_RwSmgs(document, subroot, @object);
            Write_Cargo_Container_Seal_Attr_Stn(document, subroot, @object);
            Write_Cargo_Container_Seal_Attr_ZpuId(document, subroot, @object);
            Write_Cargo_Container_Seal_Attr_OwnerZpu(document, subroot, @object);
            Write_Cargo_Container_Seal_Attr_CheckSign(document, subroot, @object);
            WriteSealCount(document, subroot, @object);

            // Same emptiness rule as for CARGO: a seal whose writers added no attribute or child
            // node is not appended at all.
            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            parent_node.AppendChild(subroot);
        }

        //Seal/Station/RailwaySmgs/@code
        private void Write_Cargo_Container_Seal_Attr_RwSmgs(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // rw_smgs is three links below the seal: Station, then RailwaySmgs, then Code. A null
            // at any link drops the attribute without affecting stn.
            Station station = @object.Station;
            if (station!=null)
            {
                RailwaySmgs smgs = station.RailwaySmgs;
                if (smgs != null)
                {
                    string value = smgs.Code;
                    if (value != null)
                    {
                        System.Xml.XmlAttribute attr_node = document.CreateAttribute("rw_smgs");
                        attr_node.Value = value;
                        parent_node.Attributes.Append(attr_node);
                    }
                }
            }
        }

        //Seal/Station/@esr_code
        private void Write_Cargo_Container_Seal_Attr_Stn(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // stn holds the station's EsrCode. It shares the Station lookup with rw_smgs, so a
            // seal without a station gets neither attribute.
            Station station = @object.Station;
            if (station != null)
            {
                string attr = station.EsrCode;
                if (attr != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("stn");
                    attr_node.Value = attr;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //Seal/SealInfo/@code
        private void Write_Cargo_Container_Seal_Attr_ZpuId(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // SealInfo.Code is written under zpu_id; a null SealInfo or a null Code leaves it out.
            SealInfo attr = @object.SealInfo;
            if (attr != null)
            {
                string value = attr.Code;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("zpu_id");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //Seal/SealOwnerKindInfo/@code
        private void Write_Cargo_Container_Seal_Attr_OwnerZpu(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // The owner kind's Code becomes owner_zpu. Only the code is written, not any other
            // field of SealOwnerKindInfo.
            SealOwnerKindInfo attr = @object.SealOwnerKindInfo;
            if (attr != null)
            {
                string value = attr.Code;
                if (value != null)
                {
                    System.Xml.XmlAttribute attr_node = document.CreateAttribute("owner_zpu");
                    attr_node.Value = value;
                    parent_node.Attributes.Append(attr_node);
                }
            }
        }

        //Seal/@check_sign
        private void Write_Cargo_Container_Seal_Attr_CheckSign(XmlDocument document, XmlElement parent_node, Seal @object)
        {
            // check_sign takes ControlSign, read directly from the seal.
            string attr = @object.ControlSign;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("check_sign");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //Consignment/Нужная касса
        //direction = "1" - на прибытие или реализацию
        //direction = "0" - на отправление или списание
        private void Write_Cargo_DangerProperPacking(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            // Writes up to four CASHIER elements under parent_node, in a fixed order: new arrival,
            // new departure, old arrival, old departure. Each one is optional and independent of
            // the others. A null Content writes none, but @object itself must be non-null.
            Consignment consignment = @object.Content;
            if (consignment != null)
            {
                // Arrival cashiers go through the writers that add direction "1"; departure
                // cashiers go through those that add "0".
                Cashier cashier = consignment.NewArrivalCashier;
                if (cashier != null)
                {
                    Write_Cargo_DangerProperPacking_NewCashier1(document, parent_node, cashier);
                }
            }
            
            if (consignment != null)
            {
                // The consignment check is repeated for each cashier, so each block can be moved
                // or removed without depending on the others.
                Cashier cashier = consignment.NewDepartureCashier;
                if (cashier != null)
                {
                    Write_Cargo_DangerProperPacking_NewCashier0(document, parent_node, cashier);
                }
            }

            if (consignment != null)
            {
                // Old-style cashiers carry separate name parts and a sign instead of a key id, so
                // they use their own writers. They still get the same CASHIER element name and
                // direction values, so in the output the two styles differ only in their attribute
                // set.
                OldCashier cashier = consignment.OldArrivalCashier;
                if (cashier != null)
                {
                    Write_Cargo_DangerProperPacking_OldCashier1(document, parent_node, cashier);
                }
            }

            if (consignment != null)
            {
                OldCashier cashier = consignment.OldDepartureCashier;
                if (cashier != null)
                {
                    Write_Cargo_DangerProperPacking_OldCashier0(document, parent_node, cashier);
                }
            }
        }
        /// <summary>
        /// Builds a CASHIER element from a new-style arrival cashier, holding key_id and last_name
        /// plus direction "1".
        /// </summary>
        private void Write_Cargo_DangerProperPacking_NewCashier1(XmlDocument document, XmlElement parent_node, Cashier @object)
        {
            XmlElement subroot = document.CreateElement("CASHIER");

            // Свойства ----------
            Write_Cargo_DangerProperPacking_NewCashier_Attr_KeyId(document, subroot, @object);
            Write_Cargo_DangerProperPacking_NewCashier_Attr_LastName(document, subroot, @object);

            // The emptiness check comes before direction is set. If the order were swapped, a
            // cashier with both KeyId and Name null would still be written as a CASHIER holding
            // only direction. Example: with KeyId null and Name null, no attribute is added and
            // the method returns with nothing appended.
            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            // SetAttribute runs after the data attributes, so direction appears last in the
            // element.
            subroot.SetAttribute("direction", "1");
            parent_node.AppendChild(subroot);
        }
        /// <summary>
        /// Departure counterpart of the method above. It differs only in the direction value it
        /// writes.
        /// </summary>
        private void Write_Cargo_DangerProperPacking_NewCashier0(XmlDocument document, XmlElement parent_node, Cashier @object)
        {
            XmlElement subroot = document.CreateElement("CASHIER");

            // Свойства ----------
            Write_Cargo_DangerProperPacking_NewCashier_Attr_KeyId(document, subroot, @object);
            Write_Cargo_DangerProperPacking_NewCashier_Attr_LastName(document, subroot, @object);

            // The same check-before-direction order applies, so an empty departure cashier is
            // dropped entirely.
            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            subroot.SetAttribute("direction", "0");
            parent_node.AppendChild(subroot);
        }
        /// <summary>
        /// Builds a CASHIER element from an old-style arrival cashier: middle, first and last name
        /// and sign, then direction "1".
        /// </summary>
        private void Write_Cargo_DangerProperPacking_OldCashier1(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            XmlElement subroot = document.CreateElement("CASHIER");

            // Свойства ----------
            Write_Cargo_DangerProperPacking_OldCashier_Attr_MiddleName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_FirstName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_LastName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_Sign(document, subroot, @object);

            // Example: an OldCashier with only Sign set yields CASHIER with sign followed by
            // direction="1". With all four fields null, it returns before direction is added and
            // nothing is appended.
            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            subroot.SetAttribute("direction", "1");
            parent_node.AppendChild(subroot);
        }
        /// <summary>
        /// Departure counterpart for old-style cashiers, writing direction "0".
        /// </summary>
        private void Write_Cargo_DangerProperPacking_OldCashier0(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            XmlElement subroot = document.CreateElement("CASHIER");

            // Свойства ----------
            Write_Cargo_DangerProperPacking_OldCashier_Attr_MiddleName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_FirstName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_LastName(document, subroot, @object);
            Write_Cargo_DangerProperPacking_OldCashier_Attr_Sign(document, subroot, @object);

            if ((subroot.Attributes?.Count ?? 0) == 0 && (subroot.ChildNodes?.Count ?? 0) == 0 && (subroot.Value?.Length ?? 0) == 0)
                return;

            // direction is added only to an element that already holds data, and so comes last in
            // its attributes.
            subroot.SetAttribute("direction", "0");
            parent_node.AppendChild(subroot);
        }
        //Consignment/Нужная касса/Новой редакции /@key_id
        private void Write_Cargo_DangerProperPacking_NewCashier_Attr_KeyId(XmlDocument document, XmlElement parent_node, Cashier @object)
        {
            // key_id is written only for new-style cashiers; old-style cashiers have no writer for
            // it.
            string attr = @object.KeyId;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("key_id");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //Consignment/Нужная касса/Новой редакции /@last_name
        private void Write_Cargo_DangerProperPacking_NewCashier_Attr_LastName(XmlDocument document, XmlElement parent_node, Cashier @object)
        {
            // The new cashier's single Name is written under last_name, the same attribute name
            // the old cashier uses for LastName.
            string attr = @object.Name;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("last_name");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }

        //Consignment/Нужная касса/OldCashier /@middle_name
        private void Write_Cargo_DangerProperPacking_OldCashier_Attr_MiddleName(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            // Old-style name parts are written in the order middle, first, last, so middle_name
            // comes first among the attributes.
            string attr = @object.MiddleName;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("middle_name");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //Consignment/Нужная касса/OldCashier /@first_name
        private void Write_Cargo_DangerProperPacking_OldCashier_Attr_FirstName(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            // first_name exists only on old-style cashiers.
            string attr = @object.FirstName;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("first_name");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //Consignment/Нужная касса/OldCashier /@last_name
        private void Write_Cargo_DangerProperPacking_OldCashier_Attr_LastName(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            // Shares the last_name attribute name with the new-style writer, though it reads
            // LastName instead of Name.
            string attr = @object.LastName;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("last_name");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        //Consignment/Нужная касса/OldCashier /@sign
        private void Write_Cargo_DangerProperPacking_OldCashier_Attr_Sign(XmlDocument document, XmlElement parent_node, OldCashier @object)
        {
            // sign is the last data attribute of an old-style CASHIER, placed just before
            // direction.
            string attr = @object.Sign;
            if (attr != null)
            {
                System.Xml.XmlAttribute attr_node = document.CreateAttribute("sign");
                attr_node.Value = attr;
                parent_node.Attributes.Append(attr_node);
            }
        }
        #endregion
    }
}
