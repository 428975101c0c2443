// Stand-in for the maker's LordaLia.WebOffice.Dom: the consignment data model that
// 002's SgrSerializer fills and writes and 001/006 read. Plain classes with only the members
// the callers use.
using System.Collections.Generic;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Utils;

namespace LordaLia.WebOffice.Dom
{
    public class Act
    {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string Date { get; set; }
        public string Number { get; set; }
        public string NumPP { get; set; }
        public string OperDate { get; set; }
        public string Reason { get; set; }
        public string ResponsiblePerson { get; set; }
        public Station Station { get; set; }
        public ActType? Type { get; set; }
        public string WagonNumber { get; set; }
    }

    public enum ActType { NonCommercial = 0, Commercial = 1, ModelAct = 4, Arrival = 5 }

    public class Cargo
    {
        public string Ballast { get; set; }
        public uint? CalculationalWeigth { get; set; }
        public Danger Danger { get; set; }
        public string Density { get; set; }
        public string Density20Deg { get; set; }
        public string DevicesCount { get; set; }
        public EtsngInfo EtsngInfo { get; set; }
        public GngInfo GngInfo { get; set; }
        public bool? InPackets { get; set; }
        public string NhmCode { get; set; }
        public string NhmGermanName { get; set; }
        public string NhmRussianName { get; set; }
        public string Overage { get; set; }
        public string OverageSummary { get; set; }
        public string PacketCount { get; set; }
        public PackInfo PackInfo { get; set; }
        public uint? PlacesCount { get; set; }
        public string ScrapOwner { get; set; }
        public ScrapType ScrapType { get; set; }
        public string TankLevel { get; set; }
        public string Temperature { get; set; }
        public string WaterLevel { get; set; }
        public uint? Weight { get; set; }
    }

    public class Carrier
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class CarrierSmgs
    {
        public Station EndStation { get; set; }
        public CarrierSmgsInfo Info { get; set; }
        public Station StartStation { get; set; }
    }

    public class CarrierStatement
    {
        public CarrierStatementInfo CarrierStatementInfo { get; set; }
        public string GermanText { get; set; }
        public string Text { get; set; }
    }

    public class Cashier
    {
        public string KeyId { get; set; }
        public string Name { get; set; }
    }

    public class CommercialAct
    {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string RwSmgsCode { get; set; }
    }

    public class CommercialCondition
    {
        public CommercialConditionInfo CommercialConditionInfo { get; set; }
        public string GermanText { get; set; }
        public string Text { get; set; }
    }

    public class Consignee
    {
        public string FillDate { get; set; }
        public InsuranceCompany InsuranceCompany { get; set; }
        public string InsuranceContractDate { get; set; }
        public string InsuranceContractNumber { get; set; }
        public string LetterOfAttorneyDate { get; set; }
        public string LetterOfAttorneyNumber { get; set; }
        public string Name { get; set; }
        public string PassportNumber { get; set; }
        public string PassportSeries { get; set; }
        public string Position { get; set; }
        public ClientInfo Recipient { get; set; }
        public string RegistrationFlat { get; set; }
        public string RegistrationHouse { get; set; }
        public string RegistrationPlace { get; set; }
        public string RegistrationStreet { get; set; }
        public bool? ByRecipientWarrant { get; set; }
        public Payer Payer { get; set; }
        public int? WarrantType { get; set; }
    }

    public class Consignment
    {
        public List<Act> Acts { get; set; }
        public uint? ArrivalBookNumber { get; set; }
        public string ArrivalRouteNumber { get; set; }
        public StationWorkKindInfo ArrivalStationWorkKindInfo { get; set; }
        public BeforeReissuanceInfo BeforeReissuanceInfo { get; set; }
        public BlankInfo BlankInfo { get; set; }
        public bool? BySenderWarrant { get; set; }
        public string CargoAcceptDate { get; set; }
        public string CargoAnchoredAccorgingToChapter { get; set; }
        public string CargoAnchoredAccorgingToParagraph { get; set; }
        public List<CarrierSmgs> Carriers { get; set; }
        public List<CarrierStatement> CarrierStatements { get; set; }
        public CimInfo CimInfo { get; set; }
        public List<CommercialAct> CommercialActs { get; set; }
        public List<CommercialCondition> CommercialConditions { get; set; }
        public Consignee Consignee { get; set; }
        public List<CoverDocInfo> CoverDocs { get; set; }
        public string CreatedDate { get; set; }
        public Route CurrentRoute { get; set; }
        public string CustomsNotesText { get; set; }
        public string DateOfContract { get; set; }
        public Currency DeclaredPriceCurrency { get; set; }
        public string DeliverDateTime { get; set; }
        public List<DeliveryDateChange> DeliveryDateChanges { get; set; }
        public List<DeliveryDateChangeSmgs> DeliveryDateChangesSmgs { get; set; }
        public Country DepartureCountry { get; set; }
        public Country DestinationCountry { get; set; }
        public List<Destination> DestinationsOld { get; set; }
        public string DispatchNumber { get; set; }
        public string DocumentName { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
        public string DoubleOperCount { get; set; }
        public List<EOrderLoadInfo> EOrderLoads { get; set; }
        public string FinalRecipientAddress { get; set; }
        public string FinalRecipientName { get; set; }
        public Station FinalStation { get; set; }
        public string FinishDateTime { get; set; }
        public bool? ForeignNotAccept { get; set; }
        public string FrdArrivalDate { get; set; }
        public string FrdNum { get; set; }
        public List<FrontierMark> FrontierMarks { get; set; }
        public string GermanPlaceOfContract { get; set; }
        public Gu3ReportKindInfo Gu3ReportKindInfo { get; set; }
        public GuardKindInfo GuardKindInfo { get; set; }
        public InternalCustomsDeclaration ICD { get; set; }
        public string ImporterExporterContractNumber { get; set; }
        public IntermodalTrain IntermodalTrain { get; set; }
        public string IntermodalTrainDate { get; set; }
        public List<Joint> Joints { get; set; }
        public List<Joint> JointsAfter { get; set; }
        public string Language { get; set; }
        public LoaderKindInfo LoaderKindInfo { get; set; }
        public LoadingStructure LoadingStructure { get; set; }
        public LoadSignKindInfo LoadSignKindInfo { get; set; }
        public LocomotiveKindInfo LocomotiveKindInfo { get; set; }
        public Station MountStation { get; set; }
        public Cashier NewArrivalCashier { get; set; }
        public Cashier NewDepartureCashier { get; set; }
        public string NotesText { get; set; }
        public string NotificationDateTime { get; set; }
        public string NumbersText { get; set; }
        public OldCashier OldArrivalCashier { get; set; }
        public OldCashier OldDepartureCashier { get; set; }
        public OutsidePayerInfo OutsidePayer { get; set; }
        public List<PassMark> PassMarks { get; set; }
        public PayInfo PayInfo { get; set; }
        public string PlaceOfContract { get; set; }
        public string PlanLoadDate { get; set; }
        public string PlanNumber { get; set; }
        public string RailwayContractNumber { get; set; }
        public string RailwayNotesText { get; set; }
        public string RailwayOptionalNotes { get; set; }
        public string RailwayStampText { get; set; }
        public ReaddressationInfo ReaddressationInfo { get; set; }
        public string RealDeliverDateTime { get; set; }
        public ClientInfo Recipient { get; set; }
        public string RegistrationDate { get; set; }
        public string ReissuanceDateTime { get; set; }
        public Station ReloadStation { get; set; }
        public string ReloadTime { get; set; }
        public Station RouteDispersStation { get; set; }
        public RouteInfo RouteInfo { get; set; }
        public string RouteNumber { get; set; }
        public string RouteTrainNum { get; set; }
        public string SendDateTime { get; set; }
        public ClientInfo Sender { get; set; }
        public string SenderApplicationFormText { get; set; }
        public string SenderDocumentsText { get; set; }
        public string SenderNotesText { get; set; }
        public string SenderParkNumber { get; set; }
        public string SendersAgentName { get; set; }
        public List<SenderStatement> SenderStatements { get; set; }
        public string SenderTrackNumber { get; set; }
        public string SignsText { get; set; }
        public List<SpecialCondition> SpecialConditionCollection { get; set; }
        public SpeedKindInfo SpeedKindInfo { get; set; }
        public List<Stamp> StampCollection { get; set; }
        public string StampsText { get; set; }
        public SenderStationWorkKindInfo StationWorkKindInfo { get; set; }
        public string TerminalContractDate { get; set; }
        public string TerminalContractNumber { get; set; }
        public Terminal TerminalInfo { get; set; }
        public string TerminalOperType { get; set; }
        public List<TransitPayer> TransitPayers { get; set; }
        public TransportationKindInfo TransportationKindInfo { get; set; }
        public TransitWaybill TW { get; set; }
        public string UncrediationDate { get; set; }
        public LoaderKindInfo UnloaderKindInfo { get; set; }
        public string UZWagonsCountBySender { get; set; }
        public string UZWagonsCountByUZ { get; set; }
        public string UZWagonsRodBySender { get; set; }
        public string UZWagonsRodByUZ { get; set; }
        public string WagonsSignBySender { get; set; }
        public Warrant WagonsWarrant { get; set; }
        public string WeighingDeviceSerialNumber { get; set; }
        public WeighingMethodKindInfo WeighingMethodKindInfo { get; set; }
        public decimal? BruttoWeight { get; set; }
        public decimal? DeclaredPrice { get; set; }
        public Payer DeparturePayerClient { get; set; }
        public bool? IsFrozen { get; set; }
        public decimal? NettoWeight { get; set; }
        public Payer ForwardingPayer { get; set; }
    }

    public class Container
    {
        public List<Payment> ArrivalPayments { get; set; }
        public List<Cargo> Cargos { get; set; }
        public string CarriageNumber { get; set; }
        public string CarriageNumberReload { get; set; }
        public CimTypicalContainerCapacityInfo CimTypicalContainerCapacityInfo { get; set; }
        public ContainerKindInfo ContainerKindInfo { get; set; }
        public string CountBySender { get; set; }
        public string CountByUZ { get; set; }
        public List<Payment> DeparturePayments { get; set; }
        public string ExciseDate { get; set; }
        public string ExciseEdrpou { get; set; }
        public string ExciseNumber { get; set; }
        public string Notes { get; set; }
        public string Number { get; set; }
        public uint? OrdinalCarriageNumber { get; set; }
        public RailwayAdministration RailwayAdministration { get; set; }
        public string RailwayNotes { get; set; }
        public RollingStock RollingStock { get; set; }
        public List<Seal> SealCollection { get; set; }
        public TypicalContainerCapacityInfo TypicalContainerCapacityInfo { get; set; }
    }

    public class CoverDocInfo
    {
        public uint? Count { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public RailwaySmgs RailwaySmgs { get; set; }
        public string RegistrationDate { get; set; }
        public string RegistrationNumber { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
    }

    public class Danger
    {
        public string Class_ { get; set; }
        public string DangerCode { get; set; }
        public string DangerPackGroup { get; set; }
        public string DangerProperName { get; set; }
        public string DangerSigns { get; set; }
        public string DangerText { get; set; }
        public string EmergencyCardNumber { get; set; }
        public InsuranceCompany InsuranceCompany { get; set; }
        public string InsuranceContractDate { get; set; }
        public string InsuranceContractNumber { get; set; }
        public bool? IsCardAttached { get; set; }
        public string SubClass { get; set; }
        public string UNCode { get; set; }
    }

    public class DeliveryDateChange
    {
        public CarrierSmgsInfo Carrier { get; set; }
        public DeliveryDateChangeInfo DeliveryDateChangeInfo { get; set; }
        public string EndDateTime { get; set; }
        public string GermanReason { get; set; }
        public string Place { get; set; }
        public string Reason { get; set; }
        public string StartDateTime { get; set; }
        public Station Station { get; set; }
    }

    public class DeliveryDateChangeSmgs
    {
        public CarrierSmgsInfo Carrier { get; set; }
        public DeliveryDateChangeInfo DeliveryDateChangeInfo { get; set; }
        public string EndDateTime { get; set; }
        public string Reason { get; set; }
        public string StartDateTime { get; set; }
        public Station Station { get; set; }
    }

    public class Destination
    {
        public Station EndStation { get; set; }
        public uint? NumPP { get; set; }
        public string OperDate { get; set; }
    }

    public class EOrderLoadInfo
    {
        public string EOrderId { get; set; }
        public string EOrderIdMesplan { get; set; }
        public string EOrderLoadId { get; set; }
        public string EOrderLoadNumber { get; set; }
        public string EOrderNumber { get; set; }
    }

    public class ForwardDoc
    {
        public Act Act { get; set; }
        public string Date { get; set; }
        public string Ident { get; set; }
        public string Number { get; set; }
        public Reviewed Reviewed { get; set; }
        public string Status { get; set; }
    }

    public class FrancoPriceRange
    {
        public decimal? Max { get; set; }
        public decimal? Min { get; set; }
    }

    public class FrontierMark
    {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string CrossDateTime { get; set; }
        public bool? IsExit { get; set; }
        public Station Station { get; set; }
    }

    public class Gu57
    {
        public decimal? Amount { get; set; }
        public string Code { get; set; }
        public string Number { get; set; }
        public string Series { get; set; }
        public string Type { get; set; }
        public decimal? VAT { get; set; }
    }

    public class IncotermsInformation
    {
        public string ServiceCode { get; set; }
        public string StationName { get; set; }
    }

    public class IntermodalTrain
    {
        public string Number { get; set; }
        public string Sign { get; set; }
    }

    public class InternalCustomsDeclaration
    {
        public uint? CustomsCode { get; set; }
        public uint? Number { get; set; }
        public string RegistrationDate { get; set; }
        public uint? Year { get; set; }
    }

    public class Joint
    {
        public bool? IsExit { get; set; }
        public string JointDateTime { get; set; }
        public uint? Number { get; set; }
        public string PortName { get; set; }
        public Station Station { get; set; }
    }

    public class LoadingOfficer
    {
        public string Name { get; set; }
        public string Position { get; set; }
    }

    public class LoadingStructure
    {
        public List<Cargo> Cargos { get; set; }
        public List<Wagon> ContainerRouteHistory { get; set; }
        public List<Container> Containers { get; set; }
        public LSKindInfo LSKindInfo { get; set; }
        public LoadingOfficer Officer { get; set; }
        public List<Wagon> Wagons { get; set; }
    }

    public class OldCashier
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Sign { get; set; }
    }

    public class PassMark
    {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string PassDateTime { get; set; }
        public Station Station { get; set; }
    }

    public class Payer
    {
        public string Address { get; set; }
        public CarrierSmgsInfo Carrier { get; set; }
        public string Name { get; set; }
        public string PayerCode { get; set; }
        public string PayerExpediterSubcode { get; set; }
    }

    public class Payment
    {
        public decimal? Amount { get; set; }
        public Currency Currency { get; set; }
        public PaymentInfo PaymentInfo { get; set; }
        public decimal? VAT { get; set; }
    }

    public enum PromotedBy { Railway = 0, Zero = 0, Requestor = 1, One = 1 }

    public class Reload
    {
        public string AxesCount { get; set; }
        public string OwnerCompanyCode { get; set; }
        public string OwnerCompanyName { get; set; }
        public RailwayAdministration RailwayAdministration { get; set; }
        public RailwaySmgs RailwaySmgs { get; set; }
        public RollingStock RollingStock { get; set; }
        public Station Station { get; set; }
        public UseAsKindInfo UseAsKindInfo { get; set; }
        public string WagonNumber { get; set; }
        public string Weight { get; set; }
        public decimal? TechnicalNorm { get; set; }
    }

    public class Reviewed
    {
        public string Appartment { get; set; }
        public string ArrivalDate { get; set; }
        public string City { get; set; }
        public string DateSign { get; set; }
        public string DeliveryDate { get; set; }
        public string ENotification { get; set; }
        public string House { get; set; }
        public string PassportNumber { get; set; }
        public string PassportSeria { get; set; }
        public string Signer { get; set; }
        public string Street { get; set; }
        public string UncreditCashier { get; set; }
        public string UncreditDate { get; set; }
        public string WarrantDate { get; set; }
        public string WarrantNumber { get; set; }
        public string WarrantType { get; set; }
    }

    public class RollingStock
    {
        public decimal? CarryingCapacity { get; set; }
        public uint? EmptyWeight { get; set; }
        public OwnerKindInfo OwnerKindInfo { get; set; }
        public RollingStockInfo RollingStockInfo { get; set; }
        public SubmittedInsteadKindInfo SubmittedInsteadKindInfo { get; set; }
        public uint? VerifiedEmptyWeight { get; set; }
    }

    public class Route
    {
        public Station AccumulationStation { get; set; }
        public Station EndStation { get; set; }
        public Station StartStation { get; set; }
        public string TransplanNumber { get; set; }
    }

    public class ScrapType
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class Seal
    {
        public string ControlSign { get; set; }
        public uint? Count { get; set; }
        public SealInfo SealInfo { get; set; }
        public SealOwnerKindInfo SealOwnerKindInfo { get; set; }
        public Station Station { get; set; }
    }

    public class SenderStatement
    {
        public string GermanText { get; set; }
        public SenderStatementInfo SenderStatementInfo { get; set; }
        public string Text { get; set; }
    }

    public class SpecialCondition
    {
        public string Code { get; set; }
        public string Parameter { get; set; }
    }

    public class Stamp
    {
        public string Code { get; set; }
        public string ColumnNum { get; set; }
        public string NumPP { get; set; }
        public string Text { get; set; }
    }

    public class Terminal
    {
        public string BusinessUnitNum { get; set; }
        public string Code { get; set; }
        public string EdrpouCode { get; set; }
        public string ShortName { get; set; }
        public Station Station { get; set; }
    }

    public class TransitPayer
    {
        public CarrierSmgsInfo Carrier { get; set; }
        public string CarrierContractDate { get; set; }
        public string CarrierContractNumber { get; set; }
        public Currency Currency { get; set; }
        public string EnglishName { get; set; }
        public string GermanName { get; set; }
        public string Name { get; set; }
        public string PayerCode { get; set; }
        public RailwayAdministration RailwayAdministration { get; set; }
    }

    public class TransitWaybill
    {
        public string CargoSenderName { get; set; }
        public string CarloadAgentName { get; set; }
        public bool UseReservedNum { get; set; }
    }

    public class Wagon
    {
        public string ActDate { get; set; }
        public string ActNumber { get; set; }
        public string ActReason { get; set; }
        public List<Payment> ArrivalPayments { get; set; }
        public uint? AxesCount { get; set; }
        public List<Cargo> Cargos { get; set; }
        public string ClearingSpan { get; set; }
        public uint? ConductorsCount { get; set; }
        public string CutDate { get; set; }
        public List<Payment> DeparturePayments { get; set; }
        public Station DetachmentStation { get; set; }
        public string DoubleOperType { get; set; }
        public string EOrderHolderEdrpou { get; set; }
        public string EOrderHolderName { get; set; }
        public string EOrderLoadNumber { get; set; }
        public string EOrderWagonProperty { get; set; }
        public string EquipmentOverage { get; set; }
        public string ExciseDate { get; set; }
        public string ExciseEdrpou { get; set; }
        public string ExciseNumber { get; set; }
        public ForwardDoc ForwardDoc { get; set; }
        public decimal? FrameLength { get; set; }
        public string InspectionInfo { get; set; }
        public bool? IsRemoved { get; set; }
        public string KRSCode { get; set; }
        public string NextDocumentNum { get; set; }
        public string NextDocumentSer { get; set; }
        public string Number { get; set; }
        public string OperatorCompanyName { get; set; }
        public string OpusNum { get; set; }
        public string Overage { get; set; }
        public string OwnerCompanyCode { get; set; }
        public string OwnerCompanyEdrpou { get; set; }
        public string OwnerCompanyName { get; set; }
        public PromotedBy? PromotedBy { get; set; }
        public RailwayAdministration RailwayAdministration { get; set; }
        public uint? RailwayEmptyWeight { get; set; }
        public RailwaySmgs RailwaySmgs { get; set; }
        public string RefrigeratorSectionNumber { get; set; }
        public Reload Reload { get; set; }
        public uint? RemovableEquipmentWeigth { get; set; }
        public string RenterCompanyName { get; set; }
        public uint? RollersWeigth { get; set; }
        public RollingStock RollingStock { get; set; }
        public List<Seal> SealCollection { get; set; }
        public string TankKindName { get; set; }
        public string TankReleaseDate { get; set; }
        public decimal? TankResidualPressure { get; set; }
        public TankStateInfo TankState { get; set; }
        public decimal? TechnicalNorm { get; set; }
        public EtsngInfo UnloadEtsngInfo { get; set; }
        public GngInfo UnloadGngInfo { get; set; }
        public uint? UnremovableEquipmentWeight { get; set; }
        public UseAsKindInfo UseAsKindInfo { get; set; }
    }

    public class Warrant
    {
        public string Date { get; set; }
        public string Number { get; set; }
    }

    public class CoverDoc
    {
        public CoverDocHeader Header { get; set; }
        public byte[] Data { get; set; }
    }

    public class CoverDocHeader
    {
        public string Id { get; set; }
        public int Revision { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RegistrationDate { get; set; }
        public string RegistrationNumber { get; set; }
        public string TypeCode { get; set; }
        public string TypeCodeSmgs { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
    }
}
