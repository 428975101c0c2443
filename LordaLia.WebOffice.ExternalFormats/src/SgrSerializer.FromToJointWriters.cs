using System.Collections.Generic;

using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;

using System.Xml;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
#if false // The same JOINT writer (WriteJoint and its attribute and JOINT_LOC writers) is built once, in SgrSerializer.RouteWriters.cs.
        /// <summary>
        /// Builds one JOINT element for a border crossing point and attaches it to parent_node.
        /// Attributes are appended in call order, so the order of the calls below fixes the
        /// attribute order in the output. The JOINT_LOC children come last.
        /// </summary>
        private void WriteJoint(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT");
            this.WriteJointPortName(document, element, @object);
            this.gt(document, element, @object);
            this.gu(document, element, @object);
            this.WriteJointCrossTime(document, element, @object);
            this.WriteJointRailwaySmgs(document, element, @object);
            this.WriteJointRailwayId(document, element, @object);
            this.WriteJointName(document, element, @object);
            this.WriteJointStation(document, element, @object);
            this.WriteJointLocalizations(document, element, @object);
            // An element left with no attributes, no children and no value is dropped, so a joint
            // whose fields are all null adds nothing to the parent. The attribute count includes
            // everything written by the calls above, including the ones made by gt and gu.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// A null PortName writes no attribute. An empty string is still written as port_name="".
        /// </summary>
        private void WriteJointPortName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            string portName = @object.PortName;
            if (portName != null)
            {
                XmlAttribute node = document.CreateAttribute("port_name");
                node.Value = portName;
                parent_node.Attributes.Append(node);
            }
        }

        /// <summary>
        /// JointDateTime is copied as given, with no date parsing or reformatting. A null value
        /// writes no cross_time attribute.
        /// </summary>
        private void WriteJointCrossTime(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            string jointDateTime = @object.JointDateTime;
            if (jointDateTime != null)
            {
                XmlAttribute node = document.CreateAttribute("cross_time");
                node.Value = jointDateTime;
                parent_node.Attributes.Append(node);
            }
        }

        /// <summary>
        /// Any null along the chain Station → RailwaySmgs → Code leaves rw_smgs out without raising
        /// an error.
        /// </summary>
        private void WriteJointRailwaySmgs(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs = station.RailwaySmgs;
                if (railwaySmgs != null)
                {
                    string code = railwaySmgs.Code;
                    if (code != null)
                    {
                        XmlAttribute node = document.CreateAttribute("rw_smgs");
                        node.Value = code;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        /// <summary>
        /// rw_id holds the railway administration code of the joint's station. A null at any step
        /// omits it.
        /// </summary>
        private void WriteJointRailwayId(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = station.RailwayAdministration;
                if (railwayAdministration != null)
                {
                    string code = railwayAdministration.Code;
                    if (code != null)
                    {
                        XmlAttribute node = document.CreateAttribute("rw_id");
                        node.Value = code;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        private void WriteJointName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string name = station.Name;
                if (name != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = name;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        /// <summary>
        /// stn carries the station's EsrCode, which is different from the name written by
        /// WriteJointName.
        /// </summary>
        private void WriteJointStation(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string esrCode = station.EsrCode;
                if (esrCode != null)
                {
                    XmlAttribute node = document.CreateAttribute("stn");
                    node.Value = esrCode;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        /// <summary>
        /// English is written before German, so when both are present the en JOINT_LOC precedes the
        /// de one.
        /// </summary>
        private void WriteJointLocalizations(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            this.WriteJointLocEnglish(document, parent_node, @object);
            this.WriteJointLocGerman(document, parent_node, @object);
        }

        private void WriteJointLocEnglish(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT_LOC");
            this.WriteJointLocEnglishName(document, element, @object);
            // The check runs before "lang" is set. Otherwise the lang attribute alone would make
            // an element with no name look non-empty. An English JOINT_LOC therefore appears only
            // when the station's EnglishName is non-null.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "en");
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// Adds "name" to the JOINT_LOC element passed in. This element is separate from the
        /// JOINT's own "name" attribute, so the two do not collide.
        /// </summary>
        private void WriteJointLocEnglishName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string englishName = station.EnglishName;
                if (englishName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = englishName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        private void WriteJointLocGerman(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT_LOC");
            this.WriteJointLocGermanName(document, element, @object);
            // The check runs before "lang" is added, so a German JOINT_LOC is emitted only when
            // GermanName is non-null. Without that order, every joint would carry an empty de
            // localization.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "de");
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// Writes the German station name as "name" on the German JOINT_LOC. If it is null, the
        /// element stays empty and is dropped.
        /// </summary>
        private void WriteJointLocGermanName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string germanName = station.GermanName;
                if (germanName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = germanName;
                    parent_node.Attributes.Append(node);
                }
            }
        }
#endif

        /// <summary>
        /// Builds FROM_TO from the consignment's current route. First come the transplan and
        /// collection-station attributes, then the end-station attributes, then the start-station
        /// attributes, and then the JOINT children followed by the FROM_TO_LOC children. Attributes
        /// are always written before child elements.
        /// </summary>
        private void WriteCurrentRouteFromTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            XmlElement element = document.CreateElement("FROM_TO");
            this.WriteFromToTransplan(document, element, @object);
            this.WriteFromToAccumulationName(document, element, @object);
            this.WriteFromToAccumulationStation(document, element, @object);
            this.WriteFromToRailwaySmgsTo(document, element, @object);
            this.WriteFromToRailwayTo(document, element, @object);
            this.WriteFromToNameTo(document, element, @object);
            this.WriteFromToStationTo(document, element, @object);
            this.WriteFromToRailwaySmgsFrom(document, element, @object);
            this.WriteFromToRailwayFrom(document, element, @object);
            this.WriteFromToNameFrom(document, element, @object);
            this.WriteFromToStationFrom(document, element, @object);
            this.WriteFromToJoints(document, element, @object);
            this.WriteFromToLocalizations(document, element, @object);
            // FROM_TO is appended only if something was written into it. A consignment with null
            // Content, no current route and no joints leaves the parent untouched.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// transplan comes from the current route. If Content, CurrentRoute or TransplanNumber is
        /// null, the attribute is omitted.
        /// </summary>
        private void WriteFromToTransplan(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    string transplanNumber = currentRoute.TransplanNumber;
                    if (transplanNumber != null)
                    {
                        XmlAttribute node = document.CreateAttribute("transplan");
                        node.Value = transplanNumber;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        /// <summary>
        /// name_accum is the collection station's name. It is written independently of stn_accum,
        /// so either one can appear without the other.
        /// </summary>
        private void WriteFromToAccumulationName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station accumulationStation = currentRoute.AccumulationStation;
                    if (accumulationStation != null)
                    {
                        string name = accumulationStation.Name;
                        if (name != null)
                        {
                            XmlAttribute node = document.CreateAttribute("name_accum");
                            node.Value = name;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        private void WriteFromToAccumulationStation(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station accumulationStation = currentRoute.AccumulationStation;
                    if (accumulationStation != null)
                    {
                        string esrCode = accumulationStation.EsrCode;
                        if (esrCode != null)
                        {
                            XmlAttribute node = document.CreateAttribute("stn_accum");
                            node.Value = esrCode;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// rw_smgs_to comes from the end station's RailwaySmgs code. A null at any level omits it.
        /// </summary>
        private void WriteFromToRailwaySmgsTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station endStation = currentRoute.EndStation;
                    if (endStation != null)
                    {
                        LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs = endStation.RailwaySmgs;
                        if (railwaySmgs != null)
                        {
                            string code = railwaySmgs.Code;
                            if (code != null)
                            {
                                XmlAttribute node = document.CreateAttribute("rw_smgs_to");
                                node.Value = code;
                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// rw_to is the end station's railway administration code.
        /// </summary>
        private void WriteFromToRailwayTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station endStation = currentRoute.EndStation;
                    if (endStation != null)
                    {
                        LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = endStation.RailwayAdministration;
                        if (railwayAdministration != null)
                        {
                            string code = railwayAdministration.Code;
                            if (code != null)
                            {
                                XmlAttribute node = document.CreateAttribute("rw_to");
                                node.Value = code;
                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        private void WriteFromToNameTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station endStation = currentRoute.EndStation;
                    if (endStation != null)
                    {
                        string name = endStation.Name;
                        if (name != null)
                        {
                            XmlAttribute node = document.CreateAttribute("name_to");
                            node.Value = name;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        private void WriteFromToStationTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station endStation = currentRoute.EndStation;
                    if (endStation != null)
                    {
                        string esrCode = endStation.EsrCode;
                        if (esrCode != null)
                        {
                            XmlAttribute node = document.CreateAttribute("stn_to");
                            node.Value = esrCode;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// rw_smgs_from mirrors rw_smgs_to but reads from the start station.
        /// </summary>
        private void WriteFromToRailwaySmgsFrom(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station startStation = currentRoute.StartStation;
                    if (startStation != null)
                    {
                        LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs = startStation.RailwaySmgs;
                        if (railwaySmgs != null)
                        {
                            string code = railwaySmgs.Code;
                            if (code != null)
                            {
                                XmlAttribute node = document.CreateAttribute("rw_smgs_from");
                                node.Value = code;
                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// rw_from is the start station's railway administration code. A null link omits it.
        /// </summary>
        private void WriteFromToRailwayFrom(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station startStation = currentRoute.StartStation;
                    if (startStation != null)
                    {
                        LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = startStation.RailwayAdministration;
                        if (railwayAdministration != null)
                        {
                            string code = railwayAdministration.Code;
                            if (code != null)
                            {
                                XmlAttribute node = document.CreateAttribute("rw_from");
                                node.Value = code;
                                parent_node.Attributes.Append(node);
                            }
                        }
                    }
                }
            }
        }

        private void WriteFromToNameFrom(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station startStation = currentRoute.StartStation;
                    if (startStation != null)
                    {
                        string name = startStation.Name;
                        if (name != null)
                        {
                            XmlAttribute node = document.CreateAttribute("name_from");
                            node.Value = name;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// stn_from is the start station's EsrCode.
        /// </summary>
        private void WriteFromToStationFrom(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    LordaLia.WebOffice.Dom.Nsi.Station startStation = currentRoute.StartStation;
                    if (startStation != null)
                    {
                        string esrCode = startStation.EsrCode;
                        if (esrCode != null)
                        {
                            XmlAttribute node = document.CreateAttribute("stn_from");
                            node.Value = esrCode;
                            parent_node.Attributes.Append(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joints are written in list order, so their order under FROM_TO matches
        /// consignment.Joints. If Joints is null or empty, no JOINT element is written. The count
        /// is read once before the loop.
        /// </summary>
        private void WriteFromToJoints(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                List<Joint> joints = consignment.Joints;
                if (joints != null)
                {
                    int num = 0;
                    int count = joints.Count;
                    while (true)
                    {
                        // Stops once every index from 0 to count - 1 has been written. For
                        // example, with 3 joints the loop writes indices 0, 1 and 2.
                        if (num >= count)
                        {
                            break;
                        }
                        Joint joint = joints[num];
                        this.WriteFromToJoint(document, parent_node, joint);
                        num++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a joint inside FROM_TO. Its attribute set and order match WriteJoint.
        /// </summary>
        private void WriteFromToJoint(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT");
            this.WriteFromToJointPortName(document, element, @object);
            this.WriteJointNumber(document, element, @object);
            this.WriteJointDirection(document, element, @object);
            this.WriteFromToJointCrossTime(document, element, @object);
            this.WriteFromToJointRailwaySmgs(document, element, @object);
            this.WriteFromToJointRailwayId(document, element, @object);
            this.WriteFromToJointName(document, element, @object);
            this.WriteFromToJointStation(document, element, @object);
            this.WriteFromToJointLocalizations(document, element, @object);
            // This is the same emptiness rule as WriteJoint uses. A joint with no port name, no
            // cross time and no station data is skipped instead of producing an empty JOINT under
            // FROM_TO.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                parent_node.AppendChild(element);
            }
        }

        private void WriteFromToJointPortName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            string portName = @object.PortName;
            if (portName != null)
            {
                XmlAttribute node = document.CreateAttribute("port_name");
                node.Value = portName;
                parent_node.Attributes.Append(node);
            }
        }

        private void WriteFromToJointCrossTime(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            string jointDateTime = @object.JointDateTime;
            if (jointDateTime != null)
            {
                XmlAttribute node = document.CreateAttribute("cross_time");
                node.Value = jointDateTime;
                parent_node.Attributes.Append(node);
            }
        }

        private void WriteFromToJointRailwaySmgs(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs = station.RailwaySmgs;
                if (railwaySmgs != null)
                {
                    string code = railwaySmgs.Code;
                    if (code != null)
                    {
                        XmlAttribute node = document.CreateAttribute("rw_smgs");
                        node.Value = code;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        private void WriteFromToJointRailwayId(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                LordaLia.WebOffice.Dom.Nsi.RailwayAdministration railwayAdministration = station.RailwayAdministration;
                if (railwayAdministration != null)
                {
                    string code = railwayAdministration.Code;
                    if (code != null)
                    {
                        XmlAttribute node = document.CreateAttribute("rw_id");
                        node.Value = code;
                        parent_node.Attributes.Append(node);
                    }
                }
            }
        }

        private void WriteFromToJointName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string name = station.Name;
                if (name != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = name;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        private void WriteFromToJointStation(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string esrCode = station.EsrCode;
                if (esrCode != null)
                {
                    XmlAttribute node = document.CreateAttribute("stn");
                    node.Value = esrCode;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        /// <summary>
        /// This keeps the en-then-de order of the JOINT_LOC children under FROM_TO joints.
        /// </summary>
        private void WriteFromToJointLocalizations(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            this.WriteFromToJointLocEnglish(document, parent_node, @object);
            this.WriteFromToJointLocGerman(document, parent_node, @object);
        }

        private void WriteFromToJointLocEnglish(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT_LOC");
            this.WriteFromToJointLocEnglishName(document, element, @object);
            // The emptiness test comes before SetAttribute("lang"). Reordering the two would emit
            // a lang-only JOINT_LOC for stations that have no English name.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "en");
                parent_node.AppendChild(element);
            }
        }

        private void WriteFromToJointLocEnglishName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string englishName = station.EnglishName;
                if (englishName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = englishName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        private void WriteFromToJointLocGerman(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            XmlElement element = document.CreateElement("JOINT_LOC");
            this.WriteFromToJointLocGermanName(document, element, @object);
            // The test runs before "lang" is set, so a station without a German name produces no
            // German JOINT_LOC under FROM_TO.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "de");
                parent_node.AppendChild(element);
            }
        }

        private void WriteFromToJointLocGermanName(XmlDocument document, XmlElement parent_node, Joint @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station station = @object.Station;
            if (station != null)
            {
                string germanName = station.GermanName;
                if (germanName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name");
                    node.Value = germanName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        /// <summary>
        /// Content and CurrentRoute are looked up again before the German element. Each language
        /// block is skipped on its own when either one is null. English is always written before
        /// German.
        /// </summary>
        private void WriteFromToLocalizations(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
        {
            LordaLia.WebOffice.Dom.Consignment consignment = @object.Content;
            if (consignment != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute = consignment.CurrentRoute;
                if (currentRoute != null)
                {
                    this.WriteFromToLocEnglish(document, parent_node, currentRoute);
                }
            }
            LordaLia.WebOffice.Dom.Consignment consignment2 = @object.Content;
            if (consignment2 != null)
            {
                LordaLia.WebOffice.Dom.Route currentRoute2 = consignment2.CurrentRoute;
                if (currentRoute2 != null)
                {
                    this.WriteFromToLocGerman(document, parent_node, currentRoute2);
                }
            }
        }

        /// <summary>
        /// The FROM_TO_LOC element lists name_to before name_from, which is the reverse of
        /// start/end order but matches the main FROM_TO attributes.
        /// </summary>
        private void WriteFromToLocEnglish(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            XmlElement element = document.CreateElement("FROM_TO_LOC");
            this.WriteFromToLocEnglishNameTo(document, element, @object);
            this.WriteFromToLocEnglishNameFrom(document, element, @object);
            // The test runs before "lang" is added, so an English FROM_TO_LOC appears only if at
            // least one of the start or end station's English names is non-null.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "en");
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// Uses the same attribute name, name_to, as the main FROM_TO attribute, but holds the
        /// English name. The lang attribute tells the two apart.
        /// </summary>
        private void WriteFromToLocEnglishNameTo(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station endStation = @object.EndStation;
            if (endStation != null)
            {
                string englishName = endStation.EnglishName;
                if (englishName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name_to");
                    node.Value = englishName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        private void WriteFromToLocEnglishNameFrom(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station startStation = @object.StartStation;
            if (startStation != null)
            {
                string englishName = startStation.EnglishName;
                if (englishName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name_from");
                    node.Value = englishName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        private void WriteFromToLocGerman(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            XmlElement element = document.CreateElement("FROM_TO_LOC");
            this.WriteFromToLocGermanNameTo(document, element, @object);
            this.WriteFromToLocGermanNameFrom(document, element, @object);
            // The test runs before "lang" is added. A German FROM_TO_LOC needs at least one
            // non-null German name among the end and start stations.
            if (element.Attributes.Count != 0 || (element.ChildNodes.Count != 0 || !string.IsNullOrEmpty(element.Value)))
            {
                element.SetAttribute("lang", "de");
                parent_node.AppendChild(element);
            }
        }

        /// <summary>
        /// Holds the German end-station name under name_to, marked by lang="de".
        /// </summary>
        private void WriteFromToLocGermanNameTo(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station endStation = @object.EndStation;
            if (endStation != null)
            {
                string germanName = endStation.GermanName;
                if (germanName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name_to");
                    node.Value = germanName;
                    parent_node.Attributes.Append(node);
                }
            }
        }

        /// <summary>
        /// Holds the German start-station name under name_from. If it is null, only name_to can
        /// keep the element present.
        /// </summary>
        private void WriteFromToLocGermanNameFrom(XmlDocument document, XmlElement parent_node, LordaLia.WebOffice.Dom.Route @object)
        {
            LordaLia.WebOffice.Dom.Nsi.Station startStation = @object.StartStation;
            if (startStation != null)
            {
                string germanName = startStation.GermanName;
                if (germanName != null)
                {
                    XmlAttribute node = document.CreateAttribute("name_from");
                    node.Value = germanName;
                    parent_node.Attributes.Append(node);
                }
            }
        }
    }
}
