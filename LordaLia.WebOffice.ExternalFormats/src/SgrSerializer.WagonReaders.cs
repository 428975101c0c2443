/*
 * Maps a WAGON XML element onto a Wagon object. ReadAttributesOfWAGON copies the element's
 * attributes into wagon properties, or into nested info objects that are created only when first
 * needed. ReadChildrenOfWAGON then walks the following nodes and adds payments, cargos and seals
 * to lists on the same wagon. It also hands FORWARD_DOC and RELOAD elements to their own readers,
 * which write onto the wagon itself. The attribute pass must run while the reader sits on the
 * WAGON element, before the child pass moves it away.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using LordaLia.WebOffice;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.ExternalFormats.Base;
using LordaLia.WebOffice.Dom.Nsi.Numks;

namespace LordaLia.WebOffice.ExternalFormats
{
	public partial class SgrSerializer
	{
		/// <summary>
		/// Fills the wagon from the current element's attributes. Each attribute is looked up by
		/// name, so attribute order in the XML does not matter. An absent attribute leaves the
		/// matching property as it was. A present one always overwrites it, with null when a
		/// numeric or coded value cannot be read.
		/// </summary>
		private void ReadAttributesOfWAGON(XmlReader reader, Wagon @object)
		{
			// When the element has no attributes the reader never leaves the element, so the
			// MoveToElement call at the end is only needed inside this branch.
			if (reader.HasAttributes)
			{
				// MoveToAttribute returns false for a missing attribute and then leaves the reader
				// where it was. That is why each block is guarded, and why the next lookup still
				// works after a miss.
				if (reader.MoveToAttribute("load_num"))
				{
					string _load_num = reader.Value;
					string _val = _load_num;
					// Text attributes are stored exactly as read, with no trimming, validation or
					// conversion. The same holds for the date attributes below, which stay
					// strings.
					@object.EOrderLoadNumber = _val;
				}
				if (reader.MoveToAttribute("excise_date"))
				{
					string _excise_date = reader.Value;
					string _val = _excise_date;
					@object.ExciseDate = _val;
				}
				if (reader.MoveToAttribute("excise_edrpou"))
				{
					string _excise_edrpou = reader.Value;
					string _val = _excise_edrpou;
					@object.ExciseEdrpou = _val;
				}
				if (reader.MoveToAttribute("excise_num"))
				{
					string _excise_num = reader.Value;
					string _val = _excise_num;
					@object.ExciseNumber = _val;
				}
				if (reader.MoveToAttribute("tank_release_date"))
				{
					string _tank_release_date = reader.Value;
					string _val = _tank_release_date;
					@object.TankReleaseDate = _val;
				}
				if (reader.MoveToAttribute("tank_residual_pressure"))
				{
					string _tank_residual_pressure = reader.Value;
					// The value starts as null and stays null unless parsing succeeds, so
					// malformed text clears any earlier pressure value instead of keeping it.
					decimal? _val = null;
					if (_tank_residual_pressure != null)
					{
						decimal _intVal;
						// Currency style with the invariant culture accepts a leading or trailing
						// sign, parentheses, a decimal point and comma group separators. For
						// example, "1,234.5" gives 1234.5 and "(3)" gives -3, while "1 234,5"
						// fails and leaves null.
						if (Decimal.TryParse(_tank_residual_pressure, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.TankResidualPressure = _val;
				}
				if (reader.MoveToAttribute("tank_state"))
				{
					// The nested object is created only if the wagon does not have one yet. An
					// existing instance is reused, so its other properties survive and only Code
					// is replaced.
					TankStateInfo _object_tank_state = @object.TankState;
					if (_object_tank_state == null)
					{
						_object_tank_state = new TankStateInfo();
						@object.TankState = _object_tank_state;
					}
					string _tank_state = reader.Value;
					string _val = _tank_state;
					_object_tank_state.Code = _val;
				}
				if (reader.MoveToAttribute("promoted_by"))
				{
					string _promoted_by = reader.Value;
					// Only the exact strings "1" and "0" are recognised. Anything else, including
					// " 1" or "true", stores null.
					PromotedBy? _val = null;
					if (_promoted_by != null)
					{
						// "1" maps to Requestor and "0" maps to Railway, which is the opposite of
						// the 0/1 order used for IsRemoved below.
						if (@"1".Equals(_promoted_by))
						{
							_val = PromotedBy.Requestor;
						}
						else if (@"0".Equals(_promoted_by))
						{
							_val = PromotedBy.Railway;
						}
					}
					@object.PromotedBy = _val;
				}
				if (reader.MoveToAttribute("rw_smgs_owner"))
				{
					RailwaySmgs _object_rw_smgs_owner = @object.RailwaySmgs;
					if (_object_rw_smgs_owner == null)
					{
						_object_rw_smgs_owner = new RailwaySmgs();
						@object.RailwaySmgs = _object_rw_smgs_owner;
					}
					string _rw_smgs_owner = reader.Value;
					string _val = _rw_smgs_owner;
					_object_rw_smgs_owner.Code = _val;
				}
				if (reader.MoveToAttribute("name_firm_renter"))
				{
					string _name_firm_renter = reader.Value;
					string _val = _name_firm_renter;
					@object.RenterCompanyName = _val;
				}
				if (reader.MoveToAttribute("name_firm_operator"))
				{
					string _name_firm_operator = reader.Value;
					string _val = _name_firm_operator;
					@object.OperatorCompanyName = _val;
				}
				if (reader.MoveToAttribute("name_firm_owner"))
				{
					string _name_firm_owner = reader.Value;
					string _val = _name_firm_owner;
					@object.OwnerCompanyName = _val;
				}
				if (reader.MoveToAttribute("code_firm_owner"))
				{
					string _code_firm_owner = reader.Value;
					string _val = _code_firm_owner;
					@object.OwnerCompanyCode = _val;
				}
				if (reader.MoveToAttribute("edrpou_firm_owner"))
				{
					string _edrpou_firm_owner = reader.Value;
					string _val = _edrpou_firm_owner;
					@object.OwnerCompanyEdrpou = _val;
				}
				if (reader.MoveToAttribute("eorder_holder_name"))
				{
					string _eorder_holder_name = reader.Value;
					string _val = _eorder_holder_name;
					@object.EOrderHolderName = _val;
				}
				if (reader.MoveToAttribute("eorder_holder_edrpou"))
				{
					string _eorder_holder_edrpou = reader.Value;
					string _val = _eorder_holder_edrpou;
					@object.EOrderHolderEdrpou = _val;
				}
				if (reader.MoveToAttribute("eorder_property"))
				{
					string _eorder_owner = reader.Value;
					string _val = _eorder_owner;
					@object.EOrderWagonProperty = _val;
				}
				if (reader.MoveToAttribute("clearing_span"))
				{
					string _clearing_span = reader.Value;
					string _val = _clearing_span;
					@object.ClearingSpan = _val;
				}
				if (reader.MoveToAttribute("inspection_info"))
				{
					string _inspection_info = reader.Value;
					string _val = _inspection_info;
					@object.InspectionInfo = _val;
				}
				if (reader.MoveToAttribute("opus_num"))
				{
					string _opus_num = reader.Value;
					string _val = _opus_num;
					@object.OpusNum = _val;
				}
				if (reader.MoveToAttribute("double_oper"))
				{
					string _double_oper = reader.Value;
					string _val = _double_oper;
					@object.DoubleOperType = _val;
				}
				if (reader.MoveToAttribute("cut_date"))
				{
					string _cut_date = reader.Value;
					string _val = _cut_date;
					@object.CutDate = _val;
				}
				// The esr attribute ends up as the station's EsrCode inside DetachmentStation, not
				// as a property of the wagon itself.
				if (reader.MoveToAttribute("esr"))
				{
					Station _object_esr = @object.DetachmentStation;
					if (_object_esr == null)
					{
						_object_esr = new Station();
						@object.DetachmentStation = _object_esr;
					}
					string _esr = reader.Value;
					string _val = _esr;
					_object_esr.EsrCode = _val;
				}
				// The generic attribute names ser and num feed the NextDocument fields, so they
				// must not be confused with wagon_num or the various *_num attributes.
				if (reader.MoveToAttribute("ser"))
				{
					string _ser = reader.Value;
					string _val = _ser;
					@object.NextDocumentSer = _val;
				}
				if (reader.MoveToAttribute("num"))
				{
					string _num = reader.Value;
					string _val = _num;
					@object.NextDocumentNum = _val;
				}
				if (reader.MoveToAttribute("act_reason"))
				{
					string _act_reason = reader.Value;
					string _val = _act_reason;
					@object.ActReason = _val;
				}
				if (reader.MoveToAttribute("act_date"))
				{
					string _act_date = reader.Value;
					string _val = _act_date;
					@object.ActDate = _val;
				}
				if (reader.MoveToAttribute("act_num"))
				{
					string _act_num = reader.Value;
					string _val = _act_num;
					@object.ActNumber = _val;
				}
				if (reader.MoveToAttribute("is_removed"))
				{
					string _is_removed = reader.Value;
					// "0" gives false, "1" gives true, and any other text gives null. Because the
					// property is written whenever the attribute exists, an unrecognised value
					// erases an earlier flag.
					bool? _val = null;
					if (_is_removed != null)
					{
						if (@"0".Equals(_is_removed))
						{
							_val = false;
						}
						else if (@"1".Equals(_is_removed))
						{
							_val = true;
						}
					}
					@object.IsRemoved = _val;
				}
				if (reader.MoveToAttribute("size_overage_tools"))
				{
					string _size_overage_tools = reader.Value;
					string _val = _size_overage_tools;
					@object.EquipmentOverage = _val;
				}
				if (reader.MoveToAttribute("size_overage_ps"))
				{
					string _size_overage_ps = reader.Value;
					string _val = _size_overage_ps;
					@object.Overage = _val;
				}
				// The *_old codes are stored in the Unload* info objects, each created on demand
				// like the other nested codes.
				if (reader.MoveToAttribute("gng_old"))
				{
					GngInfo _object_gng_old = @object.UnloadGngInfo;
					if (_object_gng_old == null)
					{
						_object_gng_old = new GngInfo();
						@object.UnloadGngInfo = _object_gng_old;
					}
					string _gng_old = reader.Value;
					string _val = _gng_old;
					_object_gng_old.Code = _val;
				}
				if (reader.MoveToAttribute("cg_old"))
				{
					EtsngInfo _object_cg_old = @object.UnloadEtsngInfo;
					if (_object_cg_old == null)
					{
						_object_cg_old = new EtsngInfo();
						@object.UnloadEtsngInfo = _object_cg_old;
					}
					string _cg_old = reader.Value;
					string _val = _cg_old;
					_object_cg_old.Code = _val;
				}
				if (reader.MoveToAttribute("use_as"))
				{
					UseAsKindInfo _object_use_as = @object.UseAsKindInfo;
					if (_object_use_as == null)
					{
						_object_use_as = new UseAsKindInfo();
						@object.UseAsKindInfo = _object_use_as;
					}
					string _use_as = reader.Value;
					string _val = _use_as;
					_object_use_as.Code = _val;
				}
				// The change, rod, property, u_tare, tare and max_weight attributes all write into
				// one shared RollingStock. The first of them present creates it, and the rest
				// reuse that instance. Each block repeats the null check because any of them may
				// be the first one present.
				if (reader.MoveToAttribute("change"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					// A second level of lazy creation follows: the kind-info object inside
					// RollingStock is also made only when missing.
					SubmittedInsteadKindInfo _object_rolling_stock_submitted_instead_kind_info = _object_rolling_stock.SubmittedInsteadKindInfo;
					if (_object_rolling_stock_submitted_instead_kind_info == null)
					{
						_object_rolling_stock_submitted_instead_kind_info = new SubmittedInsteadKindInfo();
						_object_rolling_stock.SubmittedInsteadKindInfo = _object_rolling_stock_submitted_instead_kind_info;
					}
					string _change = reader.Value;
					string _val = _change;
					_object_rolling_stock_submitted_instead_kind_info.Code = _val;
				}
				if (reader.MoveToAttribute("rod"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					RollingStockInfo _object_rolling_stock_rolling_stock_info = _object_rolling_stock.RollingStockInfo;
					if (_object_rolling_stock_rolling_stock_info == null)
					{
						_object_rolling_stock_rolling_stock_info = new RollingStockInfo();
						_object_rolling_stock.RollingStockInfo = _object_rolling_stock_rolling_stock_info;
					}
					string _rod = reader.Value;
					string _val = _rod;
					_object_rolling_stock_rolling_stock_info.Code = _val;
				}
				if (reader.MoveToAttribute("property"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					OwnerKindInfo _object_rolling_stock_owner_kind_info = _object_rolling_stock.OwnerKindInfo;
					if (_object_rolling_stock_owner_kind_info == null)
					{
						_object_rolling_stock_owner_kind_info = new OwnerKindInfo();
						_object_rolling_stock.OwnerKindInfo = _object_rolling_stock_owner_kind_info;
					}
					string _property = reader.Value;
					string _val = _property;
					_object_rolling_stock_owner_kind_info.Code = _val;
				}
				if (reader.MoveToAttribute("u_tare"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					string _u_tare = reader.Value;
					uint? _val = null;
					if (_u_tare != null)
					{
						uint _intVal;
						// UInt32.TryParse uses integer style and the current culture. "-5", "12.5"
						// and "4294967296" (one past the maximum) all fail and store null rather
						// than throwing.
						if (UInt32.TryParse(_u_tare, out _intVal))
						{
							_val = _intVal;
						}
					}
					_object_rolling_stock.VerifiedEmptyWeight = _val;
				}
				if (reader.MoveToAttribute("tare"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					string _tare = reader.Value;
					uint? _val = null;
					if (_tare != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_tare, out _intVal))
						{
							_val = _intVal;
						}
					}
					// tare goes into the rolling stock's EmptyWeight, while u_tare went into
					// VerifiedEmptyWeight.
					_object_rolling_stock.EmptyWeight = _val;
				}
				if (reader.MoveToAttribute("max_weight"))
				{
					RollingStock _object_rolling_stock = @object.RollingStock;
					if (_object_rolling_stock == null)
					{
						_object_rolling_stock = new RollingStock();
						@object.RollingStock = _object_rolling_stock;
					}
					string _max_weight = reader.Value;
					decimal? _val = null;
					if (_max_weight != null)
					{
						decimal _intVal;
						// Carrying capacity may be fractional, so it uses the same currency-style
						// decimal parse as the pressure value, unlike the whole-number weights.
						if (Decimal.TryParse(_max_weight, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					_object_rolling_stock.CarryingCapacity = _val;
				}
				// The railway owner code is stored on a RailwayAdministration object, created here
				// if absent, and is separate from the rw_smgs_owner code stored on RailwaySmgs.
				if (reader.MoveToAttribute("rw_owner"))
				{
					RailwayAdministration _object_rw_owner = @object.RailwayAdministration;
					if (_object_rw_owner == null)
					{
						_object_rw_owner = new RailwayAdministration();
						@object.RailwayAdministration = _object_rw_owner;
					}
					string _rw_owner = reader.Value;
					string _val = _rw_owner;
					_object_rw_owner.Code = _val;
				}
				if (reader.MoveToAttribute("rod_uch"))
				{
					string _rod_uch = reader.Value;
					string _val = _rod_uch;
					@object.KRSCode = _val;
				}
				if (reader.MoveToAttribute("axis"))
				{
					string _axis = reader.Value;
					uint? _val = null;
					if (_axis != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_axis, out _intVal))
						{
							_val = _intVal;
						}
					}
					// The axle count and conductor count live directly on the wagon and take
					// unsigned whole numbers only.
					@object.AxesCount = _val;
				}
				if (reader.MoveToAttribute("cond_cnt"))
				{
					string _cond_cnt = reader.Value;
					uint? _val = null;
					if (_cond_cnt != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_cond_cnt, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.ConductorsCount = _val;
				}
				if (reader.MoveToAttribute("num_ref"))
				{
					string _num_ref = reader.Value;
					string _val = _num_ref;
					@object.RefrigeratorSectionNumber = _val;
				}
				if (reader.MoveToAttribute("frame"))
				{
					string _frame = reader.Value;
					decimal? _val = null;
					if (_frame != null)
					{
						decimal _intVal;
						if (Decimal.TryParse(_frame, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.FrameLength = _val;
				}
				// rw_tare is kept on the wagon as RailwayEmptyWeight, separate from the rolling
				// stock's tare and u_tare values.
				if (reader.MoveToAttribute("rw_tare"))
				{
					string _rw_tare = reader.Value;
					uint? _val = null;
					if (_rw_tare != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_rw_tare, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.RailwayEmptyWeight = _val;
				}
				if (reader.MoveToAttribute("tank_type"))
				{
					string _tank_type = reader.Value;
					string _val = _tank_type;
					@object.TankKindName = _val;
				}
				if (reader.MoveToAttribute("tech_norm"))
				{
					string _tech_norm = reader.Value;
					decimal? _val = null;
					if (_tech_norm != null)
					{
						decimal _intVal;
						if (Decimal.TryParse(_tech_norm, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.TechnicalNorm = _val;
				}
				if (reader.MoveToAttribute("tool_weight"))
				{
					string _tool_weight = reader.Value;
					uint? _val = null;
					if (_tool_weight != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_tool_weight, out _intVal))
						{
							_val = _intVal;
						}
					}
					// Equipment and roller weights are unsigned integers. Empty text fails to
					// parse and stores null.
					@object.UnremovableEquipmentWeight = _val;
				}
				if (reader.MoveToAttribute("remove_weight"))
				{
					string _remove_weight = reader.Value;
					uint? _val = null;
					if (_remove_weight != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_remove_weight, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.RemovableEquipmentWeigth = _val;
				}
				if (reader.MoveToAttribute("roller_weight"))
				{
					string _roller_weight = reader.Value;
					uint? _val = null;
					if (_roller_weight != null)
					{
						uint _intVal;
						if (UInt32.TryParse(_roller_weight, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.RollersWeigth = _val;
				}
				// The wagon number is read last, but since every lookup is by name this has no
				// effect on the result.
				if (reader.MoveToAttribute("wagon_num"))
				{
					string _wagon_num = reader.Value;
					string _val = _wagon_num;
					@object.Number = _val;
				}
				// Returns the reader from the last attribute it visited back to the element node.
				// Without this, the child reading that follows would start from an attribute
				// position.
				reader.MoveToElement();
			}
		}
		/// <summary>
		/// Reads nodes until the reader is exhausted, so the caller must pass a reader that ends
		/// with the wagon's content. A subtree reader does this, the same way FORWARD_DOC is
		/// handled below. Descendants at every depth are visited, so elements are recognised by
		/// local name only, whatever their nesting or namespace.
		/// </summary>
		private void ReadChildrenOfWAGON(XmlReader reader, Wagon @object)
		{
			while (reader.Read())
			{
				// Text, whitespace and end-element nodes are skipped, and only start elements are
				// dispatched.
				if (reader.NodeType == XmlNodeType.Element)
				{
					// The name checks are separate ifs, not an else-if chain, but since the names
					// differ at most one branch runs for a given element.
					if (@"PAYMENT".Equals(reader.LocalName))
					{
						// direction "0" sends the payment to DeparturePayments and "1" sends it to
						// ArrivalPayments. A PAYMENT with a missing or other direction value is
						// skipped entirely.
						if (@"0".Equals(reader.GetAttribute(@"direction")))
						{
							if (@"PAYMENT".Equals(reader.LocalName))
							{
								List<Payment> _object_departure_payments = @object.DeparturePayments;
								if (_object_departure_payments == null)
								{
									_object_departure_payments = new List<Payment>();
									@object.DeparturePayments = _object_departure_payments;
								}
								// Each PAYMENT element becomes a new Payment appended in document
								// order. The list itself is created only for the first payment of
								// that direction.
								Payment _object_departure_payments_item = new Payment();
								ReadObjectPAYMENT(reader, _object_departure_payments_item);
								_object_departure_payments.Add(_object_departure_payments_item);
							}
						}
						else if (@"1".Equals(reader.GetAttribute(@"direction")))
						{
							if (@"PAYMENT".Equals(reader.LocalName))
							{
								List<Payment> _object_arrival_payments = @object.ArrivalPayments;
								if (_object_arrival_payments == null)
								{
									_object_arrival_payments = new List<Payment>();
									@object.ArrivalPayments = _object_arrival_payments;
								}
								Payment _object_arrival_payments_item = new Payment();
								// Arrival payments go through ReadObjectPAYMENT2, which applies
								// the same attribute mapping as the departure reader.
								ReadObjectPAYMENT2(reader, _object_arrival_payments_item);
								_object_arrival_payments.Add(_object_arrival_payments_item);
							}
						}
					}
					if (@"FORWARD_DOC".Equals(reader.LocalName))
					{
						// FORWARD_DOC attributes are written onto the wagon. Its children are then
						// read through a subtree reader, so that the nested loop stops at the end
						// of FORWARD_DOC instead of draining the rest of the wagon's input.
						ReadAttributesOfFORWARD_DOC(reader, @object);
						XmlReader _object_nestedReader = reader.ReadSubtree();
						ReadChildrenOfFORWARD_DOC(_object_nestedReader, @object);
					}
					if (@"RELOAD".Equals(reader.LocalName))
					{
						// RELOAD contributes only attributes, again onto the wagon. Any children
						// it has are then met by this loop like any other descendant.
						ReadAttributesOfRELOAD(reader, @object);
					}
					if (@"CARGO".Equals(reader.LocalName))
					{
						// Cargos, like seals below, follow the same pattern: create the list on
						// first use, fill a new item from the element, then append it.
						List<Cargo> _object_cargos = @object.Cargos;
						if (_object_cargos == null)
						{
							_object_cargos = new List<Cargo>();
							@object.Cargos = _object_cargos;
						}
						Cargo _object_cargos_item = new Cargo();
						// ReadCargo receives the reader positioned on the CARGO element itself.
						ReadCargo(reader, _object_cargos_item);
						_object_cargos.Add(_object_cargos_item);
					}
					if (@"SEAL".Equals(reader.LocalName))
					{
						List<Seal> _object_seal_collection = @object.SealCollection;
						if (_object_seal_collection == null)
						{
							_object_seal_collection = new List<Seal>();
							@object.SealCollection = _object_seal_collection;
						}
						Seal _object_seal_collection_item = new Seal();
						// ReadSeal is likewise handed the reader on the SEAL element, and each
						// seal is added in the order it appears.
						ReadSeal(reader, _object_seal_collection_item);
						_object_seal_collection.Add(_object_seal_collection_item);
					}
				}
			}
		}
		/// <summary>
		/// Fills a departure Payment from the current PAYMENT element's attributes only. Child
		/// nodes are left for the caller's loop.
		/// </summary>
		private void ReadObjectPAYMENT(XmlReader reader, Payment @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("sum"))
				{
					string _sum = reader.Value;
					decimal? _val = null;
					if (_sum != null)
					{
						decimal _intVal;
						// The sum and nds values use currency-style invariant parsing, so
						// "1,000.50" gives 1000.50. Unparseable text stores null over any earlier
						// value.
						if (Decimal.TryParse(_sum, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.Amount = _val;
				}
				if (reader.MoveToAttribute("nds"))
				{
					string _nds = reader.Value;
					decimal? _val = null;
					if (_nds != null)
					{
						decimal _intVal;
						if (Decimal.TryParse(_nds, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.VAT = _val;
				}
				if (reader.MoveToAttribute("currency"))
				{
					// The currency object is created only when the currency attribute is present,
					// so a payment without it keeps a null Currency.
					Currency _object_currency = @object.Currency;
					if (_object_currency == null)
					{
						_object_currency = new Currency();
						@object.Currency = _object_currency;
					}
					string _currency = reader.Value;
					string _val = _currency;
					_object_currency.Code = _val;
				}
				// The generic code attribute is stored as the SgrCode of PaymentInfo, which is
				// created on first use.
				if (reader.MoveToAttribute("code"))
				{
					PaymentInfo _object_payment_info = @object.PaymentInfo;
					if (_object_payment_info == null)
					{
						_object_payment_info = new PaymentInfo();
						@object.PaymentInfo = _object_payment_info;
					}
					string _code = reader.Value;
					string _val = _code;
					_object_payment_info.SgrCode = _val;
				}
				// Puts the reader back on the PAYMENT element, so the caller's Read continues from
				// the element and not from an attribute.
				reader.MoveToElement();
			}
		}
		/// <summary>
		/// Fills an arrival Payment with the same attribute-to-property mapping as
		/// ReadObjectPAYMENT: sum, nds, currency and code, each parsed and created on demand in the
		/// same way.
		/// </summary>
		private void ReadObjectPAYMENT2(XmlReader reader, Payment @object)
		{
			if (reader.HasAttributes)
			{
				if (reader.MoveToAttribute("sum"))
				{
					string _sum = reader.Value;
					decimal? _val = null;
					if (_sum != null)
					{
						decimal _intVal;
						if (Decimal.TryParse(_sum, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.Amount = _val;
				}
				if (reader.MoveToAttribute("nds"))
				{
					string _nds = reader.Value;
					decimal? _val = null;
					if (_nds != null)
					{
						decimal _intVal;
						if (Decimal.TryParse(_nds, NumberStyles.Currency, CultureInfo.InvariantCulture, out _intVal))
						{
							_val = _intVal;
						}
					}
					@object.VAT = _val;
				}
				if (reader.MoveToAttribute("currency"))
				{
					Currency _object_currency = @object.Currency;
					if (_object_currency == null)
					{
						_object_currency = new Currency();
						@object.Currency = _object_currency;
					}
					string _currency = reader.Value;
					string _val = _currency;
					_object_currency.Code = _val;
				}
				if (reader.MoveToAttribute("code"))
				{
					PaymentInfo _object_payment_info = @object.PaymentInfo;
					if (_object_payment_info == null)
					{
						_object_payment_info = new PaymentInfo();
						@object.PaymentInfo = _object_payment_info;
					}
					string _code = reader.Value;
					string _val = _code;
					_object_payment_info.SgrCode = _val;
				}
				// Returns to the element node for the same reason as in the departure reader,
				// keeping the caller's Read loop in step.
				reader.MoveToElement();
			}
		}
	}
}
