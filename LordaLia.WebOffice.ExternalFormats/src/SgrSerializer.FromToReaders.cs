/*
 * Fills a consignment document model from the attributes of XML elements: the sender's English
 * name and address, a rerouting route with start, end and accumulation stations, border-crossing
 * joints, and German and English station names. Every attribute reader creates any missing
 * intermediate object just before assigning, so attributes may arrive in any order and objects
 * built earlier are reused rather than replaced. ReadChildrenOfFROM_TO scans child elements,
 * builds a Joint for each JOINT element from its attributes and then its own children, and sends
 * FROM_TO_LOC elements to the German or English reader by their lang attribute. Each attribute
 * reader ends by moving the reader back to the element, so the caller's Read loop carries on from
 * the element itself.
 */
using System;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using System.Collections.Generic;

namespace LordaLia.WebOffice.ExternalFormats
{

	public partial class SgrSerializer
	{
		/// <summary>
		/// Метод, вызываемый при десериализации узла SENDER
		/// </summary>
		private void ReadEnglishAttributesOfSENDER(XmlReader reader, ConsignmentDocumentData @object)
		{
			// An element without attributes changes nothing, so Content and Sender stay null if no
			// earlier step created them.
			if (reader.HasAttributes)
			{
				// MoveToAttribute returns false when the attribute is absent, and then that field
				// is left untouched. Attribute names are matched exactly as written and are
				// case-sensitive.
				if (reader.MoveToAttribute("adress"))
				{
					// These null checks repeat in each attribute branch, so either attribute alone
					// is enough to build the Content and Sender chain, and an existing Sender
					// keeps its other fields.
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.Sender == null)
						@object.Content.Sender = new ClientInfo();
					@object.Content.Sender.EnglishAddress = reader.Value;
				}
				if (reader.MoveToAttribute("name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.Sender == null)
						@object.Content.Sender = new ClientInfo();
					@object.Content.Sender.EnglishName = reader.Value;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла FROM_TO
		/// </summary>
		private void ReadAttributesOfFROM_TO(XmlReader reader, ConsignmentDocumentData @object)
		{
			// All FROM_TO attributes go under Content.ReaddressationInfo.Route. The German and
			// English readers below later fill in the same start and end Station objects, because
			// each object is created only when it is still null.
			if (reader.HasAttributes)
			{
				// transplan needs only the Route level, so no Station is created for it.
				if (reader.MoveToAttribute("transplan"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					@object.Content.ReaddressationInfo.Route.TransplanNumber = reader.Value;
				}
				// name_accum and stn_accum both write to the one AccumulationStation; whichever
				// branch runs first creates it, and the second reuses it.
				if (reader.MoveToAttribute("name_accum"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.AccumulationStation == null)
						@object.Content.ReaddressationInfo.Route.AccumulationStation = new Station();
					@object.Content.ReaddressationInfo.Route.AccumulationStation.Name = reader.Value;
				}
				if (reader.MoveToAttribute("stn_accum"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.AccumulationStation == null)
						@object.Content.ReaddressationInfo.Route.AccumulationStation = new Station();
					@object.Content.ReaddressationInfo.Route.AccumulationStation.EsrCode = reader.Value;
				}
				// rw_smgs_to and rw_to put their codes on two separate objects of the end station,
				// RailwaySmgs and RailwayAdministration, each created on demand.
				if (reader.MoveToAttribute("rw_smgs_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					if (@object.Content.ReaddressationInfo.Route.EndStation.RailwaySmgs == null)
						@object.Content.ReaddressationInfo.Route.EndStation.RailwaySmgs = new RailwaySmgs();
					@object.Content.ReaddressationInfo.Route.EndStation.RailwaySmgs.Code = reader.Value;
				}
				if (reader.MoveToAttribute("rw_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					if (@object.Content.ReaddressationInfo.Route.EndStation.RailwayAdministration == null)
						@object.Content.ReaddressationInfo.Route.EndStation.RailwayAdministration = new RailwayAdministration();
					@object.Content.ReaddressationInfo.Route.EndStation.RailwayAdministration.Code = reader.Value;
				}
				// name_to and stn_to fill Name and EsrCode of the same EndStation that the railway
				// codes above may already have created.
				if (reader.MoveToAttribute("name_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					@object.Content.ReaddressationInfo.Route.EndStation.Name = reader.Value;
				}
				if (reader.MoveToAttribute("stn_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					@object.Content.ReaddressationInfo.Route.EndStation.EsrCode = reader.Value;
				}
				// The _from attributes fill StartStation in the same way as the _to attributes
				// fill EndStation above.
				if (reader.MoveToAttribute("rw_smgs_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					if (@object.Content.ReaddressationInfo.Route.StartStation.RailwaySmgs == null)
						@object.Content.ReaddressationInfo.Route.StartStation.RailwaySmgs = new RailwaySmgs();
					@object.Content.ReaddressationInfo.Route.StartStation.RailwaySmgs.Code = reader.Value;
				}
				if (reader.MoveToAttribute("rw_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					if (@object.Content.ReaddressationInfo.Route.StartStation.RailwayAdministration == null)
						@object.Content.ReaddressationInfo.Route.StartStation.RailwayAdministration = new RailwayAdministration();
					@object.Content.ReaddressationInfo.Route.StartStation.RailwayAdministration.Code = reader.Value;
				}
				if (reader.MoveToAttribute("name_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					@object.Content.ReaddressationInfo.Route.StartStation.Name = reader.Value;
				}
				if (reader.MoveToAttribute("stn_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					@object.Content.ReaddressationInfo.Route.StartStation.EsrCode = reader.Value;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации дочерних узлов узла FROM_TO
		/// </summary>
		private void ReadChildrenOfFROM_TO(XmlReader reader, ConsignmentDocumentData @object)
		{
			// The loop runs until Read returns false, so it uses up every remaining node the given
			// reader exposes, not just the direct children.
			while (reader.Read())
			{
				// Only start elements are examined; text, end tags and comments are passed over.
				if (reader.NodeType == XmlNodeType.Element)
				{
					// Each JOINT element becomes a new Joint appended in document order. Repeated
					// JOINT elements give separate entries and are never merged.
					if ("JOINT".Equals(reader.LocalName))
					{
						if (@object.Content == null)
							@object.Content = new Consignment();
						if (@object.Content.ReaddressationInfo == null)
							@object.Content.ReaddressationInfo = new ReaddressationInfo();
						// The Joints list is created once and reused, so joints from earlier
						// elements are kept.
						if (@object.Content.ReaddressationInfo.Joints == null)
							@object.Content.ReaddressationInfo.Joints = new List<Joint>();
						Joint item = new Joint();
						// The attributes are read while the reader sits on the JOINT element.
						// ReadAttributesOfJOINT moves back to the element, which leaves the reader
						// on the element node as ReadSubtree needs.
						ReadAttributesOfJOINT(reader, item);
						// ReadSubtree gives a reader limited to this JOINT and its descendants, so
						// the child reader's loop stops at the JOINT end tag instead of running on
						// through the rest of FROM_TO.
						XmlReader subReader = reader.ReadSubtree();
						ReadChildrenOfJOINT(subReader, item);
						// The Joint is added only after both its attributes and its children have
						// been read, so the list holds complete items.
						@object.Content.ReaddressationInfo.Joints.Add(item);
					}

					// JOINT and FROM_TO_LOC are different element names, so at most one of these
					// branches handles a given element.
					if ("FROM_TO_LOC".Equals(reader.LocalName))
					{
						// GetAttribute reads lang without moving the reader. A value of "de" fills
						// the German names and "en" the English names; any other value, or a
						// missing lang, leaves the element unread.
						if ("de".Equals(reader.GetAttribute("lang")))
						{
							if ("FROM_TO_LOC".Equals(reader.LocalName))
							{
								ReadAttributesOfFROM_TO_LOC(reader, @object);
							}
						}

						else if ("en".Equals(reader.GetAttribute("lang")))
						{
							if ("FROM_TO_LOC".Equals(reader.LocalName))
							{
								ReadEnglishAttributesOfFROM_TO_LOC(reader, @object);
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла JOINT
		/// </summary>
		private void ReadAttributesOfJOINT(XmlReader reader, Joint @object)
		{
			if (reader.HasAttributes)
			{
				// port_name is stored as the raw attribute string.
				if (reader.MoveToAttribute("port_name"))
				{
					var val = reader.Value;
					@object.PortName = val;
				}
				// npp is parsed as an unsigned integer. For example "3" gives 3, while "", "-1",
				// "abc" or "4294967296" (past uint.MaxValue) give null, which overwrites any
				// earlier value.
				if (reader.MoveToAttribute("npp"))
				{
					var val = reader.Value;
					uint d;
					uint? res = null;
					if (val != null && uint.TryParse(val, out d))
						res = d;
					@object.Number = res;
				}
				// direction maps "1" to IsExit = false and "0" to IsExit = true. Any other text,
				// such as "2" or "", gives null.
				if (reader.MoveToAttribute("direction"))
				{
					var val = reader.Value;
					bool? dir = null;
					if (val != null)
					{
						switch (val)
						{
							case "1":
								dir = false;
								break;
							case "0":
								dir = true;
								break;
							default:
								break;
						}
					}
					@object.IsExit = dir;
				}
				// cross_time is stored as the raw string, with no date parsing or validation.
				if (reader.MoveToAttribute("cross_time"))
				{
					var val = reader.Value;
					@object.JointDateTime = val;
				}
				// rw_smgs and rw_id set codes on separate sub-objects of the joint's Station, each
				// created only when missing.
				if (reader.MoveToAttribute("rw_smgs"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					if (@object.Station.RailwaySmgs == null)
						@object.Station.RailwaySmgs = new RailwaySmgs();
					@object.Station.RailwaySmgs.Code = reader.Value;
				}
				if (reader.MoveToAttribute("rw_id"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					if (@object.Station.RailwayAdministration == null)
						@object.Station.RailwayAdministration = new RailwayAdministration();
					@object.Station.RailwayAdministration.Code = reader.Value;
				}
				// name and stn fill the Station's plain Name and EsrCode. The localized names come
				// from JOINT_LOC children and are kept in separate fields of the same Station.
				if (reader.MoveToAttribute("name"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					var val = reader.Value;
					@object.Station.Name = val;
				}
				if (reader.MoveToAttribute("stn"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					var val = reader.Value;
					@object.Station.EsrCode = val;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации дочерних узлов узла JOINT
		/// </summary>
		private void ReadChildrenOfJOINT(XmlReader reader, Joint @object)
		{
			// This reader is the JOINT subtree reader, so the loop ends at the JOINT end tag, and
			// JOINT_LOC elements at any depth inside it are handled.
			while (reader.Read())
			{
				// Only JOINT_LOC start elements are used; other children of JOINT are skipped.
				if (reader.NodeType == XmlNodeType.Element && "JOINT_LOC".Equals(reader.LocalName))
				{
					// The lang value picks the target field: "de" goes to GermanName and "en" to
					// EnglishName. Several JOINT_LOC elements with the same lang overwrite each
					// other, so the last one wins.
					if ("de".Equals(reader.GetAttribute("lang")))
					{
						if ("JOINT_LOC".Equals(reader.LocalName))
						{
							ReadAttributesOfJOINT_LOC(reader, @object);
						}
					}

					else if ("en".Equals(reader.GetAttribute("lang")))
					{
						if ("JOINT_LOC".Equals(reader.LocalName))
						{
							ReadEnglishAttributesOfJOINT_LOC(reader, @object);
						}
					}

				}
			}
		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла JOINT_LOC
		/// </summary>
		private void ReadAttributesOfJOINT_LOC(XmlReader reader, Joint @object)
		{
			// Only the name attribute is read. It fills GermanName and leaves the Name set from
			// the JOINT element itself unchanged.
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("name"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					var val = reader.Value;
					@object.Station.GermanName = val;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла JOINT_LOC
		/// </summary>
		private void ReadEnglishAttributesOfJOINT_LOC(XmlReader reader, Joint @object)
		{
			// This is the English counterpart of the German JOINT_LOC reader: the same name
			// attribute goes to EnglishName instead.
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("name"))
				{
					if (@object.Station == null)
						@object.Station = new Station();
					var val = reader.Value;
					@object.Station.EnglishName = val;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла FROM_TO_LOC
		/// </summary>
		private void ReadAttributesOfFROM_TO_LOC(XmlReader reader, ConsignmentDocumentData @object)
		{
			// The German FROM_TO_LOC names go onto the same EndStation and StartStation objects
			// that the FROM_TO attributes fill. The chain is created here if those attributes were
			// absent.
			if (reader.HasAttributes)
			{
				// name_to sets GermanName on EndStation, and name_from does the same for
				// StartStation. Neither touches the plain Name.
				if (reader.MoveToAttribute("name_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					@object.Content.ReaddressationInfo.Route.EndStation.GermanName = reader.Value;
				}
				if (reader.MoveToAttribute("name_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					@object.Content.ReaddressationInfo.Route.StartStation.GermanName = reader.Value;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}

		}

		/// <summary>
		/// Метод, вызываемый при десериализации узла FROM_TO_LOC
		/// </summary>
		private void ReadEnglishAttributesOfFROM_TO_LOC(XmlReader reader, ConsignmentDocumentData @object)
		{
			// This is the English counterpart of the German FROM_TO_LOC reader: name_to and
			// name_from write EnglishName on the end and start stations.
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("name_to"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.EndStation == null)
						@object.Content.ReaddressationInfo.Route.EndStation = new Station();
					@object.Content.ReaddressationInfo.Route.EndStation.EnglishName = reader.Value;
				}
				// name_from creates StartStation on demand, so an English start name is kept even
				// when no FROM_TO start attributes were present.
				if (reader.MoveToAttribute("name_from"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.ReaddressationInfo == null)
						@object.Content.ReaddressationInfo = new ReaddressationInfo();
					if (@object.Content.ReaddressationInfo.Route == null)
						@object.Content.ReaddressationInfo.Route = new Route();
					if (@object.Content.ReaddressationInfo.Route.StartStation == null)
						@object.Content.ReaddressationInfo.Route.StartStation = new Station();
					@object.Content.ReaddressationInfo.Route.StartStation.EnglishName = reader.Value;
				}
				// Move back to the element containing the desired attributes.
				// This is important to prevent an infinite loop.
				reader.MoveToElement();
			}
		}
	}

}
