/*
 * End-to-end tests that drive each request family through a live service connection and check the
 * replies. Each test opens its own Session, which does the version handshake and then sends
 * request objects and reads one reply per request. The service returns errors as RemotingException
 * objects, and the tests assert on these directly. One Services fixture is shared by every test in
 * the class, so its host and information server serve all of them. Tests seed the shared static
 * records in Hub or InformServer.Data before they connect, and each test uses its own ids and
 * numbers so its records don't collide with another test's.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Xml.Linq;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.Gohub;
using LordaLia.Gohub.Protocol;
using LordaLia.MonthPlan.Data;
using LordaLia.WebOffice.Client;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using Reporter.Client.Interface;
using Reporter.Dom;
using Reporter.Server;
using Xunit;
using DocumentInfo = Reporter.Dom.DocumentInfo;
using Fdu92Status = LordaLia.Gohub.Fdu92Status;

/// <summary>
/// Each request family from a client's request to its reply, behind the licence: the service's
/// MessageLoop over a real TCP connection (GohubServiceHost), its ASClientCommutator calling the
/// hub stand-in (LordaLia.WebOffice.Client, whose railway-side records the tests put in Hub), the
/// information-services stand-in over WCF (Reporter.Server at the settings' addresses) and the
/// CA stand-in (CryptoLib2).
/// </summary>
public class RequestTests : IClassFixture<RequestTests.Services>
{
    /// <summary>
    /// xUnit builds this fixture once for the class and disposes it after the last test, so every
    /// test talks to the same host and the same information server.
    /// </summary>
    public sealed class Services : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the host is already listening
        /// before the constructor writes the addresses into the settings.
        /// </summary>
        public readonly GohubServiceHost Host = new GohubServiceHost();
        public readonly InformServer Reporter;

        /// <summary>The information services on free loopback ports, which the service's settings then give.</summary>
        public Services()
        {
            // Settings.Default is one settings object for the whole process, so the addresses
            // written here are the ones the service's code reads from the same object; nothing
            // here saves them.
            var settings = LordaLia.Gohub.Service.Properties.Settings.Default;
            // Each address gets its own port from ProtocolTests.FreePort, so the two services
            // never share a listener.
            settings.UtlcHubServiceUri = "https://localhost:" + ProtocolTests.FreePort() + "/UtlcHubService";
            settings.UZInformServicesServiceUri = "https://localhost:" + ProtocolTests.FreePort() + "/InformServices";
            // The server is built from the values just written, so it listens at exactly the
            // addresses the service's settings now give.
            Reporter = new InformServer(settings.UtlcHubServiceUri, settings.UZInformServicesServiceUri);
        }

        /// <summary>
        /// The information server is disposed before the host, the reverse of the order in which
        /// they were built.
        /// </summary>
        public void Dispose()
        {
            Reporter.Dispose();
            Host.Dispose();
        }
    }

    /// <summary>One client connection after the version handshake.</summary>
    sealed class Session : IDisposable
    {
        /// <summary>
        /// The TCP connection owns the stream that the commutator reads and writes; disposing the
        /// session closes it.
        /// </summary>
        readonly TcpConnection _connection;
        readonly ICommutator _commutator;

        public Session(int port)
        {
            _connection = new TcpConnection("127.0.0.1", port);
            _commutator = new Commutator(new BinarySerializer(), _connection.Stream);
            // The handshake sends the client's version and reads one reply, which is discarded.
            // Without that read, the first Ask would receive the handshake reply instead of its
            // own.
            _commutator.Send(GohubComponent.CurrentVersion);
            _commutator.Receive();
        }

        /// <summary>
        /// Returns the reply untyped, so an error reply comes back as a RemotingException value;
        /// tests use this form to assert on the error message.
        /// </summary>
        public object Ask(object request)
        {
            _commutator.Send(request);
            return _commutator.Receive();
        }

        /// <summary>
        /// An error reply is rethrown, so a typed ask fails with the service's message rather than
        /// an InvalidCastException. Any other wrong type fails at the cast. A null reply passes the
        /// check: it becomes null for a reference T and throws for a value T.
        /// </summary>
        public T Ask<T>(object request)
        {
            object reply = Ask(request);
            if (reply is RemotingException)
                throw (RemotingException)reply;
            return (T)reply;
        }

        /// <summary>
        /// Only the connection is disposed; the commutator has no Dispose call here.
        /// </summary>
        public void Dispose()
        {
            _connection.Dispose();
        }
    }

    readonly Services _services;

    public RequestTests(Services services)
    {
        _services = services;
    }

    /// <summary>
    /// Each call opens a fresh TCP connection to the shared host's port and handshakes again.
    /// </summary>
    Session Connect()
    {
        return new Session(_services.Host.Port);
    }

    /// <summary>
    /// The ARMGO sample as the UZ_RWC_DOC a client sends, with its own document number; a
    /// receiver's adds its part (CARGO_RECIPIENT); a signed one carries a (base64) SIGNATURE.
    /// </summary>
    static byte[] Consignment(string number, bool receiver = false, string signature = null)
    {
        // Throws if the sample lacks CONSIGNMENT or its ident attribute, because Element or
        // Attribute then returns null.
        var consignment = XDocument.Load(TestCertificates.DataFile("armgo_consignment.xml")).Root.Element("CONSIGNMENT");
        consignment.Name = "OTPR";
        consignment.Attribute("ident").Remove();
        // SetAttributeValue adds num or replaces an existing one, so each test's number is the
        // only num on the element.
        consignment.SetAttributeValue("num", number);
        foreach (var wagon in consignment.Elements("WAGON"))
            wagon.Name = "VAGON";
        if (receiver)
            consignment.Add(new XElement("CARGO_RECIPIENT", new XAttribute("position", "Storekeeper")));
        // When signature is null, the null content is skipped by the XElement constructor, so no
        // SIGNATURE element is written. ToString emits no XML declaration, and GetBytes adds no
        // byte order mark.
        return Encoding.UTF8.GetBytes(new XElement("UZ_RWC_DOC", new XAttribute("version", "1.13"), consignment, signature == null ? null : new XElement("SIGNATURE", signature)).ToString());
    }

    static string Text(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Follows one consignment through every read request and ends by reclaiming it.
    /// </summary>
    [Fact]
    public void ASentDocumentIsQueriedListedRenderedAndReclaimed()
    {
        using (var session = Connect())
        {
            var sent = session.Ask<SendDocumentResponse>(new SendDocumentRequest(Consignment("710001"), null, null) { AdInfo = new DocumentAdditionalInfo { MeasureEquipNum = "W-7" } });
            Assert.Equal(DocumentStatus.Sending, sent.Status);
            Assert.Null(sent.ASClientErrorText);

            // The request object here is the bare id string itself, not a request type.
            var queried = session.Ask<QueryDocumentResponse>(sent.Id);
            Assert.Equal(DocumentStatus.Sending, queried.Status);
            // The stored revision has moved past the one the send returned, so the later list and
            // change requests start from the send's revision to catch it.
            Assert.True(queried.Revision > sent.Revision);
            Assert.Equal("W-7", queried.AdInfo.MeasureEquipNum);
            Assert.Contains("num=\"710001\"", Text(queried.Data));
            // This call is given fresh bytes rather than an id, so it checks the document info
            // built from the raw consignment alone.
            Assert.Contains("num=\"710001\"", Text(session.Ask<GetDocumentInfoResponse>(new GetDocumentInfoRequest { Bytes = Consignment("710001") }).Data));
            Assert.Equal(Gu27Status.Sending, session.Ask<QueryGu27Response>(new QueryGu27Request { Id = sent.Id }).Status);

            var listed = session.Ask<IEnumerable<KeyValuePair<int, string>>>(new DocumentListRequest { Revision = sent.Revision });
            Assert.Contains(new KeyValuePair<int, string>(queried.Revision, sent.Id), listed);
            // Changes from queried.Revision - 1 must include exactly one entry for this id. Its
            // Treatment is reused in the next request.
            var changed = Assert.Single(session.Ask<IEnumerable<DocumentChanged>>(new DocumentChangesRequest { Revision = queried.Revision - 1 }), c => c.Id == sent.Id);
            Assert.Equal("Trust", changed.Treatment);
            Assert.Equal(sent.Id, session.Ask<QueryDocumentWithTreatmentResponse>(new QueryDocumentWithTreatmentRequest(sent.Id, changed.Treatment)).Id);

            // Asking for EpdVersion 112 yields version 1.12 data, although the consignment was
            // sent as 1.13.
            string v112 = Text(session.Ask<byte[]>(new GetDocumentDataRequest { Id = sent.Id, EpdVersion = 112 }));
            Assert.Contains("version=\"1.12\"", v112);
            Assert.Contains("710001", v112);
            string form = Text(session.Ask<byte[]>(new DocumentPrintableFormRequest { Id = sent.Id }));
            Assert.Contains(sent.Id, form);
            Assert.Contains("710001", form);
            // The archive must hold exactly these two entries, in this order.
            using (var archive = new ZipArchive(new MemoryStream(session.Ask<byte[]>(new DocumentArchiveRequest { Id = sent.Id }))))
                Assert.Equal(new[] { "consignment.xml", "visual.html" }, archive.Entries.Select(e => e.Name));

            // After a successful reclaim, the document's status moves from Sending to Revoking.
            Assert.True(session.Ask<bool>(new ReclaimDocumentRequest(sent.Id)));
            Assert.Equal(DocumentStatus.Revoking, session.Ask<QueryDocumentResponse>(sent.Id).Status);
        }
    }

    [Fact]
    public void AReceiptIsSentForADocumentAndOnlyADraftIsDeleted()
    {
        using (var session = Connect())
        {
            // An empty AdInfo is still sent, so the document carries additional info for the
            // receipt to fill in.
            var sent = session.Ask<SendDocumentResponse>(new SendDocumentRequest(Consignment("710002"), null, null) { AdInfo = new DocumentAdditionalInfo() });
            // This is the receiver's signed version of the same number, with the CARGO_RECIPIENT
            // part added.
            byte[] signed = Consignment("710002", true, "AQID");
            var receipt = session.Ask<SendDocumentResponse>(new SendArrivedDocumentRequest { DocId = sent.Id, Bytes = signed, ReceiverName = "I. Petrenko", AdInfo = new ArrivedDocumentAdditionalInfo { WarrantType = 2 } });
            Assert.Equal(DocumentStatus.Receiving, receipt.Status);
            var received = session.Ask<QueryDocumentResponse>(sent.Id);
            Assert.Equal(2, received.AdInfo.WarrantType);
            // The stored data must be byte for byte the signed receipt, not the first send.
            Assert.Equal(signed, received.Data);

            // A sent document is not deleted: the hub's fault comes back as the error reply.
            var refused = Assert.IsType<RemotingException>(session.Ask(new DeleteDocumentRequest(sent.Id)));
            // The error text carries the hub's state name unchanged.
            Assert.Contains("is in state RecSendingStateName", refused.Message);

            // A draft saved on the hub by its own user is.
            var hub = new Client(TestCertificates.Ensure(TestCertificates.UserSubject, true));
            // The hub client logs in with an empty string as its argument.
            hub.Login("");
            string draft = hub.SaveDocument(new ConsignmentDocumentData { Content = new LordaLia.WebOffice.Dom.Consignment { DocumentNumber = "710003" } }).OID;
            Assert.True(session.Ask<bool>(new DeleteDocumentRequest(draft)));
            // A deleted draft is asked for by its bare id and must give a not-found error.
            Assert.Contains("Document with id=" + draft + " not found", Assert.IsType<RemotingException>(session.Ask(draft)).Message);
        }
    }

    [Fact]
    public void AnFdu92IsListedQueriedRemarkedSignedAndAnotherRejected()
    {
        // The hub issues both documents directly, under one registration code and two numbers. The
        // second one exists only to be rejected.
        string id = Hub.IssueFdu92((EFdu92)EFdu92Manager.Load(Encoding.UTF8.GetBytes("<FDU92><sum>1200</sum></FDU92>")), "320006", "92-1");
        string other = Hub.IssueFdu92((EFdu92)EFdu92Manager.Load(Encoding.UTF8.GetBytes("<FDU92><sum>5</sum></FDU92>")), "320006", "92-2");
        using (var session = Connect())
        {
            var issued = session.Ask<QueryFdu92Response>(new QueryFdu92Request { Id = id });
            Assert.Equal(Fdu92Status.Approving, issued.Status);
            // Listing from Revision - 1 must include the issued document at its current revision.
            Assert.Contains(new KeyValuePair<ulong, string>(issued.Revision, id), session.Ask<IEnumerable<KeyValuePair<ulong, string>>>(new Fdu92ListRequest { Revision = issued.Revision - 1 }));
            // The lookup by registration code and number must find the same id as the direct
            // issue.
            Assert.Equal(id, session.Ask<QueryFdu92Response>(new QueryFdu92Request_ByNumber { registration_esr = "320006", registration_num = "92-1" }).Id);
            Assert.Contains("1200", Text(session.Ask<byte[]>(new Fdu92PrintableFormRequest { Id = id })));

            // The client's side: load the issued data, add a note, set a signature, then send the
            // bytes back with payer code and name.
            var document = (EFdu92)EFdu92Manager.Load(issued.Data);
            document.Notes.Add(new Note { Target = "sum", Text = "checked" });
            document.SetSignature(new byte[] { 1, 2, 3 });
            var signed = session.Ask<SendFdu92Response>(new SendFdu92Request(id, document.ToBytes(Encoding.UTF8, true, false), null, "P1", "Payer One"));
            Assert.Equal(Fdu92Status.AgreedNotedSending, signed.Status);
            // The stored document keeps both the three signature bytes and the single note.
            var stored = (EFdu92)EFdu92Manager.Load(session.Ask<QueryFdu92Response>(new QueryFdu92Request { Id = id }).Data);
            Assert.Equal(new byte[] { 1, 2, 3 }, stored.GetSignature());
            Assert.Equal("checked", Assert.Single(stored.Notes).Text);

            // Rejecting the other document sets its status to Canceled.
            Assert.Equal(Fdu92Status.Canceled, session.Ask<RejectFdu92Response>(new RejectFdu92Request { Id = other }).Status);
        }
    }

    [Fact]
    public void AGu46IsListedQueriedSignedAndAnotherRejected()
    {
        // The second Gu46 is empty and exists only to be rejected.
        string id = Hub.IssueGu46((EGu46)EGu46Helper.GeneralDeserialize(Encoding.UTF8.GetBytes("<GU46><wagon>52345678</wagon></GU46>")), "350002", "46-1");
        string other = Hub.IssueGu46((EGu46)EGu46Helper.GeneralDeserialize(Encoding.UTF8.GetBytes("<GU46/>")), "350002", "46-2");
        using (var session = Connect())
        {
            // This test looks the document up by number first and compares the result with the id
            // the hub returned.
            var issued = session.Ask<QueryGu46Response>(new QueryGu46Request_ByNumber { registration_esr = "350002", registration_num = "46-1" });
            Assert.Equal(id, issued.Id);
            Assert.Contains(new KeyValuePair<ulong, string>(issued.Revision, id), session.Ask<IEnumerable<KeyValuePair<ulong, string>>>(new Gu46ListRequest { Revision = issued.Revision - 1 }));
            Assert.Contains("52345678", Text(session.Ask<byte[]>(new Gu46PrintableFormRequest { Id = id })));

            var document = EGu46Helper.GeneralDeserialize(session.Ask<QueryGu46Response>(new QueryGu46Request { Id = id }).Data);
            document.SetSignature(new byte[] { 4, 5 });
            Assert.Equal(Gu46Status.AgreedSending, session.Ask<SendGu46Response>(new SendGu46Request(id, EGu46Helper.Serialize(document), null, "P1", "Payer One")).Status);
            // The data stored after the send deserializes in the AfterSign state.
            Assert.Equal(EGu46Helper.State.AfterSign, EGu46Helper.GeneralDeserialize(session.Ask<QueryGu46Response>(new QueryGu46Request { Id = id }).Data).State);
            Assert.Equal(Gu46Status.Canceled, session.Ask<RejectGu46Response>(new RejectGu46Request { Id = other }).Status);
        }
    }

    [Fact]
    public void AGu45IsListedAndQueriedByIdAndByNumber()
    {
        // Issued with a registration date string, which the lookup by number must repeat exactly.
        string id = Hub.IssueGu45(EGu45Helper.Deserialize(Encoding.UTF8.GetBytes("<GU45><track>7</track></GU45>")), "320006", "45-1", "01.12.2026");
        using (var session = Connect())
        {
            var queried = session.Ask<QueryGu45Response>(new QueryGu45Request { Id = id });
            Assert.Equal(Gu45Status.Confirmed, queried.Status);
            Assert.Contains("<track>7</track>", Text(queried.Data));
            Assert.Equal(id, session.Ask<QueryGu45Response>(new QueryGu45Request_ByNumber { registration_esr = "320006", registration_num = "45-1", registration_date = "01.12.2026" }).Id);
            Assert.Contains(new KeyValuePair<ulong, string>(queried.Revision, id), session.Ask<IEnumerable<KeyValuePair<ulong, string>>>(new Gu45ListRequest { Revision = queried.Revision - 1 }));
            // The track value appears as a table cell in the printable form.
            Assert.Contains("<td>7</td>", Text(session.Ask<byte[]>(new Gu45PrintableFormRequest { Id = id })));
        }
    }

    [Fact]
    public void AnAttachmentIsSentQueriedWithItsUserDataAndDeleted()
    {
        // Each direct write to Hub's tables in this file is made under Hub.Lock. Here the type
        // code gets the name the attachment's description uses.
        lock (Hub.Lock)
            Hub.CoverDocTypes["0101"] = "Quality certificate";
        using (var session = Connect())
        {
            // The AttachmentInfo is itself the request. The reply carries the stored attachment
            // with its new Id.
            var sent = session.Ask<AttachmentInfo>(new AttachmentInfo
            {
                Name = "cert.pdf", TypeCode = "0101", RegistrationNumber = "Q-5", RegistrationDate = new DateTime(2026, 12, 1),
                Data = new byte[] { 9, 8, 7 }, UserData = Encoding.UTF8.GetBytes("<user/>")
            });
            // The description joins the registered type name, the registration number and the
            // date, written as zero-padded day.month.year.
            Assert.Equal("Quality certificate, № Q-5, від 01.12.2026", sent.Description);

            // Only AttachmentWithUserDataRequest returns UserData; the plain AttachmentRequest
            // returns it as null.
            var queried = session.Ask<AttachmentInfo>(new AttachmentWithUserDataRequest(sent.Id));
            Assert.Equal("cert.pdf", queried.Name);
            Assert.Equal(new byte[] { 9, 8, 7 }, queried.Data);
            Assert.Equal("<user/>", Text(queried.UserData));
            Assert.Null(session.Ask<AttachmentInfo>(new AttachmentRequest(sent.Id)).UserData);

            Assert.True(session.Ask<bool>(new DeleteAttachmentRequest(sent.Id)));
            // After deletion, asking for the attachment gives an error reply.
            Assert.IsType<RemotingException>(session.Ask(new AttachmentRequest(sent.Id)));
        }
    }

    [Fact]
    public void EDataIsSentUpdatedListedAndAddedToAPackage()
    {
        lock (Hub.Lock)
            Hub.CoverDocTypes["0102"] = "Invoice";
        using (var session = Connect())
        {
            // The EDataInfo is itself the request. A first send gets Version "1" and an attachment
            // with an Id.
            var sent = session.Ask<EDataInfo>(new EDataInfo { DocType = 190, Data = new byte[] { 1 }, Attachment = new AttachmentInfo { Name = "inv", TypeCode = "0102", Data = new byte[] { 2 } } });
            Assert.Equal("1", sent.Version);
            Assert.Equal(new byte[] { 1 }, session.Ask<EDataInfo>(new QueryEDataRequest { Id = sent.Id }).Data);

            // The returned object is changed and sent back, so it carries the Id the update needs;
            // the version then becomes "2".
            sent.Data = new byte[] { 3 };
            var updated = session.Ask<EDataInfo>(new UpdateEDataRequest { EData = sent });
            Assert.Equal("2", updated.Version);
            // The attachment's Id is a string here and is parsed to a long for the request; a
            // non-numeric Id would throw FormatException.
            var forCoverDoc = session.Ask<EDataInfo>(new QueryEDataForCoverDocRequest { AttachmentId = long.Parse(sent.Attachment.Id) });
            Assert.Equal(new byte[] { 3 }, forCoverDoc.Data);
            // Single means exactly one EData changed since the update's revision minus one.
            // Revision is nullable, and .Value throws if the update gave none.
            Assert.Equal(sent.Id, session.Ask<IEnumerable<KeyValuePair<ulong, string>>>(new EDataListRequest { Revision = updated.Revision.Value - 1 }).Single().Value);

            // The package is opened on the hub side with a consignment id, which the package query
            // must return.
            string packageId = Hub.OpenPiPackage("CONS-1");
            var added = session.Ask<AddEDataToPiPackageResponse>(new AddEDataToPiPackageRequest { EData = new EDataInfo { DocType = 191, Data = new byte[] { 4 } }, PiPackageId = packageId });
            // Adding to the package yields exactly one link entry, pointing at the new EData's Id.
            var entry = Assert.Single(added.PiPackage.PiPackageToEDataList);
            Assert.Equal(added.EData.Id, entry.EDataId);
            Assert.Equal("CONS-1", session.Ask<PiPackageInfo>(new QueryPiPackageRequest { Id = packageId }).ConsignmentId);
            Assert.Contains(new KeyValuePair<ulong, string>(added.PiPackage.Revision.Value, packageId), session.Ask<IEnumerable<KeyValuePair<ulong, string>>>(new PiPackageListRequest { Revision = added.PiPackage.Revision.Value - 1 }));
        }
    }

    [Fact]
    public void WagonTechInfoItsHtmlReportAndTheSaldoComeFromTheInformationServices()
    {
        // The information server's data is shared with its service threads, so it is locked while
        // wagons and saldo rows are added.
        lock (InformServer.Data)
        {
            InformServer.Data.Wagons.Add(new WagonInfo { Num = "52345678", Owner = "UZ", Tare = 23.5m, ExitBanSpecialCond = new List<SpecialCondition> { new SpecialCondition { Code = "7", Name = "No exit" } } });
            InformServer.Data.Saldo.Add(new ETehPdSaldoEntry { PayerCode = "P1", Saldo_UAH = "1500.00" });
        }
        using (var session = Connect())
        {
            var wagon = session.Ask<WagTechInfo>(new QueryWagonTechInfoRequest { Id = "52345678" });
            Assert.Equal("UZ", wagon.Owner);
            // The decimal tare 23.5m comes back as the string "23.5".
            Assert.Equal("23.5", wagon.Tare);
            Assert.Equal("No exit", Assert.Single(wagon.ExitBanSpecialCond).Name);
            // The HTML covers both numbers: a known wagon gets its own row, and an unknown one
            // gets a single "not found" cell spanning seven columns.
            string html = session.Ask<string>(new QueryWagonTechInfoHTMLRequest { wagonNumbers = new List<string> { "52345678", "99999999" } });
            Assert.Contains("<td>52345678</td><td>UZ</td>", html);
            Assert.Contains("<td>99999999</td><td colspan=\"7\">not found</td>", html);
            Assert.Contains(session.Ask<List<QueryETechPdSaldoResponse>>(new QueryETechPdSaldoRequest()), s => s.PayerCode == "P1" && s.Saldo_UAH == "1500.00");
        }
    }

    [Fact]
    public void DispatchPstdAndEOrderLoadsAreQueriedByRouteAndPagedWhole()
    {
        lock (Hub.Lock)
        {
            // Hub.Route builds the keys; a route is looked up in the order given.
            Hub.DispatchInfos[Hub.Route("320006", "350002")] = new List<DispatchInfo> { new DispatchInfo { Number = "D-1", IsEmptyText = "no" } };
            Hub.ReqsInfos[Hub.Route("12", "320006", "350002")] = new List<ReqsInfo> { new ReqsInfo { Number = "R-1", ReqDate = "01.12.2026" } };
            // Even indexes get a short number and odd ones leave it null, so the list shows both
            // naming cases.
            for (int i = 0; i < 30; i++)
                Hub.NsiLoads.Add(new LordaLia.WebOffice.NsiLoad
                {
                    Id = "L" + i, Number = "N" + i, ShortNumber = i % 2 == 0 ? "S" + i : null, DepartureEsr = "320006", ArrivalEsr = "350002", PlanLoadDate = "20261201",
                    Condition = new LordaLia.WebOffice.NsiLoadCondition(), Wagon = new LordaLia.WebOffice.NsiLoadWagon(), Cargo = new LordaLia.WebOffice.NsiLoadCargo(),
                    Sender = new LordaLia.WebOffice.NsiLoadClient(), Recipient = new LordaLia.WebOffice.NsiLoadClient(), Payer = new LordaLia.WebOffice.NsiLoadClient()
                });
        }
        using (var session = Connect())
        {
            Assert.Equal("D-1", Assert.Single(session.Ask<List<QueryDispatchInfoResponse>>(new QueryDispatchInfoRequest { Departure_esr = "320006", Arrival_esr = "350002" })).Number);
            // The reverse direction is a different route and has no dispatch info.
            Assert.Empty(session.Ask<List<QueryDispatchInfoResponse>>(new QueryDispatchInfoRequest { Departure_esr = "350002", Arrival_esr = "320006" }));
            Assert.Equal("R-1", Assert.Single(session.Ask<List<QueryPSTDInfoResponse>>(new QueryPSTDInfoRequest { workKindInfoCode = "12", departure_esr = "320006", arrival_esr = "350002" })).Number);

            // 30 loads come in two pages of 25, none skipped; short numbers win over full ones.
            var loads = session.Ask<List<EOrderLoadNumberResponse>>(new EOrderLoadNumberRequest("320006", "350002", "20261201"));
            // L0 to L29 must come back in order, with none missing or repeated.
            Assert.Equal(Enumerable.Range(0, 30).Select(i => "L" + i), loads.Select(l => l.EOrderLoadId));
            // Index 0 is even, so its number is S0; index 1 has no short number, so its full
            // number N1 is used.
            Assert.Equal(new[] { "S0", "N1" }, loads.Take(2).Select(l => l.Number));
        }
    }

    [Fact]
    public void TheMonthPlanListsItsMonthsAndGivesItsOrdersWithOrWithoutItsOwnLogin()
    {
        lock (Hub.Lock)
        {
            // Twelve orders are seeded under one month key, together with a plan user and that
            // user's password.
            Hub.MonthPlans["2026-12"] = Enumerable.Range(0, 12).Select(i => new Order { uid_plan = "U" + i }).ToList();
            Hub.MonthPlanUsers["planner"] = "secret";
        }
        using (var session = Connect())
        {
            Assert.Contains("2026-12", session.Ask<List<string>>(new MPMonthRequest()));
            // With no login in the request, the orders still come back as XML with one Order
            // element per order, in seeded order.
            var orders = XDocument.Parse(Text(session.Ask<byte[]>(new OrderMPRequest { month = "2026-12" })));
            Assert.Equal(Enumerable.Range(0, 12).Select(i => "U" + i), orders.Root.Elements("Order").Select(o => (string)o.Element("uid_plan")));
            Assert.Equal(12, XDocument.Parse(Text(session.Ask<byte[]>(new OrderMPRequest { month = "2026-12", login = "planner", password = "secret" }))).Root.Elements().Count());
            // A wrong password gives an error reply naming the login.
            Assert.Contains("Month plan login failed for planner", Assert.IsType<RemotingException>(session.Ask(new OrderMPRequest { month = "2026-12", login = "planner", password = "wrong" })).Message);
        }
    }

    [Fact]
    public void InformServiceDocumentsAreListedByRevisionAndQueried()
    {
        lock (InformServer.Data)
        {
            // Two documents at revisions 10 and 11; both bodies are UTF-8 text.
            InformServer.Data.Documents.Add(new DocumentInfo { DocId = 501, Revision = 10, FileName = "list.txt", FileBody = Encoding.UTF8.GetBytes("Документи: 3"), ServiceInfo = new ServiceInfo { Name = "Перелік залізничних документів" } });
            InformServer.Data.Documents.Add(new DocumentInfo { DocId = 502, Revision = 11, FileName = "saldo.txt", FileBody = Encoding.UTF8.GetBytes("Сальдо на початок розрахункової доби: 0"), ServiceInfo = new ServiceInfo { Name = "Перелік залізничних документів" } });
        }
        using (var session = Connect())
        {
            // With MinRevision 10, only 502 at revision 11 is returned, so a document at exactly
            // the minimum is left out.
            Assert.Equal(new ulong[] { 502 }, session.Ask<QueryChangesInformServicesUZResponse>(new QueryChangesInformServicesUZRequest { MinRevision = 10 }).changesInfServDocIdents);
            var listed = session.Ask<QueryDocInformServicesResponse>(new QueryDocInformServicesRequest { Id = 501 });
            Assert.Equal("list.txt", listed.FileName);
            Assert.False(listed.IsEmpty);
            // Document 502 must report IsEmpty, while 501 must not.
            Assert.True(session.Ask<QueryDocInformServicesResponse>(new QueryDocInformServicesRequest { Id = 502 }).IsEmpty);
        }
    }

    [Fact]
    public void ACertificateRequestIsAnsweredWithACertificateForItsSubject()
    {
        string request = Path.GetTempFileName();
        // openssl writes a DER certificate request for this subject into a temp file. Its key goes
        // to /dev/null because only the request is needed.
        var openssl = Process.Start(new ProcessStartInfo("openssl", "req -new -newkey rsa:2048 -nodes -keyout /dev/null -subj /CN=Gohub-CA-Request -outform DER -out " + request) { UseShellExecute = false, RedirectStandardError = true });
        // Standard error is read to its end before waiting, so a full pipe can't keep openssl from
        // exiting.
        openssl.StandardError.ReadToEnd();
        openssl.WaitForExit();
        using (var session = Connect())
        {
            // The reply bytes are parsed as an X.509 certificate, and its subject must equal the
            // request's subject.
            var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(session.Ask<byte[]>(new CARequest(File.ReadAllBytes(request))));
            Assert.Equal("CN=Gohub-CA-Request", certificate.Subject);
        }
        File.Delete(request);
    }

    [Fact]
    public void AnUnknownRequestAndAFailingHubCallComeBackAsErrorReplies()
    {
        using (var session = Connect())
        {
            // Any object with no handler, here a DateTime, yields an error reply that names its
            // type.
            Assert.Contains("Request is not recognized: Type='System.DateTime'", Assert.IsType<RemotingException>(session.Ask(new DateTime(2026, 12, 1))).Message);
            // A hub failure, reclaiming an unknown id, also comes back as an error reply rather
            // than closing the connection.
            Assert.Contains("Consignment no-such-id not found", Assert.IsType<RemotingException>(session.Ask(new ReclaimDocumentRequest("no-such-id"))).Message);
            // The connection still serves requests after an error.
            Assert.NotNull(session.Ask<List<string>>(new MPMonthRequest()));
        }
    }
}
