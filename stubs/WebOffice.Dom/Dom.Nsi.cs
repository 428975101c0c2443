// Stand-in for the maker's LordaLia.WebOffice.Dom.Nsi: the consignment data model that
// 002's SgrSerializer fills and writes and 001/006 read. Plain classes with only the members
// the callers use.
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Utils;

namespace LordaLia.WebOffice.Dom.Nsi
{
    public class BeforeReissuanceInfo
    {
        public string DocumentDate { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
    }

    public class BlankInfo
    {
        public string Code { get; set; }
    }

    public class CarrierSmgsInfo
    {
        public string Code { get; set; }
        public string ShortName { get; set; }
        public string Address { get; set; }
        public string SectorNum { get; set; }
        public int? Status { get; set; }
    }

    public class CarrierStatementInfo
    {
        public string Code { get; set; }
    }

    public class CimInfo
    {
        public bool? AcceptsCuv { get; set; }
        public Carrier ArrivalCarrier1 { get; set; }
        public Carrier ArrivalCarrier2 { get; set; }
        public Carrier ArrivalCarrier3 { get; set; }
        public Carrier ArrivalCarrier4 { get; set; }
        public string CashOnDeliveryBillDate { get; set; }
        public Currency CashOnDeliveryCurrency { get; set; }
        public string CashOnDeliveryPaymentNumber { get; set; }
        public decimal? CashOnDeliveryPrice { get; set; }
        public Carrier ContractualCarrier { get; set; }
        public Station CustomsStation { get; set; }
        public Station DeliveryPlaceStation { get; set; }
        public Carrier DepartureCarrier1 { get; set; }
        public Carrier DepartureCarrier2 { get; set; }
        public Carrier DepartureCarrier3 { get; set; }
        public Carrier DepartureCarrier4 { get; set; }
        public bool? ExportMark { get; set; }
        public FrancoPriceRange FrancoPriceRange { get; set; }
        public string GermanWeightText { get; set; }
        public string IdentificationCustomsNumber { get; set; }
        public IncotermsInformation IncotermsInformation { get; set; }
        public Currency InterestedInDeliveryCurrency { get; set; }
        public decimal? InterestedInDeliveryPrice { get; set; }
        public bool? IsExtraordinary { get; set; }
        public bool? IsNonExpertSystem { get; set; }
        public string NotesForReciever { get; set; }
        public string OtherCarriersText { get; set; }
        public string ReceiveDateTime { get; set; }
        public Station ReceivePlaceStation { get; set; }
        public string RouteInfoText { get; set; }
        public string TaxAdministrativeCodeARC { get; set; }
        public int? TermsOfDeclaration { get; set; }
        public Station TranshipmentStation { get; set; }
    }

    public class CimTypicalContainerCapacityInfo
    {
        public string Code { get; set; }
        public string GermanName { get; set; }
        public string Name { get; set; }
    }

    public class ClientInfo
    {
        public string Account { get; set; }
        public string Address { get; set; }
        public string BankCityName { get; set; }
        public string BankFilialName { get; set; }
        public string BusinessUnitNum { get; set; }
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string Code { get; set; }
        public string EdrpouCode { get; set; }
        public string EMailAddress { get; set; }
        public string EnglishAddress { get; set; }
        public string EnglishName { get; set; }
        public string FaxNumber { get; set; }
        public string GermanAddress { get; set; }
        public string GermanName { get; set; }
        public bool? IsRailwayDepartment { get; set; }
        public string Mfo { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public string VatPayerCode { get; set; }
    }

    public class CommercialConditionInfo
    {
        public string Code { get; set; }
    }

    public class ContainerKindInfo
    {
        public string Code { get; set; }
    }

    public class Country
    {
        public string Code { get; set; }
    }

    public class Currency
    {
        public string Code { get; set; }
    }

    public class DeliveryDateChangeInfo
    {
        public string Code { get; set; }
    }

    public class EtsngInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class GngInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class Gu3ReportKindInfo
    {
        public string Code { get; set; }
    }

    public class GuardKindInfo
    {
        public string Code { get; set; }
    }

    public class InsuranceCompany
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class LoaderKindInfo
    {
        public string Code { get; set; }
    }

    public class LoadSignKindInfo
    {
        public string Code { get; set; }
    }

    public class LocomotiveKindInfo
    {
        public string Code { get; set; }
    }

    public class LSKindInfo
    {
        public string Code { get; set; }
    }

    public class OutsidePayerInfo
    {
        public string Code { get; set; }
    }

    public class OwnerKindInfo
    {
        public string Code { get; set; }
    }

    public class PackInfo
    {
        public string Code { get; set; }
    }

    public class PayInfo
    {
        public List<Gu57> ArrivalGu57s { get; set; }
        public List<Payment> ArrivalPayments { get; set; }
        public List<Gu57> DepartureGu57s { get; set; }
        public List<Payment> DeparturePayments { get; set; }
        public string ExceptionalTariffCode { get; set; }
        public string ReckoningReason { get; set; }
        public string TariffDistance { get; set; }
        public TariffKindPaymentInfo TariffKindPaymentInfo { get; set; }
        public string TariffScheme { get; set; }
    }

    public class PaymentInfo
    {
        public string SgrCode { get; set; }
    }

    public class RailwayAdministration
    {
        public string Code { get; set; }
        public Country Country { get; set; }
    }

    public class RailwaySmgs
    {
        public string Code { get; set; }
    }

    public class ReaddressationInfo
    {
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
        public List<Joint> Joints { get; set; }
        public string ReaddressationDateTime { get; set; }
        public Route Route { get; set; }
    }

    public class RollingStockInfo
    {
        public string Code { get; set; }
    }

    public class RouteInfo
    {
        public string Code { get; set; }
    }

    public class SealInfo
    {
        public string Code { get; set; }
    }

    public class SealOwnerKindInfo
    {
        public string Code { get; set; }
    }

    public class SenderStatementInfo
    {
        public string Code { get; set; }
    }

    public class SenderStationWorkKindInfo
    {
        public string Code { get; set; }
    }

    public class SpeedKindInfo
    {
        public string Code { get; set; }
    }

    public class Station
    {
        public string EnglishName { get; set; }
        public string EsrCode { get; set; }
        public string GermanName { get; set; }
        public string Name { get; set; }
        public RailwayAdministration RailwayAdministration { get; set; }
        public RailwaySmgs RailwaySmgs { get; set; }
    }

    public class StationWorkKindInfo
    {
        public string Code { get; set; }
    }

    public class SubmittedInsteadKindInfo
    {
        public string Code { get; set; }
    }

    public class TankStateInfo
    {
        public string Code { get; set; }
    }

    public class TariffKindPaymentInfo
    {
        public string Code { get; set; }
        public string CodeOld { get; set; }
    }

    public class TransportationKindInfo
    {
        public string Code { get; set; }
    }

    public class TypicalContainerCapacityInfo
    {
        public string Code { get; set; }
        public uint? GrossWeight { get; set; }
    }

    public class UseAsKindInfo
    {
        public string Code { get; set; }
    }

    public class WeighingMethodKindInfo
    {
        public string Code { get; set; }
    }

    public class DocumentStateInfo
    {
        public string Identifier { get; set; }
    }

    public class DbClientInfo
    {
        public string Code { get; set; }
        public string PayerCode { get; set; }
    }

    public class DispatchInfo
    {
        public string Date { get; set; }
        public string Number { get; set; }
        public string TypeText { get; set; }
        public string WagOwnerText { get; set; }
        public string Description { get; set; }
        public string IsEmptyText { get; set; }
    }

    public class ReqsInfo
    {
        public string ArrivalDate { get; set; }
        public string DepartureDate { get; set; }
        public string Number { get; set; }
        public string ReqDate { get; set; }
    }
}
