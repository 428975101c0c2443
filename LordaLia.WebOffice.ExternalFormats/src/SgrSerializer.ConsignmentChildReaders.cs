/*
 * Walks an XML reader forward and maps each recognised element onto a ConsignmentDocumentData.
 * Some elements go straight to an attribute reader that works on the whole document object. Others
 * become new items appended to lists hung off the document's Consignment, its PayInfo or its
 * LoadingStructure, and those holders and lists are created the first time an element needs them.
 * Several element names are split by an attribute (type_pr, code, direction, ind, sign, key_id)
 * into different targets or reader overloads. Elements with nested content also get a subtree
 * reader passed to a matching ReadChildrenOf or ReadElementsOf method, always after their
 * attributes have been read.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Runs until Read returns false, so it consumes everything the given reader covers; if
        /// that reader is a subtree reader, this means up to the end of its element. Only element
        /// nodes are inspected, and text, whitespace, comments and end tags fall through untouched.
        /// Names are compared by ordinal, case-sensitive equality on LocalName, so prefixes and
        /// namespaces play no part and "cargo" would not match "CARGO". The tests are separate ifs
        /// rather than else-ifs, but the names are all distinct, so each element triggers at most
        /// one branch.
        /// </summary>
        private void ReadChildrenOfCONSIGNMENT(XmlReader reader, ConsignmentDocumentData @object) {
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    // CIM_INFO is read onto the document object itself; this branch creates no
                    // Consignment, unlike the list branches below.
                    if ("CIM_INFO".Equals(reader.LocalName)) {
                        ReadAttributesOfCIM_INFO(reader, @object);
                    }
                    // The create-if-null steps for Content and then for the list recur in nearly
                    // every list branch below. They make sure the list exists before Add. Because
                    // the check runs on every element, later elements reuse the list the first one
                    // made instead of replacing it. For example, three SHTEMPEL elements give one
                    // Consignment whose StampCollection holds three stamps in document order.
                    if ("SHTEMPEL".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<Stamp> list = consignment.StampCollection;
                        if (list == null) {
                            list = new List<Stamp>();
                            consignment.StampCollection = list;
                        }
                        // Each occurrence gets a fresh Stamp, filled from the element's attributes
                        // while the reader still sits on its start tag. The Add comes last, so if
                        // the attribute reader throws, the half-filled item never reaches the
                        // list.
                        Stamp item = new Stamp();
                        ReadAttributesOfSHTEMPEL(reader, item);
                        list.Add(item);
                    }
                    // type_pr picks the target. "0" appends a DeliveryDateChange and "1" appends a
                    // DeliveryDateChangesSmgs item, each through the ReadAttributesOfPROLONGATION
                    // overload for that item type. The match is exact text, so a missing type_pr,
                    // "2" or " 0" skips the element without touching Content.
                    if ("PROLONGATION".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("type_pr"))) {
                            if ("PROLONGATION".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                List<DeliveryDateChange> list = consignment.DeliveryDateChanges;
                                if (list == null) {
                                    list = new List<DeliveryDateChange>();
                                    consignment.DeliveryDateChanges = list;
                                }
                                DeliveryDateChange item = new DeliveryDateChange();
                                ReadAttributesOfPROLONGATION(reader, item);
                                list.Add(item);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("type_pr"))) {
                            if ("PROLONGATION".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                List<DeliveryDateChangeSmgs> list = consignment.DeliveryDateChangesSmgs;
                                if (list == null) {
                                    list = new List<DeliveryDateChangeSmgs>();
                                    consignment.DeliveryDateChangesSmgs = list;
                                }
                                DeliveryDateChangeSmgs item = new DeliveryDateChangeSmgs();
                                ReadAttributesOfPROLONGATION(reader, item);
                                list.Add(item);
                            }
                        }
                    }
                    // Every SENDER_DOC becomes a CoverDocInfo in CoverDocs, one per element, in
                    // document order.
                    if ("SENDER_DOC".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<CoverDocInfo> list = consignment.CoverDocs;
                        if (list == null) {
                            list = new List<CoverDocInfo>();
                            consignment.CoverDocs = list;
                        }
                        CoverDocInfo item = new CoverDocInfo();
                        ReadAttributesOfSENDER_DOC(reader, item);
                        list.Add(item);
                    }
                    // Every COMMERCIAL_CONDITION becomes a CommercialCondition in
                    // CommercialConditions, using the same lazy Content and list creation.
                    if ("COMMERCIAL_CONDITION".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<CommercialCondition> list = consignment.CommercialConditions;
                        if (list == null) {
                            list = new List<CommercialCondition>();
                            consignment.CommercialConditions = list;
                        }
                        CommercialCondition item = new CommercialCondition();
                        ReadAttributesOfCOMMERCIAL_CONDITION(reader, item);
                        list.Add(item);
                    }
                    // RW_STATEMENT fills CarrierStatements and SENDER_STATEMENT below fills
                    // SenderStatements. The two kinds of statement are kept in separate lists and
                    // never mixed.
                    if ("RW_STATEMENT".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<CarrierStatement> list = consignment.CarrierStatements;
                        if (list == null) {
                            list = new List<CarrierStatement>();
                            consignment.CarrierStatements = list;
                        }
                        CarrierStatement item = new CarrierStatement();
                        ReadAttributesOfRW_STATEMENT(reader, item);
                        list.Add(item);
                    }
                    if ("SENDER_STATEMENT".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<SenderStatement> list = consignment.SenderStatements;
                        if (list == null) {
                            list = new List<SenderStatement>();
                            consignment.SenderStatements = list;
                        }
                        SenderStatement item = new SenderStatement();
                        ReadAttributesOfSENDER_STATEMENT(reader, item);
                        list.Add(item);
                    }
                    // Code "26" is read by the document-level SPECIAL_COND overload and is not
                    // added to SpecialConditionCollection. Any other code that is present becomes
                    // a SpecialCondition item. A SPECIAL_COND with no code attribute matches
                    // neither branch and is ignored.
                    if ("SPECIAL_COND".Equals(reader.LocalName)) {
                        if ("26".Equals(reader.GetAttribute("code"))) {
                            if ("SPECIAL_COND".Equals(reader.LocalName)) {
                                ReadAttributesOfSPECIAL_COND(reader, @object);
                            }
                        }
                        else if (reader.GetAttribute("code")!=null) {
                            if ("SPECIAL_COND".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                List<SpecialCondition> list = consignment.SpecialConditionCollection;
                                if (list == null) {
                                    list = new List<SpecialCondition>();
                                    consignment.SpecialConditionCollection = list;
                                }
                                SpecialCondition item = new SpecialCondition();
                                ReadAttributesOfSPECIAL_COND(reader, item);
                                list.Add(item);
                            }
                        }
                    }
                    // direction "0" appends to PayInfo.DepartureGu57s through
                    // ReadAttributesOfGU57. direction "1" appends to ArrivalGu57s through
                    // ReadGu57Attributes. Both directions build the same Gu57 type but fill it
                    // with different attribute readers, so a change to one direction's mapping
                    // does not carry over to the other. Other direction values are skipped.
                    if ("GU57".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("direction"))) {
                            if ("GU57".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                // PayInfo is created lazily under Consignment in the same way.
                                // Departure and arrival lists of both GU57 and PAYMENT therefore
                                // end up on one shared PayInfo, whichever element arrives first.
                                PayInfo payInfo = consignment.PayInfo;
                                if (payInfo == null) {
                                    payInfo = new PayInfo();
                                    consignment.PayInfo = payInfo;
                                }
                                List<Gu57> list = payInfo.DepartureGu57s;
                                if (list == null) {
                                    list = new List<Gu57>();
                                    payInfo.DepartureGu57s = list;
                                }
                                Gu57 item = new Gu57();
                                ReadAttributesOfGU57(reader, item);
                                list.Add(item);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))) {
                            if ("GU57".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                PayInfo payInfo = consignment.PayInfo;
                                if (payInfo == null) {
                                    payInfo = new PayInfo();
                                    consignment.PayInfo = payInfo;
                                }
                                List<Gu57> list = payInfo.ArrivalGu57s;
                                if (list == null) {
                                    list = new List<Gu57>();
                                    payInfo.ArrivalGu57s = list;
                                }
                                Gu57 item = new Gu57();
                                ReadGu57Attributes(reader, item);
                                list.Add(item);
                            }
                        }
                    }
                    // Mirrors GU57. direction "0" goes to DeparturePayments through
                    // ReadAttributesOfPAYMENT, and "1" goes to ArrivalPayments through
                    // ReadPaymentAttributes. Elements with any other or missing direction are
                    // dropped.
                    if ("PAYMENT".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("direction"))) {
                            if ("PAYMENT".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                PayInfo payInfo = consignment.PayInfo;
                                if (payInfo == null) {
                                    payInfo = new PayInfo();
                                    consignment.PayInfo = payInfo;
                                }
                                List<Payment> list = payInfo.DeparturePayments;
                                if (list == null) {
                                    list = new List<Payment>();
                                    payInfo.DeparturePayments = list;
                                }
                                Payment item = new Payment();
                                ReadAttributesOfPAYMENT(reader, item);
                                list.Add(item);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))) {
                            if ("PAYMENT".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                PayInfo payInfo = consignment.PayInfo;
                                if (payInfo == null) {
                                    payInfo = new PayInfo();
                                    consignment.PayInfo = payInfo;
                                }
                                List<Payment> list = payInfo.ArrivalPayments;
                                if (list == null) {
                                    list = new List<Payment>();
                                    payInfo.ArrivalPayments = list;
                                }
                                Payment item = new Payment();
                                ReadPaymentAttributes(reader, item);
                                list.Add(item);
                            }
                        }
                    }
                    // PAY_INFO attributes are read onto the document object rather than into a
                    // list item, so this branch creates neither Consignment nor PayInfo here.
                    if ("PAY_INFO".Equals(reader.LocalName)) {
                        ReadAttributesOfPAY_INFO(reader, @object);
                    }
                    // CARGO, CONTAINER, WAGON_RLD and WAGON all hang their lists off one
                    // LoadingStructure, created by whichever of them appears first.
                    if ("CARGO".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        LoadingStructure loadingStructure = consignment.LoadingStructure;
                        if (loadingStructure == null) {
                            loadingStructure = new LoadingStructure();
                            consignment.LoadingStructure = loadingStructure;
                        }
                        List<Cargo> list = loadingStructure.Cargos;
                        if (list == null) {
                            list = new List<Cargo>();
                            loadingStructure.Cargos = list;
                        }
                        Cargo item = new Cargo();
                        // CARGO is read from attributes only; no subtree reader is taken for it
                        // here.
                        ReadAttributesOfCARGO(reader, item);
                        list.Add(item);
                    }
                    if ("CONTAINER".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        LoadingStructure loadingStructure = consignment.LoadingStructure;
                        if (loadingStructure == null) {
                            loadingStructure = new LoadingStructure();
                            consignment.LoadingStructure = loadingStructure;
                        }
                        List<Container> list = loadingStructure.Containers;
                        if (list == null) {
                            list = new List<Container>();
                            loadingStructure.Containers = list;
                        }
                        // The container's attributes are read before ReadSubtree because
                        // GetAttribute only sees the attributes of the node the reader is on. Once
                        // the subtree reader advances, the shared underlying reader has moved past
                        // the start tag.
                        Container item = new Container();
                        ReadAttributesOfCONTAINER(reader, item);
                        XmlReader subReader = reader.ReadSubtree();
                        // The subtree reader limits ReadChildrenOfCONTAINER to this CONTAINER's
                        // descendants, so nested elements are filled into the container item.
                        ReadChildrenOfCONTAINER(subReader, item);
                        // The item is appended only after its children are read, so if child
                        // reading throws, the container is not added.
                        list.Add(item);
                    }
                    // WAGON_RLD builds the same Wagon type as WAGON below. It goes into
                    // ContainerRouteHistory rather than Wagons, with its own attribute and child
                    // readers, so the two kinds never share a list.
                    if ("WAGON_RLD".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        LoadingStructure loadingStructure = consignment.LoadingStructure;
                        if (loadingStructure == null) {
                            loadingStructure = new LoadingStructure();
                            consignment.LoadingStructure = loadingStructure;
                        }
                        List<Wagon> list = loadingStructure.ContainerRouteHistory;
                        if (list == null) {
                            list = new List<Wagon>();
                            loadingStructure.ContainerRouteHistory = list;
                        }
                        Wagon item = new Wagon();
                        ReadAttributesOfWAGON_RLD(reader, item);
                        XmlReader subReader = reader.ReadSubtree();
                        // Attributes first, then the subtree, for the same positioning reason as
                        // CONTAINER.
                        ReadChildrenOfWAGON_RLD(subReader, item);
                        list.Add(item);
                    }
                    // Ordinary WAGON elements fill loadingStructure.Wagons and have their nested
                    // content read through ReadChildrenOfWAGON on a subtree reader.
                    if ("WAGON".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        LoadingStructure loadingStructure = consignment.LoadingStructure;
                        if (loadingStructure == null) {
                            loadingStructure = new LoadingStructure();
                            consignment.LoadingStructure = loadingStructure;
                        }
                        List<Wagon> list = loadingStructure.Wagons;
                        if (list == null) {
                            list = new List<Wagon>();
                            loadingStructure.Wagons = list;
                        }
                        Wagon item = new Wagon();
                        ReadAttributesOfWAGON(reader, item);
                        XmlReader subReader = reader.ReadSubtree();
                        ReadChildrenOfWAGON(subReader, item);
                        list.Add(item);
                    }
                    // CARLOAD_AGENT, CARGO_SENDER and CARGO_RECIPIENT each go to a document-level
                    // attribute reader. A repeated element calls its reader again for every
                    // occurrence instead of adding to a list.
                    if ("CARLOAD_AGENT".Equals(reader.LocalName)) {
                        ReadAttributesOfCARLOAD_AGENT(reader, @object);
                    }
                    if ("CARGO_SENDER".Equals(reader.LocalName)) {
                        ReadAttributesOfCARGO_SENDER(reader, @object);
                    }
                    if ("CARGO_RECIPIENT".Equals(reader.LocalName)) {
                        ReadAttributesOfCARGO_RECIPIENT(reader, @object);
                    }
                    // direction "0", "1" and "3" go to three different document-level readers. The
                    // final else catches everything else, including "2", any unlisted value or a
                    // missing direction, and turns it into a TransitPayer. For example,
                    // direction="2" adds one TransitPayer to TransitPayers.
                    if ("PAYER".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("direction"))) {
                            if ("PAYER".Equals(reader.LocalName)) {
                                ReadAttributesOfPAYER(reader, @object);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))) {
                            if ("PAYER".Equals(reader.LocalName)) {
                                ReadAttributesOfConsigneePayer(reader, @object);
                            }
                        }
                        else if ("3".Equals(reader.GetAttribute("direction"))) {
                            if ("PAYER".Equals(reader.LocalName)) {
                                ReadAttributesOfForwardingPayer(reader, @object);
                            }
                        }
                        else {
                            if ("PAYER".Equals(reader.LocalName)) {
                                Consignment consignment = @object.Content;
                                if (consignment == null) {
                                    consignment = new Consignment();
                                    @object.Content = consignment;
                                }
                                List<TransitPayer> list = consignment.TransitPayers;
                                if (list == null) {
                                    list = new List<TransitPayer>();
                                    consignment.TransitPayers = list;
                                }
                                TransitPayer item = new TransitPayer();
                                // The TransitPayer overload of ReadAttributesOfPAYER fills the
                                // item, whereas the direction "0" branch calls the overload that
                                // fills the document object.
                                ReadAttributesOfPAYER(reader, item);
                                XmlReader subReader = reader.ReadSubtree();
                                ReadChildrenOfPAYER(subReader, item);
                                list.Add(item);
                            }
                        }
                    }
                    // direction "0" reads the recipient's attributes and nested content onto the
                    // document object. direction "1" uses a separate attribute-only reader. Any
                    // other or missing direction drops the element.
                    if ("RECIPIENT".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("direction"))) {
                            if ("RECIPIENT".Equals(reader.LocalName)) {
                                ReadAttributesOfRECIPIENT(reader, @object);
                                XmlReader subReader = reader.ReadSubtree();
                                ReadChildrenOfRECIPIENT(subReader, @object);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))) {
                            if ("RECIPIENT".Equals(reader.LocalName)) {
                                ReadGU39_40_41_42_43_44_AttributesOfRECIPIENT(reader, @object);
                            }
                        }
                    }
                    // SENDER has no attribute split: every occurrence reads attributes and then
                    // nested content onto the document object.
                    if ("SENDER".Equals(reader.LocalName)) {
                        ReadAttributesOfSENDER(reader, @object);
                        XmlReader subReader = reader.ReadSubtree();
                        ReadChildrenOfSENDER(subReader, @object);
                    }
                    if ("FROM_TO".Equals(reader.LocalName)) {
                        // ind 0 is the readdressation route, ind 1 the joints after it (JointsAfter),
                        // and a FROM_TO without ind (or any other value) the current route: the
                        // three FROM_TO kinds the writer emits.
                        if ("0".Equals(reader.GetAttribute("ind"))) {
                            // Each FROM_TO kind has its own attribute reader and subtree reader,
                            // all targeting the document object. Attributes are always read before
                            // the subtree is opened.
                            if ("FROM_TO".Equals(reader.LocalName)) {
                                ReadAttributesOfFROM_TO(reader, @object);
                                XmlReader subReader = reader.ReadSubtree();
                                ReadChildrenOfFROM_TO(subReader, @object);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("ind"))) {
                            if ("FROM_TO".Equals(reader.LocalName)) {
                                ReadAttributesOfJointsAfter(reader, @object);
                                XmlReader subReader = reader.ReadSubtree();
                                ReadElementsOfJointsAfter(subReader, @object);
                            }
                        }
                        else {
                            if ("FROM_TO".Equals(reader.LocalName)) {
                                ReadAttributesOfRoute(reader, @object);
                                XmlReader subReader = reader.ReadSubtree();
                                ReadElementsOfRoute(subReader, @object);
                            }
                        }
                    }
                    // ACTS fills CommercialActs, while the separate ACT branch further down fills
                    // Acts. The names differ by one letter and are compared exactly, so each
                    // element lands in only one of the two lists.
                    if ("ACTS".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<CommercialAct> list = consignment.CommercialActs;
                        if (list == null) {
                            list = new List<CommercialAct>();
                            consignment.CommercialActs = list;
                        }
                        CommercialAct item = new CommercialAct();
                        ReadAttributesOfACTS(reader, item);
                        list.Add(item);
                    }
                    // Every CARRIER becomes a CarrierSmgs item in Carriers, one per element.
                    if ("CARRIER".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<CarrierSmgs> list = consignment.Carriers;
                        if (list == null) {
                            list = new List<CarrierSmgs>();
                            consignment.Carriers = list;
                        }
                        CarrierSmgs item = new CarrierSmgs();
                        ReadAttributesOfCARRIER(reader, item);
                        list.Add(item);
                    }
                    // Each DESTINATION_OLD adds a Destination to DestinationsOld.
                    if ("DESTINATION_OLD".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<Destination> list = consignment.DestinationsOld;
                        if (list == null) {
                            list = new List<Destination>();
                            consignment.DestinationsOld = list;
                        }
                        Destination item = new Destination();
                        ReadAttributesOfDESTINATION_OLD(reader, item);
                        list.Add(item);
                    }
                    // FRONTIER_MARK and PASS_MARK below each append to their own list:
                    // FrontierMarks and PassMarks.
                    if ("FRONTIER_MARK".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<FrontierMark> list = consignment.FrontierMarks;
                        if (list == null) {
                            list = new List<FrontierMark>();
                            consignment.FrontierMarks = list;
                        }
                        FrontierMark item = new FrontierMark();
                        ReadAttributesOfFRONTIER_MARK(reader, item);
                        list.Add(item);
                    }
                    if ("PASS_MARK".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<PassMark> list = consignment.PassMarks;
                        if (list == null) {
                            list = new List<PassMark>();
                            consignment.PassMarks = list;
                        }
                        PassMark item = new PassMark();
                        ReadAttributesOfPASS_MARK(reader, item);
                        list.Add(item);
                    }
                    // Each ACT becomes an Act in the Acts list, kept apart from the CommercialActs
                    // filled by ACTS.
                    if ("ACT".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<Act> list = consignment.Acts;
                        if (list == null) {
                            list = new List<Act>();
                            consignment.Acts = list;
                        }
                        Act item = new Act();
                        ReadAttributesOfACT(reader, item);
                        list.Add(item);
                    }
                    // Each EORDER adds an EOrderLoadInfo to EOrderLoads.
                    if ("EORDER".Equals(reader.LocalName)) {
                        Consignment consignment = @object.Content;
                        if (consignment == null) {
                            consignment = new Consignment();
                            @object.Content = consignment;
                        }
                        List<EOrderLoadInfo> list = consignment.EOrderLoads;
                        if (list == null) {
                            list = new List<EOrderLoadInfo>();
                            consignment.EOrderLoads = list;
                        }
                        EOrderLoadInfo item = new EOrderLoadInfo();
                        ReadAttributesOfEORDER(reader, item);
                        list.Add(item);
                    }
                    // CARGO_INFO is read onto the document object and is unrelated to the per-item
                    // Cargo list that CARGO elements feed.
                    if ("CARGO_INFO".Equals(reader.LocalName)) {
                        ReadAttributesOfCARGO_INFO(reader, @object);
                    }
                    // The four CASHIER branches are tested in order, and sign is checked before
                    // key_id. Only the presence of sign or key_id matters, never their values. For
                    // example, direction="0" carrying both sign and key_id goes to
                    // ReadAttributesOfCASHIER and never reaches the new-departure reader. A
                    // CASHIER with neither attribute, or with a direction other than "0" or "1",
                    // is skipped.
                    if ("CASHIER".Equals(reader.LocalName)) {
                        if ("0".Equals(reader.GetAttribute("direction"))
                                && reader.GetAttribute("sign") != null) {
                            if ("CASHIER".Equals(reader.LocalName)) {
                                ReadAttributesOfCASHIER(reader, @object);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))
                                && (reader.GetAttribute("sign") != null)) {
                            if ("CASHIER".Equals(reader.LocalName)) {
                              ReadAttributesOfOldArrivalCashier(reader, @object);
                            }
                        }
                        else if ("0".Equals(reader.GetAttribute("direction"))
                                 && (reader.GetAttribute("key_id") != null)) {
                            if ("CASHIER".Equals(reader.LocalName)) {
                                ReadAttributesOfNewDepartureCashier(reader, @object);
                            }
                        }
                        else if ("1".Equals(reader.GetAttribute("direction"))
                                && (reader.GetAttribute("key_id") != null)) {
                            if ("CASHIER".Equals(reader.LocalName)) {
                                ReadAttributesOfNewArrivalCashier(reader,
                                        @object);
                            }
                        }
                    }
                }
            }
        }
    }
}
