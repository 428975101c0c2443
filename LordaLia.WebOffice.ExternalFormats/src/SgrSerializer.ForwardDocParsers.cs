/*
 * These methods copy attribute values from XML elements into a Wagon object graph. ParseHeader
 * fills the wagon's ForwardDoc and its Act. ParseReviewedSection reads forward through the stream
 * and hands every REVIEWED element to ParseReviewed, which fills ForwardDoc.Reviewed.
 * ParseWagonInfo fills Reload and the objects below it. In every method each attribute is looked
 * up by name, and the objects on its path are created only when that attribute is present, so an
 * absent attribute leaves existing values and nulls alone. Most values are stored as raw strings;
 * only tare, max_weight and tech_norm are parsed, to nullable numbers. Each attribute method
 * finishes by returning the reader to the element it was called on.
 */
namespace LordaLia.WebOffice.ExternalFormats
{
    using LordaLia.WebOffice.Dom;
    using System;
    using System.Globalization;
    using System.Xml;
    using LordaLia.WebOffice.Dom.Nsi;

    /// <summary>
    /// Сериализатор SGR-файла.
    /// </summary>
    public partial class SgrSerializer
    {
        /// <summary>
        /// Парсинг заголовка документа.
        /// </summary>
        /// <param name="reader">Считыватель XML-данных.</param>
        /// <param name="object">Вагон.</param>
        private void ParseHeader(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            // Copies the header attributes of the current element into the wagon's ForwardDoc and
            // its Act, then leaves the reader on that element. When the element has no attributes,
            // nothing is created and the reader is not moved, so a wagon whose header element
            // carries no attributes keeps ForwardDoc as it was, possibly null.
            if (reader.HasAttributes)
            {
                // MoveToAttribute searches the whole element no matter which attribute the reader
                // is on, so the order of these blocks does not change what is found. On a miss it
                // returns false and the reader stays put, so the block is skipped and nothing
                // along its path is created.
                if (reader.MoveToAttribute("act_reason"))
                {
                    // Every block repeats the same get-or-create chain instead of sharing one
                    // variable. Each attribute therefore reuses whatever an earlier block, or an
                    // earlier call, already attached to the wagon, and only the missing links are
                    // built.
                    var forwardDocument = @object.ForwardDoc;
                    if (forwardDocument == null)
                    {
                        forwardDocument = new LordaLia.WebOffice.Dom.ForwardDoc();
                        // Storing the new object back on the wagon makes it visible to later
                        // blocks and to the caller. Without this assignment, the Act built below
                        // would hang off a ForwardDoc that nothing references and would be lost.
                        @object.ForwardDoc = forwardDocument;
                    }
                    var act = forwardDocument.Act;
                    if (act == null)
                    {
                        act = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument.Act = act;
                    }
                    // While the reader is positioned on an attribute, Value returns that
                    // attribute's text. An attribute written empty yields an empty string, which
                    // still overwrites any Reason set before.
                    var value = reader.Value;
                    string reason = value;
                    act.Reason = reason;
                }
                // Carrier name and carrier code are independent strings on the same Act, so either
                // may arrive without the other.
                if (reader.MoveToAttribute("act_carrier_name"))
                {
                    var forwardDocument0 = @object.ForwardDoc;
                    if (forwardDocument0 == null)
                    {
                        forwardDocument0 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument0;
                    }
                    var act0 = forwardDocument0.Act;
                    if (act0 == null)
                    {
                        act0 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument0.Act = act0;
                    }
                    var value = reader.Value;
                    string carrierName = value;
                    act0.CarrierName = carrierName;
                }
                if (reader.MoveToAttribute("act_carrier_code"))
                {
                    var forwardDocument1 = @object.ForwardDoc;
                    if (forwardDocument1 == null)
                    {
                        forwardDocument1 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument1;
                    }
                    var act1 = forwardDocument1.Act;
                    if (act1 == null)
                    {
                        act1 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument1.Act = act1;
                    }
                    var value = reader.Value;
                    string carrierCode = value;
                    act1.CarrierCode = carrierCode;
                }
                // act_adm reaches three levels below ForwardDoc (Act, then Station, then
                // RailwayAdministration), creating each missing level before it sets the
                // administration's Code.
                if (reader.MoveToAttribute("act_adm"))
                {
                    var forwardDocument2 = @object.ForwardDoc;
                    if (forwardDocument2 == null)
                    {
                        forwardDocument2 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument2;
                    }
                    var act2 = forwardDocument2.Act;
                    if (act2 == null)
                    {
                        act2 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument2.Act = act2;
                    }
                    // act_adm and act_emr share this Station: whichever block runs first creates
                    // it, and the other reuses it. With both attributes present, act_adm creates
                    // the Station and its RailwayAdministration; act_emr then finds that same
                    // Station and sets EsrCode on it, so one object holds both codes.
                    var station = act2.Station;
                    if (station == null)
                    {
                        station = new LordaLia.WebOffice.Dom.Nsi.Station();
                        act2.Station = station;
                    }
                    var railwayAdministration = station.RailwayAdministration;
                    if (railwayAdministration == null)
                    {
                        railwayAdministration = new LordaLia.WebOffice.Dom.Nsi.RailwayAdministration();
                        station.RailwayAdministration = railwayAdministration;
                    }
                    var value = reader.Value;
                    string code = value;
                    railwayAdministration.Code = code;
                }
                if (reader.MoveToAttribute("act_emr"))
                {
                    var forwardDocument3 = @object.ForwardDoc;
                    if (forwardDocument3 == null)
                    {
                        forwardDocument3 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument3;
                    }
                    var act3 = forwardDocument3.Act;
                    if (act3 == null)
                    {
                        act3 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument3.Act = act3;
                    }
                    var station = act3.Station;
                    if (station == null)
                    {
                        station = new LordaLia.WebOffice.Dom.Nsi.Station();
                        act3.Station = station;
                    }
                    var value = reader.Value;
                    string esrCode = value;
                    station.EsrCode = esrCode;
                }
                // The act date is kept as the raw attribute text. No date format is parsed or
                // checked, so any string reaches Act.Date unchanged.
                if (reader.MoveToAttribute("act_date"))
                {
                    var forwardDocument4 = @object.ForwardDoc;
                    if (forwardDocument4 == null)
                    {
                        forwardDocument4 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument4;
                    }
                    var act4 = forwardDocument4.Act;
                    if (act4 == null)
                    {
                        act4 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument4.Act = act4;
                    }
                    var value = reader.Value;
                    string date = value;
                    act4.Date = date;
                }
                // The act number is stored as text, so leading zeros or letters in it are kept
                // exactly as written.
                if (reader.MoveToAttribute("act_num"))
                {
                    var forwardDocument5 = @object.ForwardDoc;
                    if (forwardDocument5 == null)
                    {
                        forwardDocument5 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument5;
                    }
                    var act5 = forwardDocument5.Act;
                    if (act5 == null)
                    {
                        act5 = new LordaLia.WebOffice.Dom.Act();
                        forwardDocument5.Act = act5;
                    }
                    var value = reader.Value;
                    string number = value;
                    act5.Number = number;
                }
                // The doc_* attributes belong to ForwardDoc itself, so these blocks create
                // ForwardDoc when needed but never an Act. A header carrying only doc_* attributes
                // leaves Act null.
                if (reader.MoveToAttribute("doc_status"))
                {
                    var forwardDocument6 = @object.ForwardDoc;
                    if (forwardDocument6 == null)
                    {
                        forwardDocument6 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument6;
                    }
                    var value = reader.Value;
                    string status = value;
                    forwardDocument6.Status = status;
                }
                // doc_ident is copied verbatim into ForwardDoc.Ident, with no trimming or
                // validation.
                if (reader.MoveToAttribute("doc_ident"))
                {
                    var forwardDocument7 = @object.ForwardDoc;
                    if (forwardDocument7 == null)
                    {
                        forwardDocument7 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument7;
                    }
                    var value = reader.Value;
                    string ident = value;
                    forwardDocument7.Ident = ident;
                }
                // Like act_date, doc_date is stored as unparsed text, but in ForwardDoc.Date
                // rather than in Act.Date.
                if (reader.MoveToAttribute("doc_date"))
                {
                    var forwardDocument8 = @object.ForwardDoc;
                    if (forwardDocument8 == null)
                    {
                        forwardDocument8 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument8;
                    }
                    var value = reader.Value;
                    string date = value;
                    forwardDocument8.Date = date;
                }
                if (reader.MoveToAttribute("doc_num"))
                {
                    var forwardDocument9 = @object.ForwardDoc;
                    if (forwardDocument9 == null)
                    {
                        forwardDocument9 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument9;
                    }
                    var value = reader.Value;
                    string number = value;
                    forwardDocument9.Number = number;
                }
                // Moves the reader from the last matched attribute back to the element node. The
                // caller then continues from the element, and NodeType and LocalName describe the
                // element again rather than an attribute.
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Парсинг раздела "REVIEWED".
        /// </summary>
        /// <param name="reader">Считыватель XML-данных.</param>
        /// <param name="object">Вагон.</param>
        private void ParseReviewedSection(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            // Finds REVIEWED elements by reading forward and passes each one to ParseReviewed on
            // this same instance, together with the same wagon.
            SgrSerializer xmlSerializer0 = this;
            // The loop ends only when Read returns false at the end of the input, since there is
            // no depth or end-tag check. Every REVIEWED element after the current position is
            // parsed, at any nesting level and even beyond the element the caller started in, and
            // the reader finishes at the end of the stream. The match uses LocalName, so a
            // namespace prefix is ignored. String Equals is ordinal and case-sensitive, so
            // "reviewed" would not match.
            while (reader.Read())
                if (reader.NodeType == System.Xml.XmlNodeType.Element
                    && "REVIEWED".Equals(reader.LocalName))
                    xmlSerializer0.ParseReviewed(reader, @object);
        }

        /// <summary>
        /// Парсинг узла "REVIEWED".
        /// </summary>
        /// <param name="reader">Считыватель XML-данных.</param>
        /// <param name="object">Вагон.</param>
        private void ParseReviewed(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            // Copies the attributes of one REVIEWED element into ForwardDoc.Reviewed. Every call
            // writes into the same Reviewed object. If the input holds two REVIEWED elements, the
            // second overwrites each attribute it shares with the first, while attributes found
            // only in the first survive: a first element with city and house, followed by one with
            // city only, leaves the second city and the first house.
            if (reader.HasAttributes)
            {
                if (reader.MoveToAttribute("delivery_date"))
                {
                    // This is the same get-or-create chain as in ParseHeader, ending one level
                    // below ForwardDoc at Reviewed. A REVIEWED element with attributes therefore
                    // creates ForwardDoc too, even when the header did not.
                    var forwardDocument = @object.ForwardDoc;
                    if (forwardDocument == null)
                    {
                        forwardDocument = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument;
                    }
                    var reviewed = forwardDocument.Reviewed;
                    if (reviewed == null)
                    {
                        reviewed = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument.Reviewed = reviewed;
                    }
                    // The delivery date is stored as a raw string with no format check, like every
                    // date in this parser.
                    var value = reader.Value;
                    string deliveryDate = value;
                    reviewed.DeliveryDate = deliveryDate;
                }
                if (reader.MoveToAttribute("arrival_date"))
                {
                    var forwardDocument0 = @object.ForwardDoc;
                    if (forwardDocument0 == null)
                    {
                        forwardDocument0 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument0;
                    }
                    var reviewed0 = forwardDocument0.Reviewed;
                    if (reviewed0 == null)
                    {
                        reviewed0 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument0.Reviewed = reviewed0;
                    }
                    var value = reader.Value;
                    string arrivalDate = value;
                    reviewed0.ArrivalDate = arrivalDate;
                }
                // The enotification value is copied as text into ENotification. Nothing here
                // interprets it as a flag or a number.
                if (reader.MoveToAttribute("enotification"))
                {
                    var forwardDocument1 = @object.ForwardDoc;
                    if (forwardDocument1 == null)
                    {
                        forwardDocument1 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument1;
                    }
                    var reviewed1 = forwardDocument1.Reviewed;
                    if (reviewed1 == null)
                    {
                        reviewed1 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument1.Reviewed = reviewed1;
                    }
                    var value = reader.Value;
                    string eNotification = value;
                    reviewed1.ENotification = eNotification;
                }
                // uncredit_date and uncredit_cashier fill separate properties, so either may be
                // set without the other.
                if (reader.MoveToAttribute("uncredit_date"))
                {
                    var forwardDocument2 = @object.ForwardDoc;
                    if (forwardDocument2 == null)
                    {
                        forwardDocument2 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument2;
                    }
                    var reviewed2 = forwardDocument2.Reviewed;
                    if (reviewed2 == null)
                    {
                        reviewed2 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument2.Reviewed = reviewed2;
                    }
                    var value = reader.Value;
                    string uncreditDate = value;
                    reviewed2.UncreditDate = uncreditDate;
                }
                if (reader.MoveToAttribute("uncredit_cashier"))
                {
                    var forwardDocument3 = @object.ForwardDoc;
                    if (forwardDocument3 == null)
                    {
                        forwardDocument3 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument3;
                    }
                    var reviewed3 = forwardDocument3.Reviewed;
                    if (reviewed3 == null)
                    {
                        reviewed3 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument3.Reviewed = reviewed3;
                    }
                    var value = reader.Value;
                    string uncreditCashier = value;
                    reviewed3.UncreditCashier = uncreditCashier;
                }
                // The signing date and the signer are independent strings. Neither is required for
                // the other to be stored.
                if (reader.MoveToAttribute("date_sign"))
                {
                    var forwardDocument4 = @object.ForwardDoc;
                    if (forwardDocument4 == null)
                    {
                        forwardDocument4 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument4;
                    }
                    var reviewed4 = forwardDocument4.Reviewed;
                    if (reviewed4 == null)
                    {
                        reviewed4 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument4.Reviewed = reviewed4;
                    }
                    var value = reader.Value;
                    string dateSign = value;
                    reviewed4.DateSign = dateSign;
                }
                if (reader.MoveToAttribute("signer"))
                {
                    var forwardDocument5 = @object.ForwardDoc;
                    if (forwardDocument5 == null)
                    {
                        forwardDocument5 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument5;
                    }
                    var reviewed5 = forwardDocument5.Reviewed;
                    if (reviewed5 == null)
                    {
                        reviewed5 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument5.Reviewed = reviewed5;
                    }
                    var value = reader.Value;
                    string signer = value;
                    reviewed5.Signer = signer;
                }
                // The attribute is named apartam while the property is Appartment, so a search for
                // one name will not find the other end of this mapping.
                if (reader.MoveToAttribute("apartam"))
                {
                    var forwardDocument6 = @object.ForwardDoc;
                    if (forwardDocument6 == null)
                    {
                        forwardDocument6 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument6;
                    }
                    var reviewed6 = forwardDocument6.Reviewed;
                    if (reviewed6 == null)
                    {
                        reviewed6 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument6.Reviewed = reviewed6;
                    }
                    var value = reader.Value;
                    string appartment = value;
                    reviewed6.Appartment = appartment;
                }
                // house, street and city are stored as three separate strings on Reviewed. They
                // are not combined or validated together.
                if (reader.MoveToAttribute("house"))
                {
                    var forwardDocument7 = @object.ForwardDoc;
                    if (forwardDocument7 == null)
                    {
                        forwardDocument7 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument7;
                    }
                    var reviewed7 = forwardDocument7.Reviewed;
                    if (reviewed7 == null)
                    {
                        reviewed7 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument7.Reviewed = reviewed7;
                    }
                    var value = reader.Value;
                    string house = value;
                    reviewed7.House = house;
                }
                if (reader.MoveToAttribute("street"))
                {
                    var forwardDocument8 = @object.ForwardDoc;
                    if (forwardDocument8 == null)
                    {
                        forwardDocument8 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument8;
                    }
                    var reviewed8 = forwardDocument8.Reviewed;
                    if (reviewed8 == null)
                    {
                        reviewed8 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument8.Reviewed = reviewed8;
                    }
                    var value = reader.Value;
                    string street = value;
                    reviewed8.Street = street;
                }
                if (reader.MoveToAttribute("city"))
                {
                    var forwardDocument9 = @object.ForwardDoc;
                    if (forwardDocument9 == null)
                    {
                        forwardDocument9 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument9;
                    }
                    var reviewed9 = forwardDocument9.Reviewed;
                    if (reviewed9 == null)
                    {
                        reviewed9 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument9.Reviewed = reviewed9;
                    }
                    var value = reader.Value;
                    string city = value;
                    reviewed9.City = city;
                }
                // The passport number stays a string, so leading zeros and any spacing in the
                // attribute are kept as written.
                if (reader.MoveToAttribute("passp_num"))
                {
                    var forwardDocument10 = @object.ForwardDoc;
                    if (forwardDocument10 == null)
                    {
                        forwardDocument10 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument10;
                    }
                    var reviewed10 = forwardDocument10.Reviewed;
                    if (reviewed10 == null)
                    {
                        reviewed10 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument10.Reviewed = reviewed10;
                    }
                    var value = reader.Value;
                    string passportNumber = value;
                    reviewed10.PassportNumber = passportNumber;
                }
                // passp_ser maps to the property PassportSeria and, like the number, is stored
                // unparsed.
                if (reader.MoveToAttribute("passp_ser"))
                {
                    var forwardDocument11 = @object.ForwardDoc;
                    if (forwardDocument11 == null)
                    {
                        forwardDocument11 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument11;
                    }
                    var reviewed11 = forwardDocument11.Reviewed;
                    if (reviewed11 == null)
                    {
                        reviewed11 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument11.Reviewed = reviewed11;
                    }
                    var value = reader.Value;
                    string passportSeria = value;
                    reviewed11.PassportSeria = passportSeria;
                }
                // The three warrant attributes (date, number and type) fill separate properties of
                // the same Reviewed, and none depends on the others.
                if (reader.MoveToAttribute("warrant_date"))
                {
                    var forwardDocument12 = @object.ForwardDoc;
                    if (forwardDocument12 == null)
                    {
                        forwardDocument12 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument12;
                    }
                    var reviewed12 = forwardDocument12.Reviewed;
                    if (reviewed12 == null)
                    {
                        reviewed12 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument12.Reviewed = reviewed12;
                    }
                    var value = reader.Value;
                    string warrantDate = value;
                    reviewed12.WarrantDate = warrantDate;
                }
                if (reader.MoveToAttribute("warrant_num"))
                {
                    var forwardDocument13 = @object.ForwardDoc;
                    if (forwardDocument13 == null)
                    {
                        forwardDocument13 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument13;
                    }
                    var reviewed13 = forwardDocument13.Reviewed;
                    if (reviewed13 == null)
                    {
                        reviewed13 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument13.Reviewed = reviewed13;
                    }
                    var value = reader.Value;
                    string warrantNumber = value;
                    reviewed13.WarrantNumber = warrantNumber;
                }
                if (reader.MoveToAttribute("warrant_type"))
                {
                    var forwardDocument14 = @object.ForwardDoc;
                    if (forwardDocument14 == null)
                    {
                        forwardDocument14 = new LordaLia.WebOffice.Dom.ForwardDoc();
                        @object.ForwardDoc = forwardDocument14;
                    }
                    var reviewed14 = forwardDocument14.Reviewed;
                    if (reviewed14 == null)
                    {
                        reviewed14 = new LordaLia.WebOffice.Dom.Reviewed();
                        forwardDocument14.Reviewed = reviewed14;
                    }
                    var value = reader.Value;
                    string warrantType = value;
                    reviewed14.WarrantType = warrantType;
                }
                // Puts the reader back on the REVIEWED element, so the next Read in
                // ParseReviewedSection moves on from the element rather than from one of its
                // attributes.
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Парсинг общих сведений о вагоне.
        /// </summary>
        /// <param name="reader">Считыватель XML-данных.</param>
        /// <param name="object">Вагон.</param>
        private void ParseWagonInfo(System.Xml.XmlReader reader, LordaLia.WebOffice.Dom.Wagon @object)
        {
            // Copies the wagon's rolling-stock, ownership and station attributes into Reload and
            // the objects below it, then returns the reader to the element. This method never
            // touches ForwardDoc. When the element has no attributes, it changes nothing.
            if (reader.HasAttributes)
            {
                // rod builds the deepest chain here, Reload, then RollingStock, then
                // RollingStockInfo, creating each missing link before it sets Code.
                if (reader.MoveToAttribute("rod"))
                {
                    var reload = @object.Reload;
                    if (reload == null)
                    {
                        reload = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload;
                    }
                    var rollingStock = reload.RollingStock;
                    if (rollingStock == null)
                    {
                        rollingStock = new LordaLia.WebOffice.Dom.RollingStock();
                        reload.RollingStock = rollingStock;
                    }
                    var rollingStockInfo = rollingStock.RollingStockInfo;
                    if (rollingStockInfo == null)
                    {
                        rollingStockInfo = new LordaLia.WebOffice.Dom.Nsi.RollingStockInfo();
                        rollingStock.RollingStockInfo = rollingStockInfo;
                    }
                    var value = reader.Value;
                    string code = value;
                    rollingStockInfo.Code = code;
                }
                // property reuses the RollingStock that rod may have created, but puts its code on
                // a separate OwnerKindInfo object.
                if (reader.MoveToAttribute("property"))
                {
                    var reload0 = @object.Reload;
                    if (reload0 == null)
                    {
                        reload0 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload0;
                    }
                    var rollingStock0 = reload0.RollingStock;
                    if (rollingStock0 == null)
                    {
                        rollingStock0 = new LordaLia.WebOffice.Dom.RollingStock();
                        reload0.RollingStock = rollingStock0;
                    }
                    // OwnerKindInfo is created only when property is present, so a wagon without
                    // that attribute keeps it null even when RollingStock exists.
                    var ownerKindInfo = rollingStock0.OwnerKindInfo;
                    if (ownerKindInfo == null)
                    {
                        ownerKindInfo = new LordaLia.WebOffice.Dom.Nsi.OwnerKindInfo();
                        rollingStock0.OwnerKindInfo = ownerKindInfo;
                    }
                    var value = reader.Value;
                    string code = value;
                    ownerKindInfo.Code = code;
                }
                // tare is one of three attributes here converted to a number; the other wagon
                // values stay strings.
                if (reader.MoveToAttribute("tare"))
                {
                    var reload1 = @object.Reload;
                    if (reload1 == null)
                    {
                        reload1 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload1;
                    }
                    var rollingStock1 = reload1.RollingStock;
                    if (rollingStock1 == null)
                    {
                        rollingStock1 = new LordaLia.WebOffice.Dom.RollingStock();
                        reload1.RollingStock = rollingStock1;
                    }
                    var value = reader.Value;
                    // nullable starts as null, and only a successful parse replaces it. Whatever
                    // it holds at the end is assigned, so a failed parse writes null over any
                    // earlier EmptyWeight.
                    uint? emptyWeight;
                    uint @value0;
                    uint? nullable;
                    nullable = default(uint?);
                    // uint.TryParse without a style or culture uses integer style and the current
                    // culture. "23" and " 23 " both give 23, while "23.5", "-1" and "4294967296"
                    // fail and leave nullable null.
                    if (value != null && uint.TryParse(value, out @value0))
                        nullable = new uint?(@value0);
                    emptyWeight = nullable;
                    rollingStock1.EmptyWeight = emptyWeight;
                }
                if (reader.MoveToAttribute("max_weight"))
                {
                    var reload2 = @object.Reload;
                    if (reload2 == null)
                    {
                        reload2 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload2;
                    }
                    var rollingStock2 = reload2.RollingStock;
                    if (rollingStock2 == null)
                    {
                        rollingStock2 = new LordaLia.WebOffice.Dom.RollingStock();
                        reload2.RollingStock = rollingStock2;
                    }
                    // max_weight goes to RollingStock.CarryingCapacity as a nullable decimal,
                    // parsed below.
                    var value = reader.Value;
                    decimal? carryingCapacity;
                    decimal @value1;
                    decimal? nullable;
                    nullable = default(decimal?);
                    // Currency style with the invariant culture accepts a decimal point, comma
                    // group separators, a sign or parentheses, and surrounding spaces, independent
                    // of the machine's culture. "1,234.5" gives 1234.5 and "(70)" gives -70. Group
                    // separators are not checked for position, so "65,5" parses as 655, not 65.5.
                    // An unparsable value stores null.
                    if (value != null && decimal.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out @value1))
                        nullable = new decimal?(@value1);
                    carryingCapacity = nullable;
                    rollingStock2.CarryingCapacity = carryingCapacity;
                }
                // rw_smgs_owner sets the code on Reload.RailwaySmgs, an object separate from the
                // RailwayAdministration filled by rw_owner.
                if (reader.MoveToAttribute("rw_smgs_owner"))
                {
                    var reload3 = @object.Reload;
                    if (reload3 == null)
                    {
                        reload3 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload3;
                    }
                    var railwaySmgs = reload3.RailwaySmgs;
                    if (railwaySmgs == null)
                    {
                        railwaySmgs = new LordaLia.WebOffice.Dom.Nsi.RailwaySmgs();
                        reload3.RailwaySmgs = railwaySmgs;
                    }
                    var value = reader.Value;
                    string code = value;
                    railwaySmgs.Code = code;
                }
                // This RailwayAdministration hangs off Reload. It is not the one ParseHeader
                // places under Act.Station, so the two codes never share an object.
                if (reader.MoveToAttribute("rw_owner"))
                {
                    var reload4 = @object.Reload;
                    if (reload4 == null)
                    {
                        reload4 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload4;
                    }
                    var railwayAdministration = reload4.RailwayAdministration;
                    if (railwayAdministration == null)
                    {
                        railwayAdministration = new LordaLia.WebOffice.Dom.Nsi.RailwayAdministration();
                        reload4.RailwayAdministration = railwayAdministration;
                    }
                    var value = reader.Value;
                    string code = value;
                    railwayAdministration.Code = code;
                }
                // The owning company's name and code are plain strings set directly on Reload,
                // with no intermediate object.
                if (reader.MoveToAttribute("name_firm_owner"))
                {
                    var reload5 = @object.Reload;
                    if (reload5 == null)
                    {
                        reload5 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload5;
                    }
                    var value = reader.Value;
                    string ownerCompanyName = value;
                    reload5.OwnerCompanyName = ownerCompanyName;
                }
                if (reader.MoveToAttribute("code_firm_owner"))
                {
                    var reload6 = @object.Reload;
                    if (reload6 == null)
                    {
                        reload6 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload6;
                    }
                    var value = reader.Value;
                    string ownerCompanyCode = value;
                    reload6.OwnerCompanyCode = ownerCompanyCode;
                }
                // stn sets EsrCode on Reload.Station, a Station separate from the one act_emr
                // fills under the act in ParseHeader.
                if (reader.MoveToAttribute("stn"))
                {
                    var reload7 = @object.Reload;
                    if (reload7 == null)
                    {
                        reload7 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload7;
                    }
                    var station = reload7.Station;
                    if (station == null)
                    {
                        station = new LordaLia.WebOffice.Dom.Nsi.Station();
                        reload7.Station = station;
                    }
                    var value = reader.Value;
                    string esrCode = value;
                    station.EsrCode = esrCode;
                }
                // use_as stores its code on a lazily created UseAsKindInfo under Reload. The code
                // is not looked up or checked here.
                if (reader.MoveToAttribute("use_as"))
                {
                    var reload8 = @object.Reload;
                    if (reload8 == null)
                    {
                        reload8 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload8;
                    }
                    var useAsKindInfo = reload8.UseAsKindInfo;
                    if (useAsKindInfo == null)
                    {
                        useAsKindInfo = new LordaLia.WebOffice.Dom.Nsi.UseAsKindInfo();
                        reload8.UseAsKindInfo = useAsKindInfo;
                    }
                    var value = reader.Value;
                    string code = value;
                    useAsKindInfo.Code = code;
                }
                // Unlike tare and max_weight, rw_weight is kept as text, so a non-numeric value is
                // stored as it is instead of becoming null.
                if (reader.MoveToAttribute("rw_weight"))
                {
                    var reload9 = @object.Reload;
                    if (reload9 == null)
                    {
                        reload9 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload9;
                    }
                    var value = reader.Value;
                    string weight = value;
                    reload9.Weight = weight;
                }
                // tech_norm uses the same Currency-style invariant parse as max_weight, so the
                // same inputs give the same results, and a failed parse sets TechnicalNorm to
                // null.
                if (reader.MoveToAttribute("tech_norm"))
                {
                    var reload10 = @object.Reload;
                    if (reload10 == null)
                    {
                        reload10 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload10;
                    }
                    var value = reader.Value;
                    decimal? technicalNorm;
                    decimal @value2;
                    decimal? nullable;
                    nullable = default(decimal?);
                    if (value != null && decimal.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out @value2))
                        nullable = new decimal?(@value2);
                    technicalNorm = nullable;
                    reload10.TechnicalNorm = technicalNorm;
                }
                // The axle count is stored as a string, with no integer conversion or range check.
                if (reader.MoveToAttribute("axis"))
                {
                    var reload11 = @object.Reload;
                    if (reload11 == null)
                    {
                        reload11 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload11;
                    }
                    var value = reader.Value;
                    string axesCount = value;
                    reload11.AxesCount = axesCount;
                }
                // wagon_num is stored as written, so leading zeros in the wagon number are
                // preserved.
                if (reader.MoveToAttribute("wagon_num"))
                {
                    var reload12 = @object.Reload;
                    if (reload12 == null)
                    {
                        reload12 = new LordaLia.WebOffice.Dom.Reload();
                        @object.Reload = reload12;
                    }
                    var value = reader.Value;
                    string wagonNumber = value;
                    reload12.WagonNumber = wagonNumber;
                }
                // Returns the reader from the last matched attribute to the element node, keeping
                // the same contract that ParseHeader and ParseReviewed keep for their callers.
                reader.MoveToElement();
            }
        }
    }
}
