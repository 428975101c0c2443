/*
 * Builds the attribute-only XML elements SPECIAL_COND and CIM_INFO for a shipment document from
 * the LoadingStructure and CimInfo domain objects. Each small writer reads one value, walking a
 * chain of references from its argument and stopping silently at the first null, and adds it as an
 * attribute on the element handed to it. WriteSpecialCondition and WriteCimInfo each create their
 * element, run their writers in a fixed sequence and attach the element to the parent only if some
 * writer produced output. WriteConsignment is the entry into the CIM_INFO part: it unwraps the
 * document content and forwards its CimInfo. The shared state is the element under construction,
 * whose attribute collection collects the writers' output.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
    using LordaLia.WebOffice.Dom;
    using LordaLia.WebOffice.Dom.Core;
    using LordaLia.WebOffice.Dom.Nsi;

    using System.Xml;
    using System.Xml.Schema;

    public partial class SgrSerializer
    {
        #region SG_SPECIAL_COND
        
        //Особые условия (2.22)

        private void WriteSpecialConditionParameter(XmlDocument document, XmlElement parent_node, SpecialCondition obj)
        {
            // Only a null Parameter suppresses the attribute; an empty string still produces
            // val="" on the element, because nothing here checks the length.
            string str = obj.Parameter;

            if (str != null)
            {
                var node = document.CreateAttribute("val");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        /// <summary>
        /// Same shape as the parameter writer: a null Code adds nothing, while an empty Code yields
        /// code="" on the parent.
        /// </summary>
        private void WriteSpecialConditionCode(XmlDocument document, XmlElement parent_node, SpecialCondition obj)
        {
            string str = obj.Code;

            if (str != null)
            {
                var node = document.CreateAttribute("code");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        /// <summary>
        /// Builds the SPECIAL_COND element from the scrap-metal data of the first wagon cargo, the
        /// first container cargo and the first loose cargo of the loading structure. The element is
        /// created detached from the tree, filled by nine attribute writers, and then either
        /// dropped or appended to parent_node with a fixed code of 26.
        /// </summary>
        private void WriteSpecialCondition(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            var serializer = this;

            var node = document.CreateElement("SPECIAL_COND");

            // The order of these nine calls is significant. Within each group of three, the wagon,
            // container and cargo writers add an attribute with the same name.
            // XmlAttributeCollection.Append replaces an existing attribute of that name. So when
            // several sources carry a value, the later writer overwrites the earlier one. For
            // example, if the first wagon cargo has ScrapOwner "A" and the first loose cargo has
            // "B", the element ends up with scrap_metal_owner="B".
            serializer.WriteWagonScrapOwner(document, node, obj);

            serializer.WriteContainerScrapOwner(document, node, obj);
            serializer.WriteCargoScrapOwner(document, node, obj);
            serializer.WriteWagonScrapName(document, node, obj);
            serializer.WriteContainerScrapName(document, node, obj);
            serializer.WriteCargoScrapName(document, node, obj);
            serializer.WriteWagonScrapCode(document, node, obj);
            serializer.WriteContainerScrapCode(document, node, obj);
            serializer.WriteCargoScrapCode(document, node, obj);

            // An XmlElement reports a null Value, so in practice this test asks whether any writer
            // added an attribute or a child. If none did, nothing is appended and no SPECIAL_COND
            // appears in the output.
            if ((node.Attributes == null || node.Attributes.Count == 0)
                && (node.ChildNodes == null || node.ChildNodes.Count == 0)
                && (node.Value == null || node.Value.Length == 0)
                )
            {
                return;
            }

            // The fixed code attribute is set only after the emptiness test. Setting it earlier
            // would make every element non-empty, so an empty SPECIAL_COND carrying only code="26"
            // would be emitted for loads without scrap data.
            node.SetAttribute("code", "26");

            // The element was created by the same document, so it can be appended without
            // importing; it becomes the last child of parent_node.
            parent_node.AppendChild(node);
        }

        /// <summary>
        /// Reads Wagons[0].Cargos[0].ScrapOwner. A null or empty wagon list, a null first wagon, a
        /// null or empty cargo list, a null first cargo or a null owner each leave the element
        /// untouched.
        /// </summary>
        private void WriteWagonScrapOwner(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Wagons != null && obj.Wagons.Count != 0)
            {
                // The list is already known to be non-empty here, so this always takes the first
                // wagon. Any further wagons and their cargos are not consulted by this writer.
                var wagon = obj.Wagons.Count == 0 ? null : obj.Wagons[0];

                if (wagon != null)
                {
                    if (wagon.Cargos != null && wagon.Cargos.Count != 0)
                    {
                        var cargo = wagon.Cargos.Count == 0 ? null : wagon.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapOwner != null)
                            {
                                // This attribute name is shared with the container and cargo owner
                                // writers. A value written here survives only if neither of those
                                // later writers finds an owner.
                                var node = document.CreateAttribute("scrap_metal_owner");
                                node.Value = cargo.ScrapOwner;
                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads Containers[0].Cargos[0].ScrapOwner with the same null and empty guards as the
        /// wagon variant. Only the first container and its first cargo are considered.
        /// </summary>
        private void WriteContainerScrapOwner(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Containers != null && obj.Containers.Count != 0)
            {
                var container = obj.Containers.Count == 0 ? null : obj.Containers[0];

                if (container != null)
                {
                    if (container.Cargos != null && container.Cargos.Count != 0)
                    {
                        var cargo = container.Cargos.Count == 0 ? null : container.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapOwner != null)
                            {
                                // Runs after the wagon writer, so a container owner replaces a
                                // wagon owner already stored under scrap_metal_owner.
                                var node = document.CreateAttribute("scrap_metal_owner");

                                node.Value = cargo.ScrapOwner;

                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first element of the structure's own Cargos list, one level shallower than the
        /// wagon and container paths. It is the last owner writer called, so its value wins over
        /// both others.
        /// </summary>
        private void WriteCargoScrapOwner(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Cargos != null && obj.Cargos.Count != 0)
            {
                var cargo = obj.Cargos.Count == 0 ? null : obj.Cargos[0];

                if (cargo != null)
                {
                    if (cargo.ScrapOwner != null)
                    {
                        var node = document.CreateAttribute("scrap_metal_owner");

                        node.Value = cargo.ScrapOwner;

                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        /// <summary>
        /// Reads Wagons[0].Cargos[0].ScrapType.Name. A cargo without a ScrapType, or a ScrapType
        /// whose Name is null, adds nothing.
        /// </summary>
        private void WriteWagonScrapName(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Wagons != null && obj.Wagons.Count != 0)
            {
                var wagon = obj.Wagons.Count == 0 ? null : obj.Wagons[0];

                if (wagon != null)
                {
                    if (wagon.Cargos != null && wagon.Cargos.Count != 0)
                    {
                        var cargo = wagon.Cargos.Count == 0 ? null : wagon.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapType != null)
                            {
                                // The name is taken from the ScrapType reference, not from the
                                // cargo itself. The separate null check on str below is what
                                // distinguishes a missing name from an empty one: an empty Name
                                // still produces scrap_metal_name="".
                                var str = cargo.ScrapType.Name;

                                if (str != null)
                                {
                                    var node = document.CreateAttribute("scrap_metal_name");

                                    node.Value = str;

                                    parent_node.Attributes.Append(node);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Container counterpart of the wagon name writer, following
        /// Containers[0].Cargos[0].ScrapType.Name. It is called after the wagon version, so it
        /// overrides a wagon name when both exist.
        /// </summary>
        private void WriteContainerScrapName(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Containers != null && obj.Containers.Count != 0)
            {
                var container = obj.Containers.Count == 0 ? null : obj.Containers[0];

                if (container != null)
                {
                    if (container.Cargos != null && container.Cargos.Count != 0)
                    {
                        var cargo = container.Cargos.Count == 0 ? null : container.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapType != null)
                            {
                                var str = cargo.ScrapType.Name;

                                if (str != null)
                                {
                                    var node = document.CreateAttribute("scrap_metal_name");

                                    node.Value = str;

                                    parent_node.Attributes.Append(node);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loose-cargo counterpart reading Cargos[0].ScrapType.Name. Being the last name writer
        /// called, its value is the one kept when all three paths supply a name.
        /// </summary>
        private void WriteCargoScrapName(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Cargos != null && obj.Cargos.Count != 0)
            {
                var cargo = obj.Cargos.Count == 0 ? null : obj.Cargos[0];

                if (cargo != null)
                {
                    if (cargo.ScrapType != null)
                    {
                        var str = cargo.ScrapType.Name;

                        if (str != null)
                        {
                            var node = document.CreateAttribute("scrap_metal_name");

                            node.Value = str;

                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same path as the wagon name writer but emits ScrapType.Code as
        /// scrap_metal_code. Name and code are independent, so a ScrapType with a code and a null
        /// name yields only the code attribute.
        /// </summary>
        private void WriteWagonScrapCode(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Wagons != null && obj.Wagons.Count != 0)
            {
                var wagon = obj.Wagons.Count == 0 ? null : obj.Wagons[0];

                if (wagon != null)
                {
                    if (wagon.Cargos != null && wagon.Cargos.Count != 0)
                    {
                        var cargo = wagon.Cargos.Count == 0 ? null : wagon.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapType != null)
                            {
                                // Only a null Code is skipped; any string, including an empty one,
                                // is written as is without trimming or validation.
                                var str = cargo.ScrapType.Code;

                                if (str != null)
                                {
                                    var node = document.CreateAttribute("scrap_metal_code");

                                    node.Value = str;

                                    parent_node.Attributes.Append(node);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Container path for the scrap code. It overrides a code written by the wagon writer and
        /// is itself overridden by the loose-cargo writer.
        /// </summary>
        private void WriteContainerScrapCode(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Containers != null && obj.Containers.Count != 0)
            {
                var container = obj.Containers.Count == 0 ? null : obj.Containers[0];

                if (container != null)
                {
                    if (container.Cargos != null && container.Cargos.Count != 0)
                    {
                        var cargo = container.Cargos.Count == 0 ? null : container.Cargos[0];

                        if (cargo != null)
                        {
                            if (cargo.ScrapType != null)
                            {
                                var str = cargo.ScrapType.Code;

                                if (str != null)
                                {
                                    var node = document.CreateAttribute("scrap_metal_code");

                                    node.Value = str;

                                    parent_node.Attributes.Append(node);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Final code writer. It reads the first loose cargo, so its scrap_metal_code replaces
        /// either earlier value.
        /// </summary>
        private void WriteCargoScrapCode(XmlDocument document, XmlElement parent_node, LoadingStructure obj)
        {
            if (obj.Cargos != null && obj.Cargos.Count != 0)
            {
                var cargo = obj.Cargos.Count == 0 ? null : obj.Cargos[0];

                if (cargo != null)
                {
                    if (cargo.ScrapType != null)
                    {
                        var str = cargo.ScrapType.Code;

                        if (str != null)
                        {
                            var node = document.CreateAttribute("scrap_metal_code");

                            node.Value = str;

                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        #endregion

        #region SG_CONSIGNMENT
        
        /// <summary>
        /// Entry point for the transportation-info part of a consignment document. If the document
        /// data has no Content, or the content has no CimInfo, nothing is written and parent_node
        /// is left unchanged.
        /// </summary>
        private void WriteConsignment(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData obj)
        {
            var serializer = this;

            var consignment = obj.Content;

            if (consignment != null)
            {
                //информация о перевозке (п.3.18)
                var transportationInfo = consignment.CimInfo;

                if (transportationInfo != null)
                {
                    // CIM_INFO is attached directly under parent_node rather than under an
                    // intermediate consignment element, so the caller decides where it sits in the
                    // output tree.
                    serializer.WriteCimInfo(document, parent_node, transportationInfo);
                }
            }
        }

        #region СМГС-301 TransportationInfo

        /// <summary>
        /// Builds one CIM_INFO element from a CimInfo. Each writer adds at most one attribute,
        /// named distinctly from the others in the shown writers, so none overwrites another. The
        /// element is appended only if at least one attribute ends up on it.
        /// </summary>
        private void WriteCimInfo(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var serializer = this;

            //транспортировочная накладная (п.3.18)
            var node = document.CreateElement("CIM_INFO");

            // Attributes are appended in call order, so the serialized attribute order follows
            // this sequence. Carriers come from 4 down to 1, and station fields go from railway
            // code through names to station code.
            serializer.WriteExportMark(document, node, obj);
            serializer.WriteTermsOfDeclaration(document, node, obj);
            //номер и дата таможенного приходного документа (MRN) (п.3.18.1)
            serializer.WriteMrnCode(document, node, obj);
            //код налоговой администрации - АRC (п.3.18.2)
            serializer.WriteArcCode(document, node, obj);
            //сообщение для получателя (п.3.18.8 - 3.18.9)
            serializer.WriteSenderNote(document, node, obj);
            //код перевозчика - 4(4) (п.3.18.13)
            serializer.WriteArrivalCarrier4(document, node, obj);
            //код перевозчика - 3(4) (п.3.18.12)
            serializer.WriteArrivalCarrier3(document, node, obj);
            //код перевозчика - 2(4) (п.3.18.11)
            serializer.WriteArrivalCarrier2(document, node, obj);
            //код перевозчика - 1(4) (п.3.18.10)
            serializer.WriteArrivalCarrier1(document, node, obj);
            //код перевозчика - 4(3) (пункт 3.18.17 СМГС)
            serializer.WriteDepartureCarrier4(document, node, obj);
            //код перевозчика - 3(3) (пункт 3.18.16 СМГС)
            serializer.WriteDepartureCarrier3(document, node, obj);
            //код перевозчика - 2(3) (пункт 3.18.15 СМГС)
            serializer.WriteDepartureCarrier2(document, node, obj);
            //код перевозчика - 1(3) (пункт 3.18.14 СМГС)
            serializer.WriteDepartureCarrier1(document, node, obj);
            //маршрут движения (пункт 3.18.16.1 СМГС)
            serializer.WriteRouteInfo(document, node, obj);
            //Наименование груза по Вес.накл.(на немецком) – строка
            serializer.WriteGermanWeightText(document, node, obj);
            //пункт перевалки код дороги
            serializer.WriteTranshipmentRailway(document, node, obj);
            //пункт перевалки наименование станции на англ. языке
            serializer.WriteTranshipmentNameEn(document, node, obj);
            //пункт перевалки наименование станции на нем. языке
            serializer.WriteTranshipmentNameDe(document, node, obj);
            //пункт перевалки наименование станции на русском языке
            serializer.WriteTranshipmentName(document, node, obj);
            //пункт перевалки код станции
            serializer.WriteTranshipmentStation(document, node, obj);
            //код дороги СМГС отправителя
            serializer.WriteReceiveRailwaySmgs(document, node, obj);
            //код дороги отправителя
            serializer.WriteReceiveRailway(document, node, obj);
            //наименование станции отправителя на англ. языке
            serializer.WriteReceiveNameEn(document, node, obj);
            //наименование станции отправителя на нем. языке
            serializer.WriteReceiveNameDe(document, node, obj);
            //наименование станции отправителя на русском языке
            serializer.WriteReceiveName(document, node, obj);
            //код станции отправителя
            serializer.WriteReceiveStation(document, node, obj);
            //код дороги назначения
            serializer.WriteDeliveryRailway(document, node, obj);
            //наименование станции назначения на англ. языке
            serializer.WriteDeliveryNameEn(document, node, obj);
            //наименование станции назначения на нем. языке
            serializer.WriteDeliveryNameDe(document, node, obj);
            //наименование станции назначения на русском языке
            serializer.WriteDeliveryName(document, node, obj);
            //код станции назначения
            serializer.WriteDeliveryStation(document, node, obj);
            // These later writers follow the same convention of adding attributes to node. They
            // therefore count toward the emptiness test below.
            serializer.WritePrimaryAgent(document, node, obj);
            serializer.WriteResponsiblePerson(document, node, obj);
            serializer.WritePlaceDateFrom(document, node, obj);
            serializer.WritePaymentBillDate(document, node, obj);
            serializer.WritePaymentBillNum(document, node, obj);
            serializer.WritePaymentCurrency(document, node, obj);
            serializer.WriteCashOnDeliveryPrice(document, node, obj);
            serializer.WriteOthersAgents(document, node, obj);
            serializer.WriteIsNonExpertSystem(document, node, obj);
            serializer.WriteInterestedInDeliveryPrice(document, node, obj);
            serializer.WriteInterestCurrency(document, node, obj);
            serializer.WriteIncotermsStation(document, node, obj);
            serializer.WriteIncotermsCode(document, node, obj);
            serializer.WriteIsExtraordinary(document, node, obj);
            serializer.WriteAcceptsCuv(document, node, obj);
            serializer.WriteCustomStationNameEn(document, node, obj);
            serializer.WriteCustomStationNameDe(document, node, obj);
            serializer.WriteCustomStationName(document, node, obj);
            serializer.WriteCustomStationCode(document, node, obj);
            serializer.WriteFrancoPriceMax(document, node, obj);
            serializer.WriteFrancoPriceMin(document, node, obj);

            // XmlElement.Value is null, so this effectively checks for attributes and children. A
            // CimInfo whose fields are all unset produces no CIM_INFO element at all, rather than
            // an empty tag.
            if ((node.Attributes == null || node.Attributes.Count == 0)
                && (node.ChildNodes == null || node.ChildNodes.Count == 0)
                && (node.Value == null || node.Value.Length == 0)
                )
            {
                return;
            }

            // The element is appended only after every writer has run, so parent_node never holds
            // a partially built CIM_INFO if the method returns early.
            parent_node.AppendChild(node);
        }

        //номер и дата таможенного приходного документа (MRN) (п.3.18.1)
        private void WriteMrnCode(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Copies the string verbatim. Null means absent, while an empty string is still
            // emitted as mrn_code="".
            string str = obj.IdentificationCustomsNumber;

            if (str != null)
            {
                var node = document.CreateAttribute("mrn_code");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        //код налоговой администрации - АRC (п.3.18.2)
        private void WriteArcCode(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The same null-only guard applies: no trimming or length check, and the value goes
            // out exactly as stored.
            string str = obj.TaxAdministrativeCodeARC;

            if (str != null)
            {
                var node = document.CreateAttribute("arc_code");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        //сообщение для получателя (пункт 3.18.8-3.18.9)
        private void WriteSenderNote(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The value comes from NotesForReciever and is written under sender_note. The source
            // property and the attribute name differ, so a search by either name alone will miss
            // the other.
            var str = obj.NotesForReciever;
            if (str != null)
            {
                var node = document.CreateAttribute("sender_note");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        //код перевозчика - 4(4) (п.3.18.13)
        private void WriteArrivalCarrier4(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The attribute value is the carrier's Name property. A carrier object with a null
            // Name is treated like a missing carrier and adds nothing.
            var carrier = obj.ArrivalCarrier4;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    // The suffix digit matches the ArrivalCarrier property index. Arrival carriers
                    // map to arr_agent_code_1 through _4 and departure carriers to
                    // dep_agent_code_1 through _4.
                    var node = document.CreateAttribute("arr_agent_code_4");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 3(4) (п.3.18.12)
        private void WriteArrivalCarrier3(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Identical pattern to the other carrier writers: a carrier reference, then its Name,
            // then one attribute; a null at either step skips the write.
            var carrier = obj.ArrivalCarrier3;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("arr_agent_code_3");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 2(4) (п.3.18.11)
        private void WriteArrivalCarrier2(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var carrier = obj.ArrivalCarrier2;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("arr_agent_code_2");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 1(4) (п.3.18.10)
        private void WriteArrivalCarrier1(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The first arrival carrier is written last among the arrival group because
            // WriteCimInfo calls them from 4 down to 1. This affects only attribute order in the
            // text, not which values appear.
            var carrier = obj.ArrivalCarrier1;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("arr_agent_code_1");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 4(3) (пункт 3.18.17 СМГС)
        private void WriteDepartureCarrier4(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Departure-side counterpart of the arrival writers, reading DepartureCarrier4.Name
            // into dep_agent_code_4.
            var carrier = obj.DepartureCarrier4;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("dep_agent_code_4");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 3(3) (пункт 3.18.16 СМГС)
        private void WriteDepartureCarrier3(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var carrier = obj.DepartureCarrier3;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("dep_agent_code_3");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 2(3) (пункт 3.18.15 СМГС)
        private void WriteDepartureCarrier2(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var carrier = obj.DepartureCarrier2;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("dep_agent_code_2");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код перевозчика - 1(3) (пункт 3.18.14 СМГС)
        private void WriteDepartureCarrier1(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Last carrier writer called. Like the others, it writes Name and leaves the element
            // unchanged when the carrier or its Name is null.
            var carrier = obj.DepartureCarrier1;
            if (carrier != null)
            {
                var str = carrier.Name;
                if (str != null)
                {
                    var node = document.CreateAttribute("dep_agent_code_1");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //Маршрут движения (пункт 3.18.16.1 СМГС)
        private void WriteRouteInfo(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Route text is passed through as a single attribute string. Any line breaks in it
            // become part of the attribute value, and XmlDocument escapes them on output.
            var str = obj.RouteInfoText;
            if (str != null)
            {
                var node = document.CreateAttribute("route_info");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        //Наименование груза по Вес.накл.(на немецком) – строка
        private void WriteGermanWeightText(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Written under weight_name_de. An empty string yields the attribute with an empty
            // value, and only null omits it.
            var str = obj.GermanWeightText;
            if (str != null)
            {
                var node = document.CreateAttribute("weight_name_de");
                node.Value = str;
                parent_node.Attributes.Append(node);
            }
        }

        //пункт перевалки код дороги
        private void WriteTranshipmentRailway(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Follows TranshipmentStation.RailwayAdministration.Code. A station without an
            // administration, or an administration without a code, omits place_transhipment_rw,
            // while the other transhipment attributes can still be written.
            var station = obj.TranshipmentStation;
            if (station != null)
            {
                var railwayAdministration = station.RailwayAdministration;

                if (railwayAdministration != null)
                {
                    var str = railwayAdministration.Code;
                    if (str != null)
                    {
                        var node = document.CreateAttribute("place_transhipment_rw");
                        node.Value = str;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        //пункт перевалки наименование станции на англ. языке
        private void WriteTranshipmentNameEn(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The four transhipment writers each re-read TranshipmentStation on their own, so any
            // subset of its English name, German name, name and code can appear, depending on
            // which properties are non-null.
            var station = obj.TranshipmentStation;
            if (station != null)
            {
                var str = station.EnglishName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_transhipment_name_en");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //пункт перевалки наименование станции на нем. языке
        private void WriteTranshipmentNameDe(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.TranshipmentStation;
            if (station != null)
            {
                var str = station.GermanName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_transhipment_name_de");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //пункт перевалки наименование станции на русском языке
        private void WriteTranshipmentName(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.TranshipmentStation;
            if (station != null)
            {
                var str = station.Name;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_transhipment_name");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //пункт перевалки код станции
        private void WriteTranshipmentStation(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.TranshipmentStation;
            if (station != null)
            {
                // The station code written here is the station's EsrCode, not a property called
                // Code. The railway code comes from the administration object instead.
                var str = station.EsrCode;
                if (str != null)
                {
                    var node = document.CreateAttribute("place_transhipment_stn");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код дороги СМГС отправителя
        private void WriteReceiveRailwaySmgs(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // This takes the railway code from RailwaySmgs, while WriteReceiveRailway takes it
            // from RailwayAdministration. Both can be present on the same station and produce
            // separate attributes, place_rw_smgs_from and place_rw_from.
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var railwaySmgs = station.RailwaySmgs;

                if (railwaySmgs != null)
                {
                    var str = railwaySmgs.Code;
                    if (str != null)
                    {
                        var node = document.CreateAttribute("place_rw_smgs_from");
                        node.Value = str;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        //код дороги отправителя
        private void WriteReceiveRailway(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Departure-side railway code from ReceivePlaceStation.RailwayAdministration.Code. The
            // "from" suffix on these attributes marks the receive-place station.
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var railwayAdministration = station.RailwayAdministration;

                if (railwayAdministration != null)
                {
                    var str = railwayAdministration.Code;
                    if (str != null)
                    {
                        var node = document.CreateAttribute("place_rw_from");
                        node.Value = str;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        //наименование станции отправителя на англ. языке
        private void WriteReceiveNameEn(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Receive-place names and code mirror the transhipment writers, with the suffixes
            // _from_en, _from_de, _from and place_from.
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var str = station.EnglishName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_from_en");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //наименование станции отправителя на нем. языке
        private void WriteReceiveNameDe(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var str = station.GermanName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_from_de");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //наименование станции отправителя на русском языке
        private void WriteReceiveName(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var str = station.Name;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_from");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код станции отправителя
        private void WriteReceiveStation(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // The code comes from EsrCode, as for the transhipment and delivery stations.
            var station = obj.ReceivePlaceStation;
            if (station != null)
            {
                var str = station.EsrCode;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_from");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код дороги назначения
        private void WriteDeliveryRailway(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Delivery-place writers use the "to" suffix. This one has no RailwaySmgs counterpart,
            // so only the administration code is written for the destination.
            var station = obj.DeliveryPlaceStation;
            if (station != null)
            {
                var railwayAdministration = station.RailwayAdministration;
                if (railwayAdministration != null)
                {
                    var str = railwayAdministration.Code;
                    if (str != null)
                    {
                        var node = document.CreateAttribute("place_rw_to");
                        node.Value = str;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        //наименование станции назначения на англ. языке
        private void WriteDeliveryNameEn(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Each delivery writer fetches DeliveryPlaceStation on its own. A null station skips
            // all five delivery attributes, while a station with only some names set yields only
            // those.
            var station = obj.DeliveryPlaceStation;

            if (station != null)
            {
                var str = station.EnglishName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_to_en");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //наименование станции назначения на нем. языке
        private void WriteDeliveryNameDe(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.DeliveryPlaceStation;

            if (station != null)
            {
                var str = station.GermanName;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_to_de");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //наименование станции назначения на русском языке
        private void WriteDeliveryName(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            var station = obj.DeliveryPlaceStation;

            if (station != null)
            {
                var str = station.Name;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_name_to");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        //код станции назначения
        private void WriteDeliveryStation(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Last station attribute, place_to, taken from EsrCode of the delivery station.
            var station = obj.DeliveryPlaceStation;

            if (station != null)
            {
                var str = station.EsrCode;

                if (str != null)
                {
                    var node = document.CreateAttribute("place_to");
                    node.Value = str;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// The flag has three outcomes: unset omits export_mark, false writes "0" and true writes
        /// "1". A consumer can therefore tell "not specified" apart from "no".
        /// </summary>
        private void WriteExportMark(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            if (obj.ExportMark != null)
            {
                XmlAttribute att = document.CreateAttribute("export_mark");
                att.Value = obj.ExportMark.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteTermsOfDeclaration(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Written as mrn_condition. The value is formatted with the invariant culture, so the
            // text does not depend on the thread's current culture.
            if (obj.TermsOfDeclaration != null)
            {
                XmlAttribute att = document.CreateAttribute("mrn_condition");
                att.Value = obj.TermsOfDeclaration.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// Prices are decimal? values written in invariant form, which the reader parses with the
        /// invariant culture.
        /// </summary>
        private void WriteCashOnDeliveryPrice(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // With the invariant culture, 1500.75 is written as "1500.75". Under a culture such as
            // ru-RU, plain ToString() would give "1500,75".
            if (obj.CashOnDeliveryPrice != null)
            {
                XmlAttribute att = document.CreateAttribute("payment");
                att.Value = obj.CashOnDeliveryPrice.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteIsNonExpertSystem(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Same tri-state boolean encoding as export_mark: absent, "0" or "1".
            if (obj.IsNonExpertSystem != null)
            {
                XmlAttribute att = document.CreateAttribute("nonexpert_system");
                att.Value = obj.IsNonExpertSystem.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteInterestedInDeliveryPrice(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Written as interest_value, formatted the same invariant way as the cash-on-delivery
            // amount, so 250.5 becomes "250.5".
            if (obj.InterestedInDeliveryPrice != null)
            {
                XmlAttribute att = document.CreateAttribute("interest_value");
                att.Value = obj.InterestedInDeliveryPrice.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteIsExtraordinary(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Same tri-state encoding under the attribute name extraordinarily.
            if (obj.IsExtraordinary != null)
            {
                XmlAttribute att = document.CreateAttribute("extraordinarily");
                att.Value = obj.IsExtraordinary.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteAcceptsCuv(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Same tri-state encoding under the attribute name cuv.
            if (obj.AcceptsCuv != null)
            {
                XmlAttribute att = document.CreateAttribute("cuv");
                att.Value = obj.AcceptsCuv.Value ? "1" : "0";
                parent_node.Attributes.Append(att);
            }
        }

        private void WriteFrancoPriceMax(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Max and Min are checked independently. A range holding only Max produces
            // fr_fracht_max with no fr_fracht_sum, and a null FrancoPriceRange produces neither.
            if (obj.FrancoPriceRange != null && obj.FrancoPriceRange.Max != null)
            {
                XmlAttribute att = document.CreateAttribute("fr_fracht_max");
                att.Value = obj.FrancoPriceRange.Max.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }

        /// <summary>
        /// The reader stores fr_fracht_sum in FrancoPriceRange.Min, so that is where it is written
        /// from.
        /// </summary>
        private void WriteFrancoPriceMin(XmlDocument document, XmlElement parent_node, CimInfo obj)
        {
            // Uses the same guard as the maximum, so Min is written even when Max is unset, and 0
            // is written as "0" rather than omitted.
            if (obj.FrancoPriceRange != null && obj.FrancoPriceRange.Min != null)
            {
                XmlAttribute att = document.CreateAttribute("fr_fracht_sum");
                att.Value = obj.FrancoPriceRange.Min.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parent_node.Attributes.Append(att);
            }
        }
    }
}
