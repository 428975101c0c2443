// Stand-in for LordaLia.WebOffice.Hub.Interfaces.IService, the railway hub's service contract as
// the hub's client library (LordaLia.WebOffice.Client) offers it; the library can't be had. Only
// the operations the service and its admin dialog call. A failed operation throws
// FaultException<ErrorsFault>.
using System.Collections.Generic;
using System.IO;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.EDocs.Data;
using LordaLia.EDocs.FDU92.Service;
using LordaLia.EDocs.GU45.Service;
using LordaLia.EDocs.GU46.Service;
using LordaLia.MonthPlan.Data;
using LordaLia.PreInform.DocService.Interface;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Utils;

namespace LordaLia.WebOffice.Hub.Interfaces
{
    public interface IService
    {
        void Login(string passwordHash);
        ClientInfo GetSenderInfo(string code);

        // Consignments
        ConsignmentDocumentData SaveDocument(ConsignmentDocumentData document);
        void SendDocument(string oid, byte[] signedDocument, string signerName);
        void SendConsignment(string oid);
        ConsignmentDocumentData SaveRecievedDraftDocument(string oid, Consignee consignee);
        void SendSignedRecievedDocument(string oid, byte[] signedDocument);
        void SendRecievedDraft(string oid);
        ConsignmentDocumentData GetConsignment(string oid);
        ConsignmentDocumentData GetConsignmentWithTreatment(string oid, string treatment);
        byte[] GetConsignmentVerify(string oid, string options);
        byte[] GetVisualForm(string oid);
        PagedArray<PartialConsignmentDocumentData> FindAll(DocumentQuery query);
        void ReclaimConsignment(string oid);
        void DeleteConsignment(string oid);

        // Cover documents
        long AddCoverDoc(CoverDoc coverDoc);
        void AddCoverDocXML(string id, string revision, byte[] userData);
        CoverDocHeader GetCoverDocHeader(string id);
        Stream GetCoverDocData(string id);
        Stream GetCoverDocDataXML(string id);
        string DescribeCoverDocType(string typeCode);
        string DescribeCoverDocTypeSmgs(string typeCode);
        void DeleteCoverDoc(string id);

        // EData and preliminary-information packages
        EDataInfo SaveEData(EDataInfo eData);
        EDataInfo GetEData(EDataHeader header);
        List<EDataInfo> GetEDataForCoverDoc(long coverDocId);
        List<EDataHeader> GetEDataChanges(ulong revision);
        EDataHeader AddEDataToCoverDoc(EDataHeader eData, CoverDocHeader coverDoc);
        PiPackageInfo GetPiPackage(PiPackageHeader header);
        List<PiPackageHeader> GetPiPackageChanges(ulong revision);
        PiPackageHeader AddEDataToPiPackage(EDataHeader eData, PiPackageHeader piPackage);

        // FDU-92, GU-46, GU-45
        EFdu92 GetFDU92(string id);
        DocState GetFDU92State(string id);
        FDU92Doc GetFDU92_ByNumber(string registrationEsr, string registrationNumber);
        DocChanges GetFDU92Changes(ulong revision);
        byte[] GetFDU92VisualForm(string id);
        void RemarkFDU92(string id, List<Remark_0_1> remarks);
        void SendFDU92(string id, byte[] signature, string payerCode, string payerName);
        void RejectFDU92(string id);
        EGu46 GetGU46(string id);
        DocState GetGU46State(string id);
        GU46Doc GetGU46_ByNumber(string registrationEsr, string registrationNumber);
        DocChanges GetGU46Changes(ulong revision);
        byte[] GetGU46VisualForm(string id);
        void RemarkGU46(string id, List<Remark_0_1> remarks);
        void SendGU46(string id, byte[] signature, string payerCode, string payerName);
        void RejectGU46(string id);
        EGu45 GetGU45(string id);
        DocState GetGU45State(string id);
        GU45Doc GetGU45_ByNumber(string registrationEsr, string registrationNumber, string registrationDate);
        DocChanges GetGU45Changes(ulong revision);
        byte[] GetGU45VisualForm(string id);

        // Planning and reference data
        PagedArray<NsiLoad> EO_GetNsiLoads(PagedQuery query);
        List<DispatchInfo> Planning_GetDispatchInfo(string departureEsr, string arrivalEsr);
        List<ReqsInfo> FRD_GetReqsInfo(string workKindInfoCode, string departureEsr, string arrivalEsr);

        // Month plan
        List<string> GetMPWorkMonths();
        void MonthPlanLogin(string month);
        void MonthPlanLogin_ExtIdentification(string month, string login, string password);
        List<string> GetOrders(int part);
        Order GetOrder(string uidPlan);
    }
}
