// Stand-in for Reporter.Client.Interface (a library of another product that can't be had): the WCF
// contracts of the railway's information services that the service calls, IInformService (wagon
// technical data, its HTML report, ETehPd saldo) and IInfoDocService (railway documents), with their
// data types. Only the members the service uses.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Reporter.Client.Interface
{
    [ServiceContract]
    public interface IInformService
    {
        [OperationContract]
        void Login(string passwordHash);

        /// <summary>The wagon with this number, or null when there is none.</summary>
        [OperationContract]
        WagonInfo GetWagonInfo(string number);

        /// <summary>An HTML page with the technical data of these wagons.</summary>
        [OperationContract]
        string GetWagonInfoReport(List<string> numbers);

        [OperationContract]
        List<ETehPdSaldoEntry> GetETehPdSaldoList();
    }

    [ServiceContract]
    public interface IInfoDocService
    {
        /// <summary>Ids of the documents whose revision is above minRevision (all when null).</summary>
        [OperationContract]
        List<ulong> GetChanges(ulong? minRevision);

        [OperationContract]
        Reporter.Dom.DocumentInfo GetInfoDocument(ulong id);
    }

    [DataContract]
    public class WagonInfo
    {
        [DataMember] public string Num { get; set; }
        [DataMember] public string AdmOwnerName { get; set; }
        [DataMember] public string Owner { get; set; }
        [DataMember] public string AdmRenterName { get; set; }
        [DataMember] public string Renter { get; set; }
        [DataMember] public string Operator { get; set; }
        [DataMember] public decimal? Tare { get; set; }
        [DataMember] public decimal? Capacity { get; set; }
        [DataMember] public string ResourceBeforeRepair { get; set; }
        [DataMember] public string PlanRepairDateText { get; set; }
        [DataMember] public string LongBaseText { get; set; }
        [DataMember] public string RtpBan { get; set; }
        [DataMember] public List<SpecialCondition> CloseRouteSpecialCond { get; set; }
        [DataMember] public List<SpecialCondition> NewBuildSpecialCond { get; set; }
        [DataMember] public List<SpecialCondition> ExitBanSpecialCond { get; set; }
        [DataMember] public List<SpecialCondition> OtherBanAndNoteSpecialCond { get; set; }
    }

    [DataContract]
    public class SpecialCondition
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string MnemoCode { get; set; }
    }

    [DataContract]
    public class ETehPdSaldoEntry
    {
        [DataMember] public string PayerCode { get; set; }
        [DataMember] public string RwCode { get; set; }
        [DataMember] public string RwName { get; set; }
        [DataMember] public string AgreeId { get; set; }
        [DataMember] public string Saldo_UAH { get; set; }
        [DataMember] public string Saldo_USD { get; set; }
        [DataMember] public string Saldo { get; set; }
        [DataMember] public string SaldoDateTime { get; set; }
    }
}

namespace Reporter.Dom
{
    /// <summary>A railway document of the information services.</summary>
    [DataContract]
    public class DocumentInfo
    {
        [DataMember] public ulong? DocId { get; set; }
        [DataMember] public ulong? Revision { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public DateTime? CreatedDate { get; set; }
        [DataMember] public string CreatingType { get; set; }
        [DataMember] public DateTime? DocDate { get; set; }
        [DataMember] public byte[] FileBody { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public byte[] FileBodyXml { get; set; }
        [DataMember] public ServiceInfo ServiceInfo { get; set; }
    }

    /// <summary>The information service a document belongs to.</summary>
    [DataContract]
    public class ServiceInfo
    {
        [DataMember] public string Name { get; set; }
    }
}
