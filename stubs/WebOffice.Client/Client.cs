// Stand-in for LordaLia.WebOffice.Client.Client, the railway hub's client library, which can't be
// had: an IService that does the hub's work on what the hub holds in this process (Hub.cs) instead
// of calling the hub. Each Client is one user's session: it is bound to its certificate and must
// log in first; the month plan is entered per session.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.EDocs.Data;
using LordaLia.EDocs.FDU92.Service;
using LordaLia.EDocs.GU45.Service;
using LordaLia.EDocs.GU46.Service;
using LordaLia.MonthPlan.Data;
using LordaLia.PreInform.DocService.Interface;
using LordaLia.TicketServer.Client;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Utils;
using LordaLia.WebOffice.Hub.Interfaces;
using Newtonsoft.Json;

namespace LordaLia.WebOffice.Client
{
    public class Client : IService
    {
        const string Draft = "DraftStateName", Sending = "SendingStateName", Registered = "RegisteredStateName",
            Accepted = "AcceptedStateName", Reclaiming = "ReclaimingStateName", RecDraft = "RecDraftStateName",
            RecSending = "RecSendingStateName";
        /// <summary>Orders in one part of GetOrders.</summary>
        const int OrdersPerPart = 10;

        readonly X509Certificate2 _certificate;
        bool _loggedIn;
        string _month;

        public Client(X509Certificate2 certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            _certificate = certificate;
        }

        /// <summary>The hub is in this process: the address, ticket client and client name are not used.</summary>
        public Client(X509Certificate2 certificate, string hubServiceUri, TicketServerClient ticketServerClient, string clientName, string clientVersion)
            : this(certificate)
        {
        }

        /// <summary>The stand-in keeps no user accounts: the session's certificate is its user.</summary>
        public void Login(string passwordHash)
        {
            _loggedIn = true;
        }

        /// <summary>The sender this session's certificate stands for (code is not used: null asks for one's own).</summary>
        public ClientInfo GetSenderInfo(string code)
        {
            return new ClientInfo { Name = _certificate.GetNameInfo(X509NameType.SimpleName, false) };
        }

        void CheckLogin()
        {
            if (!_loggedIn)
                throw Hub.Fault("The session is not logged in");
        }

        #region Consignments
        StoredConsignment Consignment(string oid)
        {
            StoredConsignment stored;
            if (oid == null || !Hub.Consignments.TryGetValue(oid, out stored))
                throw Hub.Fault("Consignment {0} not found", oid);
            return stored;
        }

        static void Change(StoredConsignment stored, string fromStates, string state)
        {
            if (!fromStates.Split(',').Contains(stored.Data.StateName))
                throw Hub.Fault("Consignment {0} is in state {1}", stored.Data.OID, stored.Data.StateName);
            stored.Data.StateName = state;
            stored.Data.Revision = (int)Hub.NextRevision();
        }

        public ConsignmentDocumentData SaveDocument(ConsignmentDocumentData document)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                StoredConsignment stored;
                if (string.IsNullOrEmpty(document.OID) || !Hub.Consignments.TryGetValue(document.OID, out stored))
                    stored = new StoredConsignment();
                else if (stored.Data.StateName != Draft)
                    throw Hub.Fault("Consignment {0} is in state {1}", document.OID, stored.Data.StateName);
                stored.Data = Hub.Copy(document);
                if (string.IsNullOrEmpty(stored.Data.OID))
                    stored.Data.OID = Guid.NewGuid().ToString();
                stored.Data.StateName = Draft;
                stored.Data.Revision = (int)Hub.NextRevision();
                Hub.Consignments[stored.Data.OID] = stored;
                return Hub.Copy(stored.Data);
            }
        }

        public void SendDocument(string oid, byte[] signedDocument, string signerName)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = Consignment(oid);
                Change(stored, Draft, Sending);
                stored.Data.DocumentBytes = signedDocument;
            }
        }

        public void SendConsignment(string oid)
        {
            CheckLogin();
            lock (Hub.Lock)
                Change(Consignment(oid), Draft, Sending);
        }

        /// <summary>The receiver fills in its part of a consignment that was sent.</summary>
        public ConsignmentDocumentData SaveRecievedDraftDocument(string oid, Consignee consignee)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = Consignment(oid);
                Change(stored, string.Join(",", Sending, Registered, Accepted, RecDraft), RecDraft);
                stored.Data.Content.Consignee = Hub.Copy(consignee);
                // What was signed no longer matches the content.
                stored.Data.DocumentBytes = null;
                return Hub.Copy(stored.Data);
            }
        }

        public void SendSignedRecievedDocument(string oid, byte[] signedDocument)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = Consignment(oid);
                Change(stored, RecDraft, RecSending);
                stored.Data.DocumentBytes = signedDocument;
            }
        }

        public void SendRecievedDraft(string oid)
        {
            CheckLogin();
            lock (Hub.Lock)
                Change(Consignment(oid), RecDraft, RecSending);
        }

        /// <summary>The stored consignment (with the signed document it was last sent as, if any), or null when there is none.</summary>
        public ConsignmentDocumentData GetConsignment(string oid)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                StoredConsignment stored;
                return oid != null && Hub.Consignments.TryGetValue(oid, out stored) ? Hub.Copy(stored.Data) : null;
            }
        }

        /// <summary>The stored consignment if it was saved with this treatment, else null.</summary>
        public ConsignmentDocumentData GetConsignmentWithTreatment(string oid, string treatment)
        {
            var document = GetConsignment(oid);
            return document != null && document.Treatment.HasValue && document.Treatment.Value.ToString() == treatment ? document : null;
        }

        /// <summary>A zip archive of the consignment: its data, the signed document if any, and its printable form.</summary>
        public byte[] GetConsignmentVerify(string oid, string options)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                StoredConsignment stored;
                if (oid == null || !Hub.Consignments.TryGetValue(oid, out stored))
                    return null;
                using (var stream = new MemoryStream())
                {
                    using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                    {
                        Add(zip, "consignment.xml", Hub.ToXml(Unsigned(stored.Data)));
                        if (stored.Data.DocumentBytes != null)
                            Add(zip, "signed.xml", stored.Data.DocumentBytes);
                        Add(zip, "visual.html", ConsignmentForm(stored.Data));
                    }
                    return stream.ToArray();
                }
            }
        }

        static void Add(ZipArchive zip, string name, byte[] data)
        {
            using (var entry = zip.CreateEntry(name).Open())
                entry.Write(data, 0, data.Length);
        }

        static byte[] ConsignmentForm(ConsignmentDocumentData data)
        {
            return Hub.VisualForm("Consignment", data.OID, data.StateName, (ulong)data.Revision, Hub.ToXml(Unsigned(data)));
        }

        /// <summary>The data without the signed document it was sent as.</summary>
        static ConsignmentDocumentData Unsigned(ConsignmentDocumentData data)
        {
            var copy = Hub.Copy(data);
            copy.DocumentBytes = null;
            return copy;
        }

        public byte[] GetVisualForm(string oid)
        {
            var document = GetConsignment(oid);
            return document == null ? null : ConsignmentForm(document);
        }

        /// <summary>
        /// The consignments changed after MinRevision (a client asks with the last revision it has)
        /// that match the search, in the order asked, windowed by IndexRange.
        /// </summary>
        public PagedArray<PartialConsignmentDocumentData> FindAll(DocumentQuery query)
        {
            CheckLogin();
            var search = query.SearchInfo ?? new DocumentSearchInfo();
            lock (Hub.Lock)
            {
                var found = Hub.Consignments.Values.Select(s => s.Data)
                    .Where(d => (ulong)d.Revision > search.MinRevision && Matches(d, search));
                found = query.Order == DocumentOrder.RevisionDescending ? found.OrderByDescending(d => d.Revision) : found.OrderBy(d => d.Revision);
                return Window(found.Select(d => new PartialConsignmentDocumentData { OID = d.OID, Revision = d.Revision, Treatment = d.Treatment }), query.IndexRange);
            }
        }

        static bool Matches(ConsignmentDocumentData d, DocumentSearchInfo search)
        {
            var c = d.Content ?? new Consignment();
            var route = c.CurrentRoute ?? new Route();
            return Is(search.DocumentNumber, c.DocumentNumber)
                && (search.CarriageNumber == null || c.LoadingStructure != null && c.LoadingStructure.Wagons != null && c.LoadingStructure.Wagons.Any(w => w.Number == search.CarriageNumber))
                && (search.DocumentStateInfo == null || Is(search.DocumentStateInfo.Identifier, d.StateName))
                && (search.Sender == null || Is(search.Sender.Code, c.Sender == null ? null : c.Sender.Code)
                    && Is(search.Sender.PayerCode, c.DeparturePayerClient == null ? null : c.DeparturePayerClient.PayerCode))
                && (search.Recipient == null || Is(search.Recipient.Code, c.Recipient == null ? null : c.Recipient.Code)
                    && Is(search.Recipient.PayerCode, c.Consignee == null || c.Consignee.Payer == null ? null : c.Consignee.Payer.PayerCode))
                && (search.StartStation == null || Is(search.StartStation.EsrCode, route.StartStation == null ? null : route.StartStation.EsrCode))
                && (search.EndStation == null || Is(search.EndStation.EsrCode, route.EndStation == null ? null : route.EndStation.EsrCode));
        }

        /// <summary>A null filter value lets everything through.</summary>
        static bool Is(string filter, string value)
        {
            return filter == null || filter == value;
        }

        static PagedArray<T> Window<T>(IEnumerable<T> items, IndexRange range)
        {
            var all = items.ToList();
            int start = range == null ? 0 : range.Start, count = range == null ? all.Count : range.Count;
            return new PagedArray<T> { Items = all.Skip(start).Take(count).ToArray(), MoreAvailable = start + count < all.Count };
        }

        /// <summary>A sender takes back a consignment it sent.</summary>
        public void ReclaimConsignment(string oid)
        {
            CheckLogin();
            lock (Hub.Lock)
                Change(Consignment(oid), string.Join(",", Sending, Registered, Accepted), Reclaiming);
        }

        /// <summary>Only a draft can be deleted.</summary>
        public void DeleteConsignment(string oid)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = Consignment(oid);
                if (stored.Data.StateName != Draft)
                    throw Hub.Fault("Consignment {0} is in state {1}", oid, stored.Data.StateName);
                Hub.Consignments.Remove(oid);
            }
        }
        #endregion

        #region Cover documents
        static StoredCoverDoc CoverDoc(string id)
        {
            StoredCoverDoc stored;
            if (id == null || !Hub.CoverDocs.TryGetValue(id, out stored))
                throw Hub.Fault("Cover document {0} not found", id);
            return stored;
        }

        public long AddCoverDoc(CoverDoc coverDoc)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                long id = Hub.NextCoverDocId();
                var header = Hub.Copy(coverDoc.Header);
                header.Id = id.ToString();
                header.Revision = (int)Hub.NextRevision();
                Hub.CoverDocs.Add(header.Id, new StoredCoverDoc { Header = header, Data = coverDoc.Data ?? new byte[0] });
                return id;
            }
        }

        /// <summary>Attaches user XML to the cover document at the revision the caller read.</summary>
        public void AddCoverDocXML(string id, string revision, byte[] userData)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = CoverDoc(id);
                if (stored.Header.Revision.ToString() != revision)
                    throw Hub.Fault("Cover document {0} has revision {1}, not {2}", id, stored.Header.Revision, revision);
                stored.UserData = userData;
                stored.Header.Revision = (int)Hub.NextRevision();
            }
        }

        /// <summary>The header, or null when there is none.</summary>
        public CoverDocHeader GetCoverDocHeader(string id)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                StoredCoverDoc stored;
                return id != null && Hub.CoverDocs.TryGetValue(id, out stored) ? Hub.Copy(stored.Header) : null;
            }
        }

        public Stream GetCoverDocData(string id)
        {
            CheckLogin();
            lock (Hub.Lock)
                return new MemoryStream(CoverDoc(id).Data, false);
        }

        /// <summary>The user XML, or null when none was attached.</summary>
        public Stream GetCoverDocDataXML(string id)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = CoverDoc(id);
                return stored.UserData == null ? null : new MemoryStream(stored.UserData, false);
            }
        }

        public string DescribeCoverDocType(string typeCode)
        {
            return Describe(Hub.CoverDocTypes, typeCode);
        }

        public string DescribeCoverDocTypeSmgs(string typeCode)
        {
            return Describe(Hub.CoverDocTypesSmgs, typeCode);
        }

        string Describe(Dictionary<string, string> types, string typeCode)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                string name;
                if (!types.TryGetValue(typeCode, out name))
                    throw Hub.Fault("Unknown cover document type {0}", typeCode);
                return name;
            }
        }

        public void DeleteCoverDoc(string id)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                CoverDoc(id);
                Hub.CoverDocs.Remove(id);
            }
        }
        #endregion

        #region EData and PI packages
        static EDataInfo LatestEData(string id)
        {
            var latest = Hub.EData.LastOrDefault(e => e.Header.Id == id);
            if (latest == null)
                throw Hub.Fault("EData {0} not found", id);
            return latest;
        }

        /// <summary>Saves a new EData (version 1) or a new version of an existing one.</summary>
        public EDataInfo SaveEData(EDataInfo eData)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var saved = Hub.Copy(eData);
                if (string.IsNullOrEmpty(saved.Header.Id))
                {
                    saved.Header.Id = Guid.NewGuid().ToString();
                    saved.Header.Version = "1";
                    saved.Status = saved.Status ?? 0;
                }
                else
                {
                    var latest = LatestEData(saved.Header.Id);
                    saved.Header.Version = (long.Parse(latest.Header.Version) + 1).ToString();
                    saved.СoverDocId = saved.СoverDocId ?? latest.СoverDocId;
                    saved.Status = saved.Status ?? latest.Status;
                }
                saved.Header.Revision = Hub.NextRevision();
                saved.Header.RevisionDate = DateTime.Now;
                Hub.EData.Add(saved);
                return Hub.Copy(saved);
            }
        }

        /// <summary>
        /// The latest saved version of the EData, or null: its callers expect the latest, and the
        /// service's only call always names version "1".
        /// </summary>
        public EDataInfo GetEData(EDataHeader header)
        {
            CheckLogin();
            lock (Hub.Lock)
                return Hub.Copy(Hub.EData.LastOrDefault(e => e.Header.Id == header.Id));
        }

        /// <summary>Every version of every EData bound to the cover document.</summary>
        public List<EDataInfo> GetEDataForCoverDoc(long coverDocId)
        {
            CheckLogin();
            lock (Hub.Lock)
                return Hub.EData.Where(e => e.СoverDocId == coverDocId).Select(Hub.Copy).ToList();
        }

        public List<EDataHeader> GetEDataChanges(ulong revision)
        {
            CheckLogin();
            lock (Hub.Lock)
                return Hub.EData.GroupBy(e => e.Header.Id).Select(g => g.Last().Header)
                    .Where(h => h.Revision > revision).Select(Hub.Copy).ToList();
        }

        /// <summary>Binds the latest version of the EData to the cover document.</summary>
        public EDataHeader AddEDataToCoverDoc(EDataHeader eData, CoverDocHeader coverDoc)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var latest = LatestEData(eData.Id);
                CoverDoc(coverDoc.Id);
                latest.СoverDocId = long.Parse(coverDoc.Id);
                latest.Header.Revision = Hub.NextRevision();
                latest.Header.RevisionDate = DateTime.Now;
                return Hub.Copy(latest.Header);
            }
        }

        /// <summary>The package, or null when there is none.</summary>
        public PiPackageInfo GetPiPackage(PiPackageHeader header)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                PiPackageInfo package;
                return header.Id != null && Hub.PiPackages.TryGetValue(header.Id, out package) ? Hub.Copy(package) : null;
            }
        }

        public List<PiPackageHeader> GetPiPackageChanges(ulong revision)
        {
            CheckLogin();
            lock (Hub.Lock)
                return Hub.PiPackages.Values.Select(p => p.Header).Where(h => h.Revision > revision).Select(Hub.Copy).ToList();
        }

        public PiPackageHeader AddEDataToPiPackage(EDataHeader eData, PiPackageHeader piPackage)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                PiPackageInfo package;
                if (piPackage.Id == null || !Hub.PiPackages.TryGetValue(piPackage.Id, out package))
                    throw Hub.Fault("PI package {0} not found", piPackage.Id);
                var latest = LatestEData(eData.Id);
                package.PiPackageToEDataList.Add(new PiPackageToEDataInfo
                {
                    PiPackageToEDataId = Guid.NewGuid().ToString(),
                    EDataId = latest.Header.Id,
                    EDataVersion = latest.Header.Version,
                    PiPackageId = package.Header.Id,
                    Status = 0
                });
                package.Header.Revision = Hub.NextRevision();
                package.Header.RevisionDate = DateTime.Now;
                return Hub.Copy(package.Header);
            }
        }
        #endregion

        #region FDU-92, GU-46, GU-45
        // Status codes: 0 approving, 1 approving with remarks, 3 canceled, 4 agreed with remarks
        // (sending), 8 agreed (sending); a GU-45 is issued confirmed (2).
        StoredUzDocument UzDocument<T>(string id) where T : SignedDocument
        {
            CheckLogin();
            StoredUzDocument stored;
            if (id == null || !Hub.UzDocuments.TryGetValue(id, out stored) || !(stored.Body is T))
                throw Hub.Fault("{0} {1} not found", typeof(T).Name, id);
            return stored;
        }

        T Body<T>(string id) where T : SignedDocument
        {
            lock (Hub.Lock)
                return Hub.Copy((T)UzDocument<T>(id).Body);
        }

        DocState State<T>(string id) where T : SignedDocument
        {
            lock (Hub.Lock)
            {
                var stored = UzDocument<T>(id);
                return new DocState { State = stored.State, Revision = stored.Revision };
            }
        }

        /// <summary>The stored document with this registration (date only for a GU-45), and a copy of its body.</summary>
        StoredUzDocument ByNumber<T>(string esr, string number, string date, out T body) where T : SignedDocument
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                var stored = Hub.UzDocuments.Values.FirstOrDefault(d => d.Body is T && d.RegistrationEsr == esr && d.RegistrationNumber == number
                    && (date == null || d.RegistrationDate == date));
                if (stored == null)
                    throw Hub.Fault("{0} {1}/{2} not found", typeof(T).Name, esr, number);
                body = Hub.Copy((T)stored.Body);
                return stored;
            }
        }

        DocChanges Changes<T>(ulong revision) where T : SignedDocument
        {
            CheckLogin();
            lock (Hub.Lock)
                return new DocChanges
                {
                    Items = Hub.UzDocuments.Values.Where(d => d.Body is T && d.Revision > revision).OrderBy(d => d.Revision)
                        .Select(d => new DocChange { Id = d.Id, Revision = d.Revision }).ToList()
                };
        }

        /// <summary>The printable form, or null when there is no such document.</summary>
        byte[] VisualForm<T>(string title, string id) where T : SignedDocument
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                StoredUzDocument stored;
                if (id == null || !Hub.UzDocuments.TryGetValue(id, out stored) || !(stored.Body is T))
                    return null;
                return Hub.VisualForm(title, id, stored.State.ToString(), stored.Revision, Hub.ToXml((T)stored.Body));
            }
        }

        static void Approving(StoredUzDocument stored)
        {
            if (stored.State != 0 && stored.State != 1)
                throw Hub.Fault("Document {0} is in state {1}", stored.Id, stored.State);
        }

        /// <summary>The remarks replace the document's notes; any remark marks it approving with remarks.</summary>
        void Remark<T>(string id, List<Remark_0_1> remarks, Func<T, List<Note>> notes) where T : SignedDocument
        {
            lock (Hub.Lock)
            {
                var stored = UzDocument<T>(id);
                Approving(stored);
                var list = notes((T)stored.Body);
                list.Clear();
                if (remarks != null)
                    list.AddRange(remarks.Select(r => new Note { Target = r.id, Text = r.content }));
                if (list.Count > 0)
                    stored.State = 1;
                stored.Revision = Hub.NextRevision();
            }
        }

        /// <summary>The payer's signature agrees the document; it is then sent to the other side.</summary>
        StoredUzDocument Send<T>(string id, byte[] signature, string payerCode, string payerName) where T : SignedDocument
        {
            lock (Hub.Lock)
            {
                var stored = UzDocument<T>(id);
                Approving(stored);
                if (signature == null || signature.Length == 0)
                    throw Hub.Fault("Document {0} is sent without a signature", id);
                stored.Body.Signature = signature;
                stored.PayerCode = payerCode;
                stored.PayerName = payerName;
                stored.State = stored.State == 1 ? 4 : 8;
                stored.Revision = Hub.NextRevision();
                return stored;
            }
        }

        void Reject<T>(string id) where T : SignedDocument
        {
            lock (Hub.Lock)
            {
                var stored = UzDocument<T>(id);
                Approving(stored);
                stored.State = 3;
                stored.Revision = Hub.NextRevision();
            }
        }

        public EFdu92 GetFDU92(string id) { return Body<EFdu92>(id); }
        public DocState GetFDU92State(string id) { return State<EFdu92>(id); }

        public FDU92Doc GetFDU92_ByNumber(string registrationEsr, string registrationNumber)
        {
            EFdu92 body;
            var stored = ByNumber(registrationEsr, registrationNumber, null, out body);
            return new FDU92Doc { Id = stored.Id, State = stored.State, Revision = stored.Revision, DocBody = body };
        }

        public DocChanges GetFDU92Changes(ulong revision) { return Changes<EFdu92>(revision); }
        public byte[] GetFDU92VisualForm(string id) { return VisualForm<EFdu92>("FDU-92", id); }
        public void RemarkFDU92(string id, List<Remark_0_1> remarks) { Remark<EFdu92>(id, remarks, d => d.Notes); }
        public void RejectFDU92(string id) { Reject<EFdu92>(id); }

        public void SendFDU92(string id, byte[] signature, string payerCode, string payerName)
        {
            lock (Hub.Lock)
                ((EFdu92)Send<EFdu92>(id, signature, payerCode, payerName).Body).State = Fdu92Status.WaitOtherSide;
        }

        public EGu46 GetGU46(string id) { return Body<EGu46>(id); }
        public DocState GetGU46State(string id) { return State<EGu46>(id); }

        public GU46Doc GetGU46_ByNumber(string registrationEsr, string registrationNumber)
        {
            EGu46 body;
            var stored = ByNumber(registrationEsr, registrationNumber, null, out body);
            return new GU46Doc { Id = stored.Id, State = stored.State, Revision = stored.Revision, DocBody = body };
        }

        public DocChanges GetGU46Changes(ulong revision) { return Changes<EGu46>(revision); }
        public byte[] GetGU46VisualForm(string id) { return VisualForm<EGu46>("GU-46", id); }
        public void RemarkGU46(string id, List<Remark_0_1> remarks) { Remark<EGu46>(id, remarks, d => d.Notes); }
        public void RejectGU46(string id) { Reject<EGu46>(id); }

        public void SendGU46(string id, byte[] signature, string payerCode, string payerName)
        {
            lock (Hub.Lock)
                ((EGu46)Send<EGu46>(id, signature, payerCode, payerName).Body).State = EGu46Helper.State.AfterSign;
        }

        public EGu45 GetGU45(string id) { return Body<EGu45>(id); }
        public DocState GetGU45State(string id) { return State<EGu45>(id); }

        public GU45Doc GetGU45_ByNumber(string registrationEsr, string registrationNumber, string registrationDate)
        {
            EGu45 body;
            var stored = ByNumber(registrationEsr, registrationNumber, registrationDate, out body);
            return new GU45Doc { Id = stored.Id, State = stored.State, Revision = stored.Revision, DocBody = body };
        }

        public DocChanges GetGU45Changes(ulong revision) { return Changes<EGu45>(revision); }
        public byte[] GetGU45VisualForm(string id) { return VisualForm<EGu45>("GU-45", id); }
        #endregion

        #region Planning and reference data
        /// <summary>StrictFilter: the named fields equal the values; FieldFilter: they contain them (case ignored).</summary>
        public PagedArray<NsiLoad> EO_GetNsiLoads(PagedQuery query)
        {
            CheckLogin();
            lock (Hub.Lock)
                return Window(Hub.NsiLoads.Where(load =>
                    (query.StrictFilter ?? new Dictionary<string, string>()).All(f => Field(load, f.Key) == f.Value)
                    && (query.FieldFilter ?? new Dictionary<string, string>()).All(f => (Field(load, f.Key) ?? "").IndexOf(f.Value ?? "", StringComparison.OrdinalIgnoreCase) >= 0))
                    .Select(Hub.Copy), query.IndexRange);
        }

        static string Field(NsiLoad load, string name)
        {
            var property = typeof(NsiLoad).GetProperty(name);
            if (property == null)
                throw Hub.Fault("Unknown field {0}", name);
            return (string)property.GetValue(load);
        }

        public List<DispatchInfo> Planning_GetDispatchInfo(string departureEsr, string arrivalEsr)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                List<DispatchInfo> found;
                return Hub.DispatchInfos.TryGetValue(Hub.Route(departureEsr, arrivalEsr), out found) ? found.Select(Hub.Copy).ToList() : new List<DispatchInfo>();
            }
        }

        public List<ReqsInfo> FRD_GetReqsInfo(string workKindInfoCode, string departureEsr, string arrivalEsr)
        {
            CheckLogin();
            lock (Hub.Lock)
            {
                List<ReqsInfo> found;
                return Hub.ReqsInfos.TryGetValue(Hub.Route(workKindInfoCode, departureEsr, arrivalEsr), out found) ? found.Select(Hub.Copy).ToList() : new List<ReqsInfo>();
            }
        }
        #endregion

        #region Month plan
        public List<string> GetMPWorkMonths()
        {
            CheckLogin();
            lock (Hub.Lock)
                return Hub.MonthPlans.Keys.OrderBy(m => m).ToList();
        }

        public void MonthPlanLogin(string month)
        {
            CheckLogin();
            lock (Hub.Lock)
                if (month == null || !Hub.MonthPlans.ContainsKey(month))
                    throw Hub.Fault("No month plan for {0}", month);
            _month = month;
        }

        public void MonthPlanLogin_ExtIdentification(string month, string login, string password)
        {
            lock (Hub.Lock)
            {
                string known;
                if (login == null || !Hub.MonthPlanUsers.TryGetValue(login, out known) || known != password)
                    throw Hub.Fault("Month plan login failed for {0}", login);
            }
            MonthPlanLogin(month);
        }

        List<Order> MonthOrders()
        {
            CheckLogin();
            if (_month == null)
                throw Hub.Fault("The session has not entered a month plan");
            return Hub.MonthPlans[_month];
        }

        /// <summary>Part n (from 1): the message type "orders", then each order of the part as JSON.</summary>
        public List<string> GetOrders(int part)
        {
            lock (Hub.Lock)
            {
                var result = new List<string> { "orders" };
                result.AddRange(MonthOrders().Skip((part - 1) * OrdersPerPart).Take(OrdersPerPart).Select(o => JsonConvert.SerializeObject(o)));
                return result;
            }
        }

        /// <summary>The order of the session's month, or null.</summary>
        public Order GetOrder(string uidPlan)
        {
            lock (Hub.Lock)
                return Hub.Copy(MonthOrders().FirstOrDefault(o => o.uid_plan == uidPlan));
        }
        #endregion
    }
}
