/*
 * Builds a ConsignmentDocumentData from XML and then copies up to three scrap values onto every
 * cargo it can reach. Deserialize scans the reader for ARMGO elements and hands each one's subtree
 * to ReadChildrenOfARMGO. That method passes each CONSIGNMENT element to
 * ReadAttributesOfCONSIGNMENT and ReadChildrenOfCONSIGNMENT, and all of them fill the same result
 * object. After each element, any of the three private scrap fields that is non-null is written
 * onto the cargos listed directly under LoadingStructure, inside its containers and inside its
 * wagons, and then all three fields are cleared. The fields are instance state, so one serializer
 * instance must not run two Deserialize calls at the same time.
 */
using System;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Owner value waiting to be copied into Cargo.ScrapOwner for every reachable cargo; null
        /// means there is nothing to copy. Deserialize resets it to null after each element.
        /// </summary>
        private string scrapOwnerInGeneralList;
        /// <summary>
        /// Value waiting to be copied into ScrapType.Name for every reachable cargo; null means
        /// skip. Deserialize clears it after each element.
        /// </summary>
        private string scrapTypeInList;
        /// <summary>
        /// Value waiting to be copied into ScrapType.Code for every reachable cargo; null means
        /// skip. Deserialize clears it after each element.
        /// </summary>
        private string scrapTypeInGeneralList;

        /// <summary>
        /// Returns a new result object on every call, even for input with no ARMGO element, in
        /// which case it stays empty. The reader is read forward to its end, so it cannot be reused
        /// afterwards.
        /// </summary>
        public ConsignmentDocumentData Deserialize(XmlReader reader)
        {
            ConsignmentDocumentData res = null;
            res = new ConsignmentDocumentData();

            // Each pass handles one node. The propagation blocks below run after every element,
            // not only after ARMGO, but they act only when a field is non-null at that point.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Matches by LocalName alone, so an ARMGO element in any namespace and at any
                    // depth is handled, and every ARMGO found fills the same result.
                    if ("ARMGO".Equals(reader.LocalName))
                    {
                        // ReadSubtree must be called while the reader is on the ARMGO start
                        // element; the subtree reader limits ReadChildrenOfARMGO to this element
                        // and its descendants.
                        XmlReader subtree = reader.ReadSubtree();
                        ReadChildrenOfARMGO(subtree, res);
                    }

                    // Propagation step one: copy the general-list type into ScrapType.Code. If
                    // Content or LoadingStructure is null, every block below is skipped, and the
                    // pending value is still dropped at the reset at the end of this iteration.
                    if (scrapTypeInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Cargos != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Cargos.Count; i++)
                                    {
                                        Cargo cargo = res.Content.LoadingStructure.Cargos[i];

                                        // A cargo without a ScrapType gets a fresh instance. An
                                        // existing one is updated in place, so any other holder of
                                        // the same instance also sees the new Code.
                                        ScrapType st = cargo.ScrapType;
                                        if (st == null)
                                        {
                                            st = new ScrapType();
                                            cargo.ScrapType = st;
                                        }
                                        String s = scrapTypeInGeneralList;
                                        st.Code = s;
                                    }
                                }

                            }
                        }
                    }

                    // The same Code copy for cargos nested in containers. The container entries
                    // themselves are dereferenced unchecked, so each must be non-null, while a
                    // container with a null Cargos list is skipped.
                    if (scrapTypeInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Containers != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Containers.Count; i++)
                                    {
                                        Container container = res.Content.LoadingStructure.Containers[i];

                                        // Example: 2 containers with 3 and 0 cargos give 3 Code
                                        // assignments here. A cargo object that also appears in
                                        // another list is simply assigned the same value again.
                                        if (container.Cargos != null)
                                        {
                                            for (int j = 0; j < container.Cargos.Count; j++)
                                            {
                                                Cargo cargo = container.Cargos[j];
                                                ScrapType st = cargo.ScrapType;
                                                if (st == null)
                                                {
                                                    st = new ScrapType();
                                                    cargo.ScrapType = st;
                                                }

                                                String s = scrapTypeInGeneralList;
                                                st.Code = s;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // The same Code copy for cargos nested in wagons. Together with the two blocks
                    // above, a structure with 2 direct cargos, 1 container holding 3 and 2 wagons
                    // holding 1 each gets 7 assignments.
                    if (scrapTypeInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Wagons != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Wagons.Count; i++)
                                    {
                                        Wagon wagon = res.Content.LoadingStructure.Wagons[i];
                                        if (wagon.Cargos != null)
                                        {
                                            for (int j = 0; j < wagon.Cargos.Count; j++)
                                            {
                                                Cargo cargo = wagon.Cargos[j];

                                                ScrapType st = cargo.ScrapType;
                                                if (st == null)
                                                {
                                                    st = new ScrapType();
                                                    cargo.ScrapType = st;
                                                }
                                                String s = scrapTypeInGeneralList;
                                                st.Code = s;

                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }


                    // Step two repeats the three walks (direct, container and wagon cargos) for
                    // the list value, writing ScrapType.Name instead of Code. Code and Name are
                    // independent, so either can be set without the other.
                    if (scrapTypeInList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Cargos != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Cargos.Count; i++)
                                    {
                                        Cargo cargo = res.Content.LoadingStructure.Cargos[i];

                                        ScrapType st = cargo.ScrapType;
                                        if (st == null)
                                        {
                                            st = new ScrapType();
                                            cargo.ScrapType = st;
                                        }
                                        String s = scrapTypeInList;
                                        // A ScrapType created here for Name alone keeps whatever
                                        // default Code the new instance has, unless the Code step
                                        // above already ran for this cargo.
                                        st.Name = s;
                                    }
                                }

                            }
                        }
                    }

                    if (scrapTypeInList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Containers != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Containers.Count; i++)
                                    {
                                        Container container = res.Content.LoadingStructure.Containers[i];

                                        if (container.Cargos != null)
                                        {
                                            for (int j = 0; j < container.Cargos.Count; j++)
                                            {
                                                Cargo cargo = container.Cargos[j];
                                                ScrapType st = cargo.ScrapType;
                                                if (st == null)
                                                {
                                                    st = new ScrapType();
                                                    cargo.ScrapType = st;
                                                }

                                                String s = scrapTypeInList;
                                                st.Name = s;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    if (scrapTypeInList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Wagons != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Wagons.Count; i++)
                                    {
                                        Wagon wagon = res.Content.LoadingStructure.Wagons[i];
                                        if (wagon.Cargos != null)
                                        {
                                            for (int j = 0; j < wagon.Cargos.Count; j++)
                                            {
                                                Cargo cargo = wagon.Cargos[j];

                                                ScrapType st = cargo.ScrapType;
                                                if (st == null)
                                                {
                                                    st = new ScrapType();
                                                    cargo.ScrapType = st;
                                                }
                                                String s = scrapTypeInList;
                                                st.Name = s;

                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }


                    // Step three copies the owner straight onto Cargo.ScrapOwner, with no
                    // ScrapType involved, so it never creates objects and replaces any owner the
                    // cargo already had.
                    if (scrapOwnerInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Cargos != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Cargos.Count; i++)
                                    {
                                        Cargo cargo = res.Content.LoadingStructure.Cargos[i];


                                        String s = scrapOwnerInGeneralList;
                                        cargo.ScrapOwner = s;
                                    }
                                }

                            }
                        }
                    }

                    if (scrapOwnerInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Containers != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Containers.Count; i++)
                                    {
                                        // Container entries are dereferenced without a check, as
                                        // in the earlier container walks.
                                        Container container = res.Content.LoadingStructure.Containers[i];

                                        if (container.Cargos != null)
                                        {
                                            for (int j = 0; j < container.Cargos.Count; j++)
                                            {
                                                Cargo cargo = container.Cargos[j];

                                                String s = scrapOwnerInGeneralList;
                                                cargo.ScrapOwner = s;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    if (scrapOwnerInGeneralList != null)
                    {
                        if (res.Content != null)
                        {
                            if (res.Content.LoadingStructure != null)
                            {
                                if (res.Content.LoadingStructure.Wagons != null)
                                {
                                    for (int i = 0; i < res.Content.LoadingStructure.Wagons.Count; i++)
                                    {
                                        // Wagon entries are dereferenced without a check; a wagon
                                        // whose Cargos list is null is skipped.
                                        Wagon wagon = res.Content.LoadingStructure.Wagons[i];
                                        if (wagon.Cargos != null)
                                        {
                                            for (int j = 0; j < wagon.Cargos.Count; j++)
                                            {
                                                Cargo cargo = wagon.Cargos[j];

                                                String s = scrapOwnerInGeneralList;
                                                cargo.ScrapOwner = s;
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }


                    // Clearing all three fields stops a value found under one element from being
                    // applied again on later elements. It also means a value left null by the time
                    // its element finishes is never propagated.
                    scrapTypeInGeneralList = null;
                    scrapTypeInList = null;
                    scrapOwnerInGeneralList = null;

                }
            }

            // Returns the object that the ARMGO and CONSIGNMENT readers filled, with the scrap
            // values already copied onto its cargos.
            return res;
        }

        /// <summary>
        /// Walks one ARMGO subtree and reacts only to CONSIGNMENT elements; all other nodes are
        /// read past. Every CONSIGNMENT found writes into the same passed-in object, so a later one
        /// can overwrite values set by an earlier one.
        /// </summary>
        private void ReadChildrenOfARMGO(XmlReader reader, ConsignmentDocumentData @object)
        {

            while (reader.Read())
            {
                // The check also uses LocalName only, so a CONSIGNMENT is accepted at any depth
                // under ARMGO, as long as it is not inside a CONSIGNMENT subtree that has already
                // been consumed.
                if ((reader.NodeType == XmlNodeType.Element) && ("CONSIGNMENT".Equals(reader.LocalName)))
                {
                    // Attributes are read first, while the reader is still on the start element;
                    // after ReadSubtree has been read through, the reader is no longer on that
                    // element's attributes.
                    ReadAttributesOfCONSIGNMENT(reader, @object);

                    // The subtree bounds ReadChildrenOfCONSIGNMENT to this element, and this
                    // loop's next Read then continues after it, so nested content is not seen here
                    // a second time.
                    XmlReader subtree = reader.ReadSubtree();
                    ReadChildrenOfCONSIGNMENT(subtree, @object);
                }
            }
        }
    }
}
