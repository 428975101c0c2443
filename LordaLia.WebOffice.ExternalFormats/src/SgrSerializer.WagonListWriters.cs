/*
 * Builds XML records for a consignment's wagon data: payments, cargo, seals and delivery-date
 * prolongations. Each list method walks a domain list in order and passes each item to an InList
 * method. That method creates one detached element (PAYMENT, CARGO, SEAL or PROLONGATION), runs a
 * fixed sequence of writers that add attributes to it, and appends it to the parent only if
 * something was added. The field writers share one pattern: they follow a chain of references that
 * may be null and append a single named attribute when the final string is non-null. Every node
 * and attribute is created from the passed XmlDocument, so parent_node must belong to that same
 * document, or XmlAttributeCollection.Append and AppendChild throw.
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
    	/// Copies Reload.AxesCount unchanged into an attribute named axis on parent_node; a null
    	/// count leaves the element untouched, so readers see no attribute at all rather than one
    	/// with a placeholder value.
    	/// </summary>
    	void SerializeReloadAtributes(XmlDocument document, XmlElement parent_node, Reload @object) 
		{
			string itsok0;
			if ((itsok0 = @object.AxesCount) != null) //оси
			{
				var xmlAttXotr = document.CreateAttribute("axis");
				xmlAttXotr.Value = itsok0;
				// XmlAttributeCollection.Append removes any existing attribute with the same name
				// before adding the new one, so writing axis twice keeps only the last value.
				parent_node.Attributes.Append(xmlAttXotr);
			}
			
		}
		/// <summary>
		/// Same pattern as SerializeReloadAtributes: WagonNumber is copied verbatim into wagon_num,
		/// and nothing is added when it is null.
		/// </summary>
		void SerializeReloadWagonNumber(XmlDocument document, XmlElement parent_node, Reload @object) 
		{
			string itsok0;
			if ((itsok0 = @object.WagonNumber) != null) //wagon_num
			{
				var xmlAttXotr = document.CreateAttribute("wagon_num");
				xmlAttXotr.Value = itsok0;
				parent_node.Attributes.Append(xmlAttXotr);
			}
			
		}
		/// <summary>
		/// Writes every arrival payment before every departure payment, all as siblings under
		/// parent_node. For example, two arrival payments and one departure payment give up to
		/// three PAYMENT elements in the order in, in, out, with direction 1, 1, 0. A null list is
		/// skipped, and an empty list adds nothing.
		/// </summary>
		void SerializeWagonListPayment(XmlDocument document, XmlElement parent_node, Wagon @object) 
		{
			List<Payment> enumerable;
			if ((enumerable = @object.ArrivalPayments) != null)
			{
				// Items are visited in list order, which fixes the order of the PAYMENT elements
				// in the output.
				for (int i = 0, count = enumerable.Count; i < count; ++i)
				{
					Payment item = enumerable[i];
				    this.SerializePaymentInList(document, parent_node, item);
				}
			}
			List<Payment> enumerable1;
			if ((enumerable1 = @object.DeparturePayments) != null)
			{
				for (int i = 0, count = enumerable1.Count; i < count; ++i)
				{
					Payment item = enumerable1[i];
				    this.SerializePaymentOutList(document, parent_node, item);
				}
			}
		}
		/// <summary>
		/// Builds one arrival PAYMENT record; WritePaymentAmount and WritePaymentVat are called
		/// first, so their attributes come before currency and code in the element.
		/// </summary>
		void SerializePaymentInList(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			XmlElement recordNode;
			// The element is created detached and attached only at the end, so a record that ends
			// up empty never enters the tree.
			this.WritePaymentAmount(document, recordNode = document.CreateElement("PAYMENT"), @object);
			this.WritePaymentVat(document, recordNode, @object);
			this.SerializePaymentCurrencyIn(document, recordNode, @object);
			this.SerializePaymentCalculationIn(document, recordNode, @object);
			XmlAttributeCollection attributes;
			// On an XmlElement, Value is null and Attributes and ChildNodes are never null, so in
			// effect the test asks whether the writers above added at least one attribute or child
			// node.
			if (((attributes = recordNode.Attributes) != null && attributes.Count != 0) || (recordNode.ChildNodes != null && recordNode.ChildNodes.Count != 0) || (recordNode.Value != null && recordNode.Value.Length != 0)) //если запись не пустая
			{
				// direction is set only after the emptiness test, so it never makes a record count
				// as filled by itself: a payment with no other data is dropped, not written with
				// only direction=1.
				recordNode.SetAttribute("direction", "1");
				parent_node.AppendChild(recordNode);
			}
			
		}
		/// <summary>
		/// Writes Currency.Code as currency and skips it when either the Currency reference or its
		/// Code is null. The code is identical to SerializePaymentCurrencyOut; the two differ only
		/// in which record builder calls them.
		/// </summary>
		void SerializePaymentCurrencyIn(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			Currency b;
			if ((b = @object.Currency) != null)
			{
				string cur_id = b.Code;
				if (cur_id != null) //currency
				{
					var xmlAttla = document.CreateAttribute("currency");
					xmlAttla.Value = cur_id;
					parent_node.Attributes.Append(xmlAttla);
				}
			}
		}
		/// <summary>
		/// Writes PaymentInfo.SgrCode into the code attribute. A null PaymentInfo or a null SgrCode
		/// omits the attribute without affecting the others on the record.
		/// </summary>
		void SerializePaymentCalculationIn(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			PaymentInfo b;
			if ((b = @object.PaymentInfo) != null)
			{
				string code = b.SgrCode;
				if (code != null) //code
				{
					var xmlAttSim = document.CreateAttribute("code");
					xmlAttSim.Value = code;
					parent_node.Attributes.Append(xmlAttSim);
				}
			}
		}
		/// <summary>
		/// Mirrors SerializePaymentInList step for step, with the same writers in the same order;
		/// the only difference is direction 0, which marks the record as one of the wagon's
		/// DeparturePayments.
		/// </summary>
		void SerializePaymentOutList(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			XmlElement recordNode;
			this.WritePaymentAmount(document, recordNode = document.CreateElement("PAYMENT"), @object);
			this.WritePaymentVat(document, recordNode, @object);
			this.SerializePaymentCurrencyOut(document, recordNode, @object);
			this.SerializePaymentCalculationOut(document, recordNode, @object);
			XmlAttributeCollection attributes;
			if (((attributes = recordNode.Attributes) != null && attributes.Count != 0) || (recordNode.ChildNodes != null && recordNode.ChildNodes.Count != 0) || (recordNode.Value != null && recordNode.Value.Length != 0)) //если запись не пустая
			{
				// As in the arrival case, direction is added after the check, so it cannot rescue
				// an otherwise empty record.
				recordNode.SetAttribute("direction", "0");
				parent_node.AppendChild(recordNode);
			}
			
		}
		void SerializePaymentCurrencyOut(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			Currency b;
			if ((b = @object.Currency) != null)
			{
				string cur_id = b.Code;
				if (cur_id != null) //currency
				{
					var xmlAttla = document.CreateAttribute("currency");
					xmlAttla.Value = cur_id;
					parent_node.Attributes.Append(xmlAttla);
				}
			}
		}
		void SerializePaymentCalculationOut(XmlDocument document, XmlElement parent_node, Payment @object) 
		{
			PaymentInfo b;
			if ((b = @object.PaymentInfo) != null)
			{
				string code = b.SgrCode;
				if (code != null) //code
				{
					var xmlAttSim = document.CreateAttribute("code");
					xmlAttSim.Value = code;
					parent_node.Attributes.Append(xmlAttSim);
				}
			}
		}
		/// <summary>
		/// Each Cargo in the wagon's Cargos list becomes at most one CARGO element under
		/// parent_node, in list order; a null list adds nothing.
		/// </summary>
		void SerializeWagonListCargo(XmlDocument document, XmlElement parent_node, Wagon @object) 
		{
			List<Cargo> enumerable;
			if ((enumerable = @object.Cargos) != null)
			{
				for (int i = 0, count = enumerable.Count; i < count; ++i)
				{
					Cargo item = enumerable[i];
				    this.SerializeCargoInList(document, parent_node, item);
				}
			}
		}
		/// <summary>
		/// Attributes are appended at the end of the collection, so they appear in the output in
		/// the order of the calls below. Reordering the calls changes only attribute order. If two
		/// writers ever used the same attribute name, the later call's value would be the one kept.
		/// </summary>
		void SerializeCargoInList(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			XmlElement recordNode;
			this.WriteCargoIsCardAttached(document, recordNode = document.CreateElement("CARGO"), @object);
			// Each of the thirteen Danger writers, from here to SerializeCargoDangerClass,
			// re-reads @object.Danger on its own; when it is null, none of them adds anything, and
			// the record can still be written from the other writers.
			this.SerializeCargoDangerProperName(document, recordNode, @object);
			this.SerializeCargoDangerPackGroup(document, recordNode, @object);
			this.SerializeCargoDangerSigns(document, recordNode, @object);
			this.SerializeCargoDangerCode(document, recordNode, @object);
			this.SerializeCargoDangerText(document, recordNode, @object);
			this.SerializeCargoDangerInsuranceCompanyName(document, recordNode, @object);
			this.SerializeCargoDangerInsuranceCompanyCode(document, recordNode, @object);
			this.SerializeCargoDangerInsuranceContractDate(document, recordNode, @object);
			this.SerializeCargoDangerInsuranceContractNumber(document, recordNode, @object);
			this.SerializeCargoDangerEmergencyCardNumber(document, recordNode, @object);
			this.SerializeCargoDangerUNCode(document, recordNode, @object);
			this.SerializeCargoDangerSubClass(document, recordNode, @object);
			this.SerializeCargoDangerClass(document, recordNode, @object);
			// From here on the writers read plain Cargo fields or the PackInfo, GngInfo and
			// EtsngInfo references, none of which depend on Danger.
			this.SerializeCargoDevicesCount(document, recordNode, @object);
			this.SerializeCargoPacketCount(document, recordNode, @object);
			this.WriteCargoInPackets(document, recordNode, @object);
			this.SerializeCargoDensity20Deg(document, recordNode, @object);
			this.SerializeCargoBallast(document, recordNode, @object);
			this.SerializeCargoWaterLevel(document, recordNode, @object);
			this.SerializeCargoDensity(document, recordNode, @object);
			this.SerializeCargoTemperature(document, recordNode, @object);
			this.SerializeCargoTankLevel(document, recordNode, @object);
			this.SerializeCargoOverageSummary(document, recordNode, @object);
			this.SerializeCargoOverage(document, recordNode, @object);
			this.SerializeCargoPackageId(document, recordNode, @object);
			this.SerializeCargoNhmGermanName(document, recordNode, @object);
			this.SerializeCargoNhmRussianName(document, recordNode, @object);
			this.SerializeCargoNhmCode(document, recordNode, @object);
			this.SerializeCargoGngName(document, recordNode, @object);
			this.SerializeCargoGngId(document, recordNode, @object);
			this.SerializeCargoEtsngName(document, recordNode, @object);
			this.SerializeCargoEtsngId(document, recordNode, @object);
			this.WriteCargoCalculationalWeight(document, recordNode, @object);
			this.WriteCargoWeight(document, recordNode, @object);
			this.WriteCargoPlacesCount(document, recordNode, @object);
			XmlAttributeCollection attributes;
			// Unlike PAYMENT, CARGO receives no extra attribute after the test; the if has no
			// braces, so only the AppendChild is conditional.
			if (((attributes = recordNode.Attributes) != null && attributes.Count != 0) || (recordNode.ChildNodes != null && recordNode.ChildNodes.Count != 0) || (recordNode.Value != null && recordNode.Value.Length != 0)) //если запись не пустая
				parent_node.AppendChild(recordNode);
			
		}
		/// <summary>
		/// Writes Danger.DangerProperName as danger_proper_name when both the Danger reference and
		/// the name are non-null.
		/// </summary>
		void SerializeCargoDangerProperName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.DangerProperName) != null) //danger_proper_name
				{
					var xmlAtteZB = document.CreateAttribute("danger_proper_name");
					xmlAtteZB.Value = itsok0;
					parent_node.Attributes.Append(xmlAtteZB);
				}
			}
			
		}
		/// <summary>
		/// Writes Danger.DangerPackGroup verbatim as danger_pack_group, with the same two null
		/// checks.
		/// </summary>
		void SerializeCargoDangerPackGroup(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.DangerPackGroup) != null) //danger_pack_group
				{
					var xmlAttX9f = document.CreateAttribute("danger_pack_group");
					xmlAttX9f.Value = itsok0;
					parent_node.Attributes.Append(xmlAttX9f);
				}
			}
			
		}
		void SerializeCargoDangerSigns(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.DangerSigns) != null) //danger_signs
				{
					var xmlAtt8If = document.CreateAttribute("danger_signs");
					xmlAtt8If.Value = itsok0;
					parent_node.Attributes.Append(xmlAtt8If);
				}
			}
			
		}
		/// <summary>
		/// Writes Danger.DangerCode as danger_code; it is separate from the un_code and dang_cls
		/// attributes written below.
		/// </summary>
		void SerializeCargoDangerCode(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.DangerCode) != null) //danger_code
				{
					var xmlAttX9g = document.CreateAttribute("danger_code");
					xmlAttX9g.Value = itsok0;
					parent_node.Attributes.Append(xmlAttX9g);
				}
			}
			
		}
		void SerializeCargoDangerText(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.DangerText) != null) //danger_text
				{
					var xmlAttvsq = document.CreateAttribute("danger_text");
					xmlAttvsq.Value = itsok0;
					parent_node.Attributes.Append(xmlAttvsq);
				}
			}
			
		}
		/// <summary>
		/// Needs both Danger and Danger.InsuranceCompany to be non-null. A missing company omits
		/// insur_name and insur_code, even when the contract date and number on Danger itself are
		/// still written.
		/// </summary>
		void SerializeCargoDangerInsuranceCompanyName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				InsuranceCompany insurance_company;
				if ((insurance_company = b.InsuranceCompany) != null)
				{
					string itsok0;
					if ((itsok0 = insurance_company.Name) != null) //insur_name
					{
						var xmlAtt15 = document.CreateAttribute("insur_name");
						xmlAtt15.Value = itsok0;
						parent_node.Attributes.Append(xmlAtt15);
					}
				}
			}
			
		}
		void SerializeCargoDangerInsuranceCompanyCode(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				InsuranceCompany insurance_company;
				if ((insurance_company = b.InsuranceCompany) != null)
				{
					string itsok0;
					if ((itsok0 = insurance_company.Code) != null) //insur_code
					{
						var xmlAtt4i6 = document.CreateAttribute("insur_code");
						xmlAtt4i6.Value = itsok0;
						parent_node.Attributes.Append(xmlAtt4i6);
					}
				}
			}
			
		}
		/// <summary>
		/// InsuranceContractDate is already a string and is copied as is; no date parsing or
		/// formatting happens here, so the output keeps whatever format the model holds.
		/// </summary>
		void SerializeCargoDangerInsuranceContractDate(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.InsuranceContractDate) != null) //insur_date
				{
					var xmlAttXn2 = document.CreateAttribute("insur_date");
					xmlAttXn2.Value = itsok0;
					parent_node.Attributes.Append(xmlAttXn2);
				}
			}
			
		}
		void SerializeCargoDangerInsuranceContractNumber(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.InsuranceContractNumber) != null) //insur_cont
				{
					var xmlAttXna = document.CreateAttribute("insur_cont");
					xmlAttXna.Value = itsok0;
					parent_node.Attributes.Append(xmlAttXna);
				}
			}
			
		}
		/// <summary>
		/// Writes Danger.EmergencyCardNumber under the attribute name crash_card.
		/// </summary>
		void SerializeCargoDangerEmergencyCardNumber(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.EmergencyCardNumber) != null) //crash_card
				{
					var xmlAtt853 = document.CreateAttribute("crash_card");
					xmlAtt853.Value = itsok0;
					parent_node.Attributes.Append(xmlAtt853);
				}
			}
			
		}
		void SerializeCargoDangerUNCode(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.UNCode) != null) //un_code
				{
					var xmlAttThc = document.CreateAttribute("un_code");
					xmlAttThc.Value = itsok0;
					parent_node.Attributes.Append(xmlAttThc);
				}
			}
			
		}
		/// <summary>
		/// SubClass goes to dang_subcls and Class_ goes to dang_cls; the two are checked
		/// independently, so either can appear without the other.
		/// </summary>
		void SerializeCargoDangerSubClass(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.SubClass) != null) //dang_subcls
				{
					var xmlAttThb = document.CreateAttribute("dang_subcls");
					xmlAttThb.Value = itsok0;
					parent_node.Attributes.Append(xmlAttThb);
				}
			}
			
		}
		void SerializeCargoDangerClass(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			Danger b;
			if ((b = @object.Danger) != null)
			{
				string itsok0;
				if ((itsok0 = b.Class_) != null) //dang_cls
				{
					var xmlAttThd = document.CreateAttribute("dang_cls");
					xmlAttThd.Value = itsok0;
					parent_node.Attributes.Append(xmlAttThd);
				}
			}
			
		}
		/// <summary>
		/// DevicesCount is a string in the model, so it is written verbatim without numeric
		/// formatting or validation. The same holds for the measurement fields below, such as
		/// density, temperature and tank_level.
		/// </summary>
		void SerializeCargoDevicesCount(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.DevicesCount) != null) //devices_count
			{
				var xmlAttXnr = document.CreateAttribute("devices_count");
				xmlAttXnr.Value = itsok0;
				parent_node.Attributes.Append(xmlAttXnr);
			}
			
		}
		void SerializeCargoPacketCount(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.PacketCount) != null) //packet_count
			{
				var xmlAttXo2 = document.CreateAttribute("packet_count");
				xmlAttXo2.Value = itsok0;
				parent_node.Attributes.Append(xmlAttXo2);
			}
			
		}
		/// <summary>
		/// Density20Deg goes to density20deg, separate from the density attribute written by
		/// SerializeCargoDensity.
		/// </summary>
		void SerializeCargoDensity20Deg(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.Density20Deg) != null) //density20deg
			{
				var xmlAttKvB = document.CreateAttribute("density20deg");
				xmlAttKvB.Value = itsok0;
				parent_node.Attributes.Append(xmlAttKvB);
			}
			
		}
		void SerializeCargoBallast(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.Ballast) != null) //ballast
			{
				var xmlAtt6dx = document.CreateAttribute("ballast");
				xmlAtt6dx.Value = itsok0;
				parent_node.Attributes.Append(xmlAtt6dx);
			}
			
		}
		void SerializeCargoWaterLevel(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.WaterLevel) != null) //waterlevel
			{
				var xmlAttZAH = document.CreateAttribute("waterlevel");
				xmlAttZAH.Value = itsok0;
				parent_node.Attributes.Append(xmlAttZAH);
			}
			
		}
		void SerializeCargoDensity(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.Density) != null) //density
			{
				var xmlAttBoo = document.CreateAttribute("density");
				xmlAttBoo.Value = itsok0;
				parent_node.Attributes.Append(xmlAttBoo);
			}
			
		}
		void SerializeCargoTemperature(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.Temperature) != null) //temperature
			{
				var xmlAttBVr = document.CreateAttribute("temperature");
				xmlAttBVr.Value = itsok0;
				parent_node.Attributes.Append(xmlAttBVr);
			}
			
		}
		void SerializeCargoTankLevel(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.TankLevel) != null) //tank_level
			{
				var xmlAttASf = document.CreateAttribute("tank_level");
				xmlAttASf.Value = itsok0;
				parent_node.Attributes.Append(xmlAttASf);
			}
			
		}
		/// <summary>
		/// OverageSummary is written as size_overage, while SerializeCargoOverage writes Overage as
		/// size_overage_cargo; the two are independent, and either can appear alone.
		/// </summary>
		void SerializeCargoOverageSummary(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.OverageSummary) != null) //size_overage
			{
				var xmlAttXxB = document.CreateAttribute("size_overage");
				xmlAttXxB.Value = itsok0;
				parent_node.Attributes.Append(xmlAttXxB);
			}
			
		}
		void SerializeCargoOverage(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.Overage) != null) //size_overage_cargo
			{
				var xmlAttZKE = document.CreateAttribute("size_overage_cargo");
				xmlAttZKE.Value = itsok0;
				parent_node.Attributes.Append(xmlAttZKE);
			}
			
		}
		/// <summary>
		/// Reads the code through Cargo.PackInfo; a null PackInfo or a null Code leaves pack_id
		/// out.
		/// </summary>
		void SerializeCargoPackageId(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			PackInfo b;
			if ((b = @object.PackInfo) != null)
			{
				string pack_id = b.Code;
				if (pack_id != null) //pack_id
				{
					var xmlAttZGN = document.CreateAttribute("pack_id");
					xmlAttZGN.Value = pack_id;
					parent_node.Attributes.Append(xmlAttZGN);
				}
			}
		}
		/// <summary>
		/// The two NHM name fields are written separately: NhmGermanName to nhm_name_de here and
		/// NhmRussianName to nhm_name below; NhmCode goes to nhm_id.
		/// </summary>
		void SerializeCargoNhmGermanName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.NhmGermanName) != null) //nhm_name_de
			{
				var xmlAttZq3 = document.CreateAttribute("nhm_name_de");
				xmlAttZq3.Value = itsok0;
				parent_node.Attributes.Append(xmlAttZq3);
			}
			
		}
		void SerializeCargoNhmRussianName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.NhmRussianName) != null) //nhm_name
			{
				var xmlAttZq5 = document.CreateAttribute("nhm_name");
				xmlAttZq5.Value = itsok0;
				parent_node.Attributes.Append(xmlAttZq5);
			}
			
		}
		void SerializeCargoNhmCode(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			string itsok0;
			if ((itsok0 = @object.NhmCode) != null) //nhm_id
			{
				var xmlAttZ8o = document.CreateAttribute("nhm_id");
				xmlAttZ8o.Value = itsok0;
				parent_node.Attributes.Append(xmlAttZ8o);
			}
			
		}
		/// <summary>
		/// GngInfo supplies both gng_name and gng_id, and each is checked on its own, so a GngInfo
		/// with only a Code yields only gng_id.
		/// </summary>
		void SerializeCargoGngName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			GngInfo b;
			if ((b = @object.GngInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Name) != null) //gng_name
				{
					var xmlAttxAA = document.CreateAttribute("gng_name");
					xmlAttxAA.Value = itsok0;
					parent_node.Attributes.Append(xmlAttxAA);
				}
			}
			
		}
		void SerializeCargoGngId(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			GngInfo b;
			if ((b = @object.GngInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Code) != null) //gng_id
				{
					var xmlAtt5lm = document.CreateAttribute("gng_id");
					xmlAtt5lm.Value = itsok0;
					parent_node.Attributes.Append(xmlAtt5lm);
				}
			}
			
		}
		/// <summary>
		/// EtsngInfo.Name is written under cg_name and EtsngInfo.Code under cg_id, not under
		/// etsng-style names.
		/// </summary>
		void SerializeCargoEtsngName(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			EtsngInfo b;
			if ((b = @object.EtsngInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Name) != null) //cg_name
				{
					var xmlAttvfQ = document.CreateAttribute("cg_name");
					xmlAttvfQ.Value = itsok0;
					parent_node.Attributes.Append(xmlAttvfQ);
				}
			}
			
		}
		void SerializeCargoEtsngId(XmlDocument document, XmlElement parent_node, Cargo @object) 
		{
			EtsngInfo b;
			if ((b = @object.EtsngInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Code) != null) //cg_id
				{
					var xmlAttl5X = document.CreateAttribute("cg_id");
					xmlAttl5X.Value = itsok0;
					parent_node.Attributes.Append(xmlAttl5X);
				}
			}
			
		}
		/// <summary>
		/// Turns each Seal in SealCollection into at most one SEAL element, in list order; a null
		/// collection adds nothing.
		/// </summary>
		void SerializeWagonListSeal(XmlDocument document, XmlElement parent_node, Wagon @object) 
		{
			List<Seal> enumerable;
			if ((enumerable = @object.SealCollection) != null)
			{
				for (int i = 0, count = enumerable.Count; i < count; ++i)
				{
					Seal item = enumerable[i];
				    // Entries must not be null: SerializeSealRailwaySmgs, the first writer, reads
				    // Station from the item directly.
				    this.SerializeSealInList(document, parent_node, item);
				}
			}
		}
		/// <summary>
		/// Worked case: a Seal whose Station has a non-null EsrCode but a null RailwaySmgs gets stn
		/// but no rw_smgs. The record is then appended, because it has at least one attribute.
		/// </summary>
		void SerializeSealInList(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			XmlElement recordNode;
			this.SerializeSealRailwaySmgs(document, recordNode = document.CreateElement("SEAL"), @object);
			this.SerializeSealEsrCodeStation(document, recordNode, @object);
			this.SerializeSealCode(document, recordNode, @object);
			this.SerializeSealOwnerKindInfo(document, recordNode, @object);
			this.SerializeSealControlSign(document, recordNode, @object);
			this.WriteSealCount(document, recordNode, @object);
			XmlAttributeCollection attributes;
			if (((attributes = recordNode.Attributes) != null && attributes.Count != 0) || (recordNode.ChildNodes != null && recordNode.ChildNodes.Count != 0) || (recordNode.Value != null && recordNode.Value.Length != 0)) //если запись не пустая
				parent_node.AppendChild(recordNode);
			
		}
		/// <summary>
		/// Follows the chain Seal.Station.RailwaySmgs.Code; a null at any of the three levels omits
		/// rw_smgs and leaves the other seal attributes unaffected.
		/// </summary>
		void SerializeSealRailwaySmgs(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			Station b;
			if ((b = @object.Station) != null)
			{
				RailwaySmgs railway_smgs;
				if ((railway_smgs = b.RailwaySmgs) != null)
				{
					string itsok0;
					if ((itsok0 = railway_smgs.Code) != null) //rw_smgs
					{
						var xmlAttxAV = document.CreateAttribute("rw_smgs");
						xmlAttxAV.Value = itsok0;
						parent_node.Attributes.Append(xmlAttxAV);
					}
				}
			}
			
		}
		/// <summary>
		/// Writes Station.EsrCode as stn and shares the Station lookup pattern with
		/// SerializeSealRailwaySmgs; a null Station omits both attributes.
		/// </summary>
		void SerializeSealEsrCodeStation(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			Station b;
			if ((b = @object.Station) != null)
			{
				string itsok0;
				if ((itsok0 = b.EsrCode) != null) //stn
				{
					var xmlAttby = document.CreateAttribute("stn");
					xmlAttby.Value = itsok0;
					parent_node.Attributes.Append(xmlAttby);
				}
			}
			
		}
		/// <summary>
		/// SealInfo.Code goes to zpu_id, and SealOwnerKindInfo.Code goes to owner_zpu in the next
		/// writer; each reference is checked separately.
		/// </summary>
		void SerializeSealCode(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			SealInfo b;
			if ((b = @object.SealInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Code) != null) //zpu_id
				{
					var xmlAttX68 = document.CreateAttribute("zpu_id");
					xmlAttX68.Value = itsok0;
					parent_node.Attributes.Append(xmlAttX68);
				}
			}
		}
		void SerializeSealOwnerKindInfo(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			SealOwnerKindInfo b;
			if ((b = @object.SealOwnerKindInfo) != null)
			{
				string itsok0;
				if ((itsok0 = b.Code) != null) //owner_zpu
				{
					var xmlAttZuL = document.CreateAttribute("owner_zpu");
					xmlAttZuL.Value = itsok0;
					parent_node.Attributes.Append(xmlAttZuL);
				}
			}
			
		}
		/// <summary>
		/// ControlSign is read directly from the Seal, with no intermediate reference, and is
		/// written as check_sign.
		/// </summary>
		void SerializeSealControlSign(XmlDocument document, XmlElement parent_node, Seal @object) 
		{
			string itsok0;
			if ((itsok0 = @object.ControlSign) != null) //check_sign
			{
				var xmlAttVel = document.CreateAttribute("check_sign");
				xmlAttVel.Value = itsok0;
				parent_node.Attributes.Append(xmlAttVel);
			}
			
		}
		/// <summary>
		/// Writes the DeliveryDateChangesSmgs entries first, as PROLONGATION elements through
		/// SerializeProlongationInList, and then the DeliveryDateChanges entries through
		/// AppendProlongation. Under parent_node the first group therefore precedes the second. If
		/// Content is null, neither pass writes anything; otherwise each list is skipped
		/// independently when null.
		/// </summary>
		void SerializeProlongation(XmlDocument document, XmlElement parent_node, ConsignmentDocumentData @object) 
		{
			Consignment consignment;
			if ((consignment = @object.Content) != null)
			{
				List<DeliveryDateChangeSmgs> enumerable;
				if ((enumerable = consignment.DeliveryDateChangesSmgs) != null)
				{
					for (int i = 0, count = enumerable.Count; i < count; ++i)
					{
						DeliveryDateChangeSmgs item = enumerable[i];
					    // Entries must not be null, because SerializeProlongationRailwaySmgs reads
					    // Station from the item directly.
					    this.SerializeProlongationInList(document, parent_node, item);
					}
				}
			}
			Consignment consignment1;
			// Content is read again here, so this pass does not depend on the first one having run
			// or found a list.
			if ((consignment1 = @object.Content) != null)
			{
				List<DeliveryDateChange> enumerable1;
				if ((enumerable1 = consignment1.DeliveryDateChanges) != null)
				{
					for (int i = 0, count = enumerable1.Count; i < count; ++i)
					{
						DeliveryDateChange item = enumerable1[i];
					    this.AppendProlongation(document, parent_node, item);
					}
				}
			}
		}
		/// <summary>
		/// Builds one PROLONGATION record from a DeliveryDateChangeSmgs. Only its first writer is
		/// shown here; the Append writers that follow add their attributes after rw_smgs in call
		/// order.
		/// </summary>
		void SerializeProlongationInList(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object) 
		{
			XmlElement recordNode;
			this.SerializeProlongationRailwaySmgs(document, recordNode = document.CreateElement("PROLONGATION"), @object);
			this.AppendStationName(document, recordNode, @object);
			this.AppendStationEsrCode(document, recordNode, @object);
			this.AppendCarrierName(document, recordNode, @object);
			this.AppendCarrierCode(document, recordNode, @object);
			this.AppendEndDateTime(document, recordNode, @object);
			this.AppendStartDateTime(document, recordNode, @object);
			this.AppendUserReasonName(document, recordNode, @object);
			this.AppendDeliveryDateChangeCode(document, recordNode, @object);
			XmlAttributeCollection attributes;
			if (((attributes = recordNode.Attributes) != null && attributes.Count != 0) || (recordNode.ChildNodes != null && recordNode.ChildNodes.Count != 0) || (recordNode.Value != null && recordNode.Value.Length != 0)) //если запись не пустая
			{
				// type_pr 1 is added only after the emptiness check, so it never qualifies a
				// record on its own; a change with no data at all produces no element.
				recordNode.SetAttribute("type_pr", "1");
				parent_node.AppendChild(recordNode);
			}
			
		}
		/// <summary>
		/// Same three-level chain as SerializeSealRailwaySmgs, Station.RailwaySmgs.Code to rw_smgs,
		/// applied to a DeliveryDateChangeSmgs instead of a Seal.
		/// </summary>
		void SerializeProlongationRailwaySmgs(XmlDocument document, XmlElement parent_node, DeliveryDateChangeSmgs @object) 
		{
			Station b;
			if ((b = @object.Station) != null)
			{
				RailwaySmgs railway_smgs;
				if ((railway_smgs = b.RailwaySmgs) != null)
				{
					string itsok0;
					if ((itsok0 = railway_smgs.Code) != null) //rw_smgs
					{
						var xmlAttxAV = document.CreateAttribute("rw_smgs");
						xmlAttxAV.Value = itsok0;
						parent_node.Attributes.Append(xmlAttxAV);
					}
				}
			}
		}
    }
}
