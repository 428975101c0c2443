/*
 * Fills Cargo and Seal objects from the attributes of the element the XmlReader is currently on.
 * Each method looks up every attribute it knows by name and copies the value onto a property,
 * sometimes on a nested object that it creates on first use. An attribute that is absent leaves
 * its property untouched. Flag attributes become nullable booleans and count or weight attributes
 * become nullable uints, with null for unrecognised text. Neither method reads child nodes or
 * advances the reader, and each returns the reader to the element before it finishes.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
	using System;
	using System.Xml;
	using LordaLia.WebOffice.Dom;
	using Nsi = LordaLia.WebOffice.Dom.Nsi;

	public partial class SgrSerializer
	{
		/// <summary>
		/// Lookups go by attribute name, so the order of attributes in the XML has no effect. The
		/// same property can therefore be filled no matter where its attribute appears. The Cargo
		/// passed in is updated in place, and existing nested objects are reused rather than
		/// replaced.
		/// </summary>
		private void ReadCargo(XmlReader reader, Cargo @object)
		{
			// When the element has no attributes the reader never moves, so MoveToElement is
			// needed only inside this block.
			if (reader.HasAttributes)
			{
				// Danger is created only when one of the danger-related attributes is present, so
				// Cargo.Danger stays null for cargo without them. Each later danger attribute
				// repeats the null check, so whichever comes first creates the object and the rest
				// add to it.
				if (reader.MoveToAttribute("attached_card_sign"))
				{
					Danger value47 = @object.Danger;
					if (value47 == null)
					{
						value47 = new Danger();
						@object.Danger = value47;
					}
					string value46 = reader.Value;
					// Only the exact strings "0" and "1" map to false and true. Any other text,
					// such as "true", "2" or "", yields null. That null is still assigned, which
					// clears an IsCardAttached value set earlier.
					bool? value45 = null;
					if (value46 != null)
					{
						if ("0".Equals(value46))
						{
							value45 = false;
						}
						else if ("1".Equals(value46))
						{
							value45 = true;
						}
					}
					value47.IsCardAttached = value45;
				}
				if (reader.MoveToAttribute("danger_proper_name"))
				{
					Danger value48 = @object.Danger;
					if (value48 == null)
					{
						value48 = new Danger();
						@object.Danger = value48;
					}
					string value49 = reader.Value;
					string value50 = value49;
					value48.DangerProperName = value50;
				}
				if (reader.MoveToAttribute("danger_pack_group"))
				{
					Danger value51 = @object.Danger;
					if (value51 == null)
					{
						value51 = new Danger();
						@object.Danger = value51;
					}
					string value52 = reader.Value;
					string value53 = value52;
					value51.DangerPackGroup = value53;
				}
				if (reader.MoveToAttribute("danger_signs"))
				{
					Danger value54 = @object.Danger;
					if (value54 == null)
					{
						value54 = new Danger();
						@object.Danger = value54;
					}
					string value55 = reader.Value;
					string value56 = value55;
					value54.DangerSigns = value56;
				}
				if (reader.MoveToAttribute("danger_code"))
				{
					Danger value57 = @object.Danger;
					if (value57 == null)
					{
						value57 = new Danger();
						@object.Danger = value57;
					}
					string value58 = reader.Value;
					string value59 = value58;
					value57.DangerCode = value59;
				}
				if (reader.MoveToAttribute("danger_text"))
				{
					Danger value60 = @object.Danger;
					if (value60 == null)
					{
						value60 = new Danger();
						@object.Danger = value60;
					}
					string value61 = reader.Value;
					string value62 = value61;
					value60.DangerText = value62;
				}
				// The insurance company hangs under Danger, so insur_name creates up to two
				// objects: Danger if missing, then its InsuranceCompany. insur_code fills the same
				// company object.
				if (reader.MoveToAttribute("insur_name"))
				{
					Danger value63 = @object.Danger;
					if (value63 == null)
					{
						value63 = new Danger();
						@object.Danger = value63;
					}
					Nsi.InsuranceCompany value64 = value63.InsuranceCompany;
					if (value64 == null)
					{
						value64 = new Nsi.InsuranceCompany();
						value63.InsuranceCompany = value64;
					}
					string value65 = reader.Value;
					string value66 = value65;
					value64.Name = value66;
				}
				if (reader.MoveToAttribute("insur_code"))
				{
					Danger value67 = @object.Danger;
					if (value67 == null)
					{
						value67 = new Danger();
						@object.Danger = value67;
					}
					Nsi.InsuranceCompany value68 = value67.InsuranceCompany;
					if (value68 == null)
					{
						value68 = new Nsi.InsuranceCompany();
						value67.InsuranceCompany = value68;
					}
					string value69 = reader.Value;
					string value70 = value69;
					value68.Code = value70;
				}
				// The contract date is stored as raw text without any date parsing. A malformed
				// date passes through unchanged.
				if (reader.MoveToAttribute("insur_date"))
				{
					Danger value71 = @object.Danger;
					if (value71 == null)
					{
						value71 = new Danger();
						@object.Danger = value71;
					}
					string value72 = reader.Value;
					string value73 = value72;
					value71.InsuranceContractDate = value73;
				}
				if (reader.MoveToAttribute("insur_cont"))
				{
					Danger value74 = @object.Danger;
					if (value74 == null)
					{
						value74 = new Danger();
						@object.Danger = value74;
					}
					string value75 = reader.Value;
					string value76 = value75;
					value74.InsuranceContractNumber = value76;
				}
				if (reader.MoveToAttribute("crash_card"))
				{
					Danger value77 = @object.Danger;
					if (value77 == null)
					{
						value77 = new Danger();
						@object.Danger = value77;
					}
					string value78 = reader.Value;
					string value79 = value78;
					value77.EmergencyCardNumber = value79;
				}
				if (reader.MoveToAttribute("un_code"))
				{
					Danger value80 = @object.Danger;
					if (value80 == null)
					{
						value80 = new Danger();
						@object.Danger = value80;
					}
					string value81 = reader.Value;
					string value82 = value81;
					value80.UNCode = value82;
				}
				if (reader.MoveToAttribute("dang_subcls"))
				{
					Danger value83 = @object.Danger;
					if (value83 == null)
					{
						value83 = new Danger();
						@object.Danger = value83;
					}
					string value84 = reader.Value;
					string value85 = value84;
					value83.SubClass = value85;
				}
				if (reader.MoveToAttribute("dang_cls"))
				{
					Danger value86 = @object.Danger;
					if (value86 == null)
					{
						value86 = new Danger();
						@object.Danger = value86;
					}
					string value87 = reader.Value;
					string value88 = value87;
					value86.Class_ = value88;
				}
				// The device and packet counts are kept as strings, unlike places and weights
				// further down, so no numeric check happens here.
				if (reader.MoveToAttribute("devices_count"))
				{
					string value89 = reader.Value;
					string value90 = value89;
					@object.DevicesCount = value90;
				}
				if (reader.MoveToAttribute("packet_count"))
				{
					string value91 = reader.Value;
					string value92 = value91;
					@object.PacketCount = value92;
				}
				// Same "0"/"1" mapping as attached_card_sign, written to Cargo.InPackets. An
				// unrecognised value overwrites the property with null.
				if (reader.MoveToAttribute("packet_sign"))
				{
					string value95 = reader.Value;
					bool? value94 = null;
					if (value95 != null)
					{
						if ("0".Equals(value95))
						{
							value94 = false;
						}
						else if ("1".Equals(value95))
						{
							value94 = true;
						}
					}
					@object.InPackets = value94;
				}
				if (reader.MoveToAttribute("density20deg"))
				{
					string value96 = reader.Value;
					string value97 = value96;
					@object.Density20Deg = value97;
				}
				if (reader.MoveToAttribute("ballast"))
				{
					string value98 = reader.Value;
					string value99 = value98;
					@object.Ballast = value99;
				}
				if (reader.MoveToAttribute("waterlevel"))
				{
					string value100 = reader.Value;
					string value101 = value100;
					@object.WaterLevel = value101;
				}
				if (reader.MoveToAttribute("density"))
				{
					string value102 = reader.Value;
					string value103 = value102;
					@object.Density = value103;
				}
				if (reader.MoveToAttribute("temperature"))
				{
					string value104 = reader.Value;
					string value105 = value104;
					@object.Temperature = value105;
				}
				if (reader.MoveToAttribute("tank_level"))
				{
					string value106 = reader.Value;
					string value107 = value106;
					@object.TankLevel = value107;
				}
				// size_overage goes to OverageSummary and size_overage_cargo to Overage. The two
				// attributes are read independently, and either can be present without the other.
				if (reader.MoveToAttribute("size_overage"))
				{
					string value108 = reader.Value;
					string value109 = value108;
					@object.OverageSummary = value109;
				}
				if (reader.MoveToAttribute("size_overage_cargo"))
				{
					string value110 = reader.Value;
					string value111 = value110;
					@object.Overage = value111;
				}
				// Only the pack code comes from the XML. Any other PackInfo fields stay at their
				// defaults when the object is created here.
				if (reader.MoveToAttribute("pack_id"))
				{
					Nsi.PackInfo value112 = @object.PackInfo;
					if (value112 == null)
					{
						value112 = new Nsi.PackInfo();
						@object.PackInfo = value112;
					}
					string value113 = reader.Value;
					string value114 = value113;
					value112.Code = value114;
				}
				if (reader.MoveToAttribute("nhm_name_de"))
				{
					string value115 = reader.Value;
					string value116 = value115;
					@object.NhmGermanName = value116;
				}
				if (reader.MoveToAttribute("nhm_name"))
				{
					string value117 = reader.Value;
					string value118 = value117;
					@object.NhmRussianName = value118;
				}
				if (reader.MoveToAttribute("nhm_id"))
				{
					string value119 = reader.Value;
					string value120 = value119;
					@object.NhmCode = value120;
				}
				// gng_name and gng_id share one GngInfo object, so both end up on the same
				// instance whichever is read first. The cg_name/cg_id pair below works the same
				// way with EtsngInfo.
				if (reader.MoveToAttribute("gng_name"))
				{
					Nsi.GngInfo value121 = @object.GngInfo;
					if (value121 == null)
					{
						value121 = new Nsi.GngInfo();
						@object.GngInfo = value121;
					}
					string value122 = reader.Value;
					string value123 = value122;
					value121.Name = value123;
				}
				if (reader.MoveToAttribute("gng_id"))
				{
					Nsi.GngInfo value124 = @object.GngInfo;
					if (value124 == null)
					{
						value124 = new Nsi.GngInfo();
						@object.GngInfo = value124;
					}
					string value125 = reader.Value;
					string value126 = value125;
					value124.Code = value126;
				}
				if (reader.MoveToAttribute("cg_name"))
				{
					Nsi.EtsngInfo value127 = @object.EtsngInfo;
					if (value127 == null)
					{
						value127 = new Nsi.EtsngInfo();
						@object.EtsngInfo = value127;
					}
					string value128 = reader.Value;
					string value129 = value128;
					value127.Name = value129;
				}
				if (reader.MoveToAttribute("cg_id"))
				{
					Nsi.EtsngInfo value130 = @object.EtsngInfo;
					if (value130 == null)
					{
						value130 = new Nsi.EtsngInfo();
						@object.EtsngInfo = value130;
					}
					string value131 = reader.Value;
					string value132 = value131;
					value130.Code = value132;
				}
				// uint.TryParse turns text into a number, or into null when it fails. For example,
				// "1200" becomes 1200, while "-5", "12.5", "" or "4294967296" (above
				// uint.MaxValue) become null. The null is assigned rather than skipped. The same
				// rule applies to send_weight and places.
				if (reader.MoveToAttribute("calc_weight"))
				{
					string value133 = reader.Value;
					uint valueUInt18;
					uint? value134 = null;
					if (value133 != null)
					{
						if (uint.TryParse(value133, out valueUInt18))
						{
							value134 = valueUInt18;
						}
					}
					@object.CalculationalWeigth = value134;
				}
				if (reader.MoveToAttribute("send_weight"))
				{
					string value135 = reader.Value;
					uint valueUInt19;
					uint? value136 = null;
					if (value135 != null)
					{
						if (uint.TryParse(value135, out valueUInt19))
						{
							value136 = valueUInt19;
						}
					}
					@object.Weight = value136;
				}
				if (reader.MoveToAttribute("places"))
				{
					string value137 = reader.Value;
					uint valueUInt20;
					uint? value138 = null;
					if (value137 != null)
					{
						if (uint.TryParse(value137, out valueUInt20))
						{
							value138 = valueUInt20;
						}
					}
					@object.PlacesCount = value138;
				}
				// Puts the reader back on the element after the attribute lookups. Without this,
				// the caller would be left on whichever attribute matched last, and its next read
				// would start from there.
				reader.MoveToElement();
			}
		}

		/// <summary>
		/// Same pattern as ReadCargo for a Seal. It updates the passed object in place and creates
		/// nested lookup objects only when one of their attributes is present.
		/// </summary>
		private void ReadSeal(XmlReader reader, Seal @object)
		{
			if (reader.HasAttributes)
			{
				// rw_smgs needs two levels: Station if missing, then the Station's RailwaySmgs.
				// Only the Code of that innermost object is set.
				if (reader.MoveToAttribute("rw_smgs"))
				{
					Nsi.Station value180 = @object.Station;
					if (value180 == null)
					{
						value180 = new Nsi.Station();
						@object.Station = value180;
					}
					Nsi.RailwaySmgs value181 = value180.RailwaySmgs;
					if (value181 == null)
					{
						value181 = new Nsi.RailwaySmgs();
						value180.RailwaySmgs = value181;
					}
					string value182 = reader.Value;
					string value183 = value182;
					value181.Code = value183;
				}
				// stn writes EsrCode onto the same Station that rw_smgs may have created. Together
				// the two attributes describe one station object.
				if (reader.MoveToAttribute("stn"))
				{
					Nsi.Station value184 = @object.Station;
					if (value184 == null)
					{
						value184 = new Nsi.Station();
						@object.Station = value184;
					}
					string value185 = reader.Value;
					string value186 = value185;
					value184.EsrCode = value186;
				}
				// zpu_id and owner_zpu each create their own lookup object when missing, and only
				// its Code is set.
				if (reader.MoveToAttribute("zpu_id"))
				{
					Nsi.SealInfo value187 = @object.SealInfo;
					if (value187 == null)
					{
						value187 = new Nsi.SealInfo();
						@object.SealInfo = value187;
					}
					string value188 = reader.Value;
					string value189 = value188;
					value187.Code = value189;
				}
				if (reader.MoveToAttribute("owner_zpu"))
				{
					Nsi.SealOwnerKindInfo value190 = @object.SealOwnerKindInfo;
					if (value190 == null)
					{
						value190 = new Nsi.SealOwnerKindInfo();
						@object.SealOwnerKindInfo = value190;
					}
					string value191 = reader.Value;
					string value192 = value191;
					value190.Code = value192;
				}
				// The control sign is copied verbatim as a string.
				if (reader.MoveToAttribute("check_sign"))
				{
					string value193 = reader.Value;
					string value194 = value193;
					@object.ControlSign = value194;
				}
				// Parsed like the cargo weights. A missing or non-numeric count gives null, so "3"
				// becomes 3 while "three" or "-1" become null.
				if (reader.MoveToAttribute("count"))
				{
					string value195 = reader.Value;
					uint valueUInt29;
					uint? value196 = null;
					if (value195 != null)
					{
						if (uint.TryParse(value195, out valueUInt29))
						{
							value196 = valueUInt29;
						}
					}
					@object.Count = value196;
				}
				// Returns the reader to the Seal element so the caller can go on from the element
				// rather than from an attribute.
				reader.MoveToElement();
			}
		}

	}
}
