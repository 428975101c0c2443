/*
 * Turns a Wagon object graph into XML. Scalar and lookup-code properties become attributes on the
 * element the caller passes in, while ForwardDoc, its Reviewed record and Reload each become a
 * child element: FORWARD_DOC, REVIEWED and RELOAD. Each writer walks one property path, stops at
 * the first null link, and otherwise appends one attribute under the name the external format
 * expects. The element builders create their element from the same XmlDocument, fill it by calling
 * writers in a fixed order that also fixes attribute order, and attach it only if something was
 * written. No state is kept between calls, and all output goes through the document and parent
 * passed in.
 */
using System.Linq;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// The XmlDocument passed in must be the one that owns parent_node, because
		/// XmlAttributeCollection.Append throws for an attribute created by another document. The
		/// value is tested only for null, so an empty string still produces cut_date="" on the
		/// wagon element.
		/// </summary>
		private void SerializeWagon_CutDate(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.CutDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("cut_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The station's ESR code is written under "esr". A null station and a station with a null
		/// code both leave the attribute out, so a reader of the XML cannot tell the two cases
		/// apart.
		/// </summary>
		private void SerializeWagon_DetachmentStation(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.DetachmentStation;
			if (sub_object != null) {
				var value = sub_object.EsrCode;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("esr");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// Series and number of the next document are tested separately, so either can appear
		/// without the other. For example, a Wagon with NextDocumentSer set and NextDocumentNum
		/// null yields "ser" but no "num".
		/// </summary>
		private void SerializeWagon_NextDocumentSer(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.NextDocumentSer;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("ser");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeWagon_NextDocumentNum(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.NextDocumentNum;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The wagon-level act fields use "act_reason", "act_date" and "act_num". The ForwardDoc
		/// act writers reuse these names, but they write onto the FORWARD_DOC child element, so the
		/// two sets do not collide on the wagon element.
		/// </summary>
		private void SerializeWagon_ActReason(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.ActReason;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("act_reason");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeWagon_ActDate(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.ActDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("act_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeWagon_ActNumber(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.ActNumber;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("act_num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// EquipmentOverage goes to "size_overage_tools" and Overage to "size_overage_ps". Both are
		/// plain strings, so swapping the two attribute names would still compile and would only
		/// show in the output.
		/// </summary>
		private void SerializeWagon_EquipmentOverage(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.EquipmentOverage;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("size_overage_tools");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeWagon_Overage(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.Overage;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("size_overage_ps");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Only the lookup's Code is written, never a name. A Gng lookup object that is present but
		/// has a null Code is treated like an absent lookup.
		/// </summary>
		private void SerializeWagon_UnloadGngInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.UnloadGngInfo;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("gng_old");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// Same two-step null gate as the Gng writer, writing the Etsng code to "cg_old". The two
		/// writers are independent, so either attribute can appear alone.
		/// </summary>
		private void SerializeWagon_UnloadEtsngInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.UnloadEtsngInfo;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("cg_old");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// This "use_as" sits on the wagon element. SerializeReload_UseAsKindInfo writes its own
		/// "use_as" onto RELOAD, so the two values never replace each other.
		/// </summary>
		private void SerializeWagon_UseAsKindInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.UseAsKindInfo;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("use_as");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// The path runs over three links: RollingStock, then SubmittedInsteadKindInfo, then Code.
		/// If RollingStock is set but SubmittedInsteadKindInfo is null, "change" is skipped, while
		/// the "rod" and "property" writers below still read the same RollingStock on their own.
		/// </summary>
		private void SerializeWagon_RollingStock_SubmittedInsteadKindInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.RollingStock;
			if (sub_object != null) {
				var sub_sub_object = sub_object.SubmittedInsteadKindInfo;
				if (sub_sub_object != null) {
					var value = sub_sub_object.Code;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("change");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		/// <summary>
		/// XmlAttributeCollection.Append replaces an attribute that already has the same name. So
		/// "rod" here and "rod_uch" from SerializeWagon_KRSCode can coexist only because their
		/// names differ; two writers sharing a name on one element would keep only the later value.
		/// </summary>
		private void SerializeWagon_RollingStock_RollingStockInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.RollingStock;
			if (sub_object != null) {
				var sub_sub_object = sub_object.RollingStockInfo;
				if (sub_sub_object != null) {
					var value = sub_sub_object.Code;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("rod");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		/// <summary>
		/// This re-reads cur_object.RollingStock rather than relying on the previous writer's
		/// check, so each RollingStock writer can be called alone or in any order.
		/// </summary>
		private void SerializeWagon_RollingStock_OwnerKindInfo(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.RollingStock;
			if (sub_object != null) {
				var sub_sub_object = sub_object.OwnerKindInfo;
				if (sub_sub_object != null) {
					var value = sub_sub_object.Code;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("property");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		/// <summary>
		/// The railway administration's Code becomes "rw_owner" on the wagon element. A null
		/// administration or a null Code leaves the attribute out.
		/// </summary>
		private void SerializeWagon_RailwayAdministration(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.RailwayAdministration;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("rw_owner");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// KRSCode is a direct string property, so the only check is for null. Its attribute name
		/// "rod_uch" is distinct from the "rod" written from RollingStockInfo.
		/// </summary>
		private void SerializeWagon_KRSCode(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.KRSCode;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("rod_uch");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeWagon_RefrigeratorSectionNumber(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.RefrigeratorSectionNumber;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("num_ref");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The tank kind is written as the name string held on the Wagon, not as a lookup code.
		/// </summary>
		private void SerializeWagon_TankKindName(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.TankKindName;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("tank_type");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The wagon number gets no special handling. It is written when non-null, even if empty,
		/// and is simply left out when null.
		/// </summary>
		private void SerializeWagon_Number(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var value = cur_object.Number;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("wagon_num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// A null ForwardDoc produces no FORWARD_DOC element at all. A non-null ForwardDoc with
		/// nothing to write is built and then dropped by the emptiness check in
		/// SerializeForwardDoc.
		/// </summary>
		private void SerializeWagon_ForwardDoc(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.ForwardDoc;
			if (sub_object != null) {
				SerializeForwardDoc(document, parent_node, sub_object);
			}
		}

		/// <summary>
		/// The FORWARD_DOC element is created detached and filled before it is attached. The
		/// writers run in this order: the seven Act attributes, then status, ident, date and
		/// number, and finally the REVIEWED child. Attributes therefore appear in that order.
		/// </summary>
		private void SerializeForwardDoc(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var element0= document.CreateElement("FORWARD_DOC");

			SerializeForwardDoc_Act_Reason(document, element0, cur_object);
			SerializeForwardDoc_Act_CarrierName(document, element0, cur_object);
			SerializeForwardDoc_Act_CarrierCode(document, element0, cur_object);
			SerializeForwardDoc_Act_Station_RailwayAdministration(document, element0, cur_object);
			SerializeForwardDoc_Act_Station(document, element0, cur_object);
			SerializeForwardDoc_Act_Date(document, element0, cur_object);
			SerializeForwardDoc_Act_Number(document, element0, cur_object);
			SerializeForwardDoc_Status(document, element0, cur_object);
			SerializeForwardDoc_Ident(document, element0, cur_object);
			SerializeForwardDoc_Date(document, element0, cur_object);
			SerializeForwardDoc_Number(document, element0, cur_object);
			SerializeForwardDoc_Reviewed(document, element0, cur_object);

			// IMPLIED TAG: 
			if (element0.Attributes.Count == 0 &&
				element0.ChildNodes.Count == 0 &&
				(element0.Value == null || element0.Value.Length == 0)) {
				// skip
			} else {
				// Attached only when something was written. For example, if every ForwardDoc field
				// is null but Reviewed.Signer is set, the REVIEWED child makes ChildNodes.Count 1
				// and FORWARD_DOC is still kept. XmlElement.Value is null, so in practice the
				// attributes and children decide.
				parent_node.AppendChild(element0);
			}
		}

		/// <summary>
		/// Each Act-based writer re-reads cur_object.Act and tests it for null itself. A null Act
		/// therefore skips all seven act_* attributes, while the doc_* attributes and REVIEWED are
		/// unaffected.
		/// </summary>
		private void SerializeForwardDoc_Act_Reason(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var value = sub_object.Reason;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("act_reason");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// Carrier name and carrier code are separate properties of Act, each tested for null, so
		/// either can be written without the other.
		/// </summary>
		private void SerializeForwardDoc_Act_CarrierName(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var value = sub_object.CarrierName;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("act_carrier_name");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		private void SerializeForwardDoc_Act_CarrierCode(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var value = sub_object.CarrierCode;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("act_carrier_code");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// The path runs over four links: Act, Station, RailwayAdministration, Code. For example, a
		/// Station with EsrCode set but no RailwayAdministration still gets "act_emr" from the next
		/// writer, but no "act_adm".
		/// </summary>
		private void SerializeForwardDoc_Act_Station_RailwayAdministration(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var sub_sub_object = sub_object.Station;
				if (sub_sub_object != null) {
					var sub_sub_sub_object = sub_sub_object.RailwayAdministration;
					if (sub_sub_sub_object != null) {
						var value = sub_sub_sub_object.Code;
						if (value != null) {
							XmlAttribute attribute = document.CreateAttribute("act_adm");
							attribute.Value = value;
							parent_node.Attributes.Append(attribute);
						}
					}
				}
			}
		}

		/// <summary>
		/// The value comes from Station.EsrCode, as with the wagon's "esr" attribute, but it is
		/// written under the name "act_emr" onto FORWARD_DOC.
		/// </summary>
		private void SerializeForwardDoc_Act_Station(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var sub_sub_object = sub_object.Station;
				if (sub_sub_object != null) {
					var value = sub_sub_object.EsrCode;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("act_emr");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		/// <summary>
		/// This is the act's own date, written as "act_date" inside FORWARD_DOC. It is distinct
		/// from the ForwardDoc's "doc_date", and both can appear with different values.
		/// </summary>
		private void SerializeForwardDoc_Act_Date(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var value = sub_object.Date;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("act_date");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		private void SerializeForwardDoc_Act_Number(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Act;
			if (sub_object != null) {
				var value = sub_object.Number;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("act_num");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// Status, Ident, Date and Number are read from ForwardDoc itself, not from Act, so they
		/// are written even when Act is null.
		/// </summary>
		private void SerializeForwardDoc_Status(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var value = cur_object.Status;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("doc_status");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeForwardDoc_Ident(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var value = cur_object.Ident;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("doc_ident");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeForwardDoc_Date(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var value = cur_object.Date;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("doc_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeForwardDoc_Number(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var value = cur_object.Number;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("doc_num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The REVIEWED element goes into FORWARD_DOC, because parent_node here is the FORWARD_DOC
		/// element under construction, not the wagon element.
		/// </summary>
		private void SerializeForwardDoc_Reviewed(XmlDocument document, XmlElement parent_node, ForwardDoc cur_object) {
			var sub_object = cur_object.Reviewed;
			if (sub_object != null) {
				SerializeReviewed(document, parent_node, sub_object);
			}
		}

		/// <summary>
		/// REVIEWED is built from sixteen string properties of Reviewed, all written as attributes
		/// in the order called below. It never gets child nodes, so it survives only if at least
		/// one property is non-null; an empty string counts.
		/// </summary>
		private void SerializeReviewed(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var element0= document.CreateElement("REVIEWED");

			SerializeReviewed_DeliveryDate(document, element0, cur_object);
			SerializeReviewed_ArrivalDate(document, element0, cur_object);
			SerializeReviewed_ENotification(document, element0, cur_object);
			SerializeReviewed_UncreditDate(document, element0, cur_object);
			SerializeReviewed_UncreditCashier(document, element0, cur_object);
			SerializeReviewed_DateSign(document, element0, cur_object);
			SerializeReviewed_Signer(document, element0, cur_object);
			SerializeReviewed_Appartment(document, element0, cur_object);
			SerializeReviewed_House(document, element0, cur_object);
			SerializeReviewed_Street(document, element0, cur_object);
			SerializeReviewed_City(document, element0, cur_object);
			SerializeReviewed_PassportNumber(document, element0, cur_object);
			SerializeReviewed_PassportSeria(document, element0, cur_object);
			SerializeReviewed_WarrantDate(document, element0, cur_object);
			SerializeReviewed_WarrantNumber(document, element0, cur_object);
			SerializeReviewed_WarrantType(document, element0, cur_object);

			// IMPLIED TAG: 
			if (element0.Attributes.Count == 0 &&
				element0.ChildNodes.Count == 0 &&
				(element0.Value == null || element0.Value.Length == 0)) {
				// skip
			} else {
				// If all sixteen properties are null, Attributes.Count and ChildNodes.Count are
				// both 0, so REVIEWED is discarded. It then adds nothing to FORWARD_DOC's own
				// emptiness check.
				parent_node.AppendChild(element0);
			}
		}

		/// <summary>
		/// The delivery and arrival dates are copied as text, with no parsing or formatting.
		/// </summary>
		private void SerializeReviewed_DeliveryDate(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.DeliveryDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("delivery_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_ArrivalDate(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.ArrivalDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("arrival_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_ENotification(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.ENotification;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("enotification");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The uncredit date and cashier are independent attributes, so either can be present
		/// alone.
		/// </summary>
		private void SerializeReviewed_UncreditDate(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.UncreditDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("uncredit_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_UncreditCashier(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.UncreditCashier;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("uncredit_cashier");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The signing date and the signer are written separately; a signer without a date, or a
		/// date without a signer, is allowed.
		/// </summary>
		private void SerializeReviewed_DateSign(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.DateSign;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("date_sign");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_Signer(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.Signer;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("signer");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The attribute name "apartam" is fixed text and does not follow the property name.
		/// Renaming the property leaves the output unchanged, and changing the literal changes the
		/// XML format.
		/// </summary>
		private void SerializeReviewed_Appartment(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.Appartment;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("apartam");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// House, street and city are separate attributes, written as house, street, city in that
		/// order, after the apartment.
		/// </summary>
		private void SerializeReviewed_House(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.House;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("house");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_Street(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.Street;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("street");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_City(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.City;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("city");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The passport number is written before the series because SerializeReviewed calls this
		/// writer first. The attributes are "passp_num" and "passp_ser".
		/// </summary>
		private void SerializeReviewed_PassportNumber(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.PassportNumber;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("passp_num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_PassportSeria(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.PassportSeria;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("passp_ser");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The warrant date, number and type are the last three attributes of REVIEWED, each tested
		/// for null independently.
		/// </summary>
		private void SerializeReviewed_WarrantDate(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.WarrantDate;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("warrant_date");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_WarrantNumber(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.WarrantNumber;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("warrant_num");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReviewed_WarrantType(XmlDocument document, XmlElement parent_node, Reviewed cur_object) {
			var value = cur_object.WarrantType;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("warrant_type");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The same null gate as SerializeWagon_ForwardDoc: RELOAD is only considered when
		/// Wagon.Reload is set, and it is attached to the wagon element passed in.
		/// </summary>
		private void SerializeWagon_Reload(XmlDocument document, XmlElement parent_node, Wagon cur_object) {
			var sub_object = cur_object.Reload;
			if (sub_object != null) {
				SerializeReload(document, parent_node, sub_object);
			}
		}

		/// <summary>
		/// Every call receives the RELOAD element, so whatever each one adds counts toward the
		/// emptiness check below. Their order sets the order of RELOAD's attributes and children.
		/// </summary>
		private void SerializeReload(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var element0= document.CreateElement("RELOAD");

			SerializeReload_RollingStock_RollingStockInfo(document, element0, cur_object);
			SerializeReload_RollingStock_OwnerKindInfo(document, element0, cur_object);
			WriteReloadEmptyWeight(document, element0, cur_object);
			WriteReloadCarryingCapacity(document, element0, cur_object);
			SerializeReload_RailwaySmgs(document, element0, cur_object);
			SerializeReload_RailwayAdministration(document, element0, cur_object);
			SerializeReload_OwnerCompanyName(document, element0, cur_object);
			SerializeReload_OwnerCompanyCode(document, element0, cur_object);
			SerializeReload_Station(document, element0, cur_object);
			SerializeReload_UseAsKindInfo(document, element0, cur_object);
			SerializeReload_Weight(document, element0, cur_object);
			WriteReloadTechnicalNorm(document, element0, cur_object);
			SerializeReloadAtributes(document, element0, cur_object);
			SerializeReloadWagonNumber(document, element0, cur_object);

			// IMPLIED TAG: 
			if (element0.Attributes.Count == 0 &&
				element0.ChildNodes.Count == 0 &&
				(element0.Value == null || element0.Value.Length == 0)) {
				// skip
			} else {
				// Kept whenever any call added something. For example, a Reload with only Weight
				// set still yields a RELOAD element carrying rw_weight.
				parent_node.AppendChild(element0);
			}
		}

		/// <summary>
		/// The same "rod" and "property" names as the wagon-level writers, but placed on RELOAD.
		/// The reload's rolling stock therefore does not replace the wagon's values.
		/// </summary>
		private void SerializeReload_RollingStock_RollingStockInfo(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.RollingStock;
			if (sub_object != null) {
				var sub_sub_object = sub_object.RollingStockInfo;
				if (sub_sub_object != null) {
					var value = sub_sub_object.Code;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("rod");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		private void SerializeReload_RollingStock_OwnerKindInfo(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.RollingStock;
			if (sub_object != null) {
				var sub_sub_object = sub_object.OwnerKindInfo;
				if (sub_sub_object != null) {
					var value = sub_sub_object.Code;
					if (value != null) {
						XmlAttribute attribute = document.CreateAttribute("property");
						attribute.Value = value;
						parent_node.Attributes.Append(attribute);
					}
				}
			}
		}

		/// <summary>
		/// RailwaySmgs and RailwayAdministration are separate lookups, written as "rw_smgs_owner"
		/// and "rw_owner". Either one can be missing independently.
		/// </summary>
		private void SerializeReload_RailwaySmgs(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.RailwaySmgs;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("rw_smgs_owner");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		private void SerializeReload_RailwayAdministration(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.RailwayAdministration;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("rw_owner");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// The owner company's name and code are plain strings on Reload, written as
		/// "name_firm_owner" and "code_firm_owner" with only a null check.
		/// </summary>
		private void SerializeReload_OwnerCompanyName(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var value = cur_object.OwnerCompanyName;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("name_firm_owner");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		private void SerializeReload_OwnerCompanyCode(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var value = cur_object.OwnerCompanyCode;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("code_firm_owner");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The station's EsrCode is written here as "stn", next to the "esr" and "act_emr" names
		/// used for EsrCode elsewhere in this serializer.
		/// </summary>
		private void SerializeReload_Station(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.Station;
			if (sub_object != null) {
				var value = sub_object.EsrCode;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("stn");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// The "use_as" on RELOAD is independent of the wagon's "use_as". A null UseAsKindInfo or a
		/// null Code leaves it out.
		/// </summary>
		private void SerializeReload_UseAsKindInfo(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var sub_object = cur_object.UseAsKindInfo;
			if (sub_object != null) {
				var value = sub_object.Code;
				if (value != null) {
					XmlAttribute attribute = document.CreateAttribute("use_as");
					attribute.Value = value;
					parent_node.Attributes.Append(attribute);
				}
			}
		}

		/// <summary>
		/// Weight is already text, so "rw_weight" receives it unchanged, with no numeric check and
		/// no unit.
		/// </summary>
		private void SerializeReload_Weight(XmlDocument document, XmlElement parent_node, Reload cur_object) {
			var value = cur_object.Weight;
			if (value != null) {
				XmlAttribute attribute = document.CreateAttribute("rw_weight");
				attribute.Value = value;
				parent_node.Attributes.Append(attribute);
			}
		}
	}
}
