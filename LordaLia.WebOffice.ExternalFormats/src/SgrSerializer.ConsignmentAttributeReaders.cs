/*
 * Copies the attributes of the current XML element into a ConsignmentDocumentData. Most attributes
 * land on the Consignment held in its Content, while treatment, rel, status, sign_mode and ident
 * go onto the document object itself. The single method looks up each known attribute by name, so
 * the order of attributes in the XML does not matter and unknown attributes are ignored. Nested
 * objects such as the Consignment, InternalCustomsDeclaration, Warrant, BeforeReissuanceInfo and
 * ReaddressationInfo are created on first need and then reused, so several attributes can fill one
 * shared object and nothing is created for absent attributes. Values are stored as text, except
 * for a few that are parsed into uint, bool, int, a Treatment value or a state name. The method
 * ends by returning the reader to the element node, so the caller can go on to read the element's
 * content.
 */
using System;
using System.Xml;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.ExternalFormats
{
    public partial class SgrSerializer
    {
        private void ReadAttributesOfCONSIGNMENT(XmlReader reader, ConsignmentDocumentData @object)
        {
            // When the element has no attributes, the reader is never moved off the element. That
            // is why the closing MoveToElement sits inside this block rather than after it.
            if (reader.HasAttributes)
            {
                // Declared once for the whole method but reloaded from @object.Content in every
                // branch that uses it, so each branch works even when it is the first attribute
                // found. For example, an element carrying only num creates the Consignment inside
                // the num branch.
                Consignment _content;
                // MoveToAttribute matches the name exactly and case-sensitively. When found, it
                // makes that attribute the current node, so reader.Value below reads that
                // attribute's value. When the attribute is absent, the position is unchanged and
                // the branch is skipped. customs_reg_date fills the declaration's
                // RegistrationDate, which is separate from the Consignment's own RegistrationDate
                // set from registration_date.
                if(reader.MoveToAttribute("customs_reg_date"))
                {
                    // Get-or-create: a Consignment is made and attached only when none exists, so
                    // the first present attribute creates it and every later branch reuses that
                    // same instance.
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
                    // The same get-or-create for the InternalCustomsDeclaration held in ICD.
                    // customs_reg_date, vmd_num, vmd_year and vmd_customs_num all share it, and
                    // whichever of them is checked first and present creates it.
                    InternalCustomsDeclaration _icd = _content.ICD;
                    if( _icd == null )
                    {
                        _icd = new InternalCustomsDeclaration();
                        _content.ICD = _icd;
                    }
string XSD_RegistrationDate;
string _local;
            // Date and time attributes in this method are stored as the raw attribute text, with
            // no parsing or format check. An empty attribute gives an empty string, not null. The
            // string cast changes nothing.
            XSD_RegistrationDate = reader.Value;
            _local = (string)XSD_RegistrationDate;
                    _icd.RegistrationDate =_local;
                }
                // vmd_num, vmd_year and vmd_customs_num are each parsed into a nullable uint and
                // written onto the same declaration object.
                if(reader.MoveToAttribute("vmd_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
                    InternalCustomsDeclaration _icd = _content.ICD;
                    if( _icd == null )
                    {
                        _icd = new InternalCustomsDeclaration();
                        _content.ICD = _icd;
                    }
// Starts as null, so text that does not parse as a uint clears Number instead of leaving an
// earlier value in place.
Nullable<uint> _Number = null;
string XSD_Number;
uint _NumberTemp;
            XSD_Number = reader.Value;
            // TryParse with the default integer style accepts surrounding white space and an
            // optional sign. "123" gives 123 and " 42 " gives 42. "-5", "12.0", an empty string
            // and "4294967296" (one past uint.MaxValue) all fail and leave null.
            if(XSD_Number != null &&  UInt32.TryParse(XSD_Number, out _NumberTemp))
            { 
              _Number = (uint)_NumberTemp;
            }
            
                    // Assigned whether or not parsing succeeded, so a malformed number overwrites
                    // an earlier Number with null.
                    _icd.Number =_Number;
                }
                // Year is a uint like Number, and no range is checked beyond what uint allows, so
                // "0" or "99999" are stored as given.
                if(reader.MoveToAttribute("vmd_year"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
                    InternalCustomsDeclaration _icd = _content.ICD;
                    if( _icd == null )
                    {
                        _icd = new InternalCustomsDeclaration();
                        _content.ICD = _icd;
                    }
Nullable<uint> _Year = null;
string XSD_Year;
uint _YearTemp;
            XSD_Year = reader.Value;
            // Same parse as vmd_num: "7" becomes 7 and "seven" becomes null.
            if(XSD_Year != null &&  UInt32.TryParse(XSD_Year, out _YearTemp))
            { 
              _Year = (uint)_YearTemp;
            }
            
                    _icd.Year =_Year;
                }
                // CustomsCode follows the same uint rule. Leading zeros are dropped, so "0012" is
                // stored as 12, and a code containing letters gives null.
                if(reader.MoveToAttribute("vmd_customs_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
                    InternalCustomsDeclaration _icd = _content.ICD;
                    if( _icd == null )
                    {
                        _icd = new InternalCustomsDeclaration();
                        _content.ICD = _icd;
                    }
Nullable<uint> _CustomsCode = null;
string XSD_CustomsCode;
uint _CustomsCodeTemp;
            XSD_CustomsCode = reader.Value;
            if(XSD_CustomsCode != null &&  UInt32.TryParse(XSD_CustomsCode, out _CustomsCodeTemp))
            { 
              _CustomsCode = (uint)_CustomsCodeTemp;
            }
            
                    _icd.CustomsCode =_CustomsCode;
                }
                // From here on, most attributes target the Consignment directly and need no nested
                // object, so only the Content get-or-create runs before the copy.
                if(reader.MoveToAttribute("arrival_route_number"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_ArrivalRouteNumber;
string _local;
            XSD_ArrivalRouteNumber = reader.Value;
            _local = (string)XSD_ArrivalRouteNumber;
                    _content.ArrivalRouteNumber =_local;
                }
                // arrival_trans_kind and trans_kind look alike but fill different objects. This
                // one sets Code on the StationWorkKindInfo in ArrivalStationWorkKindInfo;
                // trans_kind sets Code on a SenderStationWorkKindInfo in StationWorkKindInfo.
                if(reader.MoveToAttribute("arrival_trans_kind"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // Created only when this attribute is present, so a document without it leaves
            // ArrivalStationWorkKindInfo as it was (null if it was never set).
            StationWorkKindInfo _ArrivalStationWorkKindInfo = _content.ArrivalStationWorkKindInfo;
            if( _ArrivalStationWorkKindInfo == null )
            {
                _ArrivalStationWorkKindInfo = new StationWorkKindInfo();
                _content.ArrivalStationWorkKindInfo = _ArrivalStationWorkKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _ArrivalStationWorkKindInfo.Code =_local;
                }
                // ArrivalBookNumber follows the same nullable uint rule as the declaration
                // numbers: unparsable or out-of-range text stores null.
                if(reader.MoveToAttribute("arrival_book"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
Nullable<uint> _ArrivalBookNumber = null;
string XSD_ArrivalBookNumber;
uint _ArrivalBookNumberTemp;
            XSD_ArrivalBookNumber = reader.Value;
            if(XSD_ArrivalBookNumber != null &&  UInt32.TryParse(XSD_ArrivalBookNumber, out _ArrivalBookNumberTemp))
            { 
              _ArrivalBookNumber = (uint)_ArrivalBookNumberTemp;
            }
            
                    _content.ArrivalBookNumber =_ArrivalBookNumber;
                }
                // message_time, portal_time, create_time, arrival_time, delivery_time, credit_time
                // and set_time each copy their text into a separate string property of the
                // Consignment. None of them is parsed, so their format is whatever the source
                // wrote.
                if(reader.MoveToAttribute("message_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_NotificationDateTime;
string _local;
            XSD_NotificationDateTime = reader.Value;
            _local = (string)XSD_NotificationDateTime;
                    _content.NotificationDateTime =_local;
                }
                if(reader.MoveToAttribute("portal_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_SendDateTime;
string _local;
            XSD_SendDateTime = reader.Value;
            _local = (string)XSD_SendDateTime;
                    _content.SendDateTime =_local;
                }
                if(reader.MoveToAttribute("create_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_CreatedDate;
string _local;
            XSD_CreatedDate = reader.Value;
            _local = (string)XSD_CreatedDate;
                    _content.CreatedDate =_local;
                }
                if(reader.MoveToAttribute("arrival_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RealDeliverDateTime;
string _local;
            XSD_RealDeliverDateTime = reader.Value;
            _local = (string)XSD_RealDeliverDateTime;
                    _content.RealDeliverDateTime =_local;
                }
                if(reader.MoveToAttribute("delivery_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DeliverDateTime;
string _local;
            XSD_DeliverDateTime = reader.Value;
            _local = (string)XSD_DeliverDateTime;
                    _content.DeliverDateTime =_local;
                }
                if(reader.MoveToAttribute("credit_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_UncrediationDate;
string _local;
            XSD_UncrediationDate = reader.Value;
            _local = (string)XSD_UncrediationDate;
                    _content.UncrediationDate =_local;
                }
                if(reader.MoveToAttribute("set_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_CargoAcceptDate;
string _local;
            XSD_CargoAcceptDate = reader.Value;
            _local = (string)XSD_CargoAcceptDate;
                    _content.CargoAcceptDate =_local;
                }
                // registration_date fills Consignment.RegistrationDate, which is distinct from the
                // declaration's RegistrationDate filled from customs_reg_date. Both may be
                // present, and neither affects the other.
                if(reader.MoveToAttribute("registration_date"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RegistrationDate;
string _local;
            XSD_RegistrationDate = reader.Value;
            _local = (string)XSD_RegistrationDate;
                    _content.RegistrationDate =_local;
                }
                // kod_marsh_grot sets only Code on a RouteInfo that is created on demand.
                if(reader.MoveToAttribute("kod_marsh_grot"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            RouteInfo _RouteInfo = _content.RouteInfo;
            if( _RouteInfo == null )
            {
                _RouteInfo = new RouteInfo();
                _content.RouteInfo = _RouteInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _RouteInfo.Code =_local;
                }
                // RouteDispersStation is one of three Station properties filled in this method,
                // alongside ReloadStation and MountStation. Each is its own instance, and only
                // EsrCode is set on it here.
                if(reader.MoveToAttribute("esr_rz_marsh_grot"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // An existing Station is kept along with any other fields it already holds; only
            // EsrCode is replaced.
            Station _RouteDispersStation = _content.RouteDispersStation;
            if( _RouteDispersStation == null )
            {
                _RouteDispersStation = new Station();
                _content.RouteDispersStation = _RouteDispersStation;
            }
string XSD_EsrCode;
string _local;
            XSD_EsrCode = reader.Value;
            _local = (string)XSD_EsrCode;
            _RouteDispersStation.EsrCode =_local;
                }
                // warrant_date and warrant_num both write into the Warrant held in WagonsWarrant.
                // The get-or-create in each branch makes the second branch reuse the instance made
                // by the first, so both values end up on one object. Creating a new Warrant
                // unconditionally in either branch would discard the other value.
                if(reader.MoveToAttribute("warrant_date"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            Warrant _WagonsWarrant = _content.WagonsWarrant;
            if( _WagonsWarrant == null )
            {
                _WagonsWarrant = new Warrant();
                _content.WagonsWarrant = _WagonsWarrant;
            }
string XSD_Date;
string _local;
            XSD_Date = reader.Value;
            _local = (string)XSD_Date;
            _WagonsWarrant.Date =_local;
                }
                if(reader.MoveToAttribute("warrant_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // Reuses the Warrant if warrant_date already created it. Number here is kept as text,
            // unlike the uint numbers of the declaration.
            Warrant _WagonsWarrant = _content.WagonsWarrant;
            if( _WagonsWarrant == null )
            {
                _WagonsWarrant = new Warrant();
                _content.WagonsWarrant = _WagonsWarrant;
            }
string XSD_Number;
string _local;
            XSD_Number = reader.Value;
            _local = (string)XSD_Number;
            _WagonsWarrant.Number =_local;
                }
                // The attribute name must match exactly as written, since MoveToAttribute compares
                // names ordinally. The note text is copied into CustomsNotesText unchanged.
                if(reader.MoveToAttribute("custome_note"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_CustomsNotesText;
string _local;
            XSD_CustomsNotesText = reader.Value;
            _local = (string)XSD_CustomsNotesText;
                    _content.CustomsNotesText =_local;
                }
                // rw_note goes into RailwayNotesText as plain text, independently of custome_note.
                if(reader.MoveToAttribute("rw_note"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RailwayNotesText;
string _local;
            XSD_RailwayNotesText = reader.Value;
            _local = (string)XSD_RailwayNotesText;
                    _content.RailwayNotesText =_local;
                }
                // category reaches two levels down. It gets or creates a LoadingStructure on the
                // Consignment, then an LSKindInfo inside it, and only then sets Code.
                if(reader.MoveToAttribute("category"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            LoadingStructure _LoadingStructure = _content.LoadingStructure;
            if( _LoadingStructure == null )
            {
                _LoadingStructure = new LoadingStructure();
                _content.LoadingStructure = _LoadingStructure;
            }
            // Looked up on the LoadingStructure, not on the Consignment. An existing
            // LoadingStructure therefore keeps its other fields and only gains an LSKindInfo if it
            // lacked one.
            LSKindInfo _LSKindInfo = _LoadingStructure.LSKindInfo;
            if( _LSKindInfo == null )
            {
                _LSKindInfo = new LSKindInfo();
                _LoadingStructure.LSKindInfo = _LSKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _LSKindInfo.Code =_local;
                }
                if(reader.MoveToAttribute("use_sender_warrant"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
// A three-state result: "0" gives false and "1" gives true. Anything else, such as "true", "yes"
// or an empty string, gives null, and that null then overwrites BySenderWarrant.
Nullable<bool> _BySenderWarrant = null;
string XSD_BySenderWarrant;
            XSD_BySenderWarrant = reader.Value;
            if(XSD_BySenderWarrant != null)
            {
                if("0".Equals(XSD_BySenderWarrant))
                {
                    _BySenderWarrant = false;
                }
                else if("1".Equals(XSD_BySenderWarrant))
                {
                    _BySenderWarrant = true;
                }
            }
                    _content.BySenderWarrant =_BySenderWarrant;
                }
                if(reader.MoveToAttribute("use_reserved_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // The TransitWaybill in TW is created only by this attribute in this method, and only
            // UseReservedNum is set on it.
            TransitWaybill _TW = _content.TW;
            if( _TW == null )
            {
                _TW = new TransitWaybill();
                _content.TW = _TW;
            }
// Unlike the nullable flags, this is a plain bool that defaults to false. "1" gives true, and
// every other value gives false, whether it is "0" or not. An unrecognised value therefore cannot
// be told apart from an explicit "0" once stored.
bool XSD_UseReservedNum = false;
string val;
            val = reader.Value;
            if("0".Equals(val))
            {
              XSD_UseReservedNum = false;
            }
            else if("1".Equals(val))
            {
              XSD_UseReservedNum = true;
            }
            // Always assigns a definite value, so a present use_reserved_num attribute replaces
            // any earlier UseReservedNum.
            _TW.UseReservedNum =XSD_UseReservedNum;
                }
                // recons_time and finish_time are plain text copies onto the Consignment. The
                // before-recons attributes that follow go into a separate object instead.
                if(reader.MoveToAttribute("recons_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_ReissuanceDateTime;
string _local;
            XSD_ReissuanceDateTime = reader.Value;
            _local = (string)XSD_ReissuanceDateTime;
                    _content.ReissuanceDateTime =_local;
                }
                if(reader.MoveToAttribute("finish_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_FinishDateTime;
string _local;
            XSD_FinishDateTime = reader.Value;
            _local = (string)XSD_FinishDateTime;
                    _content.FinishDateTime =_local;
                }
                // set_time_before_recons, ser_before_recons and num_before_recons share one
                // BeforeReissuanceInfo through the same get-or-create, so their DocumentDate,
                // DocumentSeries and DocumentNumber land together. These are separate from the
                // Consignment's own DocumentSeries and DocumentNumber, which are set from seria
                // and num.
                if(reader.MoveToAttribute("set_time_before_recons"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            BeforeReissuanceInfo _BeforeReissuanceInfo = _content.BeforeReissuanceInfo;
            if( _BeforeReissuanceInfo == null )
            {
                _BeforeReissuanceInfo = new BeforeReissuanceInfo();
                _content.BeforeReissuanceInfo = _BeforeReissuanceInfo;
            }
string XSD_DocumentDate;
string _local;
            XSD_DocumentDate = reader.Value;
            _local = (string)XSD_DocumentDate;
            _BeforeReissuanceInfo.DocumentDate =_local;
                }
                if(reader.MoveToAttribute("ser_before_recons"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // Picks up the BeforeReissuanceInfo created by set_time_before_recons when that
            // attribute was present; otherwise this branch creates it.
            BeforeReissuanceInfo _BeforeReissuanceInfo = _content.BeforeReissuanceInfo;
            if( _BeforeReissuanceInfo == null )
            {
                _BeforeReissuanceInfo = new BeforeReissuanceInfo();
                _content.BeforeReissuanceInfo = _BeforeReissuanceInfo;
            }
string XSD_DocumentSeries;
string _local;
            XSD_DocumentSeries = reader.Value;
            _local = (string)XSD_DocumentSeries;
            _BeforeReissuanceInfo.DocumentSeries =_local;
                }
                if(reader.MoveToAttribute("num_before_recons"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            BeforeReissuanceInfo _BeforeReissuanceInfo = _content.BeforeReissuanceInfo;
            if( _BeforeReissuanceInfo == null )
            {
                _BeforeReissuanceInfo = new BeforeReissuanceInfo();
                _content.BeforeReissuanceInfo = _BeforeReissuanceInfo;
            }
string XSD_DocumentNumber;
string _local;
            XSD_DocumentNumber = reader.Value;
            _local = (string)XSD_DocumentNumber;
            _BeforeReissuanceInfo.DocumentNumber =_local;
                }
                // set_time_old, seria_old and num_old likewise share one ReaddressationInfo,
                // filling ReaddressationDateTime, DocumentSeries and DocumentNumber. If only
                // num_old is present, the object is created with just DocumentNumber set.
                if(reader.MoveToAttribute("set_time_old"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            ReaddressationInfo _ReaddressationInfo = _content.ReaddressationInfo;
            if( _ReaddressationInfo == null )
            {
                _ReaddressationInfo = new ReaddressationInfo();
                _content.ReaddressationInfo = _ReaddressationInfo;
            }
string XSD_ReaddressationDateTime;
string _local;
            XSD_ReaddressationDateTime = reader.Value;
            _local = (string)XSD_ReaddressationDateTime;
            _ReaddressationInfo.ReaddressationDateTime =_local;
                }
                if(reader.MoveToAttribute("seria_old"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // Reuses the ReaddressationInfo from set_time_old if one exists, so the series joins
            // the date on the same object.
            ReaddressationInfo _ReaddressationInfo = _content.ReaddressationInfo;
            if( _ReaddressationInfo == null )
            {
                _ReaddressationInfo = new ReaddressationInfo();
                _content.ReaddressationInfo = _ReaddressationInfo;
            }
string XSD_DocumentSeries;
string _local;
            XSD_DocumentSeries = reader.Value;
            _local = (string)XSD_DocumentSeries;
            _ReaddressationInfo.DocumentSeries =_local;
                }
                if(reader.MoveToAttribute("num_old"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            ReaddressationInfo _ReaddressationInfo = _content.ReaddressationInfo;
            if( _ReaddressationInfo == null )
            {
                _ReaddressationInfo = new ReaddressationInfo();
                _content.ReaddressationInfo = _ReaddressationInfo;
            }
string XSD_DocumentNumber;
string _local;
            XSD_DocumentNumber = reader.Value;
            _local = (string)XSD_DocumentNumber;
            _ReaddressationInfo.DocumentNumber =_local;
                }
                // reload_time is text on the Consignment, while reload_stn goes to the
                // ReloadStation object below. The two are independent, and either may appear
                // alone.
                if(reader.MoveToAttribute("reload_time"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_ReloadTime;
string _local;
            XSD_ReloadTime = reader.Value;
            _local = (string)XSD_ReloadTime;
                    _content.ReloadTime =_local;
                }
                if(reader.MoveToAttribute("reload_stn"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // ReloadStation gets its own Station instance, created only when reload_stn is
            // present.
            Station _ReloadStation = _content.ReloadStation;
            if( _ReloadStation == null )
            {
                _ReloadStation = new Station();
                _content.ReloadStation = _ReloadStation;
            }
string XSD_EsrCode;
string _local;
            XSD_EsrCode = reader.Value;
            _local = (string)XSD_EsrCode;
            _ReloadStation.EsrCode =_local;
                }
                // MountStation is never shared with ReloadStation or RouteDispersStation, even
                // when the same code is given for several of them.
                if(reader.MoveToAttribute("stn_mount"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            Station _MountStation = _content.MountStation;
            if( _MountStation == null )
            {
                _MountStation = new Station();
                _content.MountStation = _MountStation;
            }
string XSD_EsrCode;
string _local;
            XSD_EsrCode = reader.Value;
            _local = (string)XSD_EsrCode;
            _MountStation.EsrCode =_local;
                }
                // branch is stored in SenderTrackNumber. The property name differs from the
                // attribute name, so trace values by attribute name when following where they come
                // from.
                if(reader.MoveToAttribute("branch"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_SenderTrackNumber;
string _local;
            XSD_SenderTrackNumber = reader.Value;
            _local = (string)XSD_SenderTrackNumber;
                    _content.SenderTrackNumber =_local;
                }
                // gu3 sets Code on a Gu3ReportKindInfo that is created on demand.
                if(reader.MoveToAttribute("gu3"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            Gu3ReportKindInfo _Gu3ReportKindInfo = _content.Gu3ReportKindInfo;
            if( _Gu3ReportKindInfo == null )
            {
                _Gu3ReportKindInfo = new Gu3ReportKindInfo();
                _content.Gu3ReportKindInfo = _Gu3ReportKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _Gu3ReportKindInfo.Code =_local;
                }
                // The counts in this group, double_op_cnt and the uz_wags_cnt_* attributes, are
                // kept as text, not numbers. "3" stays "3", and a non-numeric value is stored
                // unchanged rather than rejected.
                if(reader.MoveToAttribute("double_op_cnt"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DoubleOperCount;
string _local;
            XSD_DoubleOperCount = reader.Value;
            _local = (string)XSD_DoubleOperCount;
                    _content.DoubleOperCount =_local;
                }
                if(reader.MoveToAttribute("uz_wags_cnt_by_uz"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_UZWagonsCountByUZ;
string _local;
            XSD_UZWagonsCountByUZ = reader.Value;
            _local = (string)XSD_UZWagonsCountByUZ;
                    _content.UZWagonsCountByUZ =_local;
                }
                if(reader.MoveToAttribute("uz_wags_cnt_by_sender"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_UZWagonsCountBySender;
string _local;
            XSD_UZWagonsCountBySender = reader.Value;
            _local = (string)XSD_UZWagonsCountBySender;
                    _content.UZWagonsCountBySender =_local;
                }
                // The uz_wags_rod_* and wags_sign_by_sender attributes are also stored as text,
                // each in its own property; the "by sender" values do not overwrite the "by UZ"
                // values.
                if(reader.MoveToAttribute("uz_wags_rod_by_uz"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_UZWagonsRodByUZ;
string _local;
            XSD_UZWagonsRodByUZ = reader.Value;
            _local = (string)XSD_UZWagonsRodByUZ;
                    _content.UZWagonsRodByUZ =_local;
                }
                if(reader.MoveToAttribute("uz_wags_rod_by_sender"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_UZWagonsRodBySender;
string _local;
            XSD_UZWagonsRodBySender = reader.Value;
            _local = (string)XSD_UZWagonsRodBySender;
                    _content.UZWagonsRodBySender =_local;
                }
                if(reader.MoveToAttribute("wags_sign_by_sender"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_WagonsSignBySender;
string _local;
            XSD_WagonsSignBySender = reader.Value;
            _local = (string)XSD_WagonsSignBySender;
                    _content.WagonsSignBySender =_local;
                }
                // expimp_contract is copied into ImporterExporterContractNumber as text.
                if(reader.MoveToAttribute("expimp_contract"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_ImporterExporterContractNumber;
string _local;
            XSD_ImporterExporterContractNumber = reader.Value;
            _local = (string)XSD_ImporterExporterContractNumber;
                    _content.ImporterExporterContractNumber =_local;
                }
                // disload sets Code on a LoadSignKindInfo that is created on demand.
                if(reader.MoveToAttribute("disload"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            LoadSignKindInfo _LoadSignKindInfo = _content.LoadSignKindInfo;
            if( _LoadSignKindInfo == null )
            {
                _LoadSignKindInfo = new LoadSignKindInfo();
                _content.LoadSignKindInfo = _LoadSignKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _LoadSignKindInfo.Code =_local;
                }
                // create_date, create_place_de and create_place map to DateOfContract,
                // GermanPlaceOfContract and PlaceOfContract. Each is an independent text copy.
                if(reader.MoveToAttribute("create_date"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DateOfContract;
string _local;
            XSD_DateOfContract = reader.Value;
            _local = (string)XSD_DateOfContract;
                    _content.DateOfContract =_local;
                }
                if(reader.MoveToAttribute("create_place_de"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_GermanPlaceOfContract;
string _local;
            XSD_GermanPlaceOfContract = reader.Value;
            _local = (string)XSD_GermanPlaceOfContract;
                    _content.GermanPlaceOfContract =_local;
                }
                if(reader.MoveToAttribute("create_place"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_PlaceOfContract;
string _local;
            XSD_PlaceOfContract = reader.Value;
            _local = (string)XSD_PlaceOfContract;
                    _content.PlaceOfContract =_local;
                }
                // trans_kind, speed, locom and trans_type each get or create their own kind-info
                // object and set only its Code. trans_kind targets a SenderStationWorkKindInfo,
                // not the StationWorkKindInfo type used for arrival_trans_kind.
                if(reader.MoveToAttribute("trans_kind"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            SenderStationWorkKindInfo _StationWorkKindInfo = _content.StationWorkKindInfo;
            if( _StationWorkKindInfo == null )
            {
                _StationWorkKindInfo = new SenderStationWorkKindInfo();
                _content.StationWorkKindInfo = _StationWorkKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _StationWorkKindInfo.Code =_local;
                }
                if(reader.MoveToAttribute("speed"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // The SpeedKindInfo is created only if missing, so any other fields it holds are kept.
            SpeedKindInfo _SpeedKindInfo = _content.SpeedKindInfo;
            if( _SpeedKindInfo == null )
            {
                _SpeedKindInfo = new SpeedKindInfo();
                _content.SpeedKindInfo = _SpeedKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _SpeedKindInfo.Code =_local;
                }
                if(reader.MoveToAttribute("locom"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // Same pattern for the LocomotiveKindInfo: get or create, then set Code from the raw
            // text.
            LocomotiveKindInfo _LocomotiveKindInfo = _content.LocomotiveKindInfo;
            if( _LocomotiveKindInfo == null )
            {
                _LocomotiveKindInfo = new LocomotiveKindInfo();
                _content.LocomotiveKindInfo = _LocomotiveKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _LocomotiveKindInfo.Code =_local;
                }
                if(reader.MoveToAttribute("trans_type"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            // The TransportationKindInfo gets its Code the same way; no check against a list of
            // codes is made here.
            TransportationKindInfo _TransportationKindInfo = _content.TransportationKindInfo;
            if( _TransportationKindInfo == null )
            {
                _TransportationKindInfo = new TransportationKindInfo();
                _content.TransportationKindInfo = _TransportationKindInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _TransportationKindInfo.Code =_local;
                }
                if(reader.MoveToAttribute("foreign_not_accept"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
// The same three-state rule as use_sender_warrant: "0" gives false, "1" gives true, and anything
// else gives null.
Nullable<bool> _ForeignNotAccept = null;
string XSD_ForeignNotAccept;
            XSD_ForeignNotAccept = reader.Value;
            if(XSD_ForeignNotAccept != null)
            {
                if("0".Equals(XSD_ForeignNotAccept))
                {
                    _ForeignNotAccept = false;
                }
                else if("1".Equals(XSD_ForeignNotAccept))
                {
                    _ForeignNotAccept = true;
                }
            }
                    _content.ForeignNotAccept =_ForeignNotAccept;
                }
                // doc_lang is stored in Language as given, with no check of its value.
                if(reader.MoveToAttribute("doc_lang"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_Language;
string _local;
            XSD_Language = reader.Value;
            _local = (string)XSD_Language;
                    _content.Language =_local;
                }
                // statement and adddoc are copied into SenderApplicationFormText and
                // SenderDocumentsText as text.
                if(reader.MoveToAttribute("statement"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_SenderApplicationFormText;
string _local;
            XSD_SenderApplicationFormText = reader.Value;
            _local = (string)XSD_SenderApplicationFormText;
                    _content.SenderApplicationFormText =_local;
                }
                if(reader.MoveToAttribute("adddoc"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_SenderDocumentsText;
string _local;
            XSD_SenderDocumentsText = reader.Value;
            _local = (string)XSD_SenderDocumentsText;
                    _content.SenderDocumentsText =_local;
                }
                // The remaining Consignment attributes, up to document_name, are straight text
                // copies. The only one that creates a nested object is docset_id.
                if(reader.MoveToAttribute("optional_note"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RailwayOptionalNotes;
string _local;
            XSD_RailwayOptionalNotes = reader.Value;
            _local = (string)XSD_RailwayOptionalNotes;
                    _content.RailwayOptionalNotes =_local;
                }
                if(reader.MoveToAttribute("park_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_SenderParkNumber;
string _local;
            XSD_SenderParkNumber = reader.Value;
            _local = (string)XSD_SenderParkNumber;
                    _content.SenderParkNumber =_local;
                }
                if(reader.MoveToAttribute("route_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RouteNumber;
string _local;
            XSD_RouteNumber = reader.Value;
            _local = (string)XSD_RouteNumber;
                    _content.RouteNumber =_local;
                }
                if(reader.MoveToAttribute("plan_date"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_PlanLoadDate;
string _local;
            XSD_PlanLoadDate = reader.Value;
            _local = (string)XSD_PlanLoadDate;
                    _content.PlanLoadDate =_local;
                }
                // rtt_edoc is stored in DispatchNumber as text.
                if(reader.MoveToAttribute("rtt_edoc"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DispatchNumber;
string _local;
            XSD_DispatchNumber = reader.Value;
            _local = (string)XSD_DispatchNumber;
                    _content.DispatchNumber =_local;
                }
                if(reader.MoveToAttribute("plan_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_PlanNumber;
string _local;
            XSD_PlanNumber = reader.Value;
            _local = (string)XSD_PlanNumber;
                    _content.PlanNumber =_local;
                }
                // frd_arrival_date, route_train_num and frd_num are text copies onto the
                // Consignment.
                if(reader.MoveToAttribute("frd_arrival_date"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_FrdArrivalDate;
string _local;
            XSD_FrdArrivalDate = reader.Value;
            _local = (string)XSD_FrdArrivalDate;
                    _content.FrdArrivalDate =_local;
                }
                if(reader.MoveToAttribute("route_train_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RouteTrainNum;
string _local;
            XSD_RouteTrainNum = reader.Value;
            _local = (string)XSD_RouteTrainNum;
                    _content.RouteTrainNum =_local;
                }
                if(reader.MoveToAttribute("frd_num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_FrdNum;
string _local;
            XSD_FrdNum = reader.Value;
            _local = (string)XSD_FrdNum;
                    _content.FrdNum =_local;
                }
                if(reader.MoveToAttribute("contract"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_RailwayContractNumber;
string _local;
            XSD_RailwayContractNumber = reader.Value;
            _local = (string)XSD_RailwayContractNumber;
                    _content.RailwayContractNumber =_local;
                }
                // docset_id sets Code on a BlankInfo that is created on demand.
                if(reader.MoveToAttribute("docset_id"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
            BlankInfo _BlankInfo = _content.BlankInfo;
            if( _BlankInfo == null )
            {
                _BlankInfo = new BlankInfo();
                _content.BlankInfo = _BlankInfo;
            }
string XSD_Code;
string _local;
            XSD_Code = reader.Value;
            _local = (string)XSD_Code;
            _BlankInfo.Code =_local;
                }
                // seria and num are the Consignment's own DocumentSeries and DocumentNumber. They
                // are separate from the *_old and *_before_recons pairs, which are stored in their
                // own objects.
                if(reader.MoveToAttribute("seria"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DocumentSeries;
string _local;
            XSD_DocumentSeries = reader.Value;
            _local = (string)XSD_DocumentSeries;
                    _content.DocumentSeries =_local;
                }
                if(reader.MoveToAttribute("num"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DocumentNumber;
string _local;
            XSD_DocumentNumber = reader.Value;
            _local = (string)XSD_DocumentNumber;
                    _content.DocumentNumber =_local;
                }
                // document_name is the last attribute that writes into Content.
                if(reader.MoveToAttribute("document_name"))
                {
                    _content = @object.Content;
                    if( _content == null)
                    {
                        _content = new Consignment();
                        @object.Content = _content;
                    }
string XSD_DocumentName;
string _local;
            XSD_DocumentName = reader.Value;
            _local = (string)XSD_DocumentName;
                    _content.DocumentName =_local;
                }
                // The last five attributes write to the ConsignmentDocumentData itself, not to
                // Content. A document carrying only these attributes leaves Content untouched
                // (still null if it was null).
                if(reader.MoveToAttribute("treatment"))
                {
// The mapping is the reverse of the "0"/"1" flags above: "1" gives Treatment.@new and "0" gives
// Treatment.edit. Any other value gives null, which overwrites an earlier Treatment.
Nullable<Treatment> _t = null;
string XSD_Treatment;
            XSD_Treatment = reader.Value;
            if(XSD_Treatment != null)
            {
                if("1".Equals(XSD_Treatment))
                {
                    _t = Treatment.@new;
                }
                else if("0".Equals(XSD_Treatment))
                {
                    _t = Treatment.edit;
                }
            }
                    @object.Treatment = _t;
                }
                if(reader.MoveToAttribute("rel"))
                {
string XSD_Revision;
int _local;
            XSD_Revision = reader.Value;
            // int.Parse has no fallback. "3" gives 3, but an empty string, "abc" or a value
            // outside the int range throws FormatException or OverflowException out of this
            // method. In that case the reader stays on the rel attribute, fields set by earlier
            // branches remain set, and status, sign_mode and ident are not read.
            _local = int.Parse(XSD_Revision);
                    // Assigned only after a successful parse, so when the parse throws, Revision
                    // keeps its previous value.
                    @object.Revision =_local;
                }
                if(reader.MoveToAttribute("status"))
                {
string XSD_StateName;
// Starts as null, so any code not in the chain below stores null in StateName and overwrites the
// previous state.
string XSD__StateName = null;
            XSD_StateName = reader.Value;
            // Codes are matched as exact strings, so "011" or " 11" match nothing and give null.
            // For example, "11" gives "RegisteredStateName", "-1" gives "DeletedStateName", and
            // "4" matches no branch and gives null. The order of the checks does not matter,
            // because each code appears once.
            if("54".Equals(XSD_StateName))
            {
              XSD__StateName = "RecReclaimingStateName";
            }
            else if("53".Equals(XSD_StateName))
            {
              XSD__StateName = "RecievedStateName";
            }
            else if("52".Equals(XSD_StateName))
            {
              XSD__StateName = "RecSendingStateName";
            }
            else if("51".Equals(XSD_StateName))
            {
              XSD__StateName = "RecDraftStateName";
            }
            else if("6".Equals(XSD_StateName))
            {
              XSD__StateName = "UncreditedStateName";
            }
            else if("5".Equals(XSD_StateName))
            {
              XSD__StateName = "DeliveredStateName";
            }
            else if("3".Equals(XSD_StateName))
            {
              XSD__StateName = "CanceledStateName";
            }
            else if("2".Equals(XSD_StateName))
            {
              XSD__StateName = "AcceptedStateName";
            }
            else if("12".Equals(XSD_StateName))
            {
              XSD__StateName = "ReclaimingStateName";
            }
            else if("11".Equals(XSD_StateName))
            {
              XSD__StateName = "RegisteredStateName";
            }
            else if("10".Equals(XSD_StateName))
            {
              XSD__StateName = "SendingStateName";
            }
            else if("0".Equals(XSD_StateName))
            {
              XSD__StateName = "DraftStateName";
            }
            else if("-1".Equals(XSD_StateName))
            {
              XSD__StateName = "DeletedStateName";
            }
            // StateName receives the resulting name string; the numeric code itself is not kept
            // anywhere.
            @object.StateName =XSD__StateName;
                }
                // sign_mode and ident are copied as text straight onto the document object, into
                // SignMode and OID.
                if(reader.MoveToAttribute("sign_mode"))
                {
string XSD_SignMode;
string _local;
            XSD_SignMode = reader.Value;
            _local = (string)XSD_SignMode;
                    @object.SignMode =_local;
                }
                if(reader.MoveToAttribute("ident"))
                {
string XSD_OID;
string _local;
            XSD_OID = reader.Value;
            _local = (string)XSD_OID;
                    @object.OID =_local;
                }
                // Moves from whichever attribute was matched last back to the owning element.
                // Without this, the caller would continue from an attribute node, and its next
                // read or content check would act on the wrong node. When no known attribute
                // matched, it simply leaves the reader on the element.
                reader.MoveToElement();
            }
        }
    }
}
