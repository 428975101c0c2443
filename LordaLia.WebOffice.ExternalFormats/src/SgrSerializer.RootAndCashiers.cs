/*
 * Converts between consignment data and an XML form that has an ARMGO root element around a
 * CONSIGNMENT element. On the read side, the attribute readers copy cashier attributes from the
 * current reader element onto Content, creating Content and the cashier object only when an
 * attribute is actually found. On the write side, Serialize builds the whole tree in a fresh
 * XmlDocument, and only then saves it. WriteConsignmentElement passes one CONSIGNMENT element and
 * the same data object to a long, fixed sequence of writers, and each writer does its own null
 * checks. An element that ends up with no attributes and no children is dropped rather than
 * emitted.
 */
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// Copies middle_name, first_name, last_name and sign from the current element onto
		/// Content.OldDepartureCashier. Each attribute is looked up by name, so their order in the
		/// XML does not matter. Content and the cashier are created only when at least one of the
		/// four is present. An element with none of them, or with other attributes only, leaves a
		/// null Content or cashier null. The reader must be positioned on the element when this is
		/// called.
		/// </summary>
		void ReadAttributesOfCASHIER(XmlReader reader, ConsignmentDocumentData @object)
		{
			// Without attributes the reader is never moved, so this branch is the only place that
			// needs the MoveToElement at its end.
			if (reader.HasAttributes)
			{
				// MoveToAttribute returns false and leaves the position unchanged when the name is
				// absent. When it returns true, the reader sits on the attribute node, and that is
				// why reader.Value below is the attribute text.
				if (reader.MoveToAttribute("middle_name"))
				{
					// Every block repeats the lazy creation because any one of the four attributes
					// may be the first present. For example, with only sign="x" present, the first
					// three blocks are skipped and this creation is what prevents a
					// NullReferenceException.
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldDepartureCashier == null)
						@object.Content.OldDepartureCashier = new OldCashier();
					// The text is taken verbatim, so an attribute written as first_name="" stores
					// an empty string, not null.
					string s1 = reader.Value;
					@object.Content.OldDepartureCashier.MiddleName = s1;
				}

				if (reader.MoveToAttribute("first_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldDepartureCashier == null)
						@object.Content.OldDepartureCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldDepartureCashier.FirstName = s1;
				}

				if (reader.MoveToAttribute("last_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldDepartureCashier == null)
						@object.Content.OldDepartureCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldDepartureCashier.LastName = s1;
				}

				if (reader.MoveToAttribute("sign"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldDepartureCashier == null)
						@object.Content.OldDepartureCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldDepartureCashier.Sign = s1;
				}

				// This returns the reader from whichever attribute it last visited back to the
				// element node. The caller can then continue with the element's content; without
				// it, the caller would be left positioned on an attribute.
				reader.MoveToElement();
			}
		}

		/// <summary>
		/// This uses the same scheme and the same four attribute names as the departure reader, but
		/// fills the separate Content.OldArrivalCashier. Reading one cashier never touches the
		/// other.
		/// </summary>
		void ReadAttributesOfOldArrivalCashier(XmlReader reader, ConsignmentDocumentData @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("middle_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldArrivalCashier == null)
						@object.Content.OldArrivalCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldArrivalCashier.MiddleName = s1;
				}

				if (reader.MoveToAttribute("first_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldArrivalCashier == null)
						@object.Content.OldArrivalCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldArrivalCashier.FirstName = s1;
				}

				if (reader.MoveToAttribute("last_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldArrivalCashier == null)
						@object.Content.OldArrivalCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldArrivalCashier.LastName = s1;
				}

				if (reader.MoveToAttribute("sign"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.OldArrivalCashier == null)
						@object.Content.OldArrivalCashier = new OldCashier();
					string s1 = reader.Value;
					@object.Content.OldArrivalCashier.Sign = s1;
				}

				reader.MoveToElement();
			}
		}

		/// <summary>
		/// Reads only key_id and last_name into a Cashier, not an OldCashier. Any first_name,
		/// middle_name or sign attributes on this element are ignored.
		/// </summary>
		void ReadAttributesOfNewDepartureCashier(XmlReader reader, ConsignmentDocumentData @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("key_id"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.NewDepartureCashier == null)
						@object.Content.NewDepartureCashier = new Cashier();
					string s1 = reader.Value;
					@object.Content.NewDepartureCashier.KeyId = s1;
				}

				if (reader.MoveToAttribute("last_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.NewDepartureCashier == null)
						@object.Content.NewDepartureCashier = new Cashier();
					string s1 = reader.Value;
					// The last_name attribute lands in the single Name property; this model has no
					// separate last-name field.
					@object.Content.NewDepartureCashier.Name = s1;
				}

				reader.MoveToElement();
			}
		}

		/// <summary>
		/// This is the arrival counterpart of the new departure reader. It has the same two
		/// attributes, written to Content.NewArrivalCashier.
		/// </summary>
		void ReadAttributesOfNewArrivalCashier(XmlReader reader, ConsignmentDocumentData @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("key_id"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.NewArrivalCashier == null)
						@object.Content.NewArrivalCashier = new Cashier();
					string s1 = reader.Value;
					@object.Content.NewArrivalCashier.KeyId = s1;
				}

				if (reader.MoveToAttribute("last_name"))
				{
					if (@object.Content == null)
						@object.Content = new Consignment();
					if (@object.Content.NewArrivalCashier == null)
						@object.Content.NewArrivalCashier = new Cashier();
					string s1 = reader.Value;
					@object.Content.NewArrivalCashier.Name = s1;
				}

				reader.MoveToElement();
			}
		}

		/// <summary>
		/// The tree is built completely in memory before Save is called. If any writer throws, this
		/// method has sent nothing to the writer.
		/// </summary>
		public void Serialize(XmlWriter writer, ConsignmentDocumentData result)
		{
			// The fresh document is passed twice below: once as the node factory and once as the
			// parent, so ARMGO becomes its document element.
			XmlDocument doc = new XmlDocument();
			WriteRootElement(doc, doc, result);
			doc.Save(writer);
		}

		/// <summary>
		/// Creates ARMGO, fills it through WriteRootContent, and appends it to parent_node. Because
		/// parent_node is typed XmlDocument, this can only produce the top-level element.
		/// </summary>
		void WriteRootElement(XmlDocument document, XmlDocument parent_node, ConsignmentDocumentData @object)
		{
			XmlElement internal_element_ARMGO = document.CreateElement("ARMGO");
			WriteRootContent(document, internal_element_ARMGO, @object);
			// The element is attached only if it gained at least one attribute, child node or
			// value. Otherwise the empty ARMGO is discarded instead of being written as an empty
			// tag.
			if ((internal_element_ARMGO.Attributes == null || internal_element_ARMGO.Attributes.Count == 0) && (internal_element_ARMGO.ChildNodes == null || internal_element_ARMGO.ChildNodes.Count == 0) && (internal_element_ARMGO.Value == null || internal_element_ARMGO.Value.Length == 0)) return;
			parent_node.AppendChild(internal_element_ARMGO);
		}

		/// <summary>
		/// The content of ARMGO consists solely of what WriteConsignmentElement produces.
		/// </summary>
		void WriteRootContent(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			WriteConsignmentElement(document, parent_node, @object);
		}

		/// <summary>
		/// Each call receives the same CONSIGNMENT element and the whole data object, and writes
		/// only when its own source values are non-null. The call order is the output order of
		/// attributes and children, so reordering changes the XML text.
		/// XmlAttributeCollection.Append removes an existing attribute of the same name and re-adds
		/// it at the end. If two calls ever wrote the same name, the later value would win and move
		/// to the later position.
		/// </summary>
		void WriteConsignmentElement(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			XmlElement internal_element_CONSIGNMENT = document.CreateElement("CONSIGNMENT");
			WriteCustomsRegDate(document, internal_element_CONSIGNMENT, @object);
			WriteCustomsDeclarationNumber(document, internal_element_CONSIGNMENT, @object);
			WriteCustomsDeclarationYear(document, internal_element_CONSIGNMENT, @object);
			WriteCustomsDeclarationCustomsCode(document, internal_element_CONSIGNMENT, @object);
			WriteArrivalRouteNumber(document, internal_element_CONSIGNMENT, @object);
			WriteArrivalTransKind(document, internal_element_CONSIGNMENT, @object);
			WriteArrivalBookNumber(document, internal_element_CONSIGNMENT, @object);
			WriteMessageTime(document, internal_element_CONSIGNMENT, @object);
			WritePortalTime(document, internal_element_CONSIGNMENT, @object);
			WriteCreateTime(document, internal_element_CONSIGNMENT, @object);
			WriteArrivalTime(document, internal_element_CONSIGNMENT, @object);
			WriteDeliveryTime(document, internal_element_CONSIGNMENT, @object);
			WriteCreditTime(document, internal_element_CONSIGNMENT, @object);
			WriteSetTime(document, internal_element_CONSIGNMENT, @object);
			WriteRegistrationDate(document, internal_element_CONSIGNMENT, @object);
			WriteRouteCode(document, internal_element_CONSIGNMENT, @object);
			WriteRouteDispersStationEsrCode(document, internal_element_CONSIGNMENT, @object);
			WriteWarrantDate(document, internal_element_CONSIGNMENT, @object);
			WriteWarrantNumber(document, internal_element_CONSIGNMENT, @object);
			WriteCustomsNote(document, internal_element_CONSIGNMENT, @object);
			WriteRailwayNote(document, internal_element_CONSIGNMENT, @object);
			WriteCategory(document, internal_element_CONSIGNMENT, @object);
			WriteBySenderWarrant(document, internal_element_CONSIGNMENT, @object);
			WriteUseReservedNum(document, internal_element_CONSIGNMENT, @object);
			WriteReissuanceTime(document, internal_element_CONSIGNMENT, @object);
			WriteFinishTime(document, internal_element_CONSIGNMENT, @object);
			WriteSetTimeBeforeReissuance(document, internal_element_CONSIGNMENT, @object);
			WriteSeriesBeforeReissuance(document, internal_element_CONSIGNMENT, @object);
			WriteNumberBeforeReissuance(document, internal_element_CONSIGNMENT, @object);
			WriteReaddressationTime(document, internal_element_CONSIGNMENT, @object);
			WriteReaddressationSeries(document, internal_element_CONSIGNMENT, @object);
			AddAttrNumOld(document, internal_element_CONSIGNMENT, @object);
			AddAttrReloadTime(document, internal_element_CONSIGNMENT, @object);
			AddAttrReloadStn(document, internal_element_CONSIGNMENT, @object);
			AddAttrStnMount(document, internal_element_CONSIGNMENT, @object);
			AddAttrBranch(document, internal_element_CONSIGNMENT, @object);
			AddAttrGu3(document, internal_element_CONSIGNMENT, @object);
			AddAttrDoubleOpCnt(document, internal_element_CONSIGNMENT, @object);
			AddAttrUzWagsCntByUz(document, internal_element_CONSIGNMENT, @object);
			AddAttrUzWagsCntBySender(document, internal_element_CONSIGNMENT, @object);
			AddAttrUzWagsRodByUz(document, internal_element_CONSIGNMENT, @object);
			AddAttrUzWagsRodBySender(document, internal_element_CONSIGNMENT, @object);
			AddAttrWagsSignBySender(document, internal_element_CONSIGNMENT, @object);
			AddAttrExpimpContract(document, internal_element_CONSIGNMENT, @object);
			AddAttrDisload(document, internal_element_CONSIGNMENT, @object);
			AddAttrCreateDate(document, internal_element_CONSIGNMENT, @object);
			AddAttrCreatePlaceDe(document, internal_element_CONSIGNMENT, @object);
			AddAttrCreatePlace(document, internal_element_CONSIGNMENT, @object);
			AddAttrTransKind(document, internal_element_CONSIGNMENT, @object);
			AddAttrSpeed(document, internal_element_CONSIGNMENT, @object);
			AddAttrLocom(document, internal_element_CONSIGNMENT, @object);
			AddAttrTransType(document, internal_element_CONSIGNMENT, @object);
			// Being placed between AddAttrTransType and AddAttrDocLang puts foreign_not_accept at
			// that position among the attributes.
			WriteForeignNotAccept(document, internal_element_CONSIGNMENT, @object);
			AddAttrDocLang(document, internal_element_CONSIGNMENT, @object);
			AddAttrStatement(document, internal_element_CONSIGNMENT, @object);
			AddAttrAdddoc(document, internal_element_CONSIGNMENT, @object);
			AddAttrOptionalNote(document, internal_element_CONSIGNMENT, @object);
			AddAttrParkNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrRouteNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrPlanDate(document, internal_element_CONSIGNMENT, @object);
			AddAttrRttEdoc(document, internal_element_CONSIGNMENT, @object);
			AddAttrPlanNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrFrdArrivalDate(document, internal_element_CONSIGNMENT, @object);
			AddAttrRouteTrainNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrFrdNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrContract(document, internal_element_CONSIGNMENT, @object);
			AddAttrDocsetId(document, internal_element_CONSIGNMENT, @object);
			AddAttrSeria(document, internal_element_CONSIGNMENT, @object);
			AddAttrNum(document, internal_element_CONSIGNMENT, @object);
			AddAttrDocumentName(document, internal_element_CONSIGNMENT, @object);
			// Treatment and Revision are read from the data object itself rather than from
			// Content. They can therefore be written even when Content is null: rel always, and
			// treatment for new or edit.
			WriteTreatment(document, internal_element_CONSIGNMENT, @object);
			WriteRevision(document, internal_element_CONSIGNMENT, @object);
			AddAttrStatus(document, internal_element_CONSIGNMENT, @object);
			AddAttrSignMode(document, internal_element_CONSIGNMENT, @object);
			AddAttrIdent(document, internal_element_CONSIGNMENT, @object);
			AddPayInfoElement(document, internal_element_CONSIGNMENT, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybill(document, internal_element_CONSIGNMENT, @object);
			WriteConsignment(document, internal_element_CONSIGNMENT, @object);
			WriteCargoInfo(document, internal_element_CONSIGNMENT, @object);
			WriteRoute(document, internal_element_CONSIGNMENT, @object);
			WriteCarriers(document, internal_element_CONSIGNMENT, @object);
			WriteCommercialConditions(document, internal_element_CONSIGNMENT, @object);
			SerializePayer(document, internal_element_CONSIGNMENT, @object);
			SerializeSenderRecipient(document, internal_element_CONSIGNMENT, @object);
			SerializeProlongation(document, internal_element_CONSIGNMENT, @object);
			Write_Cargo_DangerProperPacking(document, internal_element_CONSIGNMENT, @object);
			SerializeSgrElementGu57(document, internal_element_CONSIGNMENT, @object);
			WriteCargos(document, internal_element_CONSIGNMENT, @object);
			AppendCarrierStatements(document, internal_element_CONSIGNMENT, @object);
			WriteSenderStatements(document, internal_element_CONSIGNMENT, @object);
			WriteWagons(document, internal_element_CONSIGNMENT, @object);
			AddXmlElementConsignmentDocumentData(document, internal_element_CONSIGNMENT, @object);
			AddSpecialConditionElements(document, internal_element_CONSIGNMENT, @object);
			SerializeCommercialActCollection(document, internal_element_CONSIGNMENT, @object);
			AppendContainers(document, internal_element_CONSIGNMENT, @object);
			SerializeSgrSender(document, internal_element_CONSIGNMENT, @object);
			SerializeSgrElementPayInfo(document, internal_element_CONSIGNMENT, @object);
			WriteStamps(document, internal_element_CONSIGNMENT, @object);
			WriteEOrderLoads(document, internal_element_CONSIGNMENT, @object);
			WriteActs(document, internal_element_CONSIGNMENT, @object);
			WriteCoverDocs(document, internal_element_CONSIGNMENT, @object);
			WritePassMarks(document, internal_element_CONSIGNMENT, @object);
			WriteFrontierMarks(document, internal_element_CONSIGNMENT, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsConsignee(document, internal_element_CONSIGNMENT, @object);
			WriteXmlConsignmentDocumentElementConsignmentAttachmentsTransitWaybillCarloadAgent(document, internal_element_CONSIGNMENT, @object);
			WriteDestinationsOld(document, internal_element_CONSIGNMENT, @object);
			// This is the same emptiness rule as for ARMGO. WriteRootElement then applies its own
			// check to ARMGO after this element has or has not been appended.
			if ((internal_element_CONSIGNMENT.Attributes == null || internal_element_CONSIGNMENT.Attributes.Count == 0) && (internal_element_CONSIGNMENT.ChildNodes == null || internal_element_CONSIGNMENT.ChildNodes.Count == 0) && (internal_element_CONSIGNMENT.Value == null || internal_element_CONSIGNMENT.Value.Length == 0)) return;
			parent_node.AppendChild(internal_element_CONSIGNMENT);
		}

		/// <summary>
		/// Writes the customs declaration's own RegistrationDate as customs_reg_date. It is
		/// distinct from Content.RegistrationDate, which WriteRegistrationDate emits as
		/// registration_date. An empty string still produces customs_reg_date="", because only null
		/// is skipped.
		/// </summary>
		void WriteCustomsRegDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// Content and ICD are checked level by level, so a document without customs data
			// simply gets no attribute instead of throwing.
			if (@object.Content != null)
			{
				if (@object.Content.ICD != null)
				{
					if (@object.Content.ICD.RegistrationDate != null)
					{
						XmlAttribute att = document.CreateAttribute("customs_reg_date");
						att.Value = @object.Content.ICD.RegistrationDate;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// The string writers copy the model text verbatim with no formatting or validation.
		/// Whatever format the model holds, for dates or numbers, is exactly what appears in the
		/// XML.
		/// </summary>
		void WriteArrivalRouteNumber(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.ArrivalRouteNumber != null)
				{
					XmlAttribute att = document.CreateAttribute("arrival_route_number");
					att.Value = @object.Content.ArrivalRouteNumber;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// Only the Code of ArrivalStationWorkKindInfo is written. An info object whose Code is
		/// null produces nothing.
		/// </summary>
		void WriteArrivalTransKind(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.ArrivalStationWorkKindInfo != null)
				{
					if (@object.Content.ArrivalStationWorkKindInfo.Code != null)
					{
						XmlAttribute att = document.CreateAttribute("arrival_trans_kind");
						att.Value = @object.Content.ArrivalStationWorkKindInfo.Code;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// NotificationDateTime is written as message_time. Model and attribute names differ
		/// throughout this file, so search by attribute name when tracing output back to a
		/// property.
		/// </summary>
		void WriteMessageTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.NotificationDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("message_time");
					att.Value = @object.Content.NotificationDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// SendDateTime is written as portal_time.
		/// </summary>
		void WritePortalTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.SendDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("portal_time");
					att.Value = @object.Content.SendDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// CreatedDate is written as create_time.
		/// </summary>
		void WriteCreateTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.CreatedDate != null)
				{
					XmlAttribute att = document.CreateAttribute("create_time");
					att.Value = @object.Content.CreatedDate;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// RealDeliverDateTime becomes arrival_time, while DeliverDateTime in the next writer
		/// becomes delivery_time. The two are easy to swap by mistake.
		/// </summary>
		void WriteArrivalTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.RealDeliverDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("arrival_time");
					att.Value = @object.Content.RealDeliverDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// DeliverDateTime is written as delivery_time.
		/// </summary>
		void WriteDeliveryTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.DeliverDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("delivery_time");
					att.Value = @object.Content.DeliverDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// UncrediationDate is written as credit_time.
		/// </summary>
		void WriteCreditTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.UncrediationDate != null)
				{
					XmlAttribute att = document.CreateAttribute("credit_time");
					att.Value = @object.Content.UncrediationDate;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// CargoAcceptDate is written as set_time. It is unrelated to set_time_before_recons and
		/// set_time_old, which come from the reissuance and readdressation info.
		/// </summary>
		void WriteSetTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.CargoAcceptDate != null)
				{
					XmlAttribute att = document.CreateAttribute("set_time");
					att.Value = @object.Content.CargoAcceptDate;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// The top-level Content.RegistrationDate is written as registration_date, separately from
		/// the ICD date written as customs_reg_date.
		/// </summary>
		void WriteRegistrationDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.RegistrationDate != null)
				{
					XmlAttribute att = document.CreateAttribute("registration_date");
					att.Value = @object.Content.RegistrationDate;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// RouteInfo.Code is written under the attribute name kod_marsh_grot.
		/// </summary>
		void WriteRouteCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.RouteInfo != null)
				{
					if (@object.Content.RouteInfo.Code != null)
					{
						XmlAttribute att = document.CreateAttribute("kod_marsh_grot");
						att.Value = @object.Content.RouteInfo.Code;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// RouteDispersStation.EsrCode is written under esr_rz_marsh_grot. A station object without
		/// an EsrCode writes nothing.
		/// </summary>
		void WriteRouteDispersStationEsrCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.RouteDispersStation != null)
				{
					if (@object.Content.RouteDispersStation.EsrCode != null)
					{
						XmlAttribute att = document.CreateAttribute("esr_rz_marsh_grot");
						att.Value = @object.Content.RouteDispersStation.EsrCode;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// The date and number of WagonsWarrant are written independently. A warrant holding only a
		/// Number yields warrant_num without warrant_date.
		/// </summary>
		void WriteWarrantDate(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.WagonsWarrant != null)
				{
					if (@object.Content.WagonsWarrant.Date != null)
					{
						XmlAttribute att = document.CreateAttribute("warrant_date");
						att.Value = @object.Content.WagonsWarrant.Date;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// The warrant Number is written as warrant_num under the same null checks as the date.
		/// </summary>
		void WriteWarrantNumber(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.WagonsWarrant != null)
				{
					if (@object.Content.WagonsWarrant.Number != null)
					{
						XmlAttribute att = document.CreateAttribute("warrant_num");
						att.Value = @object.Content.WagonsWarrant.Number;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// CustomsNotesText is written as custome_note, with the attribute name spelled exactly as
		/// it is given here.
		/// </summary>
		void WriteCustomsNote(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.CustomsNotesText != null)
				{
					XmlAttribute att = document.CreateAttribute("custome_note");
					att.Value = @object.Content.CustomsNotesText;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// RailwayNotesText is written as rw_note.
		/// </summary>
		void WriteRailwayNote(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.RailwayNotesText != null)
				{
					XmlAttribute att = document.CreateAttribute("rw_note");
					att.Value = @object.Content.RailwayNotesText;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// Three levels must all be non-null: LoadingStructure, then LSKindInfo, then Code. A
		/// missing link at any level skips category silently.
		/// </summary>
		void WriteCategory(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.LoadingStructure != null)
				{
					if (@object.Content.LoadingStructure.LSKindInfo != null)
					{
						if (@object.Content.LoadingStructure.LSKindInfo.Code != null)
						{
							XmlAttribute att = document.CreateAttribute("category");
							att.Value = @object.Content.LoadingStructure.LSKindInfo.Code;
							parent_node.Attributes.Append(att);
						}
					}
				}

			}

		}

		/// <summary>
		/// ReissuanceDateTime is written as recons_time.
		/// </summary>
		void WriteReissuanceTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.ReissuanceDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("recons_time");
					att.Value = @object.Content.ReissuanceDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// FinishDateTime is written as finish_time.
		/// </summary>
		void WriteFinishTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.FinishDateTime != null)
				{
					XmlAttribute att = document.CreateAttribute("finish_time");
					att.Value = @object.Content.FinishDateTime;
					parent_node.Attributes.Append(att);
				}

			}

		}

		/// <summary>
		/// Each BeforeReissuanceInfo field is checked and written on its own, so a partially filled
		/// info object yields only the attributes it has.
		/// </summary>
		void WriteSetTimeBeforeReissuance(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.BeforeReissuanceInfo != null)
				{
					if (@object.Content.BeforeReissuanceInfo.DocumentDate != null)
					{
						XmlAttribute att = document.CreateAttribute("set_time_before_recons");
						att.Value = @object.Content.BeforeReissuanceInfo.DocumentDate;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// DocumentSeries of the pre-reissuance document is written as ser_before_recons.
		/// </summary>
		void WriteSeriesBeforeReissuance(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.BeforeReissuanceInfo != null)
				{
					if (@object.Content.BeforeReissuanceInfo.DocumentSeries != null)
					{
						XmlAttribute att = document.CreateAttribute("ser_before_recons");
						att.Value = @object.Content.BeforeReissuanceInfo.DocumentSeries;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// DocumentNumber of the pre-reissuance document is written as num_before_recons.
		/// </summary>
		void WriteNumberBeforeReissuance(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.BeforeReissuanceInfo != null)
				{
					if (@object.Content.BeforeReissuanceInfo.DocumentNumber != null)
					{
						XmlAttribute att = document.CreateAttribute("num_before_recons");
						att.Value = @object.Content.BeforeReissuanceInfo.DocumentNumber;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// ReaddressationInfo.ReaddressationDateTime is written as set_time_old.
		/// </summary>
		void WriteReaddressationTime(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.ReaddressationInfo != null)
				{
					if (@object.Content.ReaddressationInfo.ReaddressationDateTime != null)
					{
						XmlAttribute att = document.CreateAttribute("set_time_old");
						att.Value = @object.Content.ReaddressationInfo.ReaddressationDateTime;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// ReaddressationInfo.DocumentSeries is written as seria_old, independently of the
		/// readdressation time.
		/// </summary>
		void WriteReaddressationSeries(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null)
			{
				if (@object.Content.ReaddressationInfo != null)
				{
					if (@object.Content.ReaddressationInfo.DocumentSeries != null)
					{
						XmlAttribute att = document.CreateAttribute("seria_old");
						att.Value = @object.Content.ReaddressationInfo.DocumentSeries;
						parent_node.Attributes.Append(att);
					}
				}

			}

		}

		/// <summary>
		/// The customs declaration number, year and customs code are uint? values: each is written in
		/// invariant digits only when it has a value, so the reader's TryParse gets the same number back.
		/// </summary>
		private void WriteCustomsDeclarationNumber(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// The && chain short-circuits, so ICD is not touched when Content is null and .Value
			// is reached only after Number is known to have a value. For example, a Number of 42
			// becomes vmd_num="42".
			if (@object.Content != null && @object.Content.ICD != null && @object.Content.ICD.Number != null)
			{
				XmlAttribute att = document.CreateAttribute("vmd_num");
				att.Value = @object.Content.ICD.Number.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteCustomsDeclarationYear(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// Same pattern for the declaration year: a value of 2020 is written as
			// vmd_year="2020".
			if (@object.Content != null && @object.Content.ICD != null && @object.Content.ICD.Year != null)
			{
				XmlAttribute att = document.CreateAttribute("vmd_year");
				att.Value = @object.Content.ICD.Year.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteCustomsDeclarationCustomsCode(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// Same pattern for the customs code, written under vmd_customs_num.
			if (@object.Content != null && @object.Content.ICD != null && @object.Content.ICD.CustomsCode != null)
			{
				XmlAttribute att = document.CreateAttribute("vmd_customs_num");
				att.Value = @object.Content.ICD.CustomsCode.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteArrivalBookNumber(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// This follows the numeric pattern without the ICD level. An ArrivalBookNumber of 7
			// becomes arrival_book="7", and null writes no attribute.
			if (@object.Content != null && @object.Content.ArrivalBookNumber != null)
			{
				XmlAttribute att = document.CreateAttribute("arrival_book");
				att.Value = @object.Content.ArrivalBookNumber.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// Flags are written as "1" for true and "0" for false, the only two strings the reader maps
		/// back; a null flag writes nothing.
		/// </summary>
		private void WriteBySenderWarrant(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			if (@object.Content != null && @object.Content.BySenderWarrant != null)
			{
				XmlAttribute att = document.CreateAttribute("use_sender_warrant");
				att.Value = @object.Content.BySenderWarrant.Value ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// UseReservedNum is a plain bool, so it is written whenever the TransitWaybill exists.
		/// </summary>
		private void WriteUseReservedNum(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// A missing use_reserved_num and a "0" therefore mean different things in the output.
			// The first means there is no TW object; the second means TW exists with the flag off.
			if (@object.Content != null && @object.Content.TW != null)
			{
				XmlAttribute att = document.CreateAttribute("use_reserved_num");
				att.Value = @object.Content.TW.UseReservedNum ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		private void WriteForeignNotAccept(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// This uses the same "1"/"0" encoding and null rule as use_sender_warrant.
			if (@object.Content != null && @object.Content.ForeignNotAccept != null)
			{
				XmlAttribute att = document.CreateAttribute("foreign_not_accept");
				att.Value = @object.Content.ForeignNotAccept.Value ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// The reader maps "1" to new and "0" to edit; other values (Trust) have no code and write
		/// nothing.
		/// </summary>
		private void WriteTreatment(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// There is no Content check here, only the enum value. For example, Treatment.edit
			// writes treatment="0".
			if (@object.Treatment == Treatment.@new || @object.Treatment == Treatment.edit)
			{
				XmlAttribute att = document.CreateAttribute("treatment");
				att.Value = @object.Treatment == Treatment.@new ? "1" : "0";
				parent_node.Attributes.Append(att);
			}
		}

		/// <summary>
		/// Revision is a plain int, so rel is always written; the reader parses it with int.Parse.
		/// </summary>
		private void WriteRevision(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object)
		{
			// Invariant culture keeps the digits and minus sign independent of the current
			// culture. For example, a Revision of -3 becomes rel="-3" and 0 becomes rel="0".
			XmlAttribute att = document.CreateAttribute("rel");
			att.Value = @object.Revision.ToString(System.Globalization.CultureInfo.InvariantCulture);
			parent_node.Attributes.Append(att);
		}
	}
}
