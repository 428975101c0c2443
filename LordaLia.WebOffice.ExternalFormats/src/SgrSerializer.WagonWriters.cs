/*
 * Writes parts of a consignment model into an XmlDocument as elements and attributes. List writers
 * walk lists reached through Content (sender statements, commercial conditions, and the wagons
 * under LoadingStructure) and call a per-item writer for each entry. Each per-item writer creates
 * one element, runs a fixed sequence of writers against it, and attaches it to the parent only if
 * something landed on it. The attribute writers share one pattern: read a model property,
 * optionally step through a reference object to its Code or Name, and add an attribute only when
 * every step is non-null. Strings are copied verbatim, nullable bools become "1"/"0", and numbers
 * are formatted with the invariant culture.
 */
using System.Collections.Generic;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using Nsi = LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// Copies TankLevel into tank_level unchanged. A null value leaves the attribute out. An
		/// empty string still produces tank_level="" and so counts as an attribute on the parent
		/// node.
		/// </summary>
		private void WriteCargoSpecializationTankLevel(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.TankLevel;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("tank_level");
				attr.Value = value;
				// XmlAttributeCollection.Append replaces an attribute of the same name already on
				// the node. Calling this twice on one element therefore leaves a single tank_level
				// holding the later value.
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// size_overage takes OverageSummary, not Overage. Overage goes to size_overage_cargo in
		/// the next writer, so swapping the two property reads would exchange the meaning of the
		/// two attributes.
		/// </summary>
		private void WriteCargoSpecializationSizeOverage(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.OverageSummary;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("size_overage");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteCargoSpecializationSizeOverageCargo(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.Overage;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("size_overage_cargo");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// Two null checks guard the path PackInfo → Code. A missing reference object and a
		/// reference object without a code both leave pack_id out. Nothing else from PackInfo is
		/// written.
		/// </summary>
		private void WriteCargoSpecializationPackId(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			Nsi.PackInfo value;
			value = @object.PackInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("pack_id");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// nhm_name_de carries NhmGermanName, while the unsuffixed nhm_name in the next writer
		/// carries NhmRussianName.
		/// </summary>
		private void WriteCargoSpecializationNhmNameDe(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.NhmGermanName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("nhm_name_de");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteCargoSpecializationNhmName(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.NhmRussianName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("nhm_name");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// NhmCode is a plain string on the cargo itself. The gng and cg codes below are instead
		/// read from a reference object.
		/// </summary>
		private void WriteCargoSpecializationNhmId(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			string value;
			value = @object.NhmCode;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("nhm_id");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// GngInfo is read separately by this writer and the gng_id writer. A GngInfo with a Code
		/// but no Name yields gng_id without gng_name, and the reverse also holds.
		/// </summary>
		private void WriteCargoSpecializationGngName(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			Nsi.GngInfo value;
			value = @object.GngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Name;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("gng_name");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		private void WriteCargoSpecializationGngId(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			Nsi.GngInfo value;
			value = @object.GngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("gng_id");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// The cg_ attributes come from EtsngInfo. cg_name uses its Name and cg_id uses its Code,
		/// each behind its own null checks, so either can appear alone.
		/// </summary>
		private void WriteCargoSpecializationCgName(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			Nsi.EtsngInfo value;
			value = @object.EtsngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Name;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("cg_name");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		private void WriteCargoSpecializationCgId(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			Nsi.EtsngInfo value;
			value = @object.EtsngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("cg_id");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// Writes one SENDER_STATEMENT per list entry directly under parent_node, with no wrapping
		/// list element, and in list order. A null Content, a null list or an empty list writes
		/// nothing.
		/// </summary>
		private void WriteSenderStatements(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment value;
			    value = @object.Content;
			if (value != null)
			{
				List<SenderStatement> list;
				list = value.SenderStatements;
				if (list != null)
				{
					// The count is read once before the loop. The writers called inside only read
					// the statements and append XML, so the list does not change while it is being
					// walked.
					int	count						= list.Count;
					int i						= 0;
		while (i < count)
				{
					// Entries are not null-checked here. A null entry reaches the attribute
					// writers, which read its members and throw NullReferenceException, so the
					// list must hold only non-null statements.
					SenderStatement					item					= list[i];			
	
				WriteSenderStatement(document, parent_node, item);
		i = i + 1;
				}
	
				}
	
				}
	
				}
	
		/// <summary>
		/// The attributes land on SENDER_STATEMENT in call order: param_de, then param, then code.
		/// Reordering the three calls changes the serialized text but not which attributes exist.
		/// </summary>
		private void WriteSenderStatement(XmlDocument document, XmlElement parent_node, SenderStatement @object)
		{
			SgrSerializer self = this;
			// The element is created unattached and joins the tree only at the end. A statement
			// that contributes nothing therefore never appears in the output.
			XmlElement element = document.CreateElement("SENDER_STATEMENT");

				self.WriteSenderStatementSpecializationParamDe(document, element, @object);
				self.WriteSenderStatementSpecializationParam(document, element, @object);
				self.WriteSenderStatementSpecializationCode(document, element, @object);

			// For an XmlElement, Attributes and ChildNodes are non-null collections and Value is
			// null, so in effect the element is dropped exactly when it has no attributes and no
			// child nodes. Example: a statement with all three sources null writes nothing, while
			// one with only Text="" is kept as <SENDER_STATEMENT param="" />.
			bool is_empty = false;
			XmlAttributeCollection attrs = element.Attributes;
			if (attrs == null || attrs.Count == 0)
			{
				XmlNodeList children = element.ChildNodes;
				if (children == null || children.Count == 0)
				{
					string content = element.Value;
					if (content == null || content.Length == 0)
					{
						is_empty = true;
					}
				}
			}

			if (!is_empty)
			{
				parent_node.AppendChild(element);
			}
		}

		/// <summary>
		/// GermanText goes to param_de and Text goes to param. Each is written independently of the
		/// other.
		/// </summary>
		private void WriteSenderStatementSpecializationParamDe(XmlDocument document, XmlElement parent_node, SenderStatement @object)
		{
			string value;
			value = @object.GermanText;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("param_de");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteSenderStatementSpecializationParam(XmlDocument document, XmlElement parent_node, SenderStatement @object)
		{
			string value;
			value = @object.Text;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("param");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// Only the Code of SenderStatementInfo is written, under the generic name code. A
		/// reference object with a null Code adds nothing.
		/// </summary>
		private void WriteSenderStatementSpecializationCode(XmlDocument document, XmlElement parent_node, SenderStatement @object)
		{
			Nsi.SenderStatementInfo value;
			value = @object.SenderStatementInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("code");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// Follows the same source and rules as the sender statement writer, but reads
		/// Content.CommercialConditions. The COMMERCIAL_CONDITION elements are emitted as siblings
		/// under parent_node in list order.
		/// </summary>
		private void WriteCommercialConditions(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment value;
			    value = @object.Content;
			if (value != null)
			{
				List<CommercialCondition> list;
				list = value.CommercialConditions;
				if (list != null)
				{
					int	count						= list.Count;
					int i						= 0;
		while (i < count)
				{
					// Each entry must be non-null, because the attribute writers dereference it
					// without a check.
					CommercialCondition					item					= list[i];			
	
				WriteCommercialCondition(document, parent_node, item);
		i = i + 1;
				}
	
				}
	
				}
	
				}
	
		/// <summary>
		/// COMMERCIAL_CONDITION uses the same three attribute names as SENDER_STATEMENT (param_de,
		/// param, code). Only the element name and the reference type behind code differ.
		/// </summary>
		private void WriteCommercialCondition(XmlDocument document, XmlElement parent_node, CommercialCondition @object)
		{
			SgrSerializer self = this;
			XmlElement element = document.CreateElement("COMMERCIAL_CONDITION");

				self.WriteCommercialConditionSpecializationParamDe(document, element, @object);
				self.WriteCommercialConditionSpecializationParam(document, element, @object);
				self.WriteCommercialConditionSpecializationCode(document, element, @object);

			// Example: a condition whose CommercialConditionInfo exists with a null Code, and
			// whose two texts are null, contributes no attribute. No COMMERCIAL_CONDITION is
			// written for it.
			bool is_empty = false;
			XmlAttributeCollection attrs = element.Attributes;
			if (attrs == null || attrs.Count == 0)
			{
				XmlNodeList children = element.ChildNodes;
				if (children == null || children.Count == 0)
				{
					string content = element.Value;
					if (content == null || content.Length == 0)
					{
						is_empty = true;
					}
				}
			}

			if (!is_empty)
			{
				parent_node.AppendChild(element);
			}
		}

		private void WriteCommercialConditionSpecializationParamDe(XmlDocument document, XmlElement parent_node, CommercialCondition @object)
		{
			string value;
			value = @object.GermanText;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("param_de");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteCommercialConditionSpecializationParam(XmlDocument document, XmlElement parent_node, CommercialCondition @object)
		{
			string value;
			value = @object.Text;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("param");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteCommercialConditionSpecializationCode(XmlDocument document, XmlElement parent_node, CommercialCondition @object)
		{
			Nsi.CommercialConditionInfo value;
			value = @object.CommercialConditionInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("code");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// Wagons sit one level deeper, under Content.LoadingStructure, so three null checks
		/// precede the loop. A null at any link means no WAGON elements are written at all.
		/// </summary>
		private void WriteWagons(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			Consignment value;
			    value = @object.Content;
			if (value != null)
			{
				LoadingStructure value_1;
				    value_1 = value.LoadingStructure;
				if (value_1 != null)
				{
					List<Wagon> list;
					list = value_1.Wagons;
					if (list != null)
					{
						int		count						= list.Count;
						int i						= 0;
		while (i < count)
					{
						// WriteWagon reads members of each entry without a null check, so the list
						// must not contain null wagons.
						Wagon						item						= list[i];				
		
					WriteWagon(document, parent_node, item);
		i = i + 1;
					}
		
					}
		
					}
		
					}
		
					}
		
		/// <summary>
		/// For the attribute writers in this method, the call order fixes the order of attributes
		/// in the serialized WAGON tag. Moving a call changes the output text but not which
		/// attributes exist.
		/// </summary>
		private void WriteWagon(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			SgrSerializer self = this;
			// The element is created from the same document that owns parent_node.
			// XmlNode.AppendChild rejects a node created by a different document.
			XmlElement element = document.CreateElement("WAGON");

				self.WriteWagonSpecializationLoadNum(document, element, @object);
				self.WriteWagonSpecializationExciseDate(document, element, @object);
				self.WriteWagonSpecializationExciseEdrpou(document, element, @object);
				self.WriteWagonSpecializationExciseNum(document, element, @object);
				self.WriteWagonSpecializationTankReleaseDate(document, element, @object);
				// This writer and WriteWagonPromotedBy are placed between the string writers.
				// tank_residual_pressure therefore follows tank_release_date, and promoted_by
				// follows tank_state in the output.
				self.WriteWagonTankResidualPressure(document, element, @object);
				self.WriteWagonSpecializationTankState(document, element, @object);
				self.WriteWagonPromotedBy(document, element, @object);
				self.WriteWagonSpecializationRwSmgsOwner(document, element, @object);
				self.WriteWagonSpecializationNameFirmRenter(document, element, @object);
				self.WriteWagonSpecializationNameFirmOperator(document, element, @object);
				self.WriteWagonSpecializationNameFirmOwner(document, element, @object);
				self.WriteWagonSpecializationCodeFirmOwner(document, element, @object);
				self.WriteWagonSpecializationEdrpouFirmOwner(document, element, @object);
				self.WriteWagonSpecializationEorderHolderName(document, element, @object);
				self.WriteWagonSpecializationEorderHolderEdrpou(document, element, @object);
				self.WriteWagonSpecializationEorderProperty(document, element, @object);
				self.WriteWagonSpecializationClearingSpan(document, element, @object);
				self.WriteWagonSpecializationInspectionInfo(document, element, @object);
				self.WriteWagonSpecializationOpusNum(document, element, @object);
				self.WriteWagonSpecializationDoubleOper(document, element, @object);
				self.WriteWagonSpecializationCutDate(document, element, @object);
				self.WriteWagonSpecializationEsr(document, element, @object);
				self.WriteWagonSpecializationSer(document, element, @object);
				self.WriteWagonSpecializationNum(document, element, @object);
				self.WriteWagonSpecializationActReason(document, element, @object);
				self.WriteWagonSpecializationActDate(document, element, @object);
				self.WriteWagonSpecializationActNum(document, element, @object);
				self.WriteWagonIsRemoved(document, element, @object);
				self.WriteWagonSpecializationSizeOverageTools(document, element, @object);
				self.WriteWagonSpecializationSizeOveragePs(document, element, @object);
				self.WriteWagonSpecializationGngOld(document, element, @object);
				self.WriteWagonSpecializationCgOld(document, element, @object);
				self.WriteWagonSpecializationUseAs(document, element, @object);
				self.WriteWagonSpecializationChange(document, element, @object);
				self.WriteWagonSpecializationRod(document, element, @object);
				self.WriteWagonSpecializationProperty(document, element, @object);
				// The three writers from here to max_weight all read through RollingStock. A wagon
				// without RollingStock loses u_tare, tare and max_weight as well as change, rod
				// and property.
				self.WriteWagonVerifiedEmptyWeight(document, element, @object);
				self.WriteWagonEmptyWeight(document, element, @object);
				self.WriteWagonCarryingCapacity(document, element, @object);
				self.WriteWagonSpecializationRwOwner(document, element, @object);
				self.WriteWagonSpecializationRodUch(document, element, @object);
				self.WriteWagonAxesCount(document, element, @object);
				self.WriteWagonConductorsCount(document, element, @object);
				// This call and the later ones that receive the same element add their output
				// before the emptiness check. Anything they put on the element keeps the WAGON
				// from being dropped.
				self.WagonPropertiesFormattingProcess(document, element, @object);
				self.WriteWagonFrameLength(document, element, @object);
				self.WriteWagonRailwayEmptyWeight(document, element, @object);
				self.WagonTankTypeFormattingProcess(document, element, @object);
				self.WriteWagonTechnicalNorm(document, element, @object);
				self.WriteWagonUnremovableEquipmentWeight(document, element, @object);
				self.WriteWagonRemovableEquipmentWeight(document, element, @object);
				self.WriteWagonRollersWeight(document, element, @object);
				self.WagonWagonNumberFormattingProcess(document, element, @object);
				self.PaymentsFormattingProcess(document, element, @object);
				self.ReportFormattingProcess(document, element, @object);
				self.WagonReloadFormattingProcess(document, element, @object);
				self.CargosFormattingProcess(document, element, @object);
				self.AddXmlElementsWagonSeals(document, element, @object);

			// A wagon for which no writer adds anything is skipped. The number of WAGON elements
			// can therefore be lower than the number of entries in the Wagons list.
			bool is_empty = false;
			XmlAttributeCollection attrs = element.Attributes;
			if (attrs == null || attrs.Count == 0)
			{
				XmlNodeList children = element.ChildNodes;
				if (children == null || children.Count == 0)
				{
					string content = element.Value;
					if (content == null || content.Length == 0)
					{
						is_empty = true;
					}
				}
			}

			if (!is_empty)
			{
				parent_node.AppendChild(element);
			}
		}

		/// <summary>
		/// load_num comes from EOrderLoadNumber. It shares the EOrder source with the eorder_*
		/// attributes despite having a different attribute prefix.
		/// </summary>
		private void WriteWagonSpecializationLoadNum(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.EOrderLoadNumber;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("load_num");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// The date is a string written exactly as stored. No parsing or date formatting happens
		/// here, so the model must already hold the text the output expects.
		/// </summary>
		private void WriteWagonSpecializationExciseDate(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ExciseDate;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("excise_date");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// ExciseEdrpou, ExciseNumber and ExciseDate are three independent strings. Any subset of
		/// excise_date, excise_edrpou and excise_num can appear.
		/// </summary>
		private void WriteWagonSpecializationExciseEdrpou(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ExciseEdrpou;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("excise_edrpou");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationExciseNum(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ExciseNumber;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("excise_num");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// TankReleaseDate is passed through verbatim, like the other date strings in this file.
		/// </summary>
		private void WriteWagonSpecializationTankReleaseDate(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.TankReleaseDate;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("tank_release_date");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// tank_state gets the Code of the TankState reference, not any name. A TankState with a
		/// null Code writes nothing.
		/// </summary>
		private void WriteWagonSpecializationTankState(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.TankStateInfo value;
			value = @object.TankState;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("tank_state");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// rw_smgs_owner comes from RailwaySmgs.Code. It is separate from rw_owner, which is
		/// written later from RailwayAdministration.Code, so both can appear on one wagon.
		/// </summary>
		private void WriteWagonSpecializationRwSmgsOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.RailwaySmgs value;
			value = @object.RailwaySmgs;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("rw_smgs_owner");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// The renter, operator and owner company names go to three separate attributes, each
		/// guarded only by its own null check.
		/// </summary>
		private void WriteWagonSpecializationNameFirmRenter(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.RenterCompanyName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("name_firm_renter");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationNameFirmOperator(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.OperatorCompanyName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("name_firm_operator");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationNameFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.OwnerCompanyName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("name_firm_owner");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// code_firm_owner (OwnerCompanyCode) and edrpou_firm_owner (OwnerCompanyEdrpou) are two
		/// distinct owner identifiers, written side by side when both are set.
		/// </summary>
		private void WriteWagonSpecializationCodeFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.OwnerCompanyCode;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("code_firm_owner");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationEdrpouFirmOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.OwnerCompanyEdrpou;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("edrpou_firm_owner");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// The eorder_holder_name, eorder_holder_edrpou and eorder_property attributes map
		/// one-to-one onto the EOrderHolderName, EOrderHolderEdrpou and EOrderWagonProperty
		/// strings.
		/// </summary>
		private void WriteWagonSpecializationEorderHolderName(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.EOrderHolderName;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("eorder_holder_name");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationEorderHolderEdrpou(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.EOrderHolderEdrpou;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("eorder_holder_edrpou");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationEorderProperty(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.EOrderWagonProperty;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("eorder_property");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// clearing_span, inspection_info, opus_num, double_oper and cut_date are straight string
		/// copies from the matching Wagon properties.
		/// </summary>
		private void WriteWagonSpecializationClearingSpan(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ClearingSpan;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("clearing_span");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationInspectionInfo(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.InspectionInfo;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("inspection_info");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationOpusNum(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.OpusNum;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("opus_num");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// double_oper takes DoubleOperType. The attribute name drops the Type suffix.
		/// </summary>
		private void WriteWagonSpecializationDoubleOper(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.DoubleOperType;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("double_oper");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationCutDate(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.CutDate;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("cut_date");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// esr is read through the DetachmentStation reference, and only its EsrCode is written. A
		/// station without an EsrCode adds nothing.
		/// </summary>
		private void WriteWagonSpecializationEsr(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.Station value;
			value = @object.DetachmentStation;
			if (value != null)
			{
				string inner_value;
				inner_value = value.EsrCode;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("esr");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// ser and num come from NextDocumentSer and NextDocumentNum. The short attribute names
		/// carry no prefix linking them to the next document.
		/// </summary>
		private void WriteWagonSpecializationSer(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.NextDocumentSer;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("ser");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationNum(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.NextDocumentNum;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("num");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// act_reason, act_date and act_num are written independently, so an act number can appear
		/// without a date or reason.
		/// </summary>
		private void WriteWagonSpecializationActReason(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ActReason;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("act_reason");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationActDate(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ActDate;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("act_date");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationActNum(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.ActNumber;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("act_num");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// size_overage_tools comes from EquipmentOverage and size_overage_ps from the wagon's own
		/// Overage. These are distinct from the cargo's size_overage_cargo written above.
		/// </summary>
		private void WriteWagonSpecializationSizeOverageTools(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.EquipmentOverage;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("size_overage_tools");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		private void WriteWagonSpecializationSizeOveragePs(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.Overage;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("size_overage_ps");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// gng_old and cg_old take the codes of UnloadGngInfo and UnloadEtsngInfo. The cargo
		/// writers' gng_id and cg_id come from the cargo's own GngInfo and EtsngInfo instead.
		/// </summary>
		private void WriteWagonSpecializationGngOld(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.GngInfo value;
			value = @object.UnloadGngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("gng_old");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		private void WriteWagonSpecializationCgOld(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.EtsngInfo value;
			value = @object.UnloadEtsngInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("cg_old");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// use_as writes only UseAsKindInfo.Code.
		/// </summary>
		private void WriteWagonSpecializationUseAs(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.UseAsKindInfo value;
			value = @object.UseAsKindInfo;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("use_as");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// Follows a three-step path, RollingStock → SubmittedInsteadKindInfo → Code. A null at any
		/// step leaves change out.
		/// </summary>
		private void WriteWagonSpecializationChange(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			RollingStock value;
			value = @object.RollingStock;
			if (value != null)
			{
				Nsi.SubmittedInsteadKindInfo inner_value;
				inner_value = value.SubmittedInsteadKindInfo;
				if (inner_value != null)
				{
					string code;
					code = inner_value.Code;
					if (code != null)
					{
						XmlAttribute attr = document.CreateAttribute("change");
						attr.Value = code;
						parent_node.Attributes.Append(attr);
					}
				}
			}
		}

		/// <summary>
		/// rod comes from RollingStock.RollingStockInfo.Code, while rod_uch further down comes from
		/// the wagon's plain KRSCode string. The two are unrelated sources.
		/// </summary>
		private void WriteWagonSpecializationRod(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			RollingStock value;
			value = @object.RollingStock;
			if (value != null)
			{
				Nsi.RollingStockInfo inner_value;
				inner_value = value.RollingStockInfo;
				if (inner_value != null)
				{
					string code;
					code = inner_value.Code;
					if (code != null)
					{
						XmlAttribute attr = document.CreateAttribute("rod");
						attr.Value = code;
						parent_node.Attributes.Append(attr);
					}
				}
			}
		}

		/// <summary>
		/// property comes from RollingStock.OwnerKindInfo.Code. It is distinct from
		/// eorder_property, which copies EOrderWagonProperty.
		/// </summary>
		private void WriteWagonSpecializationProperty(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			RollingStock value;
			value = @object.RollingStock;
			if (value != null)
			{
				Nsi.OwnerKindInfo inner_value;
				inner_value = value.OwnerKindInfo;
				if (inner_value != null)
				{
					string code;
					code = inner_value.Code;
					if (code != null)
					{
						XmlAttribute attr = document.CreateAttribute("property");
						attr.Value = code;
						parent_node.Attributes.Append(attr);
					}
				}
			}
		}

		/// <summary>
		/// rw_owner is the Code of the RailwayAdministration reference.
		/// </summary>
		private void WriteWagonSpecializationRwOwner(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			Nsi.RailwayAdministration value;
			value = @object.RailwayAdministration;
			if (value != null)
			{
				string inner_value;
				inner_value = value.Code;
				if (inner_value != null)
				{
					XmlAttribute attr = document.CreateAttribute("rw_owner");
					attr.Value = inner_value;
					parent_node.Attributes.Append(attr);
				}
			}
		}

		/// <summary>
		/// KRSCode is written as is, with no reference lookup.
		/// </summary>
		private void WriteWagonSpecializationRodUch(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			string value;
			value = @object.KRSCode;
			if (value != null)
			{
				XmlAttribute attr = document.CreateAttribute("rod_uch");
				attr.Value = value;
				parent_node.Attributes.Append(attr);
			}
		}

		/// <summary>
		/// These five are shared by every CARGO writer (consignment, wagon, reloaded wagon and container
		/// cargo).
		/// </summary>
		private void WriteCargoIsCardAttached(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			// The && short-circuits, so Danger is not dereferenced when it is null. Example:
			// IsCardAttached false writes attached_card_sign="0" and true writes "1", while null
			// writes no attribute, which keeps three distinguishable states in the XML.
			if (@object.Danger != null && @object.Danger.IsCardAttached != null)
			{
				XmlAttribute att = document.CreateAttribute("attached_card_sign");
				att.Value = @object.Danger.IsCardAttached.Value ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// A null InPackets omits packet_sign, so "0" in the output means an explicit false, not an
		/// unknown value.
		/// </summary>
		private void WriteCargoInPackets(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			if (@object.InPackets != null)
			{
				XmlAttribute att = document.CreateAttribute("packet_sign");
				att.Value = @object.InPackets.Value ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// The invariant culture keeps the number's text independent of the thread's current
		/// culture. A value of 12.5 becomes calc_weight="12.5" even where the local culture uses a
		/// comma separator.
		/// </summary>
		private void WriteCargoCalculationalWeight(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			if (@object.CalculationalWeigth != null)
			{
				XmlAttribute att = document.CreateAttribute("calc_weight");
				att.Value = @object.CalculationalWeigth.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// Weight is written as send_weight using the same invariant formatting as calc_weight.
		/// </summary>
		private void WriteCargoWeight(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			if (@object.Weight != null)
			{
				XmlAttribute att = document.CreateAttribute("send_weight");
				att.Value = @object.Weight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// PlacesCount goes to places, formatted with the invariant culture.
		/// </summary>
		private void WriteCargoPlacesCount(XmlDocument document, XmlElement parent_node, Cargo @object)
		{
			if (@object.PlacesCount != null)
			{
				XmlAttribute att = document.CreateAttribute("places");
				att.Value = @object.PlacesCount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// Shared by the WAGON and WAGON_RLD writers.
		/// </summary>
		private void WriteWagonTankResidualPressure(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			// The invariant culture keeps the decimal separator stable, as for the cargo weights.
			if (@object.TankResidualPressure != null)
			{
				XmlAttribute att = document.CreateAttribute("tank_residual_pressure");
				att.Value = @object.TankResidualPressure.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// The reader maps "1" to Requestor and "0" to Railway.
		/// </summary>
		private void WriteWagonPromotedBy(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			// Any PromotedBy value other than Requestor is written as "0". A null value writes no
			// attribute.
			if (@object.PromotedBy != null)
			{
				XmlAttribute att = document.CreateAttribute("promoted_by");
				att.Value = @object.PromotedBy.Value == PromotedBy.Requestor ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// is_removed follows the nullable-bool rule: true gives "1", false gives "0", and null
		/// gives no attribute.
		/// </summary>
		private void WriteWagonIsRemoved(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.IsRemoved != null)
			{
				XmlAttribute att = document.CreateAttribute("is_removed");
				att.Value = @object.IsRemoved.Value ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// Three distinct empty-weight attributes exist: u_tare from
		/// RollingStock.VerifiedEmptyWeight, tare from RollingStock.EmptyWeight, and rw_tare from
		/// the wagon's own RailwayEmptyWeight. Only the first two depend on RollingStock being
		/// present.
		/// </summary>
		private void WriteWagonVerifiedEmptyWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RollingStock != null && @object.RollingStock.VerifiedEmptyWeight != null)
			{
				XmlAttribute att = document.CreateAttribute("u_tare");
				att.Value = @object.RollingStock.VerifiedEmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteWagonEmptyWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RollingStock != null && @object.RollingStock.EmptyWeight != null)
			{
				XmlAttribute att = document.CreateAttribute("tare");
				att.Value = @object.RollingStock.EmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// max_weight comes from RollingStock.CarryingCapacity and needs both the rolling stock and
		/// the value to be non-null.
		/// </summary>
		private void WriteWagonCarryingCapacity(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RollingStock != null && @object.RollingStock.CarryingCapacity != null)
			{
				XmlAttribute att = document.CreateAttribute("max_weight");
				att.Value = @object.RollingStock.CarryingCapacity.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// axis and cond_cnt write AxesCount and ConductorsCount with invariant formatting. A zero
		/// count is still written, as "0", because only null is skipped.
		/// </summary>
		private void WriteWagonAxesCount(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.AxesCount != null)
			{
				XmlAttribute att = document.CreateAttribute("axis");
				att.Value = @object.AxesCount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteWagonConductorsCount(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.ConductorsCount != null)
			{
				XmlAttribute att = document.CreateAttribute("cond_cnt");
				att.Value = @object.ConductorsCount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// frame takes FrameLength, formatted with the invariant culture.
		/// </summary>
		private void WriteWagonFrameLength(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.FrameLength != null)
			{
				XmlAttribute att = document.CreateAttribute("frame");
				att.Value = @object.FrameLength.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteWagonRailwayEmptyWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RailwayEmptyWeight != null)
			{
				XmlAttribute att = document.CreateAttribute("rw_tare");
				att.Value = @object.RailwayEmptyWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// tech_norm takes TechnicalNorm and is left out when the value is null.
		/// </summary>
		private void WriteWagonTechnicalNorm(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.TechnicalNorm != null)
			{
				XmlAttribute att = document.CreateAttribute("tech_norm");
				att.Value = @object.TechnicalNorm.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// tool_weight carries the unremovable equipment weight, while remove_weight (next writer)
		/// carries the removable one. The attribute names do not mirror the property names, so keep
		/// the pairing when editing.
		/// </summary>
		private void WriteWagonUnremovableEquipmentWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.UnremovableEquipmentWeight != null)
			{
				XmlAttribute att = document.CreateAttribute("tool_weight");
				att.Value = @object.UnremovableEquipmentWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteWagonRemovableEquipmentWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RemovableEquipmentWeigth != null)
			{
				XmlAttribute att = document.CreateAttribute("remove_weight");
				att.Value = @object.RemovableEquipmentWeigth.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// roller_weight is the last attribute writer called in WriteWagon.
		/// </summary>
		private void WriteWagonRollersWeight(XmlDocument document, XmlElement parent_node, Wagon @object)
		{
			if (@object.RollersWeigth != null)
			{
				XmlAttribute att = document.CreateAttribute("roller_weight");
				att.Value = @object.RollersWeigth.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}
	}
}
