/*
 * Fills a Wagon object from a WAGON_RLD XML element read through a forward-only XmlReader, in two
 * passes that have to run in this order. ReadAttributesOfWAGON_RLD copies the element's attributes
 * while the reader sits on its start tag. ReadChildrenOfWAGON_RLD then advances through the
 * following nodes and dispatches PAYMENT, FORWARD_DOC, RELOAD, CARGO and SEAL elements to their
 * own readers, two of which are shown here. Attribute text is stored as a raw string, parsed into
 * a nullable decimal, unsigned integer, bool or PromotedBy value, or written as the code of a
 * lazily created reference object, and text that does not parse becomes null. The Wagon is a
 * shared mutable target: absent attributes leave its values alone, and its lists are appended to
 * once they exist, never replaced.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        /// <summary>
        /// Copies each recognised attribute of the element under the reader onto the wagon, then
        /// returns the reader to the element node. The reader must be on the start tag when this is
        /// called. Attributes are looked up by name, so their order in the XML does not matter and
        /// unrecognised ones are ignored. An absent attribute leaves the matching property
        /// untouched. A present attribute always overwrites it, even when its text fails to parse.
        /// </summary>
        private void ReadAttributesOfWAGON_RLD(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            {
                // ReadAttributes
                if ((reader.HasAttributes))
                {
                    // Read load_num attribute
                    if (reader.MoveToAttribute("load_num"))
                    {
                        // MoveToAttribute returns false and leaves the reader where it was when
                        // the attribute is missing, so each block runs only for attributes the
                        // element carries. After a true result the reader sits on the attribute
                        // node, which is why Value is the attribute's text rather than element
                        // content.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        // String attributes are copied with no trimming or validation, so
                        // load_num="" stores an empty string, not null, and load_num=" 7 " keeps
                        // its spaces.
                        @object.EOrderLoadNumber = value;
                    }
                    // Read excise_date attribute
                    if (reader.MoveToAttribute("excise_date"))
                    {
                        // Date attributes stay as raw text here; nothing checks or converts their
                        // format, so any string the source sends is stored as is.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ExciseDate = value;
                    }
                    // Read excise_edrpou attribute
                    if (reader.MoveToAttribute("excise_edrpou"))
                    {
                        // Identifier-like attributes such as excise_edrpou are kept as strings, so
                        // leading zeros in the attribute text survive unchanged.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ExciseEdrpou = value;
                    }
                    // Read excise_num attribute
                    if (reader.MoveToAttribute("excise_num"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ExciseNumber = value;
                    }
                    // Read tank_release_date attribute
                    if (reader.MoveToAttribute("tank_release_date"))
                    {
                        // tank_release_date is stored verbatim, like the other date attributes in
                        // this method.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.TankReleaseDate = value;
                    }
                    // Read tank_residual_pressure attribute
                    if (reader.MoveToAttribute("tank_residual_pressure"))
                    {
                        // tank_residual_pressure is the first numeric attribute, and it uses the
                        // same nullable decimal pattern as max_weight, frame and tech_norm below.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        // result starts as null, so null text or a failed parse yields null rather
                        // than zero.
                        result = default(System.Nullable<decimal>);
                        // Currency style with the invariant culture accepts '.' as the decimal
                        // point, ',' as the group separator, surrounding whitespace, a leading or
                        // trailing sign, and parentheses for negatives. "1,234.50" gives 1234.50
                        // and "(2.5)" gives -2.5. Exponents are not allowed, so "1e3" fails and
                        // leaves null. Because the culture is fixed, the result does not depend on
                        // the machine's regional settings.
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        // The assignment happens even when the value is null, so a malformed
                        // pressure clears any value the wagon already held instead of keeping it.
                        @object.TankResidualPressure = value;
                    }
                    // Read tank_state attribute
                    if (reader.MoveToAttribute("tank_state"))
                    {
                        // The attribute supplies only a code. An existing TankStateInfo is reused
                        // and only its Code changes, so its other fields survive. A new, otherwise
                        // empty object is attached only when the wagon has none.
                        LordaLia.WebOffice.Dom.Nsi.TankStateInfo tankState;
                        tankState = @object.TankState;
                        bool isMissing;
                        isMissing = (tankState == null);
                        if (isMissing)
                        {
                            tankState = new LordaLia.WebOffice.Dom.Nsi.TankStateInfo();
                            @object.TankState = tankState;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        tankState.Code = value;
                    }
                    // Read promoted_by attribute
                    if (reader.MoveToAttribute("promoted_by"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        // promoted_by is mapped by exact string match rather than by enum parsing.
                        System.Nullable<LordaLia.WebOffice.Dom.PromotedBy> value;
                        LordaLia.WebOffice.Dom.PromotedBy parsed;
                        System.Nullable<LordaLia.WebOffice.Dom.PromotedBy> result;
                        result = default(System.Nullable<LordaLia.WebOffice.Dom.PromotedBy>);
                        if ((rawValue != null))
                        {
                            // The comparison is ordinal and exact: "1" gives One and "0" gives
                            // Zero. Any other text, such as " 1", "01" or "One", leaves result
                            // null.
                            if ("1".Equals(rawValue))
                            {
                                parsed = LordaLia.WebOffice.Dom.PromotedBy.One;
                                result = parsed;
                            }
                            else
                            {
                                if ("0".Equals(rawValue))
                                {
                                    parsed = LordaLia.WebOffice.Dom.PromotedBy.Zero;
                                    result = parsed;
                                }

                            }

                        }
                        // The null from unrecognised text is still stored, so it clears an earlier
                        // PromotedBy value.
                        value = result;
                        @object.PromotedBy = value;
                    }
                    // Read rw_smgs_owner attribute
                    if (reader.MoveToAttribute("rw_smgs_owner"))
                    {
                        // rw_smgs_owner follows the lazy reference pattern: reuse RailwaySmgs if
                        // present, otherwise create and attach one, then set only its Code.
                        LordaLia.WebOffice.Dom.Nsi.RailwaySmgs railwaySmgs;
                        railwaySmgs = @object.RailwaySmgs;
                        bool isMissing;
                        isMissing = (railwaySmgs == null);
                        if (isMissing)
                        {
                            railwaySmgs = new LordaLia.WebOffice.Dom.Nsi.RailwaySmgs();
                            @object.RailwaySmgs = railwaySmgs;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        railwaySmgs.Code = value;
                    }
                    // Read name_firm_renter attribute
                    if (reader.MoveToAttribute("name_firm_renter"))
                    {
                        // The three company-name attributes and the owner's code and EDRPOU below
                        // are plain text copies onto the wagon itself, not onto any nested object.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.RenterCompanyName = value;
                    }
                    // Read name_firm_operator attribute
                    if (reader.MoveToAttribute("name_firm_operator"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.OperatorCompanyName = value;
                    }
                    // Read name_firm_owner attribute
                    if (reader.MoveToAttribute("name_firm_owner"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.OwnerCompanyName = value;
                    }
                    // Read code_firm_owner attribute
                    if (reader.MoveToAttribute("code_firm_owner"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.OwnerCompanyCode = value;
                    }
                    // Read edrpou_firm_owner attribute
                    if (reader.MoveToAttribute("edrpou_firm_owner"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.OwnerCompanyEdrpou = value;
                    }
                    // Read eorder_holder_name attribute
                    if (reader.MoveToAttribute("eorder_holder_name"))
                    {
                        // The eorder_* attributes go straight onto the wagon as strings; the
                        // reader does not check them against one another.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.EOrderHolderName = value;
                    }
                    // Read eorder_holder_edrpou attribute
                    if (reader.MoveToAttribute("eorder_holder_edrpou"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.EOrderHolderEdrpou = value;
                    }
                    // Read eorder_property attribute
                    if (reader.MoveToAttribute("eorder_property"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.EOrderWagonProperty = value;
                    }
                    // Read clearing_span attribute
                    if (reader.MoveToAttribute("clearing_span"))
                    {
                        // clearing_span and inspection_info are copied as free text.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ClearingSpan = value;
                    }
                    // Read inspection_info attribute
                    if (reader.MoveToAttribute("inspection_info"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.InspectionInfo = value;
                    }
                    // Read opus_num attribute
                    if (reader.MoveToAttribute("opus_num"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.OpusNum = value;
                    }
                    // Read double_oper attribute
                    if (reader.MoveToAttribute("double_oper"))
                    {
                        // double_oper is kept as text in DoubleOperType. Its possible values are
                        // not checked here, so any string is accepted.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.DoubleOperType = value;
                    }
                    // Read cut_date attribute
                    if (reader.MoveToAttribute("cut_date"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.CutDate = value;
                    }
                    // Read esr attribute
                    if (reader.MoveToAttribute("esr"))
                    {
                        // The esr attribute goes into the EsrCode of the wagon's
                        // DetachmentStation, not into a Code property. The station is reused if
                        // present, otherwise created empty.
                        LordaLia.WebOffice.Dom.Nsi.Station station;
                        station = @object.DetachmentStation;
                        bool isMissing;
                        isMissing = (station == null);
                        if (isMissing)
                        {
                            station = new LordaLia.WebOffice.Dom.Nsi.Station();
                            @object.DetachmentStation = station;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        station.EsrCode = value;
                    }
                    // Read ser attribute
                    if (reader.MoveToAttribute("ser"))
                    {
                        // ser and num are stored on the wagon as NextDocumentSer and
                        // NextDocumentNum. They are independent attributes, so either can be set
                        // without the other.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.NextDocumentSer = value;
                    }
                    // Read num attribute
                    if (reader.MoveToAttribute("num"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.NextDocumentNum = value;
                    }
                    // Read act_reason attribute
                    if (reader.MoveToAttribute("act_reason"))
                    {
                        // The three act_* attributes are copied verbatim; act_date gets no date
                        // parsing.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ActReason = value;
                    }
                    // Read act_date attribute
                    if (reader.MoveToAttribute("act_date"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ActDate = value;
                    }
                    // Read act_num attribute
                    if (reader.MoveToAttribute("act_num"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.ActNumber = value;
                    }
                    // Read is_removed attribute
                    if (reader.MoveToAttribute("is_removed"))
                    {
                        // is_removed is decoded from "0" or "1" by hand rather than with
                        // bool.Parse.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<bool> value;
                        bool parsed = default(bool);
                        System.Nullable<bool> result;
                        result = default(System.Nullable<bool>);
                        if ((rawValue != null))
                        {
                            // Only "0" (false) and "1" (true) are recognised. "true", "false",
                            // "yes" or " 1" all leave result null.
                            if ("0".Equals(rawValue))
                            {
                                parsed = false;
                                result = parsed;
                            }
                            else
                            {
                                if ("1".Equals(rawValue))
                                {
                                    parsed = true;
                                    result = parsed;
                                }

                            }

                        }
                        value = result;
                        // As with promoted_by, an unrecognised value is stored as null and clears
                        // an earlier flag.
                        @object.IsRemoved = value;
                    }
                    // Read size_overage_tools attribute
                    if (reader.MoveToAttribute("size_overage_tools"))
                    {
                        // The two size_overage attributes are kept as text on separate wagon
                        // properties.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.EquipmentOverage = value;
                    }
                    // Read size_overage_ps attribute
                    if (reader.MoveToAttribute("size_overage_ps"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.Overage = value;
                    }
                    // Read gng_old attribute
                    if (reader.MoveToAttribute("gng_old"))
                    {
                        // gng_old sets the Code of UnloadGngInfo, and cg_old below sets the Code
                        // of UnloadEtsngInfo. Each reference object is created only if the wagon
                        // lacks one.
                        LordaLia.WebOffice.Dom.Nsi.GngInfo gngInfo;
                        gngInfo = @object.UnloadGngInfo;
                        bool isMissing;
                        isMissing = (gngInfo == null);
                        if (isMissing)
                        {
                            gngInfo = new LordaLia.WebOffice.Dom.Nsi.GngInfo();
                            @object.UnloadGngInfo = gngInfo;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        gngInfo.Code = value;
                    }
                    // Read cg_old attribute
                    if (reader.MoveToAttribute("cg_old"))
                    {
                        LordaLia.WebOffice.Dom.Nsi.EtsngInfo etsngInfo;
                        etsngInfo = @object.UnloadEtsngInfo;
                        bool isMissing;
                        isMissing = (etsngInfo == null);
                        if (isMissing)
                        {
                            etsngInfo = new LordaLia.WebOffice.Dom.Nsi.EtsngInfo();
                            @object.UnloadEtsngInfo = etsngInfo;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        etsngInfo.Code = value;
                    }
                    // Read use_as attribute
                    if (reader.MoveToAttribute("use_as"))
                    {
                        // use_as fills UseAsKindInfo.Code in the same reuse-or-create way.
                        LordaLia.WebOffice.Dom.Nsi.UseAsKindInfo useAsKind;
                        useAsKind = @object.UseAsKindInfo;
                        bool isMissing;
                        isMissing = (useAsKind == null);
                        if (isMissing)
                        {
                            useAsKind = new LordaLia.WebOffice.Dom.Nsi.UseAsKindInfo();
                            @object.UseAsKindInfo = useAsKind;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        useAsKind.Code = value;
                    }
                    // Read change attribute
                    if (reader.MoveToAttribute("change"))
                    {
                        // change, rod, property, u_tare, tare and max_weight all write into one
                        // RollingStock. Whichever of them appears first creates it, and the rest
                        // reuse it. There are two levels of lazy creation here: the RollingStock,
                        // then its SubmittedInsteadKindInfo.
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        LordaLia.WebOffice.Dom.Nsi.SubmittedInsteadKindInfo submittedInsteadKind;
                        submittedInsteadKind = rollingStock.SubmittedInsteadKindInfo;
                        bool isKindMissing;
                        isKindMissing = (submittedInsteadKind == null);
                        if (isKindMissing)
                        {
                            submittedInsteadKind = new LordaLia.WebOffice.Dom.Nsi.SubmittedInsteadKindInfo();
                            rollingStock.SubmittedInsteadKindInfo = submittedInsteadKind;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        submittedInsteadKind.Code = value;
                    }
                    // Read rod attribute
                    if (reader.MoveToAttribute("rod"))
                    {
                        // rod sets the RollingStock's RollingStockInfo.Code. Each level is created
                        // only when missing, so an existing RollingStockInfo keeps its other
                        // fields.
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        LordaLia.WebOffice.Dom.Nsi.RollingStockInfo rollingStockInfo;
                        rollingStockInfo = rollingStock.RollingStockInfo;
                        bool isInfoMissing;
                        isInfoMissing = (rollingStockInfo == null);
                        if (isInfoMissing)
                        {
                            rollingStockInfo = new LordaLia.WebOffice.Dom.Nsi.RollingStockInfo();
                            rollingStock.RollingStockInfo = rollingStockInfo;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        rollingStockInfo.Code = value;
                    }
                    // Read property attribute
                    if (reader.MoveToAttribute("property"))
                    {
                        // property fills OwnerKindInfo.Code on the shared RollingStock in the same
                        // two-level way.
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        LordaLia.WebOffice.Dom.Nsi.OwnerKindInfo ownerKind;
                        ownerKind = rollingStock.OwnerKindInfo;
                        bool isKindMissing;
                        isKindMissing = (ownerKind == null);
                        if (isKindMissing)
                        {
                            ownerKind = new LordaLia.WebOffice.Dom.Nsi.OwnerKindInfo();
                            rollingStock.OwnerKindInfo = ownerKind;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        ownerKind.Code = value;
                    }
                    // Read u_tare attribute
                    if (reader.MoveToAttribute("u_tare"))
                    {
                        // u_tare needs only the RollingStock level because the parsed number is
                        // set directly on it.
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        // uint.TryParse without a style uses NumberStyles.Integer and the current
                        // culture. It accepts surrounding whitespace and a leading sign, but no
                        // decimal point or group separator. "21500" and " +21500 " parse. "21.5",
                        // "21,500", "-3" and "4294967296" (overflow) all fail and leave null.
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        // u_tare goes to VerifiedEmptyWeight and tare (next) to EmptyWeight, both
                        // on the RollingStock. rw_tare, further down, is a third weight stored on
                        // the wagon itself.
                        rollingStock.VerifiedEmptyWeight = value;
                    }
                    // Read tare attribute
                    if (reader.MoveToAttribute("tare"))
                    {
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        // A non-integer tare such as "23.4" fails the parse and stores null,
                        // clearing an earlier EmptyWeight.
                        rollingStock.EmptyWeight = value;
                    }
                    // Read max_weight attribute
                    if (reader.MoveToAttribute("max_weight"))
                    {
                        LordaLia.WebOffice.Dom.RollingStock rollingStock;
                        rollingStock = @object.RollingStock;
                        bool isStockMissing;
                        isStockMissing = (rollingStock == null);
                        if (isStockMissing)
                        {
                            rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                            @object.RollingStock = rollingStock;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        // Unlike the tare weights, max_weight is parsed as a decimal, so
                        // fractional text such as "69.5" is kept as 69.5 in CarryingCapacity.
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        rollingStock.CarryingCapacity = value;
                    }
                    // Read rw_owner attribute
                    if (reader.MoveToAttribute("rw_owner"))
                    {
                        // rw_owner goes into the Code of the wagon's RailwayAdministration, a
                        // different object from the RailwaySmgs filled from rw_smgs_owner.
                        LordaLia.WebOffice.Dom.Nsi.RailwayAdministration administration;
                        administration = @object.RailwayAdministration;
                        bool isMissing;
                        isMissing = (administration == null);
                        if (isMissing)
                        {
                            administration = new LordaLia.WebOffice.Dom.Nsi.RailwayAdministration();
                            @object.RailwayAdministration = administration;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        administration.Code = value;
                    }
                    // Read rod_uch attribute
                    if (reader.MoveToAttribute("rod_uch"))
                    {
                        // rod_uch is stored on the wagon as KRSCode. It is separate from the rod
                        // attribute, which goes to the RollingStock's RollingStockInfo.Code.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.KRSCode = value;
                    }
                    // Read axis attribute
                    if (reader.MoveToAttribute("axis"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        // axis and cond_cnt use the same unsigned parse, so "4" becomes 4, while
                        // "4.0" or "-4" become null.
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.AxesCount = value;
                    }
                    // Read cond_cnt attribute
                    if (reader.MoveToAttribute("cond_cnt"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.ConductorsCount = value;
                    }
                    // Read num_ref attribute
                    if (reader.MoveToAttribute("num_ref"))
                    {
                        // num_ref is kept as text, so a value with leading zeros or letters is
                        // preserved.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.RefrigeratorSectionNumber = value;
                    }
                    // Read frame attribute
                    if (reader.MoveToAttribute("frame"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        // frame is parsed with the invariant decimal rules, so "13.92" becomes
                        // 13.92 regardless of the machine culture.
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.FrameLength = value;
                    }
                    // Read rw_tare attribute
                    if (reader.MoveToAttribute("rw_tare"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        // rw_tare goes onto the wagon's RailwayEmptyWeight, not onto the
                        // RollingStock, so it never creates a RollingStock.
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.RailwayEmptyWeight = value;
                    }
                    // Read tank_type attribute
                    if (reader.MoveToAttribute("tank_type"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.TankKindName = value;
                    }
                    // Read tech_norm attribute
                    if (reader.MoveToAttribute("tech_norm"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        // tech_norm uses the same Currency-style invariant parse as the other
                        // decimals, so "(0.5)" would be stored as -0.5.
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.TechnicalNorm = value;
                    }
                    // Read tool_weight attribute
                    if (reader.MoveToAttribute("tool_weight"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        // tool_weight, remove_weight and roller_weight are whole-number weights.
                        // Any fractional or negative text stores null in the matching property.
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.UnremovableEquipmentWeight = value;
                    }
                    // Read remove_weight attribute
                    if (reader.MoveToAttribute("remove_weight"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.RemovableEquipmentWeigth = value;
                    }
                    // Read roller_weight attribute
                    if (reader.MoveToAttribute("roller_weight"))
                    {
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<uint> value;
                        uint parsed;
                        System.Nullable<uint> result;
                        result = default(System.Nullable<uint>);
                        if (((rawValue != null) 
                                    && uint.TryParse(rawValue, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.RollersWeigth = value;
                    }
                    // Read wagon_num attribute
                    if (reader.MoveToAttribute("wagon_num"))
                    {
                        // wagon_num is read last, but lookup by name means its position among the
                        // XML attributes does not matter.
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        @object.Number = value;
                    }
                    // After any successful MoveToAttribute the reader sits on an attribute node.
                    // Moving back to the element lets the caller's next Read, GetAttribute or
                    // LocalName work relative to the element. This is reached only when the
                    // element has attributes; otherwise the reader never left the element.
                    reader.MoveToElement();
                }
            }
        }

        /// <summary>
        /// Walks every node the reader can still yield and acts only on elements whose local name
        /// matches, ignoring namespaces. Nodes are read one by one rather than skipped, so matching
        /// elements at any depth below the starting point are handled, not only direct children.
        /// Read returning false is the only exit, so the method consumes all remaining input of the
        /// reader it is given.
        /// </summary>
        private void ReadChildrenOfWAGON_RLD(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            while (true)
            {
                {
                    // The loop has no other exit, not even on an end tag, so it stops only when
                    // the reader is exhausted.
                    if (!(reader.Read()))
                    {
                        return;
                    }
                    // Text, whitespace, comments and end tags fail this test and go straight back
                    // to Read.
                    if ((reader.NodeType == System.Xml.XmlNodeType.Element))
                    {
                        if ("PAYMENT".Equals(reader.LocalName))
                        {
                            // GetAttribute returns null for a missing attribute. direction "0"
                            // selects the departure list and "1" the arrival list. A missing
                            // direction, "2" or " 0" matches neither, and the PAYMENT element is
                            // ignored entirely.
                            if ("0".Equals(reader.GetAttribute("direction")))
                            {
                                if ("PAYMENT".Equals(reader.LocalName))
                                {
                                    // The list is created only when the wagon has none. An
                                    // existing list is appended to, so reading into a wagon that
                                    // already holds payments adds to them rather than replacing
                                    // them.
                                    System.Collections.Generic.List<LordaLia.WebOffice.Dom.Payment> departurePayments;
                                    departurePayments = @object.DeparturePayments;
                                    bool isListMissing;
                                    isListMissing = (departurePayments == null);
                                    if (isListMissing)
                                    {
                                        departurePayments = new System.Collections.Generic.List<LordaLia.WebOffice.Dom.Payment>();
                                        @object.DeparturePayments = departurePayments;
                                    }
                                    LordaLia.WebOffice.Dom.Payment payment;
                                    payment = new LordaLia.WebOffice.Dom.Payment();
                                    // A fresh Payment is made for each element and filled before
                                    // it is added, so two departure PAYMENT elements produce two
                                    // entries in document order.
                                    this.ReadAttributesOfWAGON_RLD_DeparturePAYMENT(reader, payment);
                                    departurePayments.Add(payment);
                                }
                            }
                            else
                            {
                                if ("1".Equals(reader.GetAttribute("direction")))
                                {
                                    if ("PAYMENT".Equals(reader.LocalName))
                                    {
                                        System.Collections.Generic.List<LordaLia.WebOffice.Dom.Payment> arrivalPayments;
                                        // Arrival payments follow the same lazy-list pattern on a
                                        // separate list, so departure and arrival entries never
                                        // mix.
                                        arrivalPayments = @object.ArrivalPayments;
                                        bool isListMissing;
                                        isListMissing = (arrivalPayments == null);
                                        if (isListMissing)
                                        {
                                            arrivalPayments = new System.Collections.Generic.List<LordaLia.WebOffice.Dom.Payment>();
                                            @object.ArrivalPayments = arrivalPayments;
                                        }
                                        LordaLia.WebOffice.Dom.Payment payment;
                                        payment = new LordaLia.WebOffice.Dom.Payment();
                                        // ReadAttributesOfWAGON_RLD_ArrivalPAYMENT is used for
                                        // direction "1"; it fills the payment with the same
                                        // attribute mapping as the departure reader.
                                        this.ReadAttributesOfWAGON_RLD_ArrivalPAYMENT(reader, payment);
                                        arrivalPayments.Add(payment);
                                    }
                                }

                            }

                        }
                        // These are separate ifs, not else-ifs, each rechecking the current
                        // LocalName. They stay exclusive because the attribute readers return the
                        // reader to the element, whose name matches none of the later tests.
                        if ("FORWARD_DOC".Equals(reader.LocalName))
                        {
                            // FORWARD_DOC's attributes and children are both written onto the
                            // wagon itself, not onto a separate object. The attributes are read
                            // first, while the reader is still on the start tag.
                            this.ReadAttributesOfFORWARD_DOC(reader, @object);
                            System.Xml.XmlReader subtreeReader;
                            // ReadSubtree gives a reader bounded by this element and its
                            // descendants, and its first Read lands on FORWARD_DOC itself. It
                            // drives the same underlying reader, so the nodes
                            // ReadChildrenOfFORWARD_DOC consumes are not revisited by this loop.
                            subtreeReader = reader.ReadSubtree();
                            this.ReadChildrenOfFORWARD_DOC(subtreeReader, @object);
                        }
                        if ("RELOAD".Equals(reader.LocalName))
                        {
                            // RELOAD contributes only attributes, set on the wagon. Its
                            // descendants are not skipped, so the following Reads of this loop
                            // visit them and match them by name like any other element.
                            this.ReadAttributesOfRELOAD(reader, @object);
                        }
                        if ("CARGO".Equals(reader.LocalName))
                        {
                            // Each CARGO element adds one Cargo to the wagon's list, which is
                            // created on first use and never cleared here.
                            System.Collections.Generic.List<LordaLia.WebOffice.Dom.Cargo> cargos;
                            cargos = @object.Cargos;
                            bool isListMissing;
                            isListMissing = (cargos == null);
                            if (isListMissing)
                            {
                                cargos = new System.Collections.Generic.List<LordaLia.WebOffice.Dom.Cargo>();
                                @object.Cargos = cargos;
                            }
                            LordaLia.WebOffice.Dom.Cargo cargo;
                            cargo = new LordaLia.WebOffice.Dom.Cargo();
                            // ReadAttributesOfCargo receives the shared reader, so wherever it leaves the
                            // reader is where the next Read in this loop starts.
                            this.ReadAttributesOfCargo(reader, cargo);
                            // The cargo is added after its attributes are read, so a cargo with no
                            // attributes is still added to the list as an empty entry.
                            cargos.Add(cargo);
                        }
                        if ("SEAL".Equals(reader.LocalName))
                        {
                            // SEAL elements fill SealCollection the same way: lazily create the
                            // list, then append one new Seal per element in document order.
                            System.Collections.Generic.List<LordaLia.WebOffice.Dom.Seal> seals;
                            seals = @object.SealCollection;
                            bool isListMissing;
                            isListMissing = (seals == null);
                            if (isListMissing)
                            {
                                seals = new System.Collections.Generic.List<LordaLia.WebOffice.Dom.Seal>();
                                @object.SealCollection = seals;
                            }
                            LordaLia.WebOffice.Dom.Seal seal;
                            seal = new LordaLia.WebOffice.Dom.Seal();
                            // Only the seal's attributes are read here. Any descendants of SEAL
                            // are reached by this loop's own Reads.
                            this.ReadAttributesOfSeal(reader, seal);
                            seals.Add(seal);
                        }
                    }
                    // Every path that does not return ends here and goes back to Read, so a single
                    // pass handles exactly one node.
                    continue;
                }
            }
        }

        /// <summary>
        /// Copies a departure PAYMENT element's attributes into a payment. It must stay in step
        /// with ReadAttributesOfWAGON_RLD_ArrivalPAYMENT, because the two differ only in which list the
        /// caller adds the payment to.
        /// </summary>
        private void ReadAttributesOfWAGON_RLD_DeparturePAYMENT(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Payment @object)
        {
            {
                // ReadAttributes
                if ((reader.HasAttributes))
                {
                    // Read sum attribute
                    if (reader.MoveToAttribute("sum"))
                    {
                        // sum goes to Amount using the invariant Currency-style parse, so
                        // "1,250.00" becomes 1250.00. Text such as "1e3" or "abc" stores null.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.Amount = value;
                    }
                    // Read nds attribute
                    if (reader.MoveToAttribute("nds"))
                    {
                        // nds is parsed the same way into VAT. It is read independently of sum, so
                        // either can be null while the other has a value.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.VAT = value;
                    }
                    // Read currency attribute
                    if (reader.MoveToAttribute("currency"))
                    {
                        // The currency attribute sets only Currency.Code. An existing Currency
                        // object on the payment is reused, otherwise an empty one is created and
                        // attached.
                        LordaLia.WebOffice.Dom.Nsi.Currency currency;
                        currency = @object.Currency;
                        bool isMissing;
                        isMissing = (currency == null);
                        if (isMissing)
                        {
                            currency = new LordaLia.WebOffice.Dom.Nsi.Currency();
                            @object.Currency = currency;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        currency.Code = value;
                    }
                    // Read code attribute
                    if (reader.MoveToAttribute("code"))
                    {
                        // code goes into PaymentInfo.SgrCode rather than a Code property, with
                        // PaymentInfo created only when the payment has none.
                        LordaLia.WebOffice.Dom.Nsi.PaymentInfo paymentInfo;
                        paymentInfo = @object.PaymentInfo;
                        bool isMissing;
                        isMissing = (paymentInfo == null);
                        if (isMissing)
                        {
                            paymentInfo = new LordaLia.WebOffice.Dom.Nsi.PaymentInfo();
                            @object.PaymentInfo = paymentInfo;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        paymentInfo.SgrCode = value;
                    }
                    // This returns the reader from the last attribute to the PAYMENT element, so
                    // ReadChildrenOfWAGON_RLD's remaining name checks and its next Read start from
                    // the element.
                    reader.MoveToElement();
                }
            }
        }

        /// <summary>
        /// Fills payments for PAYMENT elements with direction "1", with the same
        /// attribute-to-property mapping as the departure reader. It differs only in the list the
        /// caller adds the result to.
        /// </summary>
        private void ReadAttributesOfWAGON_RLD_ArrivalPAYMENT(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Payment @object)
        {
            {
                // ReadAttributes
                if ((reader.HasAttributes))
                {
                    // Read sum attribute
                    if (reader.MoveToAttribute("sum"))
                    {
                        // sum is parsed as an invariant Currency-style decimal, so "(15.00)"
                        // becomes -15.00 and unparseable text stores null in Amount.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.Amount = value;
                    }
                    // Read nds attribute
                    if (reader.MoveToAttribute("nds"))
                    {
                        // nds fills VAT by the same rules; a failed parse clears any VAT the
                        // payment already had.
                        string rawValue;
                        rawValue = reader.Value;
                        System.Nullable<decimal> value;
                        decimal parsed;
                        System.Nullable<decimal> result;
                        result = default(System.Nullable<decimal>);
                        if (((rawValue != null) 
                                    && decimal.TryParse(rawValue, global::System.Globalization.NumberStyles.Currency, global::System.Globalization.CultureInfo.InvariantCulture, out parsed)))
                        {
                            result = parsed;
                        }
                        value = result;
                        @object.VAT = value;
                    }
                    // Read currency attribute
                    if (reader.MoveToAttribute("currency"))
                    {
                        // The arrival currency follows the reuse-or-create pattern for Currency,
                        // with only Code set from the attribute.
                        LordaLia.WebOffice.Dom.Nsi.Currency currency;
                        currency = @object.Currency;
                        bool isMissing;
                        isMissing = (currency == null);
                        if (isMissing)
                        {
                            currency = new LordaLia.WebOffice.Dom.Nsi.Currency();
                            @object.Currency = currency;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        currency.Code = value;
                    }
                    // Read code attribute
                    if (reader.MoveToAttribute("code"))
                    {
                        // code fills PaymentInfo.SgrCode, the same target the departure reader
                        // uses, so both payment lists carry codes in the same property.
                        LordaLia.WebOffice.Dom.Nsi.PaymentInfo paymentInfo;
                        paymentInfo = @object.PaymentInfo;
                        bool isMissing;
                        isMissing = (paymentInfo == null);
                        if (isMissing)
                        {
                            paymentInfo = new LordaLia.WebOffice.Dom.Nsi.PaymentInfo();
                            @object.PaymentInfo = paymentInfo;
                        }
                        string rawValue;
                        rawValue = reader.Value;
                        string value;
                        value = rawValue;
                        paymentInfo.SgrCode = value;
                    }
                    // Restores the element position after the attribute reads so the children loop
                    // continues from the PAYMENT element; with no attributes the reader never
                    // moved.
                    reader.MoveToElement();
                }
            }
        }
    }
}
