/*
 * Turns a consignment's readdressation route and its carrier list into XML. WriteFromTo builds one
 * FROM_TO element: its attributes describe the start, end and accumulation stations, and its
 * children are JOINT elements plus English and German FROM_TO_LOC elements. WriteCarriers adds one
 * CARRIER element per carrier. Every leaf writer follows a chain of nullable references down to
 * one string, and adds one attribute only when each link and the value are non-null, so missing
 * data just drops that attribute. Each container element is created detached, filled, and appended
 * to its parent only if something was written into it; attributes appear in call order.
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
		/// <summary>
		/// Builds the FROM_TO element for the readdressation route. Attributes come first, in the
		/// order of the calls below (transplan, accumulation, end, start). JOINT children follow,
		/// then FROM_TO_LOC children, because WriteJoints runs before WriteRouteLocalizations. The
		/// element is created detached from the tree, so nothing reaches parent_node if every
		/// source value is missing.
		/// </summary>
		private void WriteFromTo(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			XmlElement element = document.CreateElement("FROM_TO");
			WriteTransplanNumber(document, element, @object);
			WriteAccumulationStationName(document, element, @object);
			WriteAccumulationStationCode(document, element, @object);
			WriteEndRailwaySmgs(document, element, @object);
			WriteEndRailwayAdministration(document, element, @object);
			WriteEndStationName(document, element, @object);
			WriteEndStationCode(document, element, @object);
			WriteStartRailwaySmgs(document, element, @object);
			WriteStartRailwayAdministration(document, element, @object);
			WriteStartStationName(document, element, @object);
			WriteStartStationCode(document, element, @object);
			// Joints come from ReaddressationInfo.Joints, not from Route. So with a null Route
			// every station attribute is absent, yet JOINT children can still be written and keep
			// FROM_TO alive.
			WriteJoints(document, element, @object);
			WriteRouteLocalizations(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			// XmlElement.Value is null for elements, so this test keeps the element only when it
			// gained at least one attribute or child. For example, a consignment with no
			// ReaddressationInfo yields no FROM_TO at all.
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			// ind is added only after the emptiness test, so this fixed marker alone never causes
			// an otherwise empty FROM_TO to be emitted.
			element.SetAttribute("ind", "0");
			parent_node.AppendChild(element);
		}

		/// <summary>
		/// Reads Content.ReaddressationInfo.Route.TransplanNumber and returns quietly at the first
		/// null link. Only null is filtered, so an empty string is still written as transplan="".
		/// </summary>
		private void WriteTransplanNumber(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			string value = route.TransplanNumber;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("transplan");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// name_accum and stn_accum (next method) read the same AccumulationStation independently,
		/// so a station with only an EsrCode yields stn_accum without name_accum.
		/// </summary>
		private void WriteAccumulationStationName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.AccumulationStation;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_accum");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// stn_accum takes the station's EsrCode; the same Station field feeds stn_to, stn_from,
		/// stn and esr_out elsewhere in this file.
		/// </summary>
		private void WriteAccumulationStationCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.AccumulationStation;
			if (station == null)
				return;
			string value = station.EsrCode;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("stn_accum");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// End-station writers emit rw_smgs_to, rw_to, name_to and stn_to. The two railway ones go
		/// one level deeper, through Station.RailwaySmgs or Station.RailwayAdministration, and use
		/// that object's Code.
		/// </summary>
		private void WriteEndRailwaySmgs(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.EndStation;
			if (station == null)
				return;
			RailwaySmgs railway = station.RailwaySmgs;
			if (railway == null)
				return;
			string value = railway.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_smgs_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// rw_to takes the administration Code, while rw_smgs_to takes the RailwaySmgs Code. They
		/// are separate references on Station, so either may be null without affecting the other.
		/// </summary>
		private void WriteEndRailwayAdministration(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.EndStation;
			if (station == null)
				return;
			RailwayAdministration administration = station.RailwayAdministration;
			if (administration == null)
				return;
			string value = administration.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteEndStationName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.EndStation;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteEndStationCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.EndStation;
			if (station == null)
				return;
			string value = station.EsrCode;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("stn_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The start-station writers mirror the end-station ones exactly. They differ only in
		/// reading Route.StartStation and in using the _from suffix.
		/// </summary>
		private void WriteStartRailwaySmgs(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.StartStation;
			if (station == null)
				return;
			RailwaySmgs railway = station.RailwaySmgs;
			if (railway == null)
				return;
			string value = railway.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_smgs_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteStartRailwayAdministration(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.StartStation;
			if (station == null)
				return;
			RailwayAdministration administration = station.RailwayAdministration;
			if (administration == null)
				return;
			string value = administration.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteStartStationName(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.StartStation;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteStartStationCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			Route route = info.Route;
			if (route == null)
				return;
			Station station = route.StartStation;
			if (station == null)
				return;
			string value = station.EsrCode;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("stn_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Emits one JOINT per list entry, in list order, directly under parent_node. Each entry is
		/// dereferenced by the joint writers, so the list is expected to hold no null items.
		/// Because WriteJoint drops joints without data, the output may hold fewer JOINT elements
		/// than the list; npp carries the joint's own Number rather than its position.
		/// </summary>
		private void WriteJoints(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			ReaddressationInfo info = content.ReaddressationInfo;
			if (info == null)
				return;
			List<Joint> joints = info.Joints;
			if (joints == null)
				return;
			int count = joints.Count;
			for (int i = 0; i < count; i++)
			{
				WriteJoint(document, parent_node, joints[i]);
			}
		}

		/// <summary>
		/// Builds one JOINT element with attributes port_name, npp, direction, cross_time, rw_smgs,
		/// rw_id, name and stn in that order, then up to two JOINT_LOC children. Unlike FROM_TO it
		/// gets no marker attribute, so it is kept only if a real attribute or localization was
		/// written.
		/// </summary>
		private void WriteJoint(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			XmlElement element = document.CreateElement("JOINT");
			WriteJointPortName(document, element, @object);
			WriteJointNumber(document, element, @object);
			WriteJointDirection(document, element, @object);
			WriteJointCrossTime(document, element, @object);
			WriteJointRailwaySmgs(document, element, @object);
			WriteJointRailwayId(document, element, @object);
			WriteJointStationName(document, element, @object);
			WriteJointStationCode(document, element, @object);
			WriteJointLocalizations(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			parent_node.AppendChild(element);
		}

		private void WriteJointPortName(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			string value = @object.PortName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("port_name");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// JointDateTime is already a string and is copied as is. No parsing or culture conversion
		/// happens here, so the output format is whatever the model holds.
		/// </summary>
		private void WriteJointCrossTime(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			string value = @object.JointDateTime;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("cross_time");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The joint station writers start from Joint.Station, so a joint without a station gets
		/// none of rw_smgs, rw_id, name or stn. It may still carry port_name, npp, direction and
		/// cross_time.
		/// </summary>
		private void WriteJointRailwaySmgs(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			RailwaySmgs railway = station.RailwaySmgs;
			if (railway == null)
				return;
			string value = railway.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_smgs");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteJointRailwayId(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			RailwayAdministration administration = station.RailwayAdministration;
			if (administration == null)
				return;
			string value = administration.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_id");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// name here is the station's plain Name. The English and German names go into JOINT_LOC
		/// children under the same attribute name and are told apart by their lang attribute.
		/// </summary>
		private void WriteJointStationName(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteJointStationCode(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			string value = station.EsrCode;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("stn");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// English is written before German, so when both exist the lang="en" JOINT_LOC precedes
		/// the lang="de" one.
		/// </summary>
		private void WriteJointLocalizations(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			WriteJointEnglishLocalization(document, parent_node, @object);
			WriteJointGermanLocalization(document, parent_node, @object);
		}

		/// <summary>
		/// Creates a JOINT_LOC holding only the English station name. If Station or EnglishName is
		/// null, the element has no attribute, fails the test below and is dropped. lang is set
		/// only afterwards, for the same reason as ind on FROM_TO.
		/// </summary>
		private void WriteJointEnglishLocalization(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			XmlElement element = document.CreateElement("JOINT_LOC");
			WriteJointEnglishName(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			element.SetAttribute("lang", "en");
			parent_node.AppendChild(element);
		}

		private void WriteJointEnglishName(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			string value = station.EnglishName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Counterpart of the English localization: same JOINT_LOC element and name attribute, but
		/// fed from GermanName and tagged lang="de".
		/// </summary>
		private void WriteJointGermanLocalization(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			XmlElement element = document.CreateElement("JOINT_LOC");
			WriteJointGermanName(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			element.SetAttribute("lang", "de");
			parent_node.AppendChild(element);
		}

		private void WriteJointGermanName(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			Station station = @object.Station;
			if (station == null)
				return;
			string value = station.GermanName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Walks Content, ReaddressationInfo and Route once per language and hands the same Route
		/// to each writer. Both walks read the same references, so Route is present for both
		/// languages or for neither. Whether each FROM_TO_LOC appears then depends only on which
		/// station names are set; English goes first.
		/// </summary>
		private void WriteRouteLocalizations(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content != null)
			{
				ReaddressationInfo info = content.ReaddressationInfo;
				if (info != null)
				{
					Route route = info.Route;
					if (route != null)
					{
						WriteRouteEnglishLocalization(document, parent_node, route);
					}
				}
			}
			Consignment germanContent = @object.Content;
			if (germanContent != null)
			{
				ReaddressationInfo germanInfo = germanContent.ReaddressationInfo;
				if (germanInfo != null)
				{
					Route germanRoute = germanInfo.Route;
					if (germanRoute != null)
					{
						WriteRouteGermanLocalization(document, parent_node, germanRoute);
					}
				}
			}
		}

		/// <summary>
		/// Builds a FROM_TO_LOC tagged lang="en", with name_to then name_from taken from the end
		/// and start stations' EnglishName. For example, a route whose end station has an English
		/// name but whose start station has none yields only name_to. If neither has one, nothing
		/// is appended.
		/// </summary>
		private void WriteRouteEnglishLocalization(XmlDocument document, XmlElement parent_node, Route @object)
		{
			XmlElement element = document.CreateElement("FROM_TO_LOC");
			WriteRouteEnglishEndName(document, element, @object);
			WriteRouteEnglishStartName(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			element.SetAttribute("lang", "en");
			parent_node.AppendChild(element);
		}

		private void WriteRouteEnglishEndName(XmlDocument document, XmlElement parent_node, Route @object)
		{
			Station station = @object.EndStation;
			if (station == null)
				return;
			string value = station.EnglishName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteRouteEnglishStartName(XmlDocument document, XmlElement parent_node, Route @object)
		{
			Station station = @object.StartStation;
			if (station == null)
				return;
			string value = station.EnglishName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Same layout as the English FROM_TO_LOC, but read from GermanName and tagged lang="de".
		/// </summary>
		private void WriteRouteGermanLocalization(XmlDocument document, XmlElement parent_node, Route @object)
		{
			XmlElement element = document.CreateElement("FROM_TO_LOC");
			WriteRouteGermanEndName(document, element, @object);
			WriteRouteGermanStartName(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			element.SetAttribute("lang", "de");
			parent_node.AppendChild(element);
		}

		private void WriteRouteGermanEndName(XmlDocument document, XmlElement parent_node, Route @object)
		{
			Station station = @object.EndStation;
			if (station == null)
				return;
			string value = station.GermanName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_to");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteRouteGermanStartName(XmlDocument document, XmlElement parent_node, Route @object)
		{
			Station station = @object.StartStation;
			if (station == null)
				return;
			string value = station.GermanName;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("name_from");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Emits one CARRIER per entry of Content.Carriers, in list order, into parent_node. It
		/// does not go through ReaddressationInfo, so carriers are written whether or not a
		/// readdressation exists. A null Content or Carriers list writes nothing.
		/// </summary>
		private void WriteCarriers(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment content = @object.Content;
			if (content == null)
				return;
			List<CarrierSmgs> carriers = content.Carriers;
			if (carriers == null)
				return;
			int count = carriers.Count;
			for (int i = 0; i < count; i++)
			{
				WriteCarrier(document, parent_node, carriers[i]);
			}
		}

		/// <summary>
		/// Builds one CARRIER element whose attributes follow call order. The SerializeSgrAtribute
		/// calls write into the same element. The element is kept when any call, theirs included,
		/// added an attribute or child; no marker attribute is set.
		/// </summary>
		private void WriteCarrier(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			XmlElement element = document.CreateElement("CARRIER");
			WriteCarrierEndRailwaySmgs(document, element, @object);
			WriteCarrierEndStationName(document, element, @object);
			WriteCarrierEndStationCode(document, element, @object);
			WriteCarrierStartRailwaySmgs(document, element, @object);
			WriteCarrierStartStationName(document, element, @object);
			SerializeSgrAtributeEsrIn(document, element, @object);
			SerializeSgrAtributeSectorNum(document, element, @object);
			WriteCarrierStatus(document, element, @object);
			SerializeSgrAtributeAddress(document, element, @object);
			SerializeSgrAtributeName(document, element, @object);
			SerializeSgrAtributeCode(document, element, @object);
			XmlAttributeCollection attributes = element.Attributes;
			XmlNodeList children = element.ChildNodes;
			if ((attributes == null || attributes.Count == 0)
				&& (children == null || children.Count == 0)
				&& string.IsNullOrEmpty(element.Value))
			{
				return;
			}
			parent_node.AppendChild(element);
		}

		/// <summary>
		/// Carrier stations use in/out naming: EndStation feeds the _out attributes and
		/// StartStation the _in ones. rw_smgs_out reads the end station's RailwaySmgs Code.
		/// </summary>
		private void WriteCarrierEndRailwaySmgs(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			Station station = @object.EndStation;
			if (station == null)
				return;
			RailwaySmgs railway = station.RailwaySmgs;
			if (railway == null)
				return;
			string value = railway.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_smgs_out");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// esr_name_out holds the end station's Name; esr_out, in the next method, holds its
		/// EsrCode.
		/// </summary>
		private void WriteCarrierEndStationName(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			Station station = @object.EndStation;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("esr_name_out");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteCarrierEndStationCode(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			Station station = @object.EndStation;
			if (station == null)
				return;
			string value = station.EsrCode;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("esr_out");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// rw_smgs_in and esr_name_in both come from StartStation, so a null start station drops
		/// both.
		/// </summary>
		private void WriteCarrierStartRailwaySmgs(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			Station station = @object.StartStation;
			if (station == null)
				return;
			RailwaySmgs railway = station.RailwaySmgs;
			if (railway == null)
				return;
			string value = railway.Code;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("rw_smgs_in");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void WriteCarrierStartStationName(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			Station station = @object.StartStation;
			if (station == null)
				return;
			string value = station.Name;
			if (value != null)
			{
				XmlAttribute attribute = document.CreateAttribute("esr_name_in");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Number is nullable, and null omits npp. Formatting with the invariant culture keeps the
		/// text the same whatever the current thread culture is.
		/// </summary>
		private void WriteJointNumber(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			if (@object.Number != null)
			{
				XmlAttribute att = document.CreateAttribute("npp");
				att.Value = @object.Number.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// The reader maps direction "0" to IsExit true and "1" to false, so the flag is written the same
		/// way round.
		/// </summary>
		private void WriteJointDirection(XmlDocument document, XmlElement parent_node, Joint @object)
		{
			// A null IsExit omits direction entirely rather than defaulting to either "0" or "1".
			if (@object.IsExit != null)
			{
				XmlAttribute att = document.CreateAttribute("direction");
				att.Value = @object.IsExit.Value ? "0" : "1";
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteCarrierStatus(XmlDocument document, XmlElement parent_node, CarrierSmgs @object)
		{
			// Status is written only when both Info and its Status are set. Like npp, it is
			// formatted with the invariant culture, so the text does not depend on the thread
			// culture.
			if (@object.Info != null && @object.Info.Status != null)
			{
				XmlAttribute att = document.CreateAttribute("status");
				att.Value = @object.Info.Status.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}
	}
}
